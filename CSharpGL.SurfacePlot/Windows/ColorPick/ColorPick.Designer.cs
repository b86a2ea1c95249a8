using System.Collections.Generic;
using System.Drawing;

namespace CSharpGL.Windows.ColorPick
{
    partial class ColorPick
    {
        #region 颜色表

        /// <summary>
        /// 颜色表 
        /// </summary>
        private Dictionary<int, Color> _ColorList = new Dictionary<int, Color>();

        #endregion
    }
}
