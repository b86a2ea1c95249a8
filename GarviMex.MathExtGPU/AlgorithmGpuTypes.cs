/*
 * Value types shared with the compute shaders: spectrum result options, butterfly resource slots,
 * a complex value stored as two consecutive floats, and a 16-byte block of four ints for butterfly
 * parameters.
 */
using System.Runtime.CompilerServices;
using Veldrid;

namespace GarviMex.MathExtGPU
{
    public enum ResultOpt
    {
        Ampltd,
        Power,
        Psd,
        Real,
        Imaginary,
        Phase,
    };
    enum ButterflyEnum
    {
        Source,
        DftBase,
        Param,
    };
    struct ComplexSingle
    {
        internal float Real;
        internal float Image;
    };

    struct ButterflyParam
    {
        internal int Nfft;
        internal int m;
        internal int Reserved0;
        internal int Reserved1;
    };
}
