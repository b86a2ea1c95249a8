/*
 * Hosts two I2C trigger sub-pages, a data page and an address page, in a one-column table and
 * shows one, both or neither depending on the presenter's Condition. OnLoad builds the pages once,
 * hands each the same presenter and registers them with it, then applies the current condition.
 * Later updates arrive through UpdateView, are moved onto the UI thread, and are forwarded to both
 * pages. The presenter must be assigned before the control loads, because InitView and
 * UpdateCondition dereference it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using GarviMex.Controls.Common.Helper;
using static GarviMex.ComModel.ProtocolI2C;
using GarviMex.Core;
using GarviMex.UserControls.Style;
using GarviMex.Core.Decode;

namespace GarviMex.Protocol.I2C
{
    [ToolboxItem(false)]
    public partial class I2CTriggerSetControl : UserControl, ITriggerSerialView, IStylize
    {
        public I2CTrigSerialPrsnt Presenter { get; set; }

        /// <summary>
        /// Assigning a presenter through the interface that is not an I2CTrigSerialPrsnt throws
        /// InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (I2CTrigSerialPrsnt)value; }

        protected bool DesignMode => DesignTimeHelper.InDesignMode(this);        

        private I2CAddressPage _AddressPage = new I2CAddressPage();
        private I2CDataPage _DataPage = new I2CDataPage();

        #region 风格
        /// <summary>
        /// 风格项
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Single;  //风格修改标志

        /// <summary>
        /// 是否风格化
        /// </summary>
        [Description("是否风格化"),
            Browsable(true),
            DefaultValue(typeof(bool)),
            Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        #endregion 风格


        public I2CTriggerSetControl()
        {
            InitializeComponent();    
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitView runs before UpdateView because UpdateView's refresh expects the pages to be
            // in the table already.
            InitView();
            UpdateView(Presenter, null);
        }

        public void ReLoadSource()
        {
            _AddressPage.ReLoadSource();
            _DataPage.ReLoadSource();
        }

        private void InitView()
        {
            // An empty table means the pages were never added, so a repeated load does not add or
            // register them twice.
            if (TlpPanel.Controls.Count == 0)
            {               
                #region 数据页
                _DataPage.Presenter = Presenter;
                // The data page goes in row 0 and the address page in row 1.
                TlpPanel.Controls.Add(_DataPage, 0,0);
                Presenter.TryAddView(_DataPage);
                #endregion

                #region 地址页
                _AddressPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_AddressPage, 0, 1);
                Presenter.TryAddView(_AddressPage);
                #endregion

                // Docking fills each page to its table cell.
                TlpPanel.Controls.Cast<Control>().Select(x => x).ToList().ForEach(x => x.Dock = DockStyle.Fill);
            }
            UpdateCondition();
        }

        public void UpdateView(object presenter, string propertyName)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the update on the UI thread and returns without waiting.
                this.BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }            
        }

        public void Update(object presenter, string propertyName)
        {
            // Until the handle exists, updates are dropped; OnLoad performs a full refresh later.
            if (!this.Created) return;

            // A null or empty name only refreshes page visibility and does not reach the
            // sub-pages.
            if (string.IsNullOrEmpty(propertyName) && propertyName != nameof(I2CTrigSerialPrsnt.Condition))
            {
                UpdateCondition(); //界面区域更新
            }
            else
            {
                switch (propertyName)
                {
                    case nameof(I2CTrigSerialPrsnt.Condition):
                        UpdateCondition();
                        break;
                    default:
                        break;
                }

                // Every named property is forwarded to both pages, including Condition.
                _AddressPage?.UpdateView(presenter, propertyName);
                _DataPage?.UpdateView(presenter, propertyName);
            }
            
        }

        private void UpdateCondition()
        {
            switch (Presenter.Condition)
            {
                case GarviMex.ComModel.ProtocolI2C.Condition.地址:
                    _AddressPage.Visible = true;
                    _DataPage.Visible = false;
                    break;
                case GarviMex.ComModel.ProtocolI2C.Condition.数据:
                    _DataPage.Visible = true;
                    _AddressPage.Visible = false;
                    break;
                case GarviMex.ComModel.ProtocolI2C.Condition.地址数据:
                    _DataPage.Visible = true;
                    _AddressPage.Visible = true;
                    break;
                // Any other condition hides both pages.
                default:
                    _AddressPage.Visible = false;
                    _DataPage.Visible = false;
                    break;
            }
            // Setting the height to the table's preferred height makes the control grow or shrink
            // with the visible pages.
            Height = this.TlpPanel.PreferredSize.Height;
        }

    }

}
