/*
 * Draws a context menu and its menu items by hand in chosen colours. Each time the strip opens,
 * DropOpen resets every ToolStripMenuItem's height, padding and back colour, and the first time it
 * meets an item it attaches Paint handlers that clear the item, render its background and submenu
 * triangle through Svg, and draw the text with TextRenderer. Submenus are styled the same way when
 * they open. styledItems records items that already have handlers, and the handlers read the
 * colour, height, alignment and triangle properties at paint time.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Svg;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GarviMex.Controls.Language;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;

namespace GarviMex.UserControls
{
    public class GarviMexContextMenuStrip : ContextMenuStrip, ILanguageControl
    {
        private LanguagePattern languagePattern = LanguagePattern.None;

        private Color backColor = System.Drawing.Color.Gray;

        private Color foreColor = System.Drawing.Color.Black;

        private int itemHeight = 24;

        private Color selectedBackColor = System.Drawing.Color.Blue;

        private Color selectForeColor = System.Drawing.Color.Black;

        private ContentAlignment textAlign = ContentAlignment.MiddleLeft;

        private int triangleWidth = 6;

        private bool autoSize = false;

        /// <summary>
        /// Weak keys let items that are removed and dropped be collected; only the presence of a
        /// key matters, the stored value is null.
        /// </summary>
        private readonly ConditionalWeakTable<ToolStripMenuItem, object> styledItems = new ConditionalWeakTable<ToolStripMenuItem, object>();

        public GarviMexContextMenuStrip()
        {
            // Both constructors run the same setup, so a change to one must be made in the other
            // too.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, true);
            // This sets this class's own AutoSize, which only stores the field.
            AutoSize = false;

            // Items are restyled on every opening; only ToolStripMenuItem entries are styled.
            Opened += (object sender, EventArgs args) =>
            {
                try
                {
                    // Any exception thrown while styling is caught and dropped so the opening goes
                    // on; submenu items wait for their own DropDownOpened.
                    DropOpen(Items.OfType<ToolStripMenuItem>());
                }
                catch
                {
                }
            };

            Renderer = new CustomProfessionalRenderer();
        }

        public GarviMexContextMenuStrip(System.ComponentModel.IContainer container) : base(container)
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, true);
            AutoSize = false;

            Opened += (object sender, EventArgs args) =>
            {
                try
                {
                    DropOpen(Items.OfType<ToolStripMenuItem>());
                }
                catch
                {
                }
            };

            Renderer = new CustomProfessionalRenderer();
        }

        /// <summary>
        /// 处理弹出菜单栏中的图标绘制
        /// </summary>
        /// <param name="items"></param>
        private void DropOpen(IEnumerable<ToolStripMenuItem> items)
        {
            // Count() enumerates the sequence once here and ToList below enumerates it again; an
            // empty or null sequence does nothing.
            if (items == null || items.Count() == 0)
                return;

            try
            {

                items.ToList().ForEach(x =>
                {
                    // These four settings are reapplied on every opening, so an ItemHeight change
                    // reaches items the next time the menu opens.
                    x.AutoSize = false;

                    x.Height = ItemHeight;

                    x.Padding = new Padding(0);

                    x.BackColor = System.Drawing.Color.Transparent;

                    // An item already in the table returns here, so each Paint and DropDownOpened
                    // handler is attached at most once per item.
                    if (styledItems.TryGetValue(x, out _))
                        return;
                    styledItems.Add(x, null);

                    if (x.DropDown != null)
                    {
                        // Handlers are added only the first time an item is styled.
                        x.DropDown.Paint += (object sender, PaintEventArgs args) =>
                        {
                            // BackColor and ForeColor are this strip's own properties, read at
                            // paint time, so later colour changes apply without reattaching.
                            args.Graphics.Clear(BackColor);

                            // Draws the parent item's text inside the clip rectangle, aligned by
                            // TextAlign.
                            TextRenderer.DrawText(args.Graphics, x.Text, x.Font, args.ClipRectangle, ForeColor, GetTextFormatFlags());
                        };
                    }

                    x.Paint += (object sender, PaintEventArgs args) =>
                    {
                        // Selected chooses SelectedBackColor here and SelectForeColor for the text
                        // below.
                        var tbackedColor = x.Selected ? this.SelectedBackColor : this.BackColor;

                        // Mono hands every item the strip's whole graphics, only moved to the item:
                        // the clip keeps the clearing below to this item.
                        args.Graphics.SetClip(new Rectangle(Point.Empty, x.Size));
                        args.Graphics.Clear(tbackedColor);

                        var renderer = SvgRenderer.FromGraphics(args.Graphics);

                        var group = new SvgGroup();

                        var childrenm = group.Children;

                        // The rectangle is item-sized at the origin, matching the clip set above.
                        var bgRect = new SvgRectangle
                        {
                            X = 0,
                            Y = 0,
                            Width = x.Bounds.Width,
                            Height = x.Bounds.Height
                        };
                        bgRect.StrokeWidth = new SvgUnit(0);
                        bgRect.Fill = new SvgColourServer(tbackedColor);

                        childrenm.Add(bgRect);

                        // The triangle marks only items that have submenu entries at paint time.
                        if (x.DropDownItems.Count > 0)
                        {
                            // Starts at (W - 2T, H/2 - T), goes to the tip and back, closing a
                            // right-pointing triangle T wide and 2T tall: W 120, H 24, T 6 give
                            // (108,6), (114,12), (108,18), tip 6 px from the right edge.
                            string trianglePath = $"M{x.Bounds.Width - (TriangleWidth * 3) + TriangleWidth},{x.Bounds.Height / 2 - (TriangleWidth)} l{TriangleWidth},{TriangleWidth} l{-TriangleWidth},{TriangleWidth}Z";
                            var children = group.Children;

                            var path = new SvgPath
                            {
                                PathData = SvgPathBuilder.Parse(trianglePath)
                            };
                            path.Fill = new SvgColourServer(this.ForeColor);
                            path.FillOpacity = 1;
                            children.Add(path);
                        }

                        // The group is rendered before the text so the text lies over the
                        // background and triangle.
                        group.RenderElement(renderer);

                        var textRect = x.Bounds;
                        // Bounds is in the strip's coordinates while the graphics origin is the
                        // item, so Y is reset to 0; X keeps Bounds.X.
                        textRect.Y = 0;

                        TextRenderer.DrawText(args.Graphics,
                            x.Text,
                            x.Font,
                            textRect,
                            x.Selected ? this.SelectForeColor : this.ForeColor,
                            GetTextFormatFlags());

                        // A renderer is created for each paint and disposed here, after the text.
                        renderer.Dispose();
                    };

                    // Whether a submenu gets DropDownOpened styling is fixed at the item's first
                    // styling: it needs submenu entries then, since the table check above stops
                    // later passes from reaching here.
                    if (x.DropDownItems.Count > 0)
                    {
                        x.DropDownOpened += (object sender, EventArgs args) =>
                        {
                            // Recursion goes one level per opening: a submenu's items are styled
                            // when that submenu opens.
                            DropOpen(x.DropDownItems.OfType<ToolStripMenuItem>());
                        };
                    }
                });
            }
            catch
            {
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The Clear with this strip's BackColor is what colours the background before the
            // items paint.
            e.Graphics.Clear(BackColor);

            var renderer = SvgRenderer.FromGraphics(e.Graphics);

            var group = new SvgGroup();

            var children = group.Children;

            var bgRect = new SvgRectangle
            {
                X = 0,
                Y = 0,
                Width = e.ClipRectangle.Width,
                Height = e.ClipRectangle.Height
            };
            bgRect.Fill = new SvgColourServer(this.BackColor);
            bgRect.FillOpacity = 0;

            children.Add(bgRect);

            group.RenderElement(renderer);

            renderer.Dispose();

            // base.OnPaint runs last so the items paint over the cleared background.
            base.OnPaint(e);
        }

        /// <summary>
        /// Maps TextAlign to TextRenderer flags; Left and Top are zero in TextFormatFlags, so
        /// TopLeft gives the top-left default and the Left in TopCenter adds nothing.
        /// </summary>
        private TextFormatFlags GetTextFormatFlags()
        {
            switch (TextAlign)
            {
                case ContentAlignment.TopCenter:
                    return TextFormatFlags.HorizontalCenter | TextFormatFlags.Left;

                case ContentAlignment.TopLeft:
                    return TextFormatFlags.Left;

                case ContentAlignment.TopRight:
                    return TextFormatFlags.Right;

                case ContentAlignment.MiddleCenter:
                    return TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

                case ContentAlignment.MiddleLeft:
                    return TextFormatFlags.VerticalCenter;

                case ContentAlignment.MiddleRight:
                    return TextFormatFlags.VerticalCenter | TextFormatFlags.Right;

                case ContentAlignment.BottomCenter:
                    return TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom;

                case ContentAlignment.BottomLeft:
                    return TextFormatFlags.Bottom;

                case ContentAlignment.BottomRight:
                    return TextFormatFlags.Bottom | TextFormatFlags.Right;

                // Any value outside the nine single alignments, such as combined flags, falls to
                // Default.
                default:
                    return TextFormatFlags.Default;
            }
        }

        #region 属性

        [Category("RalvoDor")]
        [DefaultValue(typeof(LanguagePattern), "None")]
        [Description("多语言处理方式")]
        public LanguagePattern LanguagePattern
        {
            get
            {
                return languagePattern;
            }
            set
            {
                languagePattern = value;
            }
        }

        /// <summary>
        /// Declared without override, this hides Control.BackColor: code reading the base property
        /// does not see this value, while the paint code here reads this one.
        /// </summary>
        [Browsable(true)]
        [DisplayName("背景颜色")]
        [Description("背景颜色")]
        [DefaultValue(typeof(Color), "Gray")]
        [Category("RalvoDor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                // Goes through SetAndRefresh, as every settable property here does except
                // LanguagePattern, SelectForeColor and AutoSize.
                this.SetAndRefresh(ref backColor, value);
            }
        }

        [Browsable(true)]
        [DisplayName("文字颜色")]
        [Description("文字颜色")]
        [DefaultValue(typeof(Color), "Black")]
        [Category("RalvoDor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                this.SetAndRefresh(ref foreColor, value);
            }
        }

        /// <summary>
        /// No range check is applied; DropOpen copies the value onto each item's Height.
        /// </summary>
        [Browsable(true)]
        [DisplayName("项高度")]
        [Description("项高度")]
        [DefaultValue(typeof(int), "24")]
        [Category("RalvoDor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ItemHeight
        {
            get
            {
                return itemHeight;
            }
            set
            {
                this.SetAndRefresh(ref itemHeight, value);
            }
        }

        [Browsable(true)]
        [DisplayName("选中时背景颜色")]
        [Description("选中时背景颜色")]
        [DefaultValue(typeof(Color), "Blue")]
        [Category("RalvoDor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color SelectedBackColor
        {
            get
            {
                return selectedBackColor;
            }
            set
            {
                this.SetAndRefresh(ref selectedBackColor, value);
            }
        }

        [Browsable(true)]
        [DisplayName("选中时文字颜色")]
        [Description("选中时文字颜色")]
        [DefaultValue(typeof(Color), "Black")]
        [Category("RalvoDor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color SelectForeColor
        {
            get
            {
                return selectForeColor;
            }
            set
            {
                // Assigned directly without SetAndRefresh; it is read only when an item repaints.
                selectForeColor = value;
            }
        }

        [Browsable(true)]
        [DisplayName("文字对齐方式")]
        [Description("文字对齐方式")]
        [DefaultValue(typeof(ContentAlignment), "MiddleLeft")]
        [Category("RalvoDor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ContentAlignment TextAlign
        {
            get
            {
                return textAlign;
            }
            set
            {
                this.SetAndRefresh(ref textAlign, value);
            }
        }

        /// <summary>
        /// No range check; with 0 the path collapses to a single point, and negative values mirror
        /// the triangle to point left.
        /// </summary>
        [Browsable(true)]
        [DisplayName("三角形宽度")]
        [Description("三角形宽度")]
        [DefaultValue(typeof(int), "6")]
        [Category("RalvoDor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int TriangleWidth
        {
            get
            {
                return triangleWidth;
            }
            set
            {
                this.SetAndRefresh(ref triangleWidth, value);
            }
        }
        /// <summary>
        /// Hidden from the property grid; it hides ToolStrip.AutoSize and only stores the field.
        /// </summary>
        [Browsable(false)]
        [DisplayName("自动大小")]
        [Description("自动大小")]
        [DefaultValue(typeof(bool), "false")]
        [Category("RalvoDor")]
        public bool AutoSize
        {
            get
            {
                return autoSize;
            }
            set
            {
                autoSize = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Professional renderer whose empty border override draws no border. The items' background,
    /// check and text are left to the items' Paint handlers of the strip (Mono renders them after
    /// those handlers, over their painting).
    /// </summary>
    public class CustomProfessionalRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

        /// <summary>
        /// With this empty, no professional hover background is drawn; the Selected check in the
        /// item Paint handler supplies the highlight.
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// No check marks are drawn, and the item Paint handler draws nothing for the checked state
        /// either.
        /// </summary>
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
        }

        /// <summary>
        /// Item text comes only from TextRenderer.DrawText in the Paint handlers, aligned through
        /// GetTextFormatFlags.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
        }
    }
}
