/*
 * Level-crossing search and summary statistics for sequences and lists of measured samples. The
 * summaries cover spread, root mean square, midrange, first-match position, step differences,
 * running sums and pairwise sums. Each crossing search walks adjacent pairs and treats a change in
 * Math.Sign of (sample − level) as a crossing. It reports a fractional index by linear
 * interpolation, so 2.25 means a quarter of the way from element 2 to element 3. Windowed
 * overloads turn length into an end index and report positions within the whole list, not within
 * the window.
 */
namespace GarviMex.Measure;

using System.Runtime.CompilerServices;

public static class ArrayExtension
{
    /// <summary>
    /// Finds the mean first and passes it to the overload that takes a mean; Average throws
    /// InvalidOperationException on an empty sequence.
    /// </summary>
    public static double Sigma(this IEnumerable<double> span)
    {
        double avg = span.Average();
        return span.Sigma(avg);
    }

    public static double Sigma(this IEnumerable<int> span)
    {
        double avg = span.Average();
        return span.Sigma(avg);
    }

    /// <summary>
    /// Divides the squared deviations by count, while the int and selector overloads divide by
    /// count − 1. For {1, 2, 3} this gives sqrt(2/3) ≈ 0.816, where those give 1. The sequence is
    /// enumerated twice, once in the loop and once by Count.
    /// </summary>
    public static double Sigma(this IEnumerable<double> span, double average)
    {
        double sum = 0;

        foreach (var item in span)
        {
            sum += Math.Pow(item - average, 2);
        }

        int count = span.Count();

        // A single element returns 0 here; an empty sequence passes on to 0/0, which is NaN.
        if (count == 1)
        {
            return 0;
        }

        return Math.Sqrt(sum / count);
    }
    
    /// <summary>
    /// Divides by count − 1: {1, 2, 3} has mean 2 and squared deviations summing to 2, so sqrt(2/2)
    /// = 1.
    /// </summary>
    public static double Sigma(this IEnumerable<int> span, double average)
    {
        double sum = 0;

        foreach (var item in span)
        {
            sum += Math.Pow(item - average, 2);
        }

        int count = span.Count();

        if (count == 1)
        {
            return 0;
        }

        return Math.Sqrt(sum / (count - 1));
    }

    public static double Sigma<T>(this IEnumerable<T> span, Func<T, double> selector)
    {
        double avg = span.Average(selector);
        return span.Sigma(selector, avg);
    }

    /// <summary>
    /// The selector is applied to each element while summing, and the divisor is count − 1, as in
    /// the int overload.
    /// </summary>
    public static double Sigma<T>(this IEnumerable<T> span, Func<T, double> selector, double average)
    {
        double sum = 0;

        foreach (var item in span)
        {
            sum += Math.Pow(selector(item) - average, 2);
        }

        int count = span.Count();

        if (count == 1)
        {
            return 0;
        }

        return Math.Sqrt(sum / (count - 1));
    }

    public static double Rms(this IEnumerable<double> span)
        => span.Rms(o => o);

    /// <summary>
    /// Squares, averages, then takes the root: {3, 4} gives sqrt((9 + 16) / 2) ≈ 3.54. Average
    /// throws on an empty sequence.
    /// </summary>
    public static double Rms<T>(this IEnumerable<T> span, Func<T, double> selector)
    {
        var result = span.Select(o => Math.Pow(selector(o), 2)).Average();
        return Math.Sqrt(result);
    }

    /// <summary>
    /// Returns the midpoint between the smallest and largest values, so {1, 5, 2} gives 3. The
    /// first element seeds both bounds, and First throws on an empty sequence.
    /// </summary>
    public static double Mid(this IEnumerable<double> span)
    {
        var first = span.First();
        var max = first;
        var min = first;
        foreach (var item in span)
        {
            if (item > max)
            {
                max = item;
            }
            if (item < min)
            {
                min = item;
            }
        }

        return (max + min) / 2;
    }

    /// <summary>
    /// Returns a zero-based position, or null when nothing matches; enumeration stops at the first
    /// match.
    /// </summary>
    public static int? FirstIndex<T>(this IEnumerable<T> span, Func<T, bool> predicator)
    {
        int index = 0;
        foreach (var item in span)
        {
            if (predicator(item))
                return index;

            index++;
        }

        return null;
    }

