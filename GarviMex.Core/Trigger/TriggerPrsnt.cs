using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// Trigger types. The second group names the types of the older views.
    /// </summary>
    public enum TriggerType
    {
        Edge,
        Pulse,
        Slope,
        Dropout,
        Window,
        Hardware,
        Delay,
        SustainTime,
        Pattern,
        SetupHold,
        SoftWare,
        RS232,
        IIC,
        Runt,
        Trans,
        UART,

        EdgeWindow,
        Line,
        Tv,
        Timeout,
        RuntPulse,
        RuntSlope,
        Slop,
        Data,
        Slew,
        Interval,
        GlitchEvent,
    }

    /// <summary>
    /// Auto shows untriggered frames too; Normal only triggered ones; Single stops after one.
    /// </summary>
    public enum TriggerMode
    {
        Auto,
        Normal,
        Single,
    }

    /// <summary>
    /// What the acquisition did last: showed an untriggered frame (Auto), waits for a trigger
    /// (Ready), showed a triggered frame (Trig), or stopped.
    /// </summary>
    public enum TriggerState
    {
        Auto,
        Ready,
        Trig,
        Stop,
    }

    /// <summary>
    /// Input impedance of the external trigger input.
    /// </summary>
    public enum TriggerImpedance
    {
        CT5010_TRIGGER_1M,
        CT5010_TRIGGER_50M,
    }

    public enum TriggerSlope
    {
        Rising,
        Falling,
    }

    /// <summary>
    /// Base of the trigger presenters. The trigger type, mode and state are one for the whole
    /// instrument and kept here.
    /// </summary>
    public abstract class TriggerPrsnt : MulticastPrsnt<ITriggerView>, ITriggerPrsnt
    {
        /// <summary>Active level of a qualifying signal (e.g. an SPI chip select).</summary>
        public enum LevelState
        {
            High,
            Low,
        }

        public static TriggerType Type { get; set; } = TriggerType.Edge;

        public static TriggerMode Mode { get; set; } = TriggerMode.Auto;

        public static TriggerState State { get; set; } = TriggerState.Auto;

        protected TriggerPrsnt(DsoPrsnt dso)
        {
            Dso = dso;
        }

        protected DsoPrsnt Dso { get; }
    }

    /// <summary>
    /// A trigger on one source with one level.
    /// </summary>
    public abstract class TrigSingleSrcPrsnt : TriggerPrsnt
    {
        private ChannelId? _Source = ChannelId.CH1;
        private double _Level;

        protected TrigSingleSrcPrsnt(DsoPrsnt dso) : base(dso)
        {
        }

        public ChannelId? Source { get => _Source; set => SetProperty(ref _Source, value); }

        /// <summary>Trigger level in the source's unit (V).</summary>
        public double Level { get => _Level; set => SetProperty(ref _Level, value); }

        /// <summary>
        /// The level's height on screen, in Y indices, at the source channel's scale and position.
        /// </summary>
        public double RelPosIndex
        {
            get
            {
                if (Source is ChannelId id && Dso.TryGetChannel(id, out var chnl) && chnl is AnalogPrsnt analog)
                {
                    return Level * 1000 / analog.ScaleBymV * Constants.IDX_PER_YDIV + analog.PosIndexBymDiv;
                }
                return 0;
            }
            set
            {
                if (Source is ChannelId id && Dso.TryGetChannel(id, out var chnl) && chnl is AnalogPrsnt analog)
                {
                    Level = (value - analog.PosIndexBymDiv) / Constants.IDX_PER_YDIV * analog.ScaleBymV / 1000;
                }
            }
        }
    }

    /// <summary>
    /// Edge trigger: the source crossing the level on the chosen slope.
    /// </summary>
    public class TrigEdgePrsnt : TrigSingleSrcPrsnt
    {
        private TriggerSlope _Slope;
        private TriggerImpedance _Impedance;

        public TrigEdgePrsnt(DsoPrsnt dso) : base(dso)
        {
        }

        public TriggerSlope Slope { get => _Slope; set => SetProperty(ref _Slope, value); }

        public TriggerImpedance Impedance { get => _Impedance; set => SetProperty(ref _Impedance, value); }
    }
}
