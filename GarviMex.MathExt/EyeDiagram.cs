/*
 * Builds eye-diagram statistics from a sampled waveform and its recovered clock edges.
 * CalculateTimebase turns the samples per unit interval (UI) into a timebase in 10 ps steps and
 * returns the matching horizontal scale. GetEyeDiagramMatrix uses that scale to fold each UI
 * between adjacent edges into a column-by-level hit matrix, and it also fills a level histogram
 * from the central columns. GetEyeAmplitude reads only that histogram to find the zero and one
 * levels, eye height, extinction ratio and Q factor. GetEyeWidth then combines the matrix, the
 * histogram and those two levels to find the crossing level, eye width and crossing ratio. All
 * methods are static and share no state, so values pass only through parameters and return values.
 */
using System;
using System.Linq;

namespace GarviMex.MathExt
{
    /// <summary>
    /// 眼图算法
    /// </summary>
    public class EyeDiagram
    {
        /// <summary>
        /// 计算眼图的时基参数
        /// </summary>
        /// <param name="averageUIPoints">单UI的点数</param>
        /// <param name="fs">采样率</param>
        /// <param name="UILengthOnScreen">单UI在眼图横坐标上的缩放比例</param>
        /// <param name="expectedUILength">单UI期望占用眼图的横坐标中的长度(单位:10ps)</param>
        /// <returns></returns>
        public static int CalculateTimebase(double averageUIPoints, double fs,
            out double UILengthOnScreen, double expectedUILength = 2)
        {
            //计算眼图的时基参数，用于横坐标点数计算
            int timebase;
            //单UI长度(单位：ps)
            double UILength = averageUIPoints * 1.0 / fs * 1e12;
            // UILength is in picoseconds and the timebase counts 10 ps steps, rounded half away
            // from zero. Example: 20 samples per UI at 40e9 samples/s give 500 ps, and with the
            // default expectedUILength of 2 the timebase is 500·2/10 = 100.
            timebase = (int)Math.Round(UILength * expectedUILength / 10.0, MidpointRounding.AwayFromZero);

            // The scale is recomputed from the rounded timebase, so it matches expectedUILength
            // only when rounding changed nothing. For example, 100·10/500 = 2, but a 333.3 ps UI
            // gives timebase 67 and a scale of 670/333.3 ≈ 2.01.
            UILengthOnScreen = (timebase * 10) / UILength;
            return timebase;
        }

