namespace GarviMex.UserControls
{
    /// <summary>
    /// A panel drawn over the owner's form (not clipped by the owner's parent), e.g. the open part
    /// of a drop-down. Show puts it on the form and Refresh places and draws it; the derived class
    /// draws the content (DrawContext).
    /// </summary>
    public class GarviMexDropDown<T> : Control where T : Control
    {
        protected T _owner;

        public GarviMexDropDown(T owner)
        {
            _owner = owner;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        /// <summary>Vertical offset of the content inside the panel.</summary>
        public int HeightOffset { get; set; }

        /// <summary>Opacity of the background in percent.</summary>
        public int Backopacity { get; set; } = 100;

        public int X { get => Left; set => Left = value; }

        public int Y { get => Top; set => Top = value; }

        public virtual void DrawContext(Graphics graphics)
        {
        }

        /// <summary>Puts the panel on the owner's form, on top of its controls.</summary>
        public new void Show()
        {
            var form = _owner.FindForm();
            if (form == null) return;
            if (Parent != form) form.Controls.Add(this);
            Visible = true;
            BringToFront();
            Refresh();
        }

        /// <summary>Takes the panel off the form.</summary>
        public new void Hide()
        {
            Visible = false;
            Parent?.Controls.Remove(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawContext(e.Graphics);
            base.OnPaint(e);
        }
    }
}
