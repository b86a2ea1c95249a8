/*
 * Hosts four CAN FD trigger pages (data, ID, frame type, error type) and shows only the ones that
 * match the presenter's Condition. On load, each page gets its own table row and the shared
 * presenter, and is registered as one of the presenter's views; then everything is refreshed.
 * Presenter notifications come in through UpdateView(object, string), move to the UI thread,
 * recompute which pages are visible, and are passed on to every page. Presenter must be set before
 * the control loads, because InitView and UpdateCondition use it directly.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCANFD;
namespace GarviMex.Protocol.CANFD
{
    [ToolboxItem(false)]
    public class CANFDTriggerSetControl : System.Windows.Forms.UserControl, ITriggerSerialView, IStylize
    {
        private TableLayoutPanel TlpPanel;
        private IContainer components = null;

        public CANFDTriggerSetControl()
        {
            InitializeComponent();
        }

        protected bool DesignMode => DesignTimeHelper.InDesignMode(this);

        public CANFDTrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// The pages are created with the control, so the null-conditional calls in UpdateView
        /// always find an instance.
        /// </summary>
        CANFDIDPage _IDPage = new CANFDIDPage();
        CANFDDataPage _DataPage = new CANFDDataPage();
        CANFDFrameTypePage _FrameTypePage = new CANFDFrameTypePage();
        CANFDErrorTypePage _CANFDErrorPage = new CANFDErrorTypePage();
        #region 实现接口
        #region IView实现
        /// <summary>
        /// Assigning through the interface casts the value, so a presenter of any other type throws
        /// InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (CANFDTrigSerialPrsnt)value; }
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.BackStyleFlag;
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        #endregion
        #endregion
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitView();
            UpdateView("");
        }
        public void ReLoadSource()
        {
            _DataPage.ReLoadSource();
            _IDPage.ReLoadSource();
            _FrameTypePage.ReLoadSource();
            _CANFDErrorPage.ReLoadSource();
        }
        void InitView()
        {
            // An empty table means this is the first load; the guard stops a second OnLoad from
            // adding the pages again or registering them with the presenter twice.
            if (TlpPanel.Controls.Count == 0)
            {
                _DataPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_DataPage, 0, 0);
                _IDPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_IDPage, 0, 1);
                _FrameTypePage.Presenter = Presenter;
                TlpPanel.Controls.Add(_FrameTypePage, 0, 2);
                _CANFDErrorPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_CANFDErrorPage, 0, 3);
                // Each page fills its cell, so the rows take the pages' own sizes.
                TlpPanel.Controls.Cast<Control>().ToList().ForEach(x => x.Dock = DockStyle.Fill);
                Presenter.TryAddView(_DataPage);
                Presenter.TryAddView(_IDPage);
                Presenter.TryAddView(_FrameTypePage);
                Presenter.TryAddView(_CANFDErrorPage);
            }
            // This runs on every load, not just the first, so visibility and height follow the
            // current Condition.
            UpdateCondition();
        }

        #region 实现接口：IView<V>
        public void UpdateView(object presenter, string propertyName)
        {
            // Calls from other threads are queued with BeginInvoke and return at once; the refresh
            // runs later on the UI thread.
            if (InvokeRequired)
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            else Update(presenter, propertyName);
        }
        public void Update(object presenter, string propertyName)
        {
            // Notifications that arrive before the window handle exists are dropped; OnLoad does
            // the first full refresh instead.
            if (!Created) return;
            switch (propertyName)
            {
                case nameof(Presenter.Condition):
                    UpdateCondition();
                    break;
            }
            // Every property name, including Condition, is passed on to all four pages.
            UpdateView(propertyName);
        }
        /// <summary>
        /// OnLoad calls this with an empty property name.
        /// </summary>
        void UpdateView(string propertyName = "")
        {
            UpdateCondition();
            this._IDPage?.UpdateView(Presenter, propertyName);
            this._DataPage?.UpdateView(Presenter, propertyName);
            this._FrameTypePage?.UpdateView(Presenter, propertyName);
            this._CANFDErrorPage?.UpdateView(Presenter, propertyName);
        }

        /// <summary>
        /// Turns Condition into page visibility. ID_Data is the only case that shows two pages
        /// (data and ID), and any unlisted value hides all four.
        /// </summary>
        void UpdateCondition()
        {
            switch (Presenter.Condition)
            {
                case ProtocolCANFD.Condition.FrameType:
                    _IDPage.Visible = false;
                    _DataPage.Visible = false;
                    _FrameTypePage.Visible = true;
                    _CANFDErrorPage.Visible = false;
                    break;
                case ProtocolCANFD.Condition.IDField:
                    _IDPage.Visible = true;
                    _DataPage.Visible = false;
                    _FrameTypePage.Visible = false;
                    _CANFDErrorPage.Visible = false;
                    break;
                case ProtocolCANFD.Condition.Databyte:
                    _DataPage.Visible = true;
                    _IDPage.Visible = false;
                    _FrameTypePage.Visible = false;
                    _CANFDErrorPage.Visible = false;
                    break;
                case ProtocolCANFD.Condition.ID_Data:
                    _DataPage.Visible = true;
                    _IDPage.Visible = true;
                    _FrameTypePage.Visible = false;
                    _CANFDErrorPage.Visible = false;
                    break;
                case ProtocolCANFD.Condition.ErrorType:
                    _DataPage.Visible = false;
                    _IDPage.Visible = false;
                    _FrameTypePage.Visible = false;
                    _CANFDErrorPage.Visible = true;
                    break;
                default:
                    _IDPage.Visible = false;
                    _DataPage.Visible = false;
                    _FrameTypePage.Visible = false;
                    _CANFDErrorPage.Visible = false;
                    break;
            }
            // The rows use the default auto-size style, so hidden pages take up no height. For
            // example, with ErrorType only the error row counts, and the control shrinks to that
            // page's height.
            this.Height = TlpPanel.PreferredSize.Height;
        }
        #endregion

        /// <summary>
        /// Only the designer components container is released here; the base class disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up one fixed 476-pixel column and five auto-size rows; the pages use rows 0 to 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.TlpPanel = new TableLayoutPanel();
            this.SuspendLayout();
            // 
            // TlpPanel
            // 
            this.TlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 476F));
            this.TlpPanel.Location = new System.Drawing.Point(0, 0);
            this.TlpPanel.Margin = new Padding(0);
            this.TlpPanel.Name = "TlpPanel";
            this.TlpPanel.RowCount = 5;
            this.TlpPanel.RowStyles.Add(new RowStyle());
            this.TlpPanel.RowStyles.Add(new RowStyle());
            this.TlpPanel.RowStyles.Add(new RowStyle());
            this.TlpPanel.RowStyles.Add(new RowStyle());
            this.TlpPanel.RowStyles.Add(new RowStyle());
            this.TlpPanel.Size = new System.Drawing.Size(536, 646);
            this.TlpPanel.TabIndex = 2;
            // 
            // CANFDTriggerSetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TlpPanel);
            this.Name = "CANFDTriggerSetControl";
            this.Size = new System.Drawing.Size(536, 646);
            this.ResumeLayout(false);
        }
    }
}