        /// <summary>
        /// 获取眼图矩阵
        /// </summary>
        /// <param name="height"></param>
        /// <param name="low"></param>
        /// <param name="step"></param>
        /// <param name="samples"></param>
        /// <param name="recoveredClockEdges"></param>
        /// <param name="averageUIPoints"></param>
        /// <param name="UILengthOnScreen"></param>
        /// <returns></returns>
        public static double[,] GetEyeDiagramMatrix(int height, double low, double step, double[] samples,
            double[] recoveredClockEdges, double averageUIPoints, double UILengthOnScreen, out double[] eyeLevHist)
        {
            // The matrix is indexed [column, level] and its columns span one on-screen UI.
            // Example: 20 samples per UI at scale 2 give width 40, and oneUIInWidth below is also
            // 40.
            int width = (int)Math.Ceiling(averageUIPoints * UILengthOnScreen);
            double[,] eyeDiagramMatrix = new double[width, height];
            eyeLevHist = new double[height];

            // 眼图原始一个UI的宽度
            int oneUIInWidth = (int)(averageUIPoints * UILengthOnScreen + 0.5);

            // 数据段数
            int edge = recoveredClockEdges.Length - 1;
            // Edges are fractional sample positions, and each pair of neighbours bounds one
            // segment. So n edges give n−1 segments, and a single edge plots nothing.
            double[] UI = new double[edge];
            int[] leftMarked = new int[edge];
            int[] rightMarked = new int[edge];
            // Each segment is padded equally on both sides to fill the screen UI. Example: edges
            // 100.2 and 120.5 with oneUIInWidth 40 give (int)(20.3+1) = 21 and 40−21 = 19, which
            // is made even (18) and halved (9). That gives leftMarked = 101−9 = 92 and rightMarked
            // = 120+9 = 129.
            for (int i = 0; i < edge; i++)
            {
                // 单次UI长度
                UI[i] = recoveredClockEdges[i + 1] - recoveredClockEdges[i];

                // 应该插值的点的个数
                int interpolation = oneUIInWidth - (int)(UI[i] + 1);
                // 为了保证左右插值点数一样
                if (interpolation % 2 != 0) interpolation--;
                interpolation /= 2;

                // 左边界点
                leftMarked[i] = (int)(recoveredClockEdges[i] + 1) - interpolation;
                // 右边界点
                rightMarked[i] = (int)(recoveredClockEdges[i + 1]) + interpolation;

                // 向前向后多画2个点
                for (int j = leftMarked[i]; j < rightMarked[i] + 3; j++)
                {
                    // interWith is what remains of the screen UI after the marked span: 40 −
                    // (129−92+1) = 2, so offset = j − 92 + 1 and sample 92 lands in column 1.
                    // Sample 129 lands in column 38, and the extra samples 130 and 131 land in
                    // columns 39 and 40. Column 40 is then dropped by the width test.
                    double interWith = oneUIInWidth - (rightMarked[i] - leftMarked[i] + 1);
                    int offset = (int)(j - leftMarked[i] + interWith / 2.0 + 0.5);
                    // Padding can reach before the first sample or past the last one; such
                    // positions are skipped rather than clamped.
                    if (j >= samples.Length || j < 0) continue;
                    // In the level bin, low maps to bin 0 and each step adds one bin. Values below
                    // low, or at low + height·step and above, fall outside the matrix.
                    double pointHeight = (samples[j] - low) / step;
                    if (pointHeight >= 0 && pointHeight < height &&
                        offset >= 0 && offset < width)
                    {
                        eyeDiagramMatrix[offset, (int)pointHeight]++;
                        // Only columns from 40% to 60% of the width feed the level histogram, so
                        // it describes the levels near the eye centre; with width 40 that means
                        // columns 16 to 24.
                        if (offset >= width * 0.4 && offset <= width * 0.6)
                        {
                            eyeLevHist[(int)pointHeight]++;
                        }
                    }
                }
            }
            return eyeDiagramMatrix;
        }

