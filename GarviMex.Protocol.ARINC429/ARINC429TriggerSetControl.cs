/*
 * A WinForms control that stacks six ARINC429 trigger pages in a one-column table and shows only
 * the page that matches the presenter's current Condition. On load, each page gets the shared
 * presenter, goes into its own row (0 to 5), is registered with the presenter and is docked to
 * fill. Presenter notifications arrive through UpdateView, are moved to the UI thread, refresh
 * which page is visible when Condition changes, and are passed on to all six pages. Presenter must
 * be set before the control loads, because InitView and UpdateCondition read Presenter.Condition
 * directly.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static GarviMex.ComModel.ProtocolARINC429;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.ARINC429
{
    [ToolboxItem(false)]
    public class ARINC429TriggerSetControl : UserControl, ITriggerSerialView, IStylize
    {
        private System.Windows.Forms.TableLayoutPanel TlpPanel;

        /// <summary>
        /// Gets the design-time state from DesignTimeHelper rather than from the base Component
        /// property, which this member hides.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                bool inDesignMode = false;
                inDesignMode = DesignTimeHelper.InDesignMode(this, null);
                return inDesignMode;
            }
        }

        public ARINC429TrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// The setter casts the value to ARINC429TrigSerialPrsnt, so assigning any other
        /// ITriggerPrsnt implementation throws InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (ARINC429TrigSerialPrsnt)value; }

        /// <summary>
        /// The pages are created along with the control, and the order of these fields matches the
        /// table row each page takes in InitView.
        /// </summary>
        private ARINC429DataPage _DataPage = new ARINC429DataPage();
        private ARINC429LabelPage _LabelPage = new ARINC429LabelPage();
        private ARINC429SDIPage _SDIPage = new ARINC429SDIPage();
        private ARINC429SSMPage _SSMPage = new ARINC429SSMPage();
        private ARINC429LabelDataPage _LabelDataPage = new ARINC429LabelDataPage();
        private ARINC429ErrorPage _ErrorPage = new ARINC429ErrorPage();

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Header;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        private System.ComponentModel.IContainer components = null;

        public ARINC429TriggerSetControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad so the pages are added while the control's handle is being
            // created.
            InitView();
        }

        /// <summary>
        /// Passes the reload on to each page in row order; what a reload does is up to each page.
        /// </summary>
        public void ReLoadSource()
        {
            _DataPage.ReLoadSource();
            _LabelPage.ReLoadSource();
            _SDIPage.ReLoadSource();
            _SSMPage.ReLoadSource();
            _LabelDataPage.ReLoadSource();
            _ErrorPage.ReLoadSource();
        }

        private void InitView()
        {
            // This guard keeps repeated calls from adding the pages or registering them with the
            // presenter twice, while UpdateCondition still runs every time.
            if (TlpPanel.Controls.Count == 0)
            {
                // Each page gets the presenter before it is registered with it, so the page
                // already has its presenter when the presenter first sees it.
                _DataPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_DataPage, 0, 0);
                Presenter.TryAddView(_DataPage);

                _LabelPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_LabelPage, 0, 1);
                Presenter.TryAddView(_LabelPage);

                _SDIPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_SDIPage, 0, 2);
                Presenter.TryAddView(_SDIPage);

                _SSMPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_SSMPage, 0, 3);
                Presenter.TryAddView(_SSMPage);

                _LabelDataPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_LabelDataPage, 0, 4);
                Presenter.TryAddView(_LabelDataPage);

                _ErrorPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_ErrorPage, 0, 5);
                Presenter.TryAddView(_ErrorPage);

                // Docking is set after all six pages are added, so each page fills the width of
                // its row.
                TlpPanel.Controls.Cast<Control>().ToList().ForEach(x =>
                {
                    x.Dock = DockStyle.Fill;
                });
            }
            UpdateCondition();
        }

        public void UpdateView(object prsnt, string propertyName)
        {
            // BeginInvoke queues the update without waiting, so a call from a background thread
            // returns before the pages refresh.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
            }
            else
            {
                Update(prsnt, propertyName);
            }
        }

        public void Update(object presenter, string propertyName)
        {
            // Notifications are dropped until the handle exists; on load, the initial state comes
            // from InitView's call to UpdateCondition instead.
            if (!this.Created) return;
            // A null or empty property name means everything may have changed, so visibility is
            // refreshed, and the pages still receive the original name.
            if (string.IsNullOrEmpty(propertyName) || propertyName == "Condition")
            {
                UpdateCondition();
            }

            _DataPage?.UpdateView(presenter, propertyName);
            _LabelPage?.UpdateView(presenter, propertyName);
            _SDIPage?.UpdateView(presenter, propertyName);
            _SSMPage?.UpdateView(presenter, propertyName);
            _LabelDataPage?.UpdateView(presenter, propertyName);
            _ErrorPage?.UpdateView(presenter, propertyName);
        }

        /// <summary>
        /// Each known Condition leaves exactly one page visible, and any other value hides all six.
        /// For example, Condition.Sdi shows only _SDIPage in row 2.
        /// </summary>
        private void UpdateCondition()
        {
            switch (Presenter.Condition)
            {
                case Condition.Data:
                    _DataPage.Visible = true;
                    _LabelPage.Visible = false;
                    _SDIPage.Visible = false;
                    _SSMPage.Visible = false;
                    _LabelDataPage.Visible = false;
                    _ErrorPage.Visible = false;
                    break;
                case Condition.Label:
                    _LabelPage.Visible = true;
                    _DataPage.Visible = false;
                    _SDIPage.Visible = false;
                    _SSMPage.Visible = false;
                    _LabelDataPage.Visible = false;
                    _ErrorPage.Visible = false;
                    break;
                case Condition.Sdi:
                    _SDIPage.Visible = true;
                    _DataPage.Visible = false;
                    _LabelPage.Visible = false;
                    _SSMPage.Visible = false;
                    _LabelDataPage.Visible = false;
                    _ErrorPage.Visible = false;
                    break;
                case Condition.Ssm:
                    _SSMPage.Visible = true;
                    _DataPage.Visible = false;
                    _LabelPage.Visible = false;
                    _SDIPage.Visible = false;
                    _LabelDataPage.Visible = false;
                    _ErrorPage.Visible = false;
                    break;
                case Condition.LabelData:
                    _SSMPage.Visible = false;
                    _DataPage.Visible = false;
                    _LabelPage.Visible = false;
                    _SDIPage.Visible = false;
                    _LabelDataPage.Visible = true;
                    _ErrorPage.Visible = false;
                    break;
                case Condition.Error:
                    _SSMPage.Visible = false;
                    _DataPage.Visible = false;
                    _LabelPage.Visible = false;
                    _SDIPage.Visible = false;
                    _LabelDataPage.Visible = false;
                    _ErrorPage.Visible = true;
                    break;
                default:
                    _DataPage.Visible = false;
                    _LabelPage.Visible = false;
                    _SSMPage.Visible = false;
                    _SDIPage.Visible = false;
                    _LabelDataPage.Visible = false;
                    _ErrorPage.Visible = false;
                    break;
            }
            // The height follows the table's preferred height, so rows of hidden pages take no
            // space and the control shrinks when all pages are hidden.
            Height = TlpPanel.PreferredSize.Height;
        }

        protected override void Dispose(bool disposing)
        {
            // Only components created by the designer container are disposed here; the six pages
            // are disposed through the base class as child controls of TlpPanel.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the one-column, full-width table that InitView fills with the pages; the starting
        /// size of 640 by 665 is later replaced by the Height that UpdateCondition sets.
        /// </summary>
        private void InitializeComponent()
        {
            this.TlpPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            this.TlpPanel.ColumnCount = 1;
            this.TlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlpPanel.Location = new System.Drawing.Point(0, 0);
            this.TlpPanel.Margin = new System.Windows.Forms.Padding(0);
            this.TlpPanel.Name = "TlpPanel";
            this.TlpPanel.RowCount = 4;
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TlpPanel.Size = new System.Drawing.Size(640, 665);
            this.TlpPanel.TabIndex = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TlpPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ARINC429TriggerSetControl";
            this.Size = new System.Drawing.Size(640, 665);
            this.ResumeLayout(false);
        }
    }
}
