/*
 * Shows a labelled drop-down of every ErrorPacketType value and keeps it in step with a
 * CANTrigSerialPrsnt in both directions. A user choice writes the selected value to
 * Presenter.ErrorPacketType. The presenter pushes changes back through UpdateView, which uses
 * reflection to find the method tagged with the matching UpdateProperty name. Item text comes from
 * the language manager, then the project resources, then the enum name. Presenter must be assigned
 * before the control loads, because OnLoad reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Protocol.CAN;
using GarviMex.Controls.Language;
using GarviMex.Controls.Common.Helper;
using static GarviMex.ComModel.ProtocolCAN;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.CAN
{
    public partial class CANErrorPacketPage : UserControl, ITriggerSerialView, IStylize
    {
        /// <summary>
        /// Stays null until a caller assigns it; the selection handler, OnLoad and
        /// UpdateErrorPacketType all dereference it.
        /// </summary>
        public new CANTrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// Assigning through the interface casts to CANTrigSerialPrsnt, so any other ITriggerPrsnt
        /// type throws InvalidCastException here.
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


        public CANErrorPacketPage()
        {
            // ReloadLang and Init both rebuild the same list; each detaches and reattaches the
            // handler, so it ends up subscribed once.
            InitializeComponent();
            ReloadLang();
            Init();
        }

        private void ReloadLang()
        {
            LblErrorPacketType.Text = LanguageManger.Instance.GetIDMessage("CuoWuBaoLeiXing");
            // Detached while the list is rebound so that an index change raised by rebinding
            // cannot run the handler, which would dereference Presenter while it is still null
            // during construction.
            CbxErrorPacketType.SelectedIndexChanged -= CbxErrorPacketType_SelectedValueChanged;
            CbxErrorPacketType.DataSource = ((ErrorPacketType[])Enum.GetValues(typeof(ErrorPacketType))).Select(x =>
            {
                string text = string.Empty;
                // The lookup key joins the full name of the enum's reflected type, the enum name
                // and the member name; a member V gives "<reflected type>.ErrorPacketType.V".
                string message = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x.ToString()}";
                var temp = LanguageManger.Instance.GetIDMessage(message);
                // GetIDMessage handing back the key unchanged counts as no translation, so the
                // resource file is tried next.
                if (message == temp)
                {
                    text = Protocol.CAN.Properties.Resources.ResourceManager.GetString(message);
                }
                else
                {
                    text = temp;
                }

                // A missing or empty resource string falls back to the member name, so every value
                // gets visible text.
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }

                // Text is the display part and the boxed enum is the value, which the handler
                // unboxes back to ErrorPacketType.
                return new KeyValuePair<string, object>(text, x);
            }).ToList();
            CbxErrorPacketType.SelectedIndexChanged += CbxErrorPacketType_SelectedValueChanged;
        }

        /// <summary>
        /// Entry point for a language switch; it rebuilds label and list but does not itself call
        /// UpdateErrorPacketType.
        /// </summary>
        public void ReLoadSource()
        {
            ReloadLang();
        }

        private void CbxErrorPacketType_SelectedValueChanged(object? sender, EventArgs e)
        {
            this.Presenter.ErrorPacketType = (ErrorPacketType)CbxErrorPacketType.SelectValue;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sets the label again and selects the presenter's current value, which requires
            // Presenter to be assigned by load time.
            LblErrorPacketType.Text = LanguageManger.Instance.GetIDMessage("CuoWuBaoLeiXing");
            UpdateErrorPacketType();
        }

        private void Init()
        {
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Decode);
            InitErrorPacketType();
        }

        private void InitErrorPacketType()
        {
            CbxErrorPacketType.SelectedIndexChanged -= CbxErrorPacketType_SelectedValueChanged;
            CbxErrorPacketType.DataSource = ((ErrorPacketType[])Enum.GetValues(typeof(ErrorPacketType))).Select(x =>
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
            CbxErrorPacketType.SelectedIndexChanged += CbxErrorPacketType_SelectedValueChanged;
        }

        /// <summary>
        /// Update compares this name with the property name the presenter reports, so it must match
        /// the presenter property exactly.
        /// </summary>
        [UpdateProperty(nameof(CANTrigSerialPrsnt.ErrorPacketType))]
        private void UpdateErrorPacketType()
        {
            CbxErrorPacketType.SelectValue = Presenter.ErrorPacketType;
        }

        public void UpdateView(object prsnt, string propertyName)
        {
            // Notifications may arrive off the UI thread; BeginInvoke queues Update there without
            // waiting for it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
                return;
            }

            Update(prsnt, propertyName);
        }

        public void Update(object presenter, string propertyName)
        {
            // Ignored until the control is created; OnLoad performs the first sync instead.
            if (!this.Created) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                return;
            }
            // Searches public and non-public instance methods for the first one whose
            // UpdateProperty name equals propertyName; with no match nothing runs.
            this.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Where(x =>
            {
                var ret = x.GetCustomAttribute<UpdatePropertyAttribute>();
                return ret != null && ret.PropertyName == propertyName;
            }).FirstOrDefault()?.Invoke(this, null);
        }

        private void UpdateView()
        {
            // An empty property name means a full refresh: every tagged method runs in the order
            // GetMethods returns them, then the control repaints.
            this.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x => { x?.Invoke(this, null); });
            this.Refresh();
        }

        /// <summary>
        /// Detaches this view from the presenter first so it is no longer sent updates; skipped
        /// when Presenter is null or not a TrigSerialPrsnt.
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
