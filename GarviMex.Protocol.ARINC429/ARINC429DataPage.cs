/*
 * Lets the user edit the data value, data relation, SDI and SSM of an ARINC429 serial trigger that
 * a presenter holds. Changes go two ways. Button clicks open a hex keyboard bounded by the
 * presenter's limits and write the result back, and the combo box writes its selected enum value.
 * In the other direction, the presenter calls UpdateView with a property name, and reflection runs
 * the private method whose UpdatePropertyAttribute matches that name, or every tagged method when
 * the name is empty. Presenter must be assigned before any interaction, and Dispose detaches the
 * view from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using static GarviMex.ComModel.ProtocolARINC429;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using Style = GarviMex.UserControls.Style;
using LanguageDefinition = GarviMex.Controls.LanguageDefinition;
using static GarviMex.Controls.Common.Helper.KeyboardToolkit;

namespace GarviMex.Protocol.ARINC429
{
    public partial class ARINC429DataPage : UserControl, ITriggerSerialView, Style.IStylize
    {
        /// <summary>
        /// ARINC429数据触发设置页面
        /// </summary>
        public ARINC429DataPage()
        {
            // This creates the fields that every later step touches, so it must come first.
            InitializeComponent();
            // Labels are localized before InitView binds the handlers. Calling ReLoadSource later
            // repeats only this label step and does not re-localize the combo box items.
            ReloadLang();
            // Styling is registered after InitializeComponent, because the recursive registration
            // walks the child controls, which must exist by then.
            UserControls.Style.DefaultStyleManager.Instance.RegisterControlRecursion(this);
            // InitView only fills the combo box and attaches handlers, and it reads Presenter only
            // inside those handlers. The presenter can therefore be assigned after construction.
            InitView();
        }

        /// <summary>
        /// ARINC429串行触发Presenter
        /// </summary>
        public ARINC429TrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// The setter casts, so assigning any other ITriggerPrsnt implementation throws
        /// InvalidCastException instead of being stored.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (ARINC429TrigSerialPrsnt)value; }

        /// <summary>
        /// 指示此用户控件当前是否处于 <see cref="DesignMode"/> 
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                bool isDesignMode = false;
                // The value comes from the shared helper rather than from the base Component
                // property, and it overwrites the initial false.
                isDesignMode = GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);
                return isDesignMode;
            }
        }

        #region 风格化
        /// <summary>
        /// 风格标识
        /// </summary>
        [Browsable(false)]
        public UserControls.Style.StyleFlag StyleFlags { get; set; } = Style.StyleFlag.dark;

        /// <summary>
        /// 是否风格化
        /// </summary>
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // The base call raises the Load event first, so Load handlers see the view before its
            // first refresh.
            base.OnLoad(e);
            // The first full refresh happens here rather than in the constructor, because Update
            // ignores calls until the control is created.
            UpdateView();
        }
        /// <summary>
        /// 加载语言
        /// </summary>
        void ReloadLang()
        {
            // All four labels are filled from message IDs, so a missing translation shows whatever
            // the language manager returns for that ID.
            LblDataRelation.Text = LanguageManger.Instance.GetIDMessage("ShuJuXianDingFu");
            LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu");
            LblSDI.Text = LanguageManger.Instance.GetIDMessage("YuanHeMuDiBiaoZhiFu");
            LblSSM.Text = LanguageManger.Instance.GetIDMessage("ZhuanTaiHeBiaoZhiWei");
        }

        /// <inheritdoc/>
        public void ReLoadSource()
        {
            ReloadLang();
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        void InitView()
        {
            // Each Init step binds one field independently, so their order does not matter.
            InitDataRelation();
            InitData();
            InitSDI();
            InitSSM();
        }
        /// <summary>
        /// 更新视图
        /// </summary>
        public void UpdateView(object prsnt, string propertyName)
        {
            // Presenter notifications may come from a worker thread. They are marshalled onto the
            // UI thread asynchronously, so the caller does not wait for the redraw.
            if (InvokeRequired)
            {
                // The marshalled call targets Update, not UpdateView, so the Created check and the
                // method lookup both run on the UI thread.
                BeginInvoke(new Action<object, string>(this.Update), prsnt, propertyName);
            }
            else
            {
                Update(prsnt, propertyName);
            }
        }
        /// <summary>
        /// 更新视图
        /// </summary>
        public void Update(object presenter, string propertyName)
        {
            // Update calls can arrive before the handle exists. Skipping them is harmless, because
            // OnLoad runs a full refresh once the control is created.
            if (!Created)
                return;
            // A null or empty property name means "everything changed" and triggers a full
            // refresh.
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                //调用特定更新函数
                GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(x =>
                    {
                        // The search covers non-public instance methods only, so a public update
                        // method is never found here. If two methods share a property name, only
                        // the first one returned runs. If none matches, nothing happens.
                        var atb = x.GetCustomAttribute<UpdatePropertyAttribute>();
                        return atb != null && atb.PropertyName == propertyName;
                    }).FirstOrDefault()?.Invoke(this, null);
            }
        }
        /// <summary>
        /// 更新视图
        /// </summary>
        void UpdateView()
        {
            //调用所有更新函数
            GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null)
                .ToList()
                .ForEach(x =>
                {
                    // The full refresh also includes public methods and follows whatever order
                    // GetMethods returns. Each update method must therefore not rely on another
                    // having run. In this pass the data button text is set twice, because
                    // UpdateDecodeMode calls UpdateData.
                    x?.Invoke(this, null);
                });

            // After all texts and the selection have been set, Refresh repaints the control once.
            Refresh();
        }
        #region 显示数据

        /// <summary>
        /// 初始化数据按钮单击事件
        /// </summary>
        void InitData()
        {
            BtnData.Click += (_, _) =>
            {
                // SetData holds the keyboard call, so the data editing can be reached from
                // elsewhere as well as from the click.
                SetData();
            };
        }
        #endregion

        #region SSM 状态和标志位
        /// <summary>
        /// 初始化SSM按钮单击事件
        /// </summary>
        void InitSSM()
        {
            BtnSSM.Click += (_, _) =>
            {
                // The keyboard is bounded by the presenter's MinSSM and MaxSSM. The result is cast
                // to uint, so the value written back is whatever the keyboard returns within those
                // limits.
                Presenter.SSM = (uint)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiSSM"), Presenter.SSM, Presenter.MaxSSM, Presenter.MinSSM, GarviMex.Controls.Common.Structs.HexValueType.UINT32);
            };
        }
        #endregion

        #region SDI 源目标标志符
        /// <summary>
        /// 初始化SDI按钮单击事件
        /// </summary>
        void InitSDI()
        {
            BtnSDI.Click += (_, _) =>
            {
                // The arguments follow the same order as for SSM and Data: title, current value,
                // maximum, minimum, then the value type.
                Presenter.SDI = (uint)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiSDI"), Presenter.SDI, Presenter.MaxSDI, Presenter.MinSDI, GarviMex.Controls.Common.Structs.HexValueType.UINT32);
            };
        }
        #endregion
        #region 数据限定符
        /// <summary>
        /// 初始化数据限定符
        /// </summary>
        void InitDataRelation()
        {
            // Each item pairs the display text with the enum value. The text is looked up by the
            // key "<declaring type>.<enum type>.<member>". If the language manager returns the key
            // unchanged, the embedded resources are tried next, and the member name is the final
            // fallback, so the list never shows an empty entry.
            CbxDataRelation.DataSource = Enum.GetValues<DataRelation>().Select(x =>
            {
                string val = string.Empty;
                // For member M the key is "<declaring type full name>.DataRelation.M".
                // DataRelation must be a nested type, because ReflectedType is null for a
                // top-level type.
                string str = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                string name = LanguageManger.Instance.GetIDMessage(str);
                // The language manager signals a missing entry by returning the key itself, so
                // equality here means "not translated".
                if (str == name)
                {
                    // For a missing name, ResourceManager.GetString returns null, and the empty
                    // check below catches it.
                    val = Properties.Resources.ResourceManager.GetString(str);
                }
                else
                {
                    val = name;
                }
                if (string.IsNullOrEmpty(val))
                    val = x.ToString();

                // The key is the display text and the value is the boxed enum. The selection
                // handler casts SelectValue back to DataRelation.
                return new KeyValuePair<string, object>(val, x);
            }).ToList();
            // Presenter is dereferenced without a null check, so it must be assigned before the
            // user can change the selection or press any button.
            CbxDataRelation.SelectedIndexChanged += (_, _) =>
            {
                // Every selection change, including one set in code, is written straight to the
                // presenter.
                Presenter.DataRelation = (DataRelation)CbxDataRelation.SelectValue;
            };
        }
        #endregion

        /// <summary>
        /// 设置数据字段
        /// </summary>
        void SetData()
        {
            // The keyboard result is cast to uint before it is stored. The button text is
            // refreshed only when the presenter reports a Data change.
            Presenter.Data = (uint)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiData"), Presenter.Data, Presenter.MaxData, Presenter.MinData, GarviMex.Controls.Common.Structs.HexValueType.UINT32);
        }

        #region update function
        /// <summary>
        /// 更新数据限定符
        /// </summary>
        [UpdateProperty(nameof(ARINC429TrigSerialPrsnt.DataRelation))]
        void UpdateDataRelation()
        {
            // Setting SelectValue selects the item whose value equals the presenter's enum,
            // because the data source items carry that value.
            CbxDataRelation.SelectValue = Presenter.DataRelation;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        [UpdateProperty(nameof(ARINC429TrigSerialPrsnt.Data))]
        void UpdateData()
        {
            // X2 pads to at least two hex digits but never truncates. For example, 5 shows as
            // "0x05" and 0x1234 shows as "0x1234".
            BtnData.Text = $"0x{Presenter.Data:X2}";
        }

        /// <summary>
        /// 更新SSM
        /// </summary>
        [UpdateProperty(nameof(ARINC429TrigSerialPrsnt.SSM))]
        void UpdateSSM()
        {
            // SSM uses the same "0x" plus X2 format as Data. For example, 3 shows as "0x03".
            BtnSSM.Text = $"0x{Presenter.SSM:X2}";
        }

        /// <summary>
        /// 更新SDI
        /// </summary>
        [UpdateProperty(nameof(ARINC429TrigSerialPrsnt.SDI))]
        void UpdateSDI()
        {
            // SDI uses the same format. For example, 0 shows as "0x00".
            BtnSDI.Text = $"0x{Presenter.SDI:X2}";
        }

        /// <summary>
        /// A decode-mode change only re-renders the data button, using the same text as UpdateData.
        /// </summary>
        [UpdateProperty(nameof(ARINC429TrigSerialPrsnt.DecodeMode))]
        void UpdateDecodeMode()
        {
            UpdateData();
        }
        #endregion
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The view detaches from the presenter before disposal, so later notifications no
            // longer reach a disposed control.
            Presenter?.TryRemoveView(this);
            // Designer-created components are released only on an explicit Dispose and not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DefaultHighlightPrompt defaultHighlightPrompt1 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt2 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt3 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt4 = new DefaultHighlightPrompt();
            BtnData = new GarviMexIconButton();
            LblData = new GarviMexLabel();
            CbxDataRelation = new SelectComboBox();
            LblDataRelation = new GarviMexLabel();
            BtnSDI = new GarviMexIconButton();
            LblSDI = new GarviMexLabel();
            BtnSSM = new GarviMexIconButton();
            LblSSM = new GarviMexLabel();
            SuspendLayout();
            // 
            // BtnData
            // 
            BtnData.Adjustable = false;
            BtnData.BackColor = Color.Transparent;
            BtnData.BorderColor = Color.Black;
            BtnData.BorderThickness = 1;
            BtnData.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnData.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnData.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnData.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnData.CornerRadius = 0;
            BtnData.DaskArray = null;
            BtnData.DoubleClickEnable = true;
            BtnData.DropKey = Keys.Space;
            BtnData.FineEnable = false;
            BtnData.FocusedBorderColor = Color.DeepSkyBlue;
            BtnData.ForeColor = SystemColors.ActiveCaptionText;
            BtnData.Height = 36;
            BtnData.Icon = null;
            BtnData.IconOffset = 10;
            BtnData.IconSize = new Size(24, 24);
            BtnData.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnData.IsChoosed = false;
            BtnData.IsIndicatorShow = false;
            BtnData.LanguagePattern = LanguageDefinition.LanguagePattern.None;
            BtnData.Location = new Point(10, 26);
            BtnData.Margin = new Padding(2, 3, 2, 3);
            BtnData.MouseinBackColor = Color.Transparent;
            BtnData.MouseinBorderColor = Color.Blue;
            BtnData.MouseInBorderThickness = 1;
            BtnData.MouseinForeColor = Color.Blue;
            BtnData.MouseinSvgForeColor = Color.Blue;
            BtnData.Name = "BtnData";
            BtnData.PressedBackColor = Color.Gray;
            BtnData.PressedBorderColor = Color.Blue;
            BtnData.PressedBorderThickness = 1;
            BtnData.PressedForeColor = Color.Blue;
            BtnData.PressedSvgForeColor = Color.Blue;
            BtnData.Size = new Size(183, 36);
            BtnData.StyleFlags = Style.StyleFlag.dark;
            BtnData.StylizeFlag = true;
            BtnData.SVGForeColor = Color.Black;
            BtnData.SVGPath = "";
            BtnData.TabIndex = 18;
            BtnData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblData
            // 
            LblData.BackColor = Color.Empty;
            LblData.BorderColor = Color.Black;
            LblData.BorderThickness = 0;
            LblData.CornerRadius = 0;
            LblData.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            LblData.HighlightPrompt = defaultHighlightPrompt1;
            LblData.IsOmittext = true;
            LblData.LanguagePattern = LanguageDefinition.LanguagePattern.None;
            LblData.Location = new Point(9, 0);
            LblData.Margin = new Padding(2, 3, 2, 3);
            LblData.MultyLineFlag = false;
            LblData.Name = "LblData";
            LblData.Size = new Size(106, 25);
            LblData.StyleFlags = Style.StyleFlag.dark;
            LblData.StylizeFlag = true;
            LblData.TabIndex = 17;
            LblData.Text = "Data";
            LblData.TextAlign = ContentAlignment.MiddleLeft;
            LblData.Token = null;
            // 
            // CbxDataRelation
            // 
            CbxDataRelation.AutoSize = true;
            CbxDataRelation.BackColor = Color.FromArgb(53, 54, 58);
            CbxDataRelation.BorderColor = Color.FromArgb(53, 54, 58);
            CbxDataRelation.ComBorderColor = Color.Blue;
            CbxDataRelation.DataSource = null;
            CbxDataRelation.ExtText = "";
            CbxDataRelation.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point);
            CbxDataRelation.ForeColor = Color.White;
            CbxDataRelation.ImeMode = ImeMode.NoControl;
            CbxDataRelation.Location = new Point(435, 26);
            CbxDataRelation.Margin = new Padding(2, 3, 2, 3);
            CbxDataRelation.MaximumSize = new Size(9999, 9999);
            CbxDataRelation.Name = "CbxDataRelation";
            CbxDataRelation.SelectIndex = -1;
            CbxDataRelation.SelectValue = null;
            CbxDataRelation.Size = new Size(22, 36);
            CbxDataRelation.StyleFlags = Style.StyleFlag.dark;
            CbxDataRelation.StylizeFlag = true;
            CbxDataRelation.TabIndex = 20;
            CbxDataRelation.Visible = false;
            // 
            // LblDataRelation
            // 
            LblDataRelation.BackColor = Color.Empty;
            LblDataRelation.BorderColor = Color.Black;
            LblDataRelation.BorderThickness = 0;
            LblDataRelation.CornerRadius = 0;
            LblDataRelation.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            LblDataRelation.HighlightPrompt = defaultHighlightPrompt2;
            LblDataRelation.IsOmittext = true;
            LblDataRelation.LanguagePattern = LanguageDefinition.LanguagePattern.None;
            LblDataRelation.Location = new Point(435, 3);
            LblDataRelation.Margin = new Padding(2, 3, 2, 3);
            LblDataRelation.MultyLineFlag = false;
            LblDataRelation.Name = "LblDataRelation";
            LblDataRelation.Size = new Size(26, 26);
            LblDataRelation.StyleFlags = Style.StyleFlag.dark;
            LblDataRelation.StylizeFlag = true;
            LblDataRelation.TabIndex = 19;
            LblDataRelation.TextAlign = ContentAlignment.MiddleLeft;
            LblDataRelation.Token = null;
            LblDataRelation.Visible = false;
            // 
            // BtnSDI
            // 
            BtnSDI.Adjustable = false;
            BtnSDI.BackColor = Color.Transparent;
            BtnSDI.BorderColor = Color.Black;
            BtnSDI.BorderThickness = 1;
            BtnSDI.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnSDI.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnSDI.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnSDI.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnSDI.CornerRadius = 0;
            BtnSDI.DaskArray = null;
            BtnSDI.DoubleClickEnable = true;
            BtnSDI.DropKey = Keys.Space;
            BtnSDI.FineEnable = false;
            BtnSDI.FocusedBorderColor = Color.DeepSkyBlue;
            BtnSDI.ForeColor = SystemColors.ActiveCaptionText;
            BtnSDI.Height = 36;
            BtnSDI.Icon = null;
            BtnSDI.IconOffset = 10;
            BtnSDI.IconSize = new Size(24, 24);
            BtnSDI.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnSDI.IsChoosed = false;
            BtnSDI.IsIndicatorShow = false;
            BtnSDI.LanguagePattern = LanguageDefinition.LanguagePattern.None;
            BtnSDI.Location = new Point(248, 26);
            BtnSDI.Margin = new Padding(2, 3, 2, 3);
            BtnSDI.MouseinBackColor = Color.Transparent;
            BtnSDI.MouseinBorderColor = Color.Blue;
            BtnSDI.MouseInBorderThickness = 1;
            BtnSDI.MouseinForeColor = Color.Blue;
            BtnSDI.MouseinSvgForeColor = Color.Blue;
            BtnSDI.Name = "BtnSDI";
            BtnSDI.PressedBackColor = Color.Gray;
            BtnSDI.PressedBorderColor = Color.Blue;
            BtnSDI.PressedBorderThickness = 1;
            BtnSDI.PressedForeColor = Color.Blue;
            BtnSDI.PressedSvgForeColor = Color.Blue;
            BtnSDI.Size = new Size(183, 36);
            BtnSDI.StyleFlags = Style.StyleFlag.dark;
            BtnSDI.StylizeFlag = true;
            BtnSDI.SVGForeColor = Color.Black;
            BtnSDI.SVGPath = "";
            BtnSDI.TabIndex = 30;
            BtnSDI.TextAlign = ContentAlignment.MiddleCenter;
            BtnSDI.Visible = false;
            // 
            // LblSDI
            // 
            LblSDI.BackColor = Color.Empty;
            LblSDI.BorderColor = Color.Black;
            LblSDI.BorderThickness = 0;
            LblSDI.CornerRadius = 0;
            LblSDI.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            LblSDI.HighlightPrompt = defaultHighlightPrompt3;
            LblSDI.IsOmittext = true;
            LblSDI.LanguagePattern = LanguageDefinition.LanguagePattern.None;
            LblSDI.Location = new Point(247, 0);
            LblSDI.Margin = new Padding(2, 3, 2, 3);
            LblSDI.MultyLineFlag = false;
            LblSDI.Name = "LblSDI";
            LblSDI.Size = new Size(106, 25);
            LblSDI.StyleFlags = Style.StyleFlag.dark;
            LblSDI.StylizeFlag = true;
            LblSDI.TabIndex = 29;
            LblSDI.Text = "SDI";
            LblSDI.TextAlign = ContentAlignment.MiddleLeft;
            LblSDI.Token = null;
            LblSDI.Visible = false;
            // 
            // BtnSSM
            // 
            BtnSSM.Adjustable = false;
            BtnSSM.BackColor = Color.Transparent;
            BtnSSM.BorderColor = Color.Black;
            BtnSSM.BorderThickness = 1;
            BtnSSM.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnSSM.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnSSM.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnSSM.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnSSM.CornerRadius = 0;
            BtnSSM.DaskArray = null;
            BtnSSM.DoubleClickEnable = true;
            BtnSSM.DropKey = Keys.Space;
            BtnSSM.FineEnable = false;
            BtnSSM.FocusedBorderColor = Color.DeepSkyBlue;
            BtnSSM.ForeColor = SystemColors.ActiveCaptionText;
            BtnSSM.Height = 36;
            BtnSSM.Icon = null;
            BtnSSM.IconOffset = 10;
            BtnSSM.IconSize = new Size(24, 24);
            BtnSSM.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnSSM.IsChoosed = false;
            BtnSSM.IsIndicatorShow = false;
            BtnSSM.LanguagePattern = LanguageDefinition.LanguagePattern.None;
            BtnSSM.Location = new Point(10, 99);
            BtnSSM.Margin = new Padding(2, 3, 2, 3);
            BtnSSM.MouseinBackColor = Color.Transparent;
            BtnSSM.MouseinBorderColor = Color.Blue;
            BtnSSM.MouseInBorderThickness = 1;
            BtnSSM.MouseinForeColor = Color.Blue;
            BtnSSM.MouseinSvgForeColor = Color.Blue;
            BtnSSM.Name = "BtnSSM";
            BtnSSM.PressedBackColor = Color.Gray;
            BtnSSM.PressedBorderColor = Color.Blue;
            BtnSSM.PressedBorderThickness = 1;
            BtnSSM.PressedForeColor = Color.Blue;
            BtnSSM.PressedSvgForeColor = Color.Blue;
            BtnSSM.Size = new Size(183, 36);
            BtnSSM.StyleFlags = Style.StyleFlag.dark;
            BtnSSM.StylizeFlag = true;
            BtnSSM.SVGForeColor = Color.Black;
            BtnSSM.SVGPath = "";
            BtnSSM.TabIndex = 28;
            BtnSSM.TextAlign = ContentAlignment.MiddleCenter;
            BtnSSM.Visible = false;
            // 
            // LblSSM
            // 
            LblSSM.BackColor = Color.Empty;
            LblSSM.BorderColor = Color.Black;
            LblSSM.BorderThickness = 0;
            LblSSM.CornerRadius = 0;
            LblSSM.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            LblSSM.HighlightPrompt = defaultHighlightPrompt4;
            LblSSM.IsOmittext = true;
            LblSSM.LanguagePattern = LanguageDefinition.LanguagePattern.None;
            LblSSM.Location = new Point(9, 73);
            LblSSM.Margin = new Padding(2, 3, 2, 3);
            LblSSM.MultyLineFlag = false;
            LblSSM.Name = "LblSSM";
            LblSSM.Size = new Size(106, 25);
            LblSSM.StyleFlags = Style.StyleFlag.dark;
            LblSSM.StylizeFlag = true;
            LblSSM.TabIndex = 27;
            LblSSM.Text = "SSM";
            LblSSM.TextAlign = ContentAlignment.MiddleLeft;
            LblSSM.Token = null;
            LblSSM.Visible = false;
            // 
            // ARINC429DataPage
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(BtnSDI);
            Controls.Add(LblSDI);
            Controls.Add(BtnSSM);
            Controls.Add(LblSSM);
            Controls.Add(CbxDataRelation);
            Controls.Add(LblDataRelation);
            Controls.Add(BtnData);
            Controls.Add(LblData);
            Name = "ARINC429DataPage";
            Size = new Size(468, 161);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        /// <summary>
        /// Only BtnData and LblData start visible. The SDI, SSM and data-relation controls are
        /// created with Visible false, yet they still get handlers and updates.
        /// </summary>
        private UserControls.GarviMexIconButton BtnData;
        private UserControls.GarviMexLabel LblData;
        private UserControls.SelectComboBox CbxDataRelation;
        private UserControls.GarviMexLabel LblDataRelation;
        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UserControls.GarviMexIconButton BtnSDI;
        private GarviMexLabel LblSDI;
        private GarviMexIconButton BtnSSM;
        private GarviMexLabel LblSSM;
    }
}
