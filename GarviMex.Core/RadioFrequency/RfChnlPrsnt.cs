using GarviMex.ComModel;
using GarviMex.Core.Tools;
using GarviMex.MathExt;

namespace GarviMex.Core.Presenter.RadioFrequency
{
    /// <summary>
    /// Common part of the RF analysis channels (spectrum, amplitude/phase/frequency vs time,
    /// phase vs frequency, spectrogram): each analyses the latest frame of one analog input
    /// (<see cref="Source"/>) after every acquired frame while it is on, and keeps its result as
    /// the block its view draws (<see cref="IChnlPrsnt.VuDatabase"/>, in Y axis units of its own
    /// vertical position and scale). Horizontally it follows the source's timebase.
    /// </summary>
    public abstract class RfChnlPrsnt : ChannelPrsnt
    {
        private readonly DsoPrsnt _Dso;
        private ChannelId _Source;
        private int _SoftResetCount = -1;

        protected RfChnlPrsnt(ChannelId id, DsoPrsnt dso, ChannelId source, string label) : base(id, dso.Timebase)
        {
            _Dso = dso;
            _Source = source;
            Label = label;
            DrawColor = dso.TryGetChannel(source, out var chnl) ? chnl.DrawColor : Color.Yellow;
            dso.PublisherChanged += Dso_PublisherChanged;
        }

        /// <summary>The analog input analysed.</summary>
        public ChannelId Source { get => _Source; set => SetProperty(ref _Source, value); }

        /// <summary>Prefix of the horizontal scale (<see cref="ScaleIndex"/> is a whole number in it).</summary>
        public Prefix PrefixH => (Prefix)Math.Clamp((int)Math.Floor(Math.Log10(Sampling.Scale) / 3 + 1e-9), (int)Prefix.Pico, (int)Prefix.None);

        /// <summary>
        /// Horizontal scale of the time axis: time per division in <see cref="PrefixH"/> (a 1-2-5
        /// step, so a whole number). Setting it steps the source's timebase finer (lower) or coarser.
        /// </summary>
        public override int ScaleIndex
        {
            get => (int)Math.Round(Quantity.ConvertByPrefix(Sampling.Scale, Prefix.None, PrefixH));
            set => Sampling.ScaleIndex += Math.Sign(value - ScaleIndex);
        }

        /// <summary>Takes one frame of the source (volts, time of the first sample, sample interval).</summary>
        protected abstract void Analyse(double[] volts, double t0, double dt, bool reset);

        /// <summary>
        /// One screen-wide block of <paramref name="values"/> (already in Y axis units): the first
        /// value at the left edge, the last at the right.
        /// </summary>
        protected static WfmVuBlock ScreenBlock(double[] values)
        {
            var buffer = new double[1, values.Length];
            for (int i = 0; i < values.Length; i++) buffer[0, i] = values[i];
            return new WfmVuBlock { Buffer = buffer, Start = 0, ZoomRatio = Math.Max(1, values.Length) / Constants.MAX_XPOS_IDX };
        }

        /// <summary><paramref name="value"/> (in <paramref name="prefix"/> units) in Y axis units of a trace whose zero sits at <paramref name="position"/>.</summary>
        protected static double ToAxis(double value, double position, double scale, Prefix prefix) =>
            position + Quantity.ConvertByPrefix(value, Prefix.None, prefix) / scale * Constants.IDX_PER_YDIV;

        private void Dso_PublisherChanged(object sender, CustomEventArg e)
        {
            if (e.Message != nameof(DsoPrsnt.FrameCount) || !Active) return;
            if (!_Dso.TryGetChannel(Source, out var source) || source.Pack is not WfmPack pack || pack.Length < 2) return;

            var volts = new double[pack.Length];
            for (int i = 0; i < volts.Length; i++) volts[i] = Quantity.ConvertByPrefix(pack.Buffer[0, i], source.Prefix, Prefix.None);
            // Settings changed since the last frame: what was kept over frames (holds, averages, history) starts again.
            bool reset = _SoftResetCount != _Dso.SoftResetCount;
            _SoftResetCount = _Dso.SoftResetCount;
            lock (UpdateVuTask.VuLocker)
            {
                Analyse(volts, pack.Properties.TmbPosition.Item2, pack.Properties.SampInterval, reset);
            }
        }
    }

    /// <summary>
    /// An RF channel drawn over time: sample j of the frame at the same X index as on the source's
    /// trace, so <see cref="PosIndexBymDiv"/> is the timebase position (X index of time zero).
    /// </summary>
    public abstract class RfTimeChnlPrsnt : RfChnlPrsnt
    {
        protected RfTimeChnlPrsnt(ChannelId id, DsoPrsnt dso, ChannelId source, string label) : base(id, dso, source, label)
        {
        }

        public override double PosIndexBymDiv { get => Sampling.PosIndexBymDiv; set => Sampling.PosIndexBymDiv = value; }

