/*
 * Finds the most prominent local maxima in a sampled signal. GetExcursionIndex runs a pipeline:
 * OneDiff takes first differences, TrendSign turns them into a rising or falling trend with flat
 * steps resolved, GetPeaksIndex marks peaks and pits where that trend flips, and FindExcursion
 * keeps peaks that stand far enough above their higher neighbouring pit. GetMaxIndex then drops
 * peaks below a threshold and keeps the largest excursions, and FindMarkablePeaks flattens a 2-D
 * buffer, runs all this and returns (index, value) pairs. Steps hand data to each other through
 * static fields, so FindExcursion must run just before FindMinPeakValue, and every caller shares
 * the same result list.
 */
using System.Linq;
using System.Collections.Generic;

namespace GarviMex.MathExt;

public static class FindPeaks
{
    /// <summary>
    /// Result lists rebuilt by AddPeaks on each non-empty FindMarkablePeaks call: peak indices,
    /// their sample values, and in _FreqofPeaks the sample values as well.
    /// </summary>
    private static List<int> _XofPeaks = new();

    private static List<double> _YofPeaks = new();

    private static List<double> _FreqofPeaks = new();

    /// <summary>
    /// The (index, value) pairs returned by FindMarkablePeaks; callers receive this very list,
    /// which the next call clears and refills.
    /// </summary>
    private static List<(int, double)> _Peaks = new();

    /// <summary>
    /// Peak indices chosen by GetMaxIndex; the initial 20-slot array is replaced on every
    /// FindMarkablePeaks call.
    /// </summary>
    private static int[] _MaxIndex = new int[20];

    /// <summary>
    /// Excursion of each peak kept by FindExcursion, in the same order as its peak array;
    /// FindMinPeakValue reads it by that position.
    /// </summary>
    private static List<double> _Excursion = new();

    /// <summary>
    /// Returns differences of neighbouring samples, one shorter than the input; e.g. {1, 4, 2}
    /// gives {3, -2}. An empty input is returned as is, and a single sample gives an empty array.
    /// </summary>
    private static double[] OneDiff(double[] data)
    {
        if (data.Length < 1)
        {
            return data;
        }
        else
        {
            double[] diffData = new double[data.Length - 1];
            for (int i = 0; i < diffData.Length; i++)
            {
                diffData[i] = data[i + 1] - data[i];
            }
            return diffData;
        }
    }

    /// <summary>
    /// Maps each difference to +1 or -1 so every step counts as rising or falling. The backward
    /// pass resolves zeros: a flat step takes the sign of the step after it, already resolved, and
    /// a trailing flat step counts as rising. E.g. {1, 0, 0, -1} becomes {1, -1, -1, -1}, so a
    /// plateau's peak lands on its first sample.
    /// </summary>
    private static int[] TrendSign(double[] data)
    {
        int[] signData = new int[data.Length];
        for (int i = 0; i < signData.Length; i++)
        {
            if (data[i] > 0)
                signData[i] = 1;
            else if (data[i] == 0)
                signData[i] = 0;
            else
                signData[i] = -1;
        }
        for (int j = signData.Length - 1; j >= 0; j--)
        {
            if (signData[j] == 0 && j == signData.Length - 1)
            {
                signData[j] = 1;
            }
            else if (signData[j] == 0 && j != signData.Length - 1)
            {
                if (signData[j + 1] >= 0)
                {
                    signData[j] = 1;
                }
                else
                {
                    signData[j] = -1;
                }
            }
        }
        return signData;
    }

