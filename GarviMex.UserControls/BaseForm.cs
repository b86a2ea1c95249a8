using System.ComponentModel;
using GarviMex.UserControls.Forms;

namespace GarviMex.UserControls
{
    /// <summary>
    /// Borderless window with its own header (BaseTopStrip: title and up to five icon buttons),
    /// a border of BorderThickness in BorderBackColor (ActiveBorderColor while active, when
    /// ActiveBorderVisiable) and a content area in ContentBackColor. The header moves the window.
    /// FixedToolIconInfos fills the header buttons from the right: [0] right, [1] middle,
    /// [2] left, [3] extra, [4] fourth.
    /// </summary>
    public class BaseForm : Form
    {
        private readonly BaseTopStrip _topStrip;
        private List<ToolIconInfo> _fixedToolIconInfos = new List<ToolIconInfo>();
        private readonly EventHandler[] _boundHandlers = new EventHandler[5];
        private int _borderThickness = 1;
        private Color _borderBackColor = Color.FromArgb(50, 55, 65);
        private Color _activeBorderColor = Color.FromArgb(0, 120, 215);
        private bool _activeBorderVisiable;
        private Point _dragStart;
        private bool _dragging;

        public BaseForm()
        {
            SuspendLayout();
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            _topStrip = new BaseTopStrip { Dock = DockStyle.Top, Name = "TopStrip" };
            _topStrip.TitleLabel.MouseDown += Header_MouseDown;
            _topStrip.TitleLabel.MouseMove += Header_MouseMove;
            _topStrip.TitleLabel.MouseUp += Header_MouseUp;
            _topStrip.MouseDown += Header_MouseDown;
            _topStrip.MouseMove += Header_MouseMove;
            _topStrip.MouseUp += Header_MouseUp;
            Controls.Add(_topStrip);
            Padding = new Padding(_borderThickness);
            RefreshToolIcons();
            ResumeLayout(false);
        }

        /// <summary>
        /// The header strip.
        /// </summary>
        internal BaseTopStrip TopStrip => _topStrip;

        #region Header

        [Category("RalvoDor"), Description("标题")]
        public string Title
        {
            get => _topStrip.Title;
            set
            {
                _topStrip.Title = value;
                Text = value;
            }
        }

        [Category("RalvoDor")] public Color TitleColor { get => _topStrip.TitleLabel.ForeColor; set => _topStrip.TitleLabel.ForeColor = value; }

        [Category("RalvoDor")] public Font TitleFont { get => _topStrip.TitleLabel.Font; set => _topStrip.TitleLabel.Font = value; }

        [Category("RalvoDor")] public ContentAlignment TitleAlign { get => _topStrip.TitleAlign; set => _topStrip.TitleAlign = value; }

        [Category("RalvoDor")] public Size TitleIconSize { get => _topStrip.TitleIconSize; set => _topStrip.TitleIconSize = value; }

        [Category("RalvoDor")] public Size ToolIconSize { get => _topStrip.ToolIconSize; set => _topStrip.ToolIconSize = value; }

        /// <summary>
        /// Width of the header icons (ToolIconSize keeps its height).
        /// </summary>
        [Category("RalvoDor")]
        public int IconWidth
        {
            get => _topStrip.ToolIconSize.Width;
            set => _topStrip.ToolIconSize = new Size(value, _topStrip.ToolIconSize.Height);
        }

        [Category("RalvoDor")] public int ToolIconInterval { get => _topStrip.ToolIconInterval; set => _topStrip.ToolIconInterval = value; }

        [Category("RalvoDor")] public int HeadHeight { get => _topStrip.HeadHeight; set => _topStrip.HeadHeight = value; }

        [Category("RalvoDor")] public int IconSideDistance { get => _topStrip.IconSideDistance; set => _topStrip.IconSideDistance = value; }

        [Category("RalvoDor")] public bool IsIndicatorShow { get => _topStrip.IsIndicatorShow; set => _topStrip.IsIndicatorShow = value; }

