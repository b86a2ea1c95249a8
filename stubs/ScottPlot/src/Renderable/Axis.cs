// Stand-in for the maker's modified ScottPlot 4 (not served): the axes of namespace ScottPlot.Renderable.
// An axis maps axis units to pixels (AxisDimensions) and works out its ticks from the channel /
// timebase parameters (ResetChannelParameter / ResetTimebaseParameter) or from manual positions.
using System.Globalization;

namespace ScottPlot.Renderable
{
    /// <summary>The side of the data area an axis' tick labels sit on.</summary>
    public enum Edge
    {
        Left,
        Right,
        Bottom,
        Top,
    }

    /// <summary>Axis units ↔ pixels for one axis.</summary>
    public class AxisDimensions
    {
        internal AxisDimensions(bool isInverted, double min, double max)
        {
            IsInverted = isInverted;
            Min = min;
            Max = max;
        }

        /// <summary>True for a vertical axis: pixels grow downwards while units grow upwards.</summary>
        public bool IsInverted { get; }
        public double Min { get; internal set; }
        public double Max { get; internal set; }
        public double Span => Max - Min;
        /// <summary>Where the data area starts, in figure pixels.</summary>
        public float DataOffsetPx { get; internal set; }
        /// <summary>Length of the data area along this axis, in pixels.</summary>
        public float DataSizePx { get; internal set; } = 1;
        public double PxPerUnit => DataSizePx / Span;

        public float GetPixel(double unit)
        {
            double fraction = (unit - Min) / Span;
            if (IsInverted)
                fraction = 1 - fraction;
            return (float)(DataOffsetPx + fraction * DataSizePx);
        }

        public double GetUnit(float pixel)
        {
            double fraction = (pixel - DataOffsetPx) / DataSizePx;
            if (IsInverted)
                fraction = 1 - fraction;
            return Min + fraction * Span;
        }
    }

    /// <summary>One axis of a plot: limits, tick positions and labels, the edge its labels sit on.</summary>
    public class Axis
    {
        private static readonly string[] PrefixSymbols = { "p", "n", "µ", "m", "", "k", "M", "G", "T" };

        private double[] _ManualPositions;
        private string[] _ManualLabels;

        internal Axis(bool isVertical, double min, double max)
        {
            IsVertical = isVertical;
            Edge = isVertical ? Edge.Left : Edge.Bottom;
            Dims = new AxisDimensions(isVertical, min, max);
        }

        public bool IsVertical { get; }
        public AxisDimensions Dims { get; }
        public bool IsVisible { get; set; } = true;
        public Edge Edge { get; set; }

        /// <summary>Axis unit where the labelled value is zero.</summary>
        internal double Position { get; private set; }
        /// <summary>Value of one division, in units of <see cref="PrefixExponent"/>.</summary>
        internal double Scale { get; private set; } = 1000;
        /// <summary>Powers of 1000 of the prefix the scale is given in.</summary>
        internal int PrefixExponent { get; private set; }
        internal string Unit { get; private set; } = string.Empty;
        /// <summary>Axis units per division; the major ticks are this far apart from the axis minimum.</summary>
        internal double UnitsPerDivision { get; private set; } = 1000;
        /// <summary>True: labels get the SI prefix that suits each value; false: labels stay in the given prefix.</summary>
        internal bool AutoPrefix { get; private set; } = true;
        internal int Digits { get; private set; } = 4;
        internal bool LogMinorTicks { get; private set; }

        /// <summary>Minor ticks spaced like a log10 decade between the major ticks (on) or evenly in fifths (off).</summary>
        public void MinorLogScale(bool enable) => LogMinorTicks = enable;

        /// <summary>Fixed tick positions (axis units) with their labels; null for both goes back to computed ticks.</summary>
        public void ManualTickPositions(double[] positions, string[] labels)
        {
            _ManualPositions = positions;
            _ManualLabels = labels;
        }

        internal void SetTickParameters(double position, double scale, string prefix, string unit, double unitsPerDivision, bool autoPrefix, int digits)
        {
            Position = position;
            Scale = scale;
            PrefixExponent = ParsePrefix(prefix);
            Unit = unit ?? string.Empty;
            if (unitsPerDivision > 0 && double.IsFinite(unitsPerDivision))
                UnitsPerDivision = unitsPerDivision;
            AutoPrefix = autoPrefix;
            Digits = Math.Max(1, digits);
        }

