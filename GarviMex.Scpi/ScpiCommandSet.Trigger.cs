using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.SCPIManager;

namespace GarviMex.Scpi
{
    /// <summary>
    /// The trigger (:TRIGger): type and mode, and the settings of the trigger types the program
    /// has a presenter of (edge, runt, setup/hold, pattern).
    /// </summary>
    public partial class ScpiCommandSet
    {
        // The types of the command table, by the program's trigger types (STATe, MULIiQulified and
        // SERial have none).
        private static readonly (string Name, TriggerType Type)[] _TriggerTypes =
        {
            ("EDGe", TriggerType.Edge), ("PWIDth", TriggerType.Pulse), ("VIDeo", TriggerType.Tv),
            ("PATTern", TriggerType.Pattern), ("TIMEout", TriggerType.Timeout), ("SETUphold", TriggerType.SetupHold),
            ("UNDerthrow", TriggerType.Runt), ("TRANsition", TriggerType.Trans), ("GLITch", TriggerType.GlitchEvent),
            ("WINDow", TriggerType.Window),
        };

        private static readonly string[] _TriggerModes = { "AUTO", "NORMal", "SINGle" };

        private void AddTriggerCommands()
        {
            AddValue(":TRIGger:TYPe",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) =>
                    Reply(ref m, _TriggerTypes.FirstOrDefault(t => t.Type == TriggerPrsnt.Type).Name is string name ? ShortForm(name) : TriggerPrsnt.Type.ToString().ToUpperInvariant()),
                p =>
                {
                    // Only a type the instrument has a presenter of.
                    int i = Choice(p, _TriggerTypes.Select(t => t.Name).ToArray());
                    if (i < 0 || Dso.GetTrigger(_TriggerTypes[i].Type) == null) return false;
                    TriggerPrsnt.Type = _TriggerTypes[i].Type;
                    Dso.SoftReset();
                    return true;
                });
            AddValue(":TRIGger:MODE",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, ShortForm(_TriggerModes[(int)TriggerPrsnt.Mode])),
                p =>
                {
                    int i = Choice(p, _TriggerModes);
                    if (i < 0) return false;
                    TriggerPrsnt.Mode = (TriggerMode)i;
                    return true;
                });

            var edge = (TrigEdgePrsnt)Dso.GetTrigger(TriggerType.Edge);
            AddSource(":TRIGger:EDGe:SOURce", () => edge.Source, s => edge.Source = s);
            // Rising or falling; both edges (RFALl) the edge trigger does not take.
            AddValue(":TRIGger:EDGe:SLOPe",
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, edge.Slope == TriggerSlope.Rising ? "RISE" : "FALL"),
                p =>
                {
                    int i = Choice(p, "RISE", "FALL");
                    if (i < 0) return false;
                    edge.Slope = i == 0 ? TriggerSlope.Rising : TriggerSlope.Falling;
                    return true;
                });
            AddNumber(":TRIGger:EDGe:LEVel", () => edge.Level, v => edge.Level = v);

            if (Dso.GetTrigger(TriggerType.Runt) is TrigRuntPrsnt runt)
            {
                AddSource(":TRIGger:RUNT:SOURce", () => runt.Source, s => runt.Source = s);
                AddNumber(":TRIGger:RUNT:UPPer", () => runt.UpperLevel, v => runt.UpperLevel = v);
                AddNumber(":TRIGger:RUNT:LOWer", () => runt.LowerLevel, v => runt.LowerLevel = v);
            }

            if (Dso.GetTrigger(TriggerType.SetupHold) is TrigSetupHoldPrsnt setupHold)
            {
                AddSource(":TRIGger:SETUpHold:DSOUrce", () => setupHold.DataSource, s => setupHold.DataSource = s);
                AddSource(":TRIGger:SETUpHold:CSOUrce", () => setupHold.ClkSource, s => setupHold.ClkSource = s);
                // The clock level, and the data level (the upper one of the data signal).
                AddNumber(":TRIGger:SETUpHold:LEVel", () => setupHold.ClkLevel, v => setupHold.ClkLevel = v);
                AddNumber(":TRIGger:SETUpHold:UPPer", () => setupHold.DataLevel, v => setupHold.DataLevel = v);
            }

            if (Dso.GetTrigger(TriggerType.Pattern) is TrigPatPrsnt pattern)
            {
                // Thresholds (V) of the analog inputs and the external input.
                AddValue(":TRIGger:PATTern:LOGic:GATe:C<n>",
                    (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => PatternInput(p) is ChannelId id && Reply(ref m, pattern.GetThresholdBymV(id) / 1000),
                    p =>
                    {
                        if (PatternInput(p) is not ChannelId id || !Number(p, out var volts)) return false;
                        pattern.SetThresholdBymV(id, volts * 1000);
                        return true;
                    });
                AddNumber(":TRIGger:PATTern:LOGic:GATe:EXT", () => pattern.GetThresholdBymV(ChannelId.CHAN_EXT) / 1000, v => pattern.SetThresholdBymV(ChannelId.CHAN_EXT, v * 1000));
            }
        }

        private ChannelId? PatternInput(SCPICommandProcessFuncParam p) =>
            p.FirstChannelIndex >= 1 && p.FirstChannelIndex <= Dso.Device.InputCount ? ChannelIdExt.MinAChId + (p.FirstChannelIndex - 1) : null;

        /// <summary>A source setting (CHANnel1, M1, R1, ... EXT; queried as CHAN1, M1, ...).</summary>
        private void AddSource(string longForm, Func<ChannelId?> get, Action<ChannelId> set) =>
            AddValue(longForm,
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, SourceName(get())),
                p =>
                {
                    if (Source(Text(p)) is not ChannelId id) return false;
                    set(id);
                    return true;
                });

        /// <summary>A numeric setting (levels in V).</summary>
        private void AddNumber(string longForm, Func<double> get, Action<double> set) =>
            AddValue(longForm,
                (SCPICommandProcessFuncParam p, ref SCPISendMessage m) => Reply(ref m, get()),
                p =>
                {
                    if (!Number(p, out var value)) return false;
                    set(value);
                    return true;
                });
    }
}
