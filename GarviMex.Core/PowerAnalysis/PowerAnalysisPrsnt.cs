using GarviMex.ComModel;

namespace GarviMex.Core.PowerAnalysis
{
    /// <summary>
    /// Power analysis: the voltage and current sources of the supply under test and one presenter
    /// per analysis (made on first use). Each analysis runs over every acquired frame.
    /// </summary>
    public partial class PowerAnalysisPrsnt : MulticastPrsnt<IView>
    {
        private ChannelId _VoltageSrc1 = ChannelId.CH1;
        private ChannelId _CurrentSrc1 = ChannelId.CH2;
        private ChannelId _VoltageSrc2 = ChannelId.CH3;
        private ChannelId _CurrentSrc2 = ChannelId.CH4;

        public PowerAnalysisPrsnt(DsoPrsnt dso)
        {
            Dso = dso;
            SOAPrsnt = new Lazy<PwrSOAPrsnt>(() => new PwrSOAPrsnt(this));
            PSRRPrsnt = new Lazy<PwrPSRRPrsnt>(() => new PwrPSRRPrsnt(this));
            LoopAnalysisPrsnt = new Lazy<PwrLoopAnalysisPrsnt>(() => new PwrLoopAnalysisPrsnt(this));
            ModulationPrsnt = new Lazy<PwrModulationPrsnt>(() => new PwrModulationPrsnt(this));
        }

        public DsoPrsnt Dso { get; }

        /// <summary>Voltage at the device (SOA), the supply input (PSRR) or the loop injection point (loop analysis).</summary>
        public ChannelId VoltageSrc1 { get => _VoltageSrc1; set => SetProperty(ref _VoltageSrc1, value); }

        /// <summary>Current through the device (SOA).</summary>
        public ChannelId CurrentSrc1 { get => _CurrentSrc1; set => SetProperty(ref _CurrentSrc1, value); }

        /// <summary>The supply output (PSRR) or the loop output (loop analysis).</summary>
        public ChannelId VoltageSrc2 { get => _VoltageSrc2; set => SetProperty(ref _VoltageSrc2, value); }

        public ChannelId CurrentSrc2 { get => _CurrentSrc2; set => SetProperty(ref _CurrentSrc2, value); }

        public Lazy<PwrSOAPrsnt> SOAPrsnt { get; }

        public Lazy<PwrPSRRPrsnt> PSRRPrsnt { get; }

        public Lazy<PwrLoopAnalysisPrsnt> LoopAnalysisPrsnt { get; }

        public Lazy<PwrModulationPrsnt> ModulationPrsnt { get; }

        /// <summary>The latest frame of <paramref name="id"/> in its unit (V, or A for a current probe); null without one.</summary>
        internal double[] GetFrame(ChannelId id, out double sampleInterval)
        {
            sampleInterval = 0;
            if (!Dso.TryGetChannel(id, out var chnl) || !chnl.Active) return null;
            lock (UpdateVuTask.VuLocker)
            {
                var pack = chnl.Pack;
                if (pack == null || pack.Buffer.GetLength(1) == 0) return null;
                sampleInterval = pack.Properties.SampInterval;
                var data = new double[pack.Buffer.GetLength(1)];
                for (int i = 0; i < data.Length; i++) data[i] = pack.Buffer[0, i] / 1000;
                return data;
            }
        }

        /// <summary>Runs <paramref name="analyse"/> after every acquired frame.</summary>
        internal void OnFrame(Action analyse)
        {
            Dso.PublisherChanged += (s, e) =>
            {
                if (e.Message == nameof(DsoPrsnt.FrameCount)) analyse();
            };
        }
    }

    /// <summary>
    /// Safe operating area test: every (voltage, current) sample pair of the sources must lie
    /// inside the area bounded by the maximum voltage, current and power; the pairs outside are the
    /// hits. The axes' ranges (linear and log) frame the plot.
    /// </summary>
    public class PwrSOAPrsnt : MulticastPrsnt<IView>
    {
        private readonly PowerAnalysisPrsnt _Owner;
        private readonly object _Lock = new object();
        private AxisType _AxisType = AxisType.Linear;
        private List<List<(double, double)>> _Hits = new List<List<(double, double)>>();

