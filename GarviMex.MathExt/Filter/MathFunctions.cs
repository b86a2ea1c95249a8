/*
 * Provides the special functions used in elliptic filter design. Inverse hyperbolic sine and
 * cosine use their logarithm forms. The incomplete and complete elliptic integrals of the first
 * kind use Carlson's duplication method. The four Jacobi theta functions are truncated series, and
 * the Jacobi sn function is built from them. Theta arguments are scaled by 2K and the nome is
 * exp(-πK'/K), so callers pass both quarter periods. Jacobi_sn computes K and K' itself, reduces
 * its argument by the periods, and takes either a real path or an addition formula for a complex
 * argument.
 */
using System.Numerics;

namespace GarviMex.MathExt.Filter;

internal static class MathFunctions
{
    public static double Arsinh(double x)
    {
        return Math.Log(x + Math.Sqrt(x * x + 1.0));
    }

    public static double Arcosh(double x)
    {
        // Below 1 the square-root argument would be negative, so the method throws instead of
        // returning NaN.
        if (x < 1.0)
            throw new ArgumentException("x must >= 1", nameof(x));
        return Math.Log(x + Math.Sqrt(x * x - 1.0));
    }

    /// <summary>
    /// One duplication step. With λ = √x√y + √x√z + √y√z, the three values and the running mean
    /// each have λ added and are divided by 4, all updated in place through ref.
    /// </summary>
    private static void _EllipticIntegralFirst(ref Complex xn, ref Complex yn, ref Complex zn, ref Complex An)
    {
        var tmp = Complex.Sqrt(xn) * Complex.Sqrt(yn) + Complex.Sqrt(xn) * Complex.Sqrt(zn) +
                  Complex.Sqrt(yn) * Complex.Sqrt(zn);
        An = (An + tmp) / 4.0;
        xn = (xn + tmp) / 4.0;
        yn = (yn + tmp) / 4.0;
        zn = (zn + tmp) / 4.0;
    }

    public static Complex EllipticIntegralFirst(Complex phi, double k)
    {
        var ans = Complex.Zero;
        // With c = 1/sin²φ, the integral is RF(c-1, c-k², c). At φ=π/2, c is 1, giving RF(0, 1-k²,
        // 1) for the complete integral.
        var common = Complex.One / Complex.Sin(phi) / Complex.Sin(phi);
        var xn = common - 1.0;
        var yn = common - k * k;
        var zn = common;

        var un = xn;
        var vn = yn;
        var wn = zn;

        var An = (xn + yn + zn) / 3.0;
        var tmpAn = An;
        var eps = 1e-6;
        // Q is built from the tolerance 1e-6 and the largest starting distance to the mean. The
        // loop stops once Q/4^n drops below |A_n|.
        var epsOrder = Math.Pow(3.0 * eps, -1.0 / 6.0) *
                       Math.Max(Math.Max(Complex.Abs(An - xn), Complex.Abs(An - yn)), Complex.Abs(An - zn));
        var n = 0;

        do
        {
            _EllipticIntegralFirst(ref un, ref vn, ref wn, ref tmpAn);
            n += 1;
        } while (Math.Pow(4, -n) * epsOrder > Complex.Abs(tmpAn));

        // X and Y use the starting values and mean, divided by 4^n·A_n. Z = -X-Y keeps the three
        // differences summing to zero, and the series in E2 and E3 corrects A_n^(-1/2).
        var X = (An - xn) / (Math.Pow(4, n) * tmpAn);
        var Y = (An - yn) / (Math.Pow(4, n) * tmpAn);
        var Z = -X - Y;
        var E2 = X * Y - Z * Z;
        var E3 = X * Y * Z;
        ans = Complex.Pow(tmpAn, -0.5) *
              (1.0 - 0.1 * E2 + 1 / 14.0 * E3 + 1 / 24.0 * E2 * E2 - 3 / 44.0 * E2 * E3);
        return ans;
    }

    public static double CompleteEllipticIntegralFirst(double k)
    {
        // The amplitude is π/2, and only the real part is kept.
        return EllipticIntegralFirst(1.5707963267948966, k).Real;
    }

    private static void _Theta1(ref double ans, double q, double v, double n)
    {
        ans += Math.Pow(-1, n) * Math.Pow(q, (n + 0.5) * (n + 0.5)) * Math.Sin((2 * n + 1) * Math.PI * v);
    }

    public static double Theta1(double u, double K, double Kprime)
    {
        var ans = 0.0;
        var v = u / 2 / K;
        // The nome is q = exp(-πK'/K) and v = u/(2K). Each theta series is cut at 100 terms.
        var q = Math.Exp(-Math.PI * Kprime / K);
        const int N = 100;
        for (var n = 0; n < N; n++) _Theta1(ref ans, q, v, n);
        return ans * 2;
    }

    private static void _Theta2(ref double ans, double q, double v, double n)
    {
        ans += Math.Pow(q, (n + 0.5) * (n + 0.5)) * Math.Cos((2 * n + 1) * Math.PI * v);
    }

