using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// What every channel presenter offers the views: on/off, look, position and scale, and its
    /// latest frame (<see cref="Pack"/> in physical units, <see cref="VuDatabase"/> in screen indices).
    /// </summary>
    public interface IChnlPrsnt
    {
        ChannelId Id { get; }
        bool Active { get; set; }
        string Label { get; set; }
        Color DrawColor { get; set; }
        /// <summary>Vertical position of the channel's zero line, in Y indices (milli-divisions).</summary>
        double PosIndexBymDiv { get; set; }
        /// <summary>Step of the scale sequence; lower is a finer scale.</summary>
        int ScaleIndex { get; set; }
        Prefix Prefix { get; }
        string Unit { get; }
        /// <summary>Timebase (or own sampling) the channel's data is taken at.</summary>
        SamplingPrsnt Sampling { get; }
        /// <summary>Waveform window the channel is shown in.</summary>
        int WindowId { get; set; }
        WfmPack Pack { get; }
        VuDatabase VuDatabase { get; }
    }

    /// <summary>
    /// Common part of the channel presenters: the properties of <see cref="IChnlPrsnt"/>, each
    /// telling the channel's views when set.
    /// </summary>
    public abstract class ChannelPrsnt : MulticastPrsnt<IChnlView>, IChnlPrsnt, IBadge
    {
        private bool _Active;
        private string _Label;
        private Color _DrawColor;
        private double _PosIndexBymDiv;
        private int _WindowId;

        protected ChannelPrsnt(ChannelId id, SamplingPrsnt sampling)
        {
            Id = id;
            Sampling = sampling;
        }

        public ChannelId Id { get; }

        public bool Active { get => _Active; set => SetProperty(ref _Active, value); }

        public string Label { get => _Label; set => SetProperty(ref _Label, value); }

        public Color DrawColor { get => _DrawColor; set => SetProperty(ref _DrawColor, value); }

        public virtual double PosIndexBymDiv
        {
            get => _PosIndexBymDiv;
            set => SetProperty(ref _PosIndexBymDiv, Math.Clamp(value, -MaxPosIndex, MaxPosIndex));
        }

        public abstract int ScaleIndex { get; set; }

        public abstract Prefix Prefix { get; }

        public abstract string Unit { get; }

        public virtual SamplingPrsnt Sampling { get; }

        public int WindowId { get => _WindowId; set => SetProperty(ref _WindowId, value); }

        public WfmPack Pack { get; protected set; }

        public VuDatabase VuDatabase { get; } = new VuDatabase();

        /// <summary>The zero line may be moved up to one screen height from the centre.</summary>
        protected virtual double MaxPosIndex => Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV;
    }
}