        public PwrSOAPrsnt(PowerAnalysisPrsnt owner)
        {
            _Owner = owner;
            owner.OnFrame(Test);
        }

        public bool Enabled { get; set; } = true;

        public AxisType AxisType { get => _AxisType; set => SetProperty(ref _AxisType, value); }

        /// <summary>Voltage axis (V) and current axis (A), linear.</summary>
        public double MinLinX { get; set; }
        public double MaxLinX { get; set; } = 5;
        public double MinLinY { get; set; } = -2;
        public double MaxLinY { get; set; } = 2;

        /// <summary>Voltage and current axes, logarithmic.</summary>
        public double MinLogX { get; set; } = 0.01;
        public double MaxLogX { get; set; } = 100;
        public double MinLogY { get; set; } = 0.001;
        public double MaxLogY { get; set; } = 10;

        /// <summary>The limits of the safe area: voltage (V), current (A), power (W).</summary>
        public double MaxVoltage { get; set; } = 4;
        public double MaxCurrent { get; set; } = 1.5;
        public double MaxPower { get; set; } = 2;

        /// <summary>Frames tested and frames with a pair outside the area.</summary>
        public long AcqWfms { get; private set; }
        public long FailWfms { get; private set; }

        public bool TestSucceed => FailWfms == 0;

        /// <summary>The pairs (V, A) of the last frame outside the area, as runs of neighbouring samples.</summary>
        public List<List<(double, double)>> Hits { get { lock (_Lock) return _Hits; } }

        public bool IsInside(double volts, double amps) =>
            volts <= MaxVoltage && Math.Abs(amps) <= MaxCurrent && Math.Abs(volts * amps) <= MaxPower;

        /// <summary>Tests the sources' latest frames.</summary>
        public void Test()
        {
            if (!Enabled) return;
            var v = _Owner.GetFrame(_Owner.VoltageSrc1, out _);
            var a = _Owner.GetFrame(_Owner.CurrentSrc1, out _);
            if (v == null || a == null) return;
            var hits = new List<List<(double, double)>>();
            List<(double, double)> run = null;
            for (int i = 0; i < Math.Min(v.Length, a.Length); i++)
            {
                if (!IsInside(v[i], a[i]))
                {
                    (run ??= new List<(double, double)>()).Add((v[i], a[i]));
                }
                else if (run != null)
                {
                    hits.Add(run);
                    run = null;
                }
            }
            if (run != null) hits.Add(run);
            lock (_Lock)
            {
                _Hits = hits;
                AcqWfms++;
                if (hits.Count > 0) FailWfms++;
            }
            UpdateView(nameof(AcqWfms));
        }

        public void ResetCount()
        {
            lock (_Lock)
            {
                AcqWfms = 0;
                FailWfms = 0;
                _Hits = new List<List<(double, double)>>();
            }
            UpdateView(nameof(AcqWfms));
        }

        /// <summary>
        /// The outline of the safe area on a plot <paramref name="width"/> X indices wide (voltage
        /// axis from its minimum) and <paramref name="height"/> Y indices high (centred on 0), at
        /// the current axis type.
        /// </summary>
        public List<(double X, double Y)> GetMaskRegion(int width, int height)
        {
            var outline = new List<(double, double)>();
            double vMax = Math.Min(MaxVoltage, AxisType == AxisType.Linear ? MaxLinX : MaxLogX);
            double vMin = AxisType == AxisType.Linear ? Math.Max(0, MinLinX) : MinLogX;
            const int steps = 50;
            outline.Add(ToPlot(vMin, 0, width, height));
            for (int i = 0; i <= steps; i++)
            {
                double volts = vMin + (vMax - vMin) * i / steps;
                double amps = Math.Min(MaxCurrent, volts > 0 ? MaxPower / volts : MaxCurrent);
                outline.Add(ToPlot(volts, amps, width, height));
            }
            outline.Add(ToPlot(vMax, 0, width, height));
            return outline;
        }

