/*
 * A user control that lets the FrameError value of a FlexRayTrigSerialPrsnt presenter be picked
 * from a combo box and keeps the box and the presenter in step. InitErrorType fills the box with
 * localized FrameError names and, once a presenter is assigned, selects the presenter's current
 * value. A selection change writes the new value to the presenter. UpdateView and Update push
 * presenter changes back into the box, but only while the presenter's Condition is Error.
 * Presenter must be set before the control loads or a selection fires, because OnLoad and the
 * handlers use it without a null check.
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
///     一个关于FlexRay帧尾条件为错误的解码属性页。
/// </summary>
public partial class FlexRayErrorPage : UserControl, ITriggerSerialView, IStylize
{
    #region 属性

    /// <summary>
    ///     获取或设置Presenter，可为空。
    /// </summary>
    public FlexRayTrigSerialPrsnt Presenter { get; set; }

    /// <summary>
    /// Explicit implementation of the view interface; the setter casts, so assigning a non-null
    /// presenter of another type throws InvalidCastException.
    /// </summary>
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
    ///     初始化FlexRayErrorPage类的新实例。
    /// </summary>
    public FlexRayErrorPage()
    {
        InitializeComponent();
        DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.All);
        LblErrorType.Text = LanguageManger.Instance.GetIDMessage("CuoWuBaoLeiXing");
        LblErrorType.Text = LanguageManger.Instance.GetIDMessage("CuoWuBaoLeiXing");

        // Presenter is still null at this point, so the list is filled but no item is selected
        // yet.
        InitErrorType();
    }

    #endregion

    #region 方法

    /// <summary>
    ///     重载语言。
    /// </summary>
    public void ReLoadSource()
    {
        LblErrorType.Text = LanguageManger.Instance.GetIDMessage("CuoWuBaoLeiXing");
        // Rebuilding the list makes the item names follow the current language; InitErrorType also
        // restores the selection from the presenter.
        InitErrorType();
    }

    /// <inheritdoc cref="UserControl.OnLoad" />
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        LblErrorType.Text = LanguageManger.Instance.GetIDMessage("CuoWuBaoLeiXing");
        // First sync of the box from the presenter, made once the control is loaded.
        UpdateErrorType();
    }

    private void InitErrorType()
    {
        // The handler is detached while the data source and selection are replaced, so rebinding
        // does not write back to the presenter; it is attached again at the end.
        CbxErrorType.SelectedIndexChanged -= CbxErrorType_SelectedValueChanged;
        var frameErrors = Enum.GetValues<FrameError>()
            .Select(x =>
            {
                var key = string.Empty;
                // The lookup ID is the declaring type's full name (or, for an enum that is not
                // nested, its namespace), then the enum type name, then the member, joined by
                // dots.
                var uid = (x.GetType().ReflectedType?.FullName ?? x.GetType().Namespace) + "." + x.GetType().Name + "." + x;
                var id = LanguageManger.Instance.GetIDMessage(uid);
                // A returned ID equal to the lookup ID means there is no translation, so the
                // assembly resources are tried next; an empty or missing result falls back to the
                // member name.
                if (uid == id)
                    key = Resources.ResourceManager.GetString(uid);
                else
                    key = id;

                if (string.IsNullOrEmpty(key)) key = x.ToString();

                return new KeyValuePair<string, object>(key, x);
            }).ToList();

        CbxErrorType.DataSource = frameErrors;

        if (frameErrors is not null && Presenter is not null)
        {
            // With no match, FirstOrDefault returns a default pair with a null value, IndexOf
            // gives -1, and the first item is selected instead.
            var defaultItem = frameErrors.FirstOrDefault(c => (FrameError)c.Value == Presenter.FrameError);
            var index = frameErrors.IndexOf(defaultItem);
            if (index >= 0)
                CbxErrorType.SelectValue = frameErrors[index].Value;
            else
                CbxErrorType.SelectValue = frameErrors[0].Value;
        }

        CbxErrorType.SelectedIndexChanged += CbxErrorType_SelectedValueChanged;
    }

    private void CbxErrorType_SelectedValueChanged(object sender, EventArgs e)
    {
        // The presenter is written only when the value actually differs; the box is then re-synced
        // from the presenter.
        if (Presenter.FrameError != (FrameError)CbxErrorType.SelectValue)
        {
            Presenter.FrameError = (FrameError)CbxErrorType.SelectValue;
            UpdateErrorType();
        }
    }

    private void UpdateErrorType()
    {
        if (Presenter.FrameError != (FrameError)CbxErrorType.SelectValue)
            CbxErrorType.SelectValue = Presenter.FrameError;
    }

    /// <summary>
    ///     更新视图。
    /// </summary>
    /// <param name="presenter">指定Presenter</param>
    /// <param name="propertyName">指定属性名称</param>
    public void UpdateView(object presenter, string propertyName)
    {
        // This check runs on the calling thread, before any marshalling.
        if (Presenter.Condition is not Condition.Error)
            return;

        // BeginInvoke queues Update on the UI thread and returns without waiting for it.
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
        // Nothing is done before the control is created; OnLoad handles the initial sync.
        if (!Created)
            return;
        // A null or empty property name is treated as a request to refresh everything.
        if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(FlexRayTrigSerialPrsnt.FrameError)) UpdateErrorType();
    }

    /// <inheritdoc cref="UserControl.Dispose(bool)" />
    protected override void Dispose(bool disposing)
    {
        // Detaches this view from the presenter, if one is set, before the components are
        // disposed.
        Presenter?.TryRemoveView(this);
        if (disposing && components is not null) components.Dispose();
        base.Dispose(disposing);
    }

    #endregion
}
