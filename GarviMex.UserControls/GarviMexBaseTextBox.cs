using System.ComponentModel;
using GarviMex.Controls.LanguageDefinition;

namespace GarviMex.UserControls
{
    /// <summary>
    /// The text box inside the styled text boxes: it tells whether the mouse is over it and
    /// carries the selection colour and background alpha its host paints with.
    /// </summary>
    public class GarviMexBaseTextBox : TextBox, ILanguageControl
    {
        [Category("RalvoDor"), DefaultValue(typeof(LanguagePattern), "Default")]
        public LanguagePattern LanguagePattern { get; set; }

        /// <summary>
        /// Opacity (0-255) of the background the host paints behind the text.
        /// </summary>
        [Category("RalvoDor")]
        public int BackAlpha { get; set; } = 255;

        [Category("RalvoDor")]
        public Color SelectedColor { get; set; } = ColorTranslator.FromHtml("#3399FF");

        /// <summary>
        /// True while the mouse is over the box.
        /// </summary>
        [Browsable(false)]
        public bool MouseEventState { get; private set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            MouseEventState = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            MouseEventState = false;
            base.OnMouseLeave(e);
        }
    }
}