    /// <summary>
    /// The first output is always 0 because pre starts as the first element, so {1, 4, 6} yields 0,
    /// 3, 2. Being an iterator, First runs, and throws on empty input, only once enumeration
    /// begins.
    /// </summary>
    public static IEnumerable<double> Difference(this IEnumerable<double> span)
    {
        double pre = span.First();
        foreach (var item in span)
        {
            yield return item - pre;
            pre = item;
        }
    }

    /// <summary>
    /// Yields running totals: {1, 2, 3} yields 1, 3, 6.
    /// </summary>
    public static IEnumerable<double> Integeral(this IEnumerable<double> span)
    {
        double sum = 0;
        foreach (var item in span)
        {
            sum += item;
            yield return sum;
        }
    }

    public static IEnumerable<double> Add(this IEnumerable<double> lefthand, IEnumerable<double> righthand)
    {
        // Zip stops at the end of the shorter sequence.
        return lefthand.Zip(righthand, (l, r) => l + r);
    }
    /// <summary>
    /// Has no startidx check and returns the first crossing as an absolute fractional index. A
    /// sample exactly at the level returns its own index, because Math.Sign(0) is 0 and differs
    /// from a neighbour's sign.
    /// </summary>
    public static double? SolveFirst(this List<double> buffer, int startidx, double value)
    {
        for (int i = startidx; i < (buffer.Count - startidx - 1); i++)
        {
            // A NaN sample makes Math.Sign throw ArithmeticException.
            if (Math.Sign(buffer[i] - value) != Math.Sign(buffer[i + 1] - value))
            {
                // Adds i to the fraction between i and i + 1. For 1 → 3 at
                // level 2 this gives i + 0.5.
                double SLA = (value - buffer[i]) / (buffer[i + 1] - buffer[i]) + i;
                return SLA;
            }
            else
            {
                // Reached only when both signs match. For a run of samples equal to the level,
                // both signs are 0, and this returns the index instead of interpolating 0/0.
                if (Math.Abs(buffer[i] - value) <= 5e-323)
                {
                    return (double)i;
                }
            }
        }
        return null;
    }

    public static double? SolveFirst(this List<double> buffer, int startidx, int length, double value)
    {
        if(startidx < 0 || startidx >= buffer.Count)
            throw new ArgumentOutOfRangeException(nameof(startidx), "startidx must inside the range of valid indexes for array.");

        // length becomes an exclusive end clamped to Count. With Count 10, startidx 3 and length
        // 20, the end is 10 and pairs 3..8 are checked. A zero or negative length checks nothing
        // and returns null.
        length += startidx;
        if (length > buffer.Count)
            length = buffer.Count;
        for (int i = startidx; i < length - 1; i++)
        {
            if (Math.Sign(buffer[i] - value) != Math.Sign(buffer[i + 1] - value))
            {
                double SLA = (value - buffer[i]) / (buffer[i + 1] - buffer[i]) + i;
                return SLA;
            }
            else
            {
                if (Math.Abs(buffer[i] - value) <= 5e-323)
                {
                    return (double)i;
                }
            }
        }
        return null;
    }