        /// <summary>
        /// 眼幅
        /// </summary>
        /// <param name="eyeLevHist"></param>
        /// <param name="zeroLevel"></param>
        /// <param name="oneLevel"></param>
        /// <param name="eyeAmplitude"></param>
        /// <param name="eyeHeight"></param>
        /// <param name="extincRatio"></param>
        /// <param name="QFactor"></param>
        public static void GetEyeAmplitude(double[] eyeLevHist, out int zeroLevel, out int oneLevel, out int eyeAmplitude,
            out double eyeHeight, out double extincRatio, out double QFactor)
        {
            double maxOne = 0, maxZero = 0, max = 0, min = 0;
            // zeroLevel and oneLevel stay −1 when their half of the histogram has no positive
            // count; the other outputs are always overwritten below.
            zeroLevel = -1;
            oneLevel = -1;
            eyeAmplitude = -1;
            eyeHeight = -1;
            extincRatio = -1;
            QFactor = -1;

            // min and max are the lowest and highest occupied bins. The downward scan stops before
            // bin 0, and an empty histogram leaves both at 0.
            for (int i = 0; i < eyeLevHist.Length; i++)
            {
                if (eyeLevHist[i] > 0)
                {
                    min = i;
                    break;
                }
            }
            for (int i = eyeLevHist.Length - 1; i > 0; i--)
            {
                if (eyeLevHist[i] > 0)
                {
                    max = i;
                    break;
                }
            }

            // Bins at or below mid belong to the zero level and bins above it to the one level.
            // Example: occupied bins 10 to 90 give mid 50.
            int mid = (int)((max + min) / 2.0);
            // Each level is the most populated bin of its half, and the strict comparison keeps
            // the lowest index on ties.
            for (int i = 0; i < eyeLevHist.Length; i++)
            {
                if (i > mid)
                {
                    if (eyeLevHist[i] > maxOne)
                    {
                        maxOne = eyeLevHist[i];
                        oneLevel = i;
                    }
                }
                else
                {
                    if (eyeLevHist[i] > maxZero)
                    {
                        maxZero = eyeLevHist[i];
                        zeroLevel = i;
                    }
                }
            }

            eyeAmplitude = oneLevel - zeroLevel;

            double nsigma0 = 0, nsigma1 = 0;

            //需要向0，1电平两头找一定长度来作为搜索标准
            int zero1 = FindEfficientPoint(eyeLevHist, 0, zeroLevel, 4);
            // zero2 scans down from mid to the inner (upper) edge of the zero cluster, and one1
            // scans up from mid to the inner edge of the one cluster. Each needs a second hit
            // within 4 bins, and one1 − zero2 is the empty gap between the levels.
            int zero2 = FindEfficientPoint(eyeLevHist, mid, zeroLevel, 4);
            int one1 = FindEfficientPoint(eyeLevHist, mid, oneLevel, 4);
            int one2 = FindEfficientPoint(eyeLevHist, eyeLevHist.Length - 1, oneLevel, 4);

            double theNum = 0;
            double sigma0 = 0;
            // This is a one-sided spread: only bins below zeroLevel are used, weighted by their
            // counts, with n−1 as the divisor. Exactly one count below the level makes the divisor
            // zero and the spread infinite.
            for (int i = 0; i < zeroLevel; i++)
            {
                // Accumulation stops once the sum passes half of double.MaxValue, so the sum
                // cannot grow to infinity.
                if (sigma0 > double.MaxValue / 2) break;
                sigma0 += (i - zeroLevel) * (i - zeroLevel) * eyeLevHist[i];
                theNum += eyeLevHist[i];
            }
            nsigma0 = Math.Sqrt(sigma0 / (theNum - 1));

            theNum = 0;
            double sigma1 = 0;
            // This mirrors the zero-level spread, using only the bins above oneLevel.
            for (int i = eyeLevHist.Length - 1; i > oneLevel; i--)
            {
                if (sigma1 > double.MaxValue / 2) break;
                sigma1 += (i - oneLevel) * (i - oneLevel) * eyeLevHist[i];
                theNum += eyeLevHist[i];
            }
            nsigma1 = Math.Sqrt(sigma1 / (theNum - 1));

            // Height is the level distance less three spreads on each side. Example: levels 20 and
            // 80 with spreads 2 and 3 give 60 − 6 − 9 = 45.
            eyeHeight = (oneLevel - zeroLevel) - nsigma1 * 3 - nsigma0 * 3;
            // The gap one1 − zero2 acts as a floor, so with a gap of 50 the height becomes 50.
            eyeHeight = Math.Max(eyeHeight, (one1 - zero2)); //有时eyeHeight太小，为负
            // Base-ten logarithm times ten of the level ratio; a zero level at bin 0 divides by
            // zero.
            extincRatio = 10 * Math.Log10(1.0 * oneLevel / zeroLevel);
            // Q factor is the level distance over the summed spreads, which gives 60 / (3 + 2) =
            // 12 in the example above.
            QFactor = (oneLevel - zeroLevel) / (nsigma1 + nsigma0);
        }

        /// <summary>
        /// Holds the same six results as the out parameters of the other GetEyeAmplitude overload;
        /// levels and amplitude are histogram bin indices.
        /// </summary>
        public class EyeAmplitudePara
        {
            public int ZeroLevel { get; set; }
            public int OneLevel { get; set; }
            public int EyeAmplitude { get; set; }
            public double EyeHeight { get; set; }
            public double ExtincRatio { get; set; }
            public double QFactor { get; set; }
        }

