using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.SCPIManager;

namespace GarviMex.Scpi
{
    /// <summary>The analog inputs (:CHANnel&lt;n&gt;) and the main timebase (:TIMebase).</summary>
    public partial class ScpiCommandSet
    {
        private static readonly string[] _Bandwidths = { "OFF", "500M", "20M" };
        private static readonly int[] _BandwidthsByMHz = { 0, 500, 20 };

        private void AddChannelCommands()
        {
            AddChannelValue(":CHANnel<n>:BWLimit",
                a => Array.IndexOf(_BandwidthsByMHz, a.Bandwidth) is int i && i >= 0 ? _Bandwidths[i] : $"{a.Bandwidth}M",
                (a, p) => Choice(p, _Bandwidths) is int i && i >= 0 && Set(() => a.Bandwidth = _BandwidthsByMHz[i]));
            // The inputs couple DC or AC; the 50 ohm input (DC50) is not there.
            AddChannelValue(":CHANnel<n>:COUPling",
                a => a.Coupling == AnaChnlCoupling.AC ? "AC" : a.Coupling == AnaChnlCoupling.DC ? "DC" : a.Coupling.ToString().ToUpperInvariant(),
                (a, p) => Choice(p, "DC", "AC") is int i && i >= 0 && Set(() => a.Coupling = i == 0 ? AnaChnlCoupling.DC : AnaChnlCoupling.AC));
            AddChannelValue(":CHANnel<n>:DISPlay",
                a => a.Active ? "ON" : "OFF",
                (a, p) => Switch(p) is bool on && Set(() => a.Active = on));
            AddChannelNumber(":CHANnel<n>:OFFSet",
                a => a.PosIndexBymDiv / Constants.IDX_PER_YDIV,
                (a, div) => a.PosIndexBymDiv = div * Constants.IDX_PER_YDIV);
            AddChannelNumber(":CHANnel<n>:SCALe",
                a => a.ScaleBymV / 1000,
                (a, volts) => a.ScaleBymV = volts * 1000);
            // The inputs measure volts.
            AddChannelValue(":CHANnel<n>:UNIT",
                a => a.Unit == "V" ? "VOLTage" : a.Unit == "A" ? "AMPere" : "UNKNown",
                (a, p) => Choice(p, a.Unit == "A" ? "AMPere" : "VOLTage") == 0);
            AddChannelNumber(":CHANnel<n>:BIAS",
                a => a.Bias,
                (a, volts) => a.Bias = volts);
            AddChannelValue(":CHANnel<n>:LABel",
                a => a.Label,
                (a, p) => Text(p) is string label && Set(() => a.Label = label));
        }

        private void AddTimebaseCommands()
        {
            var timebase = Dso.Timebase;
            AddValue(":TIMebase:SCALe",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, timebase.Scale),
                p =>
                {
                    if (!Number(p, out var scale) || scale <= 0) return false;
                    // The step of the 1-2-5 sequence at or below the value.
                    timebase.ScaleIndex = Math.Max(0, Array.FindLastIndex(SamplingPrsnt.ScaleTable, s => s <= scale * (1 + 1e-9)));
                    return true;
                });
            // Time from the trigger to the centre of the screen (the trigger point is at
            // PosIndexBymDiv on the X axis).
            AddValue(":TIMebase:DELAy",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) =>
                    Reply(ref m, (Constants.MAX_XPOS_IDX / 2 - timebase.PosIndexBymDiv) / Constants.IDX_PER_XDIV * timebase.Scale),
                p =>
                {
                    if (!Number(p, out var delay)) return false;
                    timebase.PosIndexBymDiv = Constants.MAX_XPOS_IDX / 2 - delay / timebase.Scale * Constants.IDX_PER_XDIV;
                    return true;
                });
        }

        /// <summary>A text setting of the analog input the header numbers.</summary>
        private void AddChannelValue(string longForm, Func<AnalogPrsnt, string> get, Func<AnalogPrsnt, SCPICommandProcessFuncParam, bool> set) =>
            AddValue(longForm,
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Analog(p) is AnalogPrsnt a && Reply(ref m, get(a)),
                p => Analog(p) is AnalogPrsnt a && set(a, p));

        /// <summary>A numeric setting of the analog input the header numbers.</summary>
        private void AddChannelNumber(string longForm, Func<AnalogPrsnt, double> get, Action<AnalogPrsnt, double> set) =>
            AddValue(longForm,
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Analog(p) is AnalogPrsnt a && Reply(ref m, get(a)),
                p =>
                {
                    if (Analog(p) is not AnalogPrsnt a || !Number(p, out var value)) return false;
                    set(a, value);
                    return true;
                });

        /// <summary>ON/OFF (or 1/0); null for anything else.</summary>
        protected static bool? Switch(SCPICommandProcessFuncParam p) => Choice(p, "OFF", "ON", "0", "1") switch
        {
            0 or 2 => false,
            1 or 3 => true,
            _ => null,
        };

        private static bool Set(Action set)
        {
            set();
            return true;
        }
    }
}
