namespace GarviMex.Core.Tools
{
    /// <summary>
    /// SI prefixes, one step per factor 1000 (so <c>(Prefix)((int)p + n)</c> is n steps up). The
    /// unity prefix has several names.
    /// </summary>
    public enum Prefix
    {
        Pico = -4,
        Nano = -3,
        Micro = -2,
        Milli = -1,
        None = 0,
        Kilo = 1,
        Mega = 2,
        Giga = 3,
        Tera = 4,

        micro = Micro,
        µ = Micro,
        No = None,
        Empty = None,
        One = None,
        Unit = None,
        UK = None,
        kilo = Kilo,
        k = Kilo,
    }

    /// <summary>
    /// A value with an SI prefix and a unit.
    /// </summary>
    public partial class Quantity
    {
        public Quantity(double value, Prefix prefix, string unit)
        {
            Value = value;
            Prefix = prefix;
            Unit = unit;
        }

        public double Value { get; }
        public Prefix Prefix { get; }
        public string Unit { get; }

        /// <summary>
        /// <paramref name="value"/>, given in <paramref name="from"/> units, expressed in
        /// <paramref name="to"/> units (e.g. 2 Milli → 0.002 None).
        /// </summary>
        public static double ConvertByPrefix(double value, Prefix from, Prefix to)
        {
            return value * Math.Pow(1000, (int)from - (int)to);
        }

        /// <summary>
        /// The quantity as text; with <paramref name="autoPrefix"/> the prefix is chosen so the
        /// number lies in [1, 1000).
        /// </summary>
        public string ToString(string format, bool autoPrefix)
        {
            double value = Value;
            int prefix = (int)Prefix;
            if (autoPrefix && value != 0 && double.IsFinite(value))
            {
                while (Math.Abs(value) >= 1000 && prefix < (int)Prefix.Tera) { value /= 1000; prefix++; }
                while (Math.Abs(value) < 1 && prefix > (int)Prefix.Pico) { value *= 1000; prefix--; }
            }
            return value.ToString(format) + Symbol((Prefix)prefix) + Unit;
        }

        public override string ToString() => ToString("0.###", true);

        public static string Symbol(Prefix prefix) => prefix switch
        {
            Prefix.Pico => "p",
            Prefix.Nano => "n",
            Prefix.Micro => "µ",
            Prefix.Milli => "m",
            Prefix.Kilo => "k",
            Prefix.Mega => "M",
            Prefix.Giga => "G",
            Prefix.Tera => "T",
            _ => "",
        };
    }
}
