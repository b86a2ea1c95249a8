/*
 * Maps poles and zeros between filter domains. Frequency scaling and inversion give lowpass and
 * highpass, one-to-two root maps give bandpass and bandstop, and the bilinear transform takes the
 * s plane to the z plane. Gain helpers adjust the gain for each mapping. Array overloads overwrite
 * the array they are given and return it, while the IEnumerable overloads are lazy projections.
 * The methods with out parameters build new arrays and pad the shorter of the zero and pole lists
 * with roots chosen per mapping.
 */
using System.Numerics;
using System.Runtime.CompilerServices;

namespace GarviMex.MathExt.Filter;

public static class TransformFunction
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double PreWarpingFrequency(double f, double fs)
    {
        // Example f = fs/4: tan(π/4) = 1, so the result is fs/π.
        return fs / Math.PI * Math.Tan(Math.PI * f / fs);
    }

    public static Complex[] Bilinear(this Complex[] s, double fs)
    {
        for (var k = 0; k < s.Length; k++)
        {
            // Computes z = (1 + s/2fs)/(1 - s/2fs), so s=0 maps to 1 and the imaginary axis maps
            // onto the unit circle.
            var tmp = s[k] / (2 * fs);
            s[k] = (1 + tmp) / (1 - tmp);
        }

        return s;
    }

    public static IEnumerable<Complex> Bilinear(this IEnumerable<Complex> s, double fs)
    {
        return s.Select(o => (1 + o / (2 * fs)) / (1 - o / (2 * fs)));
    }

    internal static (double w0, double bw, double ws) GetBpMinStopband(double fst1, double fps1, double fps2,
        double fst2)
    {
        // The tuple holds fps2-fps1 first and √(fps1·fps2) second.
        var B = fps2 - fps1;
        var w0 = fps1 * fps2;
        // Each stopband edge maps through |f² - f0²|/(B·f), and the smaller value is the tighter
        // lowpass stopband. Example fps1=2, fps2=8, fst1=1, fst2=16: B=6 and f0²=16, so ws1 = 15/6
        // = 2.5 and ws2 = 240/96 = 2.5.
        var ws1 = Math.Abs(w0 - fst1 * fst1) / (B * fst1);
        var ws2 = Math.Abs(fst2 * fst2 - w0) / (B * fst2);

        return (B, Math.Sqrt(w0), Math.Min(ws1, ws2));
    }

    internal static (double w0, double bw, double ws) GetBsMinStopband(double fps1, double fst1, double fst2,
        double fps2)
    {
        var B = fps2 - fps1;
        var w0 = fps1 * fps2;
        // The bandstop uses the reciprocal map B·f/|f0² - f²|, and Abs handles edges on either
        // side of the centre.
        var ws1 = Math.Abs(B * fst1 / (w0 - fst1 * fst1));
        var ws2 = Math.Abs(B * fst2 / (fst2 * fst2 - w0));

        return (B, Math.Sqrt(w0), Math.Min(ws1, ws2));
    }

    internal static double CalcKGain(double gain, double fs, Complex[] pk, Complex[] zk)
    {
        var res = new Complex(1, 0);
        // Multiplies the products of (2fs - z) and divides by the products of (2fs - p), which is
        // the gain factor the bilinear transform introduces. Only the real part is kept.
        for (var k = 0; k < zk.Length; k++) res *= 2 * fs - zk[k];
        for (var k = 0; k < pk.Length; k++) res /= 2 * fs - pk[k];
        return gain * res.Real;
    }

    internal static Complex[] ToLp(this Complex[] s, double fc)
    {
        // Scales each normalised root by 2πfc in place.
        for (var k = 0; k < s.Length; k++) s[k] = 2 * Math.PI * fc * s[k];

        return s;
    }

    internal static IEnumerable<Complex> ToLp(this IEnumerable<Complex> s, double fc)
    {
        return s.Select(o => 2 * Math.PI * fc * o);
    }

    internal static Complex[] ToHp(this Complex[] s, double fc)
    {
        // Replaces s with 2πfc/s, which sends a lowpass edge at 1 to 2πfc and swaps low and high
        // frequencies.
        for (var k = 0; k < s.Length; k++) s[k] = 2 * Math.PI * fc / s[k];

        return s;
    }

    internal static IEnumerable<Complex> ToHp(this IEnumerable<Complex> s, double fc)
    {
        return s.Select(o => 2 * Math.PI * fc / o);
    }

    internal static void ConvertToBp(this Complex[] s, out Complex[] z, double bw, double f0)
    {
        z = new Complex[s.Length * 2];
        for (var k = 0; k < s.Length; k++)
        {
            // With t = bw·s/(2f0), the pair 2πf0(t ± √(t² - 1)) has sum 2π·bw·s and product
            // (2πf0)². Each input root therefore yields two, and z is twice as long.
            var tmp = bw / f0 * s[k] / 2;
            var tmp2 = Complex.Sqrt(tmp * tmp - 1);

            z[k * 2] = 2 * Math.PI * f0 * (tmp + tmp2);
            z[k * 2 + 1] = 2 * Math.PI * f0 * (tmp - tmp2);
        }
    }

    internal static void ConvertToBs(this Complex[] s, out Complex[] z, int n, double bw, double f0)
    {
        // Output length is at least n. The slots past 2·s.Length are filled with ±j·f0 pairs,
        // which are scaled by 2π like the mapped roots.
        if (s.Length * 2 > n) n = s.Length * 2;

        z = new Complex[n];
        for (var k = 0; k < s.Length; k++)
        {
            // Uses the same map as the bandpass with s inverted, t = bw/(2f0·s).
            var tmp = bw / (2 * f0 * s[k]);
            var tmp2 = Complex.Sqrt(tmp * tmp - 1);

            z[k * 2] = 2 * Math.PI * f0 * (tmp + tmp2);
            z[k * 2 + 1] = 2 * Math.PI * f0 * (tmp - tmp2);
        }

        for (var k = s.Length; k < z.Length / 2; k++)
        {
            z[k * 2] = Complex.ImaginaryOne * (2 * Math.PI * f0);
            z[k * 2 + 1] = -Complex.ImaginaryOne * (2 * Math.PI * f0);
        }
    }

    internal static double CalcHpGain(double gain, Complex[] pk, Complex[] zk)
    {
        var res = new Complex(1, 0);
        // The gain is scaled by the product of negated zeros over the product of negated poles,
        // taking the real part.
        for (var k = 0; k < zk.Length; k++) res *= -zk[k];
        for (var k = 0; k < pk.Length; k++) res /= -pk[k];
        return gain * res.Real;
    }

    public static void Bilinear(out double gain2, out Complex[] zeros2, out Complex[] poles2, double gain,
        Complex[] zeros, Complex[] poles, double sampleRate)
    {
        // zeros2 has ppt entries. After mapping, zeros at s = infinity land at z = -1, so the free
        // slots are filled with -1.
        var zpt = zeros.Length;
        var ppt = poles.Length;
        poles2 = new Complex[ppt];
        zeros2 = new Complex[ppt];

        var tmpa = new Complex(1, 0);
        for (var i = 0; i < zpt; i++) tmpa *= 2 * sampleRate - zeros[i];
        for (var i = 0; i < ppt; i++) tmpa /= 2 * sampleRate - poles[i];
        gain2 = gain * tmpa.Real;

        for (var i = 0; i < ppt; i++)
            poles2[i] = (new Complex(1, 0) + poles[i] / (2 * sampleRate)) /
                        (new Complex(1, 0) - poles[i] / (2 * sampleRate));
        for (var i = 0; i < zpt; i++)
            zeros2[i] = (new Complex(1, 0) + zeros[i] / (2 * sampleRate)) /
                        (new Complex(1, 0) - zeros[i] / (2 * sampleRate));
        if (zpt < ppt)
            Array.Copy(Enumerable.Repeat(new Complex(-1, 0), ppt - zpt).ToArray(), 0, zeros2, zpt, ppt - zpt);
    }

    public static void HighPass(out double gainOfHP, out Complex[] zerosOfHP, out Complex[] polesOfHP, double gain,
        Complex[] zeros, Complex[] poles, double w0, double wc)
    {
        var zpt = zeros.Length;
        var ppt = poles.Length;
        // Both arrays get the larger count. The gain becomes gain·Π(-z)/Π(-p), and each root p
        // maps to w0/p.
        polesOfHP = new Complex[zpt > ppt ? zpt : ppt];
        zerosOfHP = new Complex[zpt > ppt ? zpt : ppt];
        var tmpa = new Complex(1, 0);
        for (var i = 0; i < ppt; i++) tmpa *= -poles[i];

        tmpa = 1.0 / tmpa;
        for (var i = 0; i < zpt; i++) tmpa *= -zeros[i];
        gainOfHP = tmpa.Real * gain;
        for (var i = 0; i < ppt; i++) polesOfHP[i] = w0 / poles[i];
        for (var i = 0; i < zpt; i++) zerosOfHP[i] = w0 / zeros[i];

        // Points at infinity land at s=0 after s→w0/s, so the extra slots are set to the origin.
        if (ppt > zpt)
        {
            for (var i = zpt; i < ppt; i++)
            {
                zerosOfHP[i] = 0;
            }
        }
        else
        {
            if (ppt < zpt)
                for (var i = ppt; i < zpt; i++)
                {
                    polesOfHP[i] = 0;
                }
        }
    }

    public static void BandPass(out double gainOfBP, out Complex[] zerosOfBP, out Complex[] polesOfBP, double gain,
        Complex[] zeros, Complex[] poles, double B, double w0)
    {
        var zpt = zeros.Length;
        var ppt = poles.Length;
        // Each excess pole adds a factor B to the leading coefficient, which gives
        // gain·B^(ppt-zpt).
        gainOfBP = gain * Math.Pow(B, ppt - zpt);

        var resZPT = zpt > ppt ? 2 * zpt : zpt + ppt;
        var resPPT = zpt < ppt ? 2 * ppt : zpt + ppt;

        zerosOfBP = new Complex[resZPT];
        polesOfBP = new Complex[resPPT];
        for (var i = 0; i < zpt; i++)
        {
            // Each root p becomes the two roots of s² - pB·s + w0 = 0, so w0 here acts as the
            // squared centre frequency. Example p=-1, B=1, w0=4: s = (-1 ± √-15)/2.
            zerosOfBP[2 * i] = (zeros[i] * B + Complex.Sqrt(zeros[i] * zeros[i] * B * B - 4 * w0)) / 2;
            zerosOfBP[2 * i + 1] = (zeros[i] * B - Complex.Sqrt(zeros[i] * zeros[i] * B * B - 4 * w0)) / 2;
        }

        for (var i = 0; i < ppt; i++)
        {
            polesOfBP[2 * i] = (poles[i] * B + Complex.Sqrt(poles[i] * poles[i] * B * B - 4 * w0)) / 2;
            polesOfBP[2 * i + 1] = (poles[i] * B - Complex.Sqrt(poles[i] * poles[i] * B * B - 4 * w0)) / 2;
        }

        // The ppt-zpt zeros at infinity become zeros at the origin in slots 2zpt to zpt+ppt-1. For
        // zpt=0 and ppt=3 this gives 6 poles and 3 zeros at 0.
        if (zpt < ppt)
            for (var i = 2 * zpt; i < zpt + ppt; i++)
                zerosOfBP[i] = 0;
        else if (ppt < zpt)
            for (var i = 2 * ppt; i < zpt + ppt; i++)
                polesOfBP[i] = 0;
    }

    public static void BandStop(out double gainOfBS, out Complex[] zerosOfBS, out Complex[] polesOfBS, double gain,
        Complex[] zeros, Complex[] poles, double B, double w0)
    {
        var zpt = zeros.Length;
        var ppt = poles.Length;
        var tmpa = new Complex(1, 0);
        foreach (var i in poles) tmpa *= -i;

        tmpa = 1.0 / tmpa;
        foreach (var i in zeros) tmpa *= -i;

        // The gain is scaled by the product of negated zeros over the product of negated poles, as
        // in HighPass.
        gainOfBS = gain * tmpa.Real;

        var resPT = zpt > ppt ? 2 * zpt : 2 * ppt;
        zerosOfBS = new Complex[resPT];
        polesOfBS = new Complex[resPT];
        for (var i = 0; i < zpt; i++)
        {
            // Each root p becomes the two roots of s² - (B/p)·s + w0 = 0.
            zerosOfBS[2 * i] = (B / zeros[i] + Complex.Sqrt(B * B / zeros[i] / zeros[i] - 4 * w0)) / 2;
            zerosOfBS[2 * i + 1] =
                (B / zeros[i] - Complex.Sqrt(B * B / zeros[i] / zeros[i] - 4 * w0)) / 2;
        }

        for (var i = 0; i < ppt; i++)
        {
            polesOfBS[2 * i] = (B / poles[i] + Complex.Sqrt(B * B / poles[i] / poles[i] - 4 * w0)) / 2;
            polesOfBS[2 * i + 1] =
                (B / poles[i] - Complex.Sqrt(B * B / poles[i] / poles[i] - 4 * w0)) / 2;
        }

        if (zpt < ppt)
            for (var i = 2 * zpt; i < 2 * ppt; i += 2)
            {
                // Zeros at infinity map to pairs at ±j√w0, which places the notches at the centre
                // frequency.
                zerosOfBS[i] = Complex.ImaginaryOne * Math.Sqrt(w0);
                zerosOfBS[i + 1] = -Complex.ImaginaryOne * Math.Sqrt(w0);
            }
        else if (ppt < zpt)
            for (var i = 2 * ppt; i < 2 * zpt; i += 2)
            {
                polesOfBS[i] = Complex.ImaginaryOne * Math.Sqrt(w0);
                polesOfBS[i + 1] = -Complex.ImaginaryOne * Math.Sqrt(w0);
            }
    }
}
