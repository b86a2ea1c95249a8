/*
 * Shows and edits the MISO settings of an SPI decoder presenter: the input channel, the edge
 * polarity and the threshold. Values move from the presenter into the controls through the private
 * Set methods tagged with UpdateProperty, which Update and UpdateView find by reflection. User
 * edits in the combo box, the radio group or the threshold keyboard go back into the presenter.
 * While code is filling the controls, _ArgToCtrl and _ReLoadSource are raised so that the change
 * handlers ignore those programmatic changes. Init does its work once, on the first load, and
 * ReLoadSource rebuilds the channel list and the language texts.
 */
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCommon;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;

namespace GarviMex.Protocol.SPI;


/// <summary>
/// SPI可视化界面- MISO界面，范围：(-<see cref="ChannelId.MaxValue"/> ~ <see cref="ChannelId.MaxValue"/>)
/// </summary>
[ToolboxItem(false)]
public class MISOPage : UserControl, IProtocolView, IStylize
{
    /// <summary>
    /// 控件关联的协议ID
    /// </summary>
    public ChannelId Id { get; set; }

    /// <summary>
    /// SPi协议分析服务
    /// </summary>
    public IProtocolPrsnt Presenter { get; set; }

    /// <summary>
    /// 强转Presenter
    /// </summary>
    private SPIDecodePrsnt SPIDecodePrsnt => Presenter as SPIDecodePrsnt;

