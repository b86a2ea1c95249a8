/*
 * Declares a read-write LanguagePattern property for implementing types to expose.
 */
namespace GarviMex.Controls.LanguageDefinition
{
    public interface ILanguageControl
    {
        LanguagePattern LanguagePattern { get; set; }
    }
}
