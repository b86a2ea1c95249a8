using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core.Decode;
using System.Drawing;
using System.Windows.Forms;
using static GarviMex.ComModel.ProtocolCommon;
using static GarviMex.ComModel.ProtocolRS232;

namespace GarviMex.Protocol.RS232
{
    /// <summary>
    /// Decoder view for RS232 (UART; named so that RS232 stays the namespace in this part): the settings and trigger panels and a three-row summary of
    /// the decode settings.
    /// </summary>
    internal class UART : DecodeView
    {
        public override IProtocolView ProtocolView => new RS232SetControl();

        public override ITriggerSerialView TriggerSerialView => new RS232TriggerSetControl();

        public override SerialProtocolType ProtocolType => SerialProtocolType.RS232;

        public override void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, Color ForeColor, Font font)
        {
            if (prsnt is RS232DecodePrsnt rs232)
            {
                TextRenderer.DrawText(graphics, $"{rs232.Source1} {rs232.Threshold.ValueChangeToSI(2, rs232.Unit, 1000)}", font,
                    GetRowRectangle(0), ForeColor, TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(graphics, ((double)rs232.BitRate).ValueChangeToSI(2, "bps", 1000), font,
                    GetRowRectangle(1), ForeColor, TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(graphics, rs232.Polarity == Polarity.Positive ? "Positive" : "Negative", font,
                    GetRowRectangle(1), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
                // Data bits, parity and stop bits as in "8N1".
                var parity = rs232.Parity switch { OddEvenCheck.Odd => "O", OddEvenCheck.Even => "E", _ => "N" };
                TextRenderer.DrawText(graphics, $"{(int)rs232.DataBits + 5}{parity}{(rs232.StopBits == StopBit.TWO ? 2 : 1)} {rs232.ByteOrder}", font,
                    GetRowRectangle(2), ForeColor, TextFormatFlags.VerticalCenter);
            }
        }
    }
}
