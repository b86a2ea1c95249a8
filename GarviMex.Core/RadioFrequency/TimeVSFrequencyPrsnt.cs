using GarviMex.ComModel;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// Spectrogram: the dBm spectra of an analog input's successive frames (0 Hz to half the sample
    /// rate), kept in <see cref="HistoryData"/> oldest first, drawn as colours from
    /// <see cref="RefLevelValue"/> − <see cref="DynamicRange"/> (dark) up to the reference level.
    /// </summary>
    public class TimeVSFrequencyPrsnt : RfChnlPrsnt
    {
        private static readonly Color[] _Palette = { Color.Black, Color.Blue, Color.Cyan, Color.Yellow, Color.Red };

        public TimeVSFrequencyPrsnt(ChannelId id, DsoPrsnt dso, ChannelId source) : base(id, dso, source, $"TF{id - ChannelId.TimeVSFrequency_01 + 1}")
        {
        }

        /// <summary>The spectra of the last frames.</summary>
        public RfHistory HistoryData { get; } = new RfHistory(300);

        public VuDatabase VuDatabaseTimeVSFrequency => VuDatabase;

        /// <summary>Level (dBm) drawn in the brightest colour.</summary>
        public double RefLevelValue { get; set; } = 20;

        /// <summary>dB from the darkest to the brightest colour.</summary>
        public double DynamicRange { get; set; } = 100;

        public override Prefix Prefix => Prefix.None;
        public override string Unit => "dBm";

        /// <summary>The colour of a level (dBm).</summary>
        public Color ToColor(double dbm)
        {
            double x = double.IsNaN(dbm) ? 0 : Math.Clamp((dbm - RefLevelValue + DynamicRange) / DynamicRange, 0, 1) * (_Palette.Length - 1);
            int i = Math.Min((int)x, _Palette.Length - 2);
            double f = x - i;
            Color a = _Palette[i], b = _Palette[i + 1];
            return Color.FromArgb((int)(a.R + (b.R - a.R) * f), (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
        }

        protected override void Analyse(double[] volts, double t0, double dt, bool reset)
        {
            var spectrum = RfAnalysis.SpectrumDbm(volts, dt, out _);
            if (reset) HistoryData.Clear();
            HistoryData.Add(spectrum);
            VuDatabase.Current = ScreenBlock(spectrum);
        }
    }

    /// <summary>
    /// The last rows of a spectrogram (at most <see cref="Capacity"/>); a row of another length
    /// than the kept ones starts it again.
    /// </summary>
    public class RfHistory
    {
        private readonly LinkedList<double[]> _Rows = new LinkedList<double[]>();

        public RfHistory(int capacity)
        {
            Capacity = capacity;
        }

        public int Capacity { get; }

        public void Add(double[] row)
        {
            lock (_Rows)
            {
                if (_Rows.Count > 0 && _Rows.First.Value.Length != row.Length) _Rows.Clear();
                _Rows.AddLast(row);
                while (_Rows.Count > Capacity) _Rows.RemoveFirst();
            }
        }

        public void Clear()
        {
            lock (_Rows) _Rows.Clear();
        }

        /// <summary>The rows, oldest first, as rows × bins.</summary>
        public double[,] GetData()
        {
            lock (_Rows)
            {
                var data = new double[_Rows.Count, _Rows.First?.Value.Length ?? 0];
                int r = 0;
                foreach (var row in _Rows)
                {
                    for (int k = 0; k < row.Length; k++) data[r, k] = row[k];
                    r++;
                }
                return data;
            }
        }
    }
}
