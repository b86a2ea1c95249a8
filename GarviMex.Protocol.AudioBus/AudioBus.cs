using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core.Decode;
using System.Drawing;
using System.Windows.Forms;
using static GarviMex.ComModel.ProtocolAudioBus;

namespace GarviMex.Protocol.AudioBus
{
    /// <summary>
    /// Decoder view for the audio bus (I2S, left/right justified, TDM): the settings and trigger
    /// panels and a three-row summary of the decode settings.
    /// </summary>
    internal class AudioBus : DecodeView
    {
        public override IProtocolView ProtocolView => new AudioBusSetControl();

        public override ITriggerSerialView TriggerSerialView => new AudioBusTriggerSetControl();

        public override SerialProtocolType ProtocolType => SerialProtocolType.AudioBus;

        public override void DrawDecodeInfo(Graphics graphics, Rectangle rectangle, IProtocolPrsnt prsnt, Color ForeColor, Font font)
        {
            if (prsnt is AudioBusDecodePrsnt audio)
            {
                TextRenderer.DrawText(graphics, $"SCL:{audio.SCL} {audio.SCLThreshold.ValueChangeToSI(2, audio.SCLUnit, 1000)}", font,
                    GetRowRectangle(0), ForeColor, TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(graphics, $"WS:{audio.WS} SDA:{audio.SDA}", font,
                    GetRowRectangle(1), ForeColor, TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(graphics, $"{audio.SubType}", font,
                    GetRowRectangle(2), ForeColor, TextFormatFlags.VerticalCenter);
                // TDM frames carry several channels; the other formats a left and a right one.
                TextRenderer.DrawText(graphics, audio.SubType == SubType.Tdm ? $"{audio.DataBitCount}bit x{audio.ChannelNumberPerFream}" : $"{audio.DataBitCount}bit {audio.MSB_LSB}", font,
                    GetRowRectangle(2), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
        }
    }
}
