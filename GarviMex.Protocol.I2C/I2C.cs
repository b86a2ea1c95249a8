/*
 * Plugs I2C into the decode view. Each read of ProtocolView or TriggerSerialView builds a new
 * settings control. DrawDecodeInfo writes three text rows (clock line, data line, address width)
 * only when it is given an I2C decode presenter.
 */
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Decode;
using System.Drawing;

namespace GarviMex.Protocol.I2C;

public class I2C:DecodeView
{
    public override IProtocolView ProtocolView => new I2CSetControl();

    public override ITriggerSerialView TriggerSerialView => new I2CTriggerSetControl();
    public override SerialProtocolType ProtocolType => SerialProtocolType.I2C;

    public override void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt,Color ForeColor, Font font)
    {
        // Any other presenter type draws nothing.
        if (prsnt is I2CDecodePrsnt I2CPrsnt)
        {
            TextRenderer.DrawText(graphics, $"SCLK: {I2CPrsnt.SCLK}  {I2CPrsnt.SCLKThreshold}{I2CPrsnt.SCLKUnit}", font, GetRowRectangle(0), ForeColor, TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(graphics, $"SDA: {I2CPrsnt.SDA}  {I2CPrsnt.SDAThreshold}{I2CPrsnt.SDAUnit}", font, GetRowRectangle(1), ForeColor, TextFormatFlags.VerticalCenter);
            // Any width other than ten bits, including an unlisted value, is shown as "7bit".
            TextRenderer.DrawText(graphics, I2CPrsnt.BitWidth switch { ProtocolI2C.AddrBitWidth.TenBits => "10bit", ProtocolI2C.AddrBitWidth.SevenBits => "7bit", _ => "7bit" }, font, GetRowRectangle(2), ForeColor, TextFormatFlags.VerticalCenter);
        }
    }
}