    public static double Theta2(double u, double K, double Kprime)
    {
        var ans = 0.0;
        var v = u / 2 / K;
        var q = Math.Exp(-Math.PI * Kprime / K);
        const int N = 100;
        for (var n = 0; n < N; n++) _Theta2(ref ans, q, v, n);
        return ans * 2;
    }

    private static void _Theta3(ref double ans, double q, double v, double n)
    {
        ans += Math.Pow(q, n * n) * Math.Cos(2 * n * Math.PI * v);
    }

    public static double Theta3(double u, double K, double Kprime)
    {
        var ans = 0.0;
        var v = u / 2 / K;
        var q = Math.Exp(-Math.PI * Kprime / K);
        const int N = 100;
        // Theta3 and Theta4 start at n=1 and add 1 afterwards for the n=0 term. Doubling the sum
        // covers both ±n.
        for (var n = 1; n < N; n++) _Theta3(ref ans, q, v, n);
        return ans * 2 + 1;
    }

    private static void _Theta4(ref double ans, double q, double v, double n)
    {
        ans += Math.Pow(-1, n) * Math.Pow(q, n * n) * Math.Cos(2 * n * Math.PI * v);
    }

    public static double Theta4(double u, double K, double Kprime)
    {
        var ans = 0.0;
        var v = u / 2 / K;
        var q = Math.Exp(-Math.PI * Kprime / K);
        const int N = 100;
        for (var n = 1; n < N; n++) _Theta4(ref ans, q, v, n);
        return ans * 2 + 1;
    }

    /// <summary>
    /// Computes sn = θ1/(√k·θ4). Its neighbours compute cn = √k'·θ2/(√k·θ4) and dn = √k'·θ3/θ4,
    /// with k' = √(1-k²).
    /// </summary>
    public static double _JacobiSN_Real(double u, double k, double K, double Kprime)
    {
        // Real part
        return Theta1(u, K, Kprime) / Theta4(u, K, Kprime) / Math.Sqrt(k);
    }

    public static double _JacobiCN_Real(double u, double k, double K, double Kprime)
    {
        // Real part
        var _k = Math.Sqrt(1 - k * k);
        return Theta2(u, K, Kprime) * Math.Sqrt(_k) / Theta4(u, K, Kprime) / Math.Sqrt(k);
    }

    public static double _JacobiDN_Real(double u, double k, double K, double Kprime)
    {
        // Real part
        var _k = Math.Sqrt(1 - k * k);
        return Theta3(u, K, Kprime) * Math.Sqrt(_k) / Theta4(u, K, Kprime);
    }

    public static Complex _JacobiSN_Complex(double reNum, double imNum, double k, double K, double Kprime)
    {
        // Use formula in:https://doi.org/10.1016/j.jat.2011.09.003
        Complex ans;
        var snReal = _JacobiSN_Real(reNum, k, K, Kprime);
        var cnReal = _JacobiCN_Real(reNum, k, K, Kprime);
        var dnReal = _JacobiDN_Real(reNum, k, K, Kprime);
        Complex snPure, cnPure, dnPure;
        var k2 = Math.Sqrt(1 - k * k);
        // Swapping k with k' and K with K' evaluates functions of the imaginary part y. dnPure
        // holds 1/cn(y,k'), cnPure holds dn(y,k')/cn(y,k'), and snPure holds i·sn(y,k')/cn(y,k').
        // By Jacobi's imaginary transformation these are cn(iy), dn(iy) and sn(iy) at modulus k.
        dnPure = (Complex)(1 / _JacobiCN_Real(imNum, k2, Kprime, K));
        cnPure = _JacobiDN_Real(imNum, k2, Kprime, K) * dnPure;
        snPure = Complex.ImaginaryOne * _JacobiSN_Real(imNum, k2, Kprime, K) * dnPure;

        // Addition formula sn(x+iy) = (sn x·cn iy·dn iy + sn iy·cn x·dn x)/(1 - k²·sn²x·sn²iy).
        // Only the product dnPure·cnPure appears, so which one holds which value does not matter.
        ans = (snReal * dnPure * cnPure + snPure * cnReal * dnReal) /
              (1 - k * k * snReal * snReal * snPure * snPure);

        return ans;
    }

    public static Complex Jacobi_sn(Complex u, double k)
    {
        var k2 = Math.Sqrt(1 - k * k);
        var K = EllipticIntegralFirst(1.5707963267948966, k).Real;
        var K2 = EllipticIntegralFirst(1.5707963267948966, k2).Real;
        var reNum = u.Real;
        var imNum = u.Imaginary;
        // The real part is reduced by the period 4K and the imaginary part by 2K'. C# % keeps the
        // sign of the dividend, so negative inputs stay negative.
        reNum %= 4 * K;
        imNum %= 2 * K2;
        // An imaginary part this small takes the real path, and the result has no imaginary part.
        if (Math.Abs(imNum) < 1e-30) return _JacobiSN_Real(reNum, k, K, K2);

        return _JacobiSN_Complex(reNum, imNum, k, K, K2);
    }
}
