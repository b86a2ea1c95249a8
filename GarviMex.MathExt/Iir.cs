/*
 * Declares enums that choose an IIR prototype, a response shape, an order mode, an FIR design
 * method and the filter family.
 */
using System.Numerics;

namespace GarviMex.MathExt;

public enum IIRType
{
    Butterworth,
    ChebyshevI,
    ChebyshevII,
    Elliptic,
    Bessel
}

public enum FilterResponseType
{
    LowPass,
    HighPass,
    BandPass,
    BandStop
}

public enum FilterOrderMode
{
    UserDefined,
    Minimum
}

public enum FIRType
{
    FreqSampling,
    Window,
    Remez
}

public enum FilterType
{
    FIRFilter,
    IIRFilter
}
