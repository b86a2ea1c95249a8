/*
 * Converts doubles to fixed-shape scientific-notation strings and parses several scientific
 * formats into decimal. ToScientNum scales the absolute value into the range [1,10) while counting
 * powers of ten. It then joins a mantissa from ReturnBef and a signed, zero-padded exponent from
 * ReturnAft. ChkScientNum first tries plain decimal parsing, then sends "a*10^n", "*", "^" or
 * "e/E" text to the matching helper.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GarviMex.SCPIManager
{
    internal static class ScientificNotation
    {
        /// <summary>
        /// 返回科学技术法的前部分：a*10^3
        /// </summary>
        /// <param name="bef">a</param>
        /// <returns></returns>
        public static string ReturnBef(double bef)
        {
            if (bef.ToString() == null)
            {
                return "000";
            }
            else
            {

                // The value is formatted with the current culture, but index 1 (the decimal
                // separator) is never copied, so the output always uses ".".
                char[] befchars = bef.ToString().ToCharArray();
                // Inputs here are meant to lie in [1,10), so index 0 is the single integer digit.
                switch (befchars.Length)
                {
                    case 1:
                    case 2:
                        // A whole number such as 7 prints as "7.000".
                        return befchars[0] + "." + "000";
                    case 3:
                        return befchars[0].ToString() + "." + befchars[2].ToString() + "00";

                    case 4:
                        return befchars[0].ToString() + "." + befchars[2].ToString() + befchars[3].ToString() + "0";

                    default:
                        // Digits after the third decimal are dropped without rounding, so 1.2345
                        // gives "1.234".
                        return befchars[0].ToString() + "." + befchars[2].ToString() + befchars[3].ToString() + befchars[4].ToString();

                }
            }
        }

        public static string ReturnBef(double bef, int afterDotCount)
        {
            if (bef.ToString() == null)
            {
                return "000";
            }
            else
            {
                string template = "0000000000000";
                // Invariant culture makes "." the separator, which the IndexOf calls below depend
                // on.
                string digit = bef.ToString(System.Globalization.CultureInfo.InvariantCulture);
                if (digit.Length <= 2)
                {
                    return $"{digit[0].ToString()}.{template.Substring(0, afterDotCount)}";
                }
                else
                {
                    //小数点最大有效位数
                    var acturalCount = digit.Length - 1 - digit.IndexOf(".");
                    // afterDotCount is a minimum, not a cap. For 1.2345 with afterDotCount 3, all
                    // four decimals stay and no zeros are added.
                    afterDotCount = afterDotCount > acturalCount ? afterDotCount : acturalCount;
                    // For 2.5 with afterDotCount 3 the result is "2.5" plus "00", giving "2.500".
                    // The padding comes from the 13-character template, so at most 13 zeros can be
                    // added.
                    return $"{digit[0].ToString()}.{digit.Substring(digit.IndexOf(".") + 1, acturalCount)}{template.Substring(0, afterDotCount - acturalCount)}";
                }
            }
        }

        /// <summary>
        /// 返回科学技术法的后部分：a*10^3
        /// </summary>
        /// <param name="aft"></param>
        /// <returns></returns>
        public static string ReturnAft(int aft)
        {
            if (aft.ToString() == null)
            {
                return "+000";
            }
            else
            {

                string num;
                // The sign is handled separately so the padding applies to the digits only.
                char[] aftchars = Math.Abs(aft).ToString().ToCharArray();
                switch (aftchars.Length)
                {
                    case 1:
                        num = "00" + aftchars[0].ToString();
                        break;
                    case 2:
                        num = "0" + aftchars[0].ToString() + aftchars[1].ToString();
                        break;

                    case 3:
                        num = aftchars[0].ToString() + aftchars[1].ToString() + aftchars[2].ToString();
                        break;
                    default:
                        // Exponents with four or more digits keep their full width, so 1234 gives
                        // "+1234".
                        num = Math.Abs(aft).ToString();
                        break;

                }
                // Zero counts as positive: 3 gives "+003" and -12 gives "-012".
                return (aft >= 0 ? "+" : "-") + num;
            }

        }
        /// <summary>
        /// Normalizes the absolute value into [1,10) by repeated *10 or /10 and counts the steps.
        /// Zero skips the loop and gives "0.000e+000". Repeated floating-point steps can leave tiny
        /// errors that ReturnBef then cuts off. Infinity is returned as its plain text.
        /// </summary>
        public static string ToScientNum(double num)
        {
            if (double.IsInfinity(num)) return num.ToString();
            // For example, -0.00123 is multiplied by 10 three times, giving about 1.23 with p1 =
            // -3, so the result is "-1.230e-003".
            double v1 = Math.Abs(num);
            int p1 = 0;
            //使底数大于等于1且小于10
            while (v1 >= 10 || (v1 < 1 && v1 != 0))
            {
                if (v1 >= 10)
                {
                    v1 = v1 / 10;
                    p1++;
                }
                else
                {
                    v1 = v1 * 10;
                    p1--;
                }
            }
            // This overload uses a lowercase "e" and always four mantissa decimals.
            return (num >= 0 ? "" : "-") + ReturnBef(v1) + "e" + ReturnAft(p1);
        }


        public static string ToShortScientNum(double num)
        {
            // Formatting uses the current culture, so the decimal separator can differ by locale.
            // For example, 1234.5 gives "1.23450E+003".
            return num.ToString("0.00000E+000");
        }
        public static string ToLongScientNum(double num)
        {
            return num.ToString("0.0000000000000E+000");
        }
        /// <summary>
        /// Uses the same scaling as the overload above, but the mantissa keeps every decimal digit
        /// and is padded to at least afterDotCount decimals, with an uppercase "E".
        /// </summary>
        public static string ToScientNum(double num, int afterDotCount)
        {
            if (double.IsInfinity(num)) return num.ToString();
            double v1 = Math.Abs(num);
            int p1 = 0;
            //使底数大于等于1且小于10
            while (v1 >= 10 || (v1 < 1 && v1 != 0))
            {
                if (v1 >= 10)
                {
                    v1 = v1 / 10;
                    p1++;
                }
                else
                {
                    v1 = v1 * 10;
                    p1--;
                }
            }
            return (num >= 0 ? "" : "-") + ReturnBef(v1, afterDotCount) + "E" + ReturnAft(p1);
        }

        /// <summary>
        /// 检查科学计数字符是否合法
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private static bool ChkScientNum(string num, ref decimal completeNum)
        {
            //尝试一般数字的情况
            if (decimal.TryParse(num, out completeNum))
            {
                // Plain numbers are parsed with the current culture before any scientific form is
                // tried.
                return true;
            }
            //是否包含 *
            bool case1 = num.Contains("*");
            //是否包含^
            bool case2 = num.Contains("^");
            //是否包含e或E
            bool case3 = (num.Contains("e") || num.Contains("E"));

            // When text has both "*" and "^" but fails the "*10^n" checks below, it falls through
            // to false and the other parsers are not tried.
            if (case1 && case2)
            {
                //检查合法性
                int k1 = num.IndexOf("*");
                int k2 = num.IndexOf("^");
                // A gap of exactly 3 between "*" and "^" means exactly two characters sit between
                // them, which must then be "10".
                if (k2 - k1 == 3)	//*10^
                {
                    string s1 = num.Substring(0, k1);
                    string s2 = num.Substring(k1 + 1, k2 - k1 - 1);
                    string s3 = num.Substring(k2 + 1, num.Length - k2 - 1);
                    Regex regBase = new Regex(@"^(\-|\+)?\d+(\.\d+)?$");	//沿袭之前的写法，检查一般数值格式（包含正负小数）
                    Regex regNum = new Regex(@"^-[1-9]\d*$|^[1-9]\d*$");	//检查整数格式（包含正负数）
                    // The exponent regex rejects 0 and leading zeros, so "5*10^0" is not accepted.
                    if (regBase.IsMatch(s1) && s2 == "10" && regNum.IsMatch(s3))
                    {
                        decimal tn = 0;
                        decimal.TryParse(s1, out tn);
                        decimal dgreeN = 0;
                        decimal.TryParse(s3, out dgreeN);
                        decimal mod = 10;
                        // For "2*10^3", mod goes from 10 to 1000 in two steps and the result is
                        // 2000. For "2*10^-2", 10 is divided three times to give 0.01.
                        if (dgreeN > 0)
                        {
                            for (int i = 0; i < dgreeN - 1; i++)
                                mod *= 10;
                        }
                        else
                        {
                            for (int i = 0; i < Math.Abs(dgreeN) + 1; i++)
                                mod /= 10;
                        }
                        completeNum = tn * mod;
                        return true;

                    }

                }
            }
            else if (case1)
            {
                // For "2*3*4" each part is parsed and multiplied, giving 24.
                return MultiplyNumToD(num, ref completeNum);
            }
            else if (case2)
            {
                return DegreeNumToD(num, ref completeNum);

            }

            else if (case3)
            {
                return ChangeNumToD(num, ref completeNum);
            }

            return false;
        }
        /// <summary>
        /// 乘方格式的科学计数字符串转decimal。eg. 3^2(即3*3)
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        private static bool DegreeNumToD(string strData, ref decimal num)
        {
            if (strData.Contains("^"))
            {
                List<string> strs = new List<string>(strData.Split('^'));
                decimal bef = 0;
                decimal aft = 0;
                // Exactly one "^" is allowed, and the exponent must be a whole number: "2^1.5" is
                // rejected.
                if (strs.Count != 2 || !decimal.TryParse(strs[0], out bef) || !decimal.TryParse(strs[1], out aft) || aft != decimal.Truncate(aft))
                {
                    return false;
                }
                // Starting from 1 makes an exponent of 0 give 1.
                num = 1;
                try
                {
                    for (int i = 0; i < Math.Abs(aft); i++)
                    {
                        // A negative exponent divides instead: "2^-2" gives 1/2/2 = 0.25.
                        num = aft > 0 ? num * bef : num / bef;
                    }
                }
                catch (ArithmeticException)
                {
                    // Division by zero, as in "0^-1", and decimal overflow are both
                    // ArithmeticExceptions, so either gives false.
                    return false;
                }
                return true;
            }
            return false;
        }

        private static bool MultiplyNumToD(string strData, ref decimal num)
        {
            if (strData.Contains("*"))
            {
                List<string> strs = new List<string>(strData.Split('*'));
                // Any empty or non-numeric part, as in "2**3", makes the parse fail.
                if (!decimal.TryParse(strs[0], out num))
                {
                    return false;
                }
                for (int i = 1; i < strs.Count; i++)
                {
                    decimal tb = 0;
                    if (!decimal.TryParse(strs[i], out tb))
                    {
                        return false;
                    }
                    num *= tb;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 科学计数字符串转decimal。
        /// 关于科学计数（Scientific Notation）：见https://zh.wikipedia.org/wiki/%E7%A7%91%E5%AD%B8%E8%A8%88%E6%95%B8%E6%B3%95
        /// </summary>
        /// <param name="strData">科学计数字符串，eg. 3.0E+1</param>
        /// <param name="num">转换成decimal后的值</param>
        /// <returns></returns>
        private static bool ChangeNumToD(string strData, ref decimal num)
        {
            // Either an uppercase "E" or a lowercase "e" is accepted. Bad text or overflow gives
            // false.
            if (strData.Contains("E") || strData.Contains("e"))
            {
                return decimal.TryParse(strData.ToString(), System.Globalization.NumberStyles.Float, null, out num);
            }
            return false;
        }
    }
}
