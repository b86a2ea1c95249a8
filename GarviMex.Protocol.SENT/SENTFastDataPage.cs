/*
 * Edits the fast-channel part of a SENT trigger through a numeric box for the data length and a
 * button that opens a hex keypad for the data value. User edits are written to the presenter.
 * Presenter changes come back through UpdateView(object, string), which moves the call onto the UI
 * thread and picks a refresh method by property name. The data length is stored as an enum but
 * shown one higher, so the box range 1 to 6 maps to enum values 0 to 5.
 */
using System.ComponentModel;
using static GarviMex.ComModel.ProtocolSENT;
using KeyboardToolkit = GarviMex.Controls.Common.Helper.KeyboardToolkit;
using FontToolkit = GarviMex.Controls.Common.Helper.FontToolkit;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.ComModel;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.Reflection;

namespace GarviMex.Protocol.SENT
{
    public partial class SENTFastDataPage : UserControl, ITriggerSerialView, IStylize
    {
        public SENTTrigSerialPrsnt Presenter { get; set; }

        /// <summary>
        /// The setter casts, so assigning any presenter that is not a SENTTrigSerialPrsnt throws
        /// InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (SENTTrigSerialPrsnt)value; }

        /// <summary>
        /// Answers design-time state through DesignTimeHelper instead of the base component
        /// property.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                bool result = false;
                result = DesignTimeHelper.InDesignMode(this);
                return result;
            }
        }

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.OwnForm;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        public SENTFastDataPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the child controls already exist when the style
            // manager walks them.
            DefaultStyleManager.Instance.RegisterControlRecursion(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Localized captions and event handlers are set up before UpdateView, so the full
            // refresh works on a wired control.
            ReLoadSource();

            InitView();
            UpdateView();

            BtnTrigDataLen.Value = (double)((SENTTrigSerialPrsnt)Presenter).DataLength + 1;
            // The 1 to 6 limits are written after the initial value; until then the box keeps the
            // designer's double.MinValue to double.MaxValue range.
            BtnTrigDataLen.MaxValue = 6;
            BtnTrigDataLen.MinValue = 1;

        }

        public void ReLoadSource()
        {
            LblTrigDataLen.Text = LanguageManger.Instance.GetIDMessage("ChuFaShuJuChangDu", "text");
            LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text");
        }

        void InitView()
        {
            InitDataLen();
            InitFastChannelData();

        }


        void InitDataLen()
        {
            // Removing the handlers before adding them keeps exactly one subscription each if this
            // runs more than once.
            BtnTrigDataLen.EditValueChicked -= BtnTrigDataLen_EditValueChicked;
            BtnTrigDataLen.ValueChanged -= BtnTrigDataLen_ValueChanged;
            BtnTrigDataLen.StringFormatFunc = args => ((byte)args).ToString();
            BtnTrigDataLen.EditValueChicked += BtnTrigDataLen_EditValueChicked;
            BtnTrigDataLen.ValueChanged += BtnTrigDataLen_ValueChanged;
        }

        private void BtnTrigDataLen_EditValueChicked(object sender, double args)
        {
            SetDataLen();
        }
        private void BtnTrigDataLen_ValueChanged(object sender, (double PreValue, double Value) args)
        {
            var value = (byte)args.Value;
            // Comparing against the stored length plus one stops a loop. When UpdateDataLen writes
            // the same number back, nothing changes. Example: the box moves from 3 to 4 while
            // DataLength is 2, so DataLength becomes 3 and the view refreshes.
            if (value != (byte)Presenter.DataLength + 1)
            {
                Presenter.DataLength = (DataLength)(args.Value - 1);
                UpdateDataLen();
            }
        }
        void SetDataLen()
        {
            // The keypad starts at the current shown length and is limited to 6 and 1. Its result
            // minus one is stored as the enum.
            Presenter.DataLength = (DataLength)((int)KeyboardToolkit.ShowNumberKeyboard<SENTFastDataPage>(this, LanguageManger.Instance.GetIDMessage("SheZhiChuFaShuJuChangDu", "text"), "", (uint)((byte)Presenter.DataLength + 1), 6, 1, 2, true) - 1);
            UpdateDataLen();
        }

        public void UpdateView(object presenter, string propertyName)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the update asynchronously, so the caller does not wait for
                // the UI to redraw.
                this.BeginInvoke(new Action<object,string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }

        public void Update(object presenter, string propertyName)
        {

            // Updates that arrive before the window handle exists are dropped; OnLoad does a full
            // refresh later.
            if (!Created)
                return;

            // A null or empty name means refresh everything. Names not listed below are ignored.
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                switch (propertyName)
                {
                    case nameof(Presenter.DataLength):
                        UpdateDataLen();
                        break;
                    case nameof(Presenter.FastChannelData):
                        UpdateFastChannelData();
                        break;
                    case nameof(Presenter.FastChannelMode):
                        UpdateFastChannelMode();
                        break;
                    default:
                        break;
                }
            }
        }

        void UpdateView()
        {
            // Invokes, with no arguments, every method on the runtime type marked with
            // UpdateProperty; the attribute's property name is not used here. The call order
            // follows GetMethods, which is not guaranteed.
            GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x => x?.Invoke(this, null));
            this.Refresh();
        }

        void InitFastChannelData()
        {
            BtnData.Click -= BtnData_Click;
            BtnData.Click += BtnData_Click;
        }

        private void BtnData_Click(object sender, EventArgs e)
        {
            SetData();
        }

        void SetData()
        {
            // The button text is not changed here. It is redrawn only when Update later receives
            // FastChannelData.
            Presenter.FastChannelData = KeyboardToolkit.ShowHexNumberKeyboard<SENTFastDataPage>(this, LanguageManger.Instance.GetIDMessage("SheZhiData", "text"), Presenter.FastChannelData, Presenter.MaxFastChannelData, Presenter.MinFastChannelData,  HexValueType.Base20);
        }

        [UpdateProperty(nameof(Presenter.FastChannelData))]
        void UpdateFastChannelData()
        {
            // Shows uppercase hex left-padded to DataLength+1 digits. Example: value 0x2A with
            // DataLength 3 gives "002Ah".
            BtnData.Text = $"{((SENTTrigSerialPrsnt)Presenter).FastChannelData.ToString("X").ToUpper().PadLeft((int)Presenter.DataLength+1, '0')}h";
        }

        [UpdateProperty(nameof(Presenter.DataLength))]
        void UpdateDataLen()
        {
            // The data text is refreshed too, because its padding width depends on the length.
            BtnTrigDataLen.Value = (double)((SENTTrigSerialPrsnt)Presenter).DataLength + 1;
            UpdateFastChannelData();
        }

        [UpdateProperty(nameof(Presenter.FastChannelMode))]
        void UpdateFastChannelMode()
        {
            // Adress8 restores the designer layout with the length controls visible. Adress4 hides
            // them and moves the data controls into the left column. Any other mode leaves the
            // layout as it is.
            if (Presenter.FastChannelMode == FastChannelMode.Adress8)
            {
                LblTrigDataLen.Location = new System.Drawing.Point(10, 10);
                BtnTrigDataLen.Location = new System.Drawing.Point(10, 38);
                LblData.Location = new System.Drawing.Point(247, 10);
                BtnData.Location = new System.Drawing.Point(247, 38);

                LblTrigDataLen.Visible = true;
                BtnTrigDataLen.Visible = true;

            }
            else if (Presenter.FastChannelMode == FastChannelMode.Adress4)
            {
                LblTrigDataLen.Visible = false;
                BtnTrigDataLen.Visible = false;

                LblData.Location = new System.Drawing.Point(10, 10);
                BtnData.Location = new System.Drawing.Point(10, 38);
            }

            UpdateDataLen();
        }
    }

}
