/*
 * Lets the user pick a SENT slow-message condition and, when that condition has value 0, an
 * enhanced message type, and writes each pick to the presenter. Both radio groups are filled from
 * enum values with localized text when the control is constructed and again on load. Each
 * selection change passes the chosen item's Tag back to the presenter. The presenter calls
 * UpdateView with a property name; the call is moved to the UI thread and routed by reflection to
 * the non-public method whose UpdateProperty attribute names that property, or to all such methods
 * when the name is empty.
 */
using static GarviMex.ComModel.ProtocolSENT;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarviMex.Protocol.SENT
{
    public partial class SENTSlowMessageConditionPage : UserControl, ITriggerSerialView
    {
        /// <summary>
        /// 触发类型
        /// </summary>
        public GarviMex.Core.Decode.SENTTrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// The setter casts to SENTTrigSerialPrsnt, so assigning any other ITriggerPrsnt
        /// implementation throws InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (SENTTrigSerialPrsnt)value; }

        /// <summary>
        /// Hides the inherited DesignMode and asks DesignTimeHelper instead; Init reads it to skip
        /// the enum and language lookups in the designer.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                return DesignTimeHelper.InDesignMode(this);
            }
        }
        /// <summary>
        /// 参数赋值给控件
        /// </summary>
        bool _ArgToCtrl = false;

        #region 样式
        /// <summary>
        /// 样式用到的控件
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Color;
        /// <summary>
        /// 是否风格化
        /// </summary>
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "True")]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        #endregion

        /// <summary>
        /// Init runs here and again in OnLoad. Each run detaches the IndexChanged handler before
        /// replacing ButtonItems and reattaches it afterwards, so a handler is never attached
        /// twice.
        /// </summary>
        public SENTSlowMessageConditionPage()
        {
            InitializeComponent();

            // 注册风格化控件
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Color);
            // 初始化控件
            Init();
        }

        /// <summary>
        /// The order matters: labels get their text, the groups are rebuilt, then UpdateView
        /// selects the buttons that match the presenter's current values.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 加载资源
            ReLoadSource();
            // 初始化
            Init();
            // 更新界面
            UpdateView();
        }

        public void ReLoadSource()
        {
            LblSlowMessageCondition.Text = LanguageManger.Instance.GetIDMessage("XiaoXiLeiXing", "text");
            LblSlowEnhancedMessageType.Text = LanguageManger.Instance.GetIDMessage("ZengQiangLeiXing", "text");
        }
        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            if (!this.DesignMode)
            {
                InitSlowdMessageCondition();
                InitSlowEnhancedMessageType();
            }
        }
        /// <summary>
        /// 更新界面
        /// </summary>
        public void UpdateView(object presenter, string propertyName)
        {
            // Calls from other threads are queued with BeginInvoke, so the caller does not wait
            // for the view to change.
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
            // Does nothing before the window handle exists; the initial state is applied by the
            // direct UpdateView call in OnLoad, which does not pass through this check.
            if (!Created) return;

            // With a name, only the first matching method runs; for example,
            // "SlowMessageCondition" runs UpdateSlowMessageCondition, and an unknown name runs
            // nothing.
            if (string.IsNullOrEmpty(propertyName))
            {
                // 调用UpdateView方法
                UpdateView();
            }
            // 调用属性对应的方法
            else GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                 .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute attribute && attribute.PropertyName == propertyName)
                 .FirstOrDefault()?.Invoke(this, null);
        }
        /// <summary>
        /// 更新界面
        /// </summary>
        void UpdateView()
        {
            // Runs every attributed method in the order reflection returns them, then repaints.
            // Each method reads Presenter, so Presenter must be set before this runs.
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
                .ToList()
                .ForEach(x => x?.Invoke(this, null));

            this.Refresh();

        }

  

        void InitSlowdMessageCondition()
        {

            RbgSlowMessageCondition.IndexChanged -= RbgSlowdMessageCondition_IndexChanged;
            RbgSlowMessageCondition.ButtonItems = Enum.GetValues<SlowMessageCondition>()
                 .Select(x =>
                 {
                     string text = string.Empty;
                     // The key is the outer type's full name for a nested enum, or the namespace
                     // otherwise, followed by the enum type name and the member name.
                     var key = (x.GetType().ReflectedType?.FullName ?? x.GetType().Namespace) + '.' + x.GetType().Name + '.' + x.ToString();
                     string resourceString = LanguageManger.Instance.GetIDMessage(key, "text");
                     // If GetIDMessage returns the key unchanged, the text is taken from the
                     // project resources instead. If that is also empty, the enum member name is
                     // used.
                     if (key == resourceString)
                         text = Properties.Resources.ResourceManager.GetString(key);
                     else text = resourceString;

                     if (string.IsNullOrEmpty(text))
                         text = x.ToString();
                     // The Tag holds the enum value, which the IndexChanged handler casts back.
                     return new RadioButtonItem()
                     {
                         Text = text,
                         Tag = x
                     };
                 })
                 .ToArray();
            RbgSlowMessageCondition.IndexChanged += RbgSlowdMessageCondition_IndexChanged;
        }
        /// <summary>
        /// Builds its items the same way as InitSlowdMessageCondition, using
        /// SlowEnhancedMessageType.
        /// </summary>
        void InitSlowEnhancedMessageType()
        {

            RbgSlowEnhancedMessageType.IndexChanged -= RbgSlowEnhancedMessageType_IndexChanged;
            RbgSlowEnhancedMessageType.ButtonItems = Enum.GetValues<SlowEnhancedMessageType>()
                 .Select(x =>
                 {
                     string text = string.Empty;
                     var key = (x.GetType().ReflectedType?.FullName ?? x.GetType().Namespace) + '.' + x.GetType().Name + '.' + x.ToString();
                     string resourceString = LanguageManger.Instance.GetIDMessage(key, "text");
                     if (key == resourceString)
                         text = Properties.Resources.ResourceManager.GetString(key);
                     else text = resourceString;

                     if (string.IsNullOrEmpty(text))
                         text = x.ToString();
                     return new RadioButtonItem()
                     {
                         Text = text,
                         Tag = x
                     };
                 })
                 .ToArray();
            RbgSlowEnhancedMessageType.IndexChanged += RbgSlowEnhancedMessageType_IndexChanged;

        }

        /// <summary>
        /// Skipped while _ArgToCtrl is true; otherwise the chosen item's Tag goes straight to the
        /// presenter.
        /// </summary>
        private void RbgSlowdMessageCondition_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
                Presenter.SlowMessageCondition = (SlowMessageCondition)RbgSlowMessageCondition.ButtonItems[RbgSlowMessageCondition.ChoosedButtonIndex].Tag;
        }
        private void RbgSlowEnhancedMessageType_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
                Presenter.SlowEnhancedMessageType = (SlowEnhancedMessageType)RbgSlowEnhancedMessageType.ButtonItems[RbgSlowEnhancedMessageType.ChoosedButtonIndex].Tag;

        }
        [UpdateProperty(nameof(SENTTrigSerialPrsnt.SlowMessageCondition))]
        void UpdateSlowMessageCondition()
        {
            // The button index is compared with the enum's integer value. Button N must therefore
            // hold enum value N, which holds when the values run 0, 1, 2 and so on, since
            // GetValues returns them sorted by value.
            if (RbgSlowMessageCondition.ChoosedButtonIndex != (int)Presenter.SlowMessageCondition)
            {
                RbgSlowMessageCondition.ChoosedButtonIndex = (int)Presenter.SlowMessageCondition;
            }
            // The enhanced-type label and group are shown only while the condition's value is 0.
            LblSlowEnhancedMessageType.Visible = RbgSlowEnhancedMessageType.Visible = Presenter.SlowMessageCondition == 0;
        }
        [UpdateProperty(nameof(SENTTrigSerialPrsnt.SlowEnhancedMessageType))]
        void UpdateSlowEnhancedMessageType()
        {
            if (RbgSlowEnhancedMessageType.ChoosedButtonIndex != (int)Presenter.SlowEnhancedMessageType)
            {
                RbgSlowEnhancedMessageType.ChoosedButtonIndex = (int)Presenter.SlowEnhancedMessageType;
            }
        }
    }
}
