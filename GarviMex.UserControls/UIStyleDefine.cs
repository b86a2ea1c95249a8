using System.Drawing;

namespace GarviMex.UserControls
{
    /// <summary>
    /// 设置通用的UI样式，修改这些值可对UI全局造成影响
    /// </summary>
    /// <remarks><b>作成日</b>：2022.10.08</remarks>
    public class UIStyleDefine
    {
        /// <summary>
        /// 标题栏背景色
        /// </summary>
        public static Color TitleBackColor = Color.FromArgb(0xFF, 0X29, 0X2A, 0X2D);

        /// <summary>
        /// 内容（ListView表格等）背景色
        /// </summary>
        public static Color ContextBackColor = Color.FromArgb(0xFF, 15, 15, 15);

        /// <summary>
        /// 控件蓝色 // 设备列表 测量功能 测试台右侧界面 ADD DELETE OK NEXT BACK按钮颜色
        /// </summary>
        public static Color ControlBlueColor = Color.FromArgb(0xFF, 0x00, 0x9D, 0xFF);
    }
}
