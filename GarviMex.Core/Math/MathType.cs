namespace GarviMex.Core
{
    /// <summary>
    /// What a math channel computes (<see cref="MathArg.Type"/>). The waveform views name the
    /// spectrum <see cref="FFT"/> (older views) or <see cref="FFTMag"/> (GPU views): one type.
    /// </summary>
    public enum MathType
    {
        /// <summary>A formula over the channels (<see cref="MathPrsnt.Formula"/>, <see cref="MathCustomArg"/>).</summary>
        CUSTOM,
        DMATH,
        FFT,
        RESAMPLINGFFT,
        SPECTRUM,
        SPECTROGRAM,
        SPECTROGRAMT,
        BUS,
        TREND,
        SPECTRUMBITSXY,
        DIFF,
        INTEG,
        HIST,
        ENVELOPE,
        EYE,
        ZOOM,

        FFTMag = FFT,
    }
}
