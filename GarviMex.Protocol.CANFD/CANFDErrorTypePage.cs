/*
 * Shows a labelled drop-down of CAN FD error types for a serial trigger and keeps it in step with
 * a CANFDTrigSerialPrsnt presenter both ways. The list is built from the ErrorType enum with
 * localized names, and a user pick writes the selected position to Presenter.ErrorType. Presenter
 * changes come back through UpdateView/Update, which find UpdateProperty-tagged methods by
 * reflection and run them.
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
    /// 错误类型条件页
    /// </summary>
    public partial class CANFDErrorTypePage : UserControl,ITriggerSerialView, IStylize {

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
        /// <summary>
        /// Presenter is still null here, so the UpdateErrorType call in Init returns early; the
        /// selection is synced later by OnLoad or ReLoadSource.
        /// </summary>
        public CANFDErrorTypePage() {
            InitializeComponent();
            this.Init();
        }
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            LblErrorType.Text = LanguageManger.Instance.GetIDMessage(nameof(Properties.Resources.CuoWuBaoLeiXing));
            UpdateView();
        }
        public void ReLoadSource() {
            // While the list is rebuilt, _initCtrl makes the selection handler ignore changes, so
            // an intermediate selection cannot overwrite the presenter's value.
            this._initCtrl = true;
            InitErrorType();
            this._initCtrl = false;
            UpdateErrorType();
        }
        #region 界面初始化
        private void Init() {
            //风格注册
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Mobius);
            //初始化界面数据
            InitErrorType();
            //初始化错误类型
            UpdateErrorType();
        }
        #region Init
        private void InitErrorType() {
            this.CbxErrorType.SelectedIndexChanged -= new SelectComboBox.EventHandler(CbxErrorType_SelectedIndexChanged);
            // Each item pairs a display text with the boxed enum value; the text key joins the
            // enclosing type's full name, the enum name and the member name with dots.
            CbxErrorType.DataSource = Enum.GetValues<ErrorType>().Select(x => {
                var ErrorTypeText = string.Empty;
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
            this.CbxErrorType.SelectedIndexChanged += new SelectComboBox.EventHandler(CbxErrorType_SelectedIndexChanged);
        }
        #endregion
        #endregion
        #region 界面事件
        #region SelectLimit
        private void CbxErrorType_SelectedIndexChanged(object sender, EventArgs e) {
            if(!_initCtrl) {
                // The position is cast straight to ErrorType, which holds only while the enum
                // values run 0, 1, 2… in Enum.GetValues order; picking the third item stores value
                // 2.
                Presenter.ErrorType = (ErrorType)CbxErrorType.SelectIndex;
            }
        }
        #endregion
        #endregion
        #region 外部绑定数据 页面更新
        [UpdateProperty(nameof(CANFDTrigSerialPrsnt.ErrorType))]
        private void UpdateErrorType() {
            if(Presenter == null) return;
            CbxErrorType.SelectIndex = (int)Presenter.ErrorType;
        }
        public void UpdateView(object prsnt, string propertyName) {
            if(this.InvokeRequired) {
                // BeginInvoke queues the refresh on the UI thread and returns at once, so a worker
                // thread does not wait for the control.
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
            } else this.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic).Where(x => {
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

        #endregion

        #region 关闭释放
        protected override void Dispose(bool disposing) {
            // The page detaches from the presenter on every Dispose call, whether or not disposing
            // is true, so the presenter stops pushing updates to it.
            Presenter?.TryRemoveView(this);
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
