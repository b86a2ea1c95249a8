/*
 * Describes a text item for the keyboard: its string, color and font. Changes to these go through
 * the inherited UpdateProperty.
 */
using System.Drawing;

namespace GarviMex.UserControls.Forms.Keybord;

/// <summary>
/// 文字信息
/// </summary>
public class TextInfo : BaseInfo
{
    #region Field && Property

    private string text;
    /// <summary>
    /// 文字
    /// </summary>
    public string Text
    {
        get => text;
        set => UpdateProperty(ref text, value);
    }

    private Color foreColor;
    /// <summary>
    /// 文字颜色
    /// </summary>
    public Color ForeColor
    {
        get => foreColor;
        set => UpdateProperty(ref foreColor, value);
    }

    private Font font;
    public Font Font
    {
        get => font;
        set => UpdateProperty(ref font, value);
    }

    /// <summary>
    /// Starts true. As a plain auto-property, it changes without going through UpdateProperty.
    /// </summary>
    public bool IsKeyChar { get; set; } = true;

    #endregion

    #region Constructed
    public TextInfo()
    {
    }
    #endregion
}
