namespace GarviMex.Controls.Language;

/// <summary>
/// One language's text table: the value of a property ("text" unless named) of a key, or null.
/// </summary>
public interface ILanguage
{
    System.Globalization.CultureInfo? CultureInfo { get; }

    string? Get(string key, string prop = "text");
}
