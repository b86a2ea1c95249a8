/*
 * Connects SPI decoding to the decode-view framework. It hands out a new settings control and a
 * new trigger settings control on every read of those properties and reports the SPI protocol
 * type. It also draws a two-row summary of an SPI presenter's settings into a given rectangle.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;
using System.Windows.Forms;
using System.Drawing;
using GarviMex.ComModel;
using GarviMex.Protocol;

namespace GarviMex.Protocol.SPI
{
    internal class SPI : DecodeView
    {
        public override IProtocolView ProtocolView => new SPISetControl() { };
        public override ITriggerSerialView TriggerSerialView => new SPITriggerSetControl() { };
        public override SerialProtocolType ProtocolType => SerialProtocolType.SPI;

        public override void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, Color foreColor, Font font)
        {
            // Any presenter that is not an SPIDecodePrsnt draws nothing.
            if (prsnt is SPIDecodePrsnt spi)
            {
                var text = $"{spi.FramingMode}";
                TextRenderer.DrawText(graphics, text, font, ProtocalUiHelper.GetRowRectangle(rectangle, 0), foreColor, global::System.Windows.Forms.TextFormatFlags.Left | global::System.Windows.Forms.TextFormatFlags.VerticalCenter);

                // The idle time shares row 0 with the framing mode but is right-aligned, so both
                // fit on one line; other modes leave that side empty.
                if (spi.FramingMode == ComModel.ProtocolSPI.FramingMode.IdleTime)
                {
                    text = Controls.Common.Helper.SIHelper.ValueChangeToSI(spi.OutTime, 2, "s", 1000, true);
                    TextRenderer.DrawText(graphics, text, font, ProtocalUiHelper.GetRowRectangle(rectangle, 0), foreColor, global::System.Windows.Forms.TextFormatFlags.Right | global::System.Windows.Forms.TextFormatFlags.VerticalCenter);
                }

                // The number after the DataBit label comes from the presenter's FrameCount.
                text = $"DataBit: " + $"{spi.FrameCount}";
                TextRenderer.DrawText(graphics, text, font, ProtocalUiHelper.GetRowRectangle(rectangle, 1), foreColor, global::System.Windows.Forms.TextFormatFlags.Left | global::System.Windows.Forms.TextFormatFlags.VerticalCenter);

                // Row 1 pairs the count on the left with the byte order on the right.
                text = $"{spi.ByteOrder}";
                TextRenderer.DrawText(graphics, text, font, ProtocalUiHelper.GetRowRectangle(rectangle, 1), foreColor, global::System.Windows.Forms.TextFormatFlags.Right | global::System.Windows.Forms.TextFormatFlags.VerticalCenter);
            }
        }
    }
}
