/*
 * Shows the presenter's FastChannelCRC value on a button and lets the user edit it. A click opens
 * a hex keypad bounded by the presenter's minimum and maximum, writes the result back to the
 * presenter, and redraws the button text. Presenter notifications arrive through UpdateView, which
 * moves them onto the UI thread. Update then uses reflection to run the parameterless methods
 * tagged with UpdateProperty. Presenter must be assigned before the control loads or is clicked.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarviMex.Protocol.SENT
{
    public class SENTFastCRCPage : UserControl, ITriggerSerialView, IStylize
    {
        private GarviMexIconButton BtnCRCData;
        private GarviMexLabel LblCRC;
        private IContainer components = null;

        public SENTTrigSerialPrsnt Presenter { get; set; }

        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
        {
            // The setter's cast throws InvalidCastException if the presenter is not a
            // SENTTrigSerialPrsnt.
            get => Presenter; set => Presenter = (SENTTrigSerialPrsnt)value;
        }

        protected new bool DesignMode
        {
            get { return DesignTimeHelper.InDesignMode(this); }
        }

        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.SolidColor;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        public SENTFastCRCPage()
        {
            InitializeComponent();
            // This text lasts only until OnLoad, where ReLoadSource replaces it with the CRC
            // message.
            this.LblCRC.Text = LanguageManger.Instance.GetIDMessage("ZhuangTai");
            DefaultStyleManager.Instance.RegisterControlRecursion(this);
            InitView();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs every tagged update method once the control exists, because Update ignores
            // notifications that arrive earlier.
            ReLoadSource();
            UpdateView();
        }

        public void ReLoadSource()
        {
            this.LblCRC.Text = LanguageManger.Instance.GetIDMessage("CRC");
        }

        private void InitView()
        {
            InitStateData();
        }

        public void UpdateView(object presenter, string propertyName)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call without waiting, so the caller's thread continues
                // before the view changes.
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }

        public void Update(object presenter, string propertyName)
        {
            // Notifications that arrive before the handle exists are dropped; OnLoad's full
            // refresh covers them.
            if (!this.Created)
                return;

            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                // Only non-public instance methods are searched, and only the first one whose tag
                // matches is run; a name with no match does nothing.
                var m = GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                   .Where(x =>
                   {
                       var u = x.GetCustomAttribute<UpdatePropertyAttribute>();
                       if (u == null)
                           return false;
                       return u.PropertyName == propertyName;
                   })
                   .FirstOrDefault();
                m?.Invoke(this, null);
            }
        }

        private void UpdateView()
        {
            // Each tagged method is invoked with no arguments, so tagged methods must take none.
            GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
              .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
              .ToList().ForEach(x =>
              {
                  x?.Invoke(this, null);
              });
            Refresh();
        }

        private void InitStateData()
        {
            // Removing the handler first keeps it attached only once if this runs again.
            this.BtnCRCData.Click -= BtnStateData_Click;
            this.BtnCRCData.Click += BtnStateData_Click;
        }

        private void BtnStateData_Click(object sender, EventArgs e)
        {
            SetFastCRCData();
        }

        private void SetFastCRCData()
        {
            // The keypad starts from the current CRC and is limited by the presenter's minimum and
            // maximum; its result is cast to int.
            Presenter.FastChannelCRC = (int)KeyboardToolkit.ShowHexNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiCRC"), Presenter.FastChannelCRC, Presenter.MaxFastChannelCRC, Presenter.MinFastChannelCRC, HexValueType.FourDigits);
            UpdateFastChannelCRCData();
        }

        [UpdateProperty(nameof(Presenter.FastChannelCRC))]
        private void UpdateFastChannelCRCData()
        {
            // For example, 26 becomes "1a", then "1A", and is shown as "1Ah".
            BtnCRCData.Text = Convert.ToString(Presenter.FastChannelCRC, 16).ToUpper().PadLeft(1, '0') + "h";
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout places the label at the top and the button below it, both 180 pixels
        /// wide.
        /// </summary>
        private void InitializeComponent()
        {
            DefaultHighlightPrompt defaultHighlightPrompt1 = new DefaultHighlightPrompt();
            this.BtnCRCData = new GarviMexIconButton();
            this.LblCRC = new GarviMexLabel();
            this.SuspendLayout();
            // 
            // BtnCRCData
            // 
            this.BtnCRCData.Adjustable = false;
            this.BtnCRCData.BackColor = Color.Transparent;
            this.BtnCRCData.BorderColor = Color.Black;
            this.BtnCRCData.BorderThickness = 1;
            this.BtnCRCData.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            this.BtnCRCData.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            this.BtnCRCData.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            this.BtnCRCData.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            this.BtnCRCData.CornerRadius = 0;
            this.BtnCRCData.DaskArray = null;
            this.BtnCRCData.DoubleClickEnable = true;
            this.BtnCRCData.DropKey = Keys.Space;
            this.BtnCRCData.FineEnable = false;
            this.BtnCRCData.FocusedBorderColor = Color.DeepSkyBlue;
            this.BtnCRCData.ForeColor = SystemColors.ActiveCaptionText;
            this.BtnCRCData.Height = 36;
            this.BtnCRCData.Icon = null;
            this.BtnCRCData.IconOffset = 10;
            this.BtnCRCData.IconSize = new Size(24, 24);
            this.BtnCRCData.IndicatorColor = Color.FromArgb(40, 71, 193);
            this.BtnCRCData.IsChoosed = false;
            this.BtnCRCData.IsIndicatorShow = false;
            this.BtnCRCData.LanguagePattern = default(LanguagePattern);
            this.BtnCRCData.Location = new Point(10, 38);
            this.BtnCRCData.Margin = new Padding(2, 3, 2, 3);
            this.BtnCRCData.MouseinBackColor = Color.Transparent;
            this.BtnCRCData.MouseinBorderColor = Color.Blue;
            this.BtnCRCData.MouseInBorderThickness = 1;
            this.BtnCRCData.MouseinForeColor = Color.Blue;
            this.BtnCRCData.MouseinSvgForeColor = Color.Blue;
            this.BtnCRCData.Name = "BtnCRCData";
            this.BtnCRCData.PressedBackColor = Color.Gray;
            this.BtnCRCData.PressedBorderColor = Color.Blue;
            this.BtnCRCData.PressedBorderThickness = 1;
            this.BtnCRCData.PressedForeColor = Color.Blue;
            this.BtnCRCData.PressedSvgForeColor = Color.Blue;
            this.BtnCRCData.Size = new Size(180, 36);
            this.BtnCRCData.StyleFlags = StyleFlag.SolidColor;
            this.BtnCRCData.StylizeFlag = true;
            this.BtnCRCData.SVGForeColor = Color.Black;
            this.BtnCRCData.SVGPath = "";
            this.BtnCRCData.TabIndex = 20;
            this.BtnCRCData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblCRC
            // 
            this.LblCRC.BackColor = Color.Empty;
            this.LblCRC.BorderColor = Color.Black;
            this.LblCRC.BorderThickness = 0;
            this.LblCRC.CornerRadius = 0;
            this.LblCRC.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.LblCRC.HighlightPrompt = defaultHighlightPrompt1;
            this.LblCRC.IsOmittext = true;
            this.LblCRC.LanguagePattern = default(LanguagePattern);
            this.LblCRC.Location = new Point(10, 10);
            this.LblCRC.Margin = new Padding(2, 3, 2, 3);
            this.LblCRC.MultyLineFlag = false;
            this.LblCRC.Name = "LblCRC";
            this.LblCRC.Size = new Size(180, 26);
            this.LblCRC.StyleFlags = StyleFlag.SolidColor;
            this.LblCRC.StylizeFlag = true;
            this.LblCRC.TabIndex = 19;
            this.LblCRC.TextAlign = ContentAlignment.MiddleLeft;
            this.LblCRC.Token = null;
            // 
            // SENTFastCRCPage
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.BtnCRCData);
            this.Controls.Add(this.LblCRC);
            this.Name = "SENTFastCRCPage";
            this.Size = new Size(356, 81);
            this.ResumeLayout(false);
        }
    }
}
