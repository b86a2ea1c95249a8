/*
 * Lets the user set the label, data, SDI and SSM values of a serial trigger through hex keypad
 * buttons, plus a data-relation choice in a combo box that starts hidden. Button and combo
 * handlers write straight to the presenter. Change notifications come in through
 * UpdateView(object, string), which moves them to the UI thread and runs the private method tagged
 * with UpdatePropertyAttribute for that property name. A null or empty name, and OnLoad, run every
 * tagged method. Dispose removes the page from the presenter's view list.
 */
using static GarviMex.ComModel.ProtocolARINC429;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarviMex.Protocol.ARINC429
{
    public class ARINC429LabelDataPage : UserControl, ITriggerSerialView, IStylize
    {
        #region 参数
        /// <summary>
        /// Typed presenter shared by the click handlers and the tagged update methods, none of
        /// which check it for null.
        /// </summary>
        public ARINC429TrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// The explicit interface setter casts, so assigning any presenter that is not an
        /// ARINC429TrigSerialPrsnt throws InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (ARINC429TrigSerialPrsnt)value; }
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Plain;
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        protected bool DesignMode => DesignTimeHelper.InDesignMode(this);
        #endregion
        #region UI
        public ARINC429LabelDataPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the recursive registration reaches the child
            // controls already added.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Plain);

            InitView();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Texts are set here rather than in the constructor so the current language is used
            // when the page is first shown; UpdateView then fills the button values.
            LblDataRelation.Text = LanguageManger.Instance.GetIDMessage("ShuJuXianDingFu", "text", null);
            LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text", null);
            LblLabel.Text = LanguageManger.Instance.GetIDMessage("BiaoQian", "text", null);
            LblSDI.Text = LanguageManger.Instance.GetIDMessage("YuanHeMuDiBiaoZhiFu", "text", null);
            LblSSM.Text = LanguageManger.Instance.GetIDMessage("ZhuanTaiHeBiaoZhiWei", "text", null);
            UpdateView();
        }

        /// <summary>
        /// Re-reads the label texts after a language switch; button values and the relation list
        /// are left as they are.
        /// </summary>
        public void ReLoadSource()
        {
            LblDataRelation.Text = LanguageManger.Instance.GetIDMessage("ShuJuXianDingFu", "text", null);
            LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text", null);
            LblLabel.Text = LanguageManger.Instance.GetIDMessage("BiaoQian", "text", null);
            LblSDI.Text = LanguageManger.Instance.GetIDMessage("YuanHeMuDiBiaoZhiFu", "text", null);
            LblSSM.Text = LanguageManger.Instance.GetIDMessage("ZhuanTaiHeBiaoZhiWei", "text", null);
        }
        private void InitView()
        {

            // Handlers are attached once at construction; the presenter is read at click time, so
            // it must be set before the user interacts.
            InitDataRelation();
            InitLabel();
            InitData();
            InitSDI();
            InitSSM();
        }
        public void UpdateView(object prsnt, string propertyName)
        {
            // With no handle yet, InvokeRequired is false, so the call falls through to Update,
            // which returns at once because Created is false.
            if (InvokeRequired)
            {
                // Notifications can arrive off the UI thread; BeginInvoke queues the update on the
                // control's thread without blocking the caller.
                BeginInvoke(new Action<object, string>((presenter, propertyName) => { Update(prsnt, propertyName); }),
               prsnt, propertyName);
            }
            else
            {
                Update(prsnt, propertyName);
            }
        }
        /// <summary>
        /// Public and unmarshalled, so a direct caller must already be on the UI thread.
        /// </summary>
        public void Update(object presenter, string propertyName)
        {
            // Skips updates before the handle exists; OnLoad calls UpdateView to catch up on
            // anything missed.
            if (!Created) return;
            // A null or empty property name means the whole view is stale, so every tagged handler
            // is re-run instead of one.
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                return;
            }
            // A property name with no tagged handler is ignored; only the first match runs, so one
            // handler per property name is assumed.
            GetType()
                .GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is { } attr && attr.PropertyName == propertyName)
                .FirstOrDefault()
                ?.Invoke(this, null);
        }
        /// <summary>
        /// Reflection gives no fixed method order, so no tagged handler may rely on another having
        /// run first in the same pass.
        /// </summary>
        private void UpdateView()
        {
            // Runs every method tagged with UpdatePropertyAttribute, so a new field only needs a
            // tagged handler to join the full refresh.
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
                .ToList()
                .ForEach(x => { x?.Invoke(this, null); });
            // Refresh invalidates the control and repaints it at once, so all new button texts
            // appear together.
            this.Refresh();
        }



        private void InitLabel()
        {
            BtnLabel.Click += (_, _) =>
            {
                // The keypad is given the current value and the presenter's limits; the result is
                // cast to uint before storing.
                Presenter.Label = (uint)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiBiaoQian", "text", null), Presenter.Label, Presenter.MaxLabel, Presenter.MinLabel);
            };
        }
        private void InitData()
        {
            BtnData.Click += (_, _) =>
            {
                Presenter.Data = (uint)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiData", "text", null), Presenter.Data, Presenter.MaxData, Presenter.MinData);
            };
        }
        private void InitSSM()
        {
            BtnSSM.Click += (_, _) =>
            {
                // Follows the same pattern as the label and data buttons, using the presenter's
                // SSM limits.
                Presenter.SSM = (uint)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiSSM", "text", null), Presenter.SSM, Presenter.MaxSSM, Presenter.MinSSM);
            };
        }
        private void InitSDI()
        {
            BtnSDI.Click += (_, _) =>
              {
                  Presenter.SDI = (uint)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiSDI", "text", null), Presenter.SDI, Presenter.MaxSDI, Presenter.MinSDI);
              };
        }
        private void InitDataRelation()
        {
            // Each item pairs a display name with the boxed enum value, and that boxed value is
            // what SelectValue is read and set against.
            CbxDataRelation.DataSource = Enum.GetValues<DataRelation>()
                .Select(x =>
                {
                    var name = string.Empty;
                    // The token is the declaring type's full name (or the namespace for a top-level
                    // enum), the enum name and the member, e.g. "Outer.DataRelation.Equal" for a nested enum.
                    var token = (x.GetType().ReflectedType?.FullName ?? x.GetType().Namespace) + "." + x.GetType().Name + "." + x.ToString();
                    var message = LanguageManger.Instance.GetIDMessage(token, "text", null);
                    // The lookup returns the token itself when no translation exists, so that case
                    // falls back to the embedded resource string and then to the enum name.
                    if (token == message) name = Properties.Resources.ResourceManager.GetString(token);
                    else name = message;
                    if (string.IsNullOrEmpty(name)) name = x.ToString();
                    return new KeyValuePair<string, object>(name, x);
                }).ToList();
            CbxDataRelation.SelectedIndexChanged += (_, _) =>
            {
                // Each pick is written straight to the presenter, which keeps the value range and
                // raises the change back to this page.
                Presenter.DataRelation = (DataRelation)CbxDataRelation.SelectValue;
            };
        }

        [UpdatePropertyAttribute(nameof(Presenter.DataRelation))]
        private void UpdateDataRelation()
        {
            // The enum value has to equal one of the boxed values placed in DataSource by
            // InitDataRelation for the box to find a matching item.
            CbxDataRelation.SelectValue = Presenter.DataRelation;
        }
        [UpdatePropertyAttribute(nameof(Presenter.Label))]
        private void UpdateLabel()
        {
            // X2 pads to at least two hex digits, e.g. 5 shows as "0x05"; wider values show in
            // full, e.g. 0x1F3.
            BtnLabel.Text = $"0x{Presenter.Label:X2}";
        }
        [UpdatePropertyAttribute(nameof(Presenter.Data))]
        private void UpdateData()
        {
            // Data shows its full width. For example, 0x1234 is shown as "0x1234" and 7 as "0x07".
            BtnData.Text = $"0x{Presenter.Data:X2}";
        }
        [UpdatePropertyAttribute(nameof(Presenter.SSM))]
        private void UpdateSSM()
        {
            BtnSSM.Text = $"0x{Presenter.SSM:X2}";
        }
        [UpdatePropertyAttribute(nameof(Presenter.SDI))]
        private void UpdateSDI()
        {
            BtnSDI.Text = $"0x{Presenter.SDI:X2}";
        }
        [UpdatePropertyAttribute(nameof(Presenter.DecodeMode))]
        private void UpdateDecodeMode()
        {
            // A decode-mode change only re-runs the data text update, and that text stays in hex
            // whatever the mode.
            UpdateData();
        }
        #endregion
        /// <summary>
        /// The page detaches from the presenter on both paths, with disposing true or false; a null
        /// Presenter skips the removal through the null-conditional call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ((TrigSerialPrsnt)Presenter)?.TryRemoveView((ITriggerSerialView)this);
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private GarviMexIconButton BtnData;
        private GarviMexLabel LblData;
        private SelectComboBox CbxDataRelation;
        private GarviMexLabel LblDataRelation;
        private GarviMexIconButton BtnLabel;
        private GarviMexLabel LblLabel;
        private GarviMexIconButton BtnSSM;
        private GarviMexLabel LblSSM;
        private GarviMexIconButton BtnSDI;
        private GarviMexLabel LblSDI;
        private IContainer components = null;

        /// <summary>
        /// Builds the ten child controls in two columns. Label and SDI sit at x 2, Data and SSM at
        /// x 265, and the relation pair at x 463. Each column has a caption row above a 183 by 36
        /// button. The relation label and combo are created with Visible false.
        /// </summary>
        private void InitializeComponent()
        {
            DefaultHighlightPrompt defaultHighlightPrompt1 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt2 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt3 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt4 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt defaultHighlightPrompt5 = new DefaultHighlightPrompt();
            BtnData = new GarviMexIconButton();
            LblData = new GarviMexLabel();
            CbxDataRelation = new SelectComboBox();
            LblDataRelation = new GarviMexLabel();
            BtnLabel = new GarviMexIconButton();
            LblLabel = new GarviMexLabel();
            BtnSSM = new GarviMexIconButton();
            LblSSM = new GarviMexLabel();
            BtnSDI = new GarviMexIconButton();
            LblSDI = new GarviMexLabel();
            SuspendLayout();
            // 
            // BtnData
            // 
            BtnData.BackColor = Color.Transparent;
            BtnData.BorderColor = Color.Black;
            BtnData.BorderThickness = 1;
            BtnData.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnData.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnData.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnData.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnData.CornerRadius = 0;
            BtnData.DaskArray = null;
            BtnData.DropKey = Keys.Space;
            BtnData.FocusedBorderColor = Color.DeepSkyBlue;
            BtnData.ForeColor = SystemColors.ActiveCaptionText;
            BtnData.Height = 36;
            BtnData.Icon = null;
            BtnData.IconOffset = 10;
            BtnData.IconSize = new Size(24, 24);
            BtnData.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnData.IsChoosed = false;
            BtnData.IsIndicatorShow = false;
            BtnData.LanguagePattern = default(LanguagePattern);
            BtnData.Location = new Point(265, 26);
            BtnData.Margin = new Padding(2, 3, 2, 3);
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
            BtnData.Size = new Size(183, 36);
            BtnData.StyleFlags = StyleFlag.Plain;
            BtnData.StylizeFlag = true;
            BtnData.SVGForeColor = Color.Black;
            BtnData.SVGPath = "";
            BtnData.TabIndex = 18;
            BtnData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblData
            // 
            LblData.BackColor = Color.Empty;
            LblData.BorderColor = Color.Black;
            LblData.BorderThickness = 0;
            LblData.CornerRadius = 0;
            LblData.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            LblData.HighlightPrompt = defaultHighlightPrompt1;
            LblData.IsOmittext = true;
            LblData.LanguagePattern = default(LanguagePattern);
            LblData.Location = new Point(264, 0);
            LblData.Margin = new Padding(2, 3, 2, 3);
            LblData.MultyLineFlag = false;
            LblData.Name = "LblData";
            LblData.Size = new Size(106, 25);
            LblData.StyleFlags = StyleFlag.Plain;
            LblData.StylizeFlag = true;
            LblData.TabIndex = 17;
            LblData.Text = "Data";
            LblData.TextAlign = ContentAlignment.MiddleLeft;
            LblData.Token = null;
            // 
            // CbxDataRelation
            // 
            CbxDataRelation.AutoSize = true;
            CbxDataRelation.BackColor = Color.FromArgb(53, 54, 58);
            CbxDataRelation.BorderColor = Color.FromArgb(53, 54, 58);
            CbxDataRelation.ComBorderColor = Color.Blue;
            CbxDataRelation.DataSource = null;
            CbxDataRelation.ExtText = "";
            CbxDataRelation.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point);
            CbxDataRelation.ForeColor = Color.White;
            CbxDataRelation.ImeMode = ImeMode.NoControl;
            CbxDataRelation.Location = new Point(463, 26);
            CbxDataRelation.Margin = new Padding(2, 3, 2, 3);
            CbxDataRelation.MaximumSize = new Size(9999, 9999);
            CbxDataRelation.Name = "CbxDataRelation";
            CbxDataRelation.SelectIndex = -1;
            CbxDataRelation.SelectValue = null;
            CbxDataRelation.Size = new Size(41, 36);
            CbxDataRelation.StyleFlags = StyleFlag.Plain;
            CbxDataRelation.StylizeFlag = true;
            CbxDataRelation.TabIndex = 20;
            CbxDataRelation.Visible = false;
            // 
            // LblDataRelation
            // 
            LblDataRelation.BackColor = Color.Empty;
            LblDataRelation.BorderColor = Color.Black;
            LblDataRelation.BorderThickness = 0;
            LblDataRelation.CornerRadius = 0;
            LblDataRelation.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            LblDataRelation.HighlightPrompt = defaultHighlightPrompt2;
            LblDataRelation.IsOmittext = true;
            LblDataRelation.LanguagePattern = default(LanguagePattern);
            LblDataRelation.Location = new Point(463, 3);
            LblDataRelation.Margin = new Padding(2, 3, 2, 3);
            LblDataRelation.MultyLineFlag = false;
            LblDataRelation.Name = "LblDataRelation";
            LblDataRelation.Size = new Size(41, 26);
            LblDataRelation.StyleFlags = StyleFlag.Plain;
            LblDataRelation.StylizeFlag = true;
            LblDataRelation.TabIndex = 19;
            LblDataRelation.TextAlign = ContentAlignment.MiddleLeft;
            LblDataRelation.Token = null;
            LblDataRelation.Visible = false;
            // 
            // BtnLabel
            // 
            BtnLabel.BackColor = Color.Transparent;
            BtnLabel.BorderColor = Color.Black;
            BtnLabel.BorderThickness = 1;
            BtnLabel.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnLabel.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnLabel.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnLabel.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnLabel.CornerRadius = 0;
            BtnLabel.DaskArray = null;
            BtnLabel.DropKey = Keys.Space;
            BtnLabel.FocusedBorderColor = Color.DeepSkyBlue;
            BtnLabel.ForeColor = SystemColors.ActiveCaptionText;
            BtnLabel.Height = 36;
            BtnLabel.Icon = null;
            BtnLabel.IconOffset = 10;
            BtnLabel.IconSize = new Size(24, 24);
            BtnLabel.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnLabel.IsChoosed = false;
            BtnLabel.IsIndicatorShow = false;
            BtnLabel.LanguagePattern = default(LanguagePattern);
            BtnLabel.Location = new Point(2, 26);
            BtnLabel.Margin = new Padding(2, 3, 2, 3);
            BtnLabel.MouseinBackColor = Color.Transparent;
            BtnLabel.MouseinBorderColor = Color.Blue;
            BtnLabel.MouseInBorderThickness = 1;
            BtnLabel.MouseinForeColor = Color.Blue;
            BtnLabel.MouseinSvgForeColor = Color.Blue;
            BtnLabel.Name = "BtnLabel";
            BtnLabel.PressedBackColor = Color.Gray;
            BtnLabel.PressedBorderColor = Color.Blue;
            BtnLabel.PressedBorderThickness = 1;
            BtnLabel.PressedForeColor = Color.Blue;
            BtnLabel.PressedSvgForeColor = Color.Blue;
            BtnLabel.Size = new Size(183, 36);
            BtnLabel.StyleFlags = StyleFlag.Plain;
            BtnLabel.StylizeFlag = true;
            BtnLabel.SVGForeColor = Color.Black;
            BtnLabel.SVGPath = "";
            BtnLabel.TabIndex = 22;
            BtnLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblLabel
            // 
            LblLabel.BackColor = Color.Empty;
            LblLabel.BorderColor = Color.Black;
            LblLabel.BorderThickness = 0;
            LblLabel.CornerRadius = 0;
            LblLabel.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            LblLabel.HighlightPrompt = defaultHighlightPrompt3;
            LblLabel.IsOmittext = true;
            LblLabel.LanguagePattern = default(LanguagePattern);
            LblLabel.Location = new Point(1, 0);
            LblLabel.Margin = new Padding(2, 3, 2, 3);
            LblLabel.MultyLineFlag = false;
            LblLabel.Name = "LblLabel";
            LblLabel.Size = new Size(106, 25);
            LblLabel.StyleFlags = StyleFlag.Plain;
            LblLabel.StylizeFlag = true;
            LblLabel.TabIndex = 21;
            LblLabel.Text = "Label";
            LblLabel.TextAlign = ContentAlignment.MiddleLeft;
            LblLabel.Token = null;
            // 
            // BtnSSM
            // 
            BtnSSM.BackColor = Color.Transparent;
            BtnSSM.BorderColor = Color.Black;
            BtnSSM.BorderThickness = 1;
            BtnSSM.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnSSM.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnSSM.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnSSM.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnSSM.CornerRadius = 0;
            BtnSSM.DaskArray = null;
            BtnSSM.DropKey = Keys.Space;
            BtnSSM.FocusedBorderColor = Color.DeepSkyBlue;
            BtnSSM.ForeColor = SystemColors.ActiveCaptionText;
            BtnSSM.Height = 36;
            BtnSSM.Icon = null;
            BtnSSM.IconOffset = 10;
            BtnSSM.IconSize = new Size(24, 24);
            BtnSSM.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnSSM.IsChoosed = false;
            BtnSSM.IsIndicatorShow = false;
            BtnSSM.LanguagePattern = default(LanguagePattern);
            BtnSSM.Location = new Point(265, 112);
            BtnSSM.Margin = new Padding(2, 3, 2, 3);
            BtnSSM.MouseinBackColor = Color.Transparent;
            BtnSSM.MouseinBorderColor = Color.Blue;
            BtnSSM.MouseInBorderThickness = 1;
            BtnSSM.MouseinForeColor = Color.Blue;
            BtnSSM.MouseinSvgForeColor = Color.Blue;
            BtnSSM.Name = "BtnSSM";
            BtnSSM.PressedBackColor = Color.Gray;
            BtnSSM.PressedBorderColor = Color.Blue;
            BtnSSM.PressedBorderThickness = 1;
            BtnSSM.PressedForeColor = Color.Blue;
            BtnSSM.PressedSvgForeColor = Color.Blue;
            BtnSSM.Size = new Size(183, 36);
            BtnSSM.StyleFlags = StyleFlag.Plain;
            BtnSSM.StylizeFlag = true;
            BtnSSM.SVGForeColor = Color.Black;
            BtnSSM.SVGPath = "";
            BtnSSM.TabIndex = 24;
            BtnSSM.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblSSM
            // 
            LblSSM.BackColor = Color.Empty;
            LblSSM.BorderColor = Color.Black;
            LblSSM.BorderThickness = 0;
            LblSSM.CornerRadius = 0;
            LblSSM.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            LblSSM.HighlightPrompt = defaultHighlightPrompt4;
            LblSSM.IsOmittext = true;
            LblSSM.LanguagePattern = default(LanguagePattern);
            LblSSM.Location = new Point(264, 86);
            LblSSM.Margin = new Padding(2, 3, 2, 3);
            LblSSM.MultyLineFlag = false;
            LblSSM.Name = "LblSSM";
            LblSSM.Size = new Size(106, 25);
            LblSSM.StyleFlags = StyleFlag.Plain;
            LblSSM.StylizeFlag = true;
            LblSSM.TabIndex = 23;
            LblSSM.Text = "SSM";
            LblSSM.TextAlign = ContentAlignment.MiddleLeft;
            LblSSM.Token = null;
            // 
            // BtnSDI
            // 
            BtnSDI.BackColor = Color.Transparent;
            BtnSDI.BorderColor = Color.Black;
            BtnSDI.BorderThickness = 1;
            BtnSDI.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            BtnSDI.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            BtnSDI.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            BtnSDI.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            BtnSDI.CornerRadius = 0;
            BtnSDI.DaskArray = null;
            BtnSDI.DropKey = Keys.Space;
            BtnSDI.FocusedBorderColor = Color.DeepSkyBlue;
            BtnSDI.ForeColor = SystemColors.ActiveCaptionText;
            BtnSDI.Height = 36;
            BtnSDI.Icon = null;
            BtnSDI.IconOffset = 10;
            BtnSDI.IconSize = new Size(24, 24);
            BtnSDI.IndicatorColor = Color.FromArgb(40, 71, 193);
            BtnSDI.IsChoosed = false;
            BtnSDI.IsIndicatorShow = false;
            BtnSDI.LanguagePattern = default(LanguagePattern);
            BtnSDI.Location = new Point(2, 112);
            BtnSDI.Margin = new Padding(2, 3, 2, 3);
            BtnSDI.MouseinBackColor = Color.Transparent;
            BtnSDI.MouseinBorderColor = Color.Blue;
            BtnSDI.MouseInBorderThickness = 1;
            BtnSDI.MouseinForeColor = Color.Blue;
            BtnSDI.MouseinSvgForeColor = Color.Blue;
            BtnSDI.Name = "BtnSDI";
            BtnSDI.PressedBackColor = Color.Gray;
            BtnSDI.PressedBorderColor = Color.Blue;
            BtnSDI.PressedBorderThickness = 1;
            BtnSDI.PressedForeColor = Color.Blue;
            BtnSDI.PressedSvgForeColor = Color.Blue;
            BtnSDI.Size = new Size(183, 36);
            BtnSDI.StyleFlags = StyleFlag.Plain;
            BtnSDI.StylizeFlag = true;
            BtnSDI.SVGForeColor = Color.Black;
            BtnSDI.SVGPath = "";
            BtnSDI.TabIndex = 26;
            BtnSDI.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblSDI
            // 
            LblSDI.BackColor = Color.Empty;
            LblSDI.BorderColor = Color.Black;
            LblSDI.BorderThickness = 0;
            LblSDI.CornerRadius = 0;
            LblSDI.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            LblSDI.HighlightPrompt = defaultHighlightPrompt5;
            LblSDI.IsOmittext = true;
            LblSDI.LanguagePattern = default(LanguagePattern);
            LblSDI.Location = new Point(1, 86);
            LblSDI.Margin = new Padding(2, 3, 2, 3);
            LblSDI.MultyLineFlag = false;
            LblSDI.Name = "LblSDI";
            LblSDI.Size = new Size(106, 25);
            LblSDI.StyleFlags = StyleFlag.Plain;
            LblSDI.StylizeFlag = true;
            LblSDI.TabIndex = 25;
            LblSDI.Text = "SDI";
            LblSDI.TextAlign = ContentAlignment.MiddleLeft;
            LblSDI.Token = null;
            // 
            // ARINC429LabelDataPage
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(BtnSDI);
            Controls.Add(LblSDI);
            Controls.Add(BtnSSM);
            Controls.Add(LblSSM);
            Controls.Add(BtnLabel);
            Controls.Add(LblLabel);
            Controls.Add(CbxDataRelation);
            Controls.Add(LblDataRelation);
            Controls.Add(BtnData);
            Controls.Add(LblData);
            Name = "ARINC429LabelDataPage";
            Size = new Size(506, 173);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
