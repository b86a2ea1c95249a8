/*
 * Abstract base for keyboard display items that holds the visibility and placement shared by text
 * and path items. Each setter goes through the inherited UpdateProperty, so derived items report
 * changes the same way.
 */
using GarviMex.Controls.Common.Helper;
using System.Drawing;

namespace GarviMex.UserControls.Forms.Keybord;

/// <summary>
/// 基础信息
/// </summary>
public abstract class BaseInfo : BasePropertyChanged
{
    #region Field && Property

    /// <summary>
    /// Items start visible.
    /// </summary>
    private bool visible = true;
    /// <summary>
    /// 是否可见
    /// </summary>
    public bool Visible
    {

        get => visible;
        set => UpdateProperty(ref visible, value);

    }

    private ContentAlignment poisition;
    /// <summary>
    /// 位置
    /// </summary>
    public ContentAlignment Poisition
    {
        get => poisition;
        set => UpdateProperty(ref poisition, value);
    }

    #endregion
    #region Constructed

    protected BaseInfo()
    {
    }

    #endregion
}
