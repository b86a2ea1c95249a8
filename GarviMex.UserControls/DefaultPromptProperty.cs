using System.Drawing;

namespace GarviMex.UserControls;

/// <summary>
/// 保持默认提示符与默认光标的样式属性
/// </summary>
/// <param name="Color">默认颜色</param>
/// <param name="Font">默认字体</param>
public record DefaultPromptProperty(Font Font, Color Color);