    /// <summary>
    /// Since the trend has no zeros, a change from +1 to -1 (difference -2) makes the sample shared
    /// by steps i and i+1, data index i+1, a local maximum, and -1 to +1 (difference 2) a local
    /// minimum. Peaks and pits therefore alternate. Returns [0] = peak indices and [1] = pit
    /// indices, both ascending.
    /// </summary>
    private static int[][] GetPeaksIndex(int[] diff)
    {
        List<int> peaksIndex = new(); //峰索引
        List<int> pitsIndex = new();  //谷索引
        // On empty input the loop bound diff.Length - 1 would be -1, which the != test never
        // reaches, so this guard is needed.
        if (diff.Length != 0)
        {
            for (int i = 0; i != diff.Length - 1; i++)
            {
                if (diff[i + 1] - diff[i] == -2)
                {
                    peaksIndex.Add(i + 1);
                }
                else if (diff[i + 1] - diff[i] == 2)
                {
                    pitsIndex.Add(i + 1);
                }
            }
        }
        int[][] index = new int[2][];
        index[0] = new int[peaksIndex.Count];
        index[1] = new int[pitsIndex.Count];
        for (int i = 0; i < index[0].Length; i++)
        {
            index[0][i] = peaksIndex[i];
        }
        for (int i = 0; i < index[1].Length; i++)
        {
            index[1][i] = pitsIndex[i];
        }
        return index;
    }

    /// <summary>
    /// Pairs each peak that has a pit on both sides with the higher of those two pits and keeps it
    /// when its height above that pit is at least excursion, storing peak, pit and height (the
    /// height also into _Excursion, cleared first). Peaks at either end without two pits are
    /// skipped, and no peaks or no pits give two empty arrays. Returns [0] = kept peaks and [1] =
    /// their pits.
    /// </summary>
    private static int[][] FindExcursion(double excursion, int[][] index, double[] data)
    {
        int[][] maxPeaksIndexs = new int[2][];
        List<int> peaksIndex = new();
        List<int> pitsIndex = new();
        _Excursion.Clear();
        int arrangeCount = 0;
        if (index[0].Length != 0 && index[1].Length != 0)
        {
            // Peak first: the order is P0 V0 P1 V1 ..., so peak i sits between pits i-1 and i and
            // P0 has no left pit, hence i starts at 1. With one more peak than pits, arrangeCount
            // stops before the final peak, which has no right pit.
            if (index[0][0] < index[1][0] == true)
            {
                if (index[0].Length > index[1].Length)
                {
                    arrangeCount = index[0].Length - 1;
                }
                else if (index[0].Length == index[1].Length)
                {
                    arrangeCount = index[0].Length;
                }
                for (int i = 1; i < arrangeCount; i++)
                {
                    // Using the higher pit measures the smaller drop; e.g. pits at 2 and 5 around
                    // a peak at 9 give an excursion of 4, not 7.
                    if (data[index[1][i - 1]] >= data[index[1][i]] == true)
                    {
                        if (data[index[0][i]] - data[index[1][i - 1]] >= excursion)
                        {
                            peaksIndex.Add(index[0][i]);
                            pitsIndex.Add(index[1][i - 1]);
                            _Excursion.Add(data[index[0][i]] - data[index[1][i - 1]]);
                        }
                    }
                    else
                    {
                        if (data[index[0][i]] - data[index[1][i]] >= excursion)
                        {
                            peaksIndex.Add(index[0][i]);
                            pitsIndex.Add(index[1][i]);
                            _Excursion.Add(data[index[0][i]] - data[index[1][i]]);
                        }
                    }
                }
            }
            else if (index[0][0] > index[1][0])
            {
                // Pit first: the order is V0 P0 V1 P1 ..., so peak i sits between pits i and i+1;
                // with equal counts the last peak has no right pit and is left out.
                if (index[0].Length == index[1].Length)
                {
                    arrangeCount = index[0].Length - 1;
                }
                if (index[0].Length < index[1].Length)
                {
                    arrangeCount = index[0].Length;
                }
                for (int i = 0; i < arrangeCount; i++)
                {
                    if (i + 1 < index[1].Length)
                    {
                        if (data[index[1][i]] >= data[index[1][i + 1]])
                        {

                            if (data[index[0][i]] - data[index[1][i]] >= excursion)
                            {
                                peaksIndex.Add(index[0][i]);
                                pitsIndex.Add(index[1][i]);
                                _Excursion.Add(data[index[0][i]] - data[index[1][i]]);
                            }
                        }
                        else
                        {
                            if (data[index[0][i]] - data[index[1][i + 1]] >= excursion)
                            {
                                peaksIndex.Add(index[0][i]);
                                pitsIndex.Add(index[1][i + 1]);
                                _Excursion.Add(data[index[0][i]] - data[index[1][i + 1]]);
                            }
                        }
                    }
                }
            }
        }
        maxPeaksIndexs[0] = peaksIndex.ToArray();
        maxPeaksIndexs[1] = pitsIndex.ToArray();
        return maxPeaksIndexs;
    }