        public string UnitH => Sampling.Unit;
    }

    /// <summary>
    /// The spectra and the I/Q demodulation the RF channels take from a frame. The spectra are the
    /// single-sided FFT of GarviMex.MathExt (Hann window).
    /// </summary>
    internal static class RfAnalysis
    {
        /// <summary>Spectrum in dBm (50 Ω); bin k lies at k × <paramref name="freqRes"/>.</summary>
        public static double[] SpectrumDbm(double[] volts, double dt, out double freqRes) =>
            Fft(volts, dt, volts.Length, FFTResultOpt.Ampltd, FFTCoordUnit.dBm, out freqRes);

        /// <summary>Phase spectrum in degrees.</summary>
        public static double[] PhaseDeg(double[] volts, double dt, out double freqRes) =>
            Fft(volts, dt, volts.Length, FFTResultOpt.Phase, FFTCoordUnit.Vrms, out freqRes);

        /// <summary>
        /// Frequency of the strongest component besides DC (4× zero-padded spectrum, peak
        /// interpolated over its neighbours); 0 for a flat frame.
        /// </summary>
        public static double Carrier(double[] volts, double dt)
        {
            double mean = volts.Average();
            var ac = volts.Select(v => v - mean).ToArray();
            var amplitude = Fft(ac, dt, 4 * ac.Length, FFTResultOpt.Ampltd, FFTCoordUnit.Vrms, out double freqRes);
            int peak = 0;
            for (int k = 1; k < amplitude.Length; k++)
            {
                if (amplitude[k] > (peak == 0 ? 0 : amplitude[peak])) peak = k;
            }
            if (peak == 0) return 0;
            double delta = 0;
            if (peak + 1 < amplitude.Length)
            {
                double a = amplitude[peak - 1], b = amplitude[peak], c = amplitude[peak + 1];
                double d = a - 2 * b + c;
                if (d != 0) delta = Math.Clamp(0.5 * (a - c) / d, -0.5, 0.5);
            }
            return (peak + delta) * freqRes;
        }

        /// <summary>
        /// I/Q demodulation at <paramref name="carrier"/> (mixed down, then averaged over one
        /// carrier period): per sample the amplitude (peak, units of the samples), the phase (rad,
        /// against a carrier of phase 0 at t = 0) and the instantaneous frequency (Hz).
        /// </summary>
        public static (double[] Amplitude, double[] Phase, double[] Frequency) Demodulate(double[] volts, double t0, double dt, double carrier)
        {
            int n = volts.Length;
            var i0 = new double[n];
            var q0 = new double[n];
            for (int j = 0; j < n; j++)
            {
                double w = 2 * Math.PI * carrier * (t0 + j * dt);
                i0[j] = volts[j] * Math.Cos(w);
                q0[j] = -volts[j] * Math.Sin(w);
            }
            int window = carrier > 0 ? Math.Max(1, (int)Math.Round(1 / (carrier * dt))) : n;
            var i1 = MovingAverage(i0, window);
            var q1 = MovingAverage(q0, window);

            var amplitude = new double[n];
            var phase = new double[n];
            for (int j = 0; j < n; j++)
            {
                amplitude[j] = 2 * Math.Sqrt(i1[j] * i1[j] + q1[j] * q1[j]);
                phase[j] = Math.Atan2(q1[j], i1[j]);
            }
            var frequency = new double[n];
            for (int j = 0; j < n; j++)
            {
                int a = Math.Max(0, j - 1), b = Math.Min(n - 1, j + 1);
                double step = Math.IEEERemainder(phase[b] - phase[a], 2 * Math.PI);
                frequency[j] = carrier + (b > a ? step / (2 * Math.PI * (b - a) * dt) : 0);
            }
            return (amplitude, phase, frequency);
        }

        private static double[] Fft(double[] volts, double dt, int nfft, FFTResultOpt option, FFTCoordUnit unit, out double freqRes)
        {
            var spectrum = new GarviMex.MathExt.Vector(volts, "s", "V", dt).FFT(WindowType.Hann, option, nfft, unit);
            freqRes = spectrum.SampInterval;
            var row = new double[spectrum.Elements.GetLength(1)];
            for (int k = 0; k < row.Length; k++) row[k] = spectrum.Elements[0, k];
            return row;
        }

        /// <summary>Centred moving average; the window shrinks at both ends of the frame.</summary>
        private static double[] MovingAverage(double[] x, int window)
        {
            var sum = new double[x.Length + 1];
            for (int j = 0; j < x.Length; j++) sum[j + 1] = sum[j] + x[j];
            var result = new double[x.Length];
            for (int j = 0; j < x.Length; j++)
            {
                int a = Math.Max(0, j - window / 2), b = Math.Min(x.Length, a + window);
                a = Math.Max(0, b - window);
                result[j] = (sum[b] - sum[a]) / (b - a);
            }
            return result;
        }
    }
}