        /// <summary>The major ticks inside the limits with their labels.</summary>
        internal List<(double Position, string Label)> GetMajorTicks()
        {
            var ticks = new List<(double, string)>();
            if (_ManualPositions != null)
            {
                for (int i = 0; i < _ManualPositions.Length; i++)
                {
                    string label = _ManualLabels != null && i < _ManualLabels.Length ? _ManualLabels[i] : string.Empty;
                    ticks.Add((_ManualPositions[i], label));
                }
                return ticks;
            }
            double lo = Math.Min(Dims.Min, Dims.Max), hi = Math.Max(Dims.Min, Dims.Max);
            if (!(hi > lo) || !double.IsFinite(lo) || !double.IsFinite(hi))
                return ticks;
            double step = UnitsPerDivision;
            // Far more divisions than pixels would only smear the grid: widen the step then.
            while ((hi - lo) / step > 200)
                step *= 10;
            for (double tick = lo; tick <= hi + step * 1e-9; tick += step)
                ticks.Add((tick, FormatValue(tick)));
            return ticks;
        }

        /// <summary>Minor ticks between consecutive major ticks.</summary>
        internal List<double> GetMinorTicks(List<(double Position, string Label)> majors)
        {
            var minors = new List<double>();
            for (int i = 0; i + 1 < majors.Count; i++)
            {
                double a = majors[i].Position, b = majors[i + 1].Position;
                if (LogMinorTicks)
                {
                    for (int k = 2; k <= 9; k++)
                        minors.Add(a + (b - a) * Math.Log10(k));
                }
                else
                {
                    for (int k = 1; k <= 4; k++)
                        minors.Add(a + (b - a) * k / 5);
                }
            }
            return minors;
        }

        /// <summary>The label of an axis position: (position − Position) / UnitsPerDivision × Scale, in the given prefix.</summary>
        internal string FormatValue(double axisUnits)
        {
            double inPrefix = (axisUnits - Position) / UnitsPerDivision * Scale;
            if (Math.Abs(inPrefix) < Math.Abs(Scale) * 1e-9)
                inPrefix = 0;
            if (!AutoPrefix)
                return FormatNumber(inPrefix) + PrefixSymbol(PrefixExponent) + Unit;
            double baseValue = inPrefix * Math.Pow(1000, PrefixExponent);
            int exponent = baseValue == 0 || !double.IsFinite(baseValue) ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(baseValue)) / 3);
            exponent = Math.Clamp(exponent, -4, 4);
            double mantissa = baseValue / Math.Pow(1000, exponent);
            return FormatNumber(mantissa) + PrefixSymbol(exponent) + Unit;
        }

        /// <summary>The value to <see cref="Digits"/> significant digits, written without an exponent.</summary>
        private string FormatNumber(double value)
        {
            if (value == 0 || !double.IsFinite(value))
                return value == 0 ? "0" : value.ToString(CultureInfo.InvariantCulture);
            double rounded = double.Parse(value.ToString("G" + Digits, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            return rounded.ToString("0.###############", CultureInfo.InvariantCulture);
        }

        private static string PrefixSymbol(int exponent) => PrefixSymbols[Math.Clamp(exponent, -4, 4) + 4];

        /// <summary>
        /// Powers of 1000 of a prefix given by name or symbol: the names of ScottPlot.Prefix and those
        /// the program's own prefix enum prints (Pico … Tera, micro/µ, None/No/Empty/One/Unit/UK, kilo/k).
        /// </summary>
        internal static int ParsePrefix(string prefix)
        {
            if (string.IsNullOrEmpty(prefix))
                return 0;
            switch (prefix)
            {
                case "p": return -4;
                case "n": return -3;
                case "µ":
                case "μ":
                case "u": return -2;
                case "m": return -1;
                case "k":
                case "K": return 1;
                case "M": return 2;
                case "G": return 3;
                case "T": return 4;
            }
            switch (prefix.ToLowerInvariant())
            {
                case "pico": return -4;
                case "nano": return -3;
                case "micro": return -2;
                case "milli": return -1;
                case "kilo": return 1;
                case "mega": return 2;
                case "giga": return 3;
                case "tera": return 4;
                default: return 0;
            }
        }
    }
}
