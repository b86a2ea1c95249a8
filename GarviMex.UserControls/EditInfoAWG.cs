/*
 * Backs an on-screen keypad for entering a value in Vpp, Vrms or dBm, keeping the typed text, its
 * unit and the unit buttons' labels and enabled state in the controls held in ControlList. A
 * caller first calls SetEditInfo to load the current value, decimal count and per-unit limits. Key
 * presses then go through EnterCommand, which dispatches to the digit, point, sign, backspace,
 * max/min, clear and unit handlers that edit Text and UnitStr. These handlers share the
 * _FirstEnter flag, which makes the first key after a load, reset or Max/Min replace the shown
 * text instead of extending it. GetValue then parses Text plus UnitStr, rounds it, picks the
 * limits for the current unit and returns a clamped value with an error flag and a localized
 * message.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common;
using GarviMex.Controls.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GarviMex.UserControls
{
    /// <summary>
    /// Holds no controls of its own; every visible effect is a write to Text or Enabled of a
    /// control looked up in ControlList by its command.
    /// </summary>
    class EditInfoAWG
    {

        /// <summary>
        /// Value text saved by SetEditInfo, rounded to the decimal count; Esc puts it back into
        /// Text.
        /// </summary>
        string _LastvalueStr = null;
        /// <summary>
        /// Base unit without SI prefix, such as "Vpp", "Vrms" or "dBm". It selects the limits that
        /// EnterMax, EnterMin and GetValue's display check use, and is stripped from UnitStr to get
        /// the prefix given to SIUnit. EnterUnit replaces it with the Unit mapped from the pressed
        /// button.
        /// </summary>
        string _LastunitStr = null;

        /// <summary>
        /// Keypad controls paired with the command each one sends. Lookups use First, so the list
        /// must hold a pair for every command used here (Value, UnitLab, Sign, Point and
        /// Unit0–Unit9) or InvalidOperationException is thrown; with duplicates only the first pair
        /// is used.
        /// </summary>
        public List<KeyValuePair<Control, ControlCommand>> ControlList { get; private set; } = new List<KeyValuePair<Control, ControlCommand>>();

        public EditInfoAWG(List<KeyValuePair<Control, ControlCommand>> list)
        {
            // Button texts are written right after copying, so construction fails if any unit
            // command is missing from list.
            this.ControlList.AddRange(list);
            InitUnitButtonStr();
        }
        string _SIUnit = null;
        /// <summary>
        /// Setting this finds the unit button whose text matches the old value and the one matching
        /// the new value, then raises SIUnitChange with those two controls; either is null when no
        /// button text matches.
        /// </summary>
        string SIUnit
        {
            get { return _SIUnit; }
            set
            {

                Func<Control, string, bool> CompareUnitText = new Func<Control, string, bool>((ctl, unitText) =>
                {
                    // Only Unit0–Unit9 buttons can match; a null or empty unit matches the button
                    // showing the localized "Wu" text, which InitUnitButtonStr puts on Unit5.
                    if (!UnitCommands.Contains(ControlList.First(pair => pair.Key == ctl).Value)) return false;
                    if (unitText == null || unitText == "") return ctl.Text == LanguageManger.Instance.GetIDMessage("Wu", "text", "无");
                    return ctl.Text == unitText;
                });

                // The old control must be found before _SIUnit is overwritten; FirstOrDefault on
                // KeyValuePair yields a default pair when nothing matches, so Key is then null.
                var oldpair = ControlList.FirstOrDefault(pair => CompareUnitText.Invoke(pair.Key, _SIUnit)).Key;
                var newpair = ControlList.FirstOrDefault(pair => CompareUnitText.Invoke(pair.Key, value)).Key;
                _SIUnit = value;

                SIUnitChange?.Invoke(this, new UnitAwgEventArgs(oldpair, newpair));
            }
        }
        private string _SI = "yzafpnμmDkMGTPEZY";
        /// <summary>
        /// When true, the next digit, sign or backspace replaces the shown text instead of editing
        /// it; SetEditInfo, Clear, EnterMax, EnterMin and Esc set it.
        /// </summary>
        private bool _FirstEnter = false;
        private int _DecimalNumber = 2;
        private double _MaxValue = double.MaxValue;
        /// <summary>
        /// _IsMax and _IsMin record whether the latest command was Max or Min, which lets GetValue
        /// skip its range error.
        /// </summary>
        private bool _IsMin = false;
        private bool _IsMax = false;
        private double _MinValue = double.MinValue;
        private double? _AbsoluteMinValue = null;
        private bool _IsInteger = false;
        /// <summary>
        /// The ten unit button commands; only controls paired with one of these can match a unit
        /// text in SIUnit.
        /// </summary>
        List<ControlCommand> UnitCommands = new List<ControlCommand>() { ControlCommand.Unit4, ControlCommand.Unit3, ControlCommand.Unit2, ControlCommand.Unit5, ControlCommand.Unit1, ControlCommand.Unit0, ControlCommand.Unit9, ControlCommand.Unit8, ControlCommand.Unit7, ControlCommand.Unit6 };

        private bool _UseSI = true;
        /// <summary>
        /// Limits per unit family in base units; GetValue scales the Vpp and Vrms pairs by 1000 for
        /// milli units.
        /// </summary>
        double _MaxVpp = 0;
        double _MinVpp = 0;
        double _MaxVrms = 0;
        double _MinVrms = 0;
        double _MaxdBm = 0;
        double _MindBm = 0;

        /// <summary>
        /// Raised on every SIUnit write with the old and new matching unit buttons.
        /// </summary>
        public delegate void OnSIUnitChanged(object sender, UnitAwgEventArgs args);
        public event OnSIUnitChanged SIUnitChange;
        /// <summary>
        /// Raised by EnterValue when the fraction already has DecimalNumber digits and a further
        /// digit is refused.
        /// </summary>
        public delegate void OnReachDecimalNumber();
        public event OnReachDecimalNumber ReachDecimalNumber;

        private void InitUnitButtonStr()
        {
            // Unit9–Unit6 get arrow texts that are replaced by empty strings below, so they end up
            // blank; Unit5 shows the localized "Wu" text that an empty SIUnit matches, and
            // Unit4–Unit0 carry the unit names that EnterUnit receives.
            ControlList.First(x => x.Value == ControlCommand.Unit9).Key.Text = "↑";
            ControlList.First(x => x.Value == ControlCommand.Unit8).Key.Text = "↓";
            ControlList.First(x => x.Value == ControlCommand.Unit7).Key.Text = "←";
            ControlList.First(x => x.Value == ControlCommand.Unit6).Key.Text = "→";
            ControlList.First(x => x.Value == ControlCommand.Unit5).Key.Text = LanguageManger.Instance.GetIDMessage("Wu", "text", "无");
            ControlList.First(x => x.Value == ControlCommand.Unit9).Key.Text = "";
            ControlList.First(x => x.Value == ControlCommand.Unit8).Key.Text = "";
            ControlList.First(x => x.Value == ControlCommand.Unit7).Key.Text = "";
            ControlList.First(x => x.Value == ControlCommand.Unit6).Key.Text = "";
            ControlList.First(x => x.Value == ControlCommand.Unit4).Key.Text = "mVpp";
            ControlList.First(x => x.Value == ControlCommand.Unit3).Key.Text = "Vpp";
            ControlList.First(x => x.Value == ControlCommand.Unit2).Key.Text = "Vrms";
            ControlList.First(x => x.Value == ControlCommand.Unit1).Key.Text = "mVrms";
            ControlList.First(x => x.Value == ControlCommand.Unit0).Key.Text = "dBm";
        }

        /// <summary>
        /// max and min become the Vpp limits, with the Vrms and dBm pairs passed separately;
        /// unitstr is the base unit and becomes _LastunitStr. _FirstEnter is set so the first key
        /// replaces the loaded text.
        /// </summary>
        public void SetEditInfo(double value, int decimalNumber, string unitstr, double max, double min, double maxVrms, double minVrms, double maxdBm, double mindBm)
        {
            // 保存是最大值的值作为Last值，用于Esc快速还原
            _LastvalueStr = Math.Round(Compare.CheckRange(value, max, min), decimalNumber).ToString();
            // With UseSI the formatted unit may carry a prefix; without SI, unitStr equals the
            // passed base unit.
            DecimalToString(value, out string unitStr, out string numberStr, decimalNumber, unitstr);
            Text = numberStr;
            MaxVpp = max;
            MinVpp = min;
            MaxVrms = maxVrms;
            MinVrms = minVrms;
            MaxdBm = maxdBm;
            MindBm = mindBm;
            DecimalNumber = decimalNumber;
            UnitStr = unitStr;
            _LastunitStr = unitstr;
            this._FirstEnter = true;
            // SIUnit gets only the prefix: a formatted unit "mVpp" with base "Vpp" leaves "m".
            // With no base unit the whole UnitStr is used.
            if (string.IsNullOrEmpty(_LastunitStr))
                SIUnit = UnitStr;
            else
                SIUnit = UnitStr.Replace(_LastunitStr, "");
        }

        /// <summary>
        /// Every write is mirrored to the Value control, so appending with += both extends the
        /// string and refreshes the display.
        /// </summary>
        public string Text
        {
            get { return this._Text; }
            set
            {
                this._Text = value;
                this.ControlList.First(x => x.Value == ControlCommand.Value).Key.Text = value;
            }
        }

        private string _Text = null;

        /// <summary>
        /// Only stored; setting it reruns GetUnitStr to reset the unit buttons.
        /// </summary>
        public bool IsInteger
        {
            get { return _IsInteger; }
            set
            {
                _IsInteger = value;
                GetUnitStr(MaxValue, MinValue, DecimalNumber, AbsoluteMinValue);
            }
        }

        public bool UseSI
        {
            get { return _UseSI; }
            set
            {
                _UseSI = value;
                // With SI off, Unit0, Unit1 and Unit6–Unit9 are disabled; GetUnitStr runs
                // afterwards and sets Enabled on every unit button again, Unit0–Unit4 on and
                // Unit5–Unit9 off.
                if (!value)
                {
                     var commands = new ControlCommand[] { ControlCommand.Unit1, ControlCommand.Unit8, ControlCommand.Unit6, ControlCommand.Unit7, ControlCommand.Unit0, ControlCommand.Unit9 };
                    var s = ControlList.Where(x => commands.Contains(x.Value)).ToList();
                    s.ForEach(x => { x.Key.Enabled = false; });
                }
                GetUnitStr(MaxValue, MinValue, DecimalNumber, AbsoluteMinValue);
            }
        }
        private string _UnitStr = null;
        /// <summary>
        /// Enables all ten unit buttons, then disables Unit5–Unit9, leaving the five named unit
        /// buttons Unit0–Unit4 usable.
        /// </summary>
        private void GetUnitStr(double max, double min, int decimalNumber, double? absmin)
        {
            var pairs = ControlList.Where(x => UnitCommands.Contains(x.Value)).ToList();
            pairs.ForEach(x => x.Key.Enabled = true);
            ControlList.First(x => x.Value == ControlCommand.Unit9).Key.Enabled = false;
            ControlList.First(x => x.Value == ControlCommand.Unit8).Key.Enabled = false;
            ControlList.First(x => x.Value == ControlCommand.Unit7).Key.Enabled = false;
            ControlList.First(x => x.Value == ControlCommand.Unit6).Key.Enabled = false;
            ControlList.First(x => x.Value == ControlCommand.Unit5).Key.Enabled = false;
        }

        public double MaxValue
        {
            get { return _MaxValue; }
            set
            {
                _MaxValue = value;
            }
        }
        /// <summary>
        /// Setting this lower limit, like MinVpp and MinVrms, enables the Sign button; MindBm does
        /// not touch it.
        /// </summary>
        public double MinValue
        {
            get { return _MinValue; }
            set
            {
                _MinValue = value;
                ControlList.First(x => x.Value == ControlCommand.Sign).Key.Enabled = true;

            }
        }



        public double MaxVpp
        {
            get { return _MaxVpp; }
            set
            {
                _MaxVpp = value;
            }
        }
        public double MinVpp
        {
            get { return _MinVpp; }
            set
            {
                _MinVpp = value;
                ControlList.First(x => x.Value == ControlCommand.Sign).Key.Enabled = true;

            }
        }


        public double MaxVrms
        {
            get { return _MaxVrms; }
            set
            {
                _MaxVrms = value;
            }
        }
        public double MinVrms
        {
            get { return _MinVrms; }
            set
            {
                _MinVrms = value;
                ControlList.First(x => x.Value == ControlCommand.Sign).Key.Enabled = true;

            }
        }

        public double MaxdBm
        {
            get { return _MaxdBm; }
            set
            {
                _MaxdBm = value;
            }
        }
        public double MindBm
        {
            get { return _MindBm; }
            set
            {
                _MindBm = value;
            }
        }
        public double? AbsoluteMinValue
        {
            get { return _AbsoluteMinValue; }
            set
            {
                _AbsoluteMinValue = value;
                GetUnitStr(MaxValue, MinValue, DecimalNumber, value);
            }
        }
        public int DecimalNumber
        {
            get { return _DecimalNumber; }
            set
            {
                _DecimalNumber = value;
                // The listed unit buttons are enabled only with SI on and at least one decimal,
                // and Point only when decimals are allowed; GetUnitStr then sets Enabled on all
                // unit buttons again.
                var commands = new ControlCommand[] { ControlCommand.Unit1, ControlCommand.Unit8, ControlCommand.Unit6, ControlCommand.Unit7, ControlCommand.Unit0, ControlCommand.Unit9 };
                var s = ControlList.Where(x => commands.Contains(x.Value)).ToList();
                s.ForEach(x => { x.Key.Enabled = UseSI ? DecimalNumber > 0 : false; });

                ControlList.First(x => x.Value == ControlCommand.Point).Key.Enabled = value > 0;
                GetUnitStr(MaxValue, MinValue, value, AbsoluteMinValue);
            }
        }
        private string _Unit = null;
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }
        public string UnitStr
        {
            get { return _UnitStr; }
            set
            {
                _UnitStr = value;
                // Maps the shown unit to its base Unit: "mVpp" and "Vpp" give "Vpp", "mVrms" and
                // "Vrms" give "Vrms", "dBm" gives "dBm"; any other value, including null, leaves
                // Unit unchanged. The full value is still shown on UnitLab.
                switch (value)
                {
                    case "mVpp":
                    case "Vpp":
                        Unit = "Vpp";
                        break;
                    case "mVrms":
                    case "Vrms":
                        Unit = "Vrms";
                        break;
                    case "dBm":
                        Unit = "dBm";
                        break;
                }
                this.ControlList.First(x => x.Value == ControlCommand.UnitLab).Key.Text = value;
            }
        }
        /// <summary>
        /// 清空输入
        /// </summary>
        public void Clear()
        {
            // The next key starts fresh; setting SIUnit to empty raises SIUnitChange pointing at
            // the button with the "Wu" text.
            this._FirstEnter = true;
            Text = "";
            UnitStr = this._LastunitStr;
            SIUnit = "";
        }
        /// <summary>
        /// 输入命令
        /// </summary>
        public void EnterCommand(ControlCommand command)
        {
            // Every call clears both flags and only Max or Min sets one again, so GetValue skips
            // the range error only right after one of those keys.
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
                // Buttons without a unit name are ignored.
                case ControlCommand.Unit9:
                case ControlCommand.Unit8:
                case ControlCommand.Unit7:
                case ControlCommand.Unit6:
                case ControlCommand.Unit5:
                    break;
                case ControlCommand.Unit4:
                case ControlCommand.Unit3:
                case ControlCommand.Unit2:
                case ControlCommand.Unit1:
                case ControlCommand.Unit0:
                    // The button's own text, such as "mVrms", is the unit passed on.
                    EnterUnit(this.ControlList.First(x => x.Value == command).Key.Text);
                    break;

            }
        }
        /// <summary>
        /// 输入最大值
        /// </summary>
        public void EnterMax()
        {
            _FirstEnter = true;

            // The limit is chosen by base unit: "Vpp" uses MaxVpp, "Vrms" MaxVrms, "dBm" MaxdBm,
            // anything else MaxValue, which GetValue may have overwritten.
            double max = _LastunitStr == "Vpp" ? MaxVpp : _LastunitStr == "Vrms" ? MaxVrms : _LastunitStr == "dBm" ? MaxdBm : MaxValue;
            DecimalToString(max, out string unitstr, out string numberstr, DecimalNumber, _LastunitStr);
            Text = numberstr;
            UnitStr = unitstr;
            // With no base unit, SIUnit keeps its previous value.
            if (string.IsNullOrEmpty(_LastunitStr))
                return;
            SIUnit = UnitStr.Replace(_LastunitStr, "");
        }
        /// <summary>
        /// 还原最小值
        /// </summary>
        public void EnterMin()
        {
            _FirstEnter = true;


            // Same choice as EnterMax, using the lower limits.
            double min = _LastunitStr == "Vpp" ? MinVpp : _LastunitStr == "Vrms" ? MinVrms : _LastunitStr == "dBm" ? MindBm : MinValue;
            DecimalToString(min, out string unitstr, out string numberstr, DecimalNumber, _LastunitStr);
            Text = numberstr;
            UnitStr = unitstr;
            if (string.IsNullOrEmpty(_LastunitStr))
                return;
            SIUnit = UnitStr.Replace(_LastunitStr, "");
        }

        /// <summary>
        /// Without SI the number is only rounded and the unit is the given base unit: 1.236 with 2
        /// decimals and "Vpp" gives "1.24" and "Vpp", returning "1.24Vpp". With SI, SIHelper
        /// produces the number and prefixed unit.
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
        /// Clearing _FirstEnter lets digits typed next extend the current text in the new unit.
        /// Pressing "mVrms" sets UnitStr to "mVrms", Unit to "Vrms" and _LastunitStr to "Vrms".
        /// </summary>
        public void EnterUnit(string unit)
        {
            _FirstEnter = false;
            // For a null, empty or "D" unit SIUnit is first set to empty and then to unit, so
            // SIUnitChange is raised twice.
            if (string.IsNullOrEmpty(unit))
            {
                SIUnit = "";
            }
            else if (unit == "D")
            {
                SIUnit = "";
            }
            SIUnit = unit;
            this.UnitStr = SIUnit;
            this._LastunitStr = this.Unit;
        }

        /// <summary>
        /// 输入数值
        /// </summary>
        /// <param name="number"></param>
        public void EnterValue(int number)
        {
            // Only 0 to 10 pass this guard; EnterCommand sends 0–9.
            if (number > 10 || number < 0)
                return;
            // First key after a load: the old text is dropped, the unit returns to the base unit
            // and the prefix is cleared before the digit is written.
            if (_FirstEnter)
            {
                Text = "";
                UnitStr = _LastunitStr;
                this.SIUnit = "";
                this.Text += number.ToString();
            }
            else
            {
                // Digits after the point are capped at DecimalNumber: with 2 decimals and Text
                // "1.25", the fraction "25" has length 2, so the digit is refused and
                // ReachDecimalNumber fires. Digits before the point are not limited.
                if (!string.IsNullOrEmpty(Text) && Text.Contains("."))
                {
                    string[] splitvalue = Text.Split(".");
                    if (splitvalue.Length >= 2 && splitvalue[1].Length >= this.DecimalNumber)
                    {
                        this.ReachDecimalNumber?.Invoke();
                        return;
                    }
                }
                this.Text += number.ToString();
            }
            _FirstEnter = false;
        }
        /// <summary>
        /// 输入小数点
        /// </summary>
        public void EnterPoint()
        {
            // With no decimals allowed the point is ignored, matching the disabled Point button.
            if (this.DecimalNumber == 0)
                return;
            if (_FirstEnter || string.IsNullOrEmpty(Text))
            {
                Text = "0";
                UnitStr = _LastunitStr;
                this.SIUnit = "";
            }
            // A lone minus from EnterSign becomes "-0" so the result reads "-0." rather than "-.".
            if (Text.Trim() == "-")
                Text += "0";
            _FirstEnter = false;

            // A second point is never added.
            if (!Text.Contains(".", StringComparison.CurrentCulture))
            {
                Text += ".";
            }
        }
        /// <summary>
        /// 退格键
        /// </summary>
        public void BackSpace()
        {
            if (string.IsNullOrEmpty(Text))
                return;
            // Right after a load or Max/Min the whole text goes; otherwise the last character is
            // removed, whether digit, point or minus sign.
            if (_FirstEnter) this.Text = ""; else this.Text = this.Text[..^1];
            _FirstEnter = false;
        }
        /// <summary>
        /// Restores the text saved by SetEditInfo with the current base unit, which EnterUnit may
        /// have changed since loading.
        /// </summary>
        public void Esc()
        {
            Text = _LastvalueStr;
            UnitStr = _LastunitStr;
            SIUnit = "";
            _FirstEnter = true;
        }

        /// <summary>
        /// Toggles a leading minus; TrimStart removes every leading '-', and an empty text becomes
        /// just "-", which EnterValue and EnterPoint build on.
        /// </summary>
        public void EnterSign()
        {
            if (_FirstEnter) Text = "";
            _FirstEnter = false;
            if (string.IsNullOrEmpty(Text)) Text = "-";
            else if (Text.StartsWith("-"))
            {
                Text = Text.TrimStart('-');
            }
            else
            {
                Text = "-" + Text;
            }
        }

        /// <summary>
        /// error starts true and is cleared only for an accepted value; empty text or an
        /// unparseable string returns 0 with a localized message. A trailing point is removed from
        /// Text, which also updates the Value control.
        /// </summary>
        public double GetValue(out bool error, out string msg)
        {
            error = true; msg = "";
            double value = 0;
            if (string.IsNullOrEmpty(Text))
            {
                error = true;
                msg = LanguageManger.Instance.GetIDMessage("BuNengWeiKong_", "text", "不能为空!");
                return value;
            }
            if (Text.EndsWith("."))
            {
                Text = Text.TrimEnd('.');
            }

            // Text and UnitStr are joined, e.g. "2500" + "mVpp", and the unit is passed separately
            // so the parser can strip it.
            if (double.IsNaN(value = StringToDecimal(Text + UnitStr, UnitStr)))
            {
                error = true;
                msg = LanguageManger.Instance.GetIDMessage("GeShiCuoWu_", "text", "格式错误!");
                value = 0;
                return value;
            }



            // The parsed value is rounded to DecimalNumber decimals (with SI it is formatted and parsed
            // again), so the range check and the returned value use the rounded figure the panel can show.
            value = UseSI ? StringToDecimal(SIHelper.ValueChangeToSI(value, DecimalNumber, UnitStr, 1000, true), UnitStr) : Math.Round(value, DecimalNumber);


            // MaxValue and MinValue are overwritten here and keep these values afterwards. Milli
            // units scale the limits: with MaxVpp 2 and UnitStr "mVpp", MaxValue becomes 2000. For
            // any other UnitStr they keep their earlier values.
            switch (UnitStr)
            {
                case "Vpp":
                    MaxValue = MaxVpp;
                    MinValue = MinVpp;
                    break;
                case "mVpp":
                    MaxValue = MaxVpp * 1000;
                    MinValue = MinVpp * 1000;
                    break;
                case "Vrms":
                    MaxValue = MaxVrms;
                    MinValue = MinVrms;
                    break;
                case "mVrms":
                    MaxValue = MaxVrms * 1000;
                    MinValue = MinVrms * 1000;
                    break;
                case "dBm":
                    MaxValue = MaxdBm;
                    MinValue = MindBm;
                    break;
            }
            // maxv and minv stay in base units of the same family; they serve only the display
            // comparison and the range message.
            var maxv = MaxValue;
            var minv = MinValue;
            switch (UnitStr)
            {
                case "Vpp":
                case "mVpp":
                    maxv = MaxVpp;
                    minv = MinVpp;
                    break;
                case "Vrms":
                case "mVrms":
                    maxv = MaxVrms;
                    minv = MinVrms;
                    break;
                case "dBm":
                    maxv = MaxdBm;
                    minv = MindBm;
                    break;
            }
            // Out of range is an error unless the last command was Max or Min; NaN is always an
            // error.
            error = ((value - MaxValue > 0 || MinValue - value > 0) && !(_IsMax || _IsMin)) || double.IsNaN(value);

            if (error)
            {
                //当超出范围，但是显示的数字一致使，不报错误
                string t2 = DecimalToString(maxv, out string unitStr2, out string numberStr2, DecimalNumber, _LastunitStr);
                string t3 = DecimalToString(minv, out string unitStr3, out string numberStr3, DecimalNumber, _LastunitStr);
                string t4 = DecimalToString(value, out string unitStr4, out string numberStr4, DecimalNumber, _LastunitStr);
                // Without SI: DecimalNumber 2, MaxVpp 0.999 and input 1 is over the limit, but
                // 0.999 rounds to "1" with the same unit, so the input is accepted and then
                // clamped to 0.999.
                if (string.Equals(unitStr4, unitStr2) && numberStr4.Equals(numberStr2))
                {
                    error = false;
                }
                else if (string.Equals(unitStr4, unitStr3) && numberStr4.Equals(numberStr3))
                {
                    error = false;
                }
            }
            if (error)
            {
                // The message shows the base-unit limits minv~maxv. The value is still pulled into
                // MinValue..MaxValue and returned with error true, and Unit is set to the full
                // UnitStr.
                msg = LanguageManger.Instance.GetIDMessage("YouXiaoFanWei_", "text", "有效范围:") + $"{(UseSI ? SIHelper.ValueChangeToSI(minv, DecimalNumber, _LastunitStr, 1000, true) : Math.Round(minv, DecimalNumber).ToString() + _LastunitStr)}~{(UseSI ? SIHelper.ValueChangeToSI(maxv, DecimalNumber, _LastunitStr, 1000, true) : Math.Round(maxv, DecimalNumber).ToString() + _LastunitStr)}";
                value = (value - MaxValue) >= 0 ? MaxValue : value;
                value = (MinValue - value) >= 0 ? MinValue : value;
                Unit = UnitStr;
                return value;
            }
            else
            {
                error = false;
                // Math.Clamp throws ArgumentException when MinValue exceeds MaxValue, so the
                // limits must be ordered; this also trims values let through by Max/Min or the
                // display check.
                value = Math.Clamp(value, MinValue, MaxValue);
                return value;
            }
        }
        /// <summary>
        /// Without SI the unit text is removed wherever it occurs and the rest is parsed by
        /// double.TryParse in the current culture; failure gives NaN, which GetValue reports as a
        /// format error. With SI the conversion is left to SIHelper with base 1000.
        /// </summary>
        private double StringToDecimal(string str, string uintStr)
        {
            if (UseSI)
            {
                return SIHelper.SIChangeToValue(str, uintStr, 1000);
            }
            else
            {
                if (double.TryParse(string.IsNullOrEmpty(uintStr) ? str : str.Replace(uintStr, ""), out double value))
                {
                    return value;
                }
                else
                {
                    return double.NaN;
                }
            }
        }
    }
}
