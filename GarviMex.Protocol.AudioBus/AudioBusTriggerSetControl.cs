/*
 * Hosts two trigger condition pages, a data-relation page and a TDM condition page, in one table
 * layout and shows the one that matches the trigger presenter's ConditionName and Condition. On
 * load it subscribes to the AudioBus decode presenter, so that a SubType change sets ConditionName
 * to "ConditionTDM" for TDM and to "Condition" otherwise. It also subscribes to the trigger
 * presenter, whose messages reach UpdateView. UpdateView moves the call onto the UI thread. Update
 * then sets page visibility and passes the same message to both pages.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Protocol.AudioBus.ConditionPage;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.AudioBus;


/// <summary>
/// 音频设置
/// </summary>
[ToolboxItem(false)]
public class AudioBusTriggerSetControl : UserControl, ITriggerSerialView, IStylize
{
    /// <summary>
    /// Kept so its handler can be detached on a later load and when the handle is destroyed.
    /// </summary>
    private AudioBusDecodePrsnt? _AudioBusPrsnt;
    private TableLayoutPanel TlpPanel;
    protected bool DesignMode
    {
        get
        {
            bool result = false;
            // Hides the inherited DesignMode and asks the helper instead.
            result = GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);
            return result;
        }
    }

    public AudioBusTrigSerialPrsnt? Presenter { get; set; }
    /// <summary>
    /// Setting a presenter of another type through the interface throws InvalidCastException.
    /// </summary>
    ITriggerPrsnt? IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (AudioBusTrigSerialPrsnt?)value; }

    private readonly IProtocolView _DecodeView = new AudioBusSetControl();
    private readonly AudioBusDataRelationPage _DataRelationPage = new();
    /// <summary>
    /// Starts hidden; UpdateConditionName decides when it shows.
    /// </summary>
    private readonly ConditionTDM _ConditionTDM = new() { Visible = false };

    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.NoBorder;
    [Description("是否风格化"), Browsable(true), DefaultValue(typeof(bool)), Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;

    private IContainer? components = null;

    public AudioBusTriggerSetControl()
    {
        InitializeComponent();
    }

    public void ReLoadSource()
    {
        _DataRelationPage.ReLoadSource();
        _ConditionTDM.ReLoadSource();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // InitView dereferences Presenter, so Presenter must be assigned before the control loads.
        InitView();
        // Drops the old subscription first so repeated loads do not stack handlers.
        if (_AudioBusPrsnt != null)
        {
            _AudioBusPrsnt.PublisherChanged -= _AudioBusPrsnt_PublisherChanged;
            _AudioBusPrsnt = null;
        }
        var protocolPrsnt = ProtocolPrsnt.GetTrigSerialDecodePrsnt(DsoPrsnt.DefaultDsoPrsnt, SerialProtocolType.AudioBus);
        if (protocolPrsnt is AudioBusDecodePrsnt prsnt)
        {
            _AudioBusPrsnt = prsnt;
            if (_AudioBusPrsnt != null)
            {
                // Removing before adding keeps exactly one subscription even if this presenter was
                // already hooked.
                _AudioBusPrsnt.PublisherChanged -= _AudioBusPrsnt_PublisherChanged;
                _AudioBusPrsnt.PublisherChanged += _AudioBusPrsnt_PublisherChanged;
            }
        }

        if (Presenter != null)
        {
            Presenter.PublisherChanged -= Presenter_PublisherChanged;
            Presenter.PublisherChanged += Presenter_PublisherChanged;
        }

        // Sets the starting ConditionName from the current subtype, using the same rule as the
        // SubType handler.
        if (_AudioBusPrsnt!.SubType == ProtocolAudioBus.SubType.Tdm)
        {
            Presenter!.ConditionName = "ConditionTDM";
        }
        else
        {
            Presenter!.ConditionName = "Condition";
        }
    }

    /// <summary>
    /// Passes null as the presenter, so the pages receive only the message name.
    /// </summary>
    private void Presenter_PublisherChanged(object? sender, CustomEventArg e)
            => UpdateView(null, e.Message);

    protected override void DestroyHandle()
    {
        base.DestroyHandle();
        // Only the decode presenter handler is removed here.
        if (_AudioBusPrsnt != null)
        {
            _AudioBusPrsnt.PublisherChanged -= _AudioBusPrsnt_PublisherChanged;
        }
    }

    private void _AudioBusPrsnt_PublisherChanged(object? sender, CustomEventArg e)
    {
        // Messages without a sender or text are ignored.
        if (e is null || string.IsNullOrEmpty(e.Message) || sender is null) return;
        switch (e.Message)
        {
            case "SubType":
                if (Presenter is null || _AudioBusPrsnt is null) return;
                if (_AudioBusPrsnt.SubType == ProtocolAudioBus.SubType.Tdm)
                {
                    Presenter.ConditionName = "ConditionTDM";
                }
                else
                {
                    Presenter.ConditionName = "Condition";
                }
                break;
            default:
                break;
        }
    }
    public void UpdateView(object? presenter, string propertyName)
    {
        if (this.InvokeRequired)
        {
            // BeginInvoke queues the call, so a background caller does not wait for the refresh.
            this.BeginInvoke(new Action<object?, string?>(Update), presenter, propertyName);
        }
        else
        {
            Update(presenter, propertyName);
        }
    }
    public void Update(object? presenter, string? propertyName)
    {
        // Messages are dropped before the handle exists; InitView in OnLoad does the first
        // refresh.
        if (!Created) return;

        switch (propertyName)
        {
            case "Condition":
            // An empty message counts as a full refresh of the condition view.
            case "":
                UpdateCondition();
                break;
            case "ConditionName":
                UpdateConditionName();
                break;
            default:
                break;
        }
        // Every message, including unmatched ones, reaches both pages.
        _DataRelationPage.UpdateView(presenter, propertyName);
        _ConditionTDM.UpdateView(presenter, propertyName);
    }
    private void InitView()
    {
        // Pages are added only once; both sit in cell (0,0) filled, so visibility alone decides
        // which one shows.
        if (TlpPanel.Controls.Count == 0)
        {
            _DataRelationPage.Presenter = Presenter;
            _ConditionTDM.Presenter = Presenter;
            TlpPanel.Controls.Add(_DataRelationPage, 0, 0);
            TlpPanel.Controls.Add(_ConditionTDM, 0, 0);
            Presenter!.TryAddView(_DataRelationPage);
            Presenter!.TryAddView(_ConditionTDM);
            TlpPanel.Controls.Cast<Control>().ToList().ForEach(x => x.Dock = DockStyle.Fill);
        }
        UpdateCondition();
        UpdateConditionName();
    }
    private void UpdateConditionName()
    {
        // With "ConditionTDM" the TDM page shows. Otherwise the data page shows unless Condition
        // is None, e.g. None hides both pages.
        if (Presenter!.ConditionName == "ConditionTDM")
        {
            _DataRelationPage.Visible = false;
            _ConditionTDM.Visible = true;
            _ConditionTDM.UpdateView(_ConditionTDM,"ConditionTDM");
        }
        else
        {
            if (Presenter.Condition == ProtocolAudioBus.Condition.None)
            {
                _DataRelationPage.Visible = false;
            }
            else
            {
                _DataRelationPage.Visible = true;
            }
            _ConditionTDM.Visible = false;
        }
        // Height follows the panel's preferred size, so the control shrinks when both pages are
        // hidden.
        Height = TlpPanel.PreferredSize.Height;
    }

    [UpdateProperty("Condition")]
    private void UpdateCondition()
    {
        // In TDM mode, Condition changes leave visibility unchanged.
        if (Presenter!.ConditionName == "ConditionTDM") return;
        _ConditionTDM.Visible = false;
        switch (Presenter!.Condition)
        {
            case ProtocolAudioBus.Condition.None:
                _DataRelationPage.Visible = false;
                break;
            default:
                _DataRelationPage.Visible = true;
                break;
        }
        Height = TlpPanel.PreferredSize.Height;
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds only the empty one-column panel; the condition pages are added in InitView.
    /// </summary>
    private void InitializeComponent()
    {
        TlpPanel = new TableLayoutPanel();
        SuspendLayout();
        // 
        // TlpPanel
        // 
        TlpPanel.ColumnCount = 1;
        TlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        TlpPanel.Location = new Point(0, 0);
        TlpPanel.Margin = new Padding(0);
        TlpPanel.Name = "TlpPanel";
        TlpPanel.RowCount = 3;
        TlpPanel.RowStyles.Add(new RowStyle());
        TlpPanel.RowStyles.Add(new RowStyle());
        TlpPanel.RowStyles.Add(new RowStyle());
        TlpPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        TlpPanel.Size = new Size(490, 647);
        TlpPanel.TabIndex = 6;
        // 
        // AudioBusTriggerSetControl
        // 
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(TlpPanel);
        Name = "AudioBusTriggerSetControl";
        Size = new Size(490, 647);
        ResumeLayout(false);
    }
}
