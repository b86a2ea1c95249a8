/*
 * Edits a LIN trigger's ID and data value by writing keypad input straight into a
 * LINTrigSerialPrsnt, and redraws the buttons when told that a presenter property changed. The
 * constructor builds the controls, registers styling and wires the handlers. The presenter is
 * assigned afterwards, and every handler reads it, so it must be set before the user interacts.
 * Change notices come through UpdateView, which moves them onto the UI thread. Update then uses
 * reflection to call the methods tagged with UpdateProperty for that property name, and an empty
 * name reruns all of them. UpdateCondition picks which label and button pairs are visible and sets
 * the panel height.
 */
using static GarviMex.ComModel.ProtocolLIN;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Protocol.LIN.Properties;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarviMex.Protocol.LIN
{
    /// <summary>
    /// Trigger panel for the LIN serial bus. The Presenter's Condition decides which of the ID and
    /// data fields are shown and how tall the panel is.
    /// </summary>
    [ToolboxItem(false)]
    public class LINTriggerSetControl : UserControl, ITriggerSerialView, IStylize
    {
        private GarviMexLabel LblData;
        private GarviMexIconButton BtnData;
        private GarviMexLabel LblID;
        private GarviMexIconButton BtnID;
        /// <summary>
        /// The relation label and combo start hidden in the designer, and every branch of
        /// UpdateCondition keeps them hidden.
        /// </summary>
        private GarviMexLabel LblDataRelation;
        private ComboBoxEx CbxDataRelation;
        private IContainer components = null;

        #region 属性
        protected bool DesignMode { get => DesignTimeHelper.InDesignMode(this); }
        /// <summary>
        /// UpdateCondition returns early while this is null, so the panel keeps its designer state
        /// until a presenter arrives and a change notice follows.
        /// </summary>
        public LINTrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// Code that holds the view as IView&lt;ITriggerPrsnt&gt; reads and writes this same
        /// Presenter property.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
        {
            get => Presenter;
            // The cast throws if a presenter of any other type is assigned through the interface.
            set => Presenter = (LINTrigSerialPrsnt)value;
        }
        /// <summary>
        /// Font matches the flag the designer gives each child control.
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Font;
        [Description("是否风格化")]
        [Browsable(true), DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        #endregion

        #region 构造
        /// <summary>
        /// InitializeComponent must run first, because InitView and Init use the child controls it
        /// creates. UpdateCondition inside InitView returns at once, since no presenter is assigned
        /// yet.
        /// </summary>
        public LINTriggerSetControl()
        {
            InitializeComponent();
            InitView();
            Init();
        }

        #endregion

        #region 生命周期
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Labels are read when the panel loads, so they use the language active at that
            // moment. "ID" is never translated.
            LblDataRelation.Text = LanguageManger.Instance.GetIDMessage("BiJiaoFangShi", "text");
            LblID.Text = "ID";
            LblData.Text = LanguageManger.Instance.GetIDMessage("ShuJu", "text");
            // Every tagged update reruns here, because Update skips everything except the
            // condition while the control is not yet Created.
            UpdateView();
        }
        private void InitView()
        {
            // The recursive registration reaches the children only because they were already added
            // to Controls.
            DefaultStyleManager.Instance.RegisterControlRecursion(this);
            UpdateCondition();
        }
        #endregion

        #region 公开方法
        public void ReLoadSource()
        {

        }


        #endregion

        #region 私有方法
        private void Init()
        {
            InitData();
            InitDataRelation();
            InitID();
        }

        private void InitDataRelation()
        {
            // The combo is bound to pairs of display text and enum value, in the order
            // Enum.GetValues returns them. DisplayMember and ValueMember name the Key and Value
            // properties of KeyValuePair.
            CbxDataRelation.DataSource = Enum.GetValues<DataRelation>()
                                             .Select(x =>
                                             {
                                                 string name = string.Empty;
                                                 // The lookup key joins the type reached through
                                                 // ReflectedType, the enum name and the member name,
                                                 // so it depends on where DataRelation is declared.
                                                 string key = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x.ToString()}";

                                                 string text = LanguageManger.Instance.GetIDMessage(key, "text");
                                                 // A returned text equal to the key is treated as a
                                                 // miss. The lookup then falls back to the resource
                                                 // file, and then to the enum member name.
                                                 if(key == text)
                                                 {
                                                     // ResourceManager.GetString returns null for a
                                                     // missing key, which the empty check below then
                                                     // replaces with the member name.
                                                     name = Resources.ResourceManager.GetString(key);
                                                 }

                                                 else
                                                 {
                                                     name = text;
                                                 }

                                                 if (string.IsNullOrEmpty(name))
                                                 {
                                                     name = x.ToString();
                                                 }

                                                 return new KeyValuePair<string, DataRelation>(name, x);
                                             })
                                             .ToList();
            CbxDataRelation.DisplayMember = "Key";
            CbxDataRelation.ValueMember = "Value";
            // This is subscribed after DataSource is assigned, so binding the list does not write
            // into a Presenter that is still null.
            CbxDataRelation.SelectedValueChanged += (_, _) =>
            {
                // Setting SelectedValue in UpdateDataRelation can also raise this event, which
                // writes the same value back into the presenter.
                Presenter.DataRelation = (DataRelation)CbxDataRelation.SelectedValue;
            };
        }
        private void InitID()
        {
            BtnID.Click += (_, _) =>
            {
                SetID();
            };
        }


        private void InitData()
        {
            BtnData.Click += (_, _) =>
            {
                SetData();
            };
        }
        private void SetData()
        {
            // The keypad opens with the current Data as its start value, bounded by MaxData and
            // MinData, and its result replaces Presenter.Data. The ID keypad uses the same value
            // type.
            Presenter.Data = this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiData", "text"), Presenter.Data, Presenter.MaxData, Presenter.MinData, HexValueType._20BIT);

        }

        private void SetID()
        {
            // The cast keeps only the low 8 bits, so MaxID must stay within byte range for the
            // entered value to arrive unchanged.
            Presenter.ID = (byte)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage("SheZhiID", "text"), Presenter.ID, Presenter.MaxID, Presenter.MinID, HexValueType._20BIT);

        }


        #endregion

        #region 局部视图

        /// <summary>
        /// The presenter argument is only forwarded, and Update reads the Presenter property
        /// instead.
        /// </summary>
        public void UpdateView(object presenter, string propertyName)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the update on the UI thread without waiting, so the caller
                // may return before the view changes.
                BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }
        public void Update(object presenter, string propertyName)
        {
            // This runs before the Created check, so visibility and height follow the condition
            // even before the handle exists.
            UpdateCondition();

            // Before the handle exists, every property change except the condition is dropped.
            // OnLoad catches up with a full UpdateView.
            if (!Created) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                // Only the first method tagged with a matching UpdateProperty runs. A property
                // name with no tagged method does nothing.
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                          .Where(x =>
                          {
                              // GetCustomAttribute returns null for untagged methods, so only
                              // tagged ones can match.
                              var attribute = x.GetCustomAttribute<UpdatePropertyAttribute>();
                              return attribute != null && attribute.PropertyName == propertyName;
                          })
                          .FirstOrDefault()?
                          .Invoke(this, null);
            }
        }
        /// <summary>
        /// When Update reaches this with an empty name, UpdateCondition has already run once and
        /// runs again here. It only sets visibility and height, so a second call does no harm.
        /// </summary>
        private void UpdateView()
        {

            // An empty property name reruns every tagged method, UpdateCondition included. Their
            // order is whatever GetMethods returns.
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                      .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null)
                      .ToList()
                      .ForEach(x => x?.Invoke(this, null));

            // Refresh invalidates and repaints at once, so the new texts and visibility show
            // before control returns.
            Refresh();
        }
        [UpdateProperty(nameof(LINTrigSerialPrsnt.Condition))]
        private void UpdateCondition()
        {
            // With no presenter, the designer's layout and visibility stay as they are.
            if (Presenter is null) return;

            // Example: Condition.ID shows only LblID and BtnID at height 76. DataRelationAndData
            // shows both the ID and data pairs. Any other value hides the whole panel.
            switch (Presenter.Condition)
            {
                case Condition.DataRelation:
                    {
                        LblDataRelation.Visible = false;
                        CbxDataRelation.Visible = false;

                        LblData.Visible = true;
                        BtnData.Visible = true;

                        LblID.Visible = false;
                        BtnID.Visible = false;

                        Visible = true;
                    }
                    break;
                case Condition.ID:
                    {
                        LblDataRelation.Visible = false;
                        CbxDataRelation.Visible = false;

                        LblData.Visible = false;
                        BtnData.Visible = false;

                        LblID.Visible = true;
                        BtnID.Visible = true;

                        Visible = true;
                    }
                    break;
                case Condition.DataRelationAndData:
                    {

                        CbxDataRelation.Visible = false;
                        LblDataRelation.Visible = false;

                        LblData.Visible = true;
                        BtnData.Visible = true;

                        LblID.Visible = true;
                        BtnID.Visible = true;

                        Visible = true;
                    }
                    break;
                default:
                    {
                        LblDataRelation.Visible = false;
                        CbxDataRelation.Visible = false;

                        LblData.Visible = false;
                        BtnData.Visible = false;

                        LblID.Visible = false;
                        BtnID.Visible = false;

                        Visible = false;
                    }
                    break;
            }
            // A hidden panel collapses to zero height. Until the first condition update, the
            // designer height of 76 applies.
            Height = Presenter.Condition is Condition.DataRelation or Condition.ID or Condition.DataRelationAndData ? 76 : 0;
        }

        /// <summary>
        /// Places each given control at the left edge of column colnum, with the width split into
        /// maxColnumCount equal columns and a 14-pixel offset.
        /// </summary>
        private void SetColnum(int colnum, int maxColnumCount, params Control[] controls)
        {
            // Integer division: Width 498 with 3 columns puts column 1 at 498 / 3 * 1 + 14 = 180.
            Array.ForEach(controls, x => x.Left = this.Width / maxColnumCount * colnum + 14);
        }
        [UpdateProperty(nameof(LINTrigSerialPrsnt.DataRelation))]
        private void UpdateDataRelation()
        {
            // The combo looks up the item whose Value equals the boxed enum, so the value must be
            // one of the bound members for a match.
            CbxDataRelation.SelectedValue = Presenter.DataRelation;
        }
        [UpdateProperty(nameof(LINTrigSerialPrsnt.Data))]
        private void UpdateData()
        {
            // Uppercase hex with no padding and an "h" suffix, for example 0x1A3 becomes "1A3h".
            BtnData.Text = $"{Convert.ToString(Presenter.Data, 16).ToUpper()}h";
        }
        [UpdateProperty(nameof(LINTrigSerialPrsnt.ID))]
        private void UpdateID()
        {
            // Always at least two hex digits, for example 5 becomes "0x05".
            BtnID.Text = $"0x{Presenter.ID:X2}";
        }

        /// <summary>
        /// This designer-wired handler runs alongside the Click handler added in InitData, which
        /// does the actual work.
        /// </summary>
        private void BtnData_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// base.Dispose also disposes the child controls held in Controls.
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
        /// The layout has two rows at heights 4 and 37 within 498 by 76: the ID pair at x 10, the
        /// data pair at 249, and the hidden relation pair at 375. SuspendLayout and
        /// ResumeLayout(false) batch the property changes without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            DefaultHighlightPrompt dataPrompt = new DefaultHighlightPrompt();
            DefaultHighlightPrompt idPrompt = new DefaultHighlightPrompt();
            DefaultHighlightPrompt dataRelationPrompt = new DefaultHighlightPrompt();
            this.LblData = new GarviMexLabel();
            this.BtnData = new GarviMexIconButton();
            this.LblID = new GarviMexLabel();
            this.BtnID = new GarviMexIconButton();
            this.LblDataRelation = new GarviMexLabel();
            this.CbxDataRelation = new ComboBoxEx();
            this.SuspendLayout();
            // 
            // LblData
            // 
            this.LblData.BackColor = Color.Empty;
            this.LblData.BorderColor = Color.Black;
            this.LblData.BorderThickness = 0;
            this.LblData.CornerRadius = 0;
            this.LblData.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.LblData.HighlightPrompt = dataPrompt;
            this.LblData.LanguagePattern = default(LanguagePattern);
            this.LblData.Location = new Point(249, 4);
            this.LblData.Margin = new Padding(2, 3, 2, 3);
            this.LblData.MultyLineFlag = false;
            this.LblData.Name = "LblData";
            this.LblData.Size = new Size(180, 26);
            this.LblData.StyleFlags = StyleFlag.Font;
            this.LblData.StylizeFlag = true;
            this.LblData.TabIndex = 12;
            this.LblData.TextAlign = ContentAlignment.MiddleLeft;
            this.LblData.Token = null;
            // 
            // BtnData
            // 
            this.BtnData.BackColor = Color.Transparent;
            this.BtnData.BorderColor = Color.Black;
            this.BtnData.BorderThickness = 1;
            this.BtnData.CornerRadius = 0;
            this.BtnData.DaskArray = null;
            this.BtnData.DropKey = Keys.Space;
            this.BtnData.ForeColor = SystemColors.ActiveCaptionText;
            this.BtnData.Height = 36;
            this.BtnData.Icon = null;
            this.BtnData.IconOffset = 10;
            this.BtnData.IconSize = new Size(24, 24);
            this.BtnData.IndicatorColor = Color.FromArgb(40, 71, 193);
            this.BtnData.IsChoosed = false;
            this.BtnData.IsIndicatorShow = false;
            this.BtnData.LanguagePattern = default(LanguagePattern);
            this.BtnData.Location = new Point(249, 37);
            this.BtnData.Margin = new Padding(2, 3, 2, 3);
            this.BtnData.MouseinBackColor = Color.Transparent;
            this.BtnData.MouseinBorderColor = Color.Blue;
            this.BtnData.MouseInBorderThickness = 1;
            this.BtnData.MouseinForeColor = Color.Blue;
            this.BtnData.MouseinSvgForeColor = Color.Blue;
            this.BtnData.Name = "BtnData";
            this.BtnData.PressedBackColor = Color.Gray;
            this.BtnData.PressedBorderColor = Color.Blue;
            this.BtnData.PressedBorderThickness = 1;
            this.BtnData.PressedForeColor = Color.Blue;
            this.BtnData.PressedSvgForeColor = Color.Blue;
            this.BtnData.Size = new Size(180, 36);
            this.BtnData.StyleFlags = StyleFlag.Font;
            this.BtnData.StylizeFlag = true;
            this.BtnData.SVGForeColor = Color.Black;
            this.BtnData.SVGPath = "";
            this.BtnData.TabIndex = 13;
            this.BtnData.TextAlign = ContentAlignment.MiddleCenter;
            this.BtnData.Click += new EventHandler(this.BtnData_Click);
            // 
            // LblID
            // 
            this.LblID.BackColor = Color.Empty;
            this.LblID.BorderColor = Color.Black;
            this.LblID.BorderThickness = 0;
            this.LblID.CornerRadius = 0;
            this.LblID.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.LblID.HighlightPrompt = idPrompt;
            this.LblID.LanguagePattern = default(LanguagePattern);
            this.LblID.Location = new Point(10, 4);
            this.LblID.Margin = new Padding(2, 3, 2, 3);
            this.LblID.MultyLineFlag = false;
            this.LblID.Name = "LblID";
            this.LblID.Size = new Size(108, 26);
            this.LblID.StyleFlags = StyleFlag.Font;
            this.LblID.StylizeFlag = true;
            this.LblID.TabIndex = 10;
            this.LblID.Text = "ID";
            this.LblID.TextAlign = ContentAlignment.MiddleLeft;
            this.LblID.Token = null;
            // 
            // BtnID
            // 
            this.BtnID.BackColor = Color.Transparent;
            this.BtnID.BorderColor = Color.Black;
            this.BtnID.BorderThickness = 1;
            this.BtnID.CornerRadius = 0;
            this.BtnID.DaskArray = null;
            this.BtnID.DropKey = Keys.Space;
            this.BtnID.ForeColor = SystemColors.ActiveCaptionText;
            this.BtnID.Height = 36;
            this.BtnID.Icon = null;
            this.BtnID.IconOffset = 10;
            this.BtnID.IconSize = new Size(24, 24);
            this.BtnID.IndicatorColor = Color.FromArgb(40, 71, 193);
            this.BtnID.IsChoosed = false;
            this.BtnID.IsIndicatorShow = false;
            this.BtnID.LanguagePattern = default(LanguagePattern);
            this.BtnID.Location = new Point(10, 37);
            this.BtnID.Margin = new Padding(2, 3, 2, 3);
            this.BtnID.MouseinBackColor = Color.Transparent;
            this.BtnID.MouseinBorderColor = Color.Blue;
            this.BtnID.MouseInBorderThickness = 1;
            this.BtnID.MouseinForeColor = Color.Blue;
            this.BtnID.MouseinSvgForeColor = Color.Blue;
            this.BtnID.Name = "BtnID";
            this.BtnID.PressedBackColor = Color.Gray;
            this.BtnID.PressedBorderColor = Color.Blue;
            this.BtnID.PressedBorderThickness = 1;
            this.BtnID.PressedForeColor = Color.Blue;
            this.BtnID.PressedSvgForeColor = Color.Blue;
            this.BtnID.Size = new Size(183, 36);
            this.BtnID.StyleFlags = StyleFlag.Font;
            this.BtnID.StylizeFlag = true;
            this.BtnID.SVGForeColor = Color.Black;
            this.BtnID.SVGPath = "";
            this.BtnID.TabIndex = 11;
            this.BtnID.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblDataRelation
            // 
            this.LblDataRelation.BackColor = Color.Empty;
            this.LblDataRelation.BorderColor = Color.Black;
            this.LblDataRelation.BorderThickness = 0;
            this.LblDataRelation.CornerRadius = 0;
            this.LblDataRelation.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.LblDataRelation.HighlightPrompt = dataRelationPrompt;
            this.LblDataRelation.LanguagePattern = default(LanguagePattern);
            this.LblDataRelation.Location = new Point(375, 4);
            this.LblDataRelation.Margin = new Padding(0);
            this.LblDataRelation.MultyLineFlag = false;
            this.LblDataRelation.Name = "LblDataRelation";
            this.LblDataRelation.Size = new Size(108, 26);
            this.LblDataRelation.StyleFlags = StyleFlag.Font;
            this.LblDataRelation.StylizeFlag = true;
            this.LblDataRelation.TabIndex = 8;
            this.LblDataRelation.TextAlign = ContentAlignment.MiddleLeft;
            this.LblDataRelation.Token = null;
            this.LblDataRelation.Visible = false;
            // 
            // CbxDataRelation
            // 
            this.CbxDataRelation.BackColor = Color.White;
            this.CbxDataRelation.BorderColor = Color.Black;
            this.CbxDataRelation.BorderThickness = 0;
            this.CbxDataRelation.ContainerBackColor = null;
            this.CbxDataRelation.ContainerForeColor = null;
            this.CbxDataRelation.CornerRadius = 0;
            this.CbxDataRelation.DataSource = null;
            this.CbxDataRelation.DrawMode = DrawMode.OwnerDrawFixed;
            this.CbxDataRelation.DropDownHeight = 200;
            this.CbxDataRelation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CbxDataRelation.DropDownWidth = 108;
            this.CbxDataRelation.DropKey = Keys.Space;
            this.CbxDataRelation.DroppedDown = false;
            this.CbxDataRelation.FocusColor = Color.Blue;
            this.CbxDataRelation.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.CbxDataRelation.GetDisPlayName = null;
            this.CbxDataRelation.Height = 36;
            this.CbxDataRelation.ImageMode = false;
            this.CbxDataRelation.ItemHeight = 28;
            this.CbxDataRelation.KeyDropEnble = true;
            this.CbxDataRelation.LanguagePattern = default(LanguagePattern);
            this.CbxDataRelation.Location = new Point(375, 37);
            this.CbxDataRelation.Margin = new Padding(2, 3, 2, 3);
            this.CbxDataRelation.MaxDropDownItems = 8;
            this.CbxDataRelation.Name = "CbxDataRelation";
            this.CbxDataRelation.RectBtnWidth = 20;
            this.CbxDataRelation.SelectedBackColor = Color.Blue;
            this.CbxDataRelation.SelectedIndex = -1;
            this.CbxDataRelation.SelectedItem = null;
            this.CbxDataRelation.SelectedText = "";
            this.CbxDataRelation.Size = new Size(108, 36);
            this.CbxDataRelation.Soreted = false;
            this.CbxDataRelation.StyleFlags = StyleFlag.Font;
            this.CbxDataRelation.StylizeFlag = true;
            this.CbxDataRelation.TabIndex = 9;
            this.CbxDataRelation.Text = "";
            this.CbxDataRelation.TextAlign = HorizontalAlignment.Left;
            this.CbxDataRelation.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.CbxDataRelation.Visible = false;
            // 
            // LINTriggerSetControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.LblData);
            this.Controls.Add(this.BtnData);
            this.Controls.Add(this.LblID);
            this.Controls.Add(this.BtnID);
            this.Controls.Add(this.LblDataRelation);
            this.Controls.Add(this.CbxDataRelation);
            this.Margin = new Padding(2, 3, 2, 3);
            this.Name = "LINTriggerSetControl";
            this.Size = new Size(498, 76);
            this.ResumeLayout(false);
        }
    }
}
