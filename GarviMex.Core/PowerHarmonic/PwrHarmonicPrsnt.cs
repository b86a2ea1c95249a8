using GarviMex.ComModel;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.Core.Tools;
using GarviMex.MathExt;

namespace GarviMex.Core.PowerAnalysis
{
    /// <summary>
    /// Power harmonics: after every acquired frame the RMS magnitude of the fundamental (the
    /// strongest component of the source channel) and of its harmonics up to
    /// <see cref="HarmonicCount"/> (those below half the sample rate), read from the spectrum of the
    /// frame's whole periods of the fundamental.
    /// </summary>
    public class PwrHarmonicPrsnt : MulticastPrsnt<IView>
    {
        private readonly DsoPrsnt _Dso;
        private readonly Func<ChannelId> _Source;
        private double[] _MagRMS = Array.Empty<double>();
        private int _HarmonicCount = 40;

        public PwrHarmonicPrsnt(DsoPrsnt dso, Func<ChannelId> source)
        {
            _Dso = dso;
            _Source = source;
            dso.PublisherChanged += Dso_PublisherChanged;
        }

        /// <summary>Highest harmonic number analysed.</summary>
        public int HarmonicCount { get => _HarmonicCount; set => SetProperty(ref _HarmonicCount, Math.Max(1, value)); }

        /// <summary>A frame has been analysed.</summary>
        public bool RunCompleted { get; private set; }

        /// <summary>Harmonic numbers of the last analysis (1 is the fundamental).</summary>
        public IReadOnlyList<int> HarmonicIndexes { get; private set; } = Array.Empty<int>();

        /// <summary>Fundamental frequency (Hz) of the last analysis.</summary>
        public double Fundamental { get; private set; }

        /// <summary>Prefix and unit of the magnitudes (those of the source channel).</summary>
        public (Prefix, string) HarmonicUnit { get; private set; } = (Prefix.None, "V");

        /// <summary>RMS magnitude (source units) of harmonic number <paramref name="index"/> + 1.</summary>
        public double GetMagRMS(int index)
        {
            var mags = _MagRMS;
            return index >= 0 && index < mags.Length ? mags[index] : double.NaN;
        }

        private void Dso_PublisherChanged(object sender, CustomEventArg e)
        {
            if (e.Message != nameof(DsoPrsnt.FrameCount)) return;
            if (!_Dso.TryGetChannel(_Source(), out var source) || source.Pack is not WfmPack pack || pack.Length < 2) return;
            var volts = new double[pack.Length];
            for (int i = 0; i < volts.Length; i++) volts[i] = Quantity.ConvertByPrefix(pack.Buffer[0, i], source.Prefix, Prefix.None);
            Analyse(volts, pack.Properties.SampInterval, source.Unit);
        }

        private void Analyse(double[] volts, double dt, string unit)
        {
            double fundamental = RfAnalysis.Carrier(volts, dt);
            int periods = (int)Math.Floor(volts.Length * dt * fundamental);
            if (periods < 1) return;
            // Over whole periods of the fundamental (no window) harmonic h falls on bin h × periods.
            int length = Math.Min(volts.Length, (int)Math.Round(periods / (fundamental * dt)));
            var spectrum = new GarviMex.MathExt.Vector(volts.Take(length), "s", unit, dt).FFT(WindowType.Rectangle, FFTResultOpt.Ampltd, length, FFTCoordUnit.Vrms);
            int bins = spectrum.Elements.GetLength(1);
            int count = Math.Min(HarmonicCount, (bins - 1) / periods);
            var mags = new double[count];
            for (int h = 1; h <= count; h++)
            {
                mags[h - 1] = spectrum.Elements[0, h * periods] / Math.Sqrt(2);
            }
            _MagRMS = mags;
            Fundamental = fundamental;
            HarmonicUnit = (Prefix.None, unit);
            HarmonicIndexes = Enumerable.Range(1, count).ToList();
            RunCompleted = true;
            UpdateView(nameof(RunCompleted));
        }
    }
}