        [Category("RalvoDor")] public Color IndicatorColor { get => _topStrip.IndicatorColor; set => _topStrip.IndicatorColor = value; }

        [Category("RalvoDor")] public Color HeadBackColor { get => _topStrip.TopStripBackColor; set => _topStrip.TopStripBackColor = value; }

        /// <summary>
        /// The header icons; setting the list applies it at once (RefreshToolIcons applies later
        /// changes of its entries).
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ToolIconInfo> FixedToolIconInfos
        {
            get => _fixedToolIconInfos;
            set
            {
                _fixedToolIconInfos = value ?? new List<ToolIconInfo>();
                RefreshToolIcons();
            }
        }

        /// <summary>
        /// Shows, pictures and wires the header buttons after FixedToolIconInfos.
        /// </summary>
        public void RefreshToolIcons()
        {
            var buttons = new[] { _topStrip.RightToolBtn, _topStrip.MiddleToolBtn, _topStrip.LeftToolBtn, _topStrip.ExtraToolBtn, _topStrip.FourToolBtn };
            for (int i = 0; i < buttons.Length; i++)
            {
                var info = i < _fixedToolIconInfos.Count ? _fixedToolIconInfos[i] : null;
                var button = buttons[i];
                if (_boundHandlers[i] != null)
                {
                    button.Click -= _boundHandlers[i];
                    _boundHandlers[i] = null;
                }
                bool show = info != null && info.IsShow;
                switch (i)
                {
                    case 0: _topStrip.IsRightToolIconShow = show; break;
                    case 1: _topStrip.IsMiddleToolIconShow = show; break;
                    case 2: _topStrip.IsLeftToolIconShow = show; break;
                    case 3: _topStrip.IsExtraToolIconShow = show; break;
                    case 4: _topStrip.IsFourToolIconShow = show; break;
                }
                button.Icon = info?.Icon;
                if (info?.ClickHandler != null)
                {
                    _boundHandlers[i] = info.ClickHandler;
                    button.Click += info.ClickHandler;
                }
            }
        }

        private void Header_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            _dragging = true;
            _dragStart = Control.MousePosition;
        }

        private void Header_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_dragging) return;
            var p = Control.MousePosition;
            Location = new Point(Location.X + p.X - _dragStart.X, Location.Y + p.Y - _dragStart.Y);
            _dragStart = p;
        }

        private void Header_MouseUp(object sender, MouseEventArgs e) => _dragging = false;

        #endregion

        #region Border and content

        [Category("RalvoDor"), Description("边框粗细")]
        public int BorderThickness
        {
            get => _borderThickness;
            set
            {
                _borderThickness = Math.Max(0, value);
                Padding = new Padding(_borderThickness);
                Invalidate();
            }
        }

        [Category("RalvoDor"), Description("边框颜色")]
        public Color BorderBackColor { get => _borderBackColor; set { _borderBackColor = value; Invalidate(); } }

        [Category("RalvoDor"), Description("激活时边框颜色")]
        public Color ActiveBorderColor { get => _activeBorderColor; set { _activeBorderColor = value; Invalidate(); } }

        [Category("RalvoDor"), Description("激活时是否显示边框颜色")]
        public bool ActiveBorderVisiable { get => _activeBorderVisiable; set { _activeBorderVisiable = value; Invalidate(); } }

        [Category("RalvoDor"), Description("内容背景色")]
        public Color ContentBackColor { get => BackColor; set => BackColor = value; }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (ActiveBorderVisiable) Invalidate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (ActiveBorderVisiable) Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderThickness <= 0) return;
            var color = ActiveBorderVisiable && Form.ActiveForm == this ? ActiveBorderColor : BorderBackColor;
            using var pen = new Pen(color, BorderThickness) { Alignment = System.Drawing.Drawing2D.PenAlignment.Inset };
            e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }

        #endregion
    }
}