        private (double, double) ToPlot(double volts, double amps, int width, int height)
        {
            if (AxisType == AxisType.Linear)
            {
                return ((volts - MinLinX) / (MaxLinX - MinLinX) * width,
                        (amps - MinLinY) / (MaxLinY - MinLinY) * height - height / 2.0);
            }
            double Log(double value, double min, double max, int size) => Math.Log10(Math.Max(value, min) / min) / Math.Log10(max / min) * size;
            return (Log(volts, MinLogX, MaxLogX, width), Log(amps, MinLogY, MaxLogY, height) - height / 2.0);
        }
    }

    /// <summary>
    /// Power supply rejection ratio over frequency: at frequencies spread evenly on a log scale
    /// (10 per decade, from 10 Hz or the lowest the frame resolves up to half the sample rate),
    /// 20·log10 of the input ripple over the output ripple, each taken as the magnitude of the
    /// frame's Fourier component at that frequency.
    /// </summary>
    public class PwrPSRRPrsnt : MulticastPrsnt<IView>
    {
        private readonly PowerAnalysisPrsnt _Owner;
        private List<(double Freq, double PSRR)> _Data = new List<(double, double)>();

        public PwrPSRRPrsnt(PowerAnalysisPrsnt owner)
        {
            _Owner = owner;
            owner.OnFrame(Analyse);
        }

        public bool Enabled { get; set; } = true;

        /// <summary>The sweep: frequency (Hz) and PSRR (dB).</summary>
        public List<(double Freq, double PSRR)> Data => _Data;

        public int DataCount => _Data.Count;

        /// <summary>New data since the view last drew.</summary>
        public bool UpdateData { get; set; }

        /// <summary>Highest and lowest PSRR (dB) and their frequencies (kHz).</summary>
        public double Max { get; private set; } = double.NaN;
        public double Min { get; private set; } = double.NaN;
        public double MaxFre { get; private set; } = double.NaN;
        public double MinFre { get; private set; } = double.NaN;

        public void Analyse()
        {
            if (!Enabled) return;
            var input = _Owner.GetFrame(_Owner.VoltageSrc1, out var dt);
            var output = _Owner.GetFrame(_Owner.VoltageSrc2, out _);
            if (input == null || output == null || dt <= 0) return;
            var data = new List<(double, double)>();
            foreach (var f in Spectrum.LogFrequencies(input.Length, dt))
            {
                double inMag = Spectrum.Component(input, dt, f).Magnitude;
                double outMag = Spectrum.Component(output, dt, f).Magnitude;
                if (inMag > 0 && outMag > 0) data.Add((f, 20 * Math.Log10(inMag / outMag)));
            }
            _Data = data;
            if (data.Count > 0)
            {
                var max = data.OrderByDescending(x => x.Item2).First();
                var min = data.OrderBy(x => x.Item2).First();
                (Max, MaxFre, Min, MinFre) = (max.Item2, max.Item1 / 1000, min.Item2, min.Item1 / 1000);
            }
            UpdateData = true;
            UpdateView(nameof(Data));
        }
    }

    /// <summary>
    /// Control loop response (Bode plot): at frequencies spread on a log scale, the gain
    /// 20·log10(|out|/|in|) and the phase (degrees) of the loop output against the injection point,
    /// from the frames' Fourier components.
    /// </summary>
    public class PwrLoopAnalysisPrsnt : MulticastPrsnt<IView>
    {
        private readonly PowerAnalysisPrsnt _Owner;
        private List<(double Freq, double Gain, double Phase)> _Data = new List<(double, double, double)>();

        public PwrLoopAnalysisPrsnt(PowerAnalysisPrsnt owner)
        {
            _Owner = owner;
            owner.OnFrame(Analyse);
        }

        public bool Enabled { get; set; } = true;

        /// <summary>Frequency (Hz), gain (dB), phase (degrees).</summary>
        public List<(double Freq, double Gain, double Phase)> Data => _Data;

        public void Analyse()
        {
            if (!Enabled) return;
            var input = _Owner.GetFrame(_Owner.VoltageSrc1, out var dt);
            var output = _Owner.GetFrame(_Owner.VoltageSrc2, out _);
            if (input == null || output == null || dt <= 0) return;
            var data = new List<(double, double, double)>();
            foreach (var f in Spectrum.LogFrequencies(input.Length, dt))
            {
                var a = Spectrum.Component(input, dt, f);
                var b = Spectrum.Component(output, dt, f);
                if (a.Magnitude <= 0 || b.Magnitude <= 0) continue;
                double phase = (b.Phase - a.Phase) * 180 / Math.PI;
                phase -= 360 * Math.Round(phase / 360);
                data.Add((f, 20 * Math.Log10(b.Magnitude / a.Magnitude), phase));
            }
            _Data = data;
            UpdateView(nameof(Data));
        }
    }

