using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// Screen heights (Y indices) of trigger levels given in volts on an analog source, and back.
    /// </summary>
    internal static class TriggerLevel
    {
        /// <summary>The Y index of <paramref name="volts"/> on <paramref name="source"/> (at its scale and position); 0 for no analog source.</summary>
        public static double ToRelPosIndex(DsoPrsnt dso, ChannelId source, double volts) =>
            dso.TryGetChannel(source, out var chnl) && chnl is AnalogPrsnt analog
                ? volts * 1000 / analog.ScaleBymV * Constants.IDX_PER_YDIV + analog.PosIndexBymDiv
                : 0;

        /// <summary>The level in volts at Y index <paramref name="relPosIndex"/> of <paramref name="source"/>; null for no analog source.</summary>
        public static double? ToVolts(DsoPrsnt dso, ChannelId source, double relPosIndex) =>
            dso.TryGetChannel(source, out var chnl) && chnl is AnalogPrsnt analog
                ? (relPosIndex - analog.PosIndexBymDiv) / Constants.IDX_PER_YDIV * analog.ScaleBymV / 1000
                : null;
    }

    /// <summary>
    /// The acquisition states by the names of the system state (run/stop): the trigger states.
    /// </summary>
    public static class SysState
    {
        public const TriggerState STOP = TriggerState.Stop;
        public const TriggerState RUN = TriggerState.Trig;
    }

    /// <summary>
    /// A trigger on one source with an upper and a lower level (runt, transition time).
    /// <see cref="PosSwitch"/> is the level being edited (0: upper, 1: lower).
    /// </summary>
    public abstract class TrigMultiLevelPrsnt : TriggerPrsnt
    {
        private ChannelId _Source = ChannelId.CH1;
        private double _UpperLevel = 0.5;
        private double _LowerLevel = -0.5;
        private int _PosSwitch;

        protected TrigMultiLevelPrsnt(DsoPrsnt dso) : base(dso)
        {
        }

        public ChannelId Source { get => _Source; set => SetProperty(ref _Source, value); }

        /// <summary>Upper level (V).</summary>
        public double UpperLevel { get => _UpperLevel; set => SetProperty(ref _UpperLevel, value); }

        /// <summary>Lower level (V).</summary>
        public double LowerLevel { get => _LowerLevel; set => SetProperty(ref _LowerLevel, value); }

        public int PosSwitch { get => _PosSwitch; set => SetProperty(ref _PosSwitch, value); }

        public double RelPosUpperIndex
        {
            get => TriggerLevel.ToRelPosIndex(Dso, Source, UpperLevel);
            set { if (TriggerLevel.ToVolts(Dso, Source, value) is double v) UpperLevel = v; }
        }

        public double RelPosLowerIndex
        {
            get => TriggerLevel.ToRelPosIndex(Dso, Source, LowerLevel);
            set { if (TriggerLevel.ToVolts(Dso, Source, value) is double v) LowerLevel = v; }
        }
    }

    /// <summary>Runt trigger: a pulse that crosses one level but not the other.</summary>
    public class TrigRuntPrsnt : TrigMultiLevelPrsnt
    {
        public TrigRuntPrsnt(DsoPrsnt dso) : base(dso)
        {
        }
    }

    /// <summary>Transition-time trigger: an edge that takes a set time between the two levels.</summary>
    public class TrigTransPrsnt : TrigMultiLevelPrsnt
    {
        public TrigTransPrsnt(DsoPrsnt dso) : base(dso)
        {
        }
    }

    /// <summary>
    /// Delay trigger: an edge on <see cref="SourceOne"/> (at <see cref="UpperLevel"/>) followed by
    /// one on <see cref="SourceTwo"/> (at <see cref="DataLevel"/>).
    /// </summary>
    public class TrigDelayPrsnt : TriggerPrsnt
    {
        private ChannelId _SourceOne = ChannelId.CH1;
        private ChannelId _SourceTwo = ChannelId.CH2;
        private double _UpperLevel;
        private double _DataLevel;

        public TrigDelayPrsnt(DsoPrsnt dso) : base(dso)
        {
        }

        public ChannelId SourceOne { get => _SourceOne; set => SetProperty(ref _SourceOne, value); }

        public ChannelId SourceTwo { get => _SourceTwo; set => SetProperty(ref _SourceTwo, value); }

        public double UpperLevel { get => _UpperLevel; set => SetProperty(ref _UpperLevel, value); }

        public double DataLevel { get => _DataLevel; set => SetProperty(ref _DataLevel, value); }

        public double RelPosUpperIndex
        {
            get => TriggerLevel.ToRelPosIndex(Dso, SourceOne, UpperLevel);
            set { if (TriggerLevel.ToVolts(Dso, SourceOne, value) is double v) UpperLevel = v; }
        }

        public double DataRelPosIndex
        {
            get => TriggerLevel.ToRelPosIndex(Dso, SourceTwo, DataLevel);
            set { if (TriggerLevel.ToVolts(Dso, SourceTwo, value) is double v) DataLevel = v; }
        }
    }

    /// <summary>
    /// Setup/hold trigger: data on <see cref="DataSource"/> changing too close to a clock edge on
    /// <see cref="ClkSource"/>; each source has its own level.
    /// </summary>
    public class TrigSetupHoldPrsnt : TriggerPrsnt
    {
        private ChannelId _ClkSource = ChannelId.CH1;
        private ChannelId _DataSource = ChannelId.CH2;
        private double _ClkLevel;
        private double _DataLevel;

        public TrigSetupHoldPrsnt(DsoPrsnt dso) : base(dso)
        {
        }

        public ChannelId ClkSource { get => _ClkSource; set => SetProperty(ref _ClkSource, value); }

        public ChannelId DataSource { get => _DataSource; set => SetProperty(ref _DataSource, value); }

        public double ClkLevel { get => _ClkLevel; set => SetProperty(ref _ClkLevel, value); }

        public double DataLevel { get => _DataLevel; set => SetProperty(ref _DataLevel, value); }

        public double ClkRelPosIndex
        {
            get => TriggerLevel.ToRelPosIndex(Dso, ClkSource, ClkLevel);
            set { if (TriggerLevel.ToVolts(Dso, ClkSource, value) is double v) ClkLevel = v; }
        }

        public double UpperDataPosIndex
        {
            get => TriggerLevel.ToRelPosIndex(Dso, DataSource, DataLevel);
            set { if (TriggerLevel.ToVolts(Dso, DataSource, value) is double v) DataLevel = v; }
        }
    }

    /// <summary>
    /// A trigger that compares every source with its own threshold (pattern, sustain time): the
    /// thresholds in mV per source, kept while the source is switched.
    /// </summary>
    public abstract class TrigLevelsPrsnt : TriggerPrsnt
    {
        private readonly Dictionary<ChannelId, double> _ThresholdsBymV = new Dictionary<ChannelId, double>();

        protected TrigLevelsPrsnt(DsoPrsnt dso) : base(dso)
        {
        }

        /// <summary>Threshold of <paramref name="source"/> in mV (0 until set).</summary>
        public double GetThresholdBymV(ChannelId source)
        {
            lock (_ThresholdsBymV) return _ThresholdsBymV.TryGetValue(source, out var v) ? v : 0;
        }

        public void SetThresholdBymV(ChannelId source, double mV)
        {
            mV = Math.Clamp(mV, GetMinCompPosition(source), GetMaxCompPosition(source));
            lock (_ThresholdsBymV)
            {
                if (_ThresholdsBymV.TryGetValue(source, out var old) && old == mV) return;
                _ThresholdsBymV[source] = mV;
            }
            UpdateView(nameof(UserThroldBymV));
        }

        /// <summary>The threshold of the focused channel in mV.</summary>
        public double UserThroldBymV
        {
            get => GetThresholdBymV(DsoPrsnt.FocusId);
            set => SetThresholdBymV(DsoPrsnt.FocusId, value);
        }

        /// <summary>Screen height (Y index) of the threshold of <paramref name="source"/>.</summary>
        public double GetRelPosIndex(ChannelId source) => TriggerLevel.ToRelPosIndex(Dso, source, GetThresholdBymV(source) / 1000);

        public void SetRelPosIndex(ChannelId source, double relPosIndex)
        {
            if (TriggerLevel.ToVolts(Dso, source, relPosIndex) is double v) SetThresholdBymV(source, v * 1000);
        }

        /// <summary>The threshold of <paramref name="source"/> in Y indices above the channel's zero line.</summary>
        public double GetPosIndex(ChannelId source) => GetThresholdBymV(source) / ScaleBymV(source) * Constants.IDX_PER_YDIV;

        /// <summary>Moves the threshold to <paramref name="posIndex"/> Y indices above the channel's zero line (whole indices).</summary>
        public void SetPosIndex(ChannelId source, double posIndex) => SetThresholdBymV(source, Math.Round(posIndex) * ScaleBymV(source) / Constants.IDX_PER_YDIV);

        /// <summary>The threshold in <see cref="GetPosPrefix"/> units.</summary>
        public double GetCompPosition(ChannelId source) => GetThresholdBymV(source);

        public void SetCompPosition(ChannelId source, double value) => SetThresholdBymV(source, value);

        /// <summary>Highest threshold: the top of the screen above the channel's zero line at its scale.</summary>
        public double GetMaxCompPosition(ChannelId source) => Constants.VIS_YDIVS_NUM * ScaleBymV(source);

        public double GetMinCompPosition(ChannelId source) => -GetMaxCompPosition(source);

        public Prefix GetPosPrefix(ChannelId source) => Prefix.Milli;

        public string GetPosUnit(ChannelId source) => "V";

        /// <summary>mV per division of the source (the external input counts as 1 V/div).</summary>
        private double ScaleBymV(ChannelId source) => Dso.TryGetChannel(source, out var chnl) && chnl is AnalogPrsnt analog ? analog.ScaleBymV : 1000;
    }

    /// <summary>Pattern trigger: the sources above or below their thresholds in a set combination.</summary>
    public class TrigPatPrsnt : TrigLevelsPrsnt
    {
        public TrigPatPrsnt(DsoPrsnt dso) : base(dso)
        {
        }
    }

    /// <summary>The state each source must hold for a sustain-time trigger: above (H), below (L) its threshold, or any (X).</summary>
    public enum SustainTimeLevelCondition
    {
        UPPER,
        LOWER,
        ANY,
    }

    /// <summary>
    /// Sustain-time trigger: fires when every source has held its condition (above/below its
    /// threshold, or any) for the set time. The sources are the analog inputs and the external input.
    /// </summary>
    public class TrigSustainTimePrsnt : TrigLevelsPrsnt
    {
        private readonly Dictionary<ChannelId, SustainTimeLevelCondition> _Conditions = new Dictionary<ChannelId, SustainTimeLevelCondition>();
        private double _SustainTime = 1e-6;
        private int _Family;

        public TrigSustainTimePrsnt(DsoPrsnt dso) : base(dso)
        {
        }

        /// <summary>Time (s) the condition must hold.</summary>
        public double SustainTime { get => _SustainTime; set => SetProperty(ref _SustainTime, Math.Max(0, value)); }

        /// <summary>The group of four channels the dialog shows.</summary>
        public int Family { get => _Family; set => SetProperty(ref _Family, value); }

        /// <summary>The condition of the focused channel.</summary>
        public SustainTimeLevelCondition CompCondition
        {
            get => GetPosCompCondition(DsoPrsnt.FocusId);
            set => SetPosCompCondition(DsoPrsnt.FocusId, value);
        }

        /// <summary>The threshold of the focused channel in Y indices above its zero line.</summary>
        public double CompPosIndex
        {
            get => GetPosIndex(DsoPrsnt.FocusId);
            set => SetPosIndex(DsoPrsnt.FocusId, value);
        }

        /// <summary>The condition of <paramref name="source"/> (any until set).</summary>
        public SustainTimeLevelCondition GetPosCompCondition(ChannelId source)
        {
            lock (_Conditions) return _Conditions.TryGetValue(source, out var c) ? c : SustainTimeLevelCondition.ANY;
        }

        public void SetPosCompCondition(ChannelId source, SustainTimeLevelCondition condition)
        {
            lock (_Conditions)
            {
                if (GetPosCompCondition(source) == condition) return;
                _Conditions[source] = condition;
            }
            UpdateView(nameof(CompCondition));
        }
    }
}
