/*
 * A user control that binds FlexRayTrigSerialPrsnt.FrameTail to a combo box of localized FrameTail
 * names. InitFrameTail only fills the list and selects nothing, so OnLoad takes the initial value
 * from the presenter. Choosing an item writes the value to the presenter. UpdateView and Update
 * copy the presenter's value back into the box on the UI thread, and only while Condition is FTS.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static GarviMex.ComModel.ProtocolFlexRay;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Protocol.FlexRay.Properties;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.FlexRay;

/// <summary>
///     一个关于帧尾的FlexRay解码的属性页。
/// </summary>
public partial class FlexRayFrameTailPage : UserControl, ITriggerSerialView, IStylize
{
    #region 属性

    /// <summary>
    ///     获取或设置Presenter，可为空。
    /// </summary>
    public FlexRayTrigSerialPrsnt Presenter { get; set; }

    ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
    {
        get => Presenter;
        set => Presenter = (FlexRayTrigSerialPrsnt)value;
    }

    /// <inheritdoc cref="UserControl.DesignMode" />
    protected bool DesignMode
    {
        get { return DesignTimeHelper.InDesignMode(this); }
    }

    /// <inheritdoc cref="IStylize.StyleFlags" />
    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.All;

    /// <inheritdoc cref="IStylize.StylizeFlag" />
    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool))]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;

    #endregion

    #region 构造

    /// <summary>
    ///     初始化FlexRayFrameTailPage类的新实例。
    /// </summary>
    public FlexRayFrameTailPage()
    {
        InitializeComponent();
        DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.All);
        InitFrameTail();
    }

    #endregion

    #region 方法

    /// <inheritdoc cref="UserControl.OnLoad" />
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        LblFrameTail.Text = LanguageManger.Instance.GetIDMessage("JieWeiZhengLeiXing");
        // Presenter must be assigned before load, because it is read here without a null check.
        CbxFrameTail.SelectValue = Presenter.FrameTail;
        // ReLoadSource replaces the data source after the value was set, so UpdateFrameTail then
        // re-applies the presenter's value if the box no longer matches it.
        ReLoadSource();
        UpdateFrameTail();
    }

    /// <summary>
    ///     ReLoadSource。
    /// </summary>
    public void ReLoadSource()
    {
        LblFrameTail.Text = LanguageManger.Instance.GetIDMessage("JieWeiZhengLeiXing");
        InitFrameTail();
    }

    private void InitFrameTail()
    {
        // The handler is detached while the data source is replaced, so rebinding cannot write a
        // value to the presenter.
        CbxFrameTail.SelectedIndexChanged -= CbxFrameTail_SelectedValueChanged;
        CbxFrameTail.DataSource = Enum.GetValues<FrameTail>().Select(x =>
        {
            var key = string.Empty;
            // The lookup ID is the declaring type's full name (or the namespace), then the enum
            // type name, then the member, joined by dots.
            var uid = (x.GetType().ReflectedType?.FullName ?? x.GetType().Namespace) + "." + x.GetType().Name + "." + x;
            var id = LanguageManger.Instance.GetIDMessage(uid);
            // A returned ID equal to the lookup ID means there is no translation, so resources are
            // tried next; an empty result falls back to the member name.
            if (uid == id)
                key = Resources.ResourceManager.GetString(uid);
            else
                key = id;

            if (string.IsNullOrEmpty(key)) key = x.ToString();

            return new KeyValuePair<string, object>(key, x);
        }).ToList();

        CbxFrameTail.SelectedIndexChanged += CbxFrameTail_SelectedValueChanged;
    }

    private void CbxFrameTail_SelectedValueChanged(object sender, EventArgs e)
    {
        // The presenter is written only when the value differs; the box is not re-synced here.
        if (Presenter.FrameTail != (FrameTail)CbxFrameTail.SelectValue)
            Presenter.FrameTail = (FrameTail)CbxFrameTail.SelectValue;
    }

    private void UpdateFrameTail()
    {
        if (Presenter.FrameTail != (FrameTail)CbxFrameTail.SelectValue)
            CbxFrameTail.SelectValue = Presenter.FrameTail;
    }

    /// <summary>
    ///     更新视图。
    /// </summary>
    /// <param name="presenter">指定Presenter</param>
    /// <param name="propertyName">指定属性名称</param>
    public void UpdateView(object presenter, string propertyName)
    {
        // Notifications are ignored unless the frame-tail condition is active.
        if (Presenter.Condition is not Condition.FTS)
            return;

        // BeginInvoke queues Update on the UI thread without blocking the caller.
        if (InvokeRequired)
            BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
        else
            Update(presenter, propertyName);
    }

    /// <summary>更新属性。</summary>
    /// <param name="presenter">指定Presenter</param>
    /// <param name="propertyName">指定属性名称</param>
    public void Update(object presenter, string propertyName)
    {
        // Nothing is done before the control is created; OnLoad does the first sync.
        if (!Created)
            return;
        // A null or empty property name means refresh everything.
        if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(FlexRayTrigSerialPrsnt.FrameTail)) UpdateFrameTail();
    }

    /// <inheritdoc cref="UserControl.Dispose(bool)" />
    protected override void Dispose(bool disposing)
    {
        // Detaches this view from the presenter, if one is set, before disposing the components.
        Presenter?.TryRemoveView(this);
        if (disposing && components is not null) components.Dispose();
        base.Dispose(disposing);
    }

    #endregion
}
