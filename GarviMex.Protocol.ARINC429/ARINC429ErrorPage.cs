/*
 * Shows the ARINC429 error-type trigger setting as a combo box and keeps it in step with a
 * presenter. The combo box is filled from the ErrorType enum values with localized captions, and a
 * user's selection is written back to the presenter. Presenter changes arrive through UpdateView,
 * which moves to the UI thread and runs the private method tagged with the matching UpdateProperty
 * name, or every tagged method when no name is given.
 */
using static GarviMex.ComModel.ProtocolARINC429;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;
namespace GarviMex.Protocol.ARINC429
{
    public partial class ARINC429ErrorPage : UserControl, ITriggerSerialView, IStylize
    {
        #region 属性
        public ARINC429TrigSerialPrsnt Presenter { get; set; }

        /// <summary>
        /// The setter casts, so assigning a presenter of any other type throws
        /// InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (ARINC429TrigSerialPrsnt)value; }
        protected bool DesignMode
        {
            get
            {
                var result = false;
                result = DesignTimeHelper.InDesignMode(this);
                return result;
            }
        }

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Fill;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        #endregion

        #region  变量
        private bool _ArgToCtrl = false;

        #endregion
        public ARINC429ErrorPage()
        {
            InitializeComponent();
            InitView();
            // Registration runs after InitializeComponent so the recursive walk finds the child
            // controls already created.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlags);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.LblErrorType.Text = LanguageManger.Instance.GetIDMessage("CuoWuLeiXing");
            UpdateView();
        }

        private void InitView()
        {
            InitErrorType();
        }

        public void ReLoadSource()
        {
            this.LblErrorType.Text = LanguageManger.Instance.GetIDMessage("CuoWuLeiXing");
            InitErrorType();
            // UpdateErrorType reads Presenter, so it is skipped until a presenter is attached.
            if (Presenter != null) UpdateErrorType();
        }

        private void InitErrorType()
        {
            // The handler is detached while the list is rebound, so selection changes raised by
            // rebinding are not written to the presenter.
            CbxErrorType.SelectedIndexChanged -= CbxErrorTypeSelectIndexChanged;
            CbxErrorType.DataSource = Enum.GetValues<ErrorType>().Select(x =>
            {
                var txt = string.Empty;
                // The lookup key is the declaring type's full name, the enum's name and the member
                // name, joined by dots.
                var errorText = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                string languageText = LanguageManger.Instance.GetIDMessage(errorText);
                // A result equal to the key is taken as no translation, so the project resource is
                // tried next, then the bare member name.
                if (errorText == languageText)
                {
                    txt = Properties.Resources.ResourceManager.GetString(errorText);
                }
                else
                {
                    txt = languageText;
                }

                if (string.IsNullOrEmpty(txt))
                {
                    txt = x.ToString();
                }
                return new KeyValuePair<string, object>(txt, x);
            }).ToList();

            CbxErrorType.SelectedIndexChanged += CbxErrorTypeSelectIndexChanged;
        }
        private void CbxErrorTypeSelectIndexChanged(object? sender, EventArgs e)
        {
            // The combo index is cast straight to ErrorType, which matches only while the enum's
            // values run 0, 1, 2… in the order Enum.GetValues returns them.
            Presenter.ErrorType = (ErrorType)CbxErrorType.SelectIndex;
        }

        public void UpdateView(object presenter, string propertyName)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the update on the UI thread and returns without waiting for
                // it.
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
                return;
            }

            Update(presenter, propertyName);
        }

        public void Update(object presenter, string propertyName)
        {
            // Updates before the handle exists are dropped; OnLoad later calls UpdateView to
            // refresh everything.
            if (!Created) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                return;
            }
            // Only non-public instance methods are searched, and an unmatched property name does
            // nothing.
            this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => { var attr = x.GetCustomAttribute<UpdatePropertyAttribute>(); return attr != null && attr.PropertyName == propertyName; }).FirstOrDefault()?.Invoke(this, null);


        }

        private void UpdateView()
        {
            // Tagged methods are invoked with no arguments, so each must be parameterless.
            this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x =>
            {
                x?.Invoke(this, null);
            });
            Refresh();
        }

        [UpdateProperty("ErrorType")]
        private void UpdateErrorType()
        {
            // Mirrors the handler's cast: the enum's integer value is used as the list index.
            CbxErrorType.SelectIndex = (int)Presenter.ErrorType;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The presenter is asked to drop this view before the control's resources are
            // released.
            Presenter?.TryRemoveView(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