        /// <summary>
        /// 眼幅
        /// </summary>
        /// <param name="eyeLevHist"></param>
        /// <param name="amplitudePara"></param>
        public static void GetEyeAmplitude(double[] eyeLevHist, out EyeAmplitudePara amplitudePara)
        {
            // Repeats the out-parameter overload step for step and stores the results in one
            // object, so the two must be changed together to stay consistent.
            amplitudePara = new EyeAmplitudePara();

            double maxOne = 0, maxZero = 0, max = 0, min = 0;
            amplitudePara.ZeroLevel = -1;
            amplitudePara.OneLevel = -1;
            amplitudePara.EyeAmplitude = -1;
            amplitudePara.EyeHeight = -1;
            amplitudePara.ExtincRatio = -1;
            amplitudePara.QFactor = -1;

            for (int i = 0; i < eyeLevHist.Length; i++)
            {
                if (eyeLevHist[i] > 0)
                {
                    min = i;
                    break;
                }
            }
            for (int i = eyeLevHist.Length - 1; i > 0; i--)
            {
                if (eyeLevHist[i] > 0)
                {
                    max = i;
                    break;
                }
            }

            int mid = (int)((max + min) / 2.0);
            for (int i = 0; i < eyeLevHist.Length; i++)
            {
                if (i > mid)
                {
                    if (eyeLevHist[i] > maxOne)
                    {
                        maxOne = eyeLevHist[i];
                        amplitudePara.OneLevel = i;
                    }
                }
                else
                {
                    if (eyeLevHist[i] > maxZero)
                    {
                        maxZero = eyeLevHist[i];
                        amplitudePara.ZeroLevel = i;
                    }
                }
            }

            amplitudePara.EyeAmplitude = amplitudePara.OneLevel - amplitudePara.ZeroLevel;

            double nsigma0 = 0, nsigma1 = 0;

            //需要向0，1电平两头找一定长度来作为搜索标准
            int zero1 = FindEfficientPoint(eyeLevHist, 0, amplitudePara.ZeroLevel, 4);
            int zero2 = FindEfficientPoint(eyeLevHist, mid, amplitudePara.ZeroLevel, 4);
            int one1 = FindEfficientPoint(eyeLevHist, mid, amplitudePara.OneLevel, 4);
            int one2 = FindEfficientPoint(eyeLevHist, eyeLevHist.Length - 1, amplitudePara.OneLevel, 4);

            double theNum = 0;
            double sigma0 = 0;
            for (int i = 0; i < amplitudePara.ZeroLevel; i++)
            {
                if (sigma0 > double.MaxValue / 2) break;
                sigma0 += (i - amplitudePara.ZeroLevel) * (i - amplitudePara.ZeroLevel) * eyeLevHist[i];
                theNum += eyeLevHist[i];
            }
            nsigma0 = Math.Sqrt(sigma0 / (theNum - 1));

            theNum = 0;
            double sigma1 = 0;
            for (int i = eyeLevHist.Length - 1; i > amplitudePara.OneLevel; i--)
            {
                if (sigma1 > double.MaxValue / 2) break;
                sigma1 += (i - amplitudePara.OneLevel) * (i - amplitudePara.OneLevel) * eyeLevHist[i];
                theNum += eyeLevHist[i];
            }
            nsigma1 = Math.Sqrt(sigma1 / (theNum - 1));

            amplitudePara.EyeHeight = (amplitudePara.OneLevel - amplitudePara.ZeroLevel) - nsigma1 * 3 - nsigma0 * 3;
            amplitudePara.EyeHeight = Math.Max(amplitudePara.EyeHeight, (one1 - zero2)); //有时eyeHeight太小，为负
            // The ratio uses bin indices, that is, levels measured from low in units of step. Bins
            // 80 and 20 give 10·log10(4) ≈ 6.02.
            amplitudePara.ExtincRatio = 10 * Math.Log10(1.0 * amplitudePara.OneLevel / amplitudePara.ZeroLevel);
            amplitudePara.QFactor = (amplitudePara.OneLevel - amplitudePara.ZeroLevel) / (nsigma1 + nsigma0);
        }

