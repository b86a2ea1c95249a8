/*
 * Edits two numeric fields of a MIL serial trigger presenter, Data and Pairty, through buttons
 * that show their values in hex. A click opens a hex keyboard bounded by the presenter's minimum
 * and maximum, and the result is written back to the presenter. The presenter reports changes
 * through UpdateView with the property name. That call is marshalled to the UI thread and routed
 * by reflection to the private method tagged with a matching UpdatePropertyAttribute. An empty
 * name, and OnLoad, run every tagged method. Presenter must be assigned before the control loads
 * or a button is clicked, since both read it without a null check.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using GarviMex.Controls.Common;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.MIL;

public partial class MILDataPage : UserControl, ITriggerSerialView, IStylize
{
    #region 成员变量

    public MILTrigSerialPrsnt Presenter { get; set; }
    /// <summary>
    /// Explicit interface property backed by the typed Presenter, so both views of it stay the same
    /// object; assigning a presenter of another type throws InvalidCastException from the cast.
    /// </summary>
    ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
    {
        get => Presenter;
        set => Presenter = (MILTrigSerialPrsnt)value;
    }

    /// <summary>
    /// Reports design time through DesignTimeHelper rather than the base DesignMode property.
    /// </summary>
    protected bool DesignMode
    {
        get
        {
            var result = false;
            result = DesignTimeHelper.InDesignMode(this);
            return result;
        }
    }

    private bool _ArgToCtrl = false;

    #endregion

    #region 构造&析构函数

    public MILDataPage()
    {
        InitializeComponent();
        InitView();
        // Registered after InitializeComponent so the recursive registration reaches the labels
        // and buttons already created.
        DefaultStyleManager.Instance.RegisterControlRecursion(this);
    }

    #endregion

    #region 重写

    //加载事件
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu");
        LblPairty.Text = LanguageManger.Instance.GetIDMessage("JiaoYan");
        // Fills both buttons from the presenter, catching up on any notifications Update dropped
        // before the control was created.
        UpdateView();
    }

    #endregion

    #region 通用

    private void InitView()
    {
        InitData();
        InitPairty();
    }

    public void ReLoadSource()
    {
        LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu");
        LblPairty.Text = LanguageManger.Instance.GetIDMessage("JiaoYan");
    }
    #endregion

    #region 初始化
    private void InitData()
    {
        BtnData.Click += (_, _) =>
        {
            // Writes the keyboard's value straight to the presenter; the button text changes only
            // when a Data notification reaches Update.
            Presenter.Data = (int)this.ShowHexNumberKeyboard(
                LanguageManger.Instance.GetIDMessage("ShuJu"),
                Presenter.Data,
                Presenter.MaxData,
                Presenter.MinData,
                HexValueType.UShort);
        };
    }

    private void InitPairty()
    {
        BtnPairty.Click += (_, _) =>
        {
            Presenter.Pairty = (int)this.ShowHexNumberKeyboard(
                LanguageManger.Instance.GetIDMessage("JiaoYan"),
                Presenter.Pairty,
                Presenter.MaxPairty,
                Presenter.MinPairty,
                HexValueType.UShort);
        };
    }
    #endregion

    #region IView
    public void UpdateView(object presenter, string propertyName)
    {
        // Notifications from other threads are queued onto the UI thread with BeginInvoke, so the
        // caller does not wait for the redraw.
        if (this.InvokeRequired) this.BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
        else Update(presenter, propertyName);
    }
    public void Update(object presenter, string propertyName)
    {
        // Notifications that arrive before the control is created are dropped; the full UpdateView
        // in OnLoad fills the values in later.
        if (!Created)
            return;
        if (string.IsNullOrEmpty(propertyName))
        {
            UpdateView();
            return;
        }
        // Only non-public instance methods are searched here, so a tagged public method would run
        // in UpdateView but never for a named notification. A name with no tagged method does
        // nothing.
        GetType()
            .GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
            .Where(x =>
            {
                var attrKey = x.GetCustomAttribute<UpdatePropertyAttribute>();
                return attrKey != null && attrKey.PropertyName == propertyName;
            }).FirstOrDefault()?.Invoke(this, null);
    }

    private void UpdateView()
    {
        var methods = GetType()
            .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList();
        // Every tagged method runs, in the order reflection returns them, and then Refresh
        // repaints the control.
        methods.ForEach(x => { x?.Invoke(this, null); });
        this.Refresh();
    }
    #endregion

    #region Core

    [UpdatePropertyAttribute(nameof(MILTrigSerialPrsnt.Data))]
    private void UpdateData()
    {
        // X2 gives at least two uppercase hex digits: 10 shows as 0A, 300 as 12C.
        BtnData.Text = $"{Presenter.Data:X2}";
    }

    [UpdatePropertyAttribute(nameof(MILTrigSerialPrsnt.Pairty))]
    private void UpdatePairty()
    {
        BtnPairty.Text = $"{Presenter.Pairty:X2}";
    }
    #endregion

    #region 风格化

    /// <summary>
    /// 获取或设置风格化标志位
    /// </summary>
    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.Theme;


    /// <summary>
    /// 获取或控制是否支持风格化
    /// </summary>
    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool))]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;
    #endregion

    #region Dispose
    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
        // Detaches from the presenter before the base dispose, so it stops sending notifications
        // to this control.
        Presenter?.TryRemoveView(this);
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
}
