using System.ComponentModel;

namespace GarviMex.UserControls
{
    /// <summary>
    /// A row of texts and icons (DataSource: strings and images, anything else shown as its
    /// text), laid out left to right in flowLayoutPanel1.
    /// </summary>
    public class GarviMexStringIconFlowPanel : UserControl
    {
        protected FlowLayoutPanel flowLayoutPanel1;
        private List<object> _dataSource;

        public GarviMexStringIconFlowPanel()
        {
            flowLayoutPanel1 = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = false,
                Margin = new Padding(0),
                Padding = new Padding(0),
                Name = "flowLayoutPanel1",
            };
            Controls.Add(flowLayoutPanel1);
        }

        /// <summary>Height of an icon (and of the row).</summary>
        [Category("RalvoDor")] public int ContentRowHeight { get; set; } = 20;

        [Category("RalvoDor")] public int IconWidth { get; set; } = 20;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual List<object> DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                FreshElementsLayout();
            }
        }

        /// <summary>Builds the row again from DataSource.</summary>
        protected virtual void FreshElementsLayout()
        {
            flowLayoutPanel1.SuspendLayout();
            foreach (Control c in flowLayoutPanel1.Controls.Cast<Control>().ToList()) c.Dispose();
            flowLayoutPanel1.Controls.Clear();
            if (_dataSource != null)
            {
                foreach (var item in _dataSource)
                {
                    Control element = item is Image image
                        ? new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(IconWidth, ContentRowHeight), Margin = new Padding(0) }
                        : new Label { Text = item?.ToString() ?? "", AutoSize = true, ForeColor = ForeColor, Font = Font, Margin = new Padding(0), Height = ContentRowHeight, TextAlign = ContentAlignment.MiddleLeft };
                    flowLayoutPanel1.Controls.Add(element);
                }
            }
            flowLayoutPanel1.ResumeLayout();
            Invalidate();
        }

        protected new virtual void Invalidate() => base.Invalidate();
    }
}
