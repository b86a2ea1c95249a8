using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// Input coupling of an analog channel. The SCPI names are the same settings.
    /// </summary>
    public enum AnaChnlCoupling
    {
        DC,
        AC,
        GND,
        SCPI_DC = DC,
        SCPI_AC = AC,
    }

    /// <summary>
    /// Presenter of one analog input: its vertical scale (1-2-5 steps from 1 mV/div to 10 V/div,
    /// finer in 1 mV steps), position, coupling and bandwidth limit, and the frames recorded on it.
    /// </summary>
    public partial class AnalogPrsnt : ChannelPrsnt
    {
        /// <summary>Vertical scales in mV per division.</summary>
        public static readonly double[] ScaleTable = { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000 };

        private static readonly Color[] _Colors = { Color.Yellow, Color.Cyan, Color.Magenta, Color.DodgerBlue };

        private int _ScaleIndex;
        private double _ScaleBymV;
        private double _Bias;
        private AnaChnlCoupling _Coupling;
        private int _Bandwidth;
        private bool _LabelVisibility = true;
        private bool _Ylevel_SelectStatus;

        public AnalogPrsnt(ChannelId id, SamplingPrsnt sampling) : base(id, sampling)
        {
            Label = $"CH{id - ChannelIdExt.MinAChId + 1}";
            DrawColor = _Colors[(id - ChannelIdExt.MinAChId) % _Colors.Length];
            ScaleIndex = Array.IndexOf(ScaleTable, 500d);
        }

        public override int ScaleIndex
        {
            get => _ScaleIndex;
            set
            {
                value = Math.Clamp(value, 0, ScaleTable.Length - 1);
                SetProperty(ref _ScaleIndex, value);
                SetProperty(ref _ScaleBymV, ScaleTable[value], nameof(ScaleBymV));
            }
        }

        /// <summary>Vertical scale in mV per division.</summary>
        public double ScaleBymV
        {
            get => _ScaleBymV;
            set
            {
                value = Math.Clamp(value, ScaleTable[0], ScaleTable[ScaleTable.Length - 1]);
                if (!SetProperty(ref _ScaleBymV, value)) return;
                // The step shown is the coarsest table step not above the set scale.
                int index = Array.FindLastIndex(ScaleTable, s => s <= value);
                SetProperty(ref _ScaleIndex, Math.Max(0, index), nameof(ScaleIndex));
            }
        }

        /// <summary>Changes the scale by <paramref name="deltaBymV"/> mV per division (fine adjustment).</summary>
        public void SetScaleValueBymV(double deltaBymV) => ScaleBymV += deltaBymV;

        /// <summary>Y indices per division.</summary>
        public double PosIdxPerDiv => Constants.IDX_PER_YDIV;

        /// <summary>Offset voltage (V).</summary>
        public double Bias { get => _Bias; set => SetProperty(ref _Bias, value); }

        public AnaChnlCoupling Coupling { get => _Coupling; set => SetProperty(ref _Coupling, value); }

        /// <summary>Bandwidth limit in MHz; 0 is the full bandwidth.</summary>
        public int Bandwidth { get => _Bandwidth; set => SetProperty(ref _Bandwidth, value); }

        /// <summary>Set while the coupling is switched back by the over-voltage guard.</summary>
        public bool IsUpdateCouplingBack { get; set; }

        public bool LabelVisibility { get => _LabelVisibility; set => SetProperty(ref _LabelVisibility, value); }

        /// <summary>Fine vertical scale adjustment is selected.</summary>
        public bool Ylevel_SelectStatus { get => _Ylevel_SelectStatus; set => SetProperty(ref _Ylevel_SelectStatus, value); }

        public double DpxCorrection => VuDatabase.Current?.DpxCorrection ?? 1;

        public override Prefix Prefix => Prefix.Milli;

        public override string Unit => "V";

        /// <summary>
        /// Takes one recorded frame (volts, null when the input was not recorded): keeps it in mV
        /// as <see cref="ChannelPrsnt.Pack"/> and in Y indices of the current scale as the views' block.
        /// </summary>
        internal void SetFrame(double[] volts, double sampleInterval, TimebasePrsnt timebase)
        {
            if (volts == null || !Active)
            {
                Pack = null;
                VuDatabase.Current = null;
                return;
            }

            int n = volts.Length;
            var pack = new double[1, n];
            var block = new double[1, n];
            double indexPerVolt = 1000 / ScaleBymV * Constants.IDX_PER_YDIV;
            for (int i = 0; i < n; i++)
            {
                pack[0, i] = volts[i] * 1000;
                block[0, i] = volts[i] * indexPerVolt + PosIndexBymDiv;
            }

            Pack = new WfmPack
            {
                Length = n,
                Buffer = pack,
                Properties = new WfmPackProperties
                {
                    SampInterval = sampleInterval,
                    TmbPosition = (timebase.PosIndexBymDiv, -timebase.PosIndexBymDiv / Constants.MAX_XPOS_IDX * n * sampleInterval),
                    TmbScale = (timebase.Prefix, timebase.Scale),
                    TmbUnit = (timebase.Prefix, timebase.Unit),
                },
            };
            VuDatabase.Current = new WfmVuBlock { Buffer = block, Start = 0, ZoomRatio = n / Constants.MAX_XPOS_IDX };
            BlockMadeAt(PosIndexBymDiv);
        }
    }
}
