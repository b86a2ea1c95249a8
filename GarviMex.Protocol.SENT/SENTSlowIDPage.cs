/*
 * A Windows Forms page that shows the SENT slow channel ID on a button and lets the user edit it
 * through a presenter. The constructor builds the label and button, loads the localized caption,
 * registers font styling and attaches the click handler. Presenter change notifications enter
 * through UpdateView(object, string), are moved onto the UI thread, and are routed by reflection
 * to the methods tagged with a matching UpdateProperty attribute; an empty name runs all of them.
 * A click opens a hex keyboard and writes the chosen value back to the presenter's SlowChannelID.
 * Presenter must be assigned before any click or property update arrives, since those handlers
 * read it directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolSENT;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.SENT
{
    public class SENTSlowIDPage : System.Windows.Forms.UserControl, ITriggerSerialView, ITriggerView, IView<ITriggerPrsnt>, IView, IStylize
    {
        private GarviMexIconButton BtnIDData;//ID数据
        private GarviMexLabel LblID;//ID标题

        public SENTTrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// The interface setter casts to SENTTrigSerialPrsnt, so assigning any other ITriggerPrsnt
        /// implementation throws InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (SENTTrigSerialPrsnt)value; }
        protected bool DesignMode => DesignTimeHelper.InDesignMode(this, null);
        [System.ComponentModel.Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Font;//风格模式

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        private IContainer components = null;

        public SENTSlowIDPage()
        {
            InitializeComponent();
            // The caption is fetched here and again in OnLoad, so it shows the language that is
            // active when the page is loaded.
            ReLoadSource();

            // Runs after InitializeComponent so that the recursive registration reaches the label
            // and the button.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Font);
            InitView();
        }

        #region 业务方法
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReLoadSource();
            // A full refresh here makes up for any updates that Update dropped before the control
            // was created.
            UpdateView();
        }

        public void ReLoadSource()
        {
            LblID.Text = LanguageManger.Instance.GetIDMessage("ID");

        }

        private void InitView()
        {
            InitIDData();
        }

        /// <summary>
        /// Called by the presenter with the name of the property that changed, or with an empty
        /// name to ask for a full refresh.
        /// </summary>
        public void UpdateView(object presenter, string propertyName)
        {
            if (InvokeRequired)
            {
                // Presenter notifications may come from another thread, so they are queued onto
                // the UI thread without waiting.
                this.BeginInvoke((Action<object, string>)Update, presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }

        public void Update(object presenter, string propertyName)
        {
            // Updates that arrive before the handle exists are dropped; OnLoad runs a full
            // UpdateView later.
            if (Created == false) return;
            if (String.IsNullOrEmpty(propertyName))
            {
                this.UpdateView();
            }
            else
            {
                // Only the first non-public method whose UpdateProperty attribute matches the name
                // is invoked; a property name with no handler does nothing.
                GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute att && att.PropertyName == propertyName)
                    .FirstOrDefault()
                    ?.Invoke(this, null);
            }
        }

        /// <summary>
        /// The handlers run in whatever order reflection returns them, so none of them may depend
        /// on another having run first.
        /// </summary>
        private void UpdateView()
        {
            // Runs every UpdateProperty handler, public or not, so a full refresh covers all bound
            // settings before repainting.
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList()
                .ForEach(x =>
                {
                    x?.Invoke(this, null);
                });
            this.Refresh();
        }

        private void InitIDData()
        {
            // Removing before adding keeps the click handler attached once even if InitIDData runs
            // again.
            this.BtnIDData.Click -= new EventHandler(BtnIDData_Click);
            this.BtnIDData.Click += new EventHandler(BtnIDData_Click);
        }

        private void BtnIDData_Click(Object? sender, EventArgs e)
        {
            SetSlowIDData();
        }

        private void SetSlowIDData()
        {
            // Offers the current ID as the starting value and passes the presenter's maximum and
            // then its minimum. The result, cast to int, replaces SlowChannelID.
            Presenter.SlowChannelID = (int)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiID"), Presenter.SlowChannelID, Presenter.MaxSlowChannelID, Presenter.MinSlowChannelID);

            // Refreshes the text right away instead of waiting for the presenter's change
            // notification.
            UpdateSlowChannelIDData();
        }

        [UpdatePropertyAttribute("SlowChannelID")]
        private void UpdateSlowChannelIDData()
        {
            // One hex digit is the default width for every condition except a short serial
            // message.
            int tempCharNum = 1;
            if (Presenter.SlowMessageCondition == SlowMessageCondition.ShortSerialMessage)
            {
                tempCharNum = 2;
            }
           
            // Width follows the message format: short serial messages pad to 2 hex digits, all
            // others to 1. For example, ID 5 shows as "05h" for a short message and "5h"
            // otherwise; 0x1F shows as "1Fh" either way.
            this.BtnIDData.Text = (Convert.ToString(Presenter.SlowChannelID, 16)).ToUpper().PadLeft(tempCharNum,'0')+"h";
        }
        /// <summary>
        /// SlowCondition and SlowEnhancedMessageType do not change the width rule, but each change
        /// still reformats the ID text from the presenter's current state.
        /// </summary>
        [UpdatePropertyAttribute("SlowCondition")]
        private void UpdateSlowCondition()
        {
            UpdateSlowChannelIDData();
        }
        /// <summary>
        /// The digit width depends on the message condition, so the ID text is reformatted when it
        /// changes.
        /// </summary>
        [UpdatePropertyAttribute("SlowMessageCondition")]
        private void UpdateSlowMessageCondition()
        {
            UpdateSlowChannelIDData();
        }
        /// <summary>
        /// Same handling as SlowCondition: the text is rebuilt from the current ID and message
        /// condition.
        /// </summary>
        [UpdatePropertyAttribute("SlowEnhancedMessageType")]
        private void UpdateSlowEnhancedMessageType()
        {
            UpdateSlowChannelIDData();
        }

        #endregion  业务方法结束
        #region 自动代码
        /// <summary>
        /// Disposes the designer container when one exists, then lets the base class release the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout places the label at (10,10) with the ID button directly below it at
        /// (10,38). Both are 180 pixels wide inside the 356 by 81 control.
        /// </summary>
        private void InitializeComponent()
        {
            var highlightPrompt1 = new DefaultHighlightPrompt();
            this.BtnIDData = new GarviMexIconButton();
            this.LblID = new GarviMexLabel();
            this.SuspendLayout();
            // 
            // BtnIDData
            // 
            this.BtnIDData.Adjustable = false;
            this.BtnIDData.BackColor = Color.Transparent;
            this.BtnIDData.BorderColor = Color.Black;
            this.BtnIDData.BorderThickness = 1;
            this.BtnIDData.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            this.BtnIDData.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            this.BtnIDData.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            this.BtnIDData.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            this.BtnIDData.CornerRadius = 0;
            this.BtnIDData.DaskArray = null;
            this.BtnIDData.DoubleClickEnable = true;
            this.BtnIDData.DropKey = Keys.Space;
            this.BtnIDData.FineEnable = false;
            this.BtnIDData.FocusedBorderColor = Color.DeepSkyBlue;
            this.BtnIDData.ForeColor = SystemColors.ActiveCaptionText;
            this.BtnIDData.Height = 36;
            this.BtnIDData.Icon = null;
            this.BtnIDData.IconOffset = 10;
            this.BtnIDData.IconSize = new Size(24, 24);
            this.BtnIDData.IndicatorColor = Color.FromArgb(40, 71, 193);
            this.BtnIDData.IsChoosed = false;
            this.BtnIDData.IsIndicatorShow = false;
            this.BtnIDData.LanguagePattern = LanguagePattern.Customization;
            this.BtnIDData.Location = new Point(10, 38);
            this.BtnIDData.Margin = new Padding(2, 3, 2, 3);
            this.BtnIDData.MouseinBackColor = Color.Transparent;
            this.BtnIDData.MouseinBorderColor = Color.Blue;
            this.BtnIDData.MouseInBorderThickness = 1;
            this.BtnIDData.MouseinForeColor = Color.Blue;
            this.BtnIDData.MouseinSvgForeColor = Color.Blue;
            this.BtnIDData.Name = "BtnIDData";
            this.BtnIDData.PressedBackColor = Color.Gray;
            this.BtnIDData.PressedBorderColor = Color.Blue;
            this.BtnIDData.PressedBorderThickness = 1;
            this.BtnIDData.PressedForeColor = Color.Blue;
            this.BtnIDData.PressedSvgForeColor = Color.Blue;
            this.BtnIDData.Size = new Size(180, 36);
            this.BtnIDData.StyleFlags = StyleFlag.Font;
            this.BtnIDData.StylizeFlag = true;
            this.BtnIDData.SVGForeColor = Color.Black;
            this.BtnIDData.SVGPath = "";
            this.BtnIDData.TabIndex = 14;
            this.BtnIDData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblID
            // 
            this.LblID.BackColor = Color.Empty;
            this.LblID.BorderColor = Color.Black;
            this.LblID.BorderThickness = 0;
            this.LblID.CornerRadius = 0;
            this.LblID.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.LblID.HighlightPrompt = highlightPrompt1;
            this.LblID.IsOmittext = true;
            this.LblID.LanguagePattern = LanguagePattern.Customization;
            this.LblID.Location = new Point(10, 10);
            this.LblID.Margin = new Padding(2, 3, 2, 3);
            this.LblID.MultyLineFlag = false;
            this.LblID.Name = "LblID";
            this.LblID.Size = new Size(180, 26);
            this.LblID.StyleFlags = StyleFlag.Font;
            this.LblID.StylizeFlag = true;
            this.LblID.TabIndex = 13;
            this.LblID.TextAlign = ContentAlignment.MiddleLeft;
            this.LblID.Token = null;
            // 
            // SENTSlowIDPage
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.BtnIDData);
            this.Controls.Add(this.LblID);
            this.Name = "SENTSlowIDPage";
            this.Size = new Size(356, 81);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
