using GarviMex.ComModel;
using GarviMex.Measure;
using GarviMex.SCPIManager;

namespace GarviMex.Scpi
{
    /// <summary>
    /// The automatic measurements (:MEASure, the items of <see cref="MeasurePrsnt"/>): the
    /// indicator, each item's parameter, source and on/off, its latest value and its statistics.
    /// ITEM&lt;n&gt; is the n-th item; setting one just past the last adds it (CH1, maximum).
    /// </summary>
    public partial class ScpiCommandSet
    {
        // The parameters of the command table the measurements have (DUTY, the L... level
        // parameters have none).
        private static readonly (string Name, MeasParameter Parameter)[] _MeasParameters =
        {
            ("MAX", MeasParameter.Max), ("MIN", MeasParameter.Min), ("PKPK", MeasParameter.Pk2Pk), ("TOP", MeasParameter.Top),
            ("BASE", MeasParameter.Base), ("MID", MeasParameter.Mid), ("AMPL", MeasParameter.Amplitude), ("AVER", MeasParameter.Average),
            ("RMS", MeasParameter.RMS), ("STDD", MeasParameter.Stddev), ("POV", MeasParameter.POverShoot), ("NOV", MeasParameter.NOverShoot),
            ("AREA", MeasParameter.Area), ("PER", MeasParameter.Period), ("FREQ", MeasParameter.Freq), ("RIS", MeasParameter.Rise),
            ("FALL", MeasParameter.Fall), ("PWID", MeasParameter.PWidth), ("NWID", MeasParameter.NWidth), ("CYCL", MeasParameter.Cycles),
            ("BURS", MeasParameter.BurstWidth), ("TMAX", MeasParameter.TAtMax), ("TMIN", MeasParameter.TAtMin), ("CMAX", MeasParameter.CycMax),
            ("CMIN", MeasParameter.CycMin), ("CRMS", MeasParameter.CycRMS), ("CAV", MeasParameter.CycAverage), ("CPE", MeasParameter.CycPeak),
            ("CAR", MeasParameter.CycArea),
        };

        private MeasurePrsnt Measurements => Dso.Measure.Presenter;

        private void AddMeasureCommands()
        {
            AddValue(":MEASure:INDicator",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, Measurements.Indicator == Indicator.Off ? "OFF" : $"P{Measurements.Indicator}"),
                p =>
                {
                    int i = Choice(p, "OFF", "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8");
                    if (i < 0) return false;
                    Measurements.Indicator = i == 0 ? Indicator.Off : i;
                    return true;
                });
            Add(":MEASure:ALLActive", ScpiCmdType.OnlySetting, null, p =>
            {
                if (Switch(p) is not bool on) return false;
                foreach (var item in Measurements.Items) item.Enabled = on;
                return true;
            });
            AddValue(":MEASure:ITEM<n>:DISPlay",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => MeasureItem(p, false) is MeasureItemPrsnt item && Reply(ref m, item.Enabled ? "ON" : "OFF"),
                p => Switch(p) is bool on && MeasureItem(p, true) is MeasureItemPrsnt item && Set(() => item.Enabled = on));
            AddValue(":MEASure:ITEM<n>:TYPe",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) =>
                    MeasureItem(p, false) is MeasureItemPrsnt item && _MeasParameters.Any(x => x.Parameter == item.Parameter)
                    && Reply(ref m, _MeasParameters.First(x => x.Parameter == item.Parameter).Name),
                p =>
                {
                    int i = Array.FindIndex(_MeasParameters, x => x.Name == Text(p)?.ToUpperInvariant());
                    if (i < 0 || MeasureItem(p, true) is not MeasureItemPrsnt item) return false;
                    item.Parameter = _MeasParameters[i].Parameter;
                    return true;
                });
            AddValue(":MEASure:ITEM<n>:SOURce",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => MeasureItem(p, false) is MeasureItemPrsnt item && Reply(ref m, SourceName(item.Source)),
                p =>
                {
                    if (Source(Text(p)) is not ChannelId id || MeasureItem(p, true) is not MeasureItemPrsnt item) return false;
                    item.Source = id;
                    return true;
                });
            // The latest value and the statistics; no answer while there is none.
            AddMeasureValue(":MEASure:ITEM<n>:VALue", item => item.Current);
            AddMeasureValue(":MEASure:ITEM<n>:COUNter:MAX", item => item.Statistic.Max);
            AddMeasureValue(":MEASure:ITEM<n>:COUNter:MIN", item => item.Statistic.Min);
            AddMeasureValue(":MEASure:ITEM<n>:COUNter:AVG", item => item.Statistic.Average);
            AddMeasureValue(":MEASure:ITEM<n>:COUNter:DEV", item => item.Statistic.Count > 0 ? item.Statistic.Stddev : null);
            Add(":MEASure:ITEM<n>:COUNter:POP", ScpiCmdType.OnlyQuery,
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => MeasureItem(p, false) is MeasureItemPrsnt item && Reply(ref m, item.Statistic.Count.ToString()));
        }

        private void AddMeasureValue(string longForm, Func<MeasureItemPrsnt, double?> value) =>
            Add(longForm, ScpiCmdType.OnlyQuery,
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => MeasureItem(p, false) is MeasureItemPrsnt item && value(item) is double v && Reply(ref m, v));

        /// <summary>The item ITEM&lt;n&gt; names; with <paramref name="add"/>, the one just past the last is added.</summary>
        private MeasureItemPrsnt MeasureItem(SCPICommandProcessFuncParam p, bool add)
        {
            int index = p.FirstChannelIndex - 1;
            if (index >= 0 && index < Measurements.Count) return Measurements[index];
            return add && index == Measurements.Count ? Measurements.Add(ChannelId.CH1, MeasParameter.Max) : null;
        }
    }
}
