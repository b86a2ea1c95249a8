/*
 * Draws a summary of SENT decode settings for a scope-style view and supplies the SENT settings
 * and trigger controls. DrawDecodeInfo writes three text rows, each with a left-aligned and a
 * right-aligned value. GetRowRectangle places these rows beneath a 25-pixel band at the top of the
 * target rectangle.
 */
using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using System.Drawing;
using System.Windows.Forms;

namespace GarviMex.Protocol.SENT
{
    internal class SENT : DecodeView
    {
        public const int RowHeight = 56;
        public const int ControlWidth = 120;
        public const int ColnumCount = 3;
        /// <summary>
        /// Each read of these properties builds a new control instance.
        /// </summary>
        public override IProtocolView ProtocolView => new SENTSetControl();
        public override ITriggerSerialView TriggerSerialView => new SENTTriggerSetControl();

        public override SerialProtocolType ProtocolType => SerialProtocolType.SENT;

        public override void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, Color foreColor, Font font)
        {
            string text = string.Empty;
            Rectangle rowRectangle;

            // Nothing is drawn unless the presentation object is a SENTDecodePrsnt.
            if (prsnt is SENTDecodePrsnt decodePrsnt)
            {
                rowRectangle = GetRowRectangle(rectangle);
                // Row 0 shows the source and its threshold on the left, with the threshold
                // formatted to two decimals in the presentation's unit. The polarity goes on the
                // right.
                text = $"{decodePrsnt.Source} {decodePrsnt.Threshold.ValueChangeToSI(2, decodePrsnt.Unit)}";
                TextRenderer.DrawText(graphics, text, font, rowRectangle, foreColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                text = decodePrsnt.Polarity == ProtocolCommon.Polarity.Positive ? "Pos" : "Neg";
                TextRenderer.DrawText(graphics, text, font, rowRectangle, foreColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                rowRectangle = GetRowRectangle(rectangle, 1);
                // Row 1 shows the clock tick in seconds on the left and the tolerance on the
                // right, with the tolerance cast to double before formatting.
                text = decodePrsnt.RealClockTick.ValueChangeToSI(0, "s") + "  " + ((double)decodePrsnt.Tolerance).ValueChangeToSI(3, "%", 1000.0, false);
                TextRenderer.DrawText(graphics, text, font, rowRectangle, foreColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                text = decodePrsnt.PauseBit == ProtocolSENT.PauseBit.PauseActive ? "Pause" : string.Empty;
                TextRenderer.DrawText(graphics, text, font, rowRectangle, foreColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                rowRectangle = GetRowRectangle(rectangle, 2);
                text = decodePrsnt.ChannelMode == ProtocolSENT.ChannelMode.FastChannel ? "Fast Channel" : "Slow Channel";
                TextRenderer.DrawText(graphics, text, font, rowRectangle, foreColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                if (decodePrsnt.ChannelMode == ProtocolSENT.ChannelMode.FastChannel)
                {
                    // The stored data length is shown plus one, so a stored value of 5 appears as
                    // "6".
                    text = $"{(int)decodePrsnt.DataLength + 1}";
                    TextRenderer.DrawText(graphics, text, font, rowRectangle, foreColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                }
            }
        }

        private Rectangle GetRowRectangle(Rectangle rectangle, int row = 0)
        {
            row = row.CheckRange<int>(2, 0);
            // The x position is always 0, not rectangle.X. The height left after the 25-pixel band
            // is split into three equal integer rows. For a height of 100, each row is 25 high, at
            // y = 25, 50 and 75.
            return new Rectangle(0, 25 + (rectangle.Height - 25) / 3 * row, rectangle.Width, (rectangle.Height - 25) / 3);
        }
    }
}