    /// <summary>
    /// Modulation analysis of a switching signal: per switching period of the source (rising
    /// edges through its mean), the duty cycle (%), drawn as the trace of result channel
    /// <see cref="MathId"/>, one step per period at the period's place on the screen.
    /// </summary>
    public class PwrModulationPrsnt : MulticastPrsnt<IView>
    {
        private readonly PowerAnalysisPrsnt _Owner;

        public PwrModulationPrsnt(PowerAnalysisPrsnt owner)
        {
            _Owner = owner;
            owner.OnFrame(Analyse);
        }

        public bool Enabled { get; set; } = true;

        /// <summary>The channel the result is drawn as.</summary>
        public ChannelId MathId { get; set; } = ChannelId.Math8;

        /// <summary>Duty cycle per period: X index of the period's start and the duty (%).</summary>
        public List<(double PosIndex, double Duty)> Periods { get; private set; } = new List<(double, double)>();

        /// <summary>The result as a view block: per sample of the source, the duty (%) of its period, 10 % per division.</summary>
        public WfmVuBlock Block { get; private set; }

        public void Analyse()
        {
            if (!Enabled) return;
            var v = _Owner.GetFrame(_Owner.VoltageSrc1, out _);
            if (v == null || v.Length < 3) return;
            double mean = v.Average();
            var rising = new List<int>();
            var falling = new List<int>();
            for (int i = 1; i < v.Length; i++)
            {
                if (v[i - 1] < mean && v[i] >= mean) rising.Add(i);
                else if (v[i - 1] > mean && v[i] <= mean) falling.Add(i);
            }
            var periods = new List<(double, double)>();
            double ratio = v.Length / Constants.MAX_XPOS_IDX;
            var trace = new double[1, v.Length];
            for (int k = 0; k + 1 < rising.Count; k++)
            {
                int start = rising[k], end = rising[k + 1];
                int fall = falling.FirstOrDefault(f => f > start && f < end);
                if (fall == 0) continue;
                double duty = 100.0 * (fall - start) / (end - start);
                periods.Add((start / ratio, duty));
                for (int i = start; i < end; i++) trace[0, i] = (duty - 50) / 10 * Constants.IDX_PER_YDIV;
            }
            Periods = periods;
            Block = new WfmVuBlock { Buffer = trace, Start = 0, ZoomRatio = ratio };
            UpdateView(nameof(Periods));
        }
    }

    /// <summary>Fourier components of a frame at single frequencies.</summary>
    internal static class Spectrum
    {
        /// <summary>Frequencies 10 per decade from 10 Hz (or the frame's resolution) up to half the sample rate.</summary>
        public static IEnumerable<double> LogFrequencies(int length, double dt)
        {
            double low = Math.Max(10, 1 / (length * dt));
            double high = 0.5 / dt;
            for (double exponent = Math.Ceiling(Math.Log10(low) * 10) / 10; Math.Pow(10, exponent) <= high; exponent += 0.1)
            {
                yield return Math.Pow(10, exponent);
            }
        }

        /// <summary>The component of <paramref name="x"/> (sampled every <paramref name="dt"/> s) at <paramref name="freq"/> Hz, Hann windowed.</summary>
        public static System.Numerics.Complex Component(double[] x, double dt, double freq)
        {
            double re = 0, im = 0;
            int n = x.Length;
            double mean = x.Average();
            for (int i = 0; i < n; i++)
            {
                double w = 0.5 - 0.5 * Math.Cos(2 * Math.PI * i / (n - 1));
                double angle = 2 * Math.PI * freq * i * dt;
                re += (x[i] - mean) * w * Math.Cos(angle);
                im -= (x[i] - mean) * w * Math.Sin(angle);
            }
            return new System.Numerics.Complex(re * 4 / n, im * 4 / n);
        }
    }
}
