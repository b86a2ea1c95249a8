/*
 * Shows and edits the ID part of a FlexRay serial trigger: a button showing the presenter's ID in
 * hex and a relation combo box, whose label and combo start hidden in the designer. User edits go
 * from the button's hex keyboard or the combo box into the FlexRayTrigSerialPrsnt, then back into
 * the controls through the methods tagged with UpdatePropertyAttribute. Presenter notifications
 * arrive through UpdateView(object, string), which moves the work to the UI thread and picks the
 * tagged method by property name through reflection. An empty name, or OnLoad, runs every tagged
 * method. Presenter must be set before the page loads or is clicked, since those paths read it
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.ComModel;
using GarviMex.UserControls.Style;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.UserControls;

namespace GarviMex.Protocol.FlexRay
{
    public partial class FlexRayIDPage : UserControl, ITriggerSerialView, IStylize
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

        public FlexRayIDPage() : base()
        {
            // Builds the controls, sets the localized label texts and registers the whole control
            // tree with the style manager, before InitView binds the relation list and the button.
            // Presenter is not read here, so it may still be unset.
            InitializeComponent();
            LblIDRelation.Text = LanguageManger.Instance.GetIDMessage("IDXianDingFu");
            LblID.Text = LanguageManger.Instance.GetIDMessage("ID");
            DefaultStyleManager.Instance.RegisterControlRecursion(this);
            InitView();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The label texts are set again at load time, and the full refresh pulls the current
            // Relation and ID from Presenter into the controls.
            base.OnLoad(e);
            LblIDRelation.Text = LanguageManger.Instance.GetIDMessage("IDXianDingFu");
            LblID.Text = LanguageManger.Instance.GetIDMessage("ID");
            UpdateView();
        }

        public void ReLoadSource()
        {
            // Refreshes only the two label texts; the relation list keeps the display strings
            // built in InitIDRelation.
            LblIDRelation.Text = LanguageManger.Instance.GetIDMessage("IDXianDingFu");
            LblID.Text = LanguageManger.Instance.GetIDMessage("ID");
        }

        private void InitView()
        {
            InitIDRelation();
            InitIDData();
        }

        /// <summary>
        /// 更新视图单个属性的枚举
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        public void UpdateView(object presenter, string propertyName)
        {
            // Views are notified for every presenter property change, so this page ignores changes
            // unless the trigger condition is ID or IDHeader; an update missed here is picked up
            // by the full refresh in OnLoad.
            if (Presenter.Condition != ComModel.ProtocolFlexRay.Condition.ID && Presenter.Condition != ComModel.ProtocolFlexRay.Condition.IDHeader)
                return;

            // Notifications may come from another thread; BeginInvoke queues Update on the UI
            // thread and returns without waiting for it.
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

            // A null or empty property name means a full refresh of every tagged method.
            if (String.IsNullOrEmpty(propertyName))
                UpdateView();
            else
            {
                // Finds the first non-public instance method whose UpdatePropertyAttribute names
                // the changed property. For example, "ID" selects UpdateIDData, and a name with no
                // tagged method is ignored.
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
            // Runs every method tagged with UpdatePropertyAttribute, with null arguments and in no
            // guaranteed order, then repaints. Tagged methods must therefore take no parameters.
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

        private void InitIDRelation()
        {
            // The handler is detached while the list is replaced, so any selection change caused
            // by the new DataSource is not written back to Presenter. It is reattached at the end.
            CbxIDRelation.SelectedIndexChanged -= CbxIDRelation_SelectedIndexChanged;
            CbxIDRelation.DataSource = Enum.GetValues<ComModel.ProtocolFlexRay.Realtion>().Select(x =>
            {
                string text = string.Empty;
                // The lookup key joins the declaring type's full name, the enum type name and the
                // member name with dots, i.e. "<declaring type>.Realtion.<member>".
                var resourceKey = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                var str = LanguageManger.Instance.GetIDMessage(resourceKey);
                // The language manager hands back the key itself when it has no translation, so
                // the project resources are tried next and the bare member name is the last
                // fallback. Each item pairs that display text with the enum value.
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
            CbxIDRelation.SelectedIndexChanged += CbxIDRelation_SelectedIndexChanged;
        }

        private void CbxIDRelation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a real change is pushed to Presenter. UpdateIDRelation then finds the combo box
            // already matching and leaves it alone.
            if (Presenter.Relation != (ComModel.ProtocolFlexRay.Realtion)CbxIDRelation.SelectValue)
            {
                Presenter.Relation = (ComModel.ProtocolFlexRay.Realtion)CbxIDRelation.SelectValue;
                UpdateIDRelation();
            }
        }

        private void InitIDData()
        {
            BtnIDData.Click -= BtnIDData_Click;
            BtnIDData.Click += BtnIDData_Click;
        }

        private void BtnIDData_Click(object sender, EventArgs e)
        {
            SetIDData();
        }

        private void SetIDData()
        {
            // The hex keyboard opens on the current ID, bounded by Presenter.MaxID and
            // Presenter.MinID. Its result is stored as ushort before the button caption is
            // refreshed.
            Presenter.ID = (ushort)KeyboardToolkit.ShowHexNumberKeyboard<FlexRayIDPage>(this,
                LanguageManger.Instance.GetIDMessage("SheZhiID"), Presenter.ID, Presenter.MaxID, Presenter.MinID, HexValueType.Twenty);
            UpdateIDData();
        }

        #region 属性更新
        [UpdatePropertyAttribute(nameof(FlexRayTrigSerialPrsnt.Relation))]
        private void UpdateIDRelation()
        {
            // SelectValue is written only when it differs, so a presenter that already agrees does
            // not trigger another selection change.
            if ((ComModel.ProtocolFlexRay.Realtion)CbxIDRelation.SelectValue != Presenter.Relation)
            {
                CbxIDRelation.SelectValue = Presenter.Relation;
            }
        }

        [UpdatePropertyAttribute(nameof(FlexRayTrigSerialPrsnt.ID))]
        private void UpdateIDData()
        {
            // Shows the ID as upper-case hex with at least two digits and an "h" suffix: 5 gives
            // "05h", 0x1A gives "1Ah", 0x123 gives "123h".
            BtnIDData.Text = string.Format("{0}h", Convert.ToString(Presenter.ID, 16).ToUpper().PadLeft(2, '0'));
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
