/*
 * Builds and caches the default style set for the library's custom WinForms controls. Public
 * static fields hold the base fonts, colors and sizes. The private constructor first maps each
 * control type's property names to string keys, then fills inherited typed value dictionaries
 * under those same keys, reading the static fields at that moment. Singleton tries to load a JSON
 * file through StyleSerializer and builds an instance in code only when that load yields null; it
 * calls FreshStyleValueDir on whichever instance it keeps. SerializeToFile writes a newly built
 * instance to the same path, so the file can be generated from the values in code.
 */
namespace GarviMex.UserControls.Style
{
    using Newtonsoft.Json;
    using GarviMex.Controls.KeyboardEx;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 默认配置文件类
    /// </summary>
    public class DefaultStyleConfig : BaseStyleConfig
    {
        /// <summary>
        /// Family name for every Font built from the static defaults below. Because it is a const,
        /// its value is compiled into each place that uses it, so it cannot be changed at runtime.
        /// </summary>
        public const string DefaultFontFamilyName = "MiSans";
        /// <summary>
        /// Used only by DefaultBoldFont in this class. It is a separate family name, not a bold
        /// FontStyle applied to MiSans.
        /// </summary>
        public const string MiSansBoldFamilyName = "MiSans Medium";

        /// <summary>
        /// 统一默认UI大小
        /// </summary>
        public static int DefaultElementHeight = 30;

        /// <summary>
        /// 统一默认UI间隔
        /// </summary>
        public static int DefaultElementInverval = 10;

        /// <summary>
        /// 统一默认边框粗细
        /// </summary>
        public static int DefaultBorderThickness = 0;

        //图标宽度
        public static int DefaultIconWidth = 28;
        //图标高度
        public static int DefaultIconHeight = 28;
        //禁用状态下背景亮度
        public static double DefaultDisableBrightness = -0.2;
        //标题字体
        public static Font DefaultTitleFont = new Font(DefaultFontFamilyName, 11);
        //标签字体
        public static Font DefaultLabelFont = new Font(DefaultFontFamilyName, 10);
        //默认内容字体
        public static Font DefaultContextFont = new Font(DefaultFontFamilyName, 9);
        //键盘按键默认字体
        public static Font DefaultKeyFont = new Font(DefaultFontFamilyName, 24);
        //默认标题文字颜色
        public static Color DefaultTitleForeColor = Color.FromArgb(234, 234, 234);
        //默认内容文字颜色
        public static Color DefaultContextForeColor = Color.FromArgb(192, 192, 192);
        /// <summary>
        /// 默认确认选中时前景色
        /// </summary>
        public static Color DefaultCheckedForeColor = DefaultContextForeColor;
        //默认图标色
        public static Color DefaultIconForeColor = DefaultTitleForeColor;
        //默认标题背景色
        public static Color DefaultTitleBackColor = Color.FromArgb(54, 54, 54);
        //默认内容背景色
        public static Color DefaultContextBackColor = Color.FromArgb(42, 42, 42);
        //默认窗体背景色
        public static Color DefaultContextDarkBackColor = Color.FromArgb(32, 32, 32);
        //默认区域背景色
        public static Color DefaultAreaBackColor = Color.FromArgb(25, 25, 25);
        //默认确认选中时的颜色
        public static Color DefaultCheckedBackColor = Color.FromArgb(40, 71, 193);
        //默认聚焦边框颜色
        public static Color DefaultFocusBorderColor = DefaultTitleBackColor;
        //默认边框颜色
        public static Color DefaultBorderColor = DefaultTitleBackColor;
        //键盘按键默认未选中时颜色
        public static Color DefaultKeyBoardUnSelctedForeColor = Color.Gray;
        //启动按钮默认背景色
        public static Color DefaultRunSotpRunBackColor = Color.FromArgb(14, 139, 28);
        //停止按钮默认背景色
        public static Color DefaultRunSotpStopBackColor = Color.FromArgb(142, 11, 11);

        /// <summary>
        /// Unlike the static Font fields, this property constructs a new 11-point Font on every
        /// read. Each caller gets its own instance and owns its disposal, and repeated reads
        /// allocate repeatedly.
        /// </summary>
        public static Font DefaultBoldFont => new Font(MiSansBoldFamilyName, 11);

        /// <summary>
        /// A relative path shared by SerializeToFile and DeserializeFormFile, so the file one
        /// writes is the file the other reads.
        /// </summary>
        [JsonIgnore]
        private const string DefaultStyleConfigFilePath = "Style/Default/DefaultStyleConfig.Json";

