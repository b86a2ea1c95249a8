using System.ComponentModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.UserControls.Style;

namespace GarviMex.UserControls
{
    /// <summary>
    /// Navigation group: a bar of NavBarHeight showing the group's Text over the group's content
    /// (its child controls), with a split line under the bar.
    /// </summary>
    public class NavBarGroup : Panel, IStylize
    {
        private Color navBarColor = DefaultStyleConfig.DefaultTitleBackColor;
        private Color navGroupColor = DefaultStyleConfig.DefaultContextBackColor;
        private Color navForeColor = DefaultStyleConfig.DefaultTitleForeColor;
        private Color splitColor = Color.Black;
        private int navBarHeight = 40;

        public NavBarGroup()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Padding = new Padding(0, navBarHeight + 1, 0, 0);
        }

        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;
        [Category("RalvoDor")] public bool StylizeFlag { get; set; }
        [Category("RalvoDor")] public Color NavBarColor { get => navBarColor; set => this.SetAndRefresh(ref navBarColor, value); }
        [Category("RalvoDor")] public Color NavGroupColor { get => navGroupColor; set => this.SetAndRefresh(ref navGroupColor, value); }
        [Category("RalvoDor")] public Color NavForeColor { get => navForeColor; set => this.SetAndRefresh(ref navForeColor, value); }
        [Category("RalvoDor")] public Color SplitColor { get => splitColor; set => this.SetAndRefresh(ref splitColor, value); }

        [Category("RalvoDor")]
        public int NavBarHeight
        {
            get => navBarHeight;
            set
            {
                navBarHeight = Math.Max(0, value);
                Padding = new Padding(Padding.Left, navBarHeight + 1, Padding.Right, Padding.Bottom);
                Invalidate();
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(NavGroupColor);
            using (var bar = new SolidBrush(NavBarColor))
                g.FillRectangle(bar, 0, 0, Width, NavBarHeight);
            using (var split = new Pen(SplitColor))
                g.DrawLine(split, 0, NavBarHeight, Width, NavBarHeight);
            TextRenderer.DrawText(g, Text, Font, new Rectangle(8, 0, Width - 16, NavBarHeight), NavForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
            base.OnPaint(e);
        }
    }
}
