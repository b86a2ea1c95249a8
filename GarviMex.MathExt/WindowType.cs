/*
 * Lists the window shapes that CreateByWindow passes on for tap weighting.
 */
namespace GarviMex.MathExt;

public enum WindowType
{
    Rectangle,
    Hann,
    Hamming,
    Blackman,
    Flattop,
    Kaiser,
    Gaussian
}
