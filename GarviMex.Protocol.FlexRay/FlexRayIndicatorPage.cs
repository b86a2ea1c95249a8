/*
 * Shows and edits the indicator setting of a FlexRay serial trigger as a combo box tied to
 * FlexRayTrigSerialPrsnt.Indicator. A user selection is written to the presenter. Presenter
 * notifications come back through UpdateView(object, string), which acts only while the trigger
 * condition is Indicator, moves to the UI thread and dispatches by property name to the
 * UpdatePropertyAttribute-tagged UpdateIndicator. Unlike the ID page, ReLoadSource rebuilds the
 * localized combo list as well as the label. Presenter must be set before load, since OnLoad and
 * the handlers read it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.ComModel;
using GarviMex.UserControls.Style;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.UserControls;
using System.Windows.Forms;

namespace GarviMex.Protocol.FlexRay
{
    public partial class FlexRayIndicatorPage : UserControl, ITriggerSerialView, IStylize
    {
        /// <summary>
        /// 触发条件
        /// </summary>
        public FlexRayTrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// 触发条件
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (FlexRayTrigSerialPrsnt)value; }

        /// <summary>
        /// 绘制模式
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                // Asks DesignTimeHelper for design-time state; this property hides the inherited
                // component flag of the same name.
                return DesignTimeHelper.InDesignMode(this);
            }
        }

        /// <summary>
        /// 设计样式
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

        [System.ComponentModel.Description("是否风格化")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(bool))]
        [System.ComponentModel.Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        public FlexRayIndicatorPage() : base()
        {
            // The label text is not set here; it is first filled in OnLoad.
            InitializeComponent();
            DefaultStyleManager.Instance.RegisterControlRecursion(this);
            // The handler is not attached yet at this point. InitIndicator detaches it itself
            // before binding the list and attaches it afterwards.
            CbxIndicatorRelation.SelectedIndexChanged -= CbxIndicatorRelation_SelectedValueChanged;
            InitView();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sets the label, rebuilds the list through ReLoadSource, then runs the full refresh,
            // which selects Presenter.Indicator in the newly bound list.
            LblIndicatorRelation.Text = LanguageManger.Instance.GetIDMessage("ZhiShiFu");
            ReLoadSource();
            UpdateView();
        }

        private void InitView()
        {
            InitIndicator();
        }

        public void ReLoadSource()
        {
            LblIndicatorRelation.Text = LanguageManger.Instance.GetIDMessage("ZhiShiFu");
            InitIndicator();
        }

        /// <summary>
        /// 更新视图单个属性的枚举
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        public void UpdateView(object presenter, string propertyName)
        {
            // Notifications that arrive while another trigger condition is active are dropped. The
            // combo box then catches up only on a later notification under Indicator or on the
            // full refresh in OnLoad.
            if (Presenter.Condition != ComModel.ProtocolFlexRay.Condition.Indicator)
                return;

            // For calls from other threads, BeginInvoke queues Update on the UI thread and returns
            // at once.
            if (InvokeRequired)
                this.BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            else
                Update(presenter, propertyName);
        }

        /// <summary>
        /// 更新视图单个属性的枚举
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        public void Update(object presenter, string propertyName)
        {
            //窗口未加载不进行刷新
            if (!this.Created) return;

            // A null or empty name refreshes everything. Otherwise the first non-public tagged
            // method for that name runs; for example, "Indicator" runs UpdateIndicator, and an
            // unknown name does nothing.
            if (String.IsNullOrEmpty(propertyName))
                UpdateView();
            else
            {
                var fun = this.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
                    Where(x =>
                    {
                        var attribute = x.GetCustomAttribute<UpdatePropertyAttribute>();
                        return attribute != null && attribute.PropertyName == propertyName;
                    }).FirstOrDefault();
                fun?.Invoke(this, null);
            }
        }

        private void UpdateView()
        {
            // Invokes every UpdatePropertyAttribute-tagged method with no arguments, in no
            // guaranteed order, then repaints.
            this.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).
                Where(x =>
                {
                    var attribute = x.GetCustomAttribute<UpdatePropertyAttribute>();
                    return attribute != null;
                }).ToList().ForEach(x =>
                {
                    x?.Invoke(this, null);
                });

            this.Refresh();
        }

        private void InitIndicator()
        {
            // Detaching first keeps the rebuild from pushing passing selections into Presenter.
            // Because ReLoadSource calls this again, the list and the handler are replaced rather
            // than added twice.
            CbxIndicatorRelation.SelectedIndexChanged -= CbxIndicatorRelation_SelectedValueChanged;
            CbxIndicatorRelation.DataSource = Enum.GetValues<ComModel.ProtocolFlexRay.Indicator>().Select(x =>
            {
                string text = string.Empty;
                // The key "<declaring type>.Indicator.<member>" is tried in the language manager,
                // which returns the key unchanged when it has no translation. Project resources
                // are tried next, and the bare member name is used last.
                var resourceKey = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                var str = LanguageManger.Instance.GetIDMessage(resourceKey);
                if (resourceKey == str)
                {
                    text = Properties.Resources.ResourceManager.GetString(resourceKey);
                }
                else
                {
                    text = str;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                return new KeyValuePair<string, object>(text, x);
            }).ToList();
            CbxIndicatorRelation.SelectedIndexChanged += CbxIndicatorRelation_SelectedValueChanged;
        }

        private void CbxIndicatorRelation_SelectedValueChanged(object sender, EventArgs e)
        {
            // Compares before writing, so an unchanged selection does not reassign
            // Presenter.Indicator. UpdateIndicator then finds the combo box already matching.
            if (Presenter.Indicator != (ComModel.ProtocolFlexRay.Indicator)CbxIndicatorRelation.SelectValue)
            {
                Presenter.Indicator = (ComModel.ProtocolFlexRay.Indicator)CbxIndicatorRelation.SelectValue;
                UpdateIndicator();
            }
        }

        #region 属性更新

        [UpdatePropertyAttribute(nameof(FlexRayTrigSerialPrsnt.Indicator))]
        private void UpdateIndicator()
        {
            // SelectValue is written only when it differs, so a presenter that already agrees does
            // not raise another selection change.
            if ((ComModel.ProtocolFlexRay.Indicator)CbxIndicatorRelation.SelectValue != Presenter.Indicator)
            {
                CbxIndicatorRelation.SelectValue = Presenter.Indicator;
            }
        }
        #endregion

        #region 释放资源

        /// <summary>
        /// 窗口关闭时调用
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The view is unregistered from Presenter on both the disposing and the finalizer
            // path, before the designer components are released.
            Presenter?.TryRemoveView(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