    /// <summary>
    /// 是否处于设计状态
    /// </summary>
    protected bool DesignMode
    {
        get
        {
            bool isInDesignMode = false;
            // Uses the shared helper rather than the base component's design-mode check.
            isInDesignMode = GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);
            return isInDesignMode;
        }
    }

    /// <summary>
    /// 框架开始数据源
    /// </summary>

    private bool _ReLoadSource = false;

    /// <summary>
    /// 参数赋初值的开始
    /// 
    /// 参数赋初值的结束
    /// </summary>
    private bool _ArgToCtrl = false;

    /// <summary>
    /// 风格标识，具体查看<see cref="IStylize"/>
    /// </summary>
    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

    /// <summary>
    /// 风格化标识，具体查看<see cref="IStylize"/>
    /// </summary>
    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;

    /// <summary>
    /// Set only after the first OnLoad has run Init. Init and InitMISOPolarity test it so that
    /// handlers are wired and radio items are built just once.
    /// </summary>
    private bool _IsLoaded = false;

    private System.ComponentModel.IContainer components = null;

    public MISOPage()
    {
        InitializeComponent();

        #region 风格化设置
        // 多语言设置
        ReloadLang();
        // 字体设置
        DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Default);
        #endregion
    }

    private void ReloadLang()
    {
        this.LblMISO.Text = LanguageManger.Instance.GetIDMessage("MISOShuRu");
        this.LblMISOEdge.Text = LanguageManger.Instance.GetIDMessage("MISOJiXing");
        this.LblMISOThreshold.Text = LanguageManger.Instance.GetIDMessage("MISOYuZhi");
        // Builds one radio item per Polarity value, in enum order. The lookup id joins the
        // enclosing type's full name, the enum name and the value name, giving something like
        // "OuterType.Polarity.ValueName". If the language manager hands the id back unchanged,
        // there is no translation, so the resource string is tried next, and then the plain enum
        // name.
        this.RbgMISOEdge.ButtonItems = Enum.GetValues<Polarity>().Select(x =>
        {
            string polarityStr = string.Empty;
            string id = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
            string text = LanguageManger.Instance.GetIDMessage(id);
            if (id == text)
            {
                polarityStr = Properties.Resources.ResourceManager.GetString(id);
            }
            else
            {
                polarityStr = text;
            }
            if (string.IsNullOrEmpty(polarityStr))
            {
                polarityStr = x.ToString();
            }
            return new RadioButtonItem { Tag = x, Text = polarityStr };
        }).ToArray();
    }

    /// <summary>
    /// 软件开始的时候刷新数据源-主要是Portal界面初始化的时候这里,预先加载
    /// </summary>
    public void ReLoadSource()
    {
        // Both flags stay raised while the data source and selection are replaced, so the handlers
        // triggered by these assignments write nothing back.
        this._ArgToCtrl = true;
        this._ReLoadSource = true;

        ReloadLang();     // 及时更新多语言

        if (SPIDecodePrsnt != null)
        {
            // 这个数据源
            this.CbxMISO.DataSource = SPIDecodePrsnt.ActivedChannels.GetDecodeChannels(true).ToList();
            // Replacing DataSource drops the selection, so the presenter's current MISO channel is
            // put back.
            this.CbxMISO.SelectValue = this.SPIDecodePrsnt.MISO;

            this.InitMISOPolarity();
        }
        this._ReLoadSource = false;
        this._ArgToCtrl = false;
    }

    public void UpdateView(object presenter, string propertyName)
    {
        if (this.InvokeRequired)
        {
            // BeginInvoke queues the work on the UI thread and returns without waiting for it.
            this.BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
        }
        else
        {
            Update(presenter, propertyName);
        }
    }

    private void Update(object presenter, string propertyName)
    {
        // Notifications that arrive before the control's handle exists are dropped.
        if (!Created) return;

        // An empty property name means every tagged Set method is rerun.
        if (string.IsNullOrEmpty(propertyName))
        {
            this.UpdateView();
        }
        else
        {
            // Calls the first non-public instance method whose UpdateProperty name matches. An
            // unknown name matches nothing and changes nothing.
            this._ArgToCtrl = true;
            // 这里用反射做成调用
            this.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Where(x =>
            {
                UpdatePropertyAttribute updateProperty = x.GetCustomAttribute<UpdatePropertyAttribute>();
                return updateProperty != null && updateProperty.PropertyName == propertyName;
            }).FirstOrDefault()?.Invoke(this, null);
            this._ArgToCtrl = false;
        }
    }

    /// <summary>
    /// The unit is read while formatting, so rewriting the threshold text also picks up a new unit.
    /// </summary>
    public void UpdateThresholdUnit()
    {
        this.SetMISOThreshold();
    }

    /// <summary>
    /// 控件刷新
    /// </summary>
    private void UpdateView()
    {
        if (!this.DesignMode)
        {
            // Calls every tagged Set method, in whatever order reflection returns them, then
            // repaints.
            this._ArgToCtrl = true;
            // 这里用反射做成调用
            this.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x =>
            {
                x?.Invoke(this, null);
            });
            this.Refresh();
            this._ArgToCtrl = false;
        }
    }

    public void Reload()
    {
        ReLoadSource();
        // Init returns at once after the first load, so here only ReLoadSource has an effect.
        Init();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        Init();

        _IsLoaded = true;
    }



    /// <summary>
    /// 初始化负载界面控件
    /// </summary>
    private void Init()
    {
        // Each Init step pushes presenter values into the controls with _ArgToCtrl raised.
        if (!DesignMode && !_IsLoaded)
        {
            _ArgToCtrl = true;

            InitMISO();

            InitMISOThreshold();

            InitMISOPolarity();

            _ArgToCtrl = false;
        }
    }

    private void InitMISO()
    {
        // The -= before the += keeps the handler subscribed exactly once across repeated calls.
        this.CbxMISO.SelectedIndexChanged -= CbxMISO_SelectedValueChanged;
        this.CbxMISO.DataSource = SPIDecodePrsnt.ActivedChannels.GetDecodeChannels(true).ToList();
        this.CbxMISO.SelectedIndexChanged += CbxMISO_SelectedValueChanged;

        SetMISO();
    }

    private void CbxMISO_SelectedValueChanged(object sender, EventArgs e)
    {
        // Writes only user-made selections back to the presenter. The threshold button is then
        // refreshed from the presenter's threshold and unit after the channel change.
        if (!this._ArgToCtrl)
        {
            if (this._ReLoadSource) return;
            SPIDecodePrsnt.MISO = (ChannelId)CbxMISO.SelectValue;
            this.SetMISOThreshold();
        }
    }

    private void InitMISOThreshold()
    {
        ControlsHotKnob.Default.InitHotKnob(BtnMISOThreshold);
        // A single click opens the hot-knob panel bound to the presenter's MISOThreshold by name.
        // This lambda is added on every call, and Init limits that to one.
        BtnMISOThreshold.Click += (_, _) =>
        {
            ControlsHotKnob.Default.SetHotKnob(SPIDecodePrsnt, BtnMISOThreshold, nameof(SPIDecodePrsnt.MISOThreshold));   // 面板开启
        };

        SetMISOThreshold();
    }

    private void InitMISOPolarity()
    {
        // Items and the handler are set up only before the first load; later calls just sync the
        // selection.
        if (!this._IsLoaded)
        {
            this.RbgMISOEdge.IndexChanged -= RbgMISOEdge_IndexChanged;
            this.RbgMISOEdge.ButtonItems = Enum.GetValues<Polarity>().Select(x =>
            {
                string polarityStr = string.Empty;
                string id = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                string text = LanguageManger.Instance.GetIDMessage(id);
                if (id == text)
                {
                    polarityStr = Properties.Resources.ResourceManager.GetString(id);
                }
                else
                {
                    polarityStr = text;
                }
                if (string.IsNullOrEmpty(polarityStr))
                {
                    polarityStr = x.ToString();
                }
                return new RadioButtonItem { Tag = x, Text = polarityStr };
            }).ToArray();
            this.RbgMISOEdge.IndexChanged += RbgMISOEdge_IndexChanged;
        }
        SetMISOPolarity();
    }

    private void RbgMISOEdge_IndexChanged(object sender, EventArgs e)
    {
        // Only _ReLoadSource blocks this write. A selection change made by SetMISOPolarity outside
        // a reload writes the same polarity back. The chosen item's Tag holds the Polarity value.
        if (this._ReLoadSource) return;
        this.SPIDecodePrsnt.MISOPolarity = (Polarity)this.RbgMISOEdge.ButtonItems[this.RbgMISOEdge.ChoosedButtonIndex].Tag;
    }

    [UpdateProperty(nameof(SPIDecodePrsnt.MISO))]
    private void SetMISO()
    {
        this.CbxMISO.SelectValue = this.SPIDecodePrsnt.MISO;
    }

    [UpdateProperty(nameof(SPIDecodePrsnt.MISOThreshold))]
    private void SetMISOThreshold()
    {
        // Formats the threshold with the presenter's unit through SIHelper, passing 2 and 1000d.
        this.BtnMISOThreshold.Text = SIHelper.ValueChangeToSI(this.SPIDecodePrsnt.MISOThreshold, 2, unit: this.SPIDecodePrsnt.MISOUnit, 1000d, true);
    }

    [UpdateProperty(nameof(SPIDecodePrsnt.MISOPolarity))]
    private void SetMISOPolarity()
    {
        // The position in Enum.GetValues order matches the radio item order built earlier. It is
        // -1 if the value is not found.
        int pol = Enum.GetValues<Polarity>().ToList().FindIndex(x => x == this.SPIDecodePrsnt.MISOPolarity);
        // Assigning only on a difference avoids raising IndexChanged needlessly.
        if (pol != this.RbgMISOEdge.ChoosedButtonIndex)
        {
            this.RbgMISOEdge.ChoosedButtonIndex = pol;
        }
    }

    /// <summary>
    /// Wired to DoubleClick. Opens the number keyboard with the current value, the unit and the max
    /// and min limits, and stores the result in the presenter.
    /// </summary>
    private void BtnMISOThreshold_Click(object sender, EventArgs e)
    {
        if (!_ArgToCtrl)
        {
            SPIDecodePrsnt.MISOThreshold = KeyboardToolkit.ShowNumberKeyboard<MISOPage>(this, LanguageManger.Instance.GetIDMessage("SheZhiYuZhi"),
                                SPIDecodePrsnt.MISOUnit, SPIDecodePrsnt.MISOThreshold, SPIDecodePrsnt.MaxThresholdMISO, SPIDecodePrsnt.MinThresholdMISO);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        // Asks the presenter to drop this view so it no longer sends updates to a disposed
        // control.
        this.SPIDecodePrsnt?.TryRemoveView(this);
        base.Dispose(disposing);
    }

    #region Windows 窗体设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要修改
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt1 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt2 = new GarviMex.UserControls.DefaultHighlightPrompt();
        GarviMex.UserControls.RadioButtonItem radioButtonItem1 = new GarviMex.UserControls.RadioButtonItem();
        GarviMex.UserControls.RadioButtonItem radioButtonItem2 = new GarviMex.UserControls.RadioButtonItem();
        GarviMex.UserControls.DefaultHighlightPrompt defaultHighlightPrompt3 = new GarviMex.UserControls.DefaultHighlightPrompt();
        LblMISO = new GarviMex.UserControls.GarviMexLabel();
        CbxMISO = new GarviMex.UserControls.SelectComboBox();
        LblMISOEdge = new GarviMex.UserControls.GarviMexLabel();
        RbgMISOEdge = new GarviMex.UserControls.UIRadioButtonGroup();
        LblMISOThreshold = new GarviMex.UserControls.GarviMexLabel();
        BtnMISOThreshold = new GarviMex.UserControls.GarviMexIconButton();
        SuspendLayout();
        // 
        // LblMISO
        // 
        LblMISO.BackColor = Color.Empty;
        LblMISO.BorderColor = Color.Black;
        LblMISO.BorderThickness = 0;
        LblMISO.CornerRadius = 0;
        LblMISO.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
        LblMISO.HighlightPrompt = defaultHighlightPrompt1;
        LblMISO.IsOmittext = true;
        LblMISO.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Type1;
        LblMISO.Location = new Point(10, 6);
        LblMISO.Margin = new Padding(0);
        LblMISO.MultyLineFlag = false;
        LblMISO.Name = "LblMISO";
        LblMISO.Size = new Size(130, 23);
        LblMISO.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        LblMISO.StylizeFlag = true;
        LblMISO.TabIndex = 0;
        LblMISO.TextAlign = ContentAlignment.MiddleLeft;
        LblMISO.Token = null;
        LblMISO.ToolTip = true;
        // 
        // CbxMISO
        // 
        CbxMISO.AutoSize = true;
        CbxMISO.BackColor = Color.FromArgb(53, 54, 58);
        CbxMISO.BorderColor = Color.FromArgb(53, 54, 58);
        CbxMISO.ComBorderColor = Color.Blue;
        CbxMISO.DataSource = null;
        CbxMISO.ExtText = "";
        CbxMISO.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
        CbxMISO.ForeColor = Color.White;
        CbxMISO.Location = new Point(10, 34);
        CbxMISO.MaximumSize = new Size(9999, 9999);
        CbxMISO.Name = "CbxMISO";
        CbxMISO.SelectIndex = -1;
        CbxMISO.SelectValue = null;
        CbxMISO.Size = new Size(130, 39);
        CbxMISO.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        CbxMISO.StylizeFlag = true;
        CbxMISO.TabIndex = 1;
        // 
        // LblMISOEdge
        // 
        LblMISOEdge.BackColor = Color.Empty;
        LblMISOEdge.BorderColor = Color.Black;
        LblMISOEdge.BorderThickness = 0;
        LblMISOEdge.CornerRadius = 0;
        LblMISOEdge.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
        LblMISOEdge.HighlightPrompt = defaultHighlightPrompt2;
        LblMISOEdge.IsOmittext = true;
        LblMISOEdge.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Type1;
        LblMISOEdge.Location = new Point(215, 6);
        LblMISOEdge.MultyLineFlag = false;
        LblMISOEdge.Name = "LblMISOEdge";
        LblMISOEdge.Size = new Size(144, 23);
        LblMISOEdge.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        LblMISOEdge.StylizeFlag = true;
        LblMISOEdge.TabIndex = 2;
        LblMISOEdge.TextAlign = ContentAlignment.MiddleLeft;
        LblMISOEdge.Token = null;
        LblMISOEdge.ToolTip = true;
        // 
        // RbgMISOEdge
        // 
        RbgMISOEdge.BorderColor = Color.Empty;
        RbgMISOEdge.BorderThickness = 0;
        RbgMISOEdge.ButtonBackColor = Color.DarkGray;
        RbgMISOEdge.ButtonFont = null;
        radioButtonItem1.Icon = null;
        radioButtonItem1.Padding = new Padding(0);
        radioButtonItem1.Tag = null;
        radioButtonItem1.Text = "buttonItem";
        radioButtonItem2.Icon = null;
        radioButtonItem2.Padding = new Padding(0);
        radioButtonItem2.Tag = null;
        radioButtonItem2.Text = "buttonItem";
        RbgMISOEdge.ButtonItems = new RadioButtonItem[]
    {
    radioButtonItem1,
    radioButtonItem2};
        RbgMISOEdge.ButtonOffset = 0;
        RbgMISOEdge.ButtonTextColor = Color.Empty;
        RbgMISOEdge.ChoosedButtonColor = Color.DeepSkyBlue;
        RbgMISOEdge.ChoosedButtonIndex = 0;
        RbgMISOEdge.ChoosedButtonTextColor = Color.Empty;
        RbgMISOEdge.ContentBackColor = SystemColors.Control;
        RbgMISOEdge.ContentPadding = new Padding(0);
        RbgMISOEdge.FocusBorderColor = Color.White;
        RbgMISOEdge.Height = 39;
        RbgMISOEdge.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Type1;
        RbgMISOEdge.Location = new Point(215, 34);
        RbgMISOEdge.Margin = new Padding(4);
        RbgMISOEdge.Name = "RbgMISOEdge";
        RbgMISOEdge.Size = new Size(144, 39);
        RbgMISOEdge.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        RbgMISOEdge.StylizeFlag = true;
        RbgMISOEdge.TabIndex = 3;
        // 
        // LblMISOThreshold
        // 
        LblMISOThreshold.BackColor = Color.Empty;
        LblMISOThreshold.BorderColor = Color.Black;
        LblMISOThreshold.BorderThickness = 0;
        LblMISOThreshold.CornerRadius = 0;
        LblMISOThreshold.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
        LblMISOThreshold.HighlightPrompt = defaultHighlightPrompt3;
        LblMISOThreshold.IsOmittext = true;
        LblMISOThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Type1;
        LblMISOThreshold.Location = new Point(440, 6);
        LblMISOThreshold.MultyLineFlag = false;
        LblMISOThreshold.Name = "LblMISOThreshold";
        LblMISOThreshold.Size = new Size(152, 23);
        LblMISOThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        LblMISOThreshold.StylizeFlag = true;
        LblMISOThreshold.TabIndex = 4;
        LblMISOThreshold.TextAlign = ContentAlignment.MiddleLeft;
        LblMISOThreshold.Token = null;
        LblMISOThreshold.ToolTip = true;
        // 
        // BtnMISOThreshold
        // 
        BtnMISOThreshold.Adjustable = false;
        BtnMISOThreshold.BackColor = Color.Transparent;
        BtnMISOThreshold.BorderColor = Color.Black;
        BtnMISOThreshold.BorderThickness = 1;
        BtnMISOThreshold.ChoosedBackColor = Color.FromArgb(40, 71, 193);
        BtnMISOThreshold.ChoosedForeColor = Color.FromArgb(192, 192, 192);
        BtnMISOThreshold.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
        BtnMISOThreshold.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
        BtnMISOThreshold.CornerRadius = 0;
        BtnMISOThreshold.Cursor = Cursors.Hand;
        BtnMISOThreshold.DaskArray = null;
        BtnMISOThreshold.DoubleClickEnable = true;
        BtnMISOThreshold.DropKey = Keys.Space;
        BtnMISOThreshold.FineEnable = true;
        BtnMISOThreshold.FocusedBorderColor = Color.DeepSkyBlue;
        BtnMISOThreshold.ForeColor = SystemColors.ActiveCaptionText;
        BtnMISOThreshold.Height = 39;
        BtnMISOThreshold.Icon = null;
        BtnMISOThreshold.IconOffset = 10;
        BtnMISOThreshold.IconSize = new Size(24, 24);
        BtnMISOThreshold.IndicatorColor = Color.FromArgb(40, 71, 193);
        BtnMISOThreshold.IsChoosed = false;
        BtnMISOThreshold.IsIndicatorShow = false;
        BtnMISOThreshold.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Type1;
        BtnMISOThreshold.Location = new Point(440, 34);
        BtnMISOThreshold.MouseinBackColor = Color.Transparent;
        BtnMISOThreshold.MouseinBorderColor = Color.Blue;
        BtnMISOThreshold.MouseInBorderThickness = 1;
        BtnMISOThreshold.MouseinForeColor = Color.Blue;
        BtnMISOThreshold.MouseinSvgForeColor = Color.Blue;
        BtnMISOThreshold.Name = "BtnMISOThreshold";
        BtnMISOThreshold.PressedBackColor = Color.Gray;
        BtnMISOThreshold.PressedBorderColor = Color.Blue;
        BtnMISOThreshold.PressedBorderThickness = 1;
        BtnMISOThreshold.PressedForeColor = Color.Blue;
        BtnMISOThreshold.PressedSvgForeColor = Color.Blue;
        BtnMISOThreshold.Size = new Size(130, 39);
        BtnMISOThreshold.StyleFlags = GarviMex.UserControls.Style.StyleFlag.Default;
        BtnMISOThreshold.StylizeFlag = true;
        BtnMISOThreshold.SVGForeColor = Color.Black;
        BtnMISOThreshold.SVGPath = "";
        BtnMISOThreshold.TabIndex = 5;
        BtnMISOThreshold.Text = "GarviMexIconButton1";
        BtnMISOThreshold.TextAlign = ContentAlignment.MiddleCenter;
        BtnMISOThreshold.DoubleClick += BtnMISOThreshold_Click;
        // 
        // MISOPage
        // 
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(BtnMISOThreshold);
        Controls.Add(LblMISOThreshold);
        Controls.Add(RbgMISOEdge);
        Controls.Add(LblMISOEdge);
        Controls.Add(CbxMISO);
        Controls.Add(LblMISO);
        Margin = new Padding(0);
        Name = "MISOPage";
        Size = new Size(595, 86);

        ResumeLayout(false);
        PerformLayout();
    }

    private UserControls.GarviMexLabel LblMISO;
    private UserControls.SelectComboBox CbxMISO;
    private UserControls.GarviMexLabel LblMISOEdge;
    private UserControls.UIRadioButtonGroup RbgMISOEdge;
    private UserControls.GarviMexLabel LblMISOThreshold;
    private UserControls.GarviMexIconButton BtnMISOThreshold;


    #endregion
}