    /// <summary>
    /// Keeps peaks whose sample is at least minFZ, taking each one's excursion by position i, so
    /// index must be the peak array from the latest FindExcursion call. These are sorted by
    /// excursion, largest first, and at most markCount data indices are returned in that order;
    /// e.g. excursions {2, 7, 5} with markCount 2 return the peaks with 7 and 5.
    /// </summary>
    private static int[] FindMinPeakValue(double minFZ, double[] data, int[] index, int markCount)
    {
        List<int> peakIndex = new();
        List<double> excursion = new();
        for (int i = 0; i < index.Length; i++)
        {
            if (data[index[i]] >= minFZ)
            {
                peakIndex.Add(index[i]);
                excursion.Add(_Excursion[i]);
            }
        }
        double[] excursionArr = excursion.ToArray();
        int[] arrSortedIndex = Arraysort(excursionArr);
        int count;
        if (markCount < arrSortedIndex.Length)
        {
            count = markCount;
        }
        else
        {
            count = arrSortedIndex.Length;
        }
        int[] peakIndexFind = new int[count];
        for (int i = 0; i < count; i++)
        {
            peakIndexFind[i] = peakIndex[arrSortedIndex[i]];
        }
        return peakIndexFind;
    }

    /// <summary>
    /// Bubble sort into descending order that returns the original positions in sorted order, while
    /// arr itself is reordered in place. Swaps happen only on strict less-than, so equal values
    /// keep their order. E.g. {1, 3, 2} becomes {3, 2, 1} and returns {1, 2, 0}.
    /// </summary>
    public static int[] Arraysort(double[] arr)
    {
        double temp;
        int temp1;

        int len = arr.Length;
        int[] arrSortedindex = new int[len];
        for (int i = 0; i < len; i++)
        {
            arrSortedindex[i] = i;
        }
        for (int i = 0; i < arr.Length; i++)
        {
            for (int j = 0; j < arr.Length - i - 1; j++)
            {
                if (arr[j] < arr[j + 1])
                {
                    temp = arr[j];
                    arr[j] = arr[j + 1];
                    arr[j + 1] = temp;
                    temp1 = arrSortedindex[j];
                    arrSortedindex[j] = arrSortedindex[j + 1];
                    arrSortedindex[j + 1] = temp1;
                }
            }
        }
        return arrSortedindex;
    }
    /// <summary>
    /// For each element counts how many elements are at least as large, itself included, giving a
    /// 1-based descending rank where tied values share the higher count; e.g. {5, 1, 3} gives {1,
    /// 3, 2} and {2, 2} gives {2, 2}.
    /// </summary>
    private static int[] GetAscendingIndex(double[] array)
    {
        int[] index = new int[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            int reverseOrder = 0;
            for (int j = 0; j < array.Length; j++)
            {
                if (array[j] >= array[i])
                {
                    ++reverseOrder;
                }
            }
            index[i] = reverseOrder;
        }
        return index;
    }

    /// <summary>
    /// Rebuilds the static result lists from _MaxIndex, so _MaxIndex must already hold indices into
    /// this same buffer; each peak becomes an (index, sample value) pair in _Peaks, in _MaxIndex
    /// order.
    /// </summary>
    private static void AddPeaks(double[] buffer)
    {
        _XofPeaks.Clear();
        _YofPeaks.Clear();
        _FreqofPeaks.Clear();
        _Peaks.Clear();
        for (int i = 0; i < _MaxIndex.Length; i++)
        {
            _XofPeaks.Add(_MaxIndex[i]);
            _YofPeaks.Add(buffer[_MaxIndex[i]]);
            _FreqofPeaks.Add(buffer[_MaxIndex[i]]);
        }
        (int a, double x)[] returnPeaks = new (int a, double x)[_XofPeaks.Count];
        for (int i = 0; i < returnPeaks.Length; i++)
        {
            returnPeaks[i] = (0, 0);
        }
        for (int i = 0; i < _XofPeaks.Count; i++)
        {
            returnPeaks[i].a = _XofPeaks[i];
            returnPeaks[i].x = _YofPeaks[i];
            _Peaks.Add(returnPeaks[i]);
        }
    }