    public static double? SolveLast(this List<double> buffer, int startidx, int length, double value)
    {
        if(startidx < 0 || startidx >= buffer.Count)
            throw new ArgumentOutOfRangeException(nameof(startidx), "startidx must inside the range of valid indexes for array.");

        length += startidx;
        if (length > buffer.Count)
            length = buffer.Count;
        // Walks backwards to find the last crossing; the lowest pair checked is (startidx,
        // startidx + 1). For {0, 2, 0} at level 1, pair (1, 2) gives (1 − 2)/(0 − 2) + 1 = 1.5.
        for (int i = length - 1; i > startidx; i--)
        {
            if (Math.Sign(buffer[i - 1] - value) != Math.Sign(buffer[i] - value))
            {
                double SLA = (value - buffer[i - 1]) / (buffer[i] - buffer[i - 1]) + (i - 1);
                return SLA;
            }
            else
            {
                if (Math.Abs(buffer[i - 1] - value) <= 5e-323)
                {
                    return (double)(i - 1);
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Both the samples and the level go through the selector, so crossings are found in projected
    /// units.
    /// </summary>
    public static double? SolveFirst<T>(this List<T> buffer, int startidx, int length, T value, Func<T, double> selector) where T : struct
    {
        if (startidx < 0 || startidx >= buffer.Count)
            throw new ArgumentOutOfRangeException(nameof(startidx), "startidx must inside the range of valid indexes for array.");

        length += startidx;
        if (length > buffer.Count)
            length = buffer.Count;
        var svalue = selector(value);
        for (int i = startidx; i < length - 1; i++)
        {
            double data1 = selector(buffer[i]);
            double data2 = selector(buffer[i + 1]);
            if (Math.Sign(data1 - svalue) != Math.Sign(data2 - svalue))
            {
                double SLA = (svalue - data1) / (data2 - data1) + i;
                return SLA;
            }
            else
            {
                if (Math.Abs(data1 - svalue) <= 5e-323)
                {
                    return (double)i;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Collects every crossing in the window instead of stopping at the first.
    /// </summary>
    public static List<double> Solve(this List<double> buffer, int startidx, int length, double value)
    {
        if(startidx < 0 || startidx >= buffer.Count)
            throw new ArgumentOutOfRangeException(nameof(startidx), "startidx must inside the range of valid indexes for array.");
        
        var ret = new List<double>();
        length = startidx + length;
        if (length > buffer.Count)
            length = buffer.Count;
        for (int i = startidx; i < length - 1;)
        {
            // Pairs with a NaN are passed over without a crossing, which also keeps Math.Sign from
            // throwing.
            if (double.IsNaN(buffer[i]) || double.IsNaN(buffer[i + 1]))
            {
            }
            else if (Math.Sign(buffer[i] - value) != Math.Sign(buffer[i + 1] - value))
            {
                double SLA = (value - buffer[i]) / (buffer[i + 1] - buffer[i]) + i;
                // A sample exactly at the level is reached from both of its pairs: {1, 2, 3} at
                // level 2 gives 1.0 from pair 0–1 and again from pair 1–2, so the result is [1].
                if (ret.Count == 0 || ret[ret.Count - 1] != SLA)
                    ret.Add(SLA);
            }
            else
            {
                // Samples lying flat at the level are added by index, outside the duplicate check
                // above.
                if (Math.Abs(buffer[i] - value) <= 5e-323)
                {
                    ret.Add((double)i);
                }
            }
            i++;
        }
        return ret;
    }

    /// <summary>
    /// Passing Count as length lets the clamp run the window to the end of the list.
    /// </summary>
    public static List<double> Solve(this List<double> buffer, int startidx, double value)
        => buffer.Solve(startidx, buffer.Count, value);

    public static List<double> Solve(this List<double> buffer, double value)
        => buffer.Solve(0, buffer.Count, value);

    /// <summary>
    /// Has no startidx or length check, so an out-of-range window throws from the list indexer.
    /// Crossings are added as absolute positions.
    /// </summary>
    public static List<double> Solve<T>(this List<T> buffer, int startidx, int length, T value, Func<T, double> selector) where T : struct
    {
        var ret = new List<double>();
        var svalue = selector(value);
        // The end index is not clamped to Count.
        for (int i = startidx; i < startidx + length - 1; i++)
        {
            double data1 = selector(buffer[i]);
            double data2 = selector(buffer[i + 1]);
            // Projected values are not checked for NaN here, so a NaN reaches Math.Sign, which
            // throws.
            if (Math.Sign(data1 - svalue) != Math.Sign(data2 - svalue))
            {
                double SLA = (svalue - data1) / (data2 - data1) + i;
                if (ret.Count == 0 || ret[ret.Count - 1] != SLA)
                    ret.Add(SLA);
            }
            else
            {
                if (Math.Abs(data1 - svalue) <= 5e-323)
                {
                    ret.Add((double)i);
                }
            }
        }
        return ret;
    }
}