        /// <summary>
        /// Each get re-runs the load check rather than just returning the field. The file is read
        /// again whenever the cached instance is null or either of its two checked dictionaries is
        /// empty.
        /// </summary>
        [JsonIgnore]
        public static DefaultStyleConfig Singleton
        {
            get
            {
                // Runs first so that a file on disk wins over the values built in code. When the
                // cached instance already holds entries, it returns without touching the file.
                DeserializeFormFile();

                // Null here means the deserialize call just returned null, so the instance built
                // in code takes over.
                if (_singleton == null)
                {
                    // The private constructor fills the type map and value dictionaries from the
                    // static fields as they stand now.
                    _singleton = new DefaultStyleConfig();
                    // FreshStyleValueDir is called on both creation paths, here and after a
                    // successful load, before the instance is returned.
                    _singleton.FreshStyleValueDir();
                }

                // Nothing in this getter writes the fallback instance to disk; the file appears
                // only after SerializeToFile runs.
                return _singleton;
            }
        }
        /// <summary>
        /// 序列化为默认配置文件
        /// </summary>
        public static void SerializeToFile()
        {
            // Writes a newly constructed instance, not _singleton. The output therefore reflects
            // the static field values at the time of the call and ignores anything loaded into or
            // changed on the cached instance. With no file present, calling this first makes the
            // file match what the getter would otherwise build in code.
            StyleSerializer.SerializeToFile(new DefaultStyleConfig(), DefaultStyleConfigFilePath);
        }

        /// <summary>
        /// Assigned only by DeserializeFormFile and the Singleton getter; it may briefly be null
        /// between a failed load and the getter's fallback.
        /// </summary>
        private static DefaultStyleConfig _singleton = null;

        /// <summary>
        /// 反序列化本地配置文件
        /// </summary>
        private static void DeserializeFormFile()
        {
            // Reloading is skipped only when an instance exists and both _controlStyleDir and
            // _styleValueDir hold entries. If a kept instance has either map empty, every
            // Singleton read goes back to the file.
            if (_singleton != null
                && _singleton._controlStyleDir.Count > 0
                && _singleton._styleValueDir.Count > 0)
            {
                return;
            }

            // Overwrites the cache unconditionally, so a null result clears any earlier instance
            // and leaves the getter to build one in code.
            _singleton = StyleSerializer.DeserializeFormFile<DefaultStyleConfig>(DefaultStyleConfigFilePath);
            // A loaded instance gets the same FreshStyleValueDir pass as one built in code, so
            // both paths reach the same state before use.
            if (_singleton != null)
                _singleton.FreshStyleValueDir();
        }

        /// <summary>
        /// Being private, it keeps code outside this class from creating instances with new; here
        /// it is used by Singleton and SerializeToFile.
        /// </summary>
        private DefaultStyleConfig()
        {
            // InitControlStyleDir writes only _controlStyleDir and InitStyleData writes only the
            // typed value dictionaries. They share key strings but no state.
            InitControlStyleDir();
            InitStyleData();
        }

