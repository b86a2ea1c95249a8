/*
 * Draws a summary of MIL decode settings as three text rows: the source with its high and low
 * thresholds, then the measured signal rate, then the polarity. Each access to the view properties
 * builds a new settings or trigger control.
 */
using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using System.Drawing;
using System.Windows.Forms;

namespace GarviMex.Protocol.MIL
{
    internal class MIL : DecodeView
    {
        /// <summary>
        /// 解码筛选配置界面
        /// </summary>
        public override IProtocolView ProtocolView => new MILSetControl();
        /// <summary>
        /// 触发筛选配置界面
        /// </summary>
        public override ITriggerSerialView TriggerSerialView => new MILTriggerSetControl();
        /// <summary>
        /// 解码协议类型
        /// </summary>
        public override SerialProtocolType ProtocolType => SerialProtocolType.MIL;
        /// <summary>
        /// 解码业务
        /// </summary>
        public override void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, Color ForeColor, Font font)
        {
            // Any other presenter type draws nothing.
            if (prsnt is MILDecodePrsnt mil)
            {
                // The font passed in is replaced, so callers cannot change the font of this text.
                font = new Font("MiSans", 10.5F, FontStyle.Regular, GraphicsUnit.Point);

                // Both thresholds use the presenter's unit, two decimals and 1000 as the scaling
                // step.
                var msg = $"{mil.Source} {mil.HighThreshold.ValueChangeToSI(2, mil.Unit, 1000)} {mil.LowThreshold.ValueChangeToSI(2, mil.Unit, 1000)}";
                TextRenderer.DrawText(graphics, msg, font, GetRowRectangle(0), ForeColor, TextFormatFlags.VerticalCenter);

                // The cast to double makes the rate use the double formatting, with bps as its
                // unit.
                msg = $"{((double)mil.RealSignalRate).ValueChangeToSI(2, "bps", 1000)}";
                TextRenderer.DrawText(graphics, msg, font, GetRowRectangle(1), ForeColor, TextFormatFlags.VerticalCenter);

                msg = $"{mil.Polarity}";
                TextRenderer.DrawText(graphics, msg, font, GetRowRectangle(2), ForeColor, TextFormatFlags.VerticalCenter);
            }
        }
    }
}
