using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarviMex.MathExt
{
    /// <summary>
    /// Unit strings with rational exponents, e.g. "V", "V²", "V/s", "V·s", "V^½", "V²/Hz".
    /// "" is dimensionless and "?" is unknown (any operation on it stays "?"). A string that is
    /// only an exponent ("^½") used as the right operand of RatMultiply raises the left unit to it.
    /// </summary>
    public static class UnitParser
    {
        public const string Unknown = "?";

        /// <summary>
        /// 乘积的单位
        /// </summary>
        public static string RatMultiply(string lhs, string rhs)
        {
            if (IsPower(rhs, out var power))
                return TryParse(lhs, out var u) ? Format(u.ToDictionary(o => o.Key, o => o.Value * power)) : Unknown;
            return TryParse(lhs, out var l) && TryParse(rhs, out var r) ? Format(Combine(l, r, 1)) : Unknown;
        }

        /// <summary>
        /// 商的单位
        /// </summary>
        public static string RatDivide(string lhs, string rhs)
            => TryParse(lhs, out var l) && TryParse(rhs, out var r) ? Format(Combine(l, r, -1)) : Unknown;

        /// <summary>
        /// 和的单位：两边相同时不变，否则未知
        /// </summary>
        public static string RatAdd(string lhs, string rhs)
            => TryParse(lhs, out var l) && TryParse(rhs, out var r) && Canonical(l) == Canonical(r) ? Format(l) : Unknown;

        /// <summary>
        /// 频谱纵轴单位
        /// </summary>
        public static string ConvertToSpectrumUnit(string yUnit, FFTResultOpt fro, FFTCoordUnit fcu, FFTPhaseUnit fpu)
        {
            bool linear = fcu == FFTCoordUnit.Vrms;
            return fro switch
            {
                FFTResultOpt.Phase => fpu switch { FFTPhaseUnit.Radian => "rad", FFTPhaseUnit.GroupDelay => "s", _ => "°" },
                FFTResultOpt.Real or FFTResultOpt.Imaginary => yUnit,
                FFTResultOpt.Power => linear ? RatMultiply(yUnit, yUnit) : fcu.ToString(),
                FFTResultOpt.Psd => linear ? RatDivide(RatMultiply(yUnit, yUnit), "Hz") : fcu + "/Hz",
                FFTResultOpt.dB => linear ? "dB" + yUnit : fcu.ToString(),
                _ => linear ? yUnit : fcu.ToString(),
            };
        }

        #region - 解析 -

        private static readonly string Superscripts = "⁰¹²³⁴⁵⁶⁷⁸⁹";

        private static Dictionary<string, Rational> Combine(Dictionary<string, Rational> l, Dictionary<string, Rational> r, int sign)
        {
            var res = new Dictionary<string, Rational>(l);
            foreach (var item in r)
                res[item.Key] = (res.TryGetValue(item.Key, out var e) ? e : Rational.Zero) + item.Value * sign;
            return res;
        }

        private static bool IsPower(string unit, out Rational power)
        {
            power = Rational.One;
            return unit != null && unit.StartsWith("^") && TryParseExponent(unit, 0, out power, out int end) && end == unit.Length;
        }

        private static bool TryParse(string unit, out Dictionary<string, Rational> factors)
        {
            factors = new Dictionary<string, Rational>();
            if (unit == null) return true;
            unit = unit.Trim();
            if (unit == Unknown) return false;
            var parts = unit.Split('/');
            for (int p = 0; p < parts.Length; p++)
            {
                foreach (var factor in parts[p].Split('·', '*'))
                {
                    var f = factor.Trim();
                    if (f.Length == 0 || f == "1") continue;
                    int i = 0;
                    while (i < f.Length && f[i] != '^' && f[i] != '⁻' && Superscripts.IndexOf(f[i]) < 0) i++;
                    var symbol = f.Substring(0, i);
                    if (symbol.Length == 0) return false;
                    var exp = Rational.One;
                    if (i < f.Length && (!TryParseExponent(f, i, out exp, out int end) || end != f.Length)) return false;
                    if (p > 0) exp = exp * -1;
                    factors[symbol] = (factors.TryGetValue(symbol, out var e) ? e : Rational.Zero) + exp;
                }
            }
            return true;
        }

        // "²", "⁻¹", "^½", "^2", "^-1", "^(1/3)"
        private static bool TryParseExponent(string s, int i, out Rational exp, out int end)
        {
            exp = Rational.One;
            end = i;
            if (s[i] == '^')
            {
                i++;
                if (i < s.Length && s[i] == '½') { exp = new Rational(1, 2); end = i + 1; return true; }
                if (i < s.Length && s[i] == '(')
                {
                    int close = s.IndexOf(')', i);
                    if (close < 0) return false;
                    var nd = s.Substring(i + 1, close - i - 1).Split('/');
                    if (!int.TryParse(nd[0], out int num)) return false;
                    int den = 1;
                    if (nd.Length > 1 && !int.TryParse(nd[1], out den) || den == 0) return false;
                    exp = new Rational(num, den);
                    end = close + 1;
                    return true;
                }
                int st = i;
                if (i < s.Length && s[i] == '-') i++;
                while (i < s.Length && char.IsDigit(s[i])) i++;
                if (!int.TryParse(s.Substring(st, i - st), out int n)) return false;
                exp = new Rational(n, 1);
                end = i;
                return true;
            }
            bool negative = s[i] == '⁻';
            if (negative) i++;
            int value = 0, digits = 0;
            for (; i < s.Length && Superscripts.IndexOf(s[i]) >= 0; i++, digits++) value = value * 10 + Superscripts.IndexOf(s[i]);
            if (digits == 0) return false;
            exp = new Rational(negative ? -value : value, 1);
            end = i;
            return true;
        }

        private static string Format(Dictionary<string, Rational> factors)
        {
            var num = factors.Where(o => o.Value.Num > 0).ToList();
            var den = factors.Where(o => o.Value.Num < 0).ToList();
            var sb = new StringBuilder();
            sb.Append(string.Join("·", num.Select(o => o.Key + FormatExponent(o.Value))));
            if (den.Count > 0)
            {
                if (sb.Length == 0) sb.Append('1');
                sb.Append('/').Append(string.Join("·", den.Select(o => o.Key + FormatExponent(o.Value * -1))));
            }
            return sb.ToString();
        }

        private static string Canonical(Dictionary<string, Rational> factors)
            => string.Join(";", factors.Where(o => o.Value.Num != 0).OrderBy(o => o.Key, StringComparer.Ordinal).Select(o => $"{o.Key}{o.Value.Num}/{o.Value.Den}"));

        private static string FormatExponent(Rational e)
        {
            if (e.Den == 1)
                return e.Num == 1 ? "" : e.Num is >= 0 and <= 9 ? Superscripts[e.Num].ToString() : "^" + e.Num;
            return e.Num == 1 && e.Den == 2 ? "^½" : $"^({e.Num}/{e.Den})";
        }

        private readonly struct Rational
        {
            public readonly int Num, Den;
            public static readonly Rational Zero = new(0, 1), One = new(1, 1);

            public Rational(int num, int den)
            {
                if (den < 0) { num = -num; den = -den; }
                int g = Gcd(Math.Abs(num), den);
                Num = g == 0 ? 0 : num / g;
                Den = g == 0 ? 1 : den / g;
            }

            private static int Gcd(int a, int b) => b == 0 ? a : Gcd(b, a % b);

            public static Rational operator +(Rational a, Rational b) => new(a.Num * b.Den + b.Num * a.Den, a.Den * b.Den);
            public static Rational operator *(Rational a, Rational b) => new(a.Num * b.Num, a.Den * b.Den);
            public static Rational operator *(Rational a, int b) => new(a.Num * b, a.Den);
        }

        #endregion
    }
}