        /// <summary>
        /// 计算眼宽和交叉比
        /// </summary>
        /// <param name="eyeDiagramMatrix"></param>
        /// <param name="eyeLevHist"></param>
        /// <param name="oneUIPixel"></param>
        /// <param name="zeroLevel"></param>
        /// <param name="oneLevel"></param>
        /// <param name="eyeWidth"></param>
        /// <param name="crossRatio"></param>
        public static void GetEyeWidth(double[,] eyeDiagramMatrix, double[] eyeLevHist, int oneUIPixel, int zeroLevel,
            int oneLevel, out double eyeWidth, out double crossRatio)
        {
            int vec, hz;
            // vec is the number of level rows and hz the number of columns. eyeLevHist must have
            // vec entries, because its length bounds the row scans below.
            vec = eyeDiagramMatrix.GetLength(1);
            hz = eyeDiagramMatrix.GetLength(0);
            double[] crossRaWidHist = new double[hz];
            int n1, n2;
            // n1 and n2 are the nominal left and right crossing columns, one UI apart and centred
            // in the matrix. Example: hz 60 and oneUIPixel 40 give 10 and 50.
            n1 = (hz - oneUIPixel) / 2;
            n2 = (hz + oneUIPixel) / 2;

            int cr1 = 0;
            // cr1 is the lowest row with any hit in a window of ±5% of a UI around either
            // crossing. In the example the windows are columns 8–11 and 48–51, and they must lie
            // inside the matrix. If there is no hit, cr1 stays 0.
            for (int i = 0; i < eyeLevHist.Length; i++)
            {
                double num1 = 0;
                double num2 = 0;
                for (int k = (int)(n1 - oneUIPixel * 0.05); k < (int)(n1 + oneUIPixel * 0.05); k++)
                {
                    num1 += eyeDiagramMatrix[k, i];
                }

                for (int k = (int)(n2 - oneUIPixel * 0.05); k < (int)(n2 + oneUIPixel * 0.05); k++)
                {
                    num2 += eyeDiagramMatrix[k, i];
                }

                if (num1 != 0 || num2 != 0)
                {
                    cr1 = i;
                    break;
                }
            }

            int cr2 = 0;//最后一个非零点
            // The same windows are scanned from the top row down; cr2 is the highest row with a
            // hit, or 0 if there is none.
            for (int i = eyeLevHist.Length - 1; i >= 0; i--)
            {
                double num1 = 0;
                double num2 = 0;
                for (int k = (int)(n1 - oneUIPixel * 0.05); k < (int)(n1 + oneUIPixel * 0.05); k++)
                {
                    num1 += eyeDiagramMatrix[k, i];
                }

                for (int k = (int)(n2 - oneUIPixel * 0.05); k < (int)(n2 + oneUIPixel * 0.05); k++)
                {
                    num2 += eyeDiagramMatrix[k, i];
                }
                if (num1 != 0 || num2 != 0)
                {
                    cr2 = i;
                    break;
                }
            }

            // The crossing search is kept between the two levels found by GetEyeAmplitude.
            cr1 = Math.Max(cr1, zeroLevel);
            cr2 = Math.Min(cr2, oneLevel);

            int[] pointNum = new int[vec];

            // pointNum counts occupied columns per row in that band. Rows outside the band stay 0
            // and are not compared below.
            for (int i = cr1; i <= cr2; i++)
            {
                for (int j = 0; j < hz; j++)
                {
                    if (eyeDiagramMatrix[j, i] != 0)
                        pointNum[i]++;
                }
            }
            int minPonit = 0;
            minPonit = cr1;//默认值
            // The row with the fewest occupied columns is taken as the crossing level, where
            // traces meet in a narrow point; ties keep the lowest row.
            for (int i = cr1; i <= cr2; i++)
            {
                if (pointNum[i] < pointNum[minPonit])
                {
                    minPonit = i;
                }
            }

            //取垂直方向最处交叉区的三角区2%进行统计
            int cr22 = (int)(Math.Min(minPonit - zeroLevel, oneLevel - minPonit) * 0.01);
            // crossRaWidHist holds the hits per column within that band, which is the horizontal
            // spread of the crossings.
            for (int i = 0; i < hz; i++)
            {
                for (int j = Math.Max(0, minPonit - cr22); j <= Math.Min(vec - 1, minPonit + cr22); j++)
                {
                    crossRaWidHist[i] += eyeDiagramMatrix[i, j];
                }
            }
            int startPointLeft, startPointRight, endPointLeft, endPointRight;
            startPointLeft = FindEfficientPoint(crossRaWidHist, 0, n1, 4);
            // startPointRight scans left from the centre to the inner edge of the left crossing,
            // and endPointLeft scans right from the centre to the inner edge of the right one.
            startPointRight = FindEfficientPoint(crossRaWidHist, hz / 2, n1, 4);
            endPointLeft = FindEfficientPoint(crossRaWidHist, hz / 2, n2, 4);
            endPointRight = FindEfficientPoint(crossRaWidHist, hz - 1, n2, 4);

            //再向外找有效值看看能否把尾巴扫出来点
            int check = 10;
            // From each inner edge, FindTail walks outward to that crossing's peak column,
            // checking 10 columns ahead. It falls back to the inner edge when no peak qualifies.
            int endPointLeft2 = FindTail(crossRaWidHist, startPointRight, 0, check);
            int startPointRight2 = FindTail(crossRaWidHist, endPointLeft, hz - 1, check);

            double nsigma1 = 0;
            double num = 0;
            // This is the RMS distance from the left peak for columns between it and the inner
            // edge that hold more than 100 hits. With no such column, the spread stays 0.
            for (int i = startPointRight; i >= endPointLeft2; i--)
            {
                if (crossRaWidHist[i] > 100)
                {
                    nsigma1 += (i - endPointLeft2) * (i - endPointLeft2);
                    num++;
                }
            }
            if (num != 0)
                nsigma1 = Math.Sqrt(nsigma1 / num);

            double nsigma2 = 0;
            num = 0;
            // The same is done for the right crossing, measured from its peak.
            for (int i = endPointLeft; i <= startPointRight2; i++)
            {
                if (crossRaWidHist[i] > 100)
                {
                    nsigma2 += (i - startPointRight2) * (i - startPointRight2);
                    num++;
                }
            }
            if (num != 0)
                nsigma2 = Math.Sqrt(nsigma2 / num);

            // Width is the peak-to-peak distance less three spreads on each side, with the empty
            // gap between the inner edges as a floor. Example: peaks at 10 and 50 with spreads of
            // 2 each give 40 − 12 = 28.
            eyeWidth = startPointRight2 - endPointLeft2 - 3 * nsigma1 - 3 * nsigma2;
            eyeWidth = Math.Max(eyeWidth, (endPointLeft - startPointRight));
            // A negative result is reported as −1.
            if (eyeWidth < 0)
                eyeWidth = -1;
            // The crossing ratio is the crossing row's position between the levels, in percent:
            // (50 − 20)/(80 − 20)·100 = 50.
            crossRatio = (minPonit - zeroLevel) * 1.0 / (oneLevel - zeroLevel) * 100;
        }

