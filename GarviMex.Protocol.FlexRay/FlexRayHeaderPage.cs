/*
 * A WinForms control that shows and edits five header trigger values (cycle, indicator, ID,
 * payload and header CRC) held by a FlexRayTrigSerialPrsnt presenter. Clicking a button opens a
 * hex keypad through ShowHexNumberKeyboard, bounded by the presenter's Min and Max values, and
 * writes the result back to the presenter. Change calls into UpdateView(object, string) are moved
 * onto the UI thread and run the private method whose UpdateProperty name matches the changed
 * property, which rewrites that button's text. On load the labels take text from the language
 * manager, and then every tagged method runs once.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using static GarviMex.ComModel.ProtocolFlexRay;
using GarviMex.Controls.Common.Helper;
using GarviMex.UserControls.Style;
using static GarviMex.Controls.Language.LanguageManger;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Controls.Common.Structs;
using GarviMex.UserControls;

namespace GarviMex.Protocol.FlexRay
{
    public partial class FlexRayHeaderPage : UserControl, ITriggerSerialView, IStylize
    {
        public FlexRayTrigSerialPrsnt Presenter { get; set; }

        /// <summary>
        /// The setter casts, so assigning any presenter that is not a FlexRayTrigSerialPrsnt
        /// through the interface throws InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (FlexRayTrigSerialPrsnt)value; }
        /// <summary>
        /// For code in this class, this replaces the inherited DesignMode with the answer from
        /// DesignTimeHelper.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                bool designMode = false;
                designMode = DesignTimeHelper.InDesignMode(this);
                return designMode;
            }
        }

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;
        [Description("是否风格化")]
        [Browsable(true),
        DefaultValue(typeof(bool)),
        Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        /// <summary>
        /// Set only while a single named update method runs through reflection; Update uses it
        /// together with Created to return early.
        /// </summary>
        private bool isInMethod = false;
        public FlexRayHeaderPage()
        {
            InitializeComponent();
            // Registers this control and its child controls with the shared style manager under
            // the default style.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Default);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Labels are filled before values are shown, so the first paint already has localized
            // captions.
            ReLoadSource();
            UpdateView();
        }
        public void ReLoadSource()
        {
            LblCycleData.Text = Instance.GetIDMessage("XunHuanShuJu");
            // Stays fixed text and is not looked up in the language resources.
            LblIDData.Text = "ID";
            LblIndicatorData.Text = Instance.GetIDMessage("GarviMex.ComModel.ProtocolFlexRay.Condition.Indicator");
            LblPayload.Text = Instance.GetIDMessage("JingHeShu");
            LblHeaderCRC.Text = Instance.GetIDMessage("GarviMex.ComModel.ProtocolFlexRay.FrameError.PkgHeadCRC");
        }
        public void UpdateView(object presenter, string propertyName)
        {
            // Any change that arrives while the presenter's condition is not Header is dropped, so
            // this page only follows header settings.
            if (Presenter.Condition != Condition.Header)
                return;
            if (InvokeRequired)
            {
                // BeginInvoke queues Update on the UI thread and returns without waiting for it.
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }
        public void Update(object presenter, string propertyName)
        {
            // Skips the work only when the handle is not created and a reflected update is already
            // running.
            if (Created == false && isInMethod == true)
                return;

            // A null or empty name means the whole page is refreshed.
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                // Finds the first non-public instance method tagged with this name, for example
                // "ID" runs UpdateIDData; an unknown name matches nothing and does nothing.
                isInMethod = true;
                (from x in GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                 where x.GetCustomAttribute<UpdatePropertyAttribute>() is var d && d != null && d.PropertyName == propertyName
                 select x).FirstOrDefault()?.Invoke(this, null);
                isInMethod = false;
            }
        }
        private void UpdateView()
        {
            // Runs every tagged method, public or not, in the order reflection returns them, then
            // Refresh repaints the control.
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is var d && d != null).ToList().ForEach(x =>
            {
                x?.Invoke(this, null);
            });
            this.Refresh();
        }
        private void BtnCycleData_Click(object sender, EventArgs e)
        {
            SetCycleData();
        }
        private void SetCycleData()
        {
            // The keypad starts at the current value and is limited by the presenter's bounds; its
            // result is narrowed to byte.
            Presenter.CycleData = (byte)this.ShowHexNumberKeyboard(
                Instance.GetIDMessage("SheZhi") + Instance.GetIDMessage("XunHuanShuJu"), Presenter.CycleData, Presenter.MaxCycleData, Presenter.MinCycleData, HexValueType.Byte
                );
        }
        private void BtnIndicatorData_Click(object sender, EventArgs e)
        {
            SetIndicatorData();
        }
        private void SetIndicatorData()
        {
            Presenter.IndicatorData = (ushort)this.ShowHexNumberKeyboard(
                Instance.GetIDMessage("SheZhi") + " " + Instance.GetIDMessage("GarviMex.ComModel.ProtocolFlexRay.Condition.Indicator"), Presenter.IndicatorData, Presenter.MaxIndicatorData, Presenter.MinIndicatorData, HexValueType.Byte
                );
        }
        private void BtnIDData_Click(object sender, EventArgs e)
        {
            SetIDData();
        }
        private void SetIDData()
        {
            // The same pattern as the other setters, but the title uses the literal "ID" in place
            // of a resource lookup.
            Presenter.ID = (ushort)this.ShowHexNumberKeyboard(
                Instance.GetIDMessage("SheZhi") + " " + "ID", Presenter.ID, Presenter.MaxID, Presenter.MinID, HexValueType.Byte
                );
        }
        private void BtnPayloadData_Click(object sender, EventArgs e)
        {
            SetPayloadData();
        }
        private void SetPayloadData()
        {
            Presenter.Payload = (ushort)this.ShowHexNumberKeyboard(
                Instance.GetIDMessage("SheZhi") + " " + Instance.GetIDMessage("JingHeShu"), Presenter.Payload, Presenter.MaxPayload, Presenter.MinPayload, HexValueType.Byte
                );
        }
        private void BtnHeaderCRC_Click(object sender, EventArgs e)
        {
            SetHeaderCRC();
        }
        private void SetHeaderCRC()
        {
            Presenter.HeaderCRC = (ushort)this.ShowHexNumberKeyboard(
                Instance.GetIDMessage("SheZhi") + " " + Instance.GetIDMessage("GarviMex.ComModel.ProtocolFlexRay.FrameError.PkgHeadCRC"), Presenter.HeaderCRC, Presenter.MaxHeaderCRC, Presenter.MinHeaderCRC, HexValueType.Byte
                );
        }
        [UpdateProperty("CycleData")]
        private void UpdateCycleData()
        {
            // X2 pads to at least two hex digits, so 10 shows as "0Ah".
            BtnCycleData.Text = $"{Presenter.CycleData:X2}h";
        }
        [UpdateProperty("IndicatorData")]
        private void UpdateIndicatorData()
        {
            BtnIndicatorData.Text = $"{Presenter.IndicatorData:X2}h";
        }
        [UpdateProperty("ID")]
        private void UpdateIDData()
        {
            // X3 pads to three hex digits, so 5 shows as "005h" and 0x1A3 as "1A3h".
            BtnIDData.Text = $"{Presenter.ID:X3}h";
        }
        [UpdateProperty("Payload")]
        private void UpdatePayloadData()
        {
            BtnPayloadData.Text = $"{Presenter.Payload:X3}h";
        }
        [UpdateProperty("HeaderCRC")]
        private void UpdateHeaderCRC()
        {
            BtnHeaderCRC.Text = $"{Presenter.HeaderCRC:X3}h";
        }
    }
}
