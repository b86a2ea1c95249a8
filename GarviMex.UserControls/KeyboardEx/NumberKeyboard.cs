using System.ComponentModel;
using GarviMex.Controls.Language;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Controls.KeyboardEx
{
    /// <summary>
    /// Decimal number pad: digits, point, sign, backspace, clear, max/min and the SI prefix (unit)
    /// keys, driven by EditInfo (or, for the generator amplitude, EditInfoAWG with the Vpp / Vrms /
    /// dBm unit keys). Ok checks the entry against the range and raises OkClick with the value;
    /// an entry out of range or malformed shows the message instead.
    /// </summary>
    public class NumberKeyboard : UserControl, IStylize
    {
        private const int ButtonWidth = 72;
        private const int ButtonHeight = 50;
        private const int Spacing = 6;
        private const int ValueHeight = 56;
        private const int MessageHeight = 26;

        private readonly EditInfo _edit;
        private readonly EditInfoAWG _editAwg;
        private readonly GarviMexLabel _lblValue;
        private readonly GarviMexLabel _lblUnit;
        private readonly GarviMexLabel _lblMsg;
        private readonly GarviMexIconButton _btnOk;
        private readonly GarviMexIconButton _btnCancel;
        private readonly Dictionary<ControlCommand, Control> _keys = new Dictionary<ControlCommand, Control>();
        private int _messageVersion;

        /// <summary>
        /// A pad for a plain value (EditInfo), or with isAwg for a generator amplitude (EditInfoAWG).
        /// </summary>
        public NumberKeyboard(bool isAwg = false)
        {
            SuspendLayout();
            BackColor = DefaultStyleConfig.DefaultContextBackColor;
            Size = new Size(Spacing + 6 * (ButtonWidth + Spacing), ValueHeight + MessageHeight + 2 * Spacing + 5 * (ButtonHeight + Spacing));

            _lblValue = new GarviMexLabel
            {
                Location = new Point(Spacing, Spacing),
                Size = new Size(4 * (ButtonWidth + Spacing) - Spacing, ValueHeight),
                TextAlign = ContentAlignment.MiddleRight,
                BackColor = DefaultStyleConfig.DefaultTitleBackColor,
                ForeColor = DefaultStyleConfig.DefaultTitleForeColor,
                Font = new Font(DefaultStyleConfig.DefaultContextFont.FontFamily, 18f),
                IsOmittext = true,
            };
            _lblUnit = new GarviMexLabel
            {
                Location = new Point(_lblValue.Right + Spacing, Spacing),
                Size = new Size(2 * ButtonWidth + Spacing, ValueHeight),
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = DefaultStyleConfig.DefaultTitleBackColor,
                ForeColor = DefaultStyleConfig.DefaultTitleForeColor,
                Font = new Font(DefaultStyleConfig.DefaultContextFont.FontFamily, 18f),
            };
            _lblMsg = new GarviMexLabel
            {
                Location = new Point(Spacing, _lblValue.Bottom),
                Size = new Size(Width - 2 * Spacing, MessageHeight),
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Color.OrangeRed,
                BackColor = Color.Transparent,
                Font = DefaultStyleConfig.DefaultContextFont,
            };
            Controls.Add(_lblValue);
            Controls.Add(_lblUnit);
            Controls.Add(_lblMsg);
            _keys[ControlCommand.Value] = _lblValue;
            _keys[ControlCommand.UnitLab] = _lblUnit;

            // Digits, point and sign on the left, editing keys next to them, unit keys on the right.
            AddKey(ControlCommand.Seven, "7", 0, 0); AddKey(ControlCommand.Eight, "8", 0, 1); AddKey(ControlCommand.Nine, "9", 0, 2);
            AddKey(ControlCommand.Four, "4", 1, 0); AddKey(ControlCommand.Five, "5", 1, 1); AddKey(ControlCommand.Six, "6", 1, 2);
            AddKey(ControlCommand.One, "1", 2, 0); AddKey(ControlCommand.Two, "2", 2, 1); AddKey(ControlCommand.Three, "3", 2, 2);
            AddKey(ControlCommand.Zero, "0", 3, 0); AddKey(ControlCommand.Point, ".", 3, 1); AddKey(ControlCommand.Sign, "+/-", 3, 2);
            AddKey(ControlCommand.Bs, "←", 0, 3);
            AddKey(ControlCommand.Clear, "C", 1, 3);
            AddKey(ControlCommand.Max, "Max", 2, 3);
            AddKey(ControlCommand.Min, "Min", 3, 3);
            AddKey(ControlCommand.Unit4, "", 0, 4); AddKey(ControlCommand.Unit3, "", 0, 5);
            AddKey(ControlCommand.Unit2, "", 1, 4); AddKey(ControlCommand.Unit5, "", 1, 5);
            AddKey(ControlCommand.Unit1, "", 2, 4); AddKey(ControlCommand.Unit0, "", 2, 5);
            AddKey(ControlCommand.Unit9, "", 3, 4); AddKey(ControlCommand.Unit8, "", 3, 5);
            AddKey(ControlCommand.Unit7, "", 4, 4); AddKey(ControlCommand.Unit6, "", 4, 5);

            _btnCancel = CreateButton(LanguageManger.Instance.GetIDMessage("QuXiao", "text", "取消"), 4, 0, 2);
            _btnOk = CreateButton(LanguageManger.Instance.GetIDMessage("QueDing", "text", "确定"), 4, 2, 2);
            _btnCancel.Click += (_, _) => CancelClick?.Invoke(this, EventArgs.Empty);
            _btnOk.Click += (_, _) => Ok();

            var list = _keys.Select(x => new KeyValuePair<Control, ControlCommand>(x.Value, x.Key)).ToList();
            IsAwg = isAwg;
            if (isAwg)
            {
                _editAwg = new EditInfoAWG(list);
                _editAwg.SIUnitChange += (_, args) => MarkUnit(args.previousUnitCtl, args.currentUnitCtl);
                _editAwg.ReachDecimalNumber += ReachDecimalNumber;
            }
            else
            {
                _edit = new EditInfo(list);
                _edit.SIUnitChange += (_, args) => MarkUnit(args.previousUnitCtl, args.currentUnitCtl);
                _edit.ReachDecimalNumber += ReachDecimalNumber;
            }
            ResumeLayout(false);
        }

        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;

        [Category("RalvoDor")] public bool StylizeFlag { get; set; }

        /// <summary>Edits a generator amplitude (EditInfoAWG).</summary>
        [Browsable(false)] public bool IsAwg { get; }

        /// <summary>Raised with the accepted value.</summary>
        public event EventHandler<EventArgs<double>> OkClick;

        public event EventHandler CancelClick;

        /// <summary>The amplitude unit chosen (Vpp, Vrms or dBm), for an AWG pad.</summary>
        [Browsable(false)] public string Unit => _editAwg?.Unit;

        /// <summary>
        /// Starts an entry of a value between min and max with the given decimals and unit
        /// (useSI: SI prefixes can be typed and are shown).
        /// </summary>
        public void SetValue(double value, double max, double min, int decimals, string unit, bool useSI = true)
        {
            if (_edit == null) throw new InvalidOperationException("AWG pad: use SetAwgValue");
            _edit.UseSI = useSI;
            _edit.SetEditInfo(value, decimals, unit ?? "", max, min);
        }

        /// <summary>
        /// Starts an entry of an amplitude in unit (Vpp, mVpp, Vrms, mVrms or dBm) with the limits
        /// of each kind.
        /// </summary>
        public void SetAwgValue(double value, int decimals, string unit, double maxVpp, double minVpp, double maxVrms, double minVrms, double maxdBm, double mindBm)
        {
            if (_editAwg == null) throw new InvalidOperationException("Plain pad: use SetValue");
            _editAwg.SetEditInfo(value, decimals, unit ?? "", maxVpp, minVpp, maxVrms, minVrms, maxdBm, mindBm);
        }

        /// <summary>Applies one key of the pad.</summary>
        public void EnterCommand(ControlCommand command)
        {
            if (_edit != null) _edit.EnterCommand(command);
            else _editAwg.EnterCommand(command);
        }

        private void Ok()
        {
            bool error;
            string msg;
            double value = _edit != null ? _edit.GetValue(out error, out msg) : _editAwg.GetValue(out error, out msg);
            if (error)
            {
                ShowMessage(msg);
                return;
            }
            OkClick?.Invoke(this, value);
        }

        private void ReachDecimalNumber() =>
            ShowMessage(LanguageManger.Instance.GetIDMessage("XiaoShuWeiShuYiDaShangXian", "text", "小数位数已达上限"));

        private async void ShowMessage(string msg)
        {
            int version = ++_messageVersion;
            _lblMsg.Text = msg;
            _lblMsg.Visible = true;
            await Task.Delay(3000);
            if (version == _messageVersion && !IsDisposed) _lblMsg.Visible = false;
        }

        private static void MarkUnit(Control previous, Control current)
        {
            if (previous is GarviMexIconButton p) p.IsChoosed = false;
            if (current is GarviMexIconButton c) c.IsChoosed = true;
        }

        private void AddKey(ControlCommand command, string text, int row, int col)
        {
            var button = CreateButton(text, row, col, 1);
            button.Click += (_, _) => EnterCommand(command);
            _keys[command] = button;
        }

        private GarviMexIconButton CreateButton(string text, int row, int col, int span)
        {
            var button = new GarviMexIconButton
            {
                Text = text,
                Location = new Point(Spacing + col * (ButtonWidth + Spacing), _lblMsg.Bottom + Spacing + row * (ButtonHeight + Spacing)),
                Size = new Size(span * ButtonWidth + (span - 1) * Spacing, ButtonHeight),
                BackColor = DefaultStyleConfig.DefaultTitleBackColor,
                ForeColor = DefaultStyleConfig.DefaultTitleForeColor,
                MouseinBackColor = Color.Gray,
                MouseinForeColor = DefaultStyleConfig.DefaultTitleForeColor,
                PressedBackColor = DefaultStyleConfig.DefaultCheckedBackColor,
                PressedForeColor = DefaultStyleConfig.DefaultTitleForeColor,
                Font = new Font(DefaultStyleConfig.DefaultContextFont.FontFamily, 14f),
                TabStop = false,
            };
            Controls.Add(button);
            return button;
        }

        /// <summary>Typing on a keyboard works like the keys of the pad.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            ControlCommand? command = keyData switch
            {
                >= Keys.D0 and <= Keys.D9 => ControlCommand.Zero + (keyData - Keys.D0),
                >= Keys.NumPad0 and <= Keys.NumPad9 => ControlCommand.Zero + (keyData - Keys.NumPad0),
                Keys.OemPeriod or Keys.Decimal => ControlCommand.Point,
                Keys.OemMinus or Keys.Subtract => ControlCommand.Sign,
                Keys.Back => ControlCommand.Bs,
                Keys.Delete => ControlCommand.Clear,
                _ => null,
            };
            if (command.HasValue)
            {
                EnterCommand(command.Value);
                return true;
            }
            if (keyData == Keys.Enter)
            {
                Ok();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
