/*
 * Lets the user pick the MIL trigger's ErrorType from a drop-down whose items are the enum's
 * values with localized captions. Choosing an item casts the selected index to ErrorType and
 * writes it to the presenter. Presenter notifications come back through UpdateView, are marshalled
 * to the UI thread and routed by reflection to UpdateErrorType. That method selects the index
 * equal to the presenter's value. Both directions depend on each enum value matching its position
 * in the list. ReLoadSource rebuilds the list so the captions are looked up again.
 */
using System.ComponentModel;
using System.Reflection;

using GarviMex.Controls.Common;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using static GarviMex.ComModel.ProtocolMIL;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.MIL;

public partial class MILErrorPage : UserControl, ITriggerSerialView, IStylize
{
    #region 成员变量

    public MILTrigSerialPrsnt Presenter { get; set; }
    /// <summary>
    /// Explicit interface property backed by the typed Presenter; assigning a presenter of another
    /// type throws InvalidCastException from the cast.
    /// </summary>
    ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
    {
        get => Presenter;
        set => Presenter = (MILTrigSerialPrsnt)value;
    }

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

    public MILErrorPage()
    {
        InitializeComponent();
        InitView();
        // Registered after InitializeComponent so the recursive registration reaches the label and
        // combo box already created.
        DefaultStyleManager.Instance.RegisterControlRecursion(this);
    }

    #endregion

    #region 重写

    //加载事件
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        LblErrorType.Text = LanguageManger.Instance.GetIDMessage("CuoWuLeiXing");
        // Selects the presenter's current ErrorType once the control exists; Presenter must be set
        // by then.
        UpdateView();
    }

    #endregion

    #region 通用

    private void InitView()
    {
        InitErrorType();
    }

    public void ReLoadSource()
    {
        LblErrorType.Text = LanguageManger.Instance.GetIDMessage("CuoWuLeiXing");
        // Rebuilding the data source resolves every caption again through the lookup chain in
        // InitErrorType.
        InitErrorType();
    }
    #endregion

    #region 初始化
    private void InitErrorType()
    {
        // The handler is detached while the data source is replaced, so binding the new list
        // cannot push a selection into the presenter. It is attached again afterwards, and the -=
        // keeps repeated calls from subscribing twice.
        CbxErrorType.SelectedIndexChanged -= CbxErrorTypeSelectIndexChanged;
        // Enum.GetValues returns the members sorted by underlying value, and the index casts in
        // the handler and UpdateErrorType rely on that order.
        CbxErrorType.DataSource = Enum.GetValues<ErrorType>().Select(x =>
        {
            var value = string.Empty;
            // The key joins, with dots, the full name of the enum's ReflectedType, the enum type
            // name and the member name.
            var resKey = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
            var resCont = LanguageManger.Instance.GetIDMessage(resKey);
            // The language manager is treated as having no entry when it echoes the key back; only
            // then is the assembly's own resource table read.
            if (resKey == resCont)
            {
                value = GarviMex.Protocol.MIL.Properties.Resources.ResourceManager.GetString(resKey);
            }
            else
            {
                value = resCont;
            }

            // Falls back to the member name when neither source has text, so no item is blank.
            if (string.IsNullOrEmpty(value))
            {
                value = x.ToString();
            }

            // The caption is the key shown in the list, and the enum member is the value.
            return new KeyValuePair<string, object>(value, x);
        }).ToList();
        CbxErrorType.SelectedIndexChanged += CbxErrorTypeSelectIndexChanged;
    }
    #endregion

    #region Command
    private void CbxErrorTypeSelectIndexChanged(object sender, EventArgs e)
    {
        // The index is cast directly: index 2 becomes the ErrorType whose value is 2, whatever the
        // captions say.
        Presenter.ErrorType = (ErrorType)CbxErrorType.SelectIndex;
    }
    #endregion

    #region IView
    public void UpdateView(object presenter, string propertyName)
    {
        if (this.InvokeRequired) this.BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
        else Update(presenter, propertyName);
    }
    public void Update(object presenter, string propertyName)
    {
        // Notifications that arrive before the control is created are dropped; OnLoad's full
        // UpdateView fills the selection in later.
        if (!Created)
            return;
        if (string.IsNullOrEmpty(propertyName))
        {
            UpdateView();
            return;
        }
        // Only non-public instance methods are searched, so a named notification reaches
        // UpdateErrorType; an unknown name does nothing.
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
        methods.ForEach(x => { x?.Invoke(this, null); });
        this.Refresh();
    }
    #endregion

    #region Core

    [UpdatePropertyAttribute(nameof(MILTrigSerialPrsnt.ErrorType))]
    private void UpdateErrorType()
    {
        // This is the inverse of the cast in CbxErrorTypeSelectIndexChanged: the enum's numeric
        // value is used as the list index.
        CbxErrorType.SelectIndex = (int)Presenter.ErrorType;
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
