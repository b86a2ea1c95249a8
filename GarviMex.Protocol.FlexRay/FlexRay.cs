/*
 * Renders a three-line text summary of FlexRay decode settings and supplies the FlexRay settings
 * view, trigger view and protocol type. DrawDecodeInfo draws only when it is given a
 * FlexRayDecodePrsnt; otherwise nothing is drawn. Each line's frame comes from GetRowRectangle,
 * which leaves a 25-pixel band at the top and splits the rest of the height into three equal rows.
 */
using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Protocol.FlexRay;
using System.Drawing;
using System.Windows.Forms;

namespace GarviMex.Protocol.FlexRay
{
    internal class FlexRay : DecodeView
    {
        public const int RowHeight = 56;
        public const int ControlWidth = 120;
        public const int ColnumCount = 3;
        /// <summary>
        /// Each read of this property, and of TriggerSerialView below, builds a new control
        /// instance.
        /// </summary>
        public override IProtocolView ProtocolView => new FlexRaySetControl();
        public override ITriggerSerialView TriggerSerialView => new FlexRayTriggerSetControl();
        public override SerialProtocolType ProtocolType => SerialProtocolType.FlexRay;

        public override void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, System.Drawing.Color ForeColor, Font font)
        {
            if (prsnt is FlexRayDecodePrsnt flexpresnt)
            {
                var text = string.Empty;
                var frame = GetRowRectangle(rectangle, 0);
                {

                    // row 0 
                    text = $"{flexpresnt.Source1} " +
                        $"{SIHelper.ValueChangeToSI(flexpresnt.Threshold, 2, flexpresnt.Unit, 1000, true)}";
                    TextRenderer.DrawText(graphics, text, font, frame, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);

                    text = $"{flexpresnt.SourceType}";

                    // This uses the same frame as the text above, right-aligned, so both texts sit
                    // on one line at opposite ends.
                    TextRenderer.DrawText(graphics, text, font, frame, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
                }
                {
                    // row 1
                    frame = GetRowRectangle(rectangle, 1);
                    text = $"{SIHelper.ValueChangeToSI((double)flexpresnt.CustomSignalRate, 2, "bps", 1000, true)}";
                    TextRenderer.DrawText(graphics, text, font, frame, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                }
                {
                    // row 2
                    frame = GetRowRectangle(rectangle, 2);
                    text = $"Channel:{flexpresnt.ChannelType}";
                    TextRenderer.DrawText(graphics, text, font, frame, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                }

            }
        }

        private Rectangle GetRowRectangle(Rectangle rectangle, int row = 0)
        {
            row = Controls.Common.Helper.Compare.CheckRange(row, 2);
            // Integer division sets the row height. For example, with a height of 100, each row is
            // (100 - 25) / 3 = 25 pixels and row 1 starts at y = 50. With a height of 101, the
            // extra pixel is dropped.
            return new Rectangle(0, 25 + (rectangle.Height - 25) / 3 * row, rectangle.Width, (rectangle.Height - 25) / 3);
        }

    }
}
