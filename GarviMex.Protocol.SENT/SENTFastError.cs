/*
 * Shows a localized caption and a combo box listing every FastError value, and keeps the combo's
 * selection equal to the presenter's FastError in both directions. A user's pick goes through the
 * selection handler into the presenter. Presenter changes arrive through UpdateView, run on the UI
 * thread and are copied into the combo by UpdateFastError. Presenter is read without a null check,
 * so it has to be assigned before the control loads.
 */
namespace GarviMex.Protocol.SENT;

using System.ComponentModel;
using static GarviMex.ComModel.ProtocolSENT;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Controls.Language;
using GarviMex.UserControls.Style;

/// <summary>
/// 快速通道错误设置控件
/// </summary>
public partial class SENTFastError : UserControl, ITriggerSerialView, IStylize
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
    public SENTFastError()
    {
        InitializeComponent();
        DefaultStyleManager.Instance.RegisterControlRecursion(this);
        InitFastyError();
    }

    /// <inheritdoc/>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        ReLoadSource();
        // Once the combo equals the presenter, any change event this raises finds no difference
        // and writes nothing back.
        CbxFastyError.SelectValue = Presenter.FastError;
        ReLoadSource();
        UpdateFastError();
    }

    /// <summary>
    /// 重新加载资源
    /// </summary>
    public void ReLoadSource()
    {
        LblastError.Text = LanguageManger.Instance.GetIDMessage("CuoWu");
        InitFastyError();
    }

    /// <summary>
    /// 初始化错误类型
    /// </summary>
    private void InitFastyError()
    {
        // The handler is detached while DataSource is replaced, so a selection change raised by
        // rebinding is not written into the presenter. Reattaching at the end keeps one
        // subscription however often this runs.
        CbxFastyError.SelectedIndexChanged -= CbxFrameTail_SelectedValueChanged;
        // Each item pairs display text with the boxed enum value, which the casts to FastError
        // elsewhere rely on.
        CbxFastyError.DataSource = Enum.GetValues<FastError>().Select(x =>
        {
            string text = string.Empty;
            // The lookup key is the declaring type's full name (or the namespace for a top-level
            // enum), the enum type name and the member name, joined by dots.
            var key = (x.GetType().ReflectedType?.FullName ?? x.GetType().Namespace) + "." + x.GetType().Name + "." + x.ToString();
            var wat = LanguageManger.Instance.GetIDMessage(key);
            // A translation equal to the key is treated as missing, so the project resource table
            // is tried next.
            if (key == wat)
            {
                text = Properties.Resources.ResourceManager.GetString(key);
            }
            else
            {
                text = wat;
            }
            // If neither source has text, the enum member name itself is shown.
            if (string.IsNullOrEmpty(text))
            {
                text = x.ToString();
            }
            return new KeyValuePair<string, object>(text, x);
        }).ToList();
        CbxFastyError.SelectedIndexChanged += CbxFrameTail_SelectedValueChanged;
    }
    /// <summary>
    /// 选中改变事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CbxFrameTail_SelectedValueChanged(object sender, EventArgs e)
    {
        // Writing only on a real difference skips a redundant presenter assignment when the
        // selection already matches.
        if (Presenter.FastError != (FastError)CbxFastyError.SelectValue)
        {
            Presenter.FastError = (FastError)CbxFastyError.SelectValue;
        }
    }
    /// <summary>
    /// 更新数据
    /// </summary>
    private void UpdateFastError()
    {
        if (Presenter.FastError != (FastError)CbxFastyError.SelectValue)
        {
            CbxFastyError.SelectValue = Presenter.FastError;
        }
    }

    #region MVP

    /// <summary>
    /// 更新界面方法
    /// </summary>
    /// <param name="presenter"></param>
    public void UpdateView(object presenter, string propertyName)
    {
        // Notifications may come from another thread; BeginInvoke queues the refresh on the UI
        // thread without blocking the caller.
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
        // Notifications that arrive before the window handle exists are dropped; OnLoad does the
        // first sync.
        if (!this.Created) return;
        // A null or empty property name means refresh everything; other property names are ignored
        // here.
        if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(Presenter.FastError))
        {
            UpdateFastError();
        }
    }
    #endregion
}
