/*
 * Shows the CS settings of an SPI decode presenter and lets the user edit them: the channel in a
 * combo box, the level state in a radio group, and the threshold on a button. User edits are
 * written straight into the presenter. Presenter changes come back through UpdateView, which moves
 * to the UI thread and uses reflection to run the private setter whose UpdateProperty attribute
 * names the changed property. The _ArgToCtrl and _ReLoadSource flags are raised while code itself
 * fills the controls, so the change handlers can skip those writes. Init does its one-time wiring
 * on the first OnLoad or Reload, and _IsLoaded keeps it from running twice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolSPI;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;

using static GarviMex.Core.TriggerPrsnt;

namespace GarviMex.Protocol.SPI
{
    /// <summary>
    /// CS settings page.
    /// </summary>
    [ToolboxItem(false)]
    public class CSPage : UserControl, IProtocolView, IStylize
    {
        private GarviMexLabel LblCS;
        private SelectComboBox CbxCS;
        private GarviMexLabel LblCSEdge;
        private UIRadioButtonGroup RbgCSEdge;
        private GarviMexLabel LblCSThreshold;
        private GarviMexIconButton BtnCSThreshold;

        #region UI properties definition
        /// <summary>
        /// Get or sets id.
        /// </summary>
        public GarviMex.ComModel.ChannelId Id { get; set; }
        #endregion

        #region proccess define
        /// <summary>
        /// 设置 / 获取 控制器.
        /// </summary>
        public IProtocolPrsnt Presenter { get; set; }

        /// <summary>
        /// Yields null when Presenter is not an SPIDecodePrsnt; only ReLoadSource and Dispose test
        /// for that before use.
        /// </summary>
        SPIDecodePrsnt SPIDecodePrsnt => this.Presenter as SPIDecodePrsnt;

        /// <summary>
        /// In design mode.
        /// </summary>
        protected bool DesignMode { get => DesignTimeHelper.InDesignMode(this); }

        /// <summary>
        /// Raised only inside ReLoadSource while the combo box source and selection are replaced,
        /// so both change handlers return without writing back.
        /// </summary>
        bool _ReLoadSource = false;
        /// <summary>
        /// Set while presenter values are pushed into controls; CbxCS_SelectedValueChanged and
        /// BtnCSThreshold_Click do nothing while it is true.
        /// </summary>
        bool _ArgToCtrl = false;

        /// <summary>
        /// 风格标志.
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Normal;

        /// <summary>
        /// 是否风格化.
        /// </summary>
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        #endregion proccess define

        /// <summary>
        /// Set at the end of Init; once true, InitCS and InitCSEdgeState skip binding and event
        /// subscription and only resync values.
        /// </summary>
        private bool _IsLoaded = false;

        private IContainer components = null;

        public CSPage()
        {
            InitializeComponent();

            ReloadLang();

            DefaultStyleManager.Instance.RegisterControlRecursion(this);

        }

        private void ReloadLang()
        {
            this.LblCS.Text = LanguageManger.Instance.GetIDMessage("PianXuanShuRu", "text");
            this.LblCSEdge.Text = LanguageManger.Instance.GetIDMessage("PianXuanYan", "text");
            this.LblCSThreshold.Text = LanguageManger.Instance.GetIDMessage("PianXuanYuZhi", "text");

            // Builds one radio item per LevelState, tagged with the value itself, in
            // Enum.GetValues order, which SetCSEdgeState relies on to map a value to an index. The
            // lookup key joins the enum's ReflectedType full name, enum name and member name. When
            // the language manager returns the key unchanged, the text comes from the assembly
            // resources instead; if that is null or empty, the member name is used.
            RbgCSEdge.ButtonItems = Enum.GetValues<LevelState>().Select(x =>
            {
                string text = string.Empty;
                var lngId = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x.ToString()}";
                var msg = LanguageManger.Instance.GetIDMessage(lngId, "text");
                if (lngId == msg)
                {
                    text = Properties.Resources.ResourceManager.GetString(lngId);
                }
                else
                {
                    text = msg;
                }

                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                var item = new RadioButtonItem()
                {
                    Tag = x,
                    Text = text,
                };
                return item;
            }).ToArray();
        }

        /// <summary>
        /// 重加载数据.
        /// </summary>
        public void ReLoadSource()
        {
            // Replacing the data source and setting SelectValue can raise SelectedIndexChanged,
            // and the flags keep that interim selection out of the presenter.
            _ArgToCtrl = true;
            _ReLoadSource = true;

            ReloadLang();

            if (SPIDecodePrsnt != null)
            {
                CbxCS.DataSource = SPIDecodePrsnt.ActivedChannels.GetDecodeChannels();
                CbxCS.SelectValue = SPIDecodePrsnt.CS;

                // After the first load this only resyncs the chosen button; before it, it also
                // rebuilds the items and subscribes the handler.
                InitCSEdgeState();
            }

            _ReLoadSource = false;

            _ArgToCtrl = false;


        }

        #region Interface Implementation
        /// <summary>
        /// 更新视图.
        /// </summary>
        /// <param name="presenter"></param>
        /// <param name="propertyName"></param>
        public void UpdateView(object presenter, string propertyName)
        {
            // Notifications may come from another thread; BeginInvoke queues Update on the UI
            // thread without blocking the caller.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<object, string>(Update), new object[] { presenter, propertyName });
            }
            else
            {
                Update(presenter, propertyName);
            }
        }
        private void Update(object presenter, string propertyName)
        {
            // Drops notifications that arrive before the control's handle has been created.
            if (!this.Created) return;
            // An empty name refreshes every setter. Otherwise the first attributed method naming
            // the property runs; for example, "CSThreshold" runs SetCSThreshold. A name that
            // matches nothing leaves m null, and nothing happens.
            if (string.IsNullOrEmpty(propertyName))
            {
                this.UpdateView();
            }
            else
            {

                _ArgToCtrl = true;

                var m = this.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute u && u.PropertyName == propertyName).FirstOrDefault();
                m?.Invoke(this, null);

                _ArgToCtrl = false;
            }
        }

        /// <summary>
        /// 更新CS阈值显示.
        /// </summary>
        public void UpdateThresholdUnit()
        {
            SetCSThreshold();
        }

        private void UpdateView()
        {
            if (!this.DesignMode)
            {
                _ArgToCtrl = true;

                // Invokes each method carrying UpdateProperty (SetCS, SetCSThreshold,
                // SetCSEdgeState) in the order reflection returns them.
                this.GetType()
                    .GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute)
                    .ToList()
                    .ForEach(x =>
                    {
                        x?.Invoke(this, null);
                    });

                this.Refresh();
                _ArgToCtrl = false;
            }
        }
        /// <summary>
        /// 重新加载数据源，并刷新控件功能.
        /// </summary>
        public void Reload()
        {
            // Sources are refreshed first; Init then does nothing if the page was already loaded.
            ReLoadSource();
            Init();
        }
        /// <summary>
        /// Load event.
        /// call Init().
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Init();
        }

        private void Init()
        {
            if (!this.DesignMode && !_IsLoaded)
            {
                _ArgToCtrl = true;

                InitCS();
                InitCSThreshold();
                InitCSEdgeState();

                _ArgToCtrl = false;

                _IsLoaded = true;
            }
        }
        #endregion Interface Implementation

        private void InitCS()
        {
            if (!_IsLoaded)
            {
                // Unsubscribing first keeps the binding's own selection change out of the handler
                // and prevents a double subscription.
                CbxCS.SelectedIndexChanged -= CbxCS_SelectedValueChanged;

                CbxCS.DataSource = this.SPIDecodePrsnt.ActivedChannels.GetDecodeChannels();

                CbxCS.SelectedIndexChanged += CbxCS_SelectedValueChanged;
            }
            SetCS();
        }

        private void CbxCS_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                if (_ReLoadSource) return;

                // After storing the user's choice, the threshold text is rebuilt from the
                // presenter's current values.
                SPIDecodePrsnt.CS = (GarviMex.ComModel.ChannelId)CbxCS.SelectValue;
                SetCSThreshold();
            }
        }

        private void InitCSThreshold()
        {
            // A single click hands the button to the hot-knob helper for the CSThreshold property,
            // with 0.02 passed as its last argument. A double click, wired in InitializeComponent,
            // opens the numeric keyboard instead.
            ControlsHotKnob.Default.InitHotKnob(this.BtnCSThreshold);
            this.BtnCSThreshold.Click += (_, _) =>
            {
                ControlsHotKnob.Default.SetHotKnob(SPIDecodePrsnt, this.BtnCSThreshold, nameof(SPIDecodePrsnt.CSThreshold), 0.02);
            };
            SetCSThreshold();
        }
        private void InitCSEdgeState()
        {
            if (!_IsLoaded)
            {
                RbgCSEdge.IndexChanged -= RbgCSEdge_IndexChanged;

                RbgCSEdge.ButtonItems = Enum.GetValues<LevelState>().Select(x =>
                {
                    string text = string.Empty;
                    var lngId = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x.ToString()}";
                    var msg = LanguageManger.Instance.GetIDMessage(lngId, "text");
                    if (lngId == msg)
                    {
                        text = Properties.Resources.ResourceManager.GetString(lngId);
                    }
                    else
                    {
                        text = msg;
                    }

                    if (string.IsNullOrEmpty(text))
                    {
                        text = x.ToString();
                    }
                    var item = new RadioButtonItem()
                    {
                        Tag = x,
                        Text = text,
                    };
                    return item;
                }).ToArray();

                RbgCSEdge.IndexChanged += RbgCSEdge_IndexChanged;
            }
            SetCSEdgeState();
        }

        private void RbgCSEdge_IndexChanged(object sender, EventArgs e)
        {
            // Only _ReLoadSource is checked here, so a change made by SetCSEdgeState during Init
            // or UpdateView writes back the same value it just read.
            if (_ReLoadSource) return;

            // The chosen item's Tag holds the LevelState assigned when the items were built.
            SPIDecodePrsnt.CSLevelState = (LevelState)RbgCSEdge.ButtonItems[RbgCSEdge.ChoosedButtonIndex].Tag;
        }

        [UpdateProperty(nameof(SPIDecodePrsnt.CS))]
        private void SetCS()
        {
            // Compares first so an unchanged value doesn't trigger a selection change.
            if ((GarviMex.ComModel.ChannelId)CbxCS.SelectValue != SPIDecodePrsnt.CS)
            {
                CbxCS.SelectValue = SPIDecodePrsnt.CS;
            }
        }

        [UpdateProperty(nameof(SPIDecodePrsnt.CSThreshold))]
        private void SetCSThreshold()
        {
            // Also called from the channel handler and from UpdateThresholdUnit, so the text
            // follows unit or channel changes even without a CSThreshold notification.
            this.BtnCSThreshold.Text = SIHelper.ValueChangeToSI(SPIDecodePrsnt.CSThreshold, 2, SPIDecodePrsnt.CSUnit, 1000d, true);
        }

        [UpdateProperty(nameof(SPIDecodePrsnt.CSLevelState))]
        private void SetCSEdgeState()
        {
            // The value's position in Enum.GetValues matches the item order; FindIndex yields -1
            // if no value matches.
            var index = Enum.GetValues<LevelState>().ToList().FindIndex(x => x == SPIDecodePrsnt.CSLevelState);

            if (index != RbgCSEdge.ChoosedButtonIndex)
            {
                RbgCSEdge.ChoosedButtonIndex = index;
            }
        }

        private void BtnCSThreshold_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // Opens the numeric keyboard with the title text, the unit, the current value, the
                // max and min bounds and 2, and stores whatever value it returns.
                SPIDecodePrsnt.CSThreshold = KeyboardToolkit.ShowNumberKeyboard(this,
                    LanguageManger.Instance.GetIDMessage("SheZhiYuZhi", "text"),
                    SPIDecodePrsnt.CSUnit,
                    SPIDecodePrsnt.CSThreshold,
                    SPIDecodePrsnt.MaxThresholdCS,
                    SPIDecodePrsnt.MinThresholdCS,
                    2,
                    true);
            }
        }

        /// <summary>
        /// 释放资源.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Asks the presenter to drop this view whether or not disposing is true.
            this.SPIDecodePrsnt?.TryRemoveView(this);
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two placeholder radio items are replaced by ReloadLang in the constructor, and the
        /// button's placeholder text is replaced by SetCSThreshold. The only event wired here is
        /// the threshold button's DoubleClick.
        /// </summary>
        private void InitializeComponent()
        {
            DefaultHighlightPrompt highlightPrompt1 = new DefaultHighlightPrompt();
            DefaultHighlightPrompt highlightPrompt2 = new DefaultHighlightPrompt();
            RadioButtonItem radioButtonItem1 = new RadioButtonItem();
            RadioButtonItem radioButtonItem2 = new RadioButtonItem();
            DefaultHighlightPrompt highlightPrompt3 = new DefaultHighlightPrompt();
            this.LblCS = new GarviMexLabel();
            this.CbxCS = new SelectComboBox();
            this.LblCSEdge = new GarviMexLabel();
            this.RbgCSEdge = new UIRadioButtonGroup();
            this.LblCSThreshold = new GarviMexLabel();
            this.BtnCSThreshold = new GarviMexIconButton();
            this.SuspendLayout();
            // 
            // LblCS
            // 
            this.LblCS.BackColor = Color.Empty;
            this.LblCS.BorderColor = Color.Black;
            this.LblCS.BorderThickness = 0;
            this.LblCS.CornerRadius = 0;
            this.LblCS.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.LblCS.HighlightPrompt = highlightPrompt1;
            this.LblCS.IsOmittext = true;
            this.LblCS.LanguagePattern = default(LanguagePattern);
            this.LblCS.Location = new Point(10, 5);
            this.LblCS.Margin = new Padding(0);
            this.LblCS.MultyLineFlag = false;
            this.LblCS.Name = "LblCS";
            this.LblCS.Size = new Size(130, 23);
            this.LblCS.StyleFlags = StyleFlag.Normal;
            this.LblCS.StylizeFlag = true;
            this.LblCS.TabIndex = 0;
            this.LblCS.TextAlign = ContentAlignment.MiddleLeft;
            this.LblCS.Token = null;
            this.LblCS.ToolTip = true;
            // 
            // CbxCS
            // 
            this.CbxCS.AutoSize = true;
            this.CbxCS.BackColor = Color.FromArgb(53, 54, 58);
            this.CbxCS.BorderColor = Color.FromArgb(53, 54, 58);
            this.CbxCS.ComBorderColor = Color.Blue;
            this.CbxCS.DataSource = null;
            this.CbxCS.ExtText = "";
            this.CbxCS.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.CbxCS.ForeColor = Color.White;
            this.CbxCS.Location = new Point(10, 33);
            this.CbxCS.MaximumSize = new Size(9999, 9999);
            this.CbxCS.Name = "CbxCS";
            this.CbxCS.SelectIndex = -1;
            this.CbxCS.SelectValue = null;
            this.CbxCS.Size = new Size(130, 39);
            this.CbxCS.StyleFlags = StyleFlag.Normal;
            this.CbxCS.StylizeFlag = true;
            this.CbxCS.TabIndex = 1;
            // 
            // LblCSEdge
            // 
            this.LblCSEdge.BackColor = Color.Empty;
            this.LblCSEdge.BorderColor = Color.Black;
            this.LblCSEdge.BorderThickness = 0;
            this.LblCSEdge.CornerRadius = 0;
            this.LblCSEdge.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.LblCSEdge.HighlightPrompt = highlightPrompt2;
            this.LblCSEdge.IsOmittext = true;
            this.LblCSEdge.LanguagePattern = default(LanguagePattern);
            this.LblCSEdge.Location = new Point(215, 5);
            this.LblCSEdge.MultyLineFlag = false;
            this.LblCSEdge.Name = "LblCSEdge";
            this.LblCSEdge.Size = new Size(144, 23);
            this.LblCSEdge.StyleFlags = StyleFlag.Normal;
            this.LblCSEdge.StylizeFlag = true;
            this.LblCSEdge.TabIndex = 2;
            this.LblCSEdge.TextAlign = ContentAlignment.MiddleLeft;
            this.LblCSEdge.Token = null;
            this.LblCSEdge.ToolTip = true;
            // 
            // RbgCSEdge
            // 
            this.RbgCSEdge.BorderColor = Color.Empty;
            this.RbgCSEdge.BorderThickness = 0;
            this.RbgCSEdge.ButtonBackColor = Color.DarkGray;
            this.RbgCSEdge.ButtonFont = null;
            radioButtonItem1.Icon = null;
            radioButtonItem1.Padding = new Padding(0);
            radioButtonItem1.Tag = null;
            radioButtonItem1.Text = "buttonItem";
            radioButtonItem2.Icon = null;
            radioButtonItem2.Padding = new Padding(0);
            radioButtonItem2.Tag = null;
            radioButtonItem2.Text = "buttonItem";
            this.RbgCSEdge.ButtonItems = new RadioButtonItem[] { radioButtonItem1, radioButtonItem2 };
            this.RbgCSEdge.ButtonOffset = 0;
            this.RbgCSEdge.ButtonTextColor = Color.Empty;
            this.RbgCSEdge.ChoosedButtonColor = Color.DeepSkyBlue;
            this.RbgCSEdge.ChoosedButtonIndex = 0;
            this.RbgCSEdge.ChoosedButtonTextColor = Color.Empty;
            this.RbgCSEdge.ContentBackColor = SystemColors.Control;
            this.RbgCSEdge.ContentPadding = new Padding(0);
            this.RbgCSEdge.FocusBorderColor = Color.White;
            this.RbgCSEdge.Height = 39;
            this.RbgCSEdge.LanguagePattern = default(LanguagePattern);
            this.RbgCSEdge.Location = new Point(215, 33);
            this.RbgCSEdge.Margin = new Padding(4);
            this.RbgCSEdge.Name = "RbgCSEdge";
            this.RbgCSEdge.Size = new Size(144, 39);
            this.RbgCSEdge.StyleFlags = StyleFlag.Normal;
            this.RbgCSEdge.StylizeFlag = true;
            this.RbgCSEdge.TabIndex = 3;
            // 
            // LblCSThreshold
            // 
            this.LblCSThreshold.BackColor = Color.Empty;
            this.LblCSThreshold.BorderColor = Color.Black;
            this.LblCSThreshold.BorderThickness = 0;
            this.LblCSThreshold.CornerRadius = 0;
            this.LblCSThreshold.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.LblCSThreshold.HighlightPrompt = highlightPrompt3;
            this.LblCSThreshold.IsOmittext = true;
            this.LblCSThreshold.LanguagePattern = default(LanguagePattern);
            this.LblCSThreshold.Location = new Point(440, 5);
            this.LblCSThreshold.MultyLineFlag = false;
            this.LblCSThreshold.Name = "LblCSThreshold";
            this.LblCSThreshold.Size = new Size(152, 23);
            this.LblCSThreshold.StyleFlags = StyleFlag.Normal;
            this.LblCSThreshold.StylizeFlag = true;
            this.LblCSThreshold.TabIndex = 4;
            this.LblCSThreshold.TextAlign = ContentAlignment.MiddleLeft;
            this.LblCSThreshold.Token = null;
            this.LblCSThreshold.ToolTip = true;
            // 
            // BtnCSThreshold
            // 
            this.BtnCSThreshold.Adjustable = false;
            this.BtnCSThreshold.BackColor = Color.Transparent;
            this.BtnCSThreshold.BorderColor = Color.Black;
            this.BtnCSThreshold.BorderThickness = 1;
            this.BtnCSThreshold.ChoosedBackColor = Color.FromArgb(40, 71, 193);
            this.BtnCSThreshold.ChoosedForeColor = Color.FromArgb(192, 192, 192);
            this.BtnCSThreshold.ChoosedMouseinBackColor = Color.FromArgb(40, 71, 193);
            this.BtnCSThreshold.ChoosedPressedBackColor = Color.FromArgb(40, 71, 193);
            this.BtnCSThreshold.CornerRadius = 0;
            this.BtnCSThreshold.Cursor = Cursors.Hand;
            this.BtnCSThreshold.DaskArray = null;
            this.BtnCSThreshold.DoubleClickEnable = true;
            this.BtnCSThreshold.DropKey = Keys.Space;
            this.BtnCSThreshold.FineEnable = true;
            this.BtnCSThreshold.FocusedBorderColor = Color.DeepSkyBlue;
            this.BtnCSThreshold.ForeColor = SystemColors.ActiveCaptionText;
            this.BtnCSThreshold.Height = 39;
            this.BtnCSThreshold.Icon = null;
            this.BtnCSThreshold.IconOffset = 10;
            this.BtnCSThreshold.IconSize = new Size(24, 24);
            this.BtnCSThreshold.IndicatorColor = Color.FromArgb(40, 71, 193);
            this.BtnCSThreshold.IsChoosed = false;
            this.BtnCSThreshold.IsIndicatorShow = false;
            this.BtnCSThreshold.LanguagePattern = default(LanguagePattern);
            this.BtnCSThreshold.Location = new Point(440, 33);
            this.BtnCSThreshold.MouseinBackColor = Color.Transparent;
            this.BtnCSThreshold.MouseinBorderColor = Color.Blue;
            this.BtnCSThreshold.MouseInBorderThickness = 1;
            this.BtnCSThreshold.MouseinForeColor = Color.Blue;
            this.BtnCSThreshold.MouseinSvgForeColor = Color.Blue;
            this.BtnCSThreshold.Name = "BtnCSThreshold";
            this.BtnCSThreshold.PressedBackColor = Color.Gray;
            this.BtnCSThreshold.PressedBorderColor = Color.Blue;
            this.BtnCSThreshold.PressedBorderThickness = 1;
            this.BtnCSThreshold.PressedForeColor = Color.Blue;
            this.BtnCSThreshold.PressedSvgForeColor = Color.Blue;
            this.BtnCSThreshold.Size = new Size(130, 39);
            this.BtnCSThreshold.StyleFlags = StyleFlag.Normal;
            this.BtnCSThreshold.StylizeFlag = true;
            this.BtnCSThreshold.SVGForeColor = Color.Black;
            this.BtnCSThreshold.SVGPath = "";
            this.BtnCSThreshold.TabIndex = 5;
            this.BtnCSThreshold.Text = "GarviMexIconButton1";
            this.BtnCSThreshold.TextAlign = ContentAlignment.MiddleCenter;
            this.BtnCSThreshold.DoubleClick += new EventHandler(this.BtnCSThreshold_Click);
            // 
            // CSPage
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.BtnCSThreshold);
            this.Controls.Add(this.LblCSThreshold);
            this.Controls.Add(this.RbgCSEdge);
            this.Controls.Add(this.LblCSEdge);
            this.Controls.Add(this.CbxCS);
            this.Controls.Add(this.LblCS);
            this.Margin = new Padding(0);
            this.Name = "CSPage";
            this.Size = new Size(595, 79);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
