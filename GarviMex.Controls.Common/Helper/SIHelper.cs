using System.Globalization;

namespace GarviMex.Controls.Common.Helper
{
    /// <summary>
    /// Numbers with SI prefixes: 1500 with unit "V" is "1.50kV", and back.
    /// </summary>
    public static class SIHelper
    {
        /// <summary>
        /// Prefix letters from 10^-24 to 10^24 in steps of the divisor; "D" at index 8 stands for
        /// no prefix.
        /// </summary>
        private const string SI = "yzafpnμmDkMGTPEZY";
        private const int NoPrefixIndex = 8;

        /// <summary>
        /// The value written with the largest prefix that keeps its number at 1 or more, e.g.
        /// 0.0025 with unit "s" is "2.50ms". fixPointCnt is the number of decimals; without
        /// keepPlaces trailing zeros are dropped ("2.5ms").
        /// </summary>
        public static string ValueChangeToSI(this double value, int fixPointCnt = 2, string unit = "", double customDivisor = 1000, bool keepPlaces = true)
        {
            Split(value, fixPointCnt, customDivisor, keepPlaces, out var prefix, out var number);
            return number + prefix + unit;
        }

        /// <summary>
        /// As above with the parts apart: unitStr is prefix and unit ("ms"), numberStr the number
        /// ("2.5"); the result is both together.
        /// </summary>
        public static string ValueChangeToSI(this double value, out string unitStr, out string numberStr, int fixPointCnt = 2, string unit = "", bool keepPlaces = true)
        {
            Split(value, fixPointCnt, 1000, keepPlaces, out var prefix, out numberStr);
            unitStr = prefix + unit;
            return numberStr + unitStr;
        }

        /// <summary>
        /// Reads a number written with an optional prefix and the given unit ("2.5ms", "s") into
        /// its value (0.0025). Text that is no number gives NaN.
        /// </summary>
        public static double SIChangeToValue(string str, string unit = "", double customDivisor = 1000)
        {
            if (string.IsNullOrWhiteSpace(str))
                return double.NaN;
            var s = str.Trim();
            if (!string.IsNullOrEmpty(unit) && s.EndsWith(unit, StringComparison.Ordinal))
                s = s.Substring(0, s.Length - unit.Length).TrimEnd();
            if (s.Length == 0)
                return double.NaN;

            int index = PrefixIndex(s[s.Length - 1]);
            if (index >= 0)
                s = s.Substring(0, s.Length - 1).TrimEnd();
            if (!double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out var number))
                return double.NaN;
            if (index < 0 || index == NoPrefixIndex)
                return number;
            // Dividing for the small prefixes keeps 5m at exactly 0.005.
            return index > NoPrefixIndex
                ? number * Math.Pow(customDivisor, index - NoPrefixIndex)
                : number / Math.Pow(customDivisor, NoPrefixIndex - index);
        }

        private static int PrefixIndex(char c)
        {
            if (c == 'u' || c == '\u00B5') c = 'μ';
            return SI.IndexOf(c);
        }

        private static void Split(double value, int fixPointCnt, double divisor, bool keepPlaces, out string prefix, out string number)
        {
            fixPointCnt = Math.Max(0, Math.Min(15, fixPointCnt));
            if (divisor <= 1) divisor = 1000;
            int exp = 0;
            double mantissa = value;
            if (value != 0 && !double.IsNaN(value) && !double.IsInfinity(value))
            {
                exp = (int)Math.Floor(Math.Log(Math.Abs(value)) / Math.Log(divisor) + 1e-12);
                exp = Math.Max(-NoPrefixIndex, Math.Min(NoPrefixIndex, exp));
                mantissa = Scale(value, exp, divisor);
                // Rounding may carry into the next prefix: 999.996 with two decimals is 1.00k.
                if (Math.Abs(Math.Round(mantissa, fixPointCnt)) >= divisor && exp < NoPrefixIndex)
                {
                    exp++;
                    mantissa = Scale(value, exp, divisor);
                }
            }
            mantissa = Math.Round(mantissa, fixPointCnt);
            prefix = exp == 0 ? "" : SI[NoPrefixIndex + exp].ToString();
            number = keepPlaces ? mantissa.ToString("F" + fixPointCnt) : mantissa.ToString();
        }

        private static double Scale(double value, int exp, double divisor) =>
            exp >= 0 ? value / Math.Pow(divisor, exp) : value * Math.Pow(divisor, -exp);
    }
}
