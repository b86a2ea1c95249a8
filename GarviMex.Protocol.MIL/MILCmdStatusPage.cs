/*
 * A WinForms page that lets the user edit three integer values on a MILTrigSerialPrsnt presenter,
 * RTA, Data and Pairty, and shows each one as hex on a button. Clicking a button opens a hex
 * keyboard. The keyboard starts from the presenter's current value and uses the presenter's
 * limits, and the result is written straight back to the presenter. UpdateView(object, string)
 * runs on the UI thread and finds the refresh method for a changed property by matching its
 * UpdateProperty tag through reflection. An empty name refreshes all three values. OnLoad fills
 * the labels with localized text and refreshes every value once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarviMex.Core.Decode;
using GarviMex.Core;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.UserControls;
using GarviMex.Protocol.MIL;
using GarviMex.UserControls.Style;
using GarviMex.Controls.Common.Helper;

namespace GarviMex.Protocol.MIL
{
    /// <summary>
    /// Trigger page for the MIL bus, editing RTA, Data and Pairty on the presenter and showing each
    /// as hex.
    /// </summary>
    public class MILCmdStatusPage : UserControl, ITriggerSerialView, IStylize
    {

        /// <summary>
        /// Each label captions the button below it. Each button's text holds the current value in
        /// hex, and clicking it edits that value.
        /// </summary>
        private GarviMexLabel LblData;
        private GarviMexIconButton BtnData;
        private GarviMexLabel LblRTA;
        private GarviMexIconButton BtnRTA;
        private GarviMexLabel LblPairty;
        private GarviMexIconButton BtnPairty;

        /// <summary>
        /// 关联的触发筛选器
        /// </summary>
        public MILTrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// The cast throws if a presenter other than MILTrigSerialPrsnt is assigned through the
        /// interface.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (MILTrigSerialPrsnt)value; }

        /// <summary>
        /// 判断控件是否处于设计状态
        /// </summary>
        protected bool DesignMode
        {
            // Hides Control.DesignMode with a result from DesignTimeHelper.InDesignMode.
            get
            {
                bool returnFlag = false;
                returnFlag = DesignTimeHelper.InDesignMode(this);
                return returnFlag;
            }
        }

        private bool _ArgToCtrl = false;
        #region ========= Style ==========
        /// <summary>
        /// Hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Style;

        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        #endregion

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first so the buttons exist before InitView hooks their
        /// Click events. Style registration comes last, after every child control has been created.
        /// </summary>
        public MILCmdStatusPage()
        {
            InitializeComponent();

            InitView();

            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Style);
        }

        /// <summary>
        /// Label texts are set here and not in the constructor. They use the same message IDs as
        /// ReLoadSource.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 初始化UI后应获取最新数据显示
            LblRTA.Text = LanguageManger.Instance.GetIDMessage("YuanChengZhongduanDiZhi", "text");
            LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text");
            LblPairty.Text = LanguageManger.Instance.GetIDMessage("JiaoYan", "text");

            // Runs after the labels are set, so the buttons show the presenter's current values
            // once the page loads.
            UpdateView();
        }

        /// <summary>
        /// Each call adds another Click handler to each button, so this runs only once, from the
        /// constructor.
        /// </summary>
        private void InitView()
        {
            InitRTA();
            InitData();
            InitPairty();
        }

        /// <summary>
        /// Re-reads the label texts, for example after the UI language changes; the button values
        /// are left as they are.
        /// </summary>
        public void ReLoadSource()
        {
            LblRTA.Text = LanguageManger.Instance.GetIDMessage("YuanChengZhongduanDiZhi", "text");
            LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text");
            LblPairty.Text = LanguageManger.Instance.GetIDMessage("JiaoYan", "text");
        }

        /// <summary>
        /// 处理 RTA
        /// </summary>
        private void InitRTA()
        {
            BtnRTA.Click += (_, _) =>
            {
                // The keyboard gets the current value and the presenter's max and min, so the
                // limits come from the presenter, not from this page.
                Presenter.RTA = (int)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("YuanChengZhongduanDiZhi", "text"),
                      Presenter.RTA, Presenter.MaxRTA, Presenter.MinRTA, HexValueType.Word);
            };
        }

        /// <summary>
        /// 处理 Data
        /// </summary>
        private void InitData()
        {
            // Same pattern as RTA. Presenter must be assigned before any button is clicked,
            // because the handler reads it without a null check.
            BtnData.Click += (_, _) =>
            {
                Presenter.Data = (int)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("ShuJu", "text"),
                      Presenter.Data, Presenter.MaxData, Presenter.MinData, HexValueType.Word);
            };
        }
        /// <summary>
        /// 处理 Pairty
        /// </summary>
        private void InitPairty()
        {
            // Same pattern as RTA, using the presenter's Pairty limits.
            BtnPairty.Click += (_, _) =>
            {
                Presenter.Pairty = (int)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("JiaoYan", "text"),
                      Presenter.Pairty, Presenter.MaxPairty, Presenter.MinPairty, HexValueType.Word);
            };
        }

        /// <summary>
        /// Entry point for change notices. The propertyName argument picks which field to refresh,
        /// and the presenter argument is passed along but never read.
        /// </summary>
        public void UpdateView(object presenter, string propertyName)
        {
            if (InvokeRequired)
            {
                // Calls from other threads are posted to the UI thread without waiting, so the
                // update runs after this method returns.
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }

        public void Update(object presenter, string propertyName)
        {
            // Skipped until the handle exists; OnLoad calls UpdateView later to catch up on
            // anything missed before that.
            if (!Created) return;

            // A null or empty property name refreshes every field.
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                // Only non-public methods are searched, and the first method tagged with the
                // matching name runs; a name with no match does nothing.
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).
                    Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute { PropertyName: var name } && name == propertyName).
                    FirstOrDefault()?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Reflection does not guarantee the order in which the tagged methods run. Each one writes
        /// only its own button, so the order does not matter.
        /// </summary>
        private void UpdateView()
        {
            // Runs every method tagged UpdateProperty, public or not, so a new field only needs a
            // tagged method to be included.
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).
               Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null).ToList().ForEach(x => x?.Invoke(this, null));
            // Repaints the page and its children right away after the button texts change.
            Refresh();
        }

        [UpdateProperty("RTA")]
        private void UpdateRTA()
        {
            // X2 pads to at least two hex digits and does not truncate, so 0x5 shows as 05 and
            // 0x1A3 shows as 1A3.
            BtnRTA.Text = $"{Presenter.RTA:X2}";
        }

        /// <summary>
        /// Formatted the same way as RTA, so 0xA shows as 0A.
        /// </summary>
        [UpdateProperty("Data")]
        private void UpdateData()
        {
            BtnData.Text = $"{Presenter.Data:X2}";
        }
        /// <summary>
        /// Formatted the same way as RTA.
        /// </summary>
        [UpdateProperty("Pairty")]
        private void UpdatePairty()
        {
            BtnPairty.Text = $"{Presenter.Pairty:X2}";
        }

        /// <summary>
        /// Runs on both the dispose and finalize paths. In both cases the presenter stops holding
        /// this view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The page is detached from the presenter first so that disposed controls are not
            // updated.
            Presenter?.TryRemoveView(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two columns. The RTA and Pairty controls sit at x = 11 and the Data controls at
        /// x = 247, with each button placed below its label. All three labels get their own
        /// HighlightPrompt instance.
        /// </summary>
        private void InitializeComponent()
        {
            DefaultHighlightPrompt defaultHighlightPrompt1 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt2 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt3 = new DefaultHighlightPrompt();
            LblRTA = new GarviMexLabel();
            LblData = new GarviMexLabel();
            BtnRTA = new GarviMexIconButton();
            BtnData = new GarviMexIconButton();
            LblPairty = new GarviMexLabel();
            BtnPairty = new GarviMexIconButton();
            SuspendLayout();
            // 
            // LblRTA
            // 
            LblRTA.BackColor = Color.Empty;
            LblRTA.BorderColor = Color.Black;
            LblRTA.BorderThickness = 0;
            LblRTA.CornerRadius = 0;
            LblRTA.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblRTA.HighlightPrompt = defaultHighlightPrompt1;
            LblRTA.IsOmittext = true;
            LblRTA.LanguagePattern = default(LanguagePattern);
            LblRTA.Location = new Point(11, 3);
            LblRTA.MultyLineFlag = false;
            LblRTA.Name = "LblRTA";
            LblRTA.Size = new Size(180, 23);
            LblRTA.StyleFlags = StyleFlag.Style;
            LblRTA.StylizeFlag = true;
            LblRTA.TabIndex = 1;
            LblRTA.Text = "RTA";
            LblRTA.TextAlign = ContentAlignment.MiddleLeft;
            LblRTA.Token = null;
            LblRTA.ToolTip = false;
            // 
            // LblData
            // 
            LblData.BackColor = Color.Empty;
            LblData.BorderColor = Color.Black;
            LblData.BorderThickness = 0;
            LblData.CornerRadius = 0;
            LblData.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblData.HighlightPrompt = defaultHighlightPrompt2;
            LblData.IsOmittext = true;
            LblData.LanguagePattern = default(LanguagePattern);
            LblData.Location = new Point(247, 3);
            LblData.MultyLineFlag = false;
            LblData.Name = "LblData";
            LblData.Size = new Size(147, 25);
            LblData.StyleFlags = StyleFlag.Style;
            LblData.StylizeFlag = true;
            LblData.TabIndex = 0;
            LblData.Text = "Data";
            LblData.TextAlign = ContentAlignment.MiddleLeft;
            LblData.Token = null;
            LblData.ToolTip = false;
            // 
            // BtnRTA
            // 
            BtnRTA.Adjustable = false;
            BtnRTA.BackColor = Color.Transparent;
            BtnRTA.BorderColor = Color.Black;
            BtnRTA.BorderThickness = 1;
            BtnRTA.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnRTA.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnRTA.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnRTA.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnRTA.CornerRadius = 0;
            BtnRTA.DaskArray = null;
            BtnRTA.DoubleClickEnable = true;
            BtnRTA.DropKey = Keys.Space;
            BtnRTA.FineEnable = true;
            BtnRTA.FocusedBorderColor = Color.DeepSkyBlue;
            BtnRTA.ForeColor = SystemColors.ActiveCaptionText;
            BtnRTA.Height = 32;
            BtnRTA.Icon = null;
            BtnRTA.IconOffset = 10;
            BtnRTA.IconSize = new Size(24, 24);
            BtnRTA.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnRTA.IsChoosed = false;
            BtnRTA.IsIndicatorShow = false;
            BtnRTA.LanguagePattern = default(LanguagePattern);
            BtnRTA.Location = new Point(11, 32);
            BtnRTA.MouseinBackColor = Color.Transparent;
            BtnRTA.MouseinBorderColor = Color.Blue;
            BtnRTA.MouseInBorderThickness = 1;
            BtnRTA.MouseinForeColor = Color.Blue;
            BtnRTA.MouseinSvgForeColor = Color.Blue;
            BtnRTA.Name = "BtnRTA";
            BtnRTA.PressedBackColor = Color.Gray;
            BtnRTA.PressedBorderColor = Color.Blue;
            BtnRTA.PressedBorderThickness = 1;
            BtnRTA.PressedForeColor = Color.Blue;
            BtnRTA.PressedSvgForeColor = Color.Blue;
            BtnRTA.Size = new Size(178, 32);
            BtnRTA.StyleFlags = StyleFlag.Style;
            BtnRTA.StylizeFlag = true;
            BtnRTA.SVGForeColor = Color.Black;
            BtnRTA.SVGPath = "";
            BtnRTA.TabIndex = 3;
            BtnRTA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // BtnData
            // 
            BtnData.Adjustable = false;
            BtnData.BackColor = Color.Transparent;
            BtnData.BorderColor = Color.Black;
            BtnData.BorderThickness = 1;
            BtnData.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnData.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnData.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnData.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnData.CornerRadius = 0;
            BtnData.DaskArray = null;
            BtnData.DoubleClickEnable = true;
            BtnData.DropKey = Keys.Space;
            BtnData.FineEnable = true;
            BtnData.FocusedBorderColor = Color.DeepSkyBlue;
            BtnData.ForeColor = SystemColors.ActiveCaptionText;
            BtnData.Height = 34;
            BtnData.Icon = null;
            BtnData.IconOffset = 10;
            BtnData.IconSize = new Size(24, 24);
            BtnData.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnData.IsChoosed = false;
            BtnData.IsIndicatorShow = false;
            BtnData.LanguagePattern = default(LanguagePattern);
            BtnData.Location = new Point(247, 30);
            BtnData.MouseinBackColor = Color.Transparent;
            BtnData.MouseinBorderColor = Color.Blue;
            BtnData.MouseInBorderThickness = 1;
            BtnData.MouseinForeColor = Color.Blue;
            BtnData.MouseinSvgForeColor = Color.Blue;
            BtnData.Name = "BtnData";
            BtnData.PressedBackColor = Color.Gray;
            BtnData.PressedBorderColor = Color.Blue;
            BtnData.PressedBorderThickness = 1;
            BtnData.PressedForeColor = Color.Blue;
            BtnData.PressedSvgForeColor = Color.Blue;
            BtnData.Size = new Size(206, 34);
            BtnData.StyleFlags = StyleFlag.Style;
            BtnData.StylizeFlag = true;
            BtnData.SVGForeColor = Color.Black;
            BtnData.SVGPath = "";
            BtnData.TabIndex = 2;
            BtnData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblPairty
            // 
            LblPairty.BackColor = Color.Empty;
            LblPairty.BorderColor = Color.Black;
            LblPairty.BorderThickness = 0;
            LblPairty.CornerRadius = 0;
            LblPairty.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            LblPairty.HighlightPrompt = defaultHighlightPrompt3;
            LblPairty.IsOmittext = true;
            LblPairty.LanguagePattern = default(LanguagePattern);
            LblPairty.Location = new Point(11, 75);
            LblPairty.MultyLineFlag = false;
            LblPairty.Name = "LblPairty";
            LblPairty.Size = new Size(142, 23);
            LblPairty.StyleFlags = StyleFlag.Style;
            LblPairty.StylizeFlag = true;
            LblPairty.TabIndex = 4;
            LblPairty.Text = "Pairty";
            LblPairty.TextAlign = ContentAlignment.MiddleLeft;
            LblPairty.Token = null;
            LblPairty.ToolTip = false;
            // 
            // BtnPairty
            // 
            BtnPairty.Adjustable = false;
            BtnPairty.BackColor = Color.Transparent;
            BtnPairty.BorderColor = Color.Black;
            BtnPairty.BorderThickness = 1;
            BtnPairty.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnPairty.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnPairty.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnPairty.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnPairty.CornerRadius = 0;
            BtnPairty.DaskArray = null;
            BtnPairty.DoubleClickEnable = true;
            BtnPairty.DropKey = Keys.Space;
            BtnPairty.FineEnable = true;
            BtnPairty.FocusedBorderColor = Color.DeepSkyBlue;
            BtnPairty.ForeColor = SystemColors.ActiveCaptionText;
            BtnPairty.Height = 32;
            BtnPairty.Icon = null;
            BtnPairty.IconOffset = 10;
            BtnPairty.IconSize = new Size(24, 24);
            BtnPairty.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnPairty.IsChoosed = false;
            BtnPairty.IsIndicatorShow = false;
            BtnPairty.LanguagePattern = default(LanguagePattern);
            BtnPairty.Location = new Point(11, 104);
            BtnPairty.MouseinBackColor = Color.Transparent;
            BtnPairty.MouseinBorderColor = Color.Blue;
            BtnPairty.MouseInBorderThickness = 1;
            BtnPairty.MouseinForeColor = Color.Blue;
            BtnPairty.MouseinSvgForeColor = Color.Blue;
            BtnPairty.Name = "BtnPairty";
            BtnPairty.PressedBackColor = Color.Gray;
            BtnPairty.PressedBorderColor = Color.Blue;
            BtnPairty.PressedBorderThickness = 1;
            BtnPairty.PressedForeColor = Color.Blue;
            BtnPairty.PressedSvgForeColor = Color.Blue;
            BtnPairty.Size = new Size(178, 32);
            BtnPairty.StyleFlags = StyleFlag.Style;
            BtnPairty.StylizeFlag = true;
            BtnPairty.SVGForeColor = Color.Black;
            BtnPairty.SVGPath = "";
            BtnPairty.TabIndex = 5;
            BtnPairty.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // MILCmdStatusPage
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(LblPairty);
            Controls.Add(BtnPairty);
            Controls.Add(LblData);
            Controls.Add(LblRTA);
            Controls.Add(BtnData);
            Controls.Add(BtnRTA);
            Margin = new Padding(0);
            Name = "MILCmdStatusPage";
            Size = new Size(480, 146);
            ResumeLayout(false);
        }
    }
}
