/*
 * Describes a vector path item for the keyboard: its SVG text plus size, stroke and fill styling.
 * Each value is stored in a field and set through UpdateProperty, following the BaseInfo pattern.
 */
using System.Drawing;

namespace GarviMex.UserControls.Forms.Keybord;

public class PathInfo : BaseInfo
{

    #region Field && Property

    /// <summary>
    /// Null until assigned.
    /// </summary>
    private string svgText;
    public string SvgText
    {
        get => svgText;
        set => UpdateProperty(ref svgText, value);
    }
    private float height;
    public float Height
    {
        get => height;
        set => UpdateProperty(ref height, value);
    }
    private float width;
    public float Width
    {
        get => width;
        set => UpdateProperty(ref width, value);
    }
    private Color strokeColor;
    public Color StrokeColor
    {
        get => strokeColor;
        set => UpdateProperty(ref strokeColor, value);
    }
    /// <summary>
    /// Stroke width and both opacities start at 1, so a new path draws at full strength without
    /// setup. Both colors start as the default empty Color.
    /// </summary>
    private float strokeWidth=1f;
    public float StrokeWidth
    {
        get => strokeWidth;
        set => UpdateProperty(ref strokeWidth, value);
    }
    private float strokeOpacity=1f;

    public float StrokeOpacity
    {
        get => strokeOpacity;
        set => UpdateProperty(ref strokeOpacity, value);
    }
    private Color fillColor;
    public Color FillColor
    {
        get => fillColor;
        set => UpdateProperty(ref fillColor, value);
    }
    private float fillOpacity=1f;
    public float FillOpacity
    {
        get => fillOpacity;
        set => UpdateProperty(ref fillOpacity, value);
    }

    #endregion
}
