/*
 * Supplies the CANFD setup and trigger views and draws a text summary of the decode settings in
 * rows. The rows show the source and threshold, the SD rate, the FD rate, and then the sample
 * points with the signal type right-aligned on the same row.
 */
using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core.Decode;
using System.Drawing;
using System.Windows.Forms;
using GarviMex.Core;
using GarviMex.Controls.Common.Helper;

namespace GarviMex.Protocol.CANFD
{
    internal class CANFD : DecodeView
    {
        /// <summary>
        /// Each read of these properties creates a new control instance.
        /// </summary>
        public override IProtocolView ProtocolView => new CANFDSetControl();
        public override ITriggerSerialView TriggerSerialView => new CANFDTriggerSetControl();
        public override SerialProtocolType ProtocolType => SerialProtocolType.CANFD;

        public override void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, Color ForeColor, Font font)
        {
            // Any other presentation type draws nothing.
            if(prsnt is CANFDDecodePrsnt prst)
            {
                string str = $"{prst.Source1} {SIHelper.ValueChangeToSI(prst.SDAThreshold, 2, prst.SDAUnit, 1000, true)}";
                TextRenderer.DrawText(graphics, str, font, GetRowRectangle(0), ForeColor, TextFormatFlags.VerticalCenter);
                // The FD rate goes on row 2 and the SD rate on row 1, so SD appears above FD even
                // though it is drawn later.
                str = $"FD " + BPS2Str(prst.FDCustomSignalRate);
                TextRenderer.DrawText(graphics, str, font, GetRowRectangle(2), ForeColor, TextFormatFlags.VerticalCenter);
                str = $"SD " + BPS2Str(prst.SDCustomSignalRate);
                TextRenderer.DrawText(graphics, str, font, GetRowRectangle(1), ForeColor, TextFormatFlags.VerticalCenter);
                str = $"{prst.SamplePoint}% {prst.DataSamplePoint}%";
                TextRenderer.DrawText(graphics, str, font, GetRowRectangle(3), ForeColor, TextFormatFlags.VerticalCenter);
                str = prst.SignalType.GetDisplay();
                // The right alignment lets the signal type share row 3 with the left-aligned
                // sample points.
                TextRenderer.DrawText(graphics, str, font, GetRowRectangle(3), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
        }

        private Rectangle GetRowRectangle(Rectangle rectangle, int row = 0)
        {
            row = Compare.CheckRange(row, 2, 0);
            // The top 25 pixels are reserved, and the rest is split into three rows using integer
            // division; for example, a height of 100 gives rows 25 high, so row 1 starts at y=50.
            return new Rectangle(0, 25 + (rectangle.Height - 25) / 3 * row, rectangle.Width, (rectangle.Height - 25) / 3);
        }
    }
}
