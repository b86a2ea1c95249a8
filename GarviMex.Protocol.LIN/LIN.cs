/*
 * Provides the LIN decode view, which hands out the LIN settings and trigger controls and draws a
 * three-row summary of the current LIN decode settings. Row 0 holds source and threshold, row 1
 * the bit rate and polarity, and row 2 the LIN standard and sample point.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolUART;
using System.Drawing;
using System.Windows.Forms;
using static GarviMex.ComModel.ProtocolLIN;
using static GarviMex.ComModel.ProtocolCommon;

namespace GarviMex.Protocol.LIN
{
    internal class LIN : DecodeView
    {
        /// <summary>
        /// Each read of this property builds a new control instance.
        /// </summary>
        public override IProtocolView ProtocolView => new LINSetControl();

        public override ITriggerSerialView TriggerSerialView => new LINTriggerSetControl();

        public override SerialProtocolType ProtocolType => SerialProtocolType.LIN;
        /// <summary>
        /// Draws only when the presenter is a LINDecodePrsnt; any other presenter leaves the area
        /// blank.
        /// </summary>
        public override void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, Color ForeColor, Font font)
        {
            if (prsnt is LINDecodePrsnt lin)
            {
                TextRenderer.DrawText(graphics, $"{lin.Source}:{SIHelper.ValueChangeToSI(lin.Threshold, 2, lin.Unit, 1000, true)}",
                    font, GetRowRectangle(0), ForeColor, TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(graphics, $"{SIHelper.ValueChangeToSI(lin.CustomBPS, 2, "bps", 1000, true)}", font,
                    GetRowRectangle(1), ForeColor, TextFormatFlags.VerticalCenter);
                // Shares row 1 with the bit rate, right-aligned so both fit; any polarity other
                // than Positive is shown as "Negative".
                TextRenderer.DrawText(graphics, lin.Polarity == Polarity.Positive ? "Positive" : "Negative", font,
                    GetRowRectangle(1), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
                // Any Standard value not listed falls back to the same label as _1_0.
                TextRenderer.DrawText(graphics, lin.Standard switch
                {
                    Standard._1_0 => "LIN1.0",
                    Standard._2_0 => "LIN2.0",
                    Standard._1_0_and_2_0 => "Both",
                    _ => "LIN1.0",
                }, font, GetRowRectangle(2), ForeColor, TextFormatFlags.VerticalCenter);
                // Shares row 2 with the standard label, right-aligned, with a percent sign
                // appended to the sample point.
                TextRenderer.DrawText(graphics, $"{lin.SamplePoint}%", font,
                    GetRowRectangle(2), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
        }
    }
}
