/*
 * Lets the user pick a CAN FD trigger ID standard and ID value, and keeps these controls in step
 * with a CANFDTrigSerialPrsnt presenter. The constructor fills the combo boxes and binds the ID
 * button, and OnLoad localizes the labels and runs a full refresh. User edits go one way: combo
 * changes and the hex keyboard write straight into Presenter. Presenter changes come back through
 * UpdateView(object, string), which moves to the UI thread and uses reflection to call the private
 * method tagged with the matching UpdateProperty name. Each refresh of the ID standard swaps the
 * ID button's click handler between standard and extended editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static GarviMex.ComModel.ProtocolCANFD;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Protocol.CANFD.Properties;
using GarviMex.UserControls.Style;
using IDStandard = GarviMex.ComModel.ProtocolCANFD.IDStandard;
using GarviMex.Controls.Common.Structs;
using System.Reflection;
using GarviMex.Controls.Language;

namespace GarviMex.Protocol.CANFD
{
    [ToolboxItem(false)]
    public partial class CANFDIDPage : UserControl, ITriggerSerialView
    {
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

        [DefaultValue(true)]
        [Category("RalvoDor")]
        [Description("是否风格化")]
        [Browsable(true)]
        public bool StylizeFlag { get; set; } = true;

        /// <summary>
        /// Read by every update method and event handler without a null check, so it must be
        /// assigned before the control loads or the user touches a control.
        /// </summary>
        public CANFDTrigSerialPrsnt Presenter { get; set; }

        /// <summary>
        /// The setter casts, so assigning any ITriggerPrsnt that is not a CANFDTrigSerialPrsnt
        /// throws InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (CANFDTrigSerialPrsnt)value; }

        /// <summary>
        /// 获取是否处于编辑状态，通过 DesignTimeHelper 获取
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

        /// <summary>
        /// Alias of Presenter; the two names are used interchangeably below.
        /// </summary>
        private CANFDTrigSerialPrsnt CANFDTrigSerialPrsnt => Presenter;

        public CANFDIDPage()
        {
            InitializeComponent();
            // Comes after InitializeComponent because the recursive registration walks child
            // controls, which exist only once the designer code has run.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.Default);
            // Presenter is still null here, so InitView only fills the lists and binds the button;
            // selections are applied later by UpdateView.
            InitView();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The frame-direction label is hidden by the designer, but its text is still
            // localized.
            LblIDFrameDirection.Text = LanguageManger.Instance.GetIDMessage(nameof(Resources.ZhengFangXiang), "text");
            LblIDStandard.Text = LanguageManger.Instance.GetIDMessage(nameof(Resources.IDBiaoZhun), "text");
            LblStandardID.Text = LanguageManger.Instance.GetIDMessage(nameof(Resources.BiaoZhunID), "text");
            UpdateView();
        }

        /// <summary>
        /// Rebuilds both combo lists with fresh display text and, when a presenter is set,
        /// reselects its current values. Handlers are detached during the rebuild so that setting
        /// DataSource and SelectValue does not write back into the presenter.
        /// </summary>
        public void ReLoadSource()
        {
            CbxIDFrameDirection.SelectedIndexChanged -= CbxIDFrameDirection_SelectedValueChanged;
            CbxIDFrameDirection.DataSource = Enum.GetValues<IDFrameDirection>().Select(x =>
            {
                var text = string.Empty;
                // ReflectedType of a nested enum is its declaring type, so IDStandard.ID11 gives
                // the key "GarviMex.ComModel.ProtocolCANFD.IDStandard.ID11".
                var key = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                var result = LanguageManger.Instance.GetIDMessage(key, "text");
                // A result equal to the key is treated as a miss. The lookup then falls back to
                // this assembly's resources, and finally to the bare enum name when that is null
                // or empty.
                if (key == result)
                {
                    text = Resources.ResourceManager.GetString(key);
                }
                else
                {
                    text = result;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                return new KeyValuePair<string, object>(text, x);
            }).ToList();
            if (Presenter != null)
                CbxIDFrameDirection.SelectValue = Presenter.IDFrameDirection;
            CbxIDFrameDirection.SelectedIndexChanged += CbxIDFrameDirection_SelectedValueChanged;

            CbxIDStandard.SelectedIndexChanged -= CbxIDStandard_SelectedValueChanged;
            CbxIDStandard.DataSource = Enum.GetValues<IDStandard>().Select(x =>
            {
                var text = string.Empty;
                var key = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                var result = LanguageManger.Instance.GetIDMessage(key, "text");
                if (key == result)
                {
                    text = Resources.ResourceManager.GetString(key);
                }
                else
                {
                    text = result;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                return new KeyValuePair<string, object>(text, x);
            }).ToList();
            if (Presenter != null)
                CbxIDStandard.SelectValue = Presenter.IDStandard;
            CbxIDStandard.SelectedIndexChanged += CbxIDStandard_SelectedValueChanged;
        }

        /// <summary>
        /// A null selection, such as while the list is being rebuilt, is ignored rather than cast.
        /// </summary>
        private void CbxIDStandard_SelectedValueChanged(object sender, EventArgs e)
        {
            if (CbxIDStandard.SelectValue != null)
            {
                Presenter.IDStandard = (IDStandard)CbxIDStandard.SelectValue;
            }
        }
        private void CbxIDFrameDirection_SelectedValueChanged(object sender, EventArgs e)
        {
            if (CbxIDFrameDirection.SelectValue != null)
            {
                CANFDTrigSerialPrsnt.IDFrameDirection = (IDFrameDirection)CbxIDFrameDirection.SelectValue;
            }
        }

        /// <summary>
        /// Called from any thread. Off the UI thread, BeginInvoke queues Update without waiting; on
        /// the UI thread, Update runs at once.
        /// </summary>
        public void UpdateView(object prsnt, string propertyName)
        {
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
        /// The presenter argument is not read; values come from Presenter. Calls made before the
        /// handle exists are dropped, and OnLoad's full refresh catches up later.
        /// </summary>
        public void Update(object presenter, string propertyName)
        {
            if (!Created)
                return;
            // A null or empty property name means refresh everything.
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
                return;
            }
            // Only non-public instance methods are searched, and only the first match runs. A name
            // with no tagged method does nothing.
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x =>
            {
                var att = x.GetCustomAttribute<UpdatePropertyAttribute>();
                return att != null && att.PropertyName == propertyName;
            }).FirstOrDefault()?.Invoke(this, null);
        }

        private void UpdateView()
        {
            // Runs every tagged method; reflection gives no guaranteed order.
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null).ToList().ForEach(x =>
            {
                x?.Invoke(this, null);
            });
            Refresh();
        }

        private void InitView()
        {
            InitFrameType();
            SetIDStandard();
            SetStandardID();
        }
        private void InitFrameType()
        {
            // Detached while DataSource is replaced so filling the list cannot push a value into
            // the presenter.
            CbxIDFrameDirection.SelectedIndexChanged -= CbxIDFrameDirection_SelectedValueChanged;
            CbxIDFrameDirection.DataSource = Enum.GetValues<IDFrameDirection>().Select(x =>
            {
                var text = string.Empty;
                var key = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                var result = LanguageManger.Instance.GetIDMessage(key, "text");
                if (key == result)
                {
                    text = Resources.ResourceManager.GetString(key);
                }
                else
                {
                    text = result;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                return new KeyValuePair<string, object>(text, x);
            }).ToList();
            CbxIDFrameDirection.SelectedIndexChanged += CbxIDFrameDirection_SelectedValueChanged;

        }

        private void SetIDStandard()
        {
            CbxIDStandard.SelectedIndexChanged -= CbxIDStandard_SelectedValueChanged;
            CbxIDStandard.DataSource = Enum.GetValues<IDStandard>().Select(x =>
            {
                var text = string.Empty;
                var key = $"{x.GetType().ReflectedType.FullName}.{x.GetType().Name}.{x}";
                var result = LanguageManger.Instance.GetIDMessage(key, "text");
                if (key == result)
                {
                    text = Resources.ResourceManager.GetString(key);
                }
                else
                {
                    text = result;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                return new KeyValuePair<string, object>(text, x);
            }).ToList();
            CbxIDStandard.SelectedIndexChanged += CbxIDStandard_SelectedValueChanged;
        }
        private void SetStandardID()
        {
            // Clearing both handlers first leaves exactly one attached; removing a handler that is
            // not attached does nothing, so repeated calls never stack.
            RemoveAllClickHandler();
            BtnStandardID.Click += BtnStandardID_Click;
        }

        private void RemoveAllClickHandler()
        {
            BtnStandardID.Click -= BtnStandardID_Click;
            BtnStandardID.Click -= BtnExtendID_Click;
        }
        private void BtnStandardID_Click(object sender, EventArgs e)
        {
            // Opens the hex keypad seeded with the current ID and limited by the presenter's min
            // and max, then writes the returned value back as an int.
            Presenter.StandardID = (int)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage(nameof(Resources.SheZhiBiaoZhunID), "text"), Presenter.StandardID, Presenter.MaxStandardID, Presenter.MinStandardID, HexValueType.Int);
        }
        private void BtnExtendID_Click(object sender, EventArgs e)
        {
            Presenter.ExtendedID = (int)this.ShowHexNumberKeyboard(LanguageManger.Instance.GetIDMessage(nameof(Resources.SheZhiKuoZhanID), "text"), Presenter.ExtendedID, Presenter.MaxExtendedID, Presenter.MinExtendedID, HexValueType.Int);
        }
        private void SetExtendID()
        {
            RemoveAllClickHandler();
            // The same button is reused for extended IDs; only its click handler changes.
            BtnStandardID.Click += BtnExtendID_Click;
        }

        [UpdateProperty("IDFrameDirection")]
        private void UpdateIDFrameDirection()
        {
            CbxIDFrameDirection.SelectValue = Presenter.IDFrameDirection;
        }
        /// <summary>
        /// Both UpdateExtendID and UpdateStandardID write BtnStandardID.Text. A full refresh runs
        /// every [UpdateProperty] method in reflection order, so each writes only when the current
        /// standard edits its ID.
        /// </summary>
        [UpdateProperty("ExtendedID")]
        private void UpdateExtendID()
        {
            // With 11-bit standards the button shows StandardID, so this method leaves the text
            // alone.
            if (Presenter.IDStandard == IDStandard.ID11 || Presenter.IDStandard == IDStandard.FD11)
                return;
            // Example: ExtendedID 0x1ABCDE gives "1abcde", then "1ABCDE", padded to "001ABCDE",
            // shown as "0x001ABCDE".
            BtnStandardID.Text = "0x" + Convert.ToString(Presenter.ExtendedID, 16).ToUpper().PadLeft(8, '0');
        }
        [UpdateProperty("IDStandard")]
        private void UpdateIDStandard()
        {
            // Each case sets the caption, binds the matching click handler, and redraws the button
            // text for that ID width.
            CbxIDStandard.SelectValue = CANFDTrigSerialPrsnt.IDStandard;
            switch (CANFDTrigSerialPrsnt.IDStandard)
            {
                case IDStandard.ID11:
                    LblStandardID.Text = LanguageManger.Instance.GetIDMessage(nameof(Resources.BiaoZhunID), "text");
                    SetStandardID();
                    UpdateStandardID();
                    break;
                case IDStandard.ID29:
                    LblStandardID.Text = LanguageManger.Instance.GetIDMessage(nameof(Resources.KuoZhanID), "text");
                    SetExtendID();
                    UpdateExtendID();
                    break;
                case IDStandard.FD11:
                    LblStandardID.Text = LanguageManger.Instance.GetIDMessage(nameof(Resources.FDBiaoZhun), "text");
                    SetStandardID();
                    UpdateStandardID();
                    break;
                case IDStandard.FD29:
                    LblStandardID.Text = LanguageManger.Instance.GetIDMessage(nameof(Resources.FDKuoZhan), "text");
                    SetExtendID();
                    UpdateExtendID();
                    break;
                default:
                    // For an unlisted standard the button has no click handler, so clicking it
                    // does nothing.
                    RemoveAllClickHandler();
                    break;
            }
        }
        [UpdateProperty("StandardID")]
        private void UpdateStandardID()
        {
            // With 29-bit standards the button shows ExtendedID, so this method leaves the text
            // alone.
            if (Presenter.IDStandard == IDStandard.ID29 || Presenter.IDStandard == IDStandard.FD29)
                return;
            // Example: StandardID 0x7F gives "7f", then "7F", padded to "07F", shown as "0x07F".
            BtnStandardID.Text = "0x" + Convert.ToString(Presenter.StandardID, 16).ToUpper().PadLeft(3, '0');
        }
    }
}
