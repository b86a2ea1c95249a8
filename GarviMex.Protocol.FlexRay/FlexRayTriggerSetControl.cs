/*
 * Hosts the FlexRay trigger-setting pages in a single-column table panel and shows only the pages
 * that match the presenter's current trigger condition. On the first load, InitView gives all
 * seven page instances the same presenter, adds them to the panel, docks them to fill it and
 * registers each one with the presenter through TryAddView. Presenter must therefore be assigned
 * before the control loads, since InitView dereferences it. Presenter notifications arrive at
 * UpdateView, which moves them to the UI thread. Update then recomputes visibility when the
 * condition changes and forwards the notification to the page or pages for the active condition.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.FlexRay
{
    [ToolboxItem(false)]
    public partial class FlexRayTriggerSetControl : UserControl, ITriggerSerialView, IStylize
    {
        /// <summary>
        /// 是否设计模式
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                var bol = false;
                bol = DesignTimeHelper.InDesignMode(this, null);

                return bol;
            }
        }

        /// <summary>
        /// The explicit IView implementation below casts on set, so assigning an ITriggerPrsnt of
        /// any other runtime type throws InvalidCastException.
        /// </summary>
        public FlexRayTrigSerialPrsnt Presenter { get; set; }

        #region IView Member

        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
        {
            get => Presenter;
            set => Presenter = (FlexRayTrigSerialPrsnt)value;
        }

        #endregion

        /// <summary>
        /// The pages are created together with the control, and every later step (InitView,
        /// ReLoadSource, Update, UpdateCondition) works on these same instances.
        /// </summary>
        private FlexRayCycleDataPage _CycleDataPage = new FlexRayCycleDataPage();
        private FlexRayIDPage _IDPage = new FlexRayIDPage();
        private FlexRayDataPage _DataPage = new FlexRayDataPage();
        private FlexRayHeaderPage _HeaderPage = new FlexRayHeaderPage();
        private FlexRayIndicatorPage _IndicatorPage = new FlexRayIndicatorPage();
        private FlexRayErrorPage _ErrorPage = new FlexRayErrorPage();
        private FlexRayFrameTailPage _FrameTailPage = new FlexRayFrameTailPage();

        public FlexRayTriggerSetControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitView();
        }

        /// <summary>
        /// 重新加载控件需要工作的相关资料域
        /// </summary>
        public void ReLoadSource()
        {
            // Every page is reloaded, whether or not it is currently visible.
            _DataPage.ReLoadSource();
            _HeaderPage.ReLoadSource();
            _IDPage.ReLoadSource();
            _IndicatorPage.ReLoadSource();
            _CycleDataPage.ReLoadSource();
            _ErrorPage.ReLoadSource();
            _FrameTailPage.ReLoadSource();
        }

        /// <summary>
        /// 更新界面
        /// </summary>
        private void InitView()
        {
            // Because of the empty-panel check, the page setup runs only once; a later OnLoad only
            // refreshes visibility and height.
            if (TlpPanel.Controls.Count == 0)
            {
                _DataPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_DataPage, 0, 1);

                _IDPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_IDPage, 0, 2);

                _IndicatorPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_IndicatorPage, 0, 3);

                _CycleDataPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_CycleDataPage, 0, 4);

                _HeaderPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_HeaderPage, 0, 5);

                _ErrorPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_ErrorPage, 0, 2);

                _FrameTailPage.Presenter = Presenter;
                TlpPanel.Controls.Add(_FrameTailPage, 0, 2);


                // Docking is applied after all pages are added, so each page stretches across the
                // single 100% column.
                TlpPanel.Controls.Cast<Control>().ToList().ForEach(x => x.Dock = DockStyle.Fill);

                // Each page is also registered with the presenter, in addition to being placed in
                // the panel.
                Presenter.TryAddView(_DataPage);
                Presenter.TryAddView(_IDPage);
                Presenter.TryAddView(_IndicatorPage);
                Presenter.TryAddView(_CycleDataPage);
                Presenter.TryAddView(_HeaderPage);
                Presenter.TryAddView(_ErrorPage);
                Presenter.TryAddView(_FrameTailPage);
            }

            // This runs on every load so the page visibility matches Presenter.Condition even when
            // the pages were added earlier.
            UpdateCondition();
        }

        #region IView

        public void UpdateView(object presenter, string propertyName)
        {
            // BeginInvoke queues Update on the UI thread and returns without waiting, so calls
            // from other threads take effect later.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }

        public void Update(object presenter, string propertyName)
        {
            // Until the control's handle exists, notifications are dropped; the UpdateCondition
            // call in InitView catches up on load.
            if (!Created)
                return;

            switch (propertyName)
            {
                case nameof(FlexRayTrigSerialPrsnt.Condition):
                // An empty property name is treated like a Condition change, so visibility is
                // recomputed before the forwarding below.
                case "":
                    UpdateCondition();
                    break;
            }

            // Only the pages for the active condition receive the notification; hidden pages get
            // nothing. For example, with IDHeader both _DataPage and _IDPage are updated, while a
            // condition with no case here updates no page.
            switch (Presenter.Condition)
            {
                case ComModel.ProtocolFlexRay.Condition.Cycl:
                    _CycleDataPage.UpdateView(presenter, propertyName);
                    break;
                case ComModel.ProtocolFlexRay.Condition.ID:
                    _IDPage.UpdateView(presenter, propertyName);
                    break;
                case ComModel.ProtocolFlexRay.Condition.IDData:
                    _DataPage.UpdateView(presenter, propertyName);
                    break;
                case ComModel.ProtocolFlexRay.Condition.Header:
                    _HeaderPage.UpdateView(presenter, propertyName);
                    break;
                case ComModel.ProtocolFlexRay.Condition.Indicator:
                    _IndicatorPage.UpdateView(presenter, propertyName);
                    break;
                case ComModel.ProtocolFlexRay.Condition.IDHeader:
                    _DataPage.UpdateView(presenter, propertyName);
                    _IDPage.UpdateView(presenter, propertyName);
                    break;
                case ComModel.ProtocolFlexRay.Condition.Error:
                    _ErrorPage.UpdateView(presenter, propertyName);
                    break;
                case ComModel.ProtocolFlexRay.Condition.FTS:
                    _FrameTailPage.UpdateView(presenter, propertyName);
                    break;
                default:
                    break;
            }
        }

        [UpdateProperty(nameof(FlexRayTrigSerialPrsnt.Condition))]
        private void UpdateCondition()
        {
            // Hiding every child first leaves visible only the pages set below; a condition with
            // no matching case leaves the panel empty.
            TlpPanel.Controls.Cast<Control>().ToList().ForEach(x => x.Visible = false);

            switch (Presenter.Condition)
            {
                case ComModel.ProtocolFlexRay.Condition.Cycl:
                    _CycleDataPage.Visible = true;

                    break;
                case ComModel.ProtocolFlexRay.Condition.ID:
                    _IDPage.Visible = true;

                    break;
                case ComModel.ProtocolFlexRay.Condition.IDData:
                    _DataPage.Visible = true;

                    break;
                case ComModel.ProtocolFlexRay.Condition.Header:
                    _HeaderPage.Visible = true;

                    break;
                case ComModel.ProtocolFlexRay.Condition.Indicator:
                    _IndicatorPage.Visible = true;

                    break;
                case ComModel.ProtocolFlexRay.Condition.IDHeader:
                    _DataPage.Visible = true;
                    _IDPage.Visible = true;
                    break;
                case ComModel.ProtocolFlexRay.Condition.Error:
                    _ErrorPage.Visible = true;
                    break;
                case ComModel.ProtocolFlexRay.Condition.FTS:
                    _FrameTailPage.Visible = true;
                    break;
            }

            // Every row uses a default RowStyle, which is AutoSize, and hidden children take no
            // space in the layout, so the control's height shrinks to the visible pages.
            Height = TlpPanel.PreferredSize.Height;
        }
        #endregion

        #region IStylize

        /// <summary>
        /// Hidden from the property grid; the default asks the styling code for both font and
        /// colour.
        /// </summary>
        [Browsable(false)] public StyleFlag StyleFlags { get; set; } = StyleFlag.FontAndColor;

        [Description("是否风格化")]

        [Browsable(true)]

        [DefaultValue(typeof(bool))]

        [Category("RalvoDor")]

        public bool StylizeFlag { get; set; } = true;
        #endregion
    }
}