    /// <summary>
    /// Moves each interior index one step uphill: left when the left neighbour is higher and the
    /// right lower, right in the mirror case; strict maxima, flat or pit points and the first and
    /// last sample stay put. It recurses while anything moved, and each move reaches a strictly
    /// higher sample, so it ends at local maxima. The array is changed in place and also returned.
    /// </summary>
    private static int[] ValidateMaxIndex(int[] originalIndexs, double[] buffer)
    {
        bool changed = false;
        for (int i = 0; i < originalIndexs.Length; i++)
        {
            if ((int)originalIndexs[i] > 0 && (int)originalIndexs[i] < buffer.Length - 1)
            {
                if (buffer[(int)originalIndexs[i]] > buffer[(int)originalIndexs[i] + 1]
                    && buffer[originalIndexs[i]] > buffer[(int)originalIndexs[i] - 1])
                {

                }
                else if (buffer[(int)originalIndexs[i]] > buffer[(int)originalIndexs[i] + 1]
                    && buffer[(int)originalIndexs[i]] < buffer[(int)originalIndexs[i] - 1])
                {
                    originalIndexs[i]--;
                    changed = true;
                }
                else if (buffer[(int)originalIndexs[i]] < buffer[(int)originalIndexs[i] + 1]
                    && buffer[(int)originalIndexs[i]] > buffer[(int)originalIndexs[i] - 1])
                {
                    originalIndexs[i]++;
                    changed = true;
                }
                else
                {

                }
            }
            else
            {

            }
        }
        if (changed)
        {
            originalIndexs = ValidateMaxIndex(originalIndexs, buffer);
        }
        return originalIndexs;
    }
    /// <summary>
    /// Runs the full pipeline from raw samples to peaks whose excursion is at least the given
    /// value, leaving those excursions in _Excursion as a side effect.
    /// </summary>
    public static int[][] GetExcursionIndex(double[] data, double excursion)
    {
        double[] diff = OneDiff(data);
        int[] sign = TrendSign(diff);
        int[][] peakIndex = GetPeaksIndex(sign);
        int[][] maxIndexs = FindExcursion(excursion, peakIndex, data);
        return maxIndexs;
    }
    /// <summary>
    /// thread is the minimum peak value passed to FindMinPeakValue; the result holds at most
    /// markCount indices, largest excursion first.
    /// </summary>
    public static int[] GetMaxIndex(double[] data, int markCount, double excursion, double thread)
    {
        int[][] maxIndexs = GetExcursionIndex(data, excursion);
        int[] MaxIndex = FindMinPeakValue(thread, data, maxIndexs[0], markCount);
        return MaxIndex;
    }
    public static List<(int, double)> FindMarkablePeaks(double[,] buffer, int maxPeakCount, double excursion, double threshold)
    {
        // Sized to maxPeakCount here, then replaced by GetMaxIndex's result, which can be shorter.
        _MaxIndex = new int[maxPeakCount];
        // The lock is on the buffer, so it orders only callers sharing that buffer; the static
        // fields written here are common to every call.
        lock (buffer.SyncRoot)
        {
            double[] buffer1 = buffer.ToEnumerable().ToArray();
            {
                // An empty buffer returns a new empty list and leaves the static results of the
                // previous call untouched.
                if (buffer1.Length == 0)
                    return new();
            }
            _MaxIndex = GetMaxIndex(buffer1, maxPeakCount, excursion, threshold);
            AddPeaks(buffer1);
        }
        return _Peaks;
    }


}
