/*
 * Numeric keypad user control that lets a user enter one 64-bit integer in hexadecimal, decimal,
 * octal or binary and shows it in all four radixes at once. The constructor finds the key and
 * radix-label fields by their HexNumberKeyboardControl attribute. It hands them, with LblValue, to
 * one of two process-wide editor singletons: signed long, or unsigned ulong when IsUInt64 is set.
 * Every click is routed to that editor's ButtonEnter, which edits LblValue; each text change is
 * parsed back into Value and refreshes the four radix labels. Ok, Cancel and radix switches come
 * back through the editor's actions, where this control checks the range, raises its events and
 * paints a marker beside the chosen radix label.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using GarviMex.UserControls.Properties;
using GarviMex.Controls;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using static GarviMex.UserControls.HexNumberKeyboard;

namespace GarviMex.UserControls
{
    /// <summary>
    /// 16进制数值输入控件
    /// </summary>
    public partial class HexNumberKeyboard : UserControl, IStylize
    {
        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = false;

        /// <summary>
        /// Only one of OkClick and UOkClick is raised for a given instance: OkClick in signed mode
        /// and UOkClick when IsUInt64 is true. Both are raised only after the value passed the
        /// MinValue/MaxValue check in Ok or UIntOk.
        /// </summary>
        [Browsable(false)] public event EventHandler<EventArgs<long>>? OkClick;
        [Browsable(false)] public event EventHandler<EventArgs<ulong>>? UOkClick;
        [Browsable(false)] public event EventHandler? CancelClick;

        /// <summary>
        /// Radix label last reported by an editor's ScaleChangeAction; the Paint handler draws the
        /// selection marker beside it, and nothing is drawn while it is null.
        /// </summary>
        private GarviMexLabel? _CurrentRadixLbl;

        /// <summary>
        /// 16进制选择提示宽度
        /// </summary>
        private int _PromptWidth => 4;

        /// <summary>
        /// 按钮的宽度
        /// </summary>
        private int ButtonWidth => 100;

        /// <summary>
        /// 按钮高度
        /// </summary>
        private int ButtonHeight => 45;

        /// <summary>
        /// 按钮行数
        /// </summary>
        private int RowCount => 5;

        /// <summary>
        /// 按钮列数
        /// </summary>
        private int ColnumCount => 4;

        /// <summary>
        /// OK/Cancel 高度
        /// </summary>
        private int OkContentHeight => 60;

        /// <summary>
        /// 16/10/8/2进制显示行高
        /// </summary>
        private int LableHeight => 36;

        /// <summary>
        /// The order matters. InitializeComponent must create the fields before Init reflects over
        /// them, and IsUInt64 must be set before Init, because Init picks the editor from it.
        /// AutoLayout then places the keys, and it is rerun on every SizeChanged so the grid
        /// follows the control's size.
        /// </summary>
        public HexNumberKeyboard(bool isUInt64 = false)
        {
            InitializeComponent();
            IsUInt64 = isUInt64;
            Init();
            AutoLayout();
            SizeChanged += (_, _) => AutoLayout();
            Paint += HexNumberKeyboard_Paint;
            Load += HexNumberKeyboard_Load;

            // The editors are static singletons, so these assignments replace any actions set by
            // an earlier keyboard. Both editors are wired whichever mode this instance uses, and
            // the Cancel key of either reaches CancelClick.
            UIntHexNumberEdit.Instance.CancelAction = () => { CancelClick?.Invoke(this, EventArgs.Empty); };
            UIntHexNumberEdit.Instance.OkAction = (ulong sender) => UIntOk(sender);
            // The editor passes the radix label it just selected; storing it and calling
            // Invalidate makes the Paint handler move the marker to that label.
            UIntHexNumberEdit.Instance.ScaleChangeAction = (Control sender) =>
            {
                if (sender is GarviMexLabel garviMexLabel)
                {
                    _CurrentRadixLbl = garviMexLabel;
                    Invalidate();
                }
            };

            HexNumberEdit.Instance.CancelAction = () => { CancelClick?.Invoke(this, EventArgs.Empty); };
            HexNumberEdit.Instance.OkAction = (long sender) => Ok(sender);
            HexNumberEdit.Instance.ScaleChangeAction = (Control sender) =>
            {
                if (sender is GarviMexLabel garviMexLabel)
                {
                    _CurrentRadixLbl = garviMexLabel;
                    Invalidate();
                }
            };
        }

        /// <summary>
        /// Applied on Load rather than in the constructor; the title colour and an 18-point font
        /// keep the current family and style of LblValue.
        /// </summary>
        private void HexNumberKeyboard_Load(object? sender, EventArgs e)
        {
            LblValue.BackColor = DefaultStyleConfig.DefaultTitleBackColor;
            LblValue.Font = new Font(LblValue.Font.FontFamily, 18f, LblValue.Font.Style);
        }

        /// <summary>
        /// The marker fills the _PromptWidth gutter that Init leaves to the left of every radix
        /// label, and it is inset by 15% of the label height at top and bottom.
        /// </summary>
        private void HexNumberKeyboard_Paint(object? sender, PaintEventArgs e)
        {
            if (_CurrentRadixLbl != null)
            {
                //画基数选择标识块
                float percentage = 0.15f;
                // For a 36-pixel label at Y = 40: the top is 40 + (int)(36 × 0.15) = 45, and the
                // height is (int)(36 × 0.7) = 25, giving a 4×25 bar at x = 0.
                Point location = new Point(
                    0,
                    _CurrentRadixLbl.Location.Y + (int)(_CurrentRadixLbl.Size.Height * percentage)
                    );
                Size size = new Size(
                    _PromptWidth,
                    (int)(_CurrentRadixLbl.Size.Height * (1 - percentage * 2))
                    );
                // A new SolidBrush is created on each paint.
                e.Graphics.FillRectangle(new SolidBrush(DefaultStyleConfig.DefaultCheckedBackColor), new Rectangle(location, size));
            }
        }

        /// <summary>
        /// Builds the command map from field attributes, hooks every mapped control to the active
        /// editor, stacks the display labels, and seeds the editor with zero and full-range bounds.
        /// SetControls must run before SetValue, because SetValue refreshes the radix labels
        /// through the editor's control list.
        /// </summary>
        private void Init()
        {
            List<(Control, ButtonCommand)> tempcontrols = new List<(Control, ButtonCommand)>();
            // Only instance fields whose type implements IComponent and carry
            // HexNumberKeyboardControlAttribute are picked up. In the designer that is 24 fields:
            // sixteen digit keys, Clear, BackSpace, Ok, Cancel and the four radix labels. LblValue
            // and LblMsg are left out.
            GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
            .Where(x => x.FieldType.GetInterface("IComponent") != null
                        && x.GetCustomAttribute<HexNumberKeyboardControlAttribute>() != null)
            .ToList()
            .ForEach(x =>
            {
                HexNumberKeyboardControlAttribute? hex = x.GetCustomAttribute<HexNumberKeyboardControlAttribute>();
                Control? control = (Control?)x.GetValue(this);
                if (hex != null && control != null)
                {
                    tempcontrols.Add((control, hex.Command));
                    // The radix labels get this handler too, so clicking a label switches the
                    // input radix. IsUInt64 is read at click time to choose the editor.
                    control.Click += (object? sender, EventArgs args) =>
                    {
                        if (IsUInt64)
                        {
                            UIntHexNumberEdit.Instance.ButtonEnter(hex.Command);
                        }
                        else
                        {
                            HexNumberEdit.Instance.ButtonEnter(hex.Command);
                        }
                    };
                }
            });

            if (IsUInt64)
            {
                UIntHexNumberEdit.Instance.SetControls(tempcontrols, LblValue);
            }
            else
            {
                HexNumberEdit.Instance.SetControls(tempcontrols, LblValue);
            }

            // Vertical stack at the default 448-pixel width: LblValue covers 0–40, then Hex covers
            // 40–76, Oct 76–112, Dec 112–148 and Bin 148–184. SetControlLocal places the key grid
            // from LblBin.Bottom, so these heights decide where the keys start.
            LblValue.Top = 0;
            LblValue.Left = 0;
            LblValue.Height = 40;
            LblValue.Width = Width;
            LblValue.TextAlign = ContentAlignment.BottomLeft;
            LblValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // Each radix label starts at x = _PromptWidth and is that much narrower, which leaves
            // the 4-pixel gutter where the Paint handler draws the marker.
            LblHex.Left = _PromptWidth;
            LblHex.Width = Width - _PromptWidth;
            LblHex.Height = LableHeight;
            LblHex.Top = LblValue.Bottom;
            LblHex.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            LblOct.Left = _PromptWidth;
            LblOct.Width = Width - _PromptWidth;
            LblOct.Height = LableHeight;
            LblOct.Top = LblHex.Bottom;
            LblOct.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            LblDec.Left = _PromptWidth;
            LblDec.Width = Width - _PromptWidth;
            LblDec.Top = LblOct.Bottom;
            LblDec.Height = LableHeight;
            LblDec.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            LblBin.Left = _PromptWidth;
            LblBin.Width = Width - _PromptWidth;
            LblBin.Top = LblDec.Bottom;
            LblBin.Height = LableHeight;
            LblBin.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // Starts at zero. The signed editor allows the whole long range; the unsigned editor
            // allows 0 to ulong.MaxValue. SetValue also reapplies the editor's current radix,
            // binary on first use, which formats LblValue and enables the matching keys.
            if (IsUInt64)
            {
                UIntHexNumberEdit.Instance.SetValue(default(ulong), ulong.MaxValue, 0);
            }
            else
            {
                HexNumberEdit.Instance.SetValue(default(long), long.MaxValue, long.MinValue);
            }

        }

        /// <summary>
        /// Called through the signed editor's OkAction when the Ok key is pressed. A value outside
        /// MinValue..MaxValue shows the allowed range in LblMsg instead of raising OkClick.
        /// </summary>
        private async void Ok(long val)
        {
            if (val > HexNumberEdit.Instance.MaxValue || val < HexNumberEdit.Instance.MinValue)
            {
                LblMsg.Text = LanguageManger.Instance.GetIDMessage("MaximumAllowable", "text", "允许输入值的范围为:") + HexNumberEdit.Instance.MinValue + "~" + HexNumberEdit.Instance.MaxValue;
                LblMsg.Visible = true;
                // async void lets the message stay visible for 3 seconds without blocking the UI
                // thread. A second out-of-range Ok within that time starts its own timer, and the
                // first timer to finish hides the label.
                await Task.Delay(3000);
                LblMsg.Visible = false;
                return;
            }
            // The long is converted to EventArgs<long> for the handler signature.
            OkClick?.Invoke(this, val);
        }
        /// <summary>
        /// Unsigned twin of Ok, reading the bounds from UIntHexNumberEdit and raising UOkClick.
        /// </summary>
        private async void UIntOk(ulong val)
        {
            if (val > UIntHexNumberEdit.Instance.MaxValue || val < UIntHexNumberEdit.Instance.MinValue)
            {
                LblMsg.Text = LanguageManger.Instance.GetIDMessage("MaximumAllowable", "text", "允许输入值的范围为:") + UIntHexNumberEdit.Instance.MinValue + "~" + UIntHexNumberEdit.Instance.MaxValue;
                LblMsg.Visible = true;
                await Task.Delay(3000);
                LblMsg.Visible = false;
                return;
            }
            UOkClick?.Invoke(this, val);
        }

        /// <summary>
        /// Lays out a 5×4 key grid whose top row has only Clear and BackSpace in columns 2 and 3.
        /// Below it, rows 7 8 9 A, 4 5 6 B and 1 2 3 C are followed by a bottom row of 0 F E D.
        /// </summary>
        private void AutoLayout()
        {
            SetControlLocal(BtnClear, 0, 2);
            SetControlLocal(BtnBackSpace, 0, 3);

            SetControlLocal(BtnSeven, 1, 0);
            SetControlLocal(BtnEight, 1, 1);
            SetControlLocal(BtnNine, 1, 2);
            SetControlLocal(BtnA, 1, 3);


            SetControlLocal(BtnFour, 2, 0);
            SetControlLocal(BtnFive, 2, 1);
            SetControlLocal(BtnSix, 2, 2);
            SetControlLocal(BtnB, 2, 3);


            SetControlLocal(BtnOne, 3, 0);
            SetControlLocal(BtnTwo, 3, 1);
            SetControlLocal(BtnThree, 3, 2);
            SetControlLocal(BtnC, 3, 3);


            SetControlLocal(BtnZero, 4, 0);
            SetControlLocal(BtnF, 4, 1);
            SetControlLocal(BtnE, 4, 2);
            SetControlLocal(BtnD, 4, 3);

            // Ok shares column 1 with F and Cancel shares column 0 with 0. At the default
            // 560-pixel height both sit at 560 − (60 + 45) / 2 = 560 − 52 = 508, using integer
            // division.
            BtnOk.Left = BtnF.Left;
            BtnOk.Top = Height - (OkContentHeight + ButtonHeight) / 2;

            BtnCancel.Left = BtnZero.Left;
            BtnCancel.Top = BtnOk.Top;

            // The error message spans columns 2 and 3 just under E and D. At the default size it
            // sits at x = 228, y = 444 + 45 + 4 = 493, and is 337 + 100 − 228 = 209 wide.
            LblMsg.Left = BtnE.Left;
            LblMsg.Top = BtnE.Bottom + 4;
            LblMsg.Width = BtnD.Right - BtnE.Left;
        }

        /// <summary>
        /// Signed-mode bound. In unsigned mode it reads 0 and writes are ignored; use UIntMaxValue
        /// there. Setting it changes only the check in Ok and does not clamp the current value.
        /// </summary>
        public long MaxValue
        {
            get
            {
                if (IsUInt64)
                {
                    return default(long);
                }
                return HexNumberEdit.Instance.MaxValue;
            }
            set
            {
                if (!IsUInt64)
                {
                    HexNumberEdit.Instance.MaxValue = value;
                }
            }
        }
        /// <summary>
        /// Signed-mode lower bound, checked only when Ok is pressed; in unsigned mode it reads 0
        /// and ignores writes.
        /// </summary>
        public long MinValue
        {
            get
            {
                if (IsUInt64)
                {
                    return default(long);
                }
                return HexNumberEdit.Instance.MinValue;
            }
            set
            {
                if (!IsUInt64)
                {
                    HexNumberEdit.Instance.MinValue = value;
                }
            }
        }

        /// <summary>
        /// Writing it goes through SetValue with the current bounds. This refreshes the radix
        /// labels and reformats LblValue in the current radix. Writes are ignored in unsigned mode.
        /// </summary>
        public long Value
        {
            get
            {
                if (IsUInt64)
                {
                    return default(long);
                }
                return HexNumberEdit.Instance.Value;
            }
            set
            {
                if (!IsUInt64)
                {
                    HexNumberEdit.Instance.SetValue(value, MaxValue, MinValue);
                }
            }
        }

        /// <summary>
        /// Unsigned-mode counterpart of MaxValue; it reads 0 and ignores writes when IsUInt64 is
        /// false.
        /// </summary>
        public ulong UIntMaxValue
        {
            get
            {
                if (IsUInt64)
                {
                    return UIntHexNumberEdit.Instance.MaxValue;
                }
                return default(ulong);
            }
            set
            {
                if (IsUInt64)
                {
                    UIntHexNumberEdit.Instance.MaxValue = value;
                }
            }
        }

        public ulong UIntMinValue
        {
            get
            {
                if (IsUInt64)
                {
                    return UIntHexNumberEdit.Instance.MinValue;
                }
                return default(ulong);
            }
            set
            {
                if (IsUInt64)
                {
                    UIntHexNumberEdit.Instance.MinValue = value;
                }
            }
        }

        /// <summary>
        /// Unsigned-mode value. A write reuses the current UIntMaxValue and UIntMinValue and
        /// reformats the display like Value.
        /// </summary>
        public ulong UIntValue
        {
            get
            {
                if (IsUInt64)
                {
                    return UIntHexNumberEdit.Instance.Value;
                }
                return default(ulong);
            }
            set
            {
                if (IsUInt64)
                {
                    UIntHexNumberEdit.Instance.SetValue(value, UIntMaxValue, UIntMinValue);
                }
            }
        }

        /// <summary>
        /// Reading returns the active editor's radix. Writing simulates a click on the matching
        /// radix label, so the keys are enabled or disabled and the marker moves as well.
        /// </summary>
        public HexValueType ValueType
        {
            get => IsUInt64 ? UIntHexNumberEdit.Instance.ValueType : HexNumberEdit.Instance.ValueType;
            set
            {
                if (IsUInt64)
                {
                    // The cast relies on the numeric values of HexValueType lining up with the
                    // Hex, Dec, Oct and Bin members of ButtonCommand.
                    UIntHexNumberEdit.Instance.ButtonEnter((ButtonCommand)value);
                }
                else
                {
                    HexNumberEdit.Instance.ButtonEnter((ButtonCommand)value);
                }
            }
        }

        /// <summary>
        /// Set from the constructor argument before Init runs. Init uses it to choose which editor
        /// receives the controls.
        /// </summary>
        public bool IsUInt64 { get; init; } = false;

        /// <summary>
        /// Positions a key by grid cell. The horizontal pitch is the spare width divided among the
        /// three gaps plus ButtonWidth. The vertical pitch does the same with the height left
        /// between LblBin and the Ok area.
        /// </summary>
        private void SetControlLocal(Control control, int row = 0, int col = 0)
        {
            // At the default 448×560 size, temp = 560 − 60 − 184 − 30 = 286.
            int temp = Height - OkContentHeight - LblBin.Bottom - 30;
            // Column pitch = (448 − 20 − 400) / 3 + 100 = 9 + 100 = 109 with integer division, so
            // columns start at x = 10, 119, 228 and 337.
            control.Left = Convert.ToInt32((Width - 20 - ButtonWidth * ColnumCount) / (ColnumCount - 1) + ButtonWidth) * col + 10;
            // Row pitch = (286 − 20 − 225) / 4 + 45 = 10 + 45 = 55, so rows start at y = 224, 279,
            // 334, 389 and 444, which is 40 pixels below LblBin.Bottom (184) plus 55 per row.
            control.Top = Convert.ToInt32((temp - 20 - ButtonHeight * RowCount) / (RowCount - 1) + ButtonHeight) * row + 10 + LblBin.Bottom + 30;
        }

        /// <summary>
        /// Marks a designer field with the key or radix label it stands for. Init finds these
        /// fields by reflection, so a new key only needs a field with this attribute and a matching
        /// ButtonCommand case.
        /// </summary>
        [AttributeUsage(AttributeTargets.Field)]
        internal class HexNumberKeyboardControlAttribute : Attribute
        {
            public HexNumberKeyboardControlAttribute(ButtonCommand buttonCommand)
            {
                Command = buttonCommand;
            }

            public ButtonCommand Command { get; private set; }
        }

        /// <summary>
        /// The member order fixes the numeric values: digits 0–9, Clear 10, BackSpace 11, Ok 12,
        /// Cancel 13, A–F 14–19, Hex 20, Dec 21, Oct 22, Bin 23. The radix casts in ValueType and
        /// SetValue depend on the last four.
        /// </summary>
        internal enum ButtonCommand
        {
            One, Two, Three,
            Four, Five, Six,
            Seven, Eight, Nine,
            Zero,
            Clear, BackSpace,
            Ok, Cancel,
            A, B, C, D, E, F,
            Hex, Dec, Oct, Bin
        }

        /// <summary>
        /// Signed editor. It owns the current long, the radix, the overflow flag and the display
        /// text. Only one instance exists, so every signed keyboard shares its state.
        /// </summary>
        internal class HexNumberEdit
        {
            private static HexNumberEdit _Instance;
            private List<(Control control, ButtonCommand command)>? _Controls;
            private Control? _ValueControl;
            /// <summary>
            /// Set while the editor itself writes a formatted string into the display. This keeps
            /// the TextChanged handler from parsing its own output back into Value.
            /// </summary>
            private bool _ChangeText = false;
            /// <summary>
            /// Set when the display text overflowed long; digit and letter keys are ignored while
            /// it is set, and Clear or a successful parse resets it.
            /// </summary>
            private bool _Overflow = false;

            /// <summary>
            /// Setting the radix immediately reformats the display from the stored value, so the
            /// shown text always matches the new radix.
            /// </summary>
            public GarviMex.Controls.Common.Structs.HexValueType ValueType
            {
                get => this.hexValueType;
                set
                {
                    this.hexValueType = value;
                    ValueTypeChanged();
                }
            }
            /// <summary>
            /// Binary is the starting radix, so the first SetValue selects Bin.
            /// </summary>
            private GarviMex.Controls.Common.Structs.HexValueType hexValueType = HexValueType.Bin;
            public Action<long>? OkAction;
            public Action<Control>? ScaleChangeAction;
            public Action? CancelAction;

            private HexNumberEdit() { }
            static HexNumberEdit()
            {
                _Instance = new HexNumberEdit();
            }

            /// <summary>
            /// Writes the stored value into the display in the current radix with _ChangeText
            /// raised, so Value is not parsed again. Hex and binary are grouped in fours with
            /// spaces, octal in threes with spaces, and decimal in threes with commas.
            /// </summary>
            private void ValueTypeChanged()
            {
                _ChangeText = true;

                string result = "0";
                switch (hexValueType)
                {
                    case HexValueType.Hex:
                        // Convert.ToString with base 16, 8 or 2 renders a negative long in its
                        // 64-bit two's-complement form, so no minus sign appears in those radixes.
                        result = FormatText(Convert.ToString(value, 16).ToUpper());
                        break;
                    case HexValueType.Dec:
                        result = FormatText(Convert.ToString(value, 10), 3, ',');
                        break;
                    case HexValueType.Oct:
                        result = FormatText(Convert.ToString(value, 8), 3);
                        break;
                    case HexValueType.Bin:
                        result = FormatText(Convert.ToString(value, 2));
                        break;
                    default:
                        break;
                }
                _ValueControl!.Text = result;

                _ChangeText = false;
            }

            /// <summary>
            /// Splits a digit string into groups of lenght characters counted from the right and
            /// joins them with splitchar. A null or empty string, or a group size of 1 or less,
            /// gives "0".
            /// </summary>
            private string FormatText(string? s, int lenght = 4, char splitchar = ' ')
            {
                if (string.IsNullOrEmpty(s) || lenght <= 1)
                    return "0";

                List<string>? values = new List<string>();
                int startIndex = s.Length;

                // Walks from the end. For "101101" with size 4, start = 2 takes "1101"; then start
                // = −2 is clamped to 0 with length 2 and takes "10". Reversing gives "10 1101".
                // "1234567" with size 3 and ',' gives "1,234,567".
                while (true)
                {
                    int start = startIndex - lenght;
                    if (start < 0)
                    {
                        start = 0;
                        lenght = startIndex - start;
                    }

                    values.Add(s.Substring(start, lenght));

                    if (start == 0)
                        break;

                    startIndex = startIndex - lenght;
                }
                values.Reverse();
                return string.Join(splitchar, values);
            }

            /// <summary>
            /// Binds the editor to one keyboard's controls and display and clears the overflow
            /// flag. It must be called before SetValue or ButtonEnter; until then ButtonEnter does
            /// nothing.
            /// </summary>
            public void SetControls(List<(Control control, ButtonCommand command)> controls, Control valueControl)
            {
                _Overflow = false;
                _Controls = controls;
                _ValueControl = valueControl;
                if (_ValueControl != null)
                {
                    // Every text change not made by ValueTypeChanged is parsed in the current
                    // radix and stored through Value. That also refreshes the four radix labels,
                    // so the display text is the source of the value.
                    _ValueControl.TextChanged += (_, _) =>
                    {
                        if (!_ChangeText)
                        {
                            Value = FormStringGetValue(_ValueControl.Text);
                        }
                    };
                }
            }

            /// <summary>
            /// Parses the display text in the current radix after removing commas and spaces, so
            /// grouped text such as "1,234" reads as 1234. Empty text gives 0.
            /// </summary>
            private long FormStringGetValue(string? str)
            {
                if (string.IsNullOrEmpty(str))
                    return 0;
                long result = 0;
                try
                {
                    switch (ValueType)
                    {
                        case HexValueType.Bin:
                            result = Convert.ToInt64(str.Replace(",", "").Replace(" ", "").Trim(), 2);
                            break;
                        case HexValueType.Dec:
                            result = Convert.ToInt64(str.Replace(",", "").Replace(" ", "").Trim(), 10);
                            break;
                        case HexValueType.Hex:
                            result = Convert.ToInt64(str.Replace(",", "").Replace(" ", "").Trim(), 16);
                            break;
                        case HexValueType.Oct:
                            result = Convert.ToInt64(str.Replace(",", "").Replace(" ", "").Trim(), 8);
                            break;
                        default:
                            break;
                    }
                    _Overflow = false;
                }
                catch (OverflowException)
                {
                    // Text beyond the long range, such as a decimal above 9223372036854775807, is
                    // clamped to long.MaxValue. The display is rewritten as that maximum in the
                    // current radix.
                    _Overflow = true;
                    result = long.MaxValue;
                    //超出long范围数字格式转换统一进行超出处理，都按照long.MaxValue处理
                    switch (ValueType)
                    {
                        case HexValueType.Bin:
                            _ValueControl!.Text = FormatText(Convert.ToString(result, 2));
                            break;
                        case HexValueType.Dec:
                            _ValueControl!.Text = FormatText(Convert.ToString(result, 10), 3, ',');
                            break;
                        case HexValueType.Hex:
                            _ValueControl!.Text = FormatText(Convert.ToString(result, 16).ToUpper());
                            break;
                        case HexValueType.Oct:
                            _ValueControl!.Text = FormatText(Convert.ToString(result, 8), 3);
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                }
                finally { }
                // Other parse failures fall through the bare catch and leave result at 0.
                return result;
            }
            public static HexNumberEdit Instance => _Instance;

            public long MaxValue { get; set; }
            public long MinValue { get; set; }
            /// <summary>
            /// Only the editor sets this, through SetValue or the display's TextChanged handler;
            /// every set refreshes the radix labels.
            /// </summary>
            public long Value
            {
                get => value;
                private set
                {
                    this.value = value;
                    ValueChanged();
                }
            }

            private long lastValue;
            private long value = default(long);

            /// <summary>
            /// Each radix label is found by its command in _Controls, so all four must be in the
            /// list. First throws if one is missing.
            /// </summary>
            private void ValueChanged()
            {

                _Controls!.First(x => x.command == ButtonCommand.Bin).control.Text = "  BIN: " + FormatText(Convert.ToString(value, 2));
                _Controls!.First(x => x.command == ButtonCommand.Hex).control.Text = "  HEX: " + FormatText(Convert.ToString(value, 16).ToUpper());
                _Controls!.First(x => x.command == ButtonCommand.Oct).control.Text = "  OCT: " + FormatText(Convert.ToString(value, 8), 3);
                _Controls!.First(x => x.command == ButtonCommand.Dec).control.Text = "  DEC: " + FormatText(Convert.ToString(value, 10), 3, ',');
            }

            /// <summary>
            /// Stores the value before the bounds, so ValueChanged runs with the new number. It
            /// then reapplies the current radix through ButtonEnter to reformat the display and
            /// re-enable the keys that radix allows.
            /// </summary>
            public void SetValue(long value, long maxValue = long.MaxValue, long minValue = long.MinValue)
            {
                Value = value;
                MaxValue = maxValue;
                MinValue = minValue;

                lastValue = value;

                ButtonEnter((ButtonCommand)hexValueType);
            }

            /// <summary>
            /// Applies one key to the display text and writes it back. The write raises
            /// TextChanged, which updates Value. Ok, Cancel and the radix commands return early and
            /// never touch the text.
            /// </summary>
            public void ButtonEnter(ButtonCommand command)
            {
                // Does nothing until SetControls has supplied a non-empty control list and a
                // display control.
                if (!(_Controls != null && _Controls.Count() != 0) || _ValueControl == null)
                    return;
                // Digits are appended to the displayed text as it is, separators included. So "1
                // 0101" plus 1 becomes "1 01011", and the parser ignores the spaces until the
                // radix is reapplied and regroups it.
                string text = _ValueControl.Text;
                switch (command)
                {
                    case ButtonCommand.One:
                        if (_Overflow) return;
                        text += "1";
                        break;
                    case ButtonCommand.Two:
                        if (_Overflow) return;
                        text += "2";
                        break;
                    case ButtonCommand.Three:
                        if (_Overflow) return;
                        text += "3";
                        break;
                    case ButtonCommand.Four:
                        if (_Overflow) return;
                        text += "4";
                        break;
                    case ButtonCommand.Five:
                        if (_Overflow) return;
                        text += "5";
                        break;
                    case ButtonCommand.Six:
                        if (_Overflow) return;
                        text += "6";
                        break;
                    case ButtonCommand.Seven:
                        if (_Overflow) return;
                        text += "7";
                        break;
                    case ButtonCommand.Eight:
                        if (_Overflow) return;
                        text += "8";
                        break;
                    case ButtonCommand.Nine:
                        if (_Overflow) return;
                        text += "9";
                        break;
                    case ButtonCommand.Zero:
                        if (_Overflow) return;
                        text += "0";
                        break;
                    // Clear also drops the overflow flag, which makes the keys usable again after
                    // an overflow.
                    case ButtonCommand.Clear:
                        _Overflow = false;
                        text = "0";
                        break;
                    // Removes the last character, then trims spaces and commas from the ends so no
                    // dangling separator remains; for example, "1,2" becomes "1".
                    case ButtonCommand.BackSpace:
                        if (text.Length > 0)
                        {
                            string str = text;
                            text = str.Substring(0, str.Length - 1).Trim(' ').Trim(',');
                        }
                        break;
                    // Sends the stored Value, not a fresh parse; the range check happens in the
                    // keyboard's Ok method.
                    case ButtonCommand.Ok:
                        OkAction?.Invoke(Value);
                        return;
                    case ButtonCommand.Cancel:
                        CancelAction?.Invoke();
                        return;
                    case ButtonCommand.A:
                        if (_Overflow) return;
                        text += "A";
                        break;
                    case ButtonCommand.B:
                        if (_Overflow) return;
                        text += "B";
                        break;
                    case ButtonCommand.C:
                        if (_Overflow) return;
                        text += "C";
                        break;
                    case ButtonCommand.D:
                        if (_Overflow) return;
                        text += "D";
                        break;
                    case ButtonCommand.E:
                        if (_Overflow) return;
                        text += "E";
                        break;
                    case ButtonCommand.F:
                        if (_Overflow) return;
                        text += "F";
                        break;
                    // The radix keys come from the clickable radix labels; each switches the radix
                    // and updates which keys are enabled.
                    case ButtonCommand.Hex:
                        SetHex();
                        return;
                    case ButtonCommand.Dec:
                        SetDec();
                        return;
                    case ButtonCommand.Oct:
                        SetOct();
                        return;
                    case ButtonCommand.Bin:
                        SetBin();
                        return;
                    default:
                        break;
                }

                // Leading zeros are removed outside binary, so "0" then 5 gives "5". Clear in
                // these radixes also ends as empty text, which parses to 0.
                if (ValueType != HexValueType.Bin)
                    text = text.TrimStart('0');
                // In binary only one of two leading zeros is dropped, so "0" then 0 stays "0"
                // while "0" then 1 stays "01".
                if (text.Length >= 2 && (text[0] == '0' && text[1] == '0'))
                {
                    text = text.Remove(0, 1);
                }
                _ValueControl.Text = text;
            }

            /// <summary>
            /// Switches to hex and enables every mapped control. Only the Hex label is reported
            /// through ScaleChangeAction for the marker; every other mapped control gets a
            /// transparent background.
            /// </summary>
            private void SetHex()
            {
                ValueType = HexValueType.Hex;

                _Controls!.ForEach(x =>
                {
                    x.control.Enabled = true;
                    if (x.command == ButtonCommand.Hex)
                        ScaleChangeAction?.Invoke(x.control);
                    else
                        x.control.BackColor = Color.Transparent;
                });
            }

            private void SetDec()
            {
                ValueType = HexValueType.Dec;

                _Controls!.ForEach(x =>
                {
                    // The substring test matches only the one-letter names A–F, so just those six
                    // keys are disabled; names such as One, Clear or Dec are not contained in
                    // "ABCDEF".
                    x.control.Enabled =
                        "ABCDEF".Contains(x.command.ToString()) ? false : true;
                    if (x.command == ButtonCommand.Dec)
                        ScaleChangeAction?.Invoke(x.control);
                    else
                        x.control.BackColor = Color.Transparent;
                });
            }

            /// <summary>
            /// Octal disables A–F, 8 and 9, leaving keys 0–7, Clear, BackSpace, Ok, Cancel and the
            /// radix labels enabled.
            /// </summary>
            private void SetOct()
            {
                ValueType = HexValueType.Oct;

                _Controls!.ForEach(x =>
                {
                    x.control.Enabled =
                    !new[] { ButtonCommand.A, ButtonCommand.B, ButtonCommand.C, ButtonCommand.D, ButtonCommand.E, ButtonCommand.F,
                        ButtonCommand.Nine, ButtonCommand.Eight }.Contains(x.command);
                    if (x.command == ButtonCommand.Oct)
                        ScaleChangeAction?.Invoke(x.control);
                    else
                        x.control.BackColor = Color.Transparent;
                });
            }

            /// <summary>
            /// Binary disables A–F and 2–9, so only 0 and 1 can be typed.
            /// </summary>
            private void SetBin()
            {
                ValueType = HexValueType.Bin;

                _Controls!.ForEach(x =>
                {
                    x.control.Enabled =
                    !new[] { ButtonCommand.A, ButtonCommand.B, ButtonCommand.C, ButtonCommand.D, ButtonCommand.E, ButtonCommand.F,
                        ButtonCommand.Nine, ButtonCommand.Eight, ButtonCommand.Seven, ButtonCommand.Six, ButtonCommand.Five,
                        ButtonCommand.Four, ButtonCommand.Three, ButtonCommand.Two }.Contains(x.command);
                    if (x.command == ButtonCommand.Bin)
                        ScaleChangeAction?.Invoke(x.control);
                    else
                        x.control.BackColor = Color.Transparent;
                });
            }
        }

        /// <summary>
        /// Unsigned twin of HexNumberEdit with the same flow and flags. It stores a ulong, formats
        /// with ToString("X"), ToString("D") and its own octal and binary converters, and clamps
        /// overflow to ulong.MaxValue.
        /// </summary>
        internal class UIntHexNumberEdit
        {
            private static UIntHexNumberEdit _Instance;
            private List<(Control control, ButtonCommand command)>? _Controls;
            private Control? _ValueControl;
            private bool _ChangeText = false;
            private bool _Overflow = false;

            public GarviMex.Controls.Common.Structs.HexValueType ValueType
            {
                get => this.hexValueType;
                set
                {
                    this.hexValueType = value;
                    ValueTypeChanged();
                }
            }
            private GarviMex.Controls.Common.Structs.HexValueType hexValueType = HexValueType.Bin;
            public Action<ulong>? OkAction;
            public Action<Control>? ScaleChangeAction;
            public Action? CancelAction;

            private UIntHexNumberEdit() { }
            static UIntHexNumberEdit()
            {
                _Instance = new UIntHexNumberEdit();
            }

            /// <summary>
            /// Same role as the signed ValueTypeChanged. Hex and decimal use ToString format
            /// strings, and octal and binary come from ConvertToOctal and ConvertToBinary.
            /// </summary>
            private void ValueTypeChanged()
            {
                _ChangeText = true;

                string result = "0";
                switch (hexValueType)
                {
                    case HexValueType.Hex:
                        result = FormatText(value.ToString("X").ToUpper());
                        break;
                    case HexValueType.Dec:
                        result = FormatText(value.ToString("D"), 3, ',');
                        break;
                    case HexValueType.Oct:
                        result = FormatText(ConvertToOctal(value), 3);
                        break;
                    case HexValueType.Bin:
                        result = FormatText(ConvertToBinary(value));
                        break;
                    default:
                        break;
                }
                _ValueControl!.Text = result;

                _ChangeText = false;
            }

            /// <summary>
            /// Builds octal digits by repeated division, prepending each remainder; for 64 the
            /// remainders 0, 0 and 1 give "100". Zero is handled first because the loop would leave
            /// the string empty.
            /// </summary>
            public static string ConvertToOctal(ulong value)
            {
                if (value == 0)
                    return "0";

                string octalRepresentation = "";
                while (value > 0)
                {
                    octalRepresentation = (value % 8).ToString() + octalRepresentation;
                    value = value / 8;
                }
                return octalRepresentation;
            }

            /// <summary>
            /// Emits all 64 bits from the most significant down, then cuts the string at the first
            /// '1'; for 5 that leaves "101". Zero returns "0" before the loop.
            /// </summary>
            public static string ConvertToBinary(ulong value)
            {
                if (value == 0)
                    return "0";

                StringBuilder binaryRepresentation = new StringBuilder();
                for (int i = sizeof(ulong) * 8 - 1; i >= 0; i--)
                {
                    ulong bit = (value >> i) & 1;
                    binaryRepresentation.Append(bit);
                }

                // Find the index of the first '1' in the binary string
                int firstOneIndex = binaryRepresentation.ToString().IndexOf('1');
                if (firstOneIndex >= 0)
                {
                    // Remove the leading zeros before the first '1'
                    return binaryRepresentation.ToString().Substring(firstOneIndex);
                }
                else
                {
                    return "0";
                }
            }

            /// <summary>
            /// Same right-to-left grouping as the signed editor's FormatText.
            /// </summary>
            private string FormatText(string? s, int lenght = 4, char splitchar = ' ')
            {
                if (string.IsNullOrEmpty(s) || lenght <= 1)
                    return "0";

                List<string>? values = new List<string>();
                int startIndex = s.Length;

                while (true)
                {
                    int start = startIndex - lenght;
                    if (start < 0)
                    {
                        start = 0;
                        lenght = startIndex - start;
                    }

                    values.Add(s.Substring(start, lenght));

                    if (start == 0)
                        break;

                    startIndex = startIndex - lenght;
                }
                values.Reverse();
                return string.Join(splitchar, values);
            }

            /// <summary>
            /// Same binding rules as the signed SetControls; it must precede SetValue and
            /// ButtonEnter.
            /// </summary>
            public void SetControls(List<(Control control, ButtonCommand command)> controls, Control valueControl)
            {
                _Overflow = false;
                _Controls = controls;
                _ValueControl = valueControl;
                if (_ValueControl != null)
                {
                    _ValueControl.TextChanged += (_, _) =>
                    {
                        if (!_ChangeText)
                        {
                            Value = FormStringGetValue(_ValueControl.Text);
                        }
                    };
                }
            }

            /// <summary>
            /// Parses with Convert.ToUInt64 in the current radix after removing commas and spaces;
            /// empty text gives 0, and other parse failures leave 0.
            /// </summary>
            private ulong FormStringGetValue(string? str)
            {
                if (string.IsNullOrEmpty(str))
                    return 0;
                ulong result = 0;
                try
                {
                    switch (ValueType)
                    {
                        case HexValueType.Bin:
                            result = Convert.ToUInt64(str.Replace(",", "").Replace(" ", "").Trim(), 2);
                            break;
                        case HexValueType.Dec:
                            result = Convert.ToUInt64(str.Replace(",", "").Replace(" ", "").Trim(), 10);
                            break;
                        case HexValueType.Hex:
                            result = Convert.ToUInt64(str.Replace(",", "").Replace(" ", "").Trim(), 16);
                            break;
                        case HexValueType.Oct:
                            result = Convert.ToUInt64(str.Replace(",", "").Replace(" ", "").Trim(), 8);
                            break;
                        default:
                            break;
                    }

                    _Overflow = false;
                }
                catch (OverflowException)
                {
                    // Text beyond the ulong range is clamped to ulong.MaxValue and the display is
                    // rewritten in the current radix, as in the signed editor.
                    _Overflow = true;
                    result = ulong.MaxValue;
                    switch (ValueType)
                    {
                        case HexValueType.Bin:
                            _ValueControl!.Text = FormatText(ConvertToBinary(result));
                            break;
                        case HexValueType.Dec:
                            _ValueControl!.Text = FormatText(result.ToString("D"), 3, ',');
                            break;
                        case HexValueType.Hex:
                            _ValueControl!.Text = FormatText(result.ToString("X").ToUpper());
                            break;
                        case HexValueType.Oct:
                            _ValueControl!.Text = FormatText(ConvertToOctal(result), 3);
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                }
                finally { }

                return result;
            }
            public static UIntHexNumberEdit Instance => _Instance;

            public ulong MaxValue { get; set; }
            public ulong MinValue { get; set; }
            public ulong Value
            {
                get => value;
                private set
                {
                    this.value = value;
                    ValueChanged();
                }
            }

            private ulong lastValue;
            private ulong value = default(ulong);

            /// <summary>
            /// Refreshes the four radix labels from the unsigned value; each must be in _Controls
            /// for First to find it.
            /// </summary>
            private void ValueChanged()
            {

                _Controls!.First(x => x.command == ButtonCommand.Bin).control.Text = "  BIN: " + FormatText(ConvertToBinary(value));
                _Controls!.First(x => x.command == ButtonCommand.Hex).control.Text = "  HEX: " + FormatText(value.ToString("X").ToUpper());
                _Controls!.First(x => x.command == ButtonCommand.Oct).control.Text = "  OCT: " + FormatText(ConvertToOctal(value), 3);
                _Controls!.First(x => x.command == ButtonCommand.Dec).control.Text = "  DEC: " + FormatText(value.ToString("D"), 3, ',');
            }

            /// <summary>
            /// Same order as the signed SetValue. The default minimum is ulong.MinValue, which is
            /// 0.
            /// </summary>
            public void SetValue(ulong value, ulong maxValue = ulong.MaxValue, ulong minValue = ulong.MinValue)
            {
                Value = value;
                MaxValue = maxValue;
                MinValue = minValue;

                lastValue = value;

                ButtonEnter((ButtonCommand)hexValueType);
            }

            /// <summary>
            /// Same key handling as the signed ButtonEnter, including the early returns for Ok,
            /// Cancel and the radix commands.
            /// </summary>
            public void ButtonEnter(ButtonCommand command)
            {
                if (!(_Controls != null && _Controls.Count() != 0) || _ValueControl == null)
                    return;
                string text = _ValueControl.Text;
                switch (command)
                {
                    case ButtonCommand.One:
                        if (_Overflow) return;
                        text += "1";
                        break;
                    case ButtonCommand.Two:
                        if (_Overflow) return;
                        text += "2";
                        break;
                    case ButtonCommand.Three:
                        if (_Overflow) return;
                        text += "3";
                        break;
                    case ButtonCommand.Four:
                        if (_Overflow) return;
                        text += "4";
                        break;
                    case ButtonCommand.Five:
                        if (_Overflow) return;
                        text += "5";
                        break;
                    case ButtonCommand.Six:
                        if (_Overflow) return;
                        text += "6";
                        break;
                    case ButtonCommand.Seven:
                        if (_Overflow) return;
                        text += "7";
                        break;
                    case ButtonCommand.Eight:
                        if (_Overflow) return;
                        text += "8";
                        break;
                    case ButtonCommand.Nine:
                        if (_Overflow) return;
                        text += "9";
                        break;
                    case ButtonCommand.Zero:
                        if (_Overflow) return;
                        text += "0";
                        break;
                    case ButtonCommand.Clear:
                        _Overflow = false;
                        text = "0";
                        break;
                    case ButtonCommand.BackSpace:
                        if (text.Length > 0)
                        {
                            string str = text;
                            text = str.Substring(0, str.Length - 1).Trim(' ').Trim(',');
                        }
                        break;
                    case ButtonCommand.Ok:
                        OkAction?.Invoke(Value);
                        return;
                    case ButtonCommand.Cancel:
                        CancelAction?.Invoke();
                        return;
                    case ButtonCommand.A:
                        if (_Overflow) return;
                        text += "A";
                        break;
                    case ButtonCommand.B:
                        if (_Overflow) return;
                        text += "B";
                        break;
                    case ButtonCommand.C:
                        if (_Overflow) return;
                        text += "C";
                        break;
                    case ButtonCommand.D:
                        if (_Overflow) return;
                        text += "D";
                        break;
                    case ButtonCommand.E:
                        if (_Overflow) return;
                        text += "E";
                        break;
                    case ButtonCommand.F:
                        if (_Overflow) return;
                        text += "F";
                        break;
                    case ButtonCommand.Hex:
                        SetHex();
                        return;
                    case ButtonCommand.Dec:
                        SetDec();
                        return;
                    case ButtonCommand.Oct:
                        SetOct();
                        return;
                    case ButtonCommand.Bin:
                        SetBin();
                        return;
                    default:
                        break;
                }

                // Same leading-zero rules as the signed editor: trim all zeros outside binary, and
                // drop one of two leading zeros in binary.
                if (ValueType != HexValueType.Bin)
                    text = text.TrimStart('0');
                if (text.Length >= 2 && (text[0] == '0' && text[1] == '0'))
                {
                    text = text.Remove(0, 1);
                }
                _ValueControl.Text = text;
            }

            /// <summary>
            /// Hex enables every mapped control and reports the Hex label for the marker.
            /// </summary>
            private void SetHex()
            {
                ValueType = HexValueType.Hex;

                _Controls!.ForEach(x =>
                {
                    x.control.Enabled = true;
                    if (x.command == ButtonCommand.Hex)
                        ScaleChangeAction?.Invoke(x.control);
                    else
                        x.control.BackColor = Color.Transparent;
                });
            }

            /// <summary>
            /// Only the single-letter keys A–F match the substring test, so decimal disables just
            /// those six.
            /// </summary>
            private void SetDec()
            {
                ValueType = HexValueType.Dec;

                _Controls!.ForEach(x =>
                {
                    x.control.Enabled =
                        "ABCDEF".Contains(x.command.ToString()) ? false : true;
                    if (x.command == ButtonCommand.Dec)
                        ScaleChangeAction?.Invoke(x.control);
                    else
                        x.control.BackColor = Color.Transparent;
                });
            }

            /// <summary>
            /// Octal disables A–F, 8 and 9.
            /// </summary>
            private void SetOct()
            {
                ValueType = HexValueType.Oct;

                _Controls!.ForEach(x =>
                {
                    x.control.Enabled =
                    !new[] { ButtonCommand.A, ButtonCommand.B, ButtonCommand.C, ButtonCommand.D, ButtonCommand.E, ButtonCommand.F,
                        ButtonCommand.Nine, ButtonCommand.Eight }.Contains(x.command);
                    if (x.command == ButtonCommand.Oct)
                        ScaleChangeAction?.Invoke(x.control);
                    else
                        x.control.BackColor = Color.Transparent;
                });
            }

            /// <summary>
            /// Binary leaves only 0 and 1 among the digit keys enabled.
            /// </summary>
            private void SetBin()
            {
                ValueType = HexValueType.Bin;

                _Controls!.ForEach(x =>
                {
                    x.control.Enabled =
                    !new[] { ButtonCommand.A, ButtonCommand.B, ButtonCommand.C, ButtonCommand.D, ButtonCommand.E, ButtonCommand.F,
                        ButtonCommand.Nine, ButtonCommand.Eight, ButtonCommand.Seven, ButtonCommand.Six, ButtonCommand.Five,
                        ButtonCommand.Four, ButtonCommand.Three, ButtonCommand.Two }.Contains(x.command);
                    if (x.command == ButtonCommand.Bin)
                        ScaleChangeAction?.Invoke(x.control);
                    else
                        x.control.BackColor = Color.Transparent;
                });
            }
        }
    }
}
