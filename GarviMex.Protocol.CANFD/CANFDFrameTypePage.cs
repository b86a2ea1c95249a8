/*
 * Shows a labelled drop-down of CAN FD frame types for a serial trigger and keeps it matched with
 * FrameType on a CANFDTrigSerialPrsnt. The list is built from the FrameType enum with localized
 * names, and each item carries its enum value, so selection moves by value rather than by
 * position. User picks write that value to the presenter, and presenter changes return through
 * UpdateView/Update, which run UpdateProperty-tagged methods found by reflection. Rebuilds run
 * with _initCtrl set and the change handler detached so they do not write back.
 */
using static GarviMex.ComModel.ProtocolCANFD;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.LanguageDefinition;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarviMex.UserControls.Style;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Controls.Language;
using GarviMex.UserControls;

namespace GarviMex.Protocol.CANFD {
    /// <summary>
    /// 帧类型条件页
    /// </summary>
    [ToolboxItem(false)]
    public partial class CANFDFrameTypePage : UserControl, ITriggerSerialView, IStylize {

        public CANFDTrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// Setting through the interface casts to CANFDTrigSerialPrsnt, so a non-null presenter of
        /// another type throws InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (CANFDTrigSerialPrsnt)value; }

        #region 初始化页面信息
        /// <summary>
        /// 初始化标识
        /// </summary>
        bool _initCtrl = false;
        //设计器模式
        protected bool DesignMode {
            get {
                bool result = false;
                result = DesignTimeHelper.InDesignMode(this);
                return result;
            }
        }

        #region 风格化接口属性
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Mobius;

        /// <summary>
        /// 是否开启风格化
        /// </summary>
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        #endregion
        #endregion
        public CANFDFrameTypePage() {
            InitializeComponent();
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Mobius);
            // Presenter is unset during construction, so UpdataFrameType inside InitView returns
            // early and the selection waits for OnLoad or ReLoadSource.
            this.InitView();
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            LblFrameType.Text = LanguageManger.Instance.GetIDMessage(nameof(Properties.Resources.ZhengLeiXing));
            UpdateView();
        }
        public void ReLoadSource() {
            this._initCtrl = true;
            InitFrameType();
            this._initCtrl = false;
            UpdataFrameType();
        }
        public void UpdateView(object prsnt, string propertyName) {
            if(this.InvokeRequired) {
                // BeginInvoke queues the refresh on the UI thread and returns at once, without
                // waiting for it to run.
                this.BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
            } else {
                Update(prsnt, propertyName);
            }
        }
        /// <summary>
        /// 局部刷新
        /// </summary>
        /// <param name="propertyName"></param>
        public void Update(object presenter, string propertyName) {
            // Before the handle exists nothing is refreshed; OnLoad's full UpdateView covers that
            // state later.
            if(!this.Created) return;
            if(string.IsNullOrEmpty(propertyName)) {
                this.UpdateView();
            } else this.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Where(x => {
                var attr = x.GetCustomAttribute<UpdatePropertyAttribute>();
                return attr != null && attr.PropertyName == propertyName;
            })?.FirstOrDefault()?.Invoke(this, null);
        }
        private void UpdateView() {
            this.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x => {
                x?.Invoke(this, null);
            });
            this.Refresh();
        }
        private void InitView() {
            // _initCtrl keeps the change handler from pushing the rebuilt list's interim selection
            // into the presenter.
            this._initCtrl = true;
            InitFrameType();
            this._initCtrl = false;
            UpdataFrameType();
        }
        #region AcquCond
        #region Init
        private void InitFrameType() {
            this.CbxFrameType.SelectedIndexChanged -= new SelectComboBox.EventHandler(CbxFrameType_SelectedValueChanged);
            // The old list is cleared and replaced as a whole while the handler is detached, so
            // neither step reaches the presenter.
            this.CbxFrameType.DataSource = null;
            CbxFrameType.DataSource = (Enum.GetValues<FrameType>()).Select(x => {
                var ErrorTypeText = string.Empty;
                // The text key joins the enclosing type's full name, the enum name and the member
                // name with dots.
                var message = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                var text = LanguageManger.Instance.GetIDMessage(message);
                // GetIDMessage returning the key unchanged counts as not found, so the text falls
                // back to the project resources and then, if null or empty, to the member name.
                if(message == text) {
                    ErrorTypeText = Properties.Resources.ResourceManager.GetString(message);
                } else {
                    ErrorTypeText = text;
                }
                if(string.IsNullOrEmpty(ErrorTypeText)) { ErrorTypeText = x.ToString(); }
                return new KeyValuePair<string, object>(ErrorTypeText, x);
            }).ToList();
            this.CbxFrameType.SelectedIndexChanged += new SelectComboBox.EventHandler(CbxFrameType_SelectedValueChanged);
        }
        #endregion
        #endregion
        #region 界面事件
        #region FrameType
        private void CbxFrameType_SelectedValueChanged(object sender, EventArgs e) {
            if(!_initCtrl) {
                // SelectValue holds the chosen item's boxed FrameType, so this mapping works
                // whatever numbers the enum uses.
                Presenter.FrameType = (FrameType)CbxFrameType.SelectValue;
            }
        }
        #endregion
        #endregion
        #region 外部绑定数据 界面更新
        /// <summary>
        /// nameof(Presenter.FrameType) yields "FrameType", the name Update matches against.
        /// </summary>
        [UpdateProperty(nameof(Presenter.FrameType))]
        private void UpdataFrameType() {
            if(Presenter == null) return;
            // Scans the pairs for the presenter's value; if none matches, the current selection
            // stays as it is.
            foreach(KeyValuePair<string, object> item in CbxFrameType.DataSource) {
                if((FrameType)item.Value == Presenter.FrameType) {
                    CbxFrameType.SelectValue = item.Value;
                    break;
                }
            }
        }
        #endregion

        #region 关闭释放
        protected override void Dispose(bool disposing) {
            // The page detaches from the presenter on every Dispose call, whether or not disposing
            // is true.
            Presenter?.TryRemoveView(this);
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
