using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// Unit conversion of plain numbers.
    /// </summary>
    public static class QuantityExt
    {
        /// <summary><paramref name="value"/> given in <paramref name="from"/> units, in <paramref name="to"/> units.</summary>
        public static double ConvertByPrefix(this double value, Prefix from, Prefix to) => Quantity.ConvertByPrefix(value, from, to);
    }
}

namespace GarviMex.Core.Tools
{
    /// <summary>
    /// Units of a <see cref="Quantity"/> by name (None: no unit).
    /// </summary>
    public enum QuantityUnit
    {
        None,
        V,
        A,
        W,
        s,
        Hz,
        dB,
        Ohm,
        VA,
        VAR,
    }

    public partial class Quantity
    {
        public Quantity(double? value, Prefix prefix, string unit) : this(value ?? double.NaN, prefix, unit)
        {
        }

        public Quantity(double value, Prefix prefix, QuantityUnit unit) : this(value, prefix, unit == QuantityUnit.None ? "" : unit.ToString())
        {
        }

        public Quantity(double value, Prefix prefix) : this(value, prefix, "")
        {
        }

        /// <summary>
        /// As <see cref="ToString(string, bool)"/>, with the number cut to at most
        /// <paramref name="formatWay"/> digits (fewer decimals first).
        /// </summary>
        public string ToString(string format, bool autoPrefix, int formatWay)
        {
            var text = ToString(format, autoPrefix);
            if (!double.IsFinite(Value)) return text;
            var number = new string(text.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-' || c == ',').ToArray());
            int digits = number.Count(char.IsDigit);
            if (digits <= formatWay || !number.Contains('.')) return text;
            int decimals = Math.Max(0, number.Length - number.IndexOf('.') - 1 - (digits - formatWay));
            var rounded = double.Parse(number, System.Globalization.NumberStyles.Float).ToString("0." + new string('#', decimals));
            return rounded + text.Substring(number.Length);
        }
    }
}
