/*
 * Shows a localized caption and a button whose text is the presenter's FastChannelStatus in
 * uppercase hex with an "h" suffix. Clicking opens a hex keypad bounded by the presenter's minimum
 * and maximum, stores the value it returns and redraws the button. Presenter notifications are run
 * on the UI thread by Update. Update uses reflection to run the method marked with
 * UpdatePropertyAttribute for the changed property, or every marked method when no name is given.
 * Presenter has to be assigned before the control loads or is clicked.
 */
namespace GarviMex.Protocol.SENT;

using System.ComponentModel;
using System.Reflection;
using static GarviMex.ComModel.ProtocolSENT;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;

/// <summary>
/// 快速通道状态设置控件
/// </summary>
public partial class SENTFastStatusPage : UserControl, ITriggerSerialView, IStylize
{

    /// <summary>
    /// 解码通道绑定属性
    /// </summary>
    /// <value>The presenter.</value>
    public SENTTrigSerialPrsnt Presenter { get; set; }

    /// <inheritdoc/>
    ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (SENTTrigSerialPrsnt)value; }

    #region 设计器判断
    /// <summary>
    /// 是否为设计模式
    /// </summary>
    protected bool DesignMode
    {
        get
        {
            bool designMode = false;
            designMode = GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);
            return designMode;
        }
    }
    #endregion

    /// <summary>
    /// 风格化类型
    /// </summary>
    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.Dark;

    #region 是否风格化
    /// <summary>
    /// 风格化状态
    /// </summary>
    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;
    #endregion

    /// <inheritdoc/>
    public SENTFastStatusPage()
    {
        InitializeComponent();
        ReLoadSource();
        DefaultStyleManager.Instance.RegisterControlRecursion(this);
        InitView();
    }

    /// <inheritdoc/>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        ReLoadSource();
        // This calls the parameterless overload, which runs every UpdateProperty-marked method so
        // the button shows the presenter's value at load.
        UpdateView();
    }

    /// <summary>
    /// 重新加载资源
    /// </summary>
    public void ReLoadSource()
    {
        LblStatus.Text = LanguageManger.Instance.GetIDMessage("ZhuangTai");
    }
    /// <summary>
    /// 初始化视图
    /// </summary>
    private void InitView()
    {
        InitStateData();
    }

    #region MVP

    /// <summary>
    /// 更新界面方法
    /// </summary>
    /// <param name="presenter"></param>
    public void UpdateView(object presenter, string propertyName)
    {
        if (this.InvokeRequired)
        {
            this.BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
        }
        else
        {
            Update(presenter, propertyName);
        }
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    public void Update(object presenter, string propertyName)
    {
        if (!this.Created) return;
        if (string.IsNullOrEmpty(propertyName))
        {
            UpdateView();
        }
        else
        {
            // A lookup by name searches only non-public instance methods, so a marked method has
            // to be non-public to be reached here. The first match wins, and no match leaves
            // updateMethod null, which does nothing.
            var updateMethod = this.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Where(x =>
            {
                UpdatePropertyAttribute updatePropertyAttribute = x.GetCustomAttribute<UpdatePropertyAttribute>();
                return updatePropertyAttribute != null && updatePropertyAttribute.PropertyName == propertyName;
            }).FirstOrDefault();
            updateMethod?.Invoke(this, null);
        }

    }
    /// <summary>
    /// 强制刷新
    /// </summary>
    private void UpdateView()
    {
        // The full pass also includes public methods, and each one is invoked with no arguments,
        // so marked methods must take no parameters.
        this.GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(x =>
        {
            UpdatePropertyAttribute updatePropertyAttribute = x.GetCustomAttribute<UpdatePropertyAttribute>();
            return updatePropertyAttribute != null;
        }).ToList().ForEach(x =>
        {
                x?.Invoke(this, null);
            });
        this.Refresh();
    }

    /// <summary>
    /// 初始化状态数据
    /// </summary>
    private void InitStateData()
    {
        // Removing the handler before adding it keeps one Click subscription even if InitStateData
        // runs again.
        BtnStatusData.Click -= BtnStateData_Click;
        BtnStatusData.Click += BtnStateData_Click;
    }
    /// <summary>
    /// 按钮响应事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnStateData_Click(object? sender, EventArgs e)
    {
        SetFastIDData();
    }

    /// <summary>
    /// 设置状态数据
    /// </summary>
    private void SetFastIDData()
    {
        // The keypad receives the title, the current value, then the maximum and the minimum in
        // that order, plus a byte-wide hex type. Its result is cast to int and stored in the
        // presenter.
        Presenter.FastChannelStatus = (int)KeyboardToolkit.ShowHexNumberKeyboard(this,
            LanguageManger.Instance.GetIDMessage("SheZhiZhuangTai"),
            Presenter.FastChannelStatus,
            Presenter.MaxFastChannelState,
            Presenter.MinFastChannelState,
            HexValueType.Byte
            );
        // The button text is refreshed directly rather than waiting for a presenter notification.
        UpdateFastChannelStateData();
    }

    /// <summary>
    /// 刷新状态数据
    /// </summary>
    [UpdateProperty(nameof(Presenter.FastChannelStatus))]
    void UpdateFastChannelStateData()
    {
        // Convert.ToString with base 16 yields lowercase digits, so 26 becomes "1a", then "1A",
        // and is shown as "1Ah".
        BtnStatusData.Text = Convert.ToString(Presenter.FastChannelStatus, 16).ToUpper().PadLeft(1, '0') + "h";
    }
    #endregion
}
