using System.ComponentModel;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls.Style;

namespace GarviMex.UserControls
{
    /// <summary>
    /// List box taking part in styling and translation.
    /// </summary>
    public class GarviMexListBox : ListBox, ILanguageControl, IStylize
    {
        [Category("RalvoDor"), DefaultValue(typeof(LanguagePattern), "Default")]
        public LanguagePattern LanguagePattern { get; set; }

        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.None;

        [Category("RalvoDor")] public bool StylizeFlag { get; set; }
    }
}
