/*
 * Shows one of three MIL trigger sub-pages (data, command status or error), stacked in a
 * single-column table and chosen by the presenter's Condition. On load it builds the pages, gives
 * each the same presenter and registers it as a view, then docks them and makes the rows
 * auto-size. Presenter notifications come in through UpdateView and are moved onto the UI thread.
 * A named property change is passed to all three pages, and a Condition change or an unnamed
 * notification re-runs the visibility switch, which then resizes the control to the table's
 * preferred height. Presenter must be set before the control loads.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarviMex.Protocol.MIL
{
    [ToolboxItem(false)]
    public class MILTriggerSetControl : UserControl, ITriggerSerialView, IStylize
    {
        private TableLayoutPanel TlpPanel;

        protected bool DesignMode { get => DesignTimeHelper.InDesignMode(this); }

        public MILTrigSerialPrsnt Presenter { get; set; }

        /// <summary>
        /// The setter casts, so assigning any ITriggerPrsnt that is not a MILTrigSerialPrsnt throws
        /// InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
        {
            get { return Presenter; }
            set
            {
                this.Presenter = (MILTrigSerialPrsnt)value;
            }
        }

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.SingleDatasource;

        [DescriptionAttribute("是否风格化")]
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(typeof(bool))]
        [CategoryAttribute("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        /// <summary>
        /// These instances exist from construction, so ReLoadSource and Update can reach pages
        /// before load; OnLoad replaces them with fresh ones the first time.
        /// </summary>
        private MILCmdStatusPage _CmdStatusPage = new MILCmdStatusPage();
        private MILDataPage _DataPage = new MILDataPage();
        private MILErrorPage _ErrorPage = new MILErrorPage();

        private IContainer components = null;

        public MILTriggerSetControl()
        {
            InitializeComponent();
        }
        public void ReLoadSource()
        {
            _DataPage.ReLoadSource();
            _CmdStatusPage.ReLoadSource();
            _ErrorPage.ReLoadSource();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The table is empty only on the first load, so a later load neither rebuilds nor
            // duplicates the pages.
            if (this.TlpPanel.Controls.Count == 0)
            {
                _DataPage = new MILDataPage();
                _DataPage.Visible = false;
                // The presenter is set before TryAddView is called through it; a null Presenter
                // makes the next line throw NullReferenceException.
                _DataPage.Presenter = this.Presenter;
                _DataPage.Presenter.TryAddView(_DataPage);
                _DataPage.Top = 0;
                _DataPage.Left = 0;
                this.TlpPanel.Controls.Add(_DataPage, 0, 1);
                _CmdStatusPage = new MILCmdStatusPage();
                _CmdStatusPage.Visible = false;
                _CmdStatusPage.Presenter = this.Presenter;
                _CmdStatusPage.Presenter.TryAddView(_CmdStatusPage);
                _CmdStatusPage.Top = 0; 
                _CmdStatusPage.Left = 0;
                this.TlpPanel.Controls.Add(_CmdStatusPage, 0, 2);
                _ErrorPage = new MILErrorPage();
                _ErrorPage.Visible = false;
                _ErrorPage.Presenter = this.Presenter;
                _ErrorPage.Presenter.TryAddView(_ErrorPage);
                _ErrorPage.Top = 0;
                _ErrorPage.Left = 0;
                this.TlpPanel.Controls.Add(_ErrorPage, 0, 3);
                // Filling each cell and auto-sizing every row lets hidden pages collapse, so
                // PreferredSize reflects only the visible page.
                this.TlpPanel.Controls.Cast<Control>().ToList().ForEach(x => { x.Dock = DockStyle.Fill; });
                this.TlpPanel.RowStyles.Cast<RowStyle>().ToList().ForEach(x => x.SizeType = SizeType.AutoSize);
            }
            // Runs on every load, so visibility and height match the current Condition even when
            // earlier notifications were dropped.
            this.UpdateTriggerOn();
        }

        private void Init()
        {
            this.Height = 0;
        }

        public void UpdateView(object presenter, string propertyName)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the caller does not wait for
                // the view to refresh.
                this.BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
                Update(presenter, propertyName);

        }
        public void Update(object presenter, string propertyName)
        {
            // Notifications that arrive before the window handle exists are discarded; OnLoad
            // applies the current state instead.
            if (!this.Created)
                return;
            // An empty or null name only re-applies visibility; the pages are not notified in that
            // case.
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateTriggerOn();
            }
            else
            {
                switch (propertyName)
                {
                    case nameof(Presenter.Condition):
                        UpdateTriggerOn();
                        break;
                    default:
                        break;
                }
                _DataPage?.UpdateView(presenter, propertyName);
                _CmdStatusPage?.UpdateView(presenter, propertyName);
                _ErrorPage?.UpdateView(presenter, propertyName);
            }
        }
        private void UpdateTriggerOn()
        {
            // Everything is hidden first, so a child of the table that is not one of the three
            // pages also stays hidden.
            this.TlpPanel.Controls.Cast<Control>().ToList().ForEach(x => x.Visible = false);
            switch (Presenter.Condition)
            {
                case ComModel.ProtocolMIL.Condition.CmdStatus:
                    _DataPage.Visible = false;
                    _CmdStatusPage.Visible = true;
                    _ErrorPage.Visible = false;
                    break;
                case ComModel.ProtocolMIL.Condition.NoHandled:
                    _DataPage.Visible = false;
                    _CmdStatusPage.Visible = false;
                    _ErrorPage.Visible = false;
                    break;
                case ComModel.ProtocolMIL.Condition.Data:
                    _DataPage.Visible = true;
                    _CmdStatusPage.Visible = false;
                    _ErrorPage.Visible = false;
                    break;
                case ComModel.ProtocolMIL.Condition.Error:
                    _DataPage.Visible = false;
                    _CmdStatusPage.Visible = false;
                    _ErrorPage.Visible = true;
                    break;
                default:
                    _DataPage.Visible = false;
                    _CmdStatusPage.Visible = false;
                    _ErrorPage.Visible = false;
                    break;
            }
            // For example, with NoHandled every row is hidden and auto-sized, so the control
            // shrinks to the table's bare preferred height.
            this.Height= this.TlpPanel.PreferredSize.Height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a single table docked to fill the control, with three default row styles that
        /// OnLoad later switches to AutoSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.TlpPanel = new TableLayoutPanel();
            this.SuspendLayout();
            this.TlpPanel.ColumnCount = 1;
            this.TlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.TlpPanel.Dock = DockStyle.Fill;
            this.TlpPanel.Location = new Point(10, 0);
            this.TlpPanel.Margin = new Padding(0);
            this.TlpPanel.Name = "TlpPanel";
            this.TlpPanel.RowCount = 3;
            this.TlpPanel.RowStyles.Add(new RowStyle());
            this.TlpPanel.RowStyles.Add(new RowStyle());
            this.TlpPanel.RowStyles.Add(new RowStyle());
            this.TlpPanel.Size = new Size(640, 340);
            this.TlpPanel.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TlpPanel);
            this.Margin = new Padding(0);
            this.Name = "MILTriggerSetControl";
            this.Size = new Size(640, 340);
            this.ResumeLayout(false);
        }
    }
}
