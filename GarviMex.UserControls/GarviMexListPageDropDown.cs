/*
 * Draws the drop-down panel of a list page and places it on the form. DrawContext builds an SVG
 * group with the background rectangle and an optional header band, and collects every text entry
 * in a list. It renders the group through an SvgRenderer wrapped around the Graphics, then draws
 * the collected texts with GDI+ DrawString, so the text sits on top of the shapes. Refresh maps
 * the owner's screen rectangle into form client coordinates, bottom-aligns the panel with the
 * owner so it extends upward, and sizes it with GetRealityHeight.
 */
using Svg;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarviMex.Controls.Common.APIs;
using GarviMex.Controls.Common;
using GarviMex.Controls.Language;

namespace GarviMex.UserControls
{
    /// <summary>
    /// Drop-down panel for a GarviMexListPage. It draws a background, an optional header band, the
    /// measurement name and one label/value row per display item.
    /// </summary>
    internal class GarviMexListPageDropDown : GarviMexDropDown<GarviMexListPage>
    {
        #region Properties

        /// <summary>
        /// Pixels by which both the label column and the value column are shifted left. At the
        /// default 0, labels end at the middle of the panel and values start there.
        /// </summary>
        internal int DrawValueOffset { get; set; } = 0;

        public GarviMexListPageDropDown(GarviMexListPage GarviMexListPage) : base(GarviMexListPage)
        {

        }

        #endregion

        #region Overrides

        public override void DrawContext(Graphics graphics)
        {
            // With no display items, nothing is drawn, not even the background, and no renderer is
            // created.
            if (_owner.RunTimeDisplayItemCount == 0) { return; }
            ISvgRenderer InvokeSvgRenderer = SvgRenderer.FromGraphics(graphics);
            // Texts are gathered here and drawn only after the shapes, so the background and
            // header fills cannot cover them. The drawing loop reads only the two StringAlignment
            // members. The TextFormatFlags member is stored but not used there.
            List<(string text, RectangleF textrect, Color Color, TextFormatFlags format, StringAlignment textflags, StringAlignment lineflags, Font font)> SvgText = new List<(string, RectangleF, Color, TextFormatFlags, StringAlignment, StringAlignment, Font)>();
            SvgGroup MajorGroup = new SvgGroup();

            #region background

            // The rectangle is inset by half the border thickness so that a stroke centred on its
            // edge stays inside the panel. For example, a thickness of 2 gives X = 1 and a width
            // of owner width - 2.
            SvgRectangle background = new SvgRectangle
            {
                X = 0.5f * _owner.BorderThickness,
                Y = 0.5f * _owner.BorderThickness + HeightOffset,
                Width = _owner.Width - _owner.BorderThickness,
                Height = GetRealityHeight() - _owner.BorderThickness,
                Fill = new SvgColourServer(_owner.BackColor),
                FillOpacity = Backopacity / 100f,
                Stroke = new SvgColourServer(_owner.BorderColor),
                StrokeWidth = new SvgUnit((float)_owner.BorderThickness),
                StrokeOpacity = 1f,
                StrokeDashArray = new SvgUnitCollection()
            };

            MajorGroup.Children.Add(background);

            // At this point the last child is the background rectangle, so the dash pattern goes
            // onto its border. An empty collection leaves the border solid.
            if (_owner.DashArray != null && _owner.DashArray.Length > 0)
            {
                foreach (var dash in _owner.DashArray)
                {
                    (MajorGroup.Children[MajorGroup.Children.Count - 1] as SvgRectangle).StrokeDashArray.Add(dash);
                }
            }

            #endregion

            #region Header
            // The header band spans the full panel width and is added after the background, so it
            // is painted over it.
            if (_owner.ShowHeader)
            {
                MajorGroup.Children.Add(
                new SvgRectangle
                {
                    X = 0f,
                    Y = HeightOffset,
                    Height = _owner.DropedHeaderHeight,
                    Width = _owner.Width,
                    Fill = new SvgColourServer(_owner.HeaderBackColor),
                    FillOpacity = 1
                });
                RectangleF headetextRec = new(0, HeightOffset, _owner.Height, _owner.DropedHeaderHeight);
                int x = 10;
                // The arrow goes in a 10-pixel strip at the left edge, raised 3 pixels. The header
                // text always starts at x = 10, whether or not the arrow is shown.
                if (_owner.ShowIndicator)
                {
                    headetextRec = new(1, HeightOffset - 3, x, _owner.DropedHeaderHeight);
                    SvgText.Add(("↑", headetextRec, Color.White,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter
                        , StringAlignment.Center,
                       StringAlignment.Center, _owner.DropedHeaderFont));
                }

                headetextRec = new(x, HeightOffset, Width - _owner.Height * 2, _owner.DropedHeaderHeight);
                SvgText.Add((_owner.Header, headetextRec, _owner.HeaderForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
                  , StringAlignment.Near,
                 StringAlignment.Center, _owner.DropedHeaderFont));

                // Both HeaderInfos and HeaderInfoForeColors are indexed at 0 and 1, so each needs
                // at least two entries. When entry 1 is empty, only entry 0 is drawn, in a
                // right-hand cell as wide as the owner's height. Otherwise entry 1 takes that cell
                // at half width, and entry 0 is moved left by its own measured width.
                if (string.IsNullOrEmpty(_owner.HeaderInfos[1]))
                {
                    headetextRec = new(Width - _owner.Height, HeightOffset, _owner.Height, _owner.DropedHeaderHeight);
                    SvgText.Add((_owner.HeaderInfos[0], headetextRec, _owner.HeaderInfoForeColors[0],
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
                      , StringAlignment.Center,
                     StringAlignment.Center, _owner.DropedHeaderFont));
                }
                else
                {
                    headetextRec = new(Width - _owner.Height, HeightOffset, _owner.Height / 2, _owner.DropedHeaderHeight);
                    SvgText.Add((_owner.HeaderInfos[1], headetextRec, _owner.HeaderInfoForeColors[1],
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
                      , StringAlignment.Center,
                     StringAlignment.Center, _owner.DropedHeaderFont));

                    SizeF infoSize = graphics.MeasureString(_owner.HeaderInfos[0], _owner.DropedHeaderFont);

                    headetextRec = new(Width - _owner.Height - infoSize.Width, HeightOffset, _owner.Height / 2, _owner.DropedHeaderHeight);
                    SvgText.Add((_owner.HeaderInfos[0], headetextRec, _owner.HeaderInfoForeColors[0],
                          TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
                        , StringAlignment.Center,
                       StringAlignment.Center, _owner.DropedHeaderFont));
                }


            }
            #endregion

            #region Item

            // The measurement-name row sits directly under the header area. It uses a bold copy of
            // DropedMeasNameItemFont, whatever that font's own style is.
            SvgText.Add((_owner.MeasItemName, new RectangleF(0, HeightOffset + _owner.DropedHeaderHeight, _owner.Width, _owner.MeasNameItemHeight), _owner.DisplayForeColor,
                     TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
                   , StringAlignment.Center,
                   StringAlignment.Center, new Font(_owner.DropedMeasNameItemFont.FontFamily, _owner.DropedMeasNameItemFont.Size, FontStyle.Bold)));

            // Row i starts at HeightOffset + DropedHeaderHeight + MeasNameItemHeight + i *
            // DropedValueItemHeight. For example, with values 0, 30, 25 and 20, row 2 starts at
            // 95. The label is right-aligned in the left half, and a colon is appended after the
            // display member.
            for (int i = 0; i < _owner.RunTimeDisplayItemCount; i++)
            {
                SvgText.Add((_owner.GetDisplayMemberValue(i)?.ToString() + ":", new RectangleF(-DrawValueOffset, _owner.DropedValueItemHeight * i + _owner.DropedHeaderHeight + _owner.MeasNameItemHeight + HeightOffset, _owner.Width / 2, _owner.DropedValueItemHeight), _owner.DisplayForeColor
                   , TextFormatFlags.Left | TextFormatFlags.VerticalCenter
                 , StringAlignment.Far,
                 StringAlignment.Center, _owner.DropedValueFont));

                var valueString = _owner.GetValueMemberValue(i)?.ToString() ?? "";
                // The value rectangle is exactly as wide as the measured value text, so the
                // near-aligned value starts at the panel's midpoint.
                SizeF valueSizeF = graphics.MeasureString(valueString, _owner.DropedValueFont);

                SvgText.Add((_owner.GetValueMemberValue(i)?.ToString() ?? "", new RectangleF(_owner.Width / 2 - DrawValueOffset, _owner.DropedValueItemHeight * i + _owner.DropedHeaderHeight + _owner.MeasNameItemHeight + HeightOffset, valueSizeF.Width, _owner.DropedValueItemHeight), _owner.ValueForeColor
                  , TextFormatFlags.Left | TextFormatFlags.VerticalCenter
                , StringAlignment.Near,
                StringAlignment.Center, _owner.DropedValueFont));
            }

            #endregion

            // The shapes are rendered before any text so that the text stays visible.
            MajorGroup.RenderElement(InvokeSvgRenderer);

            // NoWrap and no trimming keep each entry on one untruncated line. HotkeyPrefix.None
            // makes an '&' print literally.
            SvgText.ForEach(x =>
            {
                var txt = x.text;
                StringFormat format = new StringFormat();
                format.Alignment = x.textflags;
                format.LineAlignment = x.lineflags;
                format.Trimming = StringTrimming.None;
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                format.FormatFlags = StringFormatFlags.NoWrap;
                graphics.DrawString(txt, x.font, new SolidBrush(x.Color), x.textrect, format);
            });

            InvokeSvgRenderer.Dispose();
        }

