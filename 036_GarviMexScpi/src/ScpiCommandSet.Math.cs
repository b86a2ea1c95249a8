using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.SCPIManager;

namespace GarviMex.Scpi
{
    /// <summary>
    /// The math channels M1–M8 (:MATH, <see cref="MathPrsnt"/>): switched on (ADDNew) and off
    /// (DELete), listed, and each one's label, unit, vertical scale and offset, and formula.
    /// </summary>
    public partial class ScpiCommandSet
    {
        private void AddMathCommands()
        {
            // The next math channel that is off is switched on.
            Add(":MATH:ADDNew", ScpiCmdType.OnlySetting, null, p => Dso.Maths.FirstOrDefault(x => !x.Active) is MathPrsnt math && Set(() => math.Active = true));
            Add(":MATH:LIST", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) =>
                Reply(ref m, Dso.Maths.Any(x => x.Active) ? string.Join(",", Dso.Maths.Where(x => x.Active).Select(x => SourceName(x.Id))) : "NONE"));
            Add(":MATH:MATH<n>:DELete", ScpiCmdType.OnlySetting, null, p => MathChannel(p) is MathPrsnt math && Set(() => math.Active = false));
            AddValue(":MATH:MATH<n>:LABel",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => MathChannel(p) is MathPrsnt math && Reply(ref m, math.Label),
                p => Text(p) is string label && MathChannel(p) is MathPrsnt math && Set(() => math.Label = label));
            // The unit follows from what the channel computes.
            Add(":MATH:MATH<n>:UNIT", ScpiCmdType.OnlyQuery, (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => MathChannel(p) is MathPrsnt math && Reply(ref m, math.Unit));
            AddValue(":MATH:MATH<n>:SCALe",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => MathChannel(p) is MathPrsnt math && Reply(ref m, math.Scale),
                p =>
                {
                    if (MathChannel(p) is not MathPrsnt math || !Number(p, out var scale) || scale <= 0) return false;
                    math.ScaleIndex = Math.Max(0, Array.FindLastIndex(MathPrsnt.ScaleTable, s => s <= scale * (1 + 1e-9)));
                    return true;
                });
            AddValue(":MATH:MATH<n>:OFFSet",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => MathChannel(p) is MathPrsnt math && Reply(ref m, math.PosIndexBymDiv / Constants.IDX_PER_YDIV),
                p => MathChannel(p) is MathPrsnt math && Number(p, out var div) && Set(() => math.PosIndexBymDiv = div * Constants.IDX_PER_YDIV));
            AddValue(":MATH:MATH<n>:DEFine",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => MathChannel(p) is MathPrsnt math && Reply(ref m, math.Formula),
                // A formula with commas arrives as several parameters.
                p => p.Params != null && MathChannel(p) is MathPrsnt math && Set(() => math.Formula = string.Join(",", p.Params.Select(x => System.Text.Encoding.Default.GetString(x)))));
        }

        /// <summary>The math channel MATH&lt;n&gt; names.</summary>
        private MathPrsnt MathChannel(SCPICommandProcessFuncParam p) =>
            p.FirstChannelIndex >= 1 && p.FirstChannelIndex <= Dso.Maths.Count ? Dso.Maths[p.FirstChannelIndex - 1] : null;
    }
}
