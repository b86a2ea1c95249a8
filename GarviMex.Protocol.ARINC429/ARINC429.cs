/*
 * Describes the ARINC429 protocol to the decode framework: it hands out settings and trigger
 * controls and draws a three-row summary of the decode settings. Row 0 holds source and
 * thresholds, row 1 the baud rate, and row 2 the polarity at the left with the word width at the
 * right.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolARINC429;
using GarviMex.Controls.Common;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;

namespace GarviMex.Protocol.ARINC429
{
    internal class ARINC429 : DecodeView
    {
        /// <summary>
        /// Each read of these properties builds a new control instance rather than reusing one.
        /// </summary>
        public override IProtocolView ProtocolView => new ARINC429SetControl();
        public override ITriggerSerialView TriggerSerialView => new ARINC429TriggerSetControl();


        public override SerialProtocolType ProtocolType =>SerialProtocolType.ARINC429;



        public override void DrawDecodeInfo(Graphics graphics, System.Drawing.Rectangle rectangle, IProtocolPrsnt prsnt, Color ForeColor, Font font)
        {
            // Any other presenter type draws nothing.
            if(prsnt is ARINC429DecodePrsnt arinC429DecodePresent)
            {
                string str = string.Empty;
                // CH input mode shows both sources joined by a dash; other modes show only
                // Source1.
                string str1 = arinC429DecodePresent.InputMode == InputMode.CH ? $"{arinC429DecodePresent.Source1}-{arinC429DecodePresent.Source2}" : $"{arinC429DecodePresent.Source1}";
                // Thresholds are rounded to three decimals, so 1.23456 prints as 1.235 followed by
                // its unit.
                str = $"{str1}：{Math.Round(arinC429DecodePresent.ThresholdH,3)}{arinC429DecodePresent.UnitH}," +
                    $"{Math.Round(arinC429DecodePresent.ThresholdL,3)}{arinC429DecodePresent.UnitL}";
                TextRenderer.DrawText(graphics, str, font, GetRowRectangle(0), ForeColor, TextFormatFlags.VerticalCenter);
                
                // The baud is formatted with an SI prefix and a "bps" suffix; a null result draws
                // an empty string.
                str = SIHelper.ValueChangeToSI(arinC429DecodePresent.CustomBaud,2,"bps") ?? "";
                TextRenderer.DrawText(graphics, str, font, GetRowRectangle(1), ForeColor, TextFormatFlags.VerticalCenter);
                
                // Polarity is drawn by its enum name.
                str = $"{arinC429DecodePresent.Polarity}";
                TextRenderer.DrawText(graphics, str, font, GetRowRectangle(2), ForeColor, TextFormatFlags.VerticalCenter);
                // Each word format is shown by its data-field width, e.g. Hex23 as "23bit". Any
                // enum value not listed falls back to "19bit".
                str = arinC429DecodePresent.DecodeMode switch
                {
                     DecodeMode.Hex23 =>"23bit",
                     DecodeMode.Hex21=>"21bit",
                     DecodeMode.Hex19=>"19bit",
                     _=>"19bit"
                };
                // This shares row 2 with polarity, and right alignment keeps the two texts apart.
                TextRenderer.DrawText(graphics, str, font, GetRowRectangle(2), ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
        }

    }
}
