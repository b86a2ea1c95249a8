/*
 * Drives a keypad-style numeric editor: it keeps a text buffer, an SI prefix and a unit label, and
 * writes them into the controls in ControlList, looked up by ControlCommand. SetEditInfo loads a
 * starting value, range, decimal count and base unit. EnterCommand then sends each keypress to the
 * digit, point, sign, backspace, prefix, Max/Min or Clear handlers. The MaxValue, MinValue,
 * DecimalNumber, IsInteger, UseSI and AbsoluteMinValue setters each call GetUnitStr to decide
 * again which prefix buttons are enabled. GetValue parses the text and unit back to a double,
 * checks it against the range, and returns the result or an error message. The shared _FirstEnter
 * flag makes the first keystroke after a load, Max/Min or Clear replace the shown value instead of
 * appending to it.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GarviMex.UserControls
{
    /// <summary>
    /// Holds editing state for one value and mirrors each change to the bound controls. It does no
    /// input handling of its own; callers forward commands.
    /// </summary>
    internal class EditInfo
    {
        /// <summary>
        /// Value text that Esc restores, set only by SetEditInfo from the range-checked value
        /// rounded to the decimal count.
        /// </summary>
        private string _LastvalueStr;

        /// <summary>
        /// Base unit without any prefix. EnterUnit appends it after the chosen prefix, and parsing
        /// strips it.
        /// </summary>
        private string _LastunitStr;

        private string _Text;

        private string _UnitStr;

        /// <summary>
        /// Prefix characters in increasing order. Index 8 is the slot between milli and kilo, which
        /// GetUnitStr uses for buttons whose text is not a prefix.
        /// </summary>
        private string _SI = "yzafpnμmDkMGTPEZY";

        /// <summary>
        /// When true, the next digit, sign or point starts a new entry instead of appending to the
        /// displayed text.
        /// </summary>
        private bool _FirstEnter = false;

        private int _DecimalNumber = 2;

        private double _MaxValue = double.MaxValue;

        /// <summary>
        /// _IsMin and _IsMax record that the last command loaded the bound directly, so GetValue
        /// skips its range error. EnterCommand resets both before every command.
        /// </summary>
        private bool _IsMin = false;

        private bool _IsMax = false;

        private double _MinValue = double.MinValue;

        /// <summary>
        /// Optional smallest magnitude. When its magnitude is not larger than |MinValue|,
        /// GetUnitStr uses it for the lower exponent.
        /// </summary>
        private double? _AbsoluteMinValue = null;

        private bool _IsInteger = false;

        /// <summary>
        /// Every lookup uses First, so the list must contain Value, UnitLab, Sign, Point and Unit0
        /// through Unit9 entries, or the lookups throw InvalidOperationException.
        /// </summary>
        public List<KeyValuePair<Control, ControlCommand>> ControlList { get; private set; } = new List<KeyValuePair<Control, ControlCommand>>();

        /// <summary>
        /// The ten prefix buttons, treated as a group when enabling, disabling and matching
        /// prefixes.
        /// </summary>
        private List<ControlCommand> UnitCommands = new List<ControlCommand>(new[] { ControlCommand.Unit0, ControlCommand.Unit1, ControlCommand.Unit2, ControlCommand.Unit3, ControlCommand.Unit4, ControlCommand.Unit5, ControlCommand.Unit6, ControlCommand.Unit7, ControlCommand.Unit8, ControlCommand.Unit9 });

        private bool _UseSI = true;


        /// <summary>
        /// Copies the pairs, then labels the prefix buttons. This is why the Unit commands must
        /// already be in the list.
        /// </summary>
        public EditInfo(List<KeyValuePair<Control, ControlCommand>> list)
        {
            ControlList.AddRange(list);
            InitUnitButtonStr();
        }

        public delegate void OnSIUnitChanged(object sender, UnitEventArgs args);

        /// <summary>
        /// Raised on every SIUnit assignment, even when the prefix is unchanged.
        /// </summary>
        public event OnSIUnitChanged SIUnitChange;

        public delegate void OnReachDecimalNumber();

        /// <summary>
        /// Raised when a digit is refused because the fractional part already has DecimalNumber
        /// digits.
        /// </summary>
        public event OnReachDecimalNumber ReachDecimalNumber;

        private string _SIUnit;

        /// <summary>
        /// Setting the prefix finds the buttons showing the old and new prefixes so a listener can
        /// move the highlight.
        /// </summary>
        private string SIUnit
        {
            get => _SIUnit;
            set
            {
                // Matches only prefix buttons. A null or empty prefix matches the button whose
                // text is the "Wu" message label, which is the Unit5 button.
                Func<Control, string, bool> CompareUnitText = new Func<Control, string, bool>((Control ctl, string unitText) =>
                {
                    if (!UnitCommands.Contains(ControlList.First(pair => pair.Key == ctl).Value)) return false;
                    else if (unitText == null || unitText == "") return ctl.Text == LanguageManger.Instance.GetIDMessage("Wu", "text", "无");
                    else return ctl.Text == unitText;
                });

                // Must run before _SIUnit is overwritten. If no button matches, the default pair
                // gives a null control.
                var lastctl = ControlList.FirstOrDefault(pair => CompareUnitText(pair.Key, _SIUnit)).Key;
                var currentctl = ControlList.FirstOrDefault(pair => CompareUnitText(pair.Key, value)).Key;
                _SIUnit = value;
                SIUnitChange?.Invoke(this, new UnitEventArgs(lastctl, currentctl));
            }
        }
        /// <summary>
        /// The setter calls happen in sequence, so each GetUnitStr pass sees the range as updated
        /// so far. Example: value 2500 with unitstr "V" may produce unit "kV" and number "2.5",
        /// leaving SIUnit as "k".
        /// </summary>
        public void SetEditInfo(double value, int decimalNumber, string unitstr, double max, double min)
        {

            _LastvalueStr = Math.Round(Compare.CheckRange(value, max, min), decimalNumber).ToString();
            DecimalToString(value, out var unit, out var number, decimalNumber, unitstr);

            Text = number;
            MaxValue = max;
            MinValue = min;
            DecimalNumber = decimalNumber;

            _LastunitStr = unitstr;
            UnitStr = unit;
            _FirstEnter = true;
            // With no base unit, the whole unit string is the prefix. Otherwise the base unit is
            // removed to get it.
            if (string.IsNullOrEmpty(_LastunitStr))
                SIUnit = UnitStr;
            else
                SIUnit = UnitStr.Replace(_LastunitStr, "");


        }

        /// <summary>
        /// Unit2 to Unit4 get k, M and G, and Unit5 gets the no-prefix label. Unit1, Unit0, Unit9,
        /// Unit8, Unit7 and Unit6 get m, μ, n, p, f and a, the six sub-unit buttons that the
        /// DecimalNumber and UseSI setters disable.
        /// </summary>
        private void InitUnitButtonStr()
        {
            ControlList.First(x => x.Value == ControlCommand.Unit4).Key.Text = _SI[11].ToString();
            ControlList.First(x => x.Value == ControlCommand.Unit3).Key.Text = _SI[10].ToString();
            ControlList.First(x => x.Value == ControlCommand.Unit2).Key.Text = _SI[9].ToString();
            ControlList.First(x => x.Value == ControlCommand.Unit5).Key.Text = LanguageManger.Instance.GetIDMessage("Wu", "text", "无");
            ControlList.First(x => x.Value == ControlCommand.Unit1).Key.Text = _SI[7].ToString();
            ControlList.First(x => x.Value == ControlCommand.Unit0).Key.Text = _SI[6].ToString();
            ControlList.First(x => x.Value == ControlCommand.Unit9).Key.Text = _SI[5].ToString();
            ControlList.First(x => x.Value == ControlCommand.Unit8).Key.Text = _SI[4].ToString();
            ControlList.First(x => x.Value == ControlCommand.Unit7).Key.Text = _SI[3].ToString();
            ControlList.First(x => x.Value == ControlCommand.Unit6).Key.Text = _SI[2].ToString();
        }


        /// <summary>
        /// Every write also updates the Value control, so the display always matches the buffer.
        /// </summary>
        public string Text
        {
            get => _Text;
            set
            {
                _Text = value;

                ControlList.First(x => x.Value == ControlCommand.Value).Key.Text = value;
            }
        }

        public bool IsInteger
        {
            get => _IsInteger;
            set
            {
                _IsInteger = value;
                GetUnitStr(MaxValue, MinValue, DecimalNumber, AbsoluteMinValue);
            }
        }

        public bool UseSI
        {
            get => _UseSI;
            set
            {
                _UseSI = value;
                // Disables the six sub-unit buttons. GetUnitStr then disables all ten prefix
                // buttons through its non-SI branch.
                if (!value)
                {
                    var commands = new[] { ControlCommand.Unit1, ControlCommand.Unit8, ControlCommand.Unit6, ControlCommand.Unit7, ControlCommand.Unit0, ControlCommand.Unit9 };
                    ControlList.Where(x => commands.Contains(x.Value)).ToList().ForEach(x =>
                    {
                        x.Key.Enabled = false;
                    });

                }
                GetUnitStr(MaxValue, MinValue, DecimalNumber, AbsoluteMinValue);
            }
        }

        public double MaxValue
        {
            get => _MaxValue;
            set
            {
                _MaxValue = value;
                GetUnitStr(value, MinValue, DecimalNumber, AbsoluteMinValue);
            }
        }

        /// <summary>
        /// Turns the range into exponent bounds rounded down to multiples of 3. Example: max 5000
        /// gives floor(3.70/3)*3 = 3, and min 0.002 gives floor(-2.70/3)*3 = -3. A zero bound gives
        /// Log10(0), which is negative infinity, so that side has no limit.
        /// </summary>
        private void GetUnitStr(double max, double min, int decimalNumber, double? absmin)
        {
            double upperlength = Math.Floor(Math.Log10(Math.Abs(max)) / 3) * 3;
            // AbsoluteMinValue replaces min here only when its magnitude does not exceed |min|.
            double downlength = absmin.HasValue && Math.Abs(absmin.Value) <= Math.Abs(min) ? Math.Floor(Math.Log10(Math.Abs(absmin.Value)) / 3) * 3 : Math.Floor(Math.Log10(Math.Abs(min)) / 3) * 3;

            if (UseSI)
            {
                ControlList.Where(x => UnitCommands.Contains(x.Value)).ToList().ForEach(x =>
                {
                    // Buttons whose text is not a prefix, such as the no-prefix one, are treated
                    // as index 8. The log10 of the prefix's value, truncated to an int, becomes
                    // the button's exponent.
                    var index = _SI.IndexOf(x.Key.Text);
                    if (index == -1) index = 8;
                    var value = (int)(Math.Log10(SIHelper.SIChangeToValue("1" + _SI[index], "", 1000)));

                    int thisValue = value;
                    // Sub-unit prefixes stay disabled when no decimals are allowed.
                    if (decimalNumber <= 0 && thisValue < 0)
                    {
                        x.Key.Enabled = false;
                        return;
                    }
                    // The range is entirely positive, so exponents from downlength to upperlength
                    // are enabled. With 0.002 to 5000 that is -3 to 3: m, no prefix and k.
                    if (min > 0)
                    {
                        if (thisValue >= downlength && thisValue <= upperlength)
                            x.Key.Enabled = true;
                        else
                            x.Key.Enabled = false;
                    }
                    else if (max < 0)
                    {
                        // The range is entirely negative, so |max| is the smaller magnitude and
                        // the two bounds swap roles.
                        if (thisValue >= upperlength && thisValue <= downlength)
                            x.Key.Enabled = true;
                        else
                            x.Key.Enabled = false;
                    }
                    else
                    {
                        // The range spans zero, so only exponents above the larger bound are
                        // disabled.
                        if (thisValue <= Math.Max(downlength, upperlength))
                        {
                            // With AbsoluteMinValue set, exponents at or below the smaller bound
                            // are disabled. Other buttons keep their current Enabled state.
                            if (absmin.HasValue)
                            {
                                if (thisValue <= Math.Min(downlength, upperlength))
                                    x.Key.Enabled = false;
                            }
                            else
                            {
                                x.Key.Enabled = true;
                            }
                        }
                        else
                        {
                            x.Key.Enabled = false;
                        }
                    }
                });
            }
            else
            {
                ControlList.Where(x => UnitCommands.Contains(x.Value)).ToList().ForEach(x =>
                x.Key.Enabled = false);
            }
            // Runs regardless of UseSI. Integer values with a zero minimum allow only k and larger
            // prefixes. The no-prefix button's text is not in _SI, so its index of -1 also
            // disables it.
            if (IsInteger && min == 0)
            {
                ControlList.Where(x => UnitCommands.Contains(x.Value)).ToList().ForEach(x =>
                {
                    if (_SI.IndexOf(x.Key.Text) <= 8)
                    {
                        x.Key.Enabled = false;
                    }
                    else
                    {
                        x.Key.Enabled = true;
                    }
                });
            }
            return;
        }
        public double MinValue
        {
            get => _MinValue;
            set
            {
                _MinValue = value;
                // The sign key is usable only when negative values are allowed.
                ControlList.First(x => x.Value == ControlCommand.Sign).Key.Enabled = value < 0;
                GetUnitStr(MaxValue, value, DecimalNumber, AbsoluteMinValue);
            }
        }

        public double? AbsoluteMinValue
        {
            get => _AbsoluteMinValue;
            set
            {
                _AbsoluteMinValue = value;
                GetUnitStr(MaxValue, MinValue, DecimalNumber, value);
            }
        }
        public int DecimalNumber
        {
            get => _DecimalNumber;
            set
            {
                _DecimalNumber = value;

                var commands = new[] { ControlCommand.Unit1, ControlCommand.Unit8, ControlCommand.Unit6, ControlCommand.Unit7, ControlCommand.Unit0, ControlCommand.Unit9 };
                ControlList.Where(x => commands.Contains(x.Value)).ToList().ForEach(x =>
                {
                    // Sub-unit prefixes need SI mode and at least one decimal. GetUnitStr then
                    // narrows the choice by range.
                    x.Key.Enabled = UseSI ? (DecimalNumber > 0) : false;
                });

                // The point key is enabled only when decimals are allowed.
                ControlList.First(x => x.Value == ControlCommand.Point).Key.Enabled = value > 0;
                GetUnitStr(MaxValue, MinValue, value, AbsoluteMinValue);
            }
        }

        public string UnitStr
        {
            get => _UnitStr;
            set
            {
                _UnitStr = value;
                // Keeps the unit label control in step with the stored unit string.
                ControlList.First(x => x.Value == ControlCommand.UnitLab).Key.Text = value;
            }
        }

        /// <summary>
        /// Empties the entry, resets the label to the bare base unit and selects no prefix.
        /// _FirstEnter is set so the next key starts fresh.
        /// </summary>
        public void Clear()
        {
            _FirstEnter = true;
            Text = "";
            UnitStr = _LastunitStr;
            SIUnit = "";
        }


        /// <summary>
        /// The Max/Min flags are cleared first, so only a value loaded directly by Max or Min skips
        /// the range check. Prefix keys are ignored when SI is off.
        /// </summary>
        public void EnterCommand(ControlCommand command)
        {
            _IsMax = false;
            _IsMin = false;
            switch (command)
            {
                case ControlCommand.Zero:
                    EnterValue(0);
                    break;
                case ControlCommand.One:
                    EnterValue(1);
                    break;
                case ControlCommand.Two:
                    EnterValue(2);
                    break;
                case ControlCommand.Three:
                    EnterValue(3);
                    break;
                case ControlCommand.Four:
                    EnterValue(4);
                    break;
                case ControlCommand.Five:
                    EnterValue(5);
                    break;
                case ControlCommand.Six:
                    EnterValue(6);
                    break;
                case ControlCommand.Seven:
                    EnterValue(7);
                    break;
                case ControlCommand.Eight:
                    EnterValue(8);
                    break;
                case ControlCommand.Nine:
                    EnterValue(9);
                    break;
                case ControlCommand.Point:
                    EnterPoint();
                    break;
                case ControlCommand.Clear:
                    Clear();
                    break;
                case ControlCommand.Max:
                    EnterMax();
                    _IsMax = true;
                    break;
                case ControlCommand.Min:
                    EnterMin();
                    _IsMin = true;
                    break;
                case ControlCommand.Bs:
                    BackSpace();
                    break;
                case ControlCommand.Sign:
                    EnterSign();
                    break;
                case ControlCommand.Unit3:
                case ControlCommand.Unit4:
                case ControlCommand.Unit5:
                case ControlCommand.Unit6:
                case ControlCommand.Unit7:
                case ControlCommand.Unit8:
                case ControlCommand.Unit9:
                case ControlCommand.Unit0:
                case ControlCommand.Unit1:
                case ControlCommand.Unit2:
                    if (UseSI)
                        EnterUnit(ControlList.First(x => x.Value == command).Key.Text);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the formatted maximum. With no base unit, the method returns before updating
        /// SIUnit.
        /// </summary>
        public void EnterMax()
        {
            _FirstEnter = true;

            DecimalToString(MaxValue, out var unit, out var number, DecimalNumber, _LastunitStr);

            Text = number;
            UnitStr = unit;
            if (string.IsNullOrEmpty(_LastunitStr))
                return;
            SIUnit = UnitStr.Replace(_LastunitStr, "");
        }

        /// <summary>
        /// Loads the formatted minimum, following the same steps as EnterMax.
        /// </summary>
        public void EnterMin()
        {
            _FirstEnter = true;

            DecimalToString(MinValue, out var unit, out var number, DecimalNumber, _LastunitStr);

            Text = number;
            UnitStr = unit;
            if (string.IsNullOrEmpty(_LastunitStr))
                return;
            SIUnit = UnitStr.Replace(_LastunitStr, "");
        }

        /// <summary>
        /// In SI mode, SIHelper chooses the prefix. Otherwise the unit is the base unit and the
        /// number is rounded, e.g. 3.14159 with 2 decimals gives "3.14".
        /// </summary>
        private string DecimalToString(double val, out string unitstr, out string numberstr, int decimalNumber, string lastunitstr)
        {
            if (UseSI)
            {
                return SIHelper.ValueChangeToSI(val, out unitstr, out numberstr, decimalNumber, lastunitstr, false);
            }
            else
            {
                unitstr = lastunitstr;
                numberstr = Math.Round(val, decimalNumber).ToString();

                return numberstr + unitstr;
            }
        }
        /// <summary>
        /// Clears _FirstEnter so digits typed before choosing a prefix are kept and later digits
        /// append.
        /// </summary>
        public void EnterUnit(string unit)
        {
            _FirstEnter = false;

            if (string.IsNullOrEmpty(unit) || unit == "D")
            {
                SIUnit = "";
            }
            // Button text that is not one of the _SI prefixes, such as the no-prefix label, falls
            // back to the bare base unit.
            if (!_SI.Contains(unit, StringComparison.CurrentCulture))
            {
                SIUnit = "";
                UnitStr = _LastunitStr;
            }
            else
            {
                SIUnit = unit;
                UnitStr = SIUnit + _LastunitStr;
            }
        }
        public void EnterValue(int number)
        {
            // Digits outside 0 to 10 are ignored.
            if (number > 10 || number < 0) return;

            // The first key after a load replaces the value and drops any prefix.
            if (_FirstEnter)
            {
                Text = "";

                UnitStr = _LastunitStr;

                SIUnit = "";

                Text += number.ToString();
            }
            else if (!string.IsNullOrEmpty(Text) && Text.Contains("."))
            {
                string[] sps = Text.Split(".");

                // Example: with DecimalNumber 2, the text "1.25" refuses another digit. The
                // integer part has no length limit.
                if (sps.Length >= 2 && sps[1].Length >= DecimalNumber)
                {
                    ReachDecimalNumber?.Invoke();
                }
                else
                {
                    Text += number.ToString();
                }
            }
            else
            {
                Text += number.ToString();
            }
            _FirstEnter = false;
        }
        public void EnterPoint()
        {
            // No point is possible with zero decimals.
            if (DecimalNumber == 0) return;

            if (_FirstEnter || string.IsNullOrEmpty(Text))
            {
                Text = "0";

                UnitStr = _LastunitStr;

                SIUnit = "";
            }
            // A lone "-" becomes "-0" so the point follows a digit.
            if (Text.Trim() == "-") Text += "0";

            _FirstEnter = false;
            // A second point is never added.
            if (!Text.Contains(".", StringComparison.CurrentCulture))
            {
                Text += ".";
            }
        }

        public void BackSpace()
        {
            if (string.IsNullOrEmpty(Text)) return;

            // Right after a load, backspace clears the whole value instead of one character.
            if (_FirstEnter)
                Text = "";
            else
                Text = Text[..(Text.Length - 1)];
            _FirstEnter = false;
        }

        public void Esc()
        {
            // Restores the value stored by SetEditInfo as plain digits, so the prefix is cleared
            // and only the base unit is shown.
            Text = _LastvalueStr;
            UnitStr = _LastunitStr;
            SIUnit = "";

            _FirstEnter = true;
        }

        public void EnterSign()
        {
            // On first entry the sign starts a new value, so the result is "-".
            if (_FirstEnter)
                Text = "";

            _FirstEnter = false;

            // Toggles the leading minus. TrimStart removes every leading '-'.
            if (string.IsNullOrEmpty(Text))
                Text = "-";
            else if (Text.StartsWith("-"))
                Text = Text.TrimStart('-');
            else
                Text = "-" + Text;
        }
        /// <summary>
        /// Returns 0 with error set when the text is empty, cannot be parsed, or lies outside the
        /// range.
        /// </summary>
        public double GetValue(out bool error, out string msg)
        {
            error = true;

            msg = "";

            double val = 0;

            if (string.IsNullOrEmpty(Text))
            {
                error = true;
                msg = LanguageManger.Instance.GetIDMessage("BuNengWeiKong_", "text", "不能为空!");
                return val;
            }
            // A trailing point is removed from Text itself, which also updates the display.
            if (Text.EndsWith("."))
                Text = Text.TrimEnd('.');
            // A NaN from StringToDecimal is reported as a format error.
            if (!double.IsNaN(val = StringToDecimal(Text + UnitStr, _LastunitStr)))
            {
                //处理致使结果错误的舍入问题

                if (UseSI)
                {
                    // Reformats to DecimalNumber digits and parses again, so the value matches the
                    // precision the user sees.
                    val = StringToDecimal(SIHelper.ValueChangeToSI(val, DecimalNumber, _LastunitStr, 1000, true), _LastunitStr);
                }



                // The 1e-15 tolerance absorbs tiny floating differences. Values loaded by the Max
                // or Min key are never rejected.
                error = (val - MaxValue >= 1e-15 || MinValue - val >= 1e-15) && !_IsMax && !_IsMin;

                if (error)//最后的精度调整
                {

                    // A value whose formatted unit and digits equal those of a formatted bound is
                    // accepted, even if the raw double lies just outside the range.
                    DecimalToString(MaxValue, out var unitMax, out var numberMax, DecimalNumber, _LastunitStr);
                    DecimalToString(MinValue, out var unitMin, out var numberMin, DecimalNumber, _LastunitStr);
                    DecimalToString(val, out var curunitstr, out var curnumberstr, DecimalNumber, _LastunitStr);

                    if (string.Equals(curunitstr, unitMax) && curnumberstr.Equals(numberMax))
                    {
                        error = false;
                    }
                    else if (string.Equals(curunitstr, unitMin) && curnumberstr.Equals(numberMin))
                    {
                        error = false;
                    }
                }
                if (error)
                {
                    // The message shows the range as min~max, formatted the same way as the input.
                    msg = LanguageManger.Instance.GetIDMessage("YouXiaoFanWei_", "text", "有效范围:") +
                        (UseSI ? SIHelper.ValueChangeToSI(MinValue, DecimalNumber, _LastunitStr, 1000, true) : Math.Round(MinValue, DecimalNumber).ToString() + _LastunitStr)
                        + "~" + (UseSI ? SIHelper.ValueChangeToSI(MaxValue, DecimalNumber, _LastunitStr, 1000, true) : Math.Round(MaxValue, DecimalNumber).ToString() + _LastunitStr);
                    val = 0;
                    return val;
                }
                else
                {
                    error = false;
                    // Clamp pulls accepted near-bound values onto the bound. Math.Clamp throws if
                    // MinValue exceeds MaxValue.
                    val = Math.Clamp(val, MinValue, MaxValue);
                    return val;
                }
            }
            else
            {
                error = true;
                msg = LanguageManger.Instance.GetIDMessage("GeShiCuoWu_", "text", "格式错误!");
                val = 0;
                return val;
            }
        }

        /// <summary>
        /// Outside SI mode, every occurrence of the base unit is removed before double.TryParse.
        /// Example: "12.5V" with "V" gives 12.5.
        /// </summary>
        private double StringToDecimal(string str, string uintStr)
        {
            if (UseSI)
            {
                return SIHelper.SIChangeToValue(str, uintStr, 1000);
            }
            else
            {
                if (double.TryParse(string.IsNullOrEmpty(uintStr) ? str : (str.Replace(uintStr, "")), out double val))
                    return val;
                return double.NaN;
            }
        }

    }
    /// <summary>
    /// Carries the prefix buttons before and after a prefix change. Either one is null when no
    /// button matched.
    /// </summary>
    class UnitEventArgs : EventArgs
    {
        public Control previousUnitCtl;

        public Control currentUnitCtl;

        public UnitEventArgs(Control pUnitCtl, Control cUnitCtl)
        {
            previousUnitCtl = pUnitCtl;
            currentUnitCtl = cUnitCtl;
        }
    }


}
