/*
 * Enumerates LanguagePattern choices with no explicit values, so their numbers follow declaration
 * order from zero.
 */
namespace GarviMex.Controls.LanguageDefinition
{
    public enum LanguagePattern
    {
        /// <summary>
        /// Default is zero, so an unassigned LanguagePattern holds Default.
        /// </summary>
        Default,
        Skip,
        Ignore,
        None,
        MenuOne,
        TextValue,
        Normal,
        NoSpaceChar,
        Manual,
        Message,
        OnlyStringLiteral,
        GlobalLanguage,
        Text,
        Current,
        Custom,
        Raw,
        Disable,
        Type1,
        Engineering,
        Auto,
        Static,
        Dynamic,
        ID,
        Customization,
        String,
        OnlyForeignMultilingual,
        Old,
        NonMultilingual,
        Key,
        /// <summary>
        /// Adding members after this one leaves earlier numbers unchanged.
        /// </summary>
        FileName,
    }
}
