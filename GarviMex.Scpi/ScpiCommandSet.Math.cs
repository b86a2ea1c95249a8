using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.MathExt;
using GarviMex.SCPIManager;

namespace GarviMex.Scpi
{
    /// <summary>
    /// The math channels M1–M8 (:MATH, <see cref="MathPrsnt"/>): switched on (ADDNew) and off
    /// (DELete), listed, and each one's label, unit, vertical scale and offset, formula, what it
    /// computes (TYPe: the kinds of the command table the presenter computes) and from which
    /// source, the window, output and unit of a spectrum (FFT), and the source a zoom magnifies.
    /// </summary>
    public partial class ScpiCommandSet
    {
        private static readonly (string Name, MathType Type, Func<MathArg> Make)[] _MathTypes =
        {
            ("FFT", MathType.FFT, () => new MathFftArg()), ("HISTgram", MathType.HIST, () => new MathHistArg()), ("CUSTom", MathType.CUSTOM, () => new MathCustomArg()),
            ("ZOOM", MathType.ZOOM, () => new MathZoomArg()),
        };

        // In the order of WindowType and FFTResultOpt.
        private static readonly string[] _FftWindows = { "RECTangle", "HANN", "HAMMing", "BLACkman", "FLATtop", "KAISer", "GAUSsian" };
        private static readonly string[] _FftOutputs = { "AMPLtd", "POWer", "PSD", "REAL", "IMAGinary", "PHASe" };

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
            AddValue(":MATH:MATH<n>:TYPe",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => MathChannel(p) is MathPrsnt math &&
                    Reply(ref m, _MathTypes.FirstOrDefault(t => t.Type == math.Args.Type).Name is string name ? ShortForm(name) : math.Args.Type.ToString()),
                p =>
                {
                    int i = Choice(p, _MathTypes.Select(t => t.Name).ToArray());
                    if (MathChannel(p) is not MathPrsnt math || i < 0) return false;
                    // Another kind starts with its settings, on the same source.
                    if (math.Args.Type == _MathTypes[i].Type) return true;
                    var args = _MathTypes[i].Make();
                    args.Source = math.Args.Source;
                    math.Args = args;
                    return true;
                });
            AddMathSource(":MATH:MATH<n>:SOURce", p => MathChannel(p)?.Args);
            AddMathSource(":MATH:MATH<n>:FFT:SOURce", Fft);
            AddMathSource(":MATH:MATH<n>:ZOOM:SOURce", p => MathChannel(p)?.Args as MathZoomArg);
            AddValue(":MATH:MATH<n>:FFT:WINDow",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Fft(p) is MathFftArg fft && Reply(ref m, ShortForm(_FftWindows[(int)fft.Window])),
                p => Fft(p) is MathFftArg fft && Choice(p, _FftWindows) is int i && i >= 0 && Set(() => fft.Window = (WindowType)i));
            // The presenter's dB output is the amplitude, in dB (UNIT DBVRms).
            AddValue(":MATH:MATH<n>:FFT:OUTType",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Fft(p) is MathFftArg fft &&
                    Reply(ref m, ShortForm(_FftOutputs[fft.ResultType == FFTResultOpt.dB ? 0 : (int)fft.ResultType])),
                p => Fft(p) is MathFftArg fft && Choice(p, _FftOutputs) is int i && i >= 0 &&
                    Set(() => fft.ResultType = i == 0 && fft.ResultType == FFTResultOpt.dB ? FFTResultOpt.dB : (FFTResultOpt)i));
            // Volts rms, or dB of them (dBV); the presenter's other units (dBm, ...) are answered by name.
            AddValue(":MATH:MATH<n>:FFT:UNIT",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Fft(p) is MathFftArg fft &&
                    Reply(ref m, fft.CoordUnit != FFTCoordUnit.Vrms ? fft.CoordUnit.ToString().ToUpperInvariant() : fft.ResultType == FFTResultOpt.dB ? "DBVR" : "VRMS"),
                p =>
                {
                    int i = Choice(p, "VRMS", "DBVRms");
                    if (Fft(p) is not MathFftArg fft || i < 0) return false;
                    fft.CoordUnit = FFTCoordUnit.Vrms;
                    if (i == 1) fft.ResultType = FFTResultOpt.dB;
                    else if (fft.ResultType == FFTResultOpt.dB) fft.ResultType = FFTResultOpt.Ampltd;
                    return true;
                });
        }

        /// <summary>The source of what <paramref name="args"/> gives (CHANnel1–4 or R1–4, queried as CHAN1, R1, ...); a new source drops what was kept over frames.</summary>
        private void AddMathSource(string longForm, Func<SCPICommandProcessFuncParam, MathArg> args) =>
            AddValue(longForm,
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => args(p) is MathArg arg && Reply(ref m, SourceName(arg.Source)),
                p => args(p) is MathArg arg && Source(Text(p)) is ChannelId id && (id.IsAnalog() || id >= ChannelId.Ref1 && id <= ChannelId.Ref4) && Set(() =>
                {
                    arg.Source = id;
                    MathChannel(p).InitFlag();
                }));

        /// <summary>The spectrum settings of the math channel MATH&lt;n&gt; names, null when it is no spectrum.</summary>
        private MathFftArg Fft(SCPICommandProcessFuncParam p) => MathChannel(p)?.Args as MathFftArg;

        /// <summary>The math channel MATH&lt;n&gt; names.</summary>
        private MathPrsnt MathChannel(SCPICommandProcessFuncParam p) =>
            p.FirstChannelIndex >= 1 && p.FirstChannelIndex <= Dso.Maths.Count ? Dso.Maths[p.FirstChannelIndex - 1] : null;
    }
}