        #region 辅助函数
        /// <summary>
        /// Scans from start toward end, in whichever direction end lies, for the first index with a
        /// positive value that has another positive value within range steps further on; a lone hit
        /// is passed over as noise. It returns that index, or end when none qualifies, and end
        /// itself is never tested. Example: positives only at 12 and 14, with start 0, end 30 and
        /// range 4, give 12; positives only at 12 and 20 give 30.
        /// </summary>
        private static int FindEfficientPoint(double[] data, int start, int end, int range)
        {
            int s = start;
            bool b = false;
            if (start <= end)
            {
                for (; s < end; s++)
                {
                    if (data[s] > 0)
                    {
                        for (int i = s + 1; i <= Math.Min(data.Length - 1, s + range); i++)
                        {
                            if (data[i] > 0)
                            {
                                b = true;
                                break;
                            }
                        }
                        if (b)
                            break;
                    }
                }
            }
            else
            {
                for (; s > end; s--)
                {
                    if (data[s] > 0)
                    {
                        for (int i = s - 1; i >= Math.Max(0, s - range); i--)
                        {
                            if (data[i] > 0)
                            {
                                b = true;
                                break;
                            }
                        }
                        if (b)
                            break;
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Walks from start toward end and returns the first local peak reached: a nonzero entry at
        /// least as large as every earlier candidate and not exceeded by any entry within range
        /// steps further in the scan direction. If there is none, it returns start. Example: values
        /// 2, 5, 9, 4 from start, with range 10 and nothing larger ahead, give the index of 9.
        /// </summary>
        private static int FindTail(double[] hist, int start, int end, int range)
        {
            // Indices at or beyond the array length are pulled back to the last element.
            start = start >= hist.Length ? hist.Length - 1 : start;
            end = end >= hist.Length ? hist.Length - 1 : end;
            int back = start;
            bool ignored;
            double extre = 0;
            if (start <= end)
            {
                for (int i = start; i <= end; i++)
                {
                    if (hist[i] != 0 && hist[i] >= extre)
                    {
                        extre = hist[i];
                        ignored = true;
                        for (int j = i; j <= Math.Min(hist.Length - 1, i + range); j++)
                        {
                            if (hist[j] > hist[i])
                            {
                                ignored = false;
                                break;
                            }
                        }
                        if (ignored)
                        {
                            back = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int i = start; i >= end; i--)
                {
                    if (hist[i] != 0 && hist[i] >= extre)
                    {
                        extre = hist[i];
                        ignored = true;
                        for (int j = i; j >= Math.Max(0, i - range); j--)
                        {
                            if (hist[j] > hist[i])
                            {
                                ignored = false;
                                break;
                            }
                        }
                        if (ignored)
                        {
                            back = i;
                            break;
                        }
                    }
                }
            }
            return back;
        }
        #endregion
    }
}