        /// <summary>
        /// Gives the height of the background and of the panel: items times item height, plus the
        /// name row, plus 4, plus the header height, which is counted even when the header is
        /// hidden. For example, 3 * 20 + 25 + 4 + 30 = 119.
        /// </summary>
        private int GetRealityHeight()
        {
            return (_owner.DropedValueItemHeight * _owner.RunTimeDisplayItemCount + _owner.DropedMeasNameItemHeight + 4 + _owner.DropedHeaderHeight);
        }

        public override void Refresh()
        {
            Form form = _owner.FindForm();
            // A control that is not on a form is left unmoved, and the base Refresh is skipped.
            if (form == null) { return; }

            #region Location
            APIsStructs.RECT rect = new APIsStructs.RECT();
            // The owner's rectangle in screen coordinates is converted to the form's client
            // coordinates, which are the ones the panel's X and Y use.
            APIsUser32.GetWindowRect(_owner.Handle, ref rect);
            Point p = form.PointToClient(new Point(rect.left, rect.top));
            X = p.X;
            // Puts the panel's bottom edge on the owner's bottom edge. For example, owner top 200,
            // owner height 40 and panel height 119 give Y = 121.
            Y = p.Y + _owner.Height - GetRealityHeight();
            #endregion
            #region Size
            Width = _owner.Width;

            Height = GetRealityHeight();
            #endregion

            // Position and size are set before the base refresh runs.
            base.Refresh();
        }
        #endregion
    }
}
