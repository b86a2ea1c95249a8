/*
 * Holds one list entry: a key, a value, an optional image and a visibility flag, as plain settable
 * properties with no validation.
 */
using System.Windows.Forms;
using System.Drawing;
using GarviMex.Controls.Common.Helper;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Controls.Common;
using Svg;

namespace GarviMex.UserControls
{
    public class ComboBoxExItem
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public Image Image { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// Every parameter has a default, so a bare call gives a visible item with no image.
        /// </summary>
        public ComboBoxExItem(string key = "", string value = "", bool visible = true,Image img=null)
        {
            Key = key;
            Value = value;
            Visible = visible;
            Image = img;
        }
    }
}
