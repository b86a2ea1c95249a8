using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// A reference channel: a saved copy of another channel's frame (in mV, with the timebase it
    /// was taken at), shown at its own scale and position.
    /// </summary>
    public class ReferencePrsnt : ChannelPrsnt
    {
        private static readonly Color[] _Colors = { Color.Orange, Color.LightGreen, Color.Violet, Color.LightSkyBlue };

        private int _ScaleIndex;
        private bool _LabelVisibility = true;

        public ReferencePrsnt(ChannelId id) : base(id, new SamplingPrsnt(200e-6))
        {
            Label = $"R{id - ChannelId.Ref1 + 1}";
            DrawColor = _Colors[(id - ChannelId.Ref1) % _Colors.Length];
            _ScaleIndex = Array.IndexOf(AnalogPrsnt.ScaleTable, 500d);
        }

        public override int ScaleIndex
        {
            get => _ScaleIndex;
            set
            {
                if (SetProperty(ref _ScaleIndex, Math.Clamp(value, 0, AnalogPrsnt.ScaleTable.Length - 1)))
                {
                    UpdateView(nameof(Scale));
                    Redraw();
                }
            }
        }

        /// <summary>Vertical scale in mV per division.</summary>
        public double Scale => AnalogPrsnt.ScaleTable[_ScaleIndex];

        public override double PosIndexBymDiv
        {
            get => base.PosIndexBymDiv;
            set { base.PosIndexBymDiv = value; Redraw(); }
        }

        public bool LabelVisibility { get => _LabelVisibility; set => SetProperty(ref _LabelVisibility, value); }

        public override Prefix Prefix => Prefix.Milli;

        public override string Unit => "V";

        /// <summary>The zoom window's view of the reference (placed by the main timebase's zoom).</summary>
        public VuDatabase ZoomVuDatabase => new VuDatabase { Current = WfmVuBlock.InZoomWindow(VuDatabase.Current, Program.Oscilloscope?.Timebase) };

        /// <summary>The channel the reference was saved from.</summary>
        public ChannelId SavedSource { get; private set; } = ChannelId.Invalid;

        /// <summary>
        /// Saves <paramref name="source"/>'s latest frame (its scale and timebase too) and shows the
        /// reference. False when the source has no frame.
        /// </summary>
        public bool Save(IChnlPrsnt source)
        {
            WfmPack pack;
            lock (UpdateVuTask.VuLocker)
            {
                pack = source?.Pack;
                if (pack == null || pack.Length == 0) return false;
                pack = new WfmPack { Length = pack.Length, Buffer = (double[,])pack.Buffer.Clone(), Properties = pack.Properties };
            }
            Pack = pack;
            SavedSource = source.Id;
            if (source is AnalogPrsnt analog)
            {
                ScaleIndex = Math.Max(0, Array.FindLastIndex(AnalogPrsnt.ScaleTable, s => s <= analog.ScaleBymV));
                PosIndexBymDiv = analog.PosIndexBymDiv;
            }
            Sampling.ScaleIndex = source.Sampling.ScaleIndex;
            Sampling.PosIndexBymDiv = source.Sampling.PosIndexBymDiv;
            Redraw();
            Active = true;
            return true;
        }

        /// <summary>Makes the view block from the saved frame at the current scale and position.</summary>
        private void Redraw()
        {
            var pack = Pack;
            if (pack == null) return;
            int n = pack.Buffer.GetLength(1);
            var block = new double[1, n];
            for (int i = 0; i < n; i++) block[0, i] = pack.Buffer[0, i] / Scale * Constants.IDX_PER_YDIV + PosIndexBymDiv;
            lock (UpdateVuTask.VuLocker)
            {
                VuDatabase.Current = new WfmVuBlock { Buffer = block, Start = 0, ZoomRatio = n / Constants.MAX_XPOS_IDX };
            }
        }
    }
}
