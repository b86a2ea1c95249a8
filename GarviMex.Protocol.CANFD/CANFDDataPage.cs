/*
 * A CAN FD trigger page that edits data bytes, byte count and offset through a presenter. Each
 * button click opens an on-screen keyboard and writes the result into a presenter property. The
 * presenter then calls UpdateView with that property's name. Update runs the private method tagged
 * with a matching UpdatePropertyAttribute to refresh the button text. Presenter must be assigned
 * before the control loads or any button is clicked, because these paths read it directly.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;
using GarviMex.ComModel;
using System.Reflection;

namespace GarviMex.Protocol.CANFD
{
    [ToolboxItem(false)]
    public partial class CANFDDataPage : UserControl, ITriggerSerialView
    {
        public CANFDTrigSerialPrsnt Presenter { get; set; }

        /// <summary>
        /// The interface setter casts to CANFDTrigSerialPrsnt, so assigning any other presenter
        /// type throws InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter =(CANFDTrigSerialPrsnt) value; }

        protected bool DesignMode => DesignTimeHelper.InDesignMode(this);

        private bool _ArgToCtrl = false;
        private bool _ReLoadSource = false;

        [Browsable(false)]
        public StyleFlag StyleFlags { set; get; } = StyleFlag.Default;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        public CANFDDataPage()
        {
            InitializeComponent();
            InitView();
            // Runs after InitializeComponent so the recursive style registration reaches every
            // child control.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Default);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJuHex", "text");
            LblByteCount.Text = LanguageManger.Instance.GetIDMessage("ShuJuZiJieShu", "text");
            LbOffsetEnable.Text = LanguageManger.Instance.GetIDMessage("PianYiLiangShiNeng", "text");
            LbOffset.Text = LanguageManger.Instance.GetIDMessage("PianYiLiang", "text");
            // Runs every tagged update method once, because Update ignores calls made before the
            // control was created.
            UpdateView();
        }

        public void ReLoadSource()
        {
            LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJuHex", "text");
            LblByteCount.Text = LanguageManger.Instance.GetIDMessage("ShuJuZiJieShu", "text");
        }

        private void InitView()
        {
            InitData();
            InitByteCount();
        }

        private void InitBtnOffset()
        {
            BtnOffset.Click -= BtnOffset_Click;
            BtnOffset.Click += BtnOffset_Click;
        }

        private void BtnOffset_Click(object sender, EventArgs e)
        {
            Presenter.DataOffset = (int)KeyboardToolkit.ShowHexNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiPianYiLiang", "text"),
              Presenter.DataOffset, Presenter.MaxDataOffset, Presenter.MinDataOffset);
        }

        public void UpdateView(object prsnt, string propertyName)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the update on the UI thread without blocking the caller; a
                // later update for the same property may arrive before this one runs.
                BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
            }
            else
            {
                Update(prsnt, propertyName);
            }
        }

        public void Update(object presenter, string propertyName)
        {
            // Notifications that arrive before the window handle exists are dropped; the full
            // refresh in OnLoad covers them.
            if (Created == false)
                return;

            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                // Only non-public instance methods are searched, and the first one whose attribute
                // matches wins; an unknown property name finds nothing and changes nothing.
                MethodBase mi1 = this.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                   .Where(x =>
                   {
                       var customAttribute = x.GetCustomAttribute<UpdatePropertyAttribute>();
                       return customAttribute != null && customAttribute.PropertyName == propertyName;
                   }).FirstOrDefault();

                mi1?.Invoke(this, null);
            }
        }

        private void UpdateView()
        {
            // Unlike Update, this also searches public methods, then repaints once after all
            // updates have run.
            this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(
                    x =>
                    {
                        x?.Invoke(this, null);
                    });
            Refresh();
        }

        #region DATA
        private void InitData()
        {
            BtnData.Click += BtnData_Click;
        }

        private void BtnData_Click(object sender, EventArgs e)
        {
            // The keyboard works in long, so Data and its limits are cast from ulong and back.
            Presenter.Data = (ulong)KeyboardToolkit.ShowHexNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiShuJu", "text"),
                (long)Presenter.Data, (long)Presenter.MaxData, (long)Presenter.MinData);
        }
        #endregion

        #region ByteCount
        private void InitByteCount()
        {
            BtnByteCount.Click += BtnByteCount_Click;
        }

        private void BtnByteCount_Click(object sender, EventArgs e)
        {
            // The final arguments are passed through unchanged to ShowNumberKeyboard.
            Presenter.ByteCount = (int)KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiShuJuZiJieShu", "text"),
                "", Presenter.ByteCount, Presenter.MaxByteCount, Presenter.MinByteCount, 0, true);
            // ByteCount is stored first, so BitHelper receives the new count when it re-derives
            // Data from the old value.
            Presenter.Data = BitHelper.GetRealDataFromByteCount(Presenter.Data, Presenter.ByteCount);
        }

        [UpdateProperty("ByteCount")]
        private void UpdataByteCount()
        {
            BtnByteCount.Text = Convert.ToString(Presenter.ByteCount);
            // Data is shown as hex padded to two digits per byte: Data 0x1A2B with ByteCount 3
            // gives "0x001A2B". A longer value is never cut, because PadLeft only adds characters.
            BtnData.Text = "0x" + Presenter.Data.ToString("X").ToUpper().PadLeft(2 * Presenter.ByteCount, '0');
        }

        [UpdateProperty("Data")]
        private void UpdataData()
        {
            // Uses the same formatting as UpdataByteCount, so the text matches whichever property
            // changed last.
            BtnData.Text = "0x" + Presenter.Data.ToString("X").ToUpper().PadLeft(2 * Presenter.ByteCount, '0');
        }

        [UpdateProperty("DataOffsetEnabled")]
        private void UpdataDataOffsetEnabled()
        {
            if (Presenter.DataOffsetEnabled != ChkOffsetEnable.Checked)
            {
                _ArgToCtrl = true;
                _ArgToCtrl = false;
            }
        }

        [UpdateProperty("DataOffset")]
        private void UpdataDataOffset()
        {
            // Pads to at least two hex digits: offset 5 shows "0x05", while 0x1F3 stays "0x1F3".
            BtnOffset.Text ="0x"+ Convert.ToString(Presenter.DataOffset, 16).ToUpper().PadLeft(2, '0');
        }

        private void ChkOffsetEnable_CheckedChangedEvent(object sender, EventArgs e)
        {
            if (_ArgToCtrl == false)
            {
            }
        }

        #endregion
           
    }
}
