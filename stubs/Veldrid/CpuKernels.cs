// The compute kernels behind the Veldrid stand-in, keyed by the shader names GarviMex.MathExtGPU
// loads. The project's GLSL shaders are not in the repo; these C# bodies are that shader logic, run
// once per invocation (global id X) over the buffers bound at each set slot, binding 0, in the slot
// order each stage's enum gives. Uniform blocks are read field by field as the stages upload them.

namespace Veldrid
{
    internal static unsafe class CpuKernels
    {
        internal delegate void Kernel(in Invocation inv);

        internal struct Complex32
        {
            public float Re, Im;
        }

        internal readonly struct Invocation
        {
            public readonly uint X, CountX;
            private readonly ResourceSet[] _Sets;

            public Invocation(uint x, uint countX, ResourceSet[] sets)
            {
                X = x;
                CountX = countX;
                _Sets = sets;
            }

            private DeviceBuffer Buffer(int set) => (DeviceBuffer)_Sets[set].BoundResources[0];

            public float* F(int set) => (float*)Buffer(set).Pointer;
            public int* I(int set) => (int*)Buffer(set).Pointer;
            public uint* U(int set) => (uint*)Buffer(set).Pointer;
            public Complex32* C(int set) => (Complex32*)Buffer(set).Pointer;

            /// <summary>Elements of the given size the buffer holds (GLSL's runtime array length()).</summary>
            public int Length(int set, int elementSize) => (int)(Buffer(set).SizeInBytes / elementSize);
        }

        internal static Kernel Get(string name)
            => _Kernels.TryGetValue(name, out var kernel) ? kernel : throw new VeldridException($"No compute kernel named '{name}'.");

        internal static void Dispatch(Pipeline pipeline, ResourceSet[] sets, uint groupsX, uint groupsY, uint groupsZ)
        {
            var d = pipeline.Description;
            uint countX = groupsX * d.ThreadGroupSizeX;
            uint countYZ = groupsY * d.ThreadGroupSizeY * groupsZ * d.ThreadGroupSizeZ;
            var kernel = d.ComputeShader.Kernel;
            // Every stage of GarviMex.MathExtGPU works along X only; Y and Z repeat the same X invocations.
            for (uint yz = 0; yz < countYZ; yz++)
                for (uint x = 0; x < countX; x++)
                    kernel(new Invocation(x, countX, sets));
        }

