/*
 * Hosts four CAN trigger sub-pages stacked in one table layout and shows only the pages that fit
 * the presenter's current Condition. On load, InitView hands the shared presenter to each page,
 * registers each page as a view and places it in a row; UpdateView then refreshes everything.
 * Presenter notifications arrive through UpdateView(object, string) and are moved to the UI
 * thread. A "Condition" change only toggles page visibility, and any other property is passed on
 * to every page. After each visibility change the control's height is reset to fit the visible
 * pages.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static GarviMex.ComModel.ProtocolCAN;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;


namespace GarviMex.Protocol.CAN;

[ToolboxItem(false)]
public class CANTriggerSetControl : UserControl, ITriggerSerialView, IStylize
{

    #region CTor
    public CANTriggerSetControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Presenter must be assigned before this runs, because InitView and UpdateCondition both read
    /// its Condition without a null check.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        InitView();
        UpdateView();
    }

    /// <summary>
    /// The four pages are created with the control and reused for its whole lifetime, so the views
    /// registered with the presenter stay the same instances.
    /// </summary>
    private CANIDPage _IDPage = new CANIDPage();

    private CANDataPage _DataPage = new CANDataPage();

    private CANFrameTypePage _FrameTypePage = new CANFrameTypePage();

    private CANErrorPacketPage _CANErrorPacketPage= new CANErrorPacketPage();
    /// <summary>
    /// Passes the reload to each page in turn: data, ID, frame type, then error packet.
    /// </summary>
    public void ReLoadSource()
    {
        _DataPage.ReLoadSource();
        _IDPage.ReLoadSource();
        _FrameTypePage.ReLoadSource();
        _CANErrorPacketPage.ReLoadSource();

    }
    /// <summary>
    /// The empty-panel check keeps the pages from being added and registered twice; a later call
    /// finds them already present and only reapplies visibility.
    /// </summary>
    private void InitView()
    {
        if (TlpPanel.Controls.Count == 0)
        {
            // The row index fixes the vertical order: data in row 0, ID in row 1, frame type in
            // row 2 and error packet in row 3.
            _DataPage.Presenter = Presenter;
            TlpPanel.Controls.Add(_DataPage, 0,0);
            Presenter.TryAddView(_DataPage);

            _IDPage.Presenter = Presenter;
            TlpPanel.Controls.Add(_IDPage, 0, 1);
            Presenter.TryAddView(_IDPage);


            _FrameTypePage.Presenter = Presenter;
            TlpPanel.Controls.Add(_FrameTypePage, 0, 2);

            (_FrameTypePage.Presenter as TrigSerialPrsnt).TryAddView(_FrameTypePage);

            _CANErrorPacketPage.Presenter= Presenter;
            Presenter.TryAddView(_CANErrorPacketPage);
            TlpPanel.Controls.Add(_CANErrorPacketPage, 0, 3);

            // Docking to Fill and sizing rows automatically lets each row take the height of its
            // page, so the PreferredSize read in UpdateCondition follows which pages are visible.
            TlpPanel.Controls.Cast<Control>().ToList().ForEach(x => x.Dock = DockStyle.Fill);

            TlpPanel.RowStyles.Cast<RowStyle>().ToList().ForEach(x => x.SizeType = SizeType.AutoSize);
        }
        UpdateCondition();
    }


    public GarviMex.Core.Decode.CANTrigSerialPrsnt Presenter { get; set; }

    /// <summary>
    /// The setter casts to CANTrigSerialPrsnt, so assigning any other ITriggerPrsnt through the
    /// interface throws InvalidCastException.
    /// </summary>
    ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
    {
        get
        {
            return this.Presenter;
        }
        set
        {
            this.Presenter = (GarviMex.Core.Decode.CANTrigSerialPrsnt)value;
        }
    }

    #endregion

    #region IView
    /// <summary>
    /// BeginInvoke only queues Update, so a caller on another thread returns before the view has
    /// changed.
    /// </summary>
    public void UpdateView(object prsnt, string propertyName)
    {
        if (InvokeRequired)
        {
            this.BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
            return;
        }
        Update(prsnt, propertyName);
    }

    /// <summary>
    /// Notifications that arrive before the window handle exists are dropped; the full refresh in
    /// OnLoad covers them.
    /// </summary>
    public void Update(object presenter, string propertyName)
    {
        if (!this.Created)
            return;
        if (propertyName == "Condition")
        {
            this.UpdateCondition();
            return;
        }
        UpdateView(propertyName);
    }

    private void UpdateView(string propertyName = "")
    {
        UpdateCondition();
        _DataPage?.UpdateView(Presenter, propertyName);
        _CANErrorPacketPage?.UpdateView(Presenter, propertyName);
        _FrameTypePage?.UpdateView(Presenter, propertyName);
        _IDPage?.UpdateView(Presenter, propertyName);
    }

    /// <summary>
    /// Start shows only frame type, ID only ID, Data only data, IDData both data and ID, ErrorFrame
    /// only error packet; any other value hides all four.
    /// </summary>
    private void UpdateCondition()
    {
        switch (this.Presenter.Condition)
        {
            case Condition.Start:
                this._FrameTypePage.Visible = true;
                this._IDPage.Visible = false;
                this._DataPage.Visible = false;
                this._CANErrorPacketPage.Visible = false;
                break;
            case Condition.ID:
                this._IDPage.Visible = true;
                this._DataPage.Visible = false;
                _FrameTypePage.Visible = false;
                _CANErrorPacketPage.Visible = false;
                break;
            case Condition.Data:
                this._DataPage.Visible = true;
                this._IDPage.Visible = false;
                this._FrameTypePage.Visible = false;
                this._CANErrorPacketPage.Visible = false;
                break;
            case Condition.IDData:
                this._DataPage.Visible = true;
                this._IDPage.Visible = true;
                this._FrameTypePage.Visible = false;
                this._CANErrorPacketPage.Visible = false;
                break;
            case Condition.ErrorFrame:

                this._DataPage.Visible = false;
                this._IDPage.Visible = false;
                this._FrameTypePage.Visible = false;
                this._CANErrorPacketPage.Visible = true;
                    break;
            default:
                this._IDPage.Visible = false;
                this._DataPage.Visible = false;
                this._FrameTypePage.Visible = false;
                this._CANErrorPacketPage.Visible = false;
                break;
        }
        // Resizes the control to the layout's preferred height, so hiding pages shrinks it and
        // showing them grows it.
        Height = TlpPanel.PreferredSize.Height;
    }
    #endregion
    #region IStylize
    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; } = StyleFlag.Font;
    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool))]
    [Category("RalvoDor")]
    public bool StylizeFlag { get; set; } = true;
    #endregion

    #region Designer

    /// <summary>
    /// Delegates the check to DesignTimeHelper rather than reading a site flag directly.
    /// </summary>
    protected bool DesignMode
    {
        get
        {
            bool inDesignMode = false;
            inDesignMode = DesignTimeHelper.InDesignMode(this);
            return inDesignMode;
        }
    }
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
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
            this.TlpPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // TlpPanel
            // 
            TlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 504F));
            this.TlpPanel.Location = new System.Drawing.Point(0, 0);
            this.TlpPanel.Margin = new System.Windows.Forms.Padding(0);
            this.TlpPanel.Name = "TlpPanel";
            this.TlpPanel.RowCount = 5;
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.Size = new System.Drawing.Size(504, 648);
            this.TlpPanel.TabIndex = 1;
            // 
            // CANTriggerSetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TlpPanel);
            this.Name = "CANTriggerSetControl";
            this.Size = new System.Drawing.Size(504, 648);
            this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// Built in InitializeComponent with one 504-pixel column and five rows, of which InitView
    /// fills the first four.
    /// </summary>
    private TableLayoutPanel TlpPanel;
    #endregion

}
