/*
 * Supplies the CAN decode view: each property read returns a new settings or trigger control, and
 * DrawDecodeInfo writes a CAN summary into three text rows below a 25-pixel top band.
 */
using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarviMex.Protocol.CAN
{
    public class CAN : DecodeView
    {
        public override IProtocolView ProtocolView
        {
            get => new CANSetControl();
        }
        public override ITriggerSerialView TriggerSerialView
        {
            get => new CANTriggerSetControl();
        }
        public override SerialProtocolType ProtocolType
        {
            get => SerialProtocolType.CAN;
        }
        public override void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, Color ForeColor, Font font)
        {
            // Any other presentation type draws nothing.
            if (prsnt is CANDecodePrsnt canDecode)
            {
                var text = $"{canDecode.Source1} {canDecode.SDAThreshold.ValueChangeToSI(2, canDecode.SDAUnit)}";
                TextRenderer.DrawText(graphics, text, font, GetRowRectangle(rectangle, 0), ForeColor, TextFormatFlags.VerticalCenter);
                text = $"{canDecode.SignalType}";
                // Uses the same row as the source text but is right-aligned, so the two appear at
                // opposite ends.
                TextRenderer.DrawText(graphics, text, font, GetRowRectangle(rectangle, 0), ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                // A null formatting result becomes empty text.
                text = ((double)canDecode.CustomSignalRate).ValueChangeToSI(2, "bps") ?? "";
                TextRenderer.DrawText(graphics, text, font, GetRowRectangle(rectangle, 1), ForeColor, TextFormatFlags.VerticalCenter);
                text = $"{canDecode.SamplePoint}%";
                TextRenderer.DrawText(graphics, text, font, GetRowRectangle(rectangle, 2), ForeColor, TextFormatFlags.VerticalCenter);
            }
        }
        private Rectangle GetRowRectangle(Rectangle rectangle, int row = 0)
        {
            row = Compare.CheckRange(row, 2, 0);
            // The height below the band is split into thirds with integer division. For example, a
            // height of 100 gives rows 25 high at y 25, 50 and 75. X is always 0.
            return new Rectangle(0, 25 + (rectangle.Height - 25) / 3 * row,
                rectangle.Width, (rectangle.Height - 25) / 3);
        }
    }
}
