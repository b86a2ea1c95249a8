/*
 * A WinForms page that edits the CAN trigger's ID settings: a frame direction list, an ID standard
 * list, and two buttons that open a hex keypad for the standard or extended ID. User edits are
 * written straight into CANTrigSerialPrsnt properties. Values flow back when the presenter calls
 * UpdateView with a property name, which runs by reflection the private method tagged with a
 * matching UpdateProperty attribute. The constructor builds the controls and binds the lists
 * without touching the presenter. OnLoad then runs every tagged method for a full refresh, and
 * Dispose detaches the page from its presenter.
 */
using GarviMex.Core.Decode;

using GarviMex.Controls.Common;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Common.Structs;
using GarviMex.Controls.Language;
using GarviMex.Controls.LanguageDefinition;
using static GarviMex.ComModel.ProtocolCAN;
using GarviMex.Core;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace GarviMex.Protocol.CAN
{
    /// <summary>
    /// CAN协议ID配置页
    /// </summary>
    [ToolboxItem(false)]
    public class CANIDPage : UserControl, ITriggerSerialView, IStylize
    {
        /// <summary>
        /// Click handlers, selection handlers and update methods all read this without a null
        /// check, so it has to be set before the page loads or takes input.
        /// </summary>
        public CANTrigSerialPrsnt Presenter { get; set; }
        /// <summary>
        /// The interface getter hands back the same typed presenter, so both views of the property
        /// always agree.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
        {
            get => Presenter;
            // Setting the interface property with any other presenter type throws
            // InvalidCastException.
            set => Presenter = (CANTrigSerialPrsnt)value;
        }
        protected bool DesignMode
        {
            get
            {
                return DesignTimeHelper.InDesignMode(this);
            }
        }
        /// <summary>
        /// FontVisual matches the StyleFlags given to every child control in InitializeComponent.
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.FontVisual;

        /// <summary>
        /// Each setting is a label with its editor. The standard and extended ID pairs sit in the
        /// same area (both labels at 244,62), and UpdataIDStandard shows only one of them.
        /// </summary>
        private GarviMexLabel LblIDFrameDirection;
        private SelectComboBox CbxIDFrameDirection;
        private GarviMexLabel LblIDStandard;
        private SelectComboBox CbxIDStandard;
        private GarviMexLabel LblStandardID;
        private GarviMexIconButton BtnStandardID;
        private GarviMexIconButton BtnExtendID;
        private GarviMexLabel LblExtendID;

        /// <summary>
        /// Defaults to true, the same value InitializeComponent gives each child control.
        /// </summary>
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        /// <summary>
        /// Dispose disposes this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls must exist before the language text is set and the lists are bound. Style
        /// registration comes last so it walks the finished control tree.
        /// </summary>
        public CANIDPage()
        {
            InitializeComponent();
            ReloadLang();
            InitView();
            DefaultStyleManager.Instance.RegisterControlRecursion(this);
        }

        /// <summary>
        /// Sets the four label texts from language keys, then rebuilds both lists so their item
        /// texts follow the current language. Each item pairs display text with the enum value, and
        /// the selection handlers read that value back.
        /// </summary>
        private void ReloadLang()
        {
            LblIDFrameDirection.Text = LanguageManger.Instance.GetIDMessage("ZhengFangXiang",Kind.text);
            LblIDStandard.Text = LanguageManger.Instance.GetIDMessage("IDBiaoZhun", Kind.text);
            LblStandardID.Text = LanguageManger.Instance.GetIDMessage("BiaoZhunID", Kind.text);
            LblExtendID.Text = LanguageManger.Instance.GetIDMessage("KuoZhanID", Kind.text);

            // Detached during the rebind so selection changes caused by the new DataSource are not
            // written to Presenter.IDFrameDirection.
            CbxIDFrameDirection.SelectedIndexChanged -= CbxIDFrameDirection_SelectedIndexChanged;
            CbxIDFrameDirection.DataSource = Enum.GetValues<IDFrameDirection>().Select(x =>
            {
                string txt = string.Empty;

                // The key is the enum's declaring type, enum name and member, e.g.
                // "Outer.IDStandard.Extended", so the enum must be nested in a type. GetIDMessage
                // returns the key itself when it has no entry; that is how a miss is detected and
                // the resource file is tried instead.
                string locKey = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                string locValue = LanguageManger.Instance.GetIDMessage(locKey, Kind.text);
                if (locKey == locValue)
                {
                    // ResourceManager.GetString returns null for a missing name, and the empty
                    // check below then falls back to the enum name.
                    txt = Properties.Resources.ResourceManager.GetString(locKey);
                }
                else
                {
                    txt = locValue;
                }

                // If neither the language table nor the resources have text, the raw enum name is
                // shown, so the list never has an empty entry.
                if (string.IsNullOrEmpty(txt))
                {
                    txt = x.ToString();
                }
                // The key is only display text. The Value holds the boxed enum, which the
                // selection handler unboxes from SelectValue, so the Value type must stay
                // IDFrameDirection.
                return new KeyValuePair<string, object>(txt, x);
            }).ToList();
            CbxIDFrameDirection.SelectedIndexChanged += CbxIDFrameDirection_SelectedIndexChanged;
            // Same detach and reattach as SetIDStandard when the language is reloaded.
            CbxIDStandard.SelectedIndexChanged -= CbxIDStandard_SelectedValueChanged;
            // Built the same way as the frame direction list, with IDStandard members as values.
            CbxIDStandard.DataSource = Enum.GetValues<IDStandard>().Select(x =>
            {
                string txt = string.Empty;

                string locKey = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                string locValue = LanguageManger.Instance.GetIDMessage(locKey, Kind.text);
                if (locKey == locValue)
                {
                    txt = Properties.Resources.ResourceManager.GetString(locKey);
                }
                else
                {
                    txt = locValue;
                }

                if (string.IsNullOrEmpty(txt))
                {
                    txt = x.ToString();
                }
                return new KeyValuePair<string, object>(txt, x);
            }).ToList();
            CbxIDStandard.SelectedIndexChanged += CbxIDStandard_SelectedValueChanged;
        }
        /// <summary>
        /// Re-reads the labels and list texts, e.g. after the active language changes.
        /// </summary>
        public void ReLoadSource()
        {
            ReloadLang();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //重载语言，直接在构造函数中设置语言无效，LanguageManager源数据还没有初始化（控件初始化LanguageManger可能就为空了）
            LblIDFrameDirection.Text = LanguageManger.Instance.GetIDMessage("ZhengFangXiang", Kind.text);
            LblIDStandard.Text = LanguageManger.Instance.GetIDMessage("IDBiaoZhun", Kind.text);
            LblStandardID.Text = LanguageManger.Instance.GetIDMessage("BiaoZhunID", Kind.text);
            LblExtendID.Text = LanguageManger.Instance.GetIDMessage("KuoZhanID", Kind.text);

            // Runs every tagged update method once, so the controls show the presenter's current
            // values the first time the page appears.
            UpdateView();
        }

        #region 界面更新

        /// <summary>
        /// An empty or null propertyName asks for a full refresh. Otherwise only the update method
        /// tagged with that name runs.
        /// </summary>
        public void UpdateView(object prsnt, string propertyName)
        {
            // Calls from other threads are queued with BeginInvoke and return before the view
            // changes.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
            }
            else
            {
                Update(prsnt, propertyName);
            }
        }
        /// <summary>
        /// Must run on the UI thread, because it touches controls directly; UpdateView is the
        /// thread-aware entry.
        /// </summary>
        public void Update(object presenter, string propertyName)
        {
            // Updates that arrive before the handle exists are dropped. OnLoad runs a full
            // refresh, so nothing is lost.
            if (Created == false)
                return;

            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                // Picks the first non-public instance method whose UpdateProperty name matches. An
                // unknown property name finds nothing and changes nothing.
                var method = GetType().GetMethods(System.Reflection.BindingFlags.Instance | BindingFlags.NonPublic)?.Where(x =>
                {
                    var attr = x.GetCustomAttribute<UpdatePropertyAttribute>();
                    return attr != null && attr.PropertyName == propertyName;
                }).FirstOrDefault();
                // Invoke passes no arguments, so any method tagged with UpdateProperty must take
                // no parameters.
                method?.Invoke(this, null);
            }
        }


        /// <summary>
        /// GetMethods returns methods in no guaranteed order, so a tagged method must not rely on
        /// another tagged method having run first. Public methods are searched as well as
        /// non-public ones, unlike the single-property path in Update.
        /// </summary>
        private void UpdateView()
        {
            //通过反射更新属性
            GetType().GetMethods(System.Reflection.BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).
                    Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).
                    ToList().ForEach(x =>
                    {
                        x?.Invoke(this, null);

                    });

            // Refresh invalidates the page and its children and repaints them at once, after all
            // values are applied.
            Refresh();
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        private void InitView()
        {
            // None of these steps reads Presenter; they only bind lists and attach handlers. That
            // is why the constructor can call them before any presenter is assigned.
            SetIDStandard();
            SetStandardID();
            SetFrameType();
            SetExtendID();
        }



        /// <summary>
        /// 设置ID标准
        /// </summary>
        private void SetIDStandard()
        {
            // The handler is detached while the list is rebound, so the selection changes caused
            // by the rebind are not written back to Presenter.IDStandard.
            CbxIDStandard.SelectedIndexChanged -= CbxIDStandard_SelectedValueChanged;
            CbxIDStandard.DataSource = Enum.GetValues<IDStandard>().Select(x =>
            {
                string txt = string.Empty;

                string locKey = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                string locValue = LanguageManger.Instance.GetIDMessage(locKey, Kind.text);
                if (locKey == locValue)
                {
                    txt = Properties.Resources.ResourceManager.GetString(locKey);
                }
                else
                {
                    txt = locValue;
                }

                if (string.IsNullOrEmpty(txt))
                {
                    txt = x.ToString();
                }
                return new KeyValuePair<string, object>(txt, x);
            }).ToList();
            CbxIDStandard.SelectedIndexChanged += CbxIDStandard_SelectedValueChanged;
        }

        private void CbxIDStandard_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectValue is the Value of the chosen KeyValuePair, the boxed IDStandard, which is
            // unboxed here.
            Presenter.IDStandard = (IDStandard)CbxIDStandard.SelectValue;
        }

        /// <summary>
        /// The standard and extended ID controls follow this value, so it must run whenever
        /// IDStandard changes.
        /// </summary>
        [UpdateProperty(nameof(Presenter.IDStandard))]
        private void UpdataIDStandard()
        {
            // Selects the list item whose value equals the presenter's standard.
            CbxIDStandard.SelectValue = Presenter.IDStandard;
            // Only one of the standard and extended ID pairs is visible at a time. The extended
            // pair is moved to the standard pair's left edge so both use the same slot.
            BtnExtendID.Visible = Presenter.IDStandard == IDStandard.Extended;
            LblExtendID.Visible = BtnExtendID.Visible;
            BtnStandardID.Visible = !BtnExtendID.Visible;
            LblStandardID.Visible = !LblExtendID.Visible;

            LblExtendID.Left=LblStandardID.Left;
            BtnExtendID.Left = LblExtendID.Left;
        }


        private void SetStandardID()
        {
            // Removing before adding keeps exactly one Click subscription if this runs more than
            // once.
            BtnStandardID.Click -= BtnStandardID_Click;
            BtnStandardID.Click += BtnStandardID_Click;
        }
        private void BtnStandardID_Click(object sender, EventArgs e)
        {
            // The keypad is bounded by the presenter's minimum and maximum standard ID. Its result
            // is cast to int before it is stored.
            Presenter.StandardID = (int)this.ShowHexNumberKeyboard<CANIDPage>(LanguageManger.Instance.GetIDMessage("SheZhiBiaoZhunID", Kind.text),
                Presenter.StandardID,
                Presenter.MaxStandardID,
                Presenter.MinStandardID, HexValueType.Hex32);
        }

        /// <summary>
        /// nameof gives just "StandardID", the string Update compares against the notified property
        /// name.
        /// </summary>
        [UpdateProperty(nameof(Presenter.StandardID))]
        private void UpdateStandardID()
        {
            // Shows at least three upper-case hex digits, e.g. 0x7F becomes "07Fh". Padding only
            // sets a minimum, so longer values are not cut.
            BtnStandardID.Text = Convert.ToString(Presenter.StandardID, 16).ToUpper().PadLeft(3, '0') + "h";
        }


        /// <summary>
        /// The same single-subscription pattern as SetStandardID, for the extended ID button.
        /// </summary>
        private void SetExtendID()
        {
            BtnExtendID.Click -= BtnExtendID_Click;
            BtnExtendID.Click += BtnExtendID_Click;
        }
        private void BtnExtendID_Click(object sender, EventArgs e)
        {
            // Same as the standard ID, with the extended ID limits.
            Presenter.ExtendedID = (int)this.ShowHexNumberKeyboard<CANIDPage>(LanguageManger.Instance.GetIDMessage("SheZhiKuoZhanID", Kind.text), Presenter.ExtendedID, Presenter.MaxExtendedID, Presenter.MinExtendedID, HexValueType.Hex32);
        }

        /// <summary>
        /// nameof gives "ExtendedID", the name the presenter must send to reach this method.
        /// </summary>
        [UpdateProperty(nameof(Presenter.ExtendedID))]
        private void UpdateExtendID()
        {
            // Shows at least five upper-case hex digits, e.g. 0x1ABCD becomes "1ABCDh" and 0x3F
            // becomes "0003Fh".
            BtnExtendID.Text = Convert.ToString(Presenter.ExtendedID, 16).ToUpper().PadLeft(5, '0') + "h";
        }


        /// <summary>
        /// 设置帧类型
        /// </summary>
        private void SetFrameType()
        {
            CbxIDFrameDirection.SelectedIndexChanged -= CbxIDFrameDirection_SelectedIndexChanged;
            // Built the same way as in ReloadLang, with IDFrameDirection members as values.
            CbxIDFrameDirection.DataSource = Enum.GetValues<IDFrameDirection>().Select(x =>
            {
                string txt = string.Empty;

                string locKey = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                string locValue = LanguageManger.Instance.GetIDMessage(locKey, Kind.text);
                if (locKey == locValue)
                {
                    txt = Properties.Resources.ResourceManager.GetString(locKey);
                }
                else
                {
                    txt = locValue;
                }

                if (string.IsNullOrEmpty(txt))
                {
                    txt = x.ToString();
                }
                return new KeyValuePair<string, object>(txt, x);
            }).ToList();
            // The handler is removed before the rebind and added after it, so exactly one
            // subscription exists.
            CbxIDFrameDirection.SelectedIndexChanged += CbxIDFrameDirection_SelectedIndexChanged;
        }

        private void CbxIDFrameDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unboxes the selected item's Value back to IDFrameDirection and stores it on the
            // presenter.
            Presenter.IDFrameDirection = (IDFrameDirection)CbxIDFrameDirection.SelectValue;
        }

        /// <summary>
        /// Matched against the notified name "IDFrameDirection".
        /// </summary>
        [UpdateProperty(nameof(Presenter.IDFrameDirection))]
        private void UpdateIDFrameDirection()
        {
            // Selects the list item whose value equals the presenter's frame direction.
            CbxIDFrameDirection.SelectValue =Presenter.IDFrameDirection;
        }
        #endregion
        /// <summary>
        /// Dispose can run with disposing false as well, so removing the view does not depend on
        /// that flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The view is removed from the presenter first, so the presenter stops sending updates
            // to a control that is being disposed.
            if (Presenter is TrigSerialPrsnt trigSerial)
            {
                trigSerial.TryRemoveView(this);
            }

            // Owned components are disposed only on an explicit Dispose, never from a finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call releases the window handle and disposes the child controls added in
            // InitializeComponent.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANIDPage));
            LblIDFrameDirection = new GarviMexLabel();
            CbxIDFrameDirection = new SelectComboBox();
            LblIDStandard = new GarviMexLabel();
            LblStandardID = new GarviMexLabel();
            this.BtnStandardID = new GarviMexIconButton();
            CbxIDStandard = new SelectComboBox();
            this.BtnExtendID = new GarviMexIconButton();
            LblExtendID = new GarviMexLabel();
            SuspendLayout();

            // 
            // LblIDFrameDirection
            // 
            LblIDFrameDirection.BackColor = System.Drawing.Color.Empty;
            LblIDFrameDirection.BorderColor = System.Drawing.Color.Black;
            LblIDFrameDirection.BorderThickness = 0;
            LblIDFrameDirection.CornerRadius = 0;
            LblIDFrameDirection.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            LblIDFrameDirection.HighlightPrompt = new DefaultHighlightPrompt();
            LblIDFrameDirection.IsOmittext = true;
            LblIDFrameDirection.LanguagePattern = LanguagePattern.Raw;
            LblIDFrameDirection.Location = new System.Drawing.Point(8, 0);
            LblIDFrameDirection.MultyLineFlag = false;
            LblIDFrameDirection.Name = "LblIDFrameDirection";
            LblIDFrameDirection.Size = new System.Drawing.Size(180, 23);
            LblIDFrameDirection.StyleFlags = StyleFlag.FontVisual;
            LblIDFrameDirection.StylizeFlag = true;
            LblIDFrameDirection.TabIndex = 2;
            LblIDFrameDirection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LblIDFrameDirection.Token = null;
            // 
            // CbxIDFrameDirection
            // 
            CbxIDFrameDirection.AutoSize = true;
            CbxIDFrameDirection.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxIDFrameDirection.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxIDFrameDirection.ComBorderColor = System.Drawing.Color.Blue;
            CbxIDFrameDirection.DataSource = (System.Collections.IList)resources.GetObject("CbxIDFrameDirection.DataSource");
            CbxIDFrameDirection.ExtText = "";
            CbxIDFrameDirection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            CbxIDFrameDirection.ForeColor = System.Drawing.Color.White;
            CbxIDFrameDirection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxIDFrameDirection.Location = new System.Drawing.Point(6, 26);
            CbxIDFrameDirection.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            CbxIDFrameDirection.MaximumSize = new System.Drawing.Size(9999, 9999);
            CbxIDFrameDirection.Name = "CbxIDFrameDirection";
            CbxIDFrameDirection.SelectIndex = -1;
            CbxIDFrameDirection.SelectValue = null;
            CbxIDFrameDirection.Size = new System.Drawing.Size(183, 30);
            CbxIDFrameDirection.StyleFlags = StyleFlag.FontVisual;
            CbxIDFrameDirection.StylizeFlag = true;
            CbxIDFrameDirection.TabIndex = 3;
            // 
            // LblIDStandard
            // 
            LblIDStandard.BackColor = System.Drawing.Color.Empty;
            LblIDStandard.BorderColor = System.Drawing.Color.Black;
            LblIDStandard.BorderThickness = 0;
            LblIDStandard.CornerRadius = 0;
            LblIDStandard.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            LblIDStandard.HighlightPrompt = new DefaultHighlightPrompt();
            LblIDStandard.IsOmittext = true;
            LblIDStandard.LanguagePattern = LanguagePattern.Raw;
            LblIDStandard.Location = new System.Drawing.Point(244, 0);
            LblIDStandard.MultyLineFlag = false;
            LblIDStandard.Name = "LblIDStandard";
            LblIDStandard.Size = new System.Drawing.Size(75, 23);
            LblIDStandard.StyleFlags = StyleFlag.FontVisual;
            LblIDStandard.StylizeFlag = true;
            LblIDStandard.TabIndex = 9;
            LblIDStandard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LblIDStandard.Token = null;
            // 
            // LblStandardID
            // 
            LblStandardID.BackColor = System.Drawing.Color.Empty;
            LblStandardID.BorderColor = System.Drawing.Color.Black;
            LblStandardID.BorderThickness = 0;
            LblStandardID.CornerRadius = 0;
            LblStandardID.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            LblStandardID.HighlightPrompt = new DefaultHighlightPrompt();
            LblStandardID.IsOmittext = true;
            LblStandardID.LanguagePattern = LanguagePattern.Raw;
            LblStandardID.Location = new System.Drawing.Point(244, 62);
            LblStandardID.MultyLineFlag = false;
            LblStandardID.Name = "LblStandardID";
            LblStandardID.Size = new System.Drawing.Size(101, 23);
            LblStandardID.StyleFlags = StyleFlag.FontVisual;
            LblStandardID.StylizeFlag = true;
            LblStandardID.TabIndex = 11;
            LblStandardID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LblStandardID.Token = null;
            // 
            // BtnStandardID
            // 
            this.BtnStandardID.Adjustable = false;
            this.BtnStandardID.BackColor = System.Drawing.Color.Transparent;
            this.BtnStandardID.BorderColor = System.Drawing.Color.Black;
            this.BtnStandardID.BorderThickness = 1;
            this.BtnStandardID.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnStandardID.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnStandardID.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnStandardID.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnStandardID.CornerRadius = 0;
            this.BtnStandardID.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnStandardID.DaskArray = null;
            this.BtnStandardID.DoubleClickEnable = true;
            this.BtnStandardID.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnStandardID.FineEnable = false;
            this.BtnStandardID.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnStandardID.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.BtnStandardID.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnStandardID.Height = 30;
            this.BtnStandardID.Icon = null;
            this.BtnStandardID.IconOffset = 10;
            this.BtnStandardID.IconSize = new System.Drawing.Size(24, 42);
            this.BtnStandardID.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnStandardID.IsChoosed = false;
            this.BtnStandardID.IsIndicatorShow = false;
            this.BtnStandardID.LanguagePattern = LanguagePattern.Raw;
            this.BtnStandardID.Location = new System.Drawing.Point(244, 95);
            this.BtnStandardID.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.BtnStandardID.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnStandardID.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnStandardID.MouseInBorderThickness = 1;
            this.BtnStandardID.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnStandardID.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnStandardID.Name = "BtnStandardID";
            this.BtnStandardID.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnStandardID.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnStandardID.PressedBorderThickness = 1;
            this.BtnStandardID.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnStandardID.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnStandardID.Size = new System.Drawing.Size(130, 30);
            this.BtnStandardID.StyleFlags = StyleFlag.FontVisual;
            this.BtnStandardID.StylizeFlag = true;
            this.BtnStandardID.SVGForeColor = System.Drawing.Color.Black;
            this.BtnStandardID.SVGPath = "";
            this.BtnStandardID.TabIndex = 16;
            this.BtnStandardID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CbxIDStandard
            // 
            CbxIDStandard.AutoSize = true;
            CbxIDStandard.BackColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxIDStandard.BorderColor = System.Drawing.Color.FromArgb(53, 54, 58);
            CbxIDStandard.ComBorderColor = System.Drawing.Color.Blue;
            CbxIDStandard.DataSource = (System.Collections.IList)resources.GetObject("CbxIDStandard.DataSource");
            CbxIDStandard.ExtText = "";
            CbxIDStandard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            CbxIDStandard.ForeColor = System.Drawing.Color.White;
            CbxIDStandard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CbxIDStandard.Location = new System.Drawing.Point(244, 26);
            CbxIDStandard.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            CbxIDStandard.MaximumSize = new System.Drawing.Size(9999, 9999);
            CbxIDStandard.Name = "CbxIDStandard";
            CbxIDStandard.SelectIndex = -1;
            CbxIDStandard.SelectValue = null;
            CbxIDStandard.Size = new System.Drawing.Size(130, 30);
            CbxIDStandard.StyleFlags = StyleFlag.FontVisual;
            CbxIDStandard.StylizeFlag = true;
            CbxIDStandard.TabIndex = 3;
            // 
            // BtnExtendID
            // 
            this.BtnExtendID.Adjustable = false;
            this.BtnExtendID.BackColor = System.Drawing.Color.Transparent;
            this.BtnExtendID.BorderColor = System.Drawing.Color.Black;
            this.BtnExtendID.BorderThickness = 1;
            this.BtnExtendID.ChoosedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnExtendID.ChoosedForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.BtnExtendID.ChoosedMouseinBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnExtendID.ChoosedPressedBackColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnExtendID.CornerRadius = 0;
            this.BtnExtendID.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnExtendID.DaskArray = null;
            this.BtnExtendID.DoubleClickEnable = true;
            this.BtnExtendID.DropKey = System.Windows.Forms.Keys.Space;
            this.BtnExtendID.FineEnable = false;
            this.BtnExtendID.FocusedBorderColor = System.Drawing.Color.DeepSkyBlue;
            this.BtnExtendID.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.BtnExtendID.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.BtnExtendID.Height = 34;
            this.BtnExtendID.Icon = null;
            this.BtnExtendID.IconOffset = 10;
            this.BtnExtendID.IconSize = new System.Drawing.Size(24, 24);
            this.BtnExtendID.IndicatorColor = System.Drawing.Color.FromArgb(40, 71, 193);
            this.BtnExtendID.IsChoosed = false;
            this.BtnExtendID.IsIndicatorShow = false;
            this.BtnExtendID.LanguagePattern = LanguagePattern.Raw;
            this.BtnExtendID.Location = new System.Drawing.Point(244, 91);
            this.BtnExtendID.MouseinBackColor = System.Drawing.Color.Transparent;
            this.BtnExtendID.MouseinBorderColor = System.Drawing.Color.Blue;
            this.BtnExtendID.MouseInBorderThickness = 1;
            this.BtnExtendID.MouseinForeColor = System.Drawing.Color.Blue;
            this.BtnExtendID.MouseinSvgForeColor = System.Drawing.Color.Blue;
            this.BtnExtendID.Name = "BtnExtendID";
            this.BtnExtendID.PressedBackColor = System.Drawing.Color.Gray;
            this.BtnExtendID.PressedBorderColor = System.Drawing.Color.Blue;
            this.BtnExtendID.PressedBorderThickness = 1;
            this.BtnExtendID.PressedForeColor = System.Drawing.Color.Blue;
            this.BtnExtendID.PressedSvgForeColor = System.Drawing.Color.Blue;
            this.BtnExtendID.Size = new System.Drawing.Size(186, 34);
            this.BtnExtendID.StyleFlags = StyleFlag.FontVisual;
            this.BtnExtendID.StylizeFlag = true;
            this.BtnExtendID.SVGForeColor = System.Drawing.Color.Black;
            this.BtnExtendID.SVGPath = "";
            this.BtnExtendID.TabIndex = 22;
            this.BtnExtendID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblExtendID
            // 
            LblExtendID.BackColor = System.Drawing.Color.Empty;
            LblExtendID.BorderColor = System.Drawing.Color.Black;
            LblExtendID.BorderThickness = 0;
            LblExtendID.CornerRadius = 0;
            LblExtendID.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            LblExtendID.HighlightPrompt = new DefaultHighlightPrompt();
            LblExtendID.IsOmittext = true;
            LblExtendID.LanguagePattern = LanguagePattern.Raw;
            LblExtendID.Location = new System.Drawing.Point(244, 62);
            LblExtendID.MultyLineFlag = false;
            LblExtendID.Name = "LblExtendID";
            LblExtendID.Size = new System.Drawing.Size(101, 23);
            LblExtendID.StyleFlags = StyleFlag.FontVisual;
            LblExtendID.StylizeFlag = true;
            LblExtendID.TabIndex = 21;
            LblExtendID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            LblExtendID.Token = null;
            // 
            // CANIDPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(this.BtnExtendID);
            Controls.Add(LblExtendID);
            Controls.Add(CbxIDStandard);
            Controls.Add(this.BtnStandardID);
            Controls.Add(LblStandardID);
            Controls.Add(LblIDStandard);
            Controls.Add(CbxIDFrameDirection);
            Controls.Add(LblIDFrameDirection);
            Name = "CANIDPage";
            Size = new System.Drawing.Size(539, 128);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