        /// <summary>
        /// 设置控件样式字段映射关系
        /// </summary>
        private void InitControlStyleDir()
        {
            #region GarviMexTextBox

            // Each region builds one dictionary from a control property name to the string form of
            // a DefaultStyleFiled member, then registers it under the control's Type. The names
            // come from lambdas passed to PropertyName.GetPropertyName, so renaming a property
            // without updating its lambda fails to compile instead of leaving a stale string.
            var type = typeof(GarviMexTextBox);

            // Dictionary.Add throws ArgumentException on a repeated key, so within one control
            // every property expression must yield a different name.
            var dir = new Dictionary<string, string>();
            dir.Add(PropertyName.GetPropertyName<GarviMexTextBox>(x => x.SelectedColor), DefaultStyleFiled.GarviMexTextBox_SelectedColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexTextBox>(x => x.BorderColor), DefaultStyleFiled.GarviMexTextBox_BorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexTextBox>(x => x.BorderThickness), DefaultStyleFiled.GarviMexTextBox_BorderThickness.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexTextBox>(x => x.Height), DefaultStyleFiled.GarviMexTextBox_Height.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexTextBox>(x => x.BackColor), DefaultStyleFiled.GarviMexTextBox_BackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexTextBox>(x => x.ForeColor), DefaultStyleFiled.GarviMexTextBox_ForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexTextBox>(x => x.Font), DefaultStyleFiled.GarviMexTextBox_Font.ToString());
            // _controlStyleDir.Add also throws if the same Type is added twice, so each control
            // type may appear in only one region.
            _controlStyleDir.Add(type, dir);

            #endregion

            #region GarviMexGroupBox

            type = typeof(GarviMexGroupBox);

            // The group box maps only border color, fore color and font; it has no height or
            // thickness entry.
            dir = new Dictionary<string, string>();
            dir.Add(PropertyName.GetPropertyName<GarviMexGroupBox>(x => x.BorderColor), DefaultStyleFiled.GarviMexGroupBox_BorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexGroupBox>(x => x.ForeColor), DefaultStyleFiled.GarviMexGroupBox_ForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexGroupBox>(x => x.Font), DefaultStyleFiled.GarviMexGroupBox_Font.ToString());
            _controlStyleDir.Add(type, dir);

            #endregion

            #region UIRadioButtonGroup

            // Twelve radio group properties are mapped here, each with a matching value key filled
            // in InitStyleData.
            type = typeof(UIRadioButtonGroup);

            dir = new Dictionary<string, string>();
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.BorderColor), DefaultStyleFiled.UIRadioButtonGroup_BorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.BorderThickness), DefaultStyleFiled.UIRadioButtonGroup_BorderThickness.ToString());
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.ButtonBackColor), DefaultStyleFiled.UIRadioButtonGroup_ButtonBackColor.ToString());
            // ButtonOffset's value key is filled from DefaultElementInverval, 10 by default.
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.ButtonOffset), DefaultStyleFiled.UIRadioButtonGroup_ButtonOffset.ToString());
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.Height), DefaultStyleFiled.UIRadioButtonGroup_Height.ToString());
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.ButtonTextColor), DefaultStyleFiled.UIRadioButtonGroup_ButtonTextColor.ToString());
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.ChoosedButtonColor), DefaultStyleFiled.UIRadioButtonGroup_ChoosedButtonColor.ToString());
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.ChoosedButtonTextColor), DefaultStyleFiled.UIRadioButtonGroup_ChoosedButtonTextColor.ToString());
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.ContentBackColor), DefaultStyleFiled.UIRadioButtonGroup_ContentBackColor.ToString());
            // ContentPadding's value goes into paddingDate rather than any of the color or number
            // dictionaries.
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.ContentPadding), DefaultStyleFiled.UIRadioButtonGroup_ContentPadding.ToString());
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.FocusBorderColor), DefaultStyleFiled.UIRadioButtonGroup_FocusBorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<UIRadioButtonGroup>(x => x.ButtonFont), DefaultStyleFiled.UIRadioButtonGroup_ButtonFont.ToString());

            _controlStyleDir.Add(type, dir);

            #endregion

            #region GarviMexSwitchButton

            // Thirteen switch button properties, including the bool UseAnimation, which has its
            // own dictionary.
            type = typeof(GarviMexSwitchButton);

            dir = new Dictionary<string, string>();
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.BackColor), DefaultStyleFiled.GarviMexSwitchButton_BackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.BorderColor), DefaultStyleFiled.GarviMexSwitchButton_BorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.BorderThickness), DefaultStyleFiled.GarviMexSwitchButton_BorderThickness.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.Height), DefaultStyleFiled.GarviMexSwitchButton_Height.ToString());
            // SliderButtonWidth and Height are both filled from DefaultElementHeight, so both
            // start at 30.
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.SliderButtonWidth), DefaultStyleFiled.GarviMexSwitchButton_SliderButtonWidth.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.CheckedBackColor), DefaultStyleFiled.GarviMexSwitchButton_CheckedBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.CheckedForeColor), DefaultStyleFiled.GarviMexSwitchButton_CheckedForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.CheckedSliderColor), DefaultStyleFiled.GarviMexSwitchButton_CheckedSliderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.FocusBorderColor), DefaultStyleFiled.GarviMexSwitchButton_FocusBorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.ForeColor), DefaultStyleFiled.GarviMexSwitchButton_ForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.SliderColor), DefaultStyleFiled.GarviMexSwitchButton_SliderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.UseAnimation), DefaultStyleFiled.GarviMexSwitchButton_UseAnimation.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexSwitchButton>(x => x.Font), DefaultStyleFiled.GarviMexSwitchButton_Font.ToString());

            _controlStyleDir.Add(type, dir);

            #endregion

            #region ComboBoxEx

            // Twelve combo box properties, mixing colors, sizes, a font and item metrics.
            type = typeof(ComboBoxEx);

            dir = new Dictionary<string, string>();
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.BackColor), DefaultStyleFiled.ComboBoxEx_BackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.BorderColor), DefaultStyleFiled.ComboBoxEx_BorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.BorderThickness), DefaultStyleFiled.ComboBoxEx_BorderThickness.ToString());
            // DropDownHeight and DropDownWidth are fixed literals in InitStyleData, 200 and 95,
            // rather than shared statics.
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.DropDownHeight), DefaultStyleFiled.ComboBoxEx_DropDownHeight.ToString());
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.DropDownWidth), DefaultStyleFiled.ComboBoxEx_DropDownWidth.ToString());
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.FocusColor), DefaultStyleFiled.ComboBoxEx_FocusColor.ToString());
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.ForeColor), DefaultStyleFiled.ComboBoxEx_ForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.Font), DefaultStyleFiled.ComboBoxEx_Font.ToString());
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.Height), DefaultStyleFiled.ComboBoxEx_Height.ToString());
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.ItemHeight), DefaultStyleFiled.ComboBoxEx_ItemHeight.ToString());
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.RectBtnWidth), DefaultStyleFiled.ComboBoxEx_RectBtnWidth.ToString());
            dir.Add(PropertyName.GetPropertyName<ComboBoxEx>(x => x.SelectedBackColor), DefaultStyleFiled.ComboBoxEx_SelectedBackColor.ToString());

            _controlStyleDir.Add(type, dir);

            #endregion

            #region GarviMexNumericEditBox

            // Nine top-level properties plus twelve nested button-state properties, 21 entries in
            // all.
            type = typeof(GarviMexNumericEditBox);

            dir = new Dictionary<string, string>();
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.BackColor), DefaultStyleFiled.GarviMexNumericEditBox_BackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.BorderColor), DefaultStyleFiled.GarviMexNumericEditBox_BorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.BorderThickness), DefaultStyleFiled.GarviMexNumericEditBox_BorderThickness.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.Height), DefaultStyleFiled.GarviMexNumericEditBox_Height.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.IconWidthProportion), DefaultStyleFiled.GarviMexNumericEditBox_IconWidthProportion.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.FocusBoederColor), DefaultStyleFiled.GarviMexNumericEditBox_FocusBoederColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.FocusForeColor), DefaultStyleFiled.GarviMexNumericEditBox_FocusForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.ForeColor), DefaultStyleFiled.GarviMexNumericEditBox_ForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.Font), DefaultStyleFiled.GarviMexNumericEditBox_Font.ToString());

            // These expressions reach through AddButtonStyle and SubButtonStyle into their
            // NomalStyle, MouseInStyle and MouseClickStyle members. The key is whatever
            // GetPropertyName yields for that member chain, and it must differ from the plain
            // BackColor entry above or Add throws.
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.AddButtonStyle.NomalStyle.BackColor), DefaultStyleFiled.GarviMexNumericEditBox_AddBtnNormalBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.AddButtonStyle.MouseInStyle.BackColor), DefaultStyleFiled.GarviMexNumericEditBox_AddBtnMouseInBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.AddButtonStyle.MouseClickStyle.BackColor), DefaultStyleFiled.GarviMexNumericEditBox_AddBtnMouseClickBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.SubButtonStyle.NomalStyle.BackColor), DefaultStyleFiled.GarviMexNumericEditBox_SubBtnNormalBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.SubButtonStyle.MouseInStyle.BackColor), DefaultStyleFiled.GarviMexNumericEditBox_SubBtnMouseInBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.SubButtonStyle.MouseClickStyle.BackColor), DefaultStyleFiled.GarviMexNumericEditBox_SubBtnMouseClickBackColor.ToString());

            // The same six button states again, this time for ForeColor. Each of the two buttons
            // ends up with three states and two colors per state.
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.AddButtonStyle.NomalStyle.ForeColor), DefaultStyleFiled.GarviMexNumericEditBox_AddBtnNormalForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.AddButtonStyle.MouseInStyle.ForeColor), DefaultStyleFiled.GarviMexNumericEditBox_AddBtnMouseInForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.AddButtonStyle.MouseClickStyle.ForeColor), DefaultStyleFiled.GarviMexNumericEditBox_AddBtnMouseClickForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.SubButtonStyle.NomalStyle.ForeColor), DefaultStyleFiled.GarviMexNumericEditBox_SubBtnNormalForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.SubButtonStyle.MouseInStyle.ForeColor), DefaultStyleFiled.GarviMexNumericEditBox_SubBtnMouseInForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexNumericEditBox>(x => x.SubButtonStyle.MouseClickStyle.ForeColor), DefaultStyleFiled.GarviMexNumericEditBox_SubBtnMouseClickForeColor.ToString());

            _controlStyleDir.Add(type, dir);

            #endregion

            #region GarviMexIconButton

            // Seventeen visual properties covering normal, hover and pressed looks, plus
            // IsChoosed.
            type = typeof(GarviMexIconButton);

            dir = new Dictionary<string, string>();
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.BackColor), DefaultStyleFiled.GarviMexIconButton_BackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.BorderColor), DefaultStyleFiled.GarviMexIconButton_BorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.SVGForeColor), DefaultStyleFiled.GarviMexIconButton_SVGForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.BorderThickness), DefaultStyleFiled.GarviMexIconButton_BorderThickness.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.Font), DefaultStyleFiled.GarviMexIconButton_Font.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.ForeColor), DefaultStyleFiled.GarviMexIconButton_ForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.MouseinBackColor), DefaultStyleFiled.GarviMexIconButton_MouseinBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.MouseinBorderColor), DefaultStyleFiled.GarviMexIconButton_MouseinBorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.MouseInBorderThickness), DefaultStyleFiled.GarviMexIconButton_MouseInBorderThickness.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.MouseinForeColor), DefaultStyleFiled.GarviMexIconButton_MouseinForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.MouseinSvgForeColor), DefaultStyleFiled.GarviMexIconButton_MouseinSvgForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.PressedBackColor), DefaultStyleFiled.GarviMexIconButton_PressedBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.PressedBorderColor), DefaultStyleFiled.GarviMexIconButton_PressedBorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.PressedBorderThickness), DefaultStyleFiled.GarviMexIconButton_PressedBorderThickness.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.Height), DefaultStyleFiled.GarviMexIconButton_Height.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.PressedForeColor), DefaultStyleFiled.GarviMexIconButton_PressedForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.PressedSvgForeColor), DefaultStyleFiled.GarviMexIconButton_PressedSvgForeColor.ToString());

            // This value key is the DefaultStyleFiled member IsChoosed, without the control-name
            // prefix the other entries carry.
            dir.Add(PropertyName.GetPropertyName<GarviMexIconButton>(x => x.IsChoosed), DefaultStyleFiled.IsChoosed.ToString());

            _controlStyleDir.Add(type, dir);

            #endregion

            #region GarviMexLabel

            // TextAlign's value goes into the alignment dictionary rather than the color or number
            // ones.
            type = typeof(GarviMexLabel);

            dir = new Dictionary<string, string>();
            dir.Add(PropertyName.GetPropertyName<GarviMexLabel>(x => x.BackColor), DefaultStyleFiled.GarviMexLabel_BackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexLabel>(x => x.BorderColor), DefaultStyleFiled.GarviMexLabel_BorderColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexLabel>(x => x.BorderThickness), DefaultStyleFiled.GarviMexLabel_BorderThickness.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexLabel>(x => x.ForeColor), DefaultStyleFiled.GarviMexLabel_ForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexLabel>(x => x.Font), DefaultStyleFiled.GarviMexLabel_Font.ToString());
            dir.Add(PropertyName.GetPropertyName<GarviMexLabel>(x => x.TextAlign), DefaultStyleFiled.GarviMexLabel_TextAlign.ToString());
            _controlStyleDir.Add(type, dir);

            #endregion


            #region NavBarGroup

            // Nav bar colors, one height and one font.
            type = typeof(NavBarGroup);

            dir = new Dictionary<string, string>();
            dir.Add(PropertyName.GetPropertyName<NavBarGroup>(x => x.NavBarColor), DefaultStyleFiled.NavBarGroup_NavBarColor.ToString());
            dir.Add(PropertyName.GetPropertyName<NavBarGroup>(x => x.NavGroupColor), DefaultStyleFiled.NavBarGroup_NavGroupColor.ToString());
            dir.Add(PropertyName.GetPropertyName<NavBarGroup>(x => x.NavForeColor), DefaultStyleFiled.NavBarGroup_NavForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<NavBarGroup>(x => x.SplitColor), DefaultStyleFiled.NavBarGroup_SplitColor.ToString());
            dir.Add(PropertyName.GetPropertyName<NavBarGroup>(x => x.NavBarHeight), DefaultStyleFiled.NavBarGroup_NavBarHeight.ToString());
            dir.Add(PropertyName.GetPropertyName<NavBarGroup>(x => x.Font), DefaultStyleFiled.NavBarGroup_Font.ToString());
            _controlStyleDir.Add(type, dir);

            #endregion

            #region FloatForm

            // FloatForm mixes colors, ints, a Size, an alignment and a font. ToolIconSize is the
            // only entry stored as a Size.
            type = typeof(FloatForm);

            dir = new Dictionary<string, string>();
            dir.Add(PropertyName.GetPropertyName<FloatForm>(x => x.ContentBackColor), DefaultStyleFiled.FloatForm_ContentBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<FloatForm>(x => x.HeadBackColor), DefaultStyleFiled.FloatForm_HeadBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<FloatForm>(x => x.ToolIconInterval), DefaultStyleFiled.FloatForm_ToolIconInterval.ToString());
            dir.Add(PropertyName.GetPropertyName<FloatForm>(x => x.ToolIconSize), DefaultStyleFiled.FloatForm_ToolIconSize.ToString());
            dir.Add(PropertyName.GetPropertyName<FloatForm>(x => x.HeadHeight), DefaultStyleFiled.FloatForm_HeadHeight.ToString());
            dir.Add(PropertyName.GetPropertyName<FloatForm>(x => x.IconSideDistance), DefaultStyleFiled.FloatForm_IconSideDistance.ToString());
            dir.Add(PropertyName.GetPropertyName<FloatForm>(x => x.TitleAlign), DefaultStyleFiled.FloatForm_TitleAlign.ToString());
            dir.Add(PropertyName.GetPropertyName<FloatForm>(x => x.TitleColor), DefaultStyleFiled.FloatForm_TitleColor.ToString());
            dir.Add(PropertyName.GetPropertyName<FloatForm>(x => x.TitleFont), DefaultStyleFiled.FloatForm_TitleFont.ToString());
            _controlStyleDir.Add(type, dir);

            #endregion


            #region KeyboardForm

            // Ten keyboard properties: colors for each button state, two fore colors and two
            // fonts.
            type = typeof(KeyboardForm);
            dir = new Dictionary<string, string>();

            dir.Add(PropertyName.GetPropertyName<KeyboardForm>(x => x.BackColor), DefaultStyleFiled.KeyboardForm_BackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<KeyboardForm>(x => x.ForeColor), DefaultStyleFiled.KeyboardForm_ForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<KeyboardForm>(x => x.UnSelectedForeColor), DefaultStyleFiled.KeyboardForm_UnSelectedForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<KeyboardForm>(x => x.ButtonClickedBackColor), DefaultStyleFiled.KeyboardForm_ButtonClickedBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<KeyboardForm>(x => x.ButtonMouseInBackColor), DefaultStyleFiled.KeyboardForm_ButtonMouseInBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<KeyboardForm>(x => x.ButtonNomalBackColor), DefaultStyleFiled.KeyboardForm_ButtonNomalBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<KeyboardForm>(x => x.Font), DefaultStyleFiled.KeyboardForm_Font.ToString());
            dir.Add(PropertyName.GetPropertyName<KeyboardForm>(x => x.ContentBackColor), DefaultStyleFiled.KeyboardForm_ContentBackColor.ToString());
            dir.Add(PropertyName.GetPropertyName<KeyboardForm>(x => x.ContentForeColor), DefaultStyleFiled.KeyboardForm_ContentForeColor.ToString());
            dir.Add(PropertyName.GetPropertyName<KeyboardForm>(x => x.ContentFont), DefaultStyleFiled.KeyboardForm_ContentFont.ToString());

            _controlStyleDir.Add(type, dir);
            #endregion

        }

        /// <summary>
        /// Fills the typed value dictionaries under the same DefaultStyleFiled strings
        /// InitControlStyleDir used. Each value goes into the dictionary for its kind: colors,
        /// ints, fonts, bools, floats, Padding, Size or ContentAlignment. Color, int and the other
        /// struct values are copied at this moment. Font entries hold references to the shared
        /// static Font objects.
        /// </summary>
        private void InitStyleData()
        {
            // Selection uses DefaultCheckedBackColor (40, 71, 193), the same source as the
            // switch's checked background and the combo box's selected background.
            colorDate.Add(DefaultStyleFiled.GarviMexTextBox_SelectedColor.ToString(), DefaultCheckedBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexTextBox_BorderColor.ToString(), DefaultBorderColor);
            // Thickness 0 and height 30 come from the shared statics; the text box background is
            // the title background (54, 54, 54).
            intDate.Add(DefaultStyleFiled.GarviMexTextBox_BorderThickness.ToString(), DefaultBorderThickness);
            intDate.Add(DefaultStyleFiled.GarviMexTextBox_Height.ToString(), DefaultElementHeight);
            colorDate.Add(DefaultStyleFiled.GarviMexTextBox_BackColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexTextBox_ForeColor.ToString(), DefaultContextForeColor);
            // DefaultContextFont, 9 point, is stored by reference here and in the radio group,
            // switch, combo box, numeric box and icon button entries. All six share one Font
            // object, so disposing it through any of them affects the rest.
            fontDate.Add(DefaultStyleFiled.GarviMexTextBox_Font.ToString(), DefaultContextFont);

            // The group box takes the title background for its border, and the title color and
            // 11-point title font for its text.
            colorDate.Add(DefaultStyleFiled.GarviMexGroupBox_BorderColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexGroupBox_ForeColor.ToString(), DefaultTitleForeColor);
            fontDate.Add(DefaultStyleFiled.GarviMexGroupBox_Font.ToString(), DefaultTitleFont);

            colorDate.Add(DefaultStyleFiled.UIRadioButtonGroup_BorderColor.ToString(), DefaultBorderColor);
            intDate.Add(DefaultStyleFiled.UIRadioButtonGroup_BorderThickness.ToString(), DefaultBorderThickness);
            colorDate.Add(DefaultStyleFiled.UIRadioButtonGroup_ButtonBackColor.ToString(), DefaultTitleBackColor);
            intDate.Add(DefaultStyleFiled.UIRadioButtonGroup_ButtonOffset.ToString(), DefaultElementInverval);
            intDate.Add(DefaultStyleFiled.UIRadioButtonGroup_Height.ToString(), DefaultElementHeight);
            colorDate.Add(DefaultStyleFiled.UIRadioButtonGroup_ButtonTextColor.ToString(), DefaultContextForeColor);
            colorDate.Add(DefaultStyleFiled.UIRadioButtonGroup_ChoosedButtonColor.ToString(), DefaultCheckedBackColor);
            colorDate.Add(DefaultStyleFiled.UIRadioButtonGroup_ChoosedButtonTextColor.ToString(), DefaultCheckedForeColor);
            colorDate.Add(DefaultStyleFiled.UIRadioButtonGroup_ContentBackColor.ToString(), DefaultContextBackColor);
            // new Padding(0) sets all four sides to zero.
            paddingDate.Add(DefaultStyleFiled.UIRadioButtonGroup_ContentPadding.ToString(), new Padding(0));
            colorDate.Add(DefaultStyleFiled.UIRadioButtonGroup_FocusBorderColor.ToString(), DefaultFocusBorderColor);
            fontDate.Add(DefaultStyleFiled.UIRadioButtonGroup_ButtonFont.ToString(), DefaultContextFont);


            colorDate.Add(DefaultStyleFiled.GarviMexSwitchButton_BackColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexSwitchButton_BorderColor.ToString(), DefaultBorderColor);
            intDate.Add(DefaultStyleFiled.GarviMexSwitchButton_BorderThickness.ToString(), DefaultBorderThickness);
            intDate.Add(DefaultStyleFiled.GarviMexSwitchButton_Height.ToString(), DefaultElementHeight);
            // Same source as the Height two lines up, so a change to DefaultElementHeight before
            // construction moves both together.
            intDate.Add(DefaultStyleFiled.GarviMexSwitchButton_SliderButtonWidth.ToString(), DefaultElementHeight);
            colorDate.Add(DefaultStyleFiled.GarviMexSwitchButton_CheckedBackColor.ToString(), DefaultCheckedBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexSwitchButton_CheckedForeColor.ToString(), DefaultCheckedForeColor);
            // Both slider colors trace to DefaultIconForeColor, which copied DefaultTitleForeColor
            // (234, 234, 234), so by default the slider looks the same checked and unchecked.
            colorDate.Add(DefaultStyleFiled.GarviMexSwitchButton_CheckedSliderColor.ToString(), DefaultIconForeColor);
            colorDate.Add(DefaultStyleFiled.GarviMexSwitchButton_FocusBorderColor.ToString(), DefaultFocusBorderColor);
            colorDate.Add(DefaultStyleFiled.GarviMexSwitchButton_ForeColor.ToString(), DefaultContextForeColor);
            colorDate.Add(DefaultStyleFiled.GarviMexSwitchButton_SliderColor.ToString(), DefaultIconForeColor);
            // Animation is off by default; this is the only boolDate entry in this method.
            boolDate.Add(DefaultStyleFiled.GarviMexSwitchButton_UseAnimation.ToString(), false);
            fontDate.Add(DefaultStyleFiled.GarviMexSwitchButton_Font.ToString(), DefaultContextFont);

            colorDate.Add(DefaultStyleFiled.ComboBoxEx_BackColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.ComboBoxEx_BorderColor.ToString(), DefaultBorderColor);
            intDate.Add(DefaultStyleFiled.ComboBoxEx_BorderThickness.ToString(), DefaultBorderThickness);
            // Fixed literals: drop-down 200 high and 95 wide, regardless of DefaultElementHeight.
            intDate.Add(DefaultStyleFiled.ComboBoxEx_DropDownHeight.ToString(), 200);
            intDate.Add(DefaultStyleFiled.ComboBoxEx_DropDownWidth.ToString(), 95);
            colorDate.Add(DefaultStyleFiled.ComboBoxEx_FocusColor.ToString(), DefaultFocusBorderColor);
            colorDate.Add(DefaultStyleFiled.ComboBoxEx_ForeColor.ToString(), DefaultContextForeColor);
            fontDate.Add(DefaultStyleFiled.ComboBoxEx_Font.ToString(), DefaultContextFont);
            intDate.Add(DefaultStyleFiled.ComboBoxEx_Height.ToString(), DefaultElementHeight);
            // Items are 35 high, taller than the box's own 30, and the button rectangle is 20
            // wide.
            intDate.Add(DefaultStyleFiled.ComboBoxEx_ItemHeight.ToString(), 35);
            intDate.Add(DefaultStyleFiled.ComboBoxEx_RectBtnWidth.ToString(), 20);
            colorDate.Add(DefaultStyleFiled.ComboBoxEx_SelectedBackColor.ToString(), DefaultCheckedBackColor);

            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_BackColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_BorderColor.ToString(), DefaultBorderColor);
            intDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_BorderThickness.ToString(), DefaultBorderThickness);
            intDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_Height.ToString(), DefaultElementHeight);
            // The only floatDate entry, the fixed literal 1.6F.
            floatDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_IconWidthProportion.ToString(), 1.6F);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_FocusBoederColor.ToString(), DefaultFocusBorderColor);
            // Focus fore color reuses DefaultCheckedBackColor, so focused text takes (40, 71,
            // 193).
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_FocusForeColor.ToString(), DefaultCheckedBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_ForeColor.ToString(), DefaultContextForeColor);
            fontDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_Font.ToString(), DefaultContextFont);

            // Both buttons use the title background when normal and DefaultCheckedBackColor on
            // hover and click, so hover and click look alike unless the loaded file sets them
            // apart.
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_AddBtnNormalBackColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_AddBtnMouseInBackColor.ToString(), DefaultCheckedBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_AddBtnMouseClickBackColor.ToString(), DefaultCheckedBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_SubBtnNormalBackColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_SubBtnMouseInBackColor.ToString(), DefaultCheckedBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_SubBtnMouseClickBackColor.ToString(), DefaultCheckedBackColor);

            // Fore colors move from the content gray (192, 192, 192) when normal to the title
            // light (234, 234, 234) on hover and click.
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_AddBtnNormalForeColor.ToString(), DefaultContextForeColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_AddBtnMouseInForeColor.ToString(), DefaultTitleForeColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_AddBtnMouseClickForeColor.ToString(), DefaultTitleForeColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_SubBtnNormalForeColor.ToString(), DefaultContextForeColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_SubBtnMouseInForeColor.ToString(), DefaultTitleForeColor);
            colorDate.Add(DefaultStyleFiled.GarviMexNumericEditBox_SubBtnMouseClickForeColor.ToString(), DefaultTitleForeColor);

            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_BackColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_BorderColor.ToString(), DefaultBorderColor);
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_SVGForeColor.ToString(), DefaultContextForeColor);
            intDate.Add(DefaultStyleFiled.GarviMexIconButton_BorderThickness.ToString(), DefaultBorderThickness);
            fontDate.Add(DefaultStyleFiled.GarviMexIconButton_Font.ToString(), DefaultContextFont);
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_ForeColor.ToString(), DefaultContextForeColor);
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_MouseinBackColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_MouseinBorderColor.ToString(), DefaultFocusBorderColor);
            intDate.Add(DefaultStyleFiled.GarviMexIconButton_MouseInBorderThickness.ToString(), DefaultBorderThickness);
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_MouseinForeColor.ToString(), DefaultContextForeColor);
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_MouseinSvgForeColor.ToString(), DefaultCheckedBackColor);
            // Pressed background is the fixed Color.Gray, not one of the statics, so changing the
            // static colors does not affect it.
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_PressedBackColor.ToString(), Color.Gray);
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_PressedBorderColor.ToString(), DefaultFocusBorderColor);
            intDate.Add(DefaultStyleFiled.GarviMexIconButton_PressedBorderThickness.ToString(), DefaultBorderThickness);
            // Height 30 comes from DefaultElementHeight, like the other controls' Height entries.
            intDate.Add(DefaultStyleFiled.GarviMexIconButton_Height.ToString(), DefaultElementHeight);
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_PressedForeColor.ToString(), DefaultContextForeColor);
            colorDate.Add(DefaultStyleFiled.GarviMexIconButton_PressedSvgForeColor.ToString(), DefaultCheckedBackColor);

            // The label sits on the content background (42, 42, 42) rather than the title
            // background used by most inputs here.
            colorDate.Add(DefaultStyleFiled.GarviMexLabel_BackColor.ToString(), DefaultContextBackColor);
            colorDate.Add(DefaultStyleFiled.GarviMexLabel_BorderColor.ToString(), DefaultBorderColor);
            intDate.Add(DefaultStyleFiled.GarviMexLabel_BorderThickness.ToString(), DefaultBorderThickness);
            colorDate.Add(DefaultStyleFiled.GarviMexLabel_ForeColor.ToString(), DefaultTitleForeColor);
            fontDate.Add(DefaultStyleFiled.GarviMexLabel_Font.ToString(), DefaultTitleFont);
            // MiddleLeft alignment; FloatForm's title later gets the same value.
            contentAlignmentDate.Add(DefaultStyleFiled.GarviMexLabel_TextAlign.ToString(), ContentAlignment.MiddleLeft);

            colorDate.Add(DefaultStyleFiled.NavBarGroup_NavBarColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.NavBarGroup_NavGroupColor.ToString(), DefaultContextBackColor);
            colorDate.Add(DefaultStyleFiled.NavBarGroup_NavForeColor.ToString(), DefaultTitleForeColor);
            // Split color is a fixed Color.Black.
            colorDate.Add(DefaultStyleFiled.NavBarGroup_SplitColor.ToString(), Color.Black);
            // NavBarHeight is a literal 40 and does not follow DefaultElementHeight.
            intDate.Add(DefaultStyleFiled.NavBarGroup_NavBarHeight.ToString(), 40);
            fontDate.Add(DefaultStyleFiled.NavBarGroup_Font.ToString(), DefaultTitleFont);

            // The float form's head and content both use the content background, so they share one
            // color by default.
            colorDate.Add(DefaultStyleFiled.FloatForm_ContentBackColor.ToString(), DefaultContextBackColor);
            colorDate.Add(DefaultStyleFiled.FloatForm_HeadBackColor.ToString(), DefaultContextBackColor);
            // Literals 21, 45 and 10 for tool icon interval, head height and icon side distance.
            intDate.Add(DefaultStyleFiled.FloatForm_ToolIconInterval.ToString(), 21);
            // Built from DefaultIconWidth and DefaultIconHeight, giving 28 by 28 with the current
            // values.
            sizeDate.Add(DefaultStyleFiled.FloatForm_ToolIconSize.ToString(), new Size(DefaultIconWidth, DefaultIconHeight));
            intDate.Add(DefaultStyleFiled.FloatForm_HeadHeight.ToString(), 45);
            intDate.Add(DefaultStyleFiled.FloatForm_IconSideDistance.ToString(), 10);
            contentAlignmentDate.Add(DefaultStyleFiled.FloatForm_TitleAlign.ToString(), ContentAlignment.MiddleLeft);
            colorDate.Add(DefaultStyleFiled.FloatForm_TitleColor.ToString(), DefaultTitleForeColor);
            fontDate.Add(DefaultStyleFiled.FloatForm_TitleFont.ToString(), DefaultTitleFont);

            // ForeColor comes from DefaultCheckedForeColor, which at initialization copied
            // DefaultContextForeColor (192, 192, 192).
            colorDate.Add(DefaultStyleFiled.KeyboardForm_BackColor.ToString(), DefaultContextBackColor);
            colorDate.Add(DefaultStyleFiled.KeyboardForm_ForeColor.ToString(), DefaultCheckedForeColor);
            colorDate.Add(DefaultStyleFiled.KeyboardForm_UnSelectedForeColor.ToString(), DefaultKeyBoardUnSelctedForeColor);
            colorDate.Add(DefaultStyleFiled.KeyboardForm_ButtonClickedBackColor.ToString(), DefaultCheckedBackColor);
            // Hover background is the fixed Color.Gray and content text is the fixed Color.White;
            // neither follows the static colors.
            colorDate.Add(DefaultStyleFiled.KeyboardForm_ButtonMouseInBackColor.ToString(), Color.Gray);
            colorDate.Add(DefaultStyleFiled.KeyboardForm_ButtonNomalBackColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.KeyboardForm_ContentBackColor.ToString(), DefaultTitleBackColor);
            colorDate.Add(DefaultStyleFiled.KeyboardForm_ContentForeColor.ToString(), Color.White);
            // Both keyboard fonts point to the single 24-point DefaultKeyFont instance.
            fontDate.Add(DefaultStyleFiled.KeyboardForm_Font.ToString(), DefaultKeyFont);
            fontDate.Add(DefaultStyleFiled.KeyboardForm_ContentFont.ToString(), DefaultKeyFont);

        }
    }
}