        private static readonly Dictionary<string, Kernel> _Kernels = new()
        {
            // Window.cs — sets: 0 Param {int WinLen}, 1 Result float[]
            ["Rectangle"] = (in Invocation inv) => WindowKernel(inv, (n, m) => 1),
            ["Hann"] = (in Invocation inv) => WindowKernel(inv, (n, m) => 0.5 - 0.5 * Math.Cos(2 * Math.PI * n / m)),
            ["Hamming"] = (in Invocation inv) => WindowKernel(inv, (n, m) => 0.54 - 0.46 * Math.Cos(2 * Math.PI * n / m)),
            ["Blackman"] = (in Invocation inv) => WindowKernel(inv, (n, m) => 0.42 - 0.5 * Math.Cos(2 * Math.PI * n / m) + 0.08 * Math.Cos(4 * Math.PI * n / m)),
            ["Flattop"] = (in Invocation inv) => WindowKernel(inv, (n, m) =>
            {
                double c = 2 * Math.PI * n / m;
                return 0.21557895 - 0.41663158 * Math.Cos(c) + 0.277263158 * Math.Cos(2 * c) - 0.083578947 * Math.Cos(3 * c) + 0.006947368 * Math.Cos(4 * c);
            }),
            ["Kaiser"] = (in Invocation inv) => WindowKernel(inv, (n, m) => BesselI0(8.6 * Math.Sqrt(1 - Math.Pow(2 * n / m - 1, 2))) / BesselI0(8.6)),
            ["Gaussian"] = (in Invocation inv) => WindowKernel(inv, (n, m) => Math.Exp(-0.5 * Math.Pow(2.5 * (2 * n / m - 1), 2))),

            // DotsProduct.cs — sets: 0 Left float[], 1 Right float[], 2 Param {int DataCnt}, 3 Result float[]
            ["DotsProduct"] = (in Invocation inv) =>
            {
                int i = (int)inv.X;
                if (i >= inv.I(2)[0] || i >= inv.Length(3, 4) || i >= inv.Length(0, 4) || i >= inv.Length(1, 4)) return;
                inv.F(3)[i] = inv.F(0)[i] * inv.F(1)[i];
            },

            // BitReverse.cs — sets: 0 Source float[], 1 Param {int Nfft, NbitsCnt, SourceLen}, 2 Result float[], 3 Index uint[]
            // Result[i] = Source[reverse(Index[i])], zero past SourceLen (zero padding to Nfft).
            ["BitReverse"] = (in Invocation inv) =>
            {
                int* p = inv.I(1);
                int i = (int)inv.X, nfft = p[0], bits = p[1], sourceLen = p[2];
                if (i >= nfft || i >= inv.Length(2, 4) || i >= inv.Length(3, 4)) return;
                uint idx = inv.U(3)[i], rev = 0;
                for (int b = 0; b < bits; b++) rev |= ((idx >> b) & 1u) << (bits - 1 - b);
                inv.F(2)[i] = rev < sourceLen && rev < inv.Length(0, 4) ? inv.F(0)[rev] : 0f;
            },

            // SingleToComplex.cs — sets: 0 Real float[], 1 Complex vec2[]
            ["SingleToComplex"] = (in Invocation inv) =>
            {
                int i = (int)inv.X;
                if (i >= inv.Length(1, 8)) return;
                inv.C(1)[i] = new Complex32 { Re = i < inv.Length(0, 4) ? inv.F(0)[i] : 0f, Im = 0f };
            },

            // Butterfly.cs — sets: 0 Source vec2[] (in place), 1 DftBase vec2[] (w^k = e^(-2πik/Nfft), k < Nfft/2), 2 Param {int Nfft, m}
            // One radix-2 butterfly of the stage of span m per invocation.
            ["Butterfly"] = (in Invocation inv) =>
            {
                int* p = inv.I(2);
                int i = (int)inv.X, nfft = p[0], m = p[1], half = m / 2;
                if (i >= nfft / 2 || half == 0) return;
                int j = i % half, k = i / half * m + j;
                var x = inv.C(0);
                var w = inv.C(1)[j * (nfft / m)];
                var b = x[k + half];
                float tr = w.Re * b.Re - w.Im * b.Im, ti = w.Re * b.Im + w.Im * b.Re;
                var a = x[k];
                x[k + half] = new Complex32 { Re = a.Re - tr, Im = a.Im - ti };
                x[k] = new Complex32 { Re = a.Re + tr, Im = a.Im + ti };
            },

            // ComplexToSingle.cs, one kernel per ResultOpt — sets: 0 Complex vec2[], 1 Result float[]
            ["Ampltd"] = (in Invocation inv) => ToSingle(inv, (c, n) => (float)Math.Sqrt(c.Re * c.Re + c.Im * c.Im)),
            ["Power"] = (in Invocation inv) => ToSingle(inv, (c, n) => c.Re * c.Re + c.Im * c.Im),
            // Per bin of the n-point transform: the chain hands this stage no sample rate.
            ["Psd"] = (in Invocation inv) => ToSingle(inv, (c, n) => (c.Re * c.Re + c.Im * c.Im) / n),
            ["Real"] = (in Invocation inv) => ToSingle(inv, (c, n) => c.Re),
            ["Imaginary"] = (in Invocation inv) => ToSingle(inv, (c, n) => c.Im),
            ["Phase"] = (in Invocation inv) => ToSingle(inv, (c, n) => (float)Math.Atan2(c.Im, c.Re)),

            // Sum.cs — sets: 0 Source float[], 1 Param {int DataCnt}, 2 Result {float}; one invocation
            ["Sum"] = (in Invocation inv) =>
            {
                if (inv.X != 0) return;
                int n = Math.Min(inv.I(1)[0], inv.Length(0, 4));
                float sum = 0;
                for (int i = 0; i < n; i++) sum += inv.F(0)[i];
                inv.F(2)[0] = sum;
            },

            // Products.cs — sets: 0 Source float[], 1 Param {float Factor}, 2 Result float[]
            ["Products"] = (in Invocation inv) =>
            {
                int i = (int)inv.X;
                if (i >= inv.Length(2, 4) || i >= inv.Length(0, 4)) return;
                inv.F(2)[i] = inv.F(0)[i] * inv.F(1)[0];
            },

            // ConvertUnit.cs — sets: 0 Source float[], 1 Param {float Offset}, 2 Result float[]; 20·lg(x) + Offset
            ["ConvertUnit"] = (in Invocation inv) =>
            {
                int i = (int)inv.X;
                if (i >= inv.Length(2, 4) || i >= inv.Length(0, 4)) return;
                inv.F(2)[i] = (float)(20 * Math.Log10(inv.F(0)[i])) + inv.F(1)[0];
            },

            // EdgeSearch.cs — sets: 0 Source float[], 1 Param {float High, Low, Hysteresis; int DataCnt}, 2 Result float[]
            // Crossings of the middle level with a hysteresis band: at the sample where the state flips, the
            // fractional sample position of the crossing; 0 elsewhere. One invocation walks the record.
            ["EdgeSearch"] = (in Invocation inv) =>
            {
                if (inv.X != 0) return;
                float* p = inv.F(1);
                float mid = (p[0] + p[1]) / 2, band = p[2] / 2;
                int n = Math.Min(inv.I(1)[3], Math.Min(inv.Length(0, 4), inv.Length(2, 4)));
                float* x = inv.F(0), result = inv.F(2);
                int state = -1;
                for (int i = 0; i < n; i++)
                {
                    int next = x[i] >= mid + band ? 1 : x[i] <= mid - band ? 0 : state;
                    if (state >= 0 && next != state)
                    {
                        int k = i;
                        while (k > 0 && (x[k - 1] >= mid) == (x[i] >= mid)) k--;
                        result[i] = k == 0 ? 0 : k - 1 + (mid - x[k - 1]) / (x[k] - x[k - 1]);
                    }
                    state = next;
                }
            },

            // EdgeInsert.cs — sets: 0 Source float[] (EdgeSearch marks), 1 Param {float UIPoints; int DataCnt},
            // 2 Result float[] (edge positions), 3 Tmp float[] (found edges), 4 Cnt {int}
            // Gathers the marked edges, then inserts edges where a gap holds several unit intervals.
            ["EdgeInsert"] = (in Invocation inv) =>
            {
                if (inv.X != 0) return;
                float uiPoints = inv.F(1)[0];
                int n = Math.Min(inv.I(1)[1], inv.Length(0, 4));
                float* marks = inv.F(0), tmp = inv.F(3), result = inv.F(2);
                int tmpCap = inv.Length(3, 4), cap = inv.Length(2, 4), found = 0, cnt = 0;
                for (int i = 0; i < n && found < tmpCap; i++)
                    if (marks[i] != 0) tmp[found++] = marks[i];
                for (int e = 0; e < found && cnt < cap; e++)
                {
                    result[cnt++] = tmp[e];
                    if (e + 1 == found || uiPoints <= 0) continue;
                    float gap = tmp[e + 1] - tmp[e];
                    int units = (int)Math.Round(gap / uiPoints);
                    for (int q = 1; q < units && cnt < cap; q++) result[cnt++] = tmp[e] + gap * q / units;
                }
                inv.I(4)[0] = cnt;
            },

            // RefPositioning.cs — sets: 0 Source float[] (edge positions), 1 Cnt {int}, 2 Result float[]
            // Reference clock: the least-squares line through the edge positions, evaluated at each edge index.
            ["RefPositioning"] = (in Invocation inv) =>
            {
                if (inv.X != 0) return;
                int n = Math.Min(inv.I(1)[0], Math.Min(inv.Length(0, 4), inv.Length(2, 4)));
                float* edges = inv.F(0), result = inv.F(2);
                if (n < 2)
                {
                    for (int k = 0; k < n; k++) result[k] = edges[k];
                    return;
                }
                double xMean = (n - 1) / 2.0, yMean = 0, num = 0, den = 0;
                for (int k = 0; k < n; k++) yMean += edges[k];
                yMean /= n;
                for (int k = 0; k < n; k++)
                {
                    num += (k - xMean) * (edges[k] - yMean);
                    den += (k - xMean) * (k - xMean);
                }
                double slope = num / den, intercept = yMean - slope * xMean;
                for (int k = 0; k < n; k++) result[k] = (float)(slope * k + intercept);
            },

            // Superpose.cs — sets: 0 Source float[], 1 Edge float[], 2 Cnt {int}, 3 Param {int DataCnt, Reserved,
            // Height, Width; float Low, Step, UIPoints, UILengthOnScreen}, 4 Result int[Width×Height] (column × Height + row)
            // Each unit interval between adjacent edges is centred on screen and its samples counted, as
            // Superpose.GetEyeDiagramMatrix does on the CPU; invocations stride over the intervals.
            ["Superpose"] = (in Invocation inv) =>
            {
                int* pi = inv.I(3);
                float* pf = inv.F(3);
                int dataCnt = Math.Min(pi[0], inv.Length(0, 4)), height = pi[2], width = pi[3];
                float low = pf[4], step = pf[5], uiPoints = pf[6], onScreen = pf[7];
                int edgeCnt = Math.Min(inv.I(2)[0], inv.Length(1, 4));
                float* samples = inv.F(0), edges = inv.F(1);
                int* matrix = inv.I(4);
                int cells = inv.Length(4, 4);
                int uiColumns = (int)(uiPoints * onScreen + .5f);
                for (int j = (int)inv.X; j < edgeCnt - 1; j += (int)inv.CountX)
                {
                    float ui = edges[j + 1] - edges[j];
                    int pad = uiColumns - (int)(ui + 1);
                    if (pad % 2 != 0) pad--;
                    pad /= 2;
                    int start = (int)(edges[j] + 1) - pad, end = (int)edges[j + 1] + pad;
                    float spare = uiColumns - (end - start + 1);
                    for (int i = start; i < end + 3; i++)
                    {
                        int column = (int)(i - start + spare / 2 + .5f);
                        if (i >= dataCnt || i < 0) continue;
                        float row = (samples[i] - low) / step;
                        if (row < 0 || row >= height || column < 0 || column >= width) continue;
                        int cell = column * height + (int)row;
                        if (cell < cells) matrix[cell]++;
                    }
                }
            },

            // HistCompute.cs — sets: 0 Source float[], 1 Param {float Start, Stop, BinWidth; int DataLen}, 2 Result int[]
            ["HistCompute"] = (in Invocation inv) =>
            {
                int i = (int)inv.X;
                float* p = inv.F(1);
                if (i >= inv.I(1)[3] || i >= inv.Length(0, 4) || p[2] <= 0) return;
                float x = inv.F(0)[i];
                if (x < p[0] || x >= p[1]) return;
                int bin = (int)((x - p[0]) / p[2]);
                if (bin < inv.Length(2, 4)) inv.I(2)[bin]++;
            },
        };

        private static void WindowKernel(in Invocation inv, Func<double, double, double> window)
        {
            int i = (int)inv.X, len = inv.I(0)[0];
            if (i >= len || i >= inv.Length(1, 4)) return;
            inv.F(1)[i] = len == 1 ? 1f : (float)window(i, len - 1);
        }

        private static void ToSingle(in Invocation inv, Func<Complex32, int, float> convert)
        {
            int i = (int)inv.X, n = inv.Length(0, 8);
            if (i >= n || i >= inv.Length(1, 4)) return;
            inv.F(1)[i] = convert(inv.C(0)[i], n);
        }

        private static double BesselI0(double x)
        {
            double sum = 1, term = 1;
            for (int k = 1; k < 50; k++)
            {
                term *= x / (2 * k) * (x / (2 * k));
                sum += term;
                if (term < 1e-16 * sum) break;
            }
            return sum;
        }
    }
}
