namespace GarviMex.Controls.Language;

/// <summary>
/// Property of a text entry asked for by GetIDMessage.
/// </summary>
public enum Kind
{
    text,
}

/// <summary>
/// Property of a text entry asked for by GetIDMessage.
/// </summary>
public enum PropertyType
{
    text,
}

/// <summary>
/// Process-wide access to the current language's text. The program starts in Chinese
/// (Resources/zh_CN.xml); setting Language switches all later look-ups and raises LanguageChanged.
/// </summary>
public class LanguageManger
{
    /// <summary>
    /// File of the language the program starts with.
    /// </summary>
    public const string DefaultLanguageFile = "zh_CN.xml";

    public static LanguageManger Instance { get; } = new LanguageManger();

    /// <summary>
    /// Raised after the language has been switched, with the new language.
    /// </summary>
    public event EventHandler<ILanguage>? LanguageChanged;

    private ILanguage? _language;

    private LanguageManger()
    {
        _language = new XMLLanguage(DefaultLanguageFile);
    }

    public ILanguage? Language
    {
        get => _language;
        set
        {
            _language = value;
            LanguageChanged?.Invoke(this, value!);
        }
    }

    /// <summary>
    /// The text of id in the current language; without an entry, defaultText, or else id itself.
    /// </summary>
    public string GetIDMessage(string id, string prop = "text", string? defaultText = null)
    {
        var text = string.IsNullOrEmpty(id) ? null : _language?.Get(id, prop ?? "text");
        return text ?? defaultText ?? id;
    }

    public string GetIDMessage(string id, Kind kind, string? defaultText = null) => GetIDMessage(id, kind.ToString(), defaultText);

    public string GetIDMessage(string id, PropertyType prop, string? defaultText = null) => GetIDMessage(id, prop.ToString(), defaultText);
}
