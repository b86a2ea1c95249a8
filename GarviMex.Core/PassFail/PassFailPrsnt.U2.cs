using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// Pass/fail mask test: a mask is made from the source's trace widened by the tolerances
    /// (<see cref="CreateMask"/>); while <see cref="Running"/>, every acquired frame of the source
    /// is compared with it and the points outside it (the hits) and the counts are kept in
    /// <see cref="PassFailPrsnt.Results"/>.
    /// </summary>
    public partial class PassFailPrsnt
    {
        private readonly object _MaskLock = new object();
        private bool _Active;
        private bool _Running;
        private bool _VisibleMask = true;
        private ChannelId _Source = ChannelId.CH1;
        private PFTestMode _Mode = PFTestMode.UnderLinux;
        private double _XTolerance = 0.2;
        private double _YTolerance = 0.4;
        // The mask in physical terms: per X index of the source's samples, the lower and upper limit in mV.
        private double[] _MaskX = new double[0];
        private double[] _MaskLowBymV = new double[0];
        private double[] _MaskHighBymV = new double[0];
        private List<List<(double, double)>> _StdMasks = new List<List<(double, double)>>();

        /// <summary>The test is on: the mask is kept up to date and shown.</summary>
        public bool Active { get => _Active; set => SetProperty(ref _Active, value); }

        /// <summary>Frames are being tested.</summary>
        public bool Running { get => _Running; set => SetProperty(ref _Running, value); }

        public bool VisibleMask { get => _VisibleMask; set => SetProperty(ref _VisibleMask, value); }

        public ChannelId Source { get => _Source; set => SetProperty(ref _Source, value); }

        public PFTestMode Mode { get => _Mode; set => SetProperty(ref _Mode, value); }

        /// <summary>Horizontal tolerance of the mask, divisions.</summary>
        public double XTolerance { get => _XTolerance; set => SetProperty(ref _XTolerance, Math.Max(0, value)); }

        /// <summary>Vertical tolerance of the mask, divisions.</summary>
        public double YTolerance { get => _YTolerance; set => SetProperty(ref _YTolerance, Math.Max(0, value)); }

        /// <summary>The upper limit line (X, Y indices), from <see cref="UpdateLimitMask"/>.</summary>
        public List<(double, double)> TopSegment { get; private set; } = new List<(double, double)>();

        /// <summary>The lower limit line (X, Y indices).</summary>
        public List<(double, double)> BtmSegment { get; private set; } = new List<(double, double)>();

        /// <summary>Number of mask regions (<see cref="GetStdMaskPolygon"/>).</summary>
        public int Length { get { lock (_MaskLock) return _StdMasks.Count; } }

        /// <summary>The mask was made.</summary>
        public bool HasMask { get { lock (_MaskLock) return _MaskX.Length > 1; } }

        /// <summary>
        /// Makes the mask from the source's latest frame: at each sample the lowest and highest
        /// level within ±<see cref="XTolerance"/>, widened by <see cref="YTolerance"/>. False when
        /// the source has no frame.
        /// </summary>
        public bool CreateMask()
        {
            if (!TryGetSource(out var analog)) return false;
            double[] xs, levels;
            lock (UpdateVuTask.VuLocker)
            {
                var block = analog.VuDatabase.Current;
                if (block == null || block.Buffer.GetLength(1) < 2) return false;
                int n = block.Buffer.GetLength(1);
                xs = new double[n];
                levels = new double[n];
                for (int i = 0; i < n; i++)
                {
                    xs[i] = block.Start + i / block.ZoomRatio;
                    levels[i] = ToBymV(analog, block.Buffer[0, i]);
                }
            }

            double xTol = XTolerance * Constants.IDX_PER_XDIV;
            double yTolBymV = YTolerance * analog.ScaleBymV;
            var low = new double[xs.Length];
            var high = new double[xs.Length];
            int from = 0, to = 0;
            for (int i = 0; i < xs.Length; i++)
            {
                while (xs[from] < xs[i] - xTol) from++;
                while (to + 1 < xs.Length && xs[to + 1] <= xs[i] + xTol) to++;
                double min = double.MaxValue, max = double.MinValue;
                for (int j = from; j <= to; j++)
                {
                    min = Math.Min(min, levels[j]);
                    max = Math.Max(max, levels[j]);
                }
                low[i] = min - yTolBymV;
                high[i] = max + yTolBymV;
            }
            lock (_MaskLock)
            {
                _MaskX = xs;
                _MaskLowBymV = low;
                _MaskHighBymV = high;
            }
            Results.Clear();
            MakeMask();
            UpdateLimitMask();
            UpdateView(nameof(HasMask));
            return true;
        }

        /// <summary>
        /// The mask regions at the source's current scale and position: the region above the upper
        /// limit up to the top of the screen and the one below the lower limit down to the bottom.
        /// </summary>
        public void MakeMask()
        {
            var masks = new List<List<(double, double)>>();
            if (TryGetSource(out var analog))
            {
                var (top, btm) = Limits(analog);
                if (top.Count > 1)
                {
                    double screenTop = Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV / 2.0;
                    var upper = new List<(double, double)>(top) { (top[top.Count - 1].Item1, screenTop), (top[0].Item1, screenTop) };
                    var lower = new List<(double, double)>(btm) { (btm[btm.Count - 1].Item1, -screenTop), (btm[0].Item1, -screenTop) };
                    masks.Add(upper);
                    masks.Add(lower);
                }
            }
            lock (_MaskLock) _StdMasks = masks;
        }

        /// <summary>The limit lines at the source's current scale and position.</summary>
        public void UpdateLimitMask()
        {
            if (!TryGetSource(out var analog)) return;
            var (top, btm) = Limits(analog);
            TopSegment = top;
            BtmSegment = btm;
        }

        /// <summary>The outline of mask region <paramref name="index"/> (X, Y indices).</summary>
        public IEnumerable<(double, double)> GetStdMaskPolygon(int index)
        {
            lock (_MaskLock) return index >= 0 && index < _StdMasks.Count ? _StdMasks[index].ToList() : new List<(double, double)>();
        }

        /// <summary>
        /// Tests the source's latest frame against the mask (while running, with a mask): the runs
        /// of samples outside it become the hits, the frame counts as failed when there is one.
        /// </summary>
        public void Test()
        {
            if (!Running || !HasMask || !TryGetSource(out var analog) || !analog.Active) return;
            double[] maskX, low, high;
            lock (_MaskLock)
            {
                maskX = _MaskX;
                low = _MaskLowBymV;
                high = _MaskHighBymV;
            }

            var hits = new List<List<(double, double)>>();
            lock (UpdateVuTask.VuLocker)
            {
                var block = analog.VuDatabase.Current;
                if (block == null) return;
                List<(double, double)> run = null;
                for (int i = 0; i < block.Buffer.GetLength(1); i++)
                {
                    double x = block.Start + i / block.ZoomRatio;
                    int m = NearestMaskIndex(maskX, x);
                    double level = ToBymV(analog, block.Buffer[0, i]);
                    if (m >= 0 && (level > high[m] || level < low[m]))
                    {
                        run ??= new List<(double, double)>();
                        run.Add((x, block.Buffer[0, i]));
                    }
                    else if (run != null)
                    {
                        hits.Add(run);
                        run = null;
                    }
                }
                if (run != null) hits.Add(run);
            }
            Results.Add(hits);
        }

        private (List<(double, double)> Top, List<(double, double)> Btm) Limits(AnalogPrsnt analog)
        {
            lock (_MaskLock)
            {
                var top = new List<(double, double)>(_MaskX.Length);
                var btm = new List<(double, double)>(_MaskX.Length);
                for (int i = 0; i < _MaskX.Length; i++)
                {
                    top.Add((_MaskX[i], ToYIndex(analog, _MaskHighBymV[i])));
                    btm.Add((_MaskX[i], ToYIndex(analog, _MaskLowBymV[i])));
                }
                return (top, btm);
            }
        }

        private static int NearestMaskIndex(double[] maskX, double x)
        {
            if (maskX.Length == 0 || x < maskX[0] || x > maskX[maskX.Length - 1]) return -1;
            int index = Array.BinarySearch(maskX, x);
            if (index >= 0) return index;
            index = ~index;
            return index > 0 && x - maskX[index - 1] < maskX[index] - x ? index - 1 : index;
        }

        private static double ToBymV(AnalogPrsnt analog, double yIndex) => (yIndex - analog.PosIndexBymDiv) / Constants.IDX_PER_YDIV * analog.ScaleBymV;

        private static double ToYIndex(AnalogPrsnt analog, double mV) => mV / analog.ScaleBymV * Constants.IDX_PER_YDIV + analog.PosIndexBymDiv;

        private bool TryGetSource(out AnalogPrsnt analog)
        {
            analog = null;
            return Program.Oscilloscope != null && Program.Oscilloscope.TryGetChannel(Source, out var chnl) && (analog = chnl as AnalogPrsnt) != null;
        }
    }

    public partial class PassFailResults
    {
        private readonly object _Lock = new object();
        private List<List<(double, double)>> _Hits = new List<List<(double, double)>>();

        /// <summary>The points of the last tested frame outside the mask, as runs of neighbouring samples.</summary>
        public List<List<(double, double)>> Hits { get { lock (_Lock) return _Hits; } }

        public long PassCount { get; private set; }

        public long FailCount { get; private set; }

        public long TotalCount => PassCount + FailCount;

        internal void Add(List<List<(double, double)>> hits)
        {
            lock (_Lock)
            {
                _Hits = hits;
                if (hits.Count > 0)
                {
                    FailCount++;
                    FailedTimestamp = DateTime.Now.Ticks;
                }
                else
                {
                    PassCount++;
                }
            }
        }

        public void Clear()
        {
            lock (_Lock)
            {
                _Hits = new List<List<(double, double)>>();
                PassCount = 0;
                FailCount = 0;
            }
        }
    }
}
