using GarviMex.ComModel;
using GarviMex.MathExt;

namespace GarviMex.Core
{
    /// <summary>
    /// The settings of one kind of math channel (<see cref="MathPrsnt.Args"/>); the kind is the
    /// argument's type.
    /// </summary>
    public abstract class MathArg
    {
        public abstract MathType Type { get; }

        /// <summary>The channel the math works on (not used by formulas, which name their channels).</summary>
        public ChannelId Source { get; set; } = ChannelId.CH1;
    }

    /// <summary>The bins of a histogram result: its value range, bin counts and population.</summary>
    public class HistParamter
    {
        /// <summary>Bins computed.</summary>
        public int NBins { get; set; } = 100;
        /// <summary>Bins drawn (the result's bins); 0 before a result.</summary>
        public int FixedBins { get; set; }
        /// <summary>Value at the left edge of the first bin.</summary>
        public double MinValue { get; set; }
        /// <summary>Value at the right edge of the last bin.</summary>
        public double MaxValue { get; set; }
        /// <summary>Samples counted over the frames kept.</summary>
        public long Total { get; set; }
    }

    /// <summary>A formula over the channels (<see cref="MathPrsnt.Formula"/>); a histogram result is described by <see cref="HistParamter"/>.</summary>
    public class MathCustomArg : MathArg
    {
        public override MathType Type => MathType.CUSTOM;

        public HistParamter HistParamter { get; } = new HistParamter();
    }

    /// <summary>
    /// The spectrum of the source: the latest frame's spectrum (<see cref="VuDatabaseNormal"/>), its
    /// maximum and minimum hold and its average over frames, and the strongest peaks.
    /// </summary>
    public class MathFftArg : MathArg
    {
        public override MathType Type => MathType.FFT;

        public WindowType Window { get; set; } = WindowType.Hann;
        public FFTResultOpt ResultType { get; set; } = FFTResultOpt.dB;
        public FFTCoordUnit CoordUnit { get; set; } = FFTCoordUnit.dBm;

        /// <summary>Frames averaged by <see cref="VuDatabaseAverage"/>.</summary>
        public int AverageCount { get; set; } = 8;

        public bool NormalLine { get; set; } = true;
        public bool MaxHoldLine { get; set; }
        public bool MinHoldLine { get; set; }
        public bool AverageLine { get; set; }

        public VuDatabase VuDatabaseNormal { get; } = new VuDatabase();
        public VuDatabase VuDatabaseMaxHold { get; } = new VuDatabase();
        public VuDatabase VuDatabaseMinHold { get; } = new VuDatabase();
        public VuDatabase VuDatabaseAverage { get; } = new VuDatabase();

        /// <summary>Peaks marked (<see cref="Peaks"/>): how many, and how far (result units) a peak must rise over its surroundings and over the floor.</summary>
        public int MaxPeakCount { get; set; } = 5;
        public double PeakExcursion { get; set; } = 3;
        public double PeakThreshold { get; set; } = -100;

        /// <summary>The strongest peaks of the latest spectrum: frequency (Hz) and value.</summary>
        public List<(double Frequency, double Value)> Peaks { get; internal set; } = new List<(double, double)>();

        /// <summary>Frequency measurement between gates is on.</summary>
        public bool EnableFreqMeasure { get; set; }
        /// <summary>Gates (X indices) of the frequency measurement.</summary>
        public List<(float, float)> MeasureGates { get; set; } = new List<(float, float)>();
        /// <summary>Results of the frequency measurement: X index, value and unit.</summary>
        public List<(float, float, string)> MeasureResults { get; set; } = new List<(float, float, string)>();
    }

    /// <summary>The histogram of the source's values, summed over the last <see cref="AverageCount"/> frames.</summary>
    public class MathHistArg : MathArg
    {
        public override MathType Type => MathType.HIST;

        public HistParamter HistParamter { get; } = new HistParamter();

        /// <summary>Frames summed; 0 shows the latest frame only.</summary>
        public int AverageCount { get; set; }
    }

    /// <summary>The envelope (maximum and minimum kept over frames) of the source.</summary>
    public class MathEnvelopeArg : MathArg
    {
        public override MathType Type => MathType.ENVELOPE;

        public EvlpOpt Option { get; set; } = EvlpOpt.Envlp;

        /// <summary>Frames kept per sample.</summary>
        public int MaxCount { get; set; } = 8;
    }

    /// <summary>
    /// The eye diagram of the source's serial data: each unit interval of the frame laid over the
    /// others (density of hits per time and level), with its eye parameters.
    /// </summary>
    public class MathEyeArg : MathArg
    {
        public override MathType Type => MathType.EYE;

        /// <summary>Bits per second; 0 takes the shortest time between two level crossings as one unit interval.</summary>
        public double BitRate { get; set; }

        /// <summary>Levels (rows) of the eye.</summary>
        public int Height { get; set; } = 256;

        /// <summary>Eye amplitude, height, extinction ratio and Q factor of the latest eye.</summary>
        public EyeDiagram.EyeAmplitudePara Amplitude { get; internal set; }
    }

    /// <summary>A measurement of the source drawn over frames.</summary>
    public class MathTrendArg : MathArg
    {
        public override MathType Type => MathType.TREND;
    }

    /// <summary>A stretch of the source at the math channel's own timebase.</summary>
    public class MathZoomArg : MathArg
    {
        public override MathType Type => MathType.ZOOM;
    }
}
