/*
 * Shows a labelled drop-down of FrameType values bound both ways to a CANTrigSerialPrsnt. Picking
 * an item sets Presenter.FrameType, and presenter notifications come back through UpdateView,
 * which runs the UpdateProperty-tagged method for the named property. Item text is resolved from
 * the language manager, then the project resources, then the enum name. The constructor fills the
 * list and registers the control for Decode styling. OnLoad then selects the presenter's current
 * frame type, so Presenter must be set before loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Controls.Common;
using GarviMex.Controls.Language;
using GarviMex.Controls.Common.Helper;
using static GarviMex.ComModel.ProtocolCAN;
using GarviMex.UserControls.Style;
using GarviMex.Controls.LanguageDefinition;

namespace GarviMex.Protocol.CAN
{
    [ToolboxItem(false)]
    public partial class CANFrameTypePage : UserControl, ITriggerSerialView, IStylize
    {
        /// <summary>
        /// Null until assigned; the selection handler, OnLoad and UpdateFrameType all read it.
        /// </summary>
        public new CANTrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// The interface setter casts to CANTrigSerialPrsnt, so a presenter of another type throws
        /// InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (CANTrigSerialPrsnt)value; }

        protected bool DesignMode
        {
            get
            {
                bool ret = false;
                ret = DesignTimeHelper.InDesignMode(this);
                return ret;
            }
        }

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Decode;
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        public CANFrameTypePage()
        {
            InitializeComponent();
            ReloadLang();
            InitView();
            // Styling is registered after the list is filled, recursing through the label and
            // combo box.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Decode);
        }

        private void ReloadLang()
        {
            LblFrameType.Text = LanguageManger.Instance.GetIDMessage("ZhengLeiXing");

            // Unhooked during rebinding so that an index change caused by the new DataSource does
            // not write to Presenter, which is still null in the constructor.
            CbxFrameType.SelectedIndexChanged -= CbxFrameType_SelectedValueChanged;
            CbxFrameType.DataSource = ((FrameType[])Enum.GetValues<FrameType>()).Select(x =>
            {
                var text = string.Empty;
                // Key format is reflected type full name, enum name and member name, e.g. member F
                // becomes "<reflected type>.FrameType.F".
                var message = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x.ToString()}";
                var temp = LanguageManger.Instance.GetIDMessage(message);
                // An unchanged key back from GetIDMessage means no translation exists, so the
                // resource file is consulted.
                if (message == temp)
                {
                    text = Protocol.CAN.Properties.Resources.ResourceManager.GetString(message);
                }
                else
                {
                    text = temp;
                }

                // Resource text that is null or empty falls back to the member name.
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }

                // The boxed enum is stored as the item value so the handler can unbox it straight
                // to FrameType.
                return new KeyValuePair<string, object>(text, x);
            }).ToList();
            CbxFrameType.SelectedIndexChanged += CbxFrameType_SelectedValueChanged;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Label text is refreshed on load, then the combo selects Presenter.FrameType.
            LblFrameType.Text = LanguageManger.Instance.GetIDMessage("ZhengLeiXing");
            UpdateFrameType();
        }

        public void ReLoadSource()
        {
            ReloadLang();
        }

        public void UpdateView(object prsnt, string propertyName)
        {
            // Queues the update onto the UI thread with BeginInvoke when called from another
            // thread, without waiting for it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
                return;
            }

            Update(prsnt, propertyName);
        }

        public void Update(object presenter, string propertyName)
        {
            // Updates are dropped until the control is created; OnLoad covers the initial state.
            if (!this.Created) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                return;
            }
            // Only non-public instance methods are searched here, so a tagged method must stay
            // non-public to be reached by property name.
            this.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(x =>
            {
                var ret = x.GetCustomAttribute<UpdatePropertyAttribute>();
                return ret != null && ret.PropertyName == propertyName;
            }).FirstOrDefault()?.Invoke(this, null);
        }

        private void UpdateView()
        {
            // A full refresh also includes public methods, invokes every tagged one and then
            // repaints.
            this.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x => { x?.Invoke(this, null); });
            this.Refresh();
        }

        private void InitView()
        {
            // Frame type is the only setting this page builds.
            InitFrameType();
        }

        private void InitFrameType()
        {
            CbxFrameType.SelectedIndexChanged -= CbxFrameType_SelectedValueChanged;
            CbxFrameType.DataSource = ((FrameType[])Enum.GetValues<FrameType>()).Select(x =>
            {
                string text = string.Empty;
                string message = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x.ToString()}";
                var temp = LanguageManger.Instance.GetIDMessage(message);
                if (message == temp)
                {
                    text = Protocol.CAN.Properties.Resources.ResourceManager.GetString(message);
                }
                else
                {
                    text = temp;
                }

                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                return new KeyValuePair<string, object>(text, x);
            }).ToList();
            CbxFrameType.SelectedIndexChanged += CbxFrameType_SelectedValueChanged;
        }

        private void CbxFrameType_SelectedValueChanged(object? sender, EventArgs e)
        {
            // Unboxes the selected item value back to FrameType and hands it to the presenter.
            this.Presenter.FrameType = (FrameType)CbxFrameType.SelectValue;
        }

        /// <summary>
        /// The name must equal what the presenter reports for its FrameType property change.
        /// </summary>
        [UpdateProperty(nameof(CANTrigSerialPrsnt.FrameType))]
        private void UpdateFrameType()
        {
            CbxFrameType.SelectValue = Presenter.FrameType;
        }

        /// <summary>
        /// Removes this view from a TrigSerialPrsnt presenter before disposing components; nothing
        /// happens when Presenter is null or of another type.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            (Presenter as TrigSerialPrsnt)?.TryRemoveView(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
