/*
 * Declares option enumerations only, with no behaviour. No member sets an explicit value, so each
 * one takes its position from 0, and reordering members changes the stored numbers.
 */
using System.Numerics;
using GarviMex.MathExt.Filter;

namespace GarviMex.MathExt;

public enum EvlpOpt
{
    Roof,
    Floor,
    Envlp
}

/// <summary>
/// HalfBit is 0 and ThreeBits is 5.
/// </summary>
public enum EnhanceBitsOpt
{
    HalfBit,
    OneBit,
    OneHalfBits,
    TwoBits,
    TwoHalfBits,
    ThreeBits
}

public enum AccessStyle
{
    Row,
    Column
}

public enum ConvModeOpt
{
    Valid,
    Same,
    Full
}

public enum CorrScaleOpt
{
    None,
    Biased,
    Unbiased,
    Coeff
}

public enum CubicSplinesOpt
{
    Natural,
    Periodic,
    Clamped
}

public enum FFTCoordUnit
{
    Vrms,
    dBm,
    dBμW,
    dBmV,
    dBμV,
    dBmA,
    dBμA
}

public enum FFTPhaseUnit
{
    Degree,
    Radian,
    GroupDelay
}

/// <summary>
/// Ampltd is 0 and dB is 6.
/// </summary>
public enum FFTResultOpt
{
    Ampltd,
    Power,
    Psd,
    Real,
    Imaginary,
    Phase,
    dB
}
