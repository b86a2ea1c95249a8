using System.ComponentModel;
using GarviMex.UserControls.Forms.Keybord;
using GarviMex.UserControls.Style;

namespace GarviMex.UserControls
{
    /// <summary>
    /// On-screen English keyboard: the text being edited with its caret on top, the keys of
    /// EnglishKeyboardPage below (in KeyBoardRect). Enter accepts the text (DialogResult.OK, when
    /// VerifyFunc allows it), Esc and the hide key (↓) cancel. Physical keys are mirrored.
    /// </summary>
    public class KeyboardForm : Form
    {
        private const int Margin_ = 8;
        private const int ContentHeight = 60;
        private readonly ContentBox _content;
        private readonly Timer _caretTimer;
        private int _caret;
        private bool _caretVisible = true;
        private bool _caretHeld;

        public KeyboardForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            KeyPreview = true;
            ClientSize = new Size(1040, 440);

            BackColor = DefaultStyleConfig.DefaultContextBackColor;
            ForeColor = DefaultStyleConfig.DefaultCheckedForeColor;
            Font = DefaultStyleConfig.DefaultKeyFont;
            ContentFont = DefaultStyleConfig.DefaultKeyFont;

            _content = new ContentBox(this) { Location = new Point(Margin_, Margin_), Size = new Size(ClientSize.Width - 2 * Margin_, ContentHeight) };
            Controls.Add(_content);
            _caretTimer = new Timer { Interval = 500 };
            _caretTimer.Tick += (_, _) =>
            {
                if (_caretHeld) return;
                _caretVisible = !_caretVisible;
                _content.Invalidate();
            };
            DefaultStyleManager.Instance.RegisterControl(this);
        }

        /// <summary>
        /// A keyboard that edits text; placed at location, or else under (or over) the owner control.
        /// </summary>
        public static KeyboardForm CreateInstance(string text, Point? location, Control owner)
        {
            var form = new KeyboardForm();
            form.Text = text ?? "";
            form._caret = form.Text.Length;
            EnglishKeyboardPage.Init(form);
            if (location.HasValue)
            {
                form.Location = location.Value;
            }
            else if (owner != null)
            {
                var area = Screen.FromControl(owner).WorkingArea;
                var ownerTop = owner.PointToScreen(Point.Empty).Y;
                var ownerBottom = ownerTop + owner.Height;
                int x = area.Left + (area.Width - form.Width) / 2;
                int y = ownerBottom + form.Height <= area.Bottom ? ownerBottom : ownerTop - form.Height;
                form.Location = new Point(x, y);
            }
            return form;
        }

        #region Properties

        /// <summary>Most characters the text may hold.</summary>
        [Browsable(false)] public int MaxCharCount { get; set; } = int.MaxValue;

        /// <summary>Tells whether the text may be accepted; null accepts any.</summary>
        [Browsable(false)] public Func<string, bool> VerifyFunc { get; set; }

        /// <summary>The area the keys are laid out in.</summary>
        [Browsable(false)]
        public Rectangle KeyBoardRect => new Rectangle(Margin_, Margin_ * 2 + ContentHeight, ClientSize.Width - 2 * Margin_, ClientSize.Height - ContentHeight - Margin_ * 3);

        [Category("RalvoDor")] public Color UnSelectedForeColor { get; set; } = DefaultStyleConfig.DefaultKeyBoardUnSelctedForeColor;
        [Category("RalvoDor")] public Color ButtonClickedBackColor { get; set; } = DefaultStyleConfig.DefaultCheckedBackColor;
        [Category("RalvoDor")] public Color ButtonMouseInBackColor { get; set; } = Color.Gray;
        [Category("RalvoDor")] public Color ButtonNomalBackColor { get; set; } = DefaultStyleConfig.DefaultTitleBackColor;
        [Category("RalvoDor")] public Color ContentBackColor { get => _contentBack; set { _contentBack = value; _content?.Invalidate(); } }
        [Category("RalvoDor")] public Color ContentForeColor { get => _contentFore; set { _contentFore = value; _content?.Invalidate(); } }
        [Category("RalvoDor")] public Font ContentFont { get => _contentFont; set { _contentFont = value; _content?.Invalidate(); } }

        private Color _contentBack = DefaultStyleConfig.DefaultTitleBackColor;
        private Color _contentFore = Color.White;
        private Font _contentFont;

        /// <summary>Caret position in the text.</summary>
        [Browsable(false)] public int CaretIndex => Math.Min(_caret, Text.Length);

        #endregion

        /// <summary>
        /// Applies a key of the keyboard: text keys insert their text at the caret.
        /// </summary>
        public void EnterChar(Keys key, string text)
        {
            var value = Text ?? "";
            _caret = Math.Min(_caret, value.Length);
            switch (key)
            {
                case Keys.Escape:
                case Keys.Down:
                    DialogResult = DialogResult.Cancel;
                    return;
                case Keys.Enter:
                    if (VerifyFunc == null || VerifyFunc(value))
                        DialogResult = DialogResult.OK;
                    else
                        System.Media.SystemSounds.Beep.Play();
                    return;
                case Keys.Back:
                    if (_caret > 0)
                    {
                        value = value.Remove(_caret - 1, 1);
                        _caret--;
                    }
                    break;
                case Keys.Delete:
                    if (_caret < value.Length) value = value.Remove(_caret, 1);
                    break;
                case Keys.Left:
                    _caret = Math.Max(0, _caret - 1);
                    break;
                case Keys.Right:
                    _caret = Math.Min(value.Length, _caret + 1);
                    break;
                default:
                    if (string.IsNullOrEmpty(text) || value.Length + text.Length > MaxCharCount) return;
                    value = value.Insert(_caret, text);
                    _caret += text.Length;
                    break;
            }
            Text = value;
            _caretVisible = true;
            _content.Invalidate();
        }

        /// <summary>
        /// True while a key is held: the caret stays shown instead of blinking.
        /// </summary>
        public void SetCaratState(bool state)
        {
            _caretHeld = state;
            if (state) _caretVisible = true;
            _content.Invalidate();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _caretTimer.Start();
            Activate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (_content != null) _content.Size = new Size(ClientSize.Width - 2 * Margin_, ContentHeight);
            base.OnSizeChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _caretTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text line on top; a control of its own, so the keys drawn on the form never cover it.
        /// </summary>
        private class ContentBox : Control
        {
            private readonly KeyboardForm _owner;

            public ContentBox(KeyboardForm owner)
            {
                _owner = owner;
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                var g = e.Graphics;
                g.Clear(_owner.ContentBackColor);
                var font = _owner.ContentFont ?? _owner.Font;
                var text = _owner.Text ?? "";
                var flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
                var height = TextRenderer.MeasureText(g, "X", font, Size.Empty, flags).Height;
                int top = (Height - height) / 2;
                var before = text.Substring(0, _owner.CaretIndex);
                int caretX = 8 + (before.Length == 0 ? 0 : TextRenderer.MeasureText(g, before, font, Size.Empty, flags).Width);
                int shift = Math.Max(0, caretX - (Width - 16));
                TextRenderer.DrawText(g, text, font, new Point(8 - shift, top), _owner.ContentForeColor, flags);
                if (_owner._caretVisible)
                {
                    using var pen = new Pen(_owner.ContentForeColor, 2);
                    g.DrawLine(pen, caretX - shift, top, caretX - shift, top + height);
                }
            }
        }
    }
}
