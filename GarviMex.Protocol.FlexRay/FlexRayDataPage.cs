/*
 * Binds the FlexRay trigger's data-match settings (data length, low and high data words, and an
 * optional byte offset) between a presenter and this panel. The presenter stores the byte count
 * zero-based and the panel shows it one-based. Values split at TpLength bytes: DataL holds up to
 * the first 8 bytes and DataH holds whatever lies beyond. User edits go through the click and
 * ValueChanged handlers into the presenter. Presenter notifications come back through
 * UpdateView(object, string), are marshalled to the UI thread, and are routed by property name to
 * the matching Update method. Presenter must be assigned before the control loads.
 */
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls.Style;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using GarviMex.Controls.Common.Structs;

namespace GarviMex.Protocol.FlexRay
{
    public partial class FlexRayDataPage : UserControl, ITriggerSerialView, IStylize
    {
        /// <summary>
        /// Byte capacity of DataL; any bytes past this count are held in DataH.
        /// </summary>
        const int TpLength = 8;
        public FlexRayTrigSerialPrsnt Presenter { get; set; }

        /// <summary>
        /// The setter casts, so assigning any other ITriggerPrsnt implementation throws
        /// InvalidCastException.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter { get => Presenter; set => Presenter = (FlexRayTrigSerialPrsnt)value; }
        /// <summary>
        /// Hides the inherited DesignMode and asks DesignTimeHelper instead.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                bool isDesignMode;
                isDesignMode = DesignTimeHelper.InDesignMode(this);
                return isDesignMode;
            }
        }

        #region IStylize接口实现
        /// <summary>
        /// 风格标记
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.StyleLIN;

        /// <summary>
        /// 是否风格化
        /// </summary>
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        #endregion

        public FlexRayDataPage()
        {
            // Child controls must exist before style registration walks them and before InitView
            // attaches handlers to them.
            InitializeComponent();
            //风格注册会递归子控件的风格注册，随着控件的增多，效率会变低
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.StyleLIN);
            InitView();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Texts are loaded first so the refresh that follows paints translated captions.
            ReLoadSource();

            UpdateView();

            ChkByteOffset.Checked = Presenter.HasDataOffset;
            LblByteOffsetLen.Visible = Presenter.HasDataOffset;
            BtnByteOffsetLen.Visible = Presenter.HasDataOffset;

            // The designer leaves Min and Max at the full double range, so this Value is assigned
            // before the presenter's narrower bounds are applied. Every bound is shifted by one
            // because the presenter's count is zero-based.
            BtnTrigDataLen.Value = Presenter.ByteCount + 1;
            BtnTrigDataLen.MaxValue = Presenter.MaxByteCount + 1;
            BtnTrigDataLen.MinValue = Presenter.MinByteCount + 1;
            BtnByteOffsetLen.Value = Presenter.ByteOffset;
            BtnByteOffsetLen.MinValue = Presenter.MinByteOffset;
            BtnByteOffsetLen.MaxValue = Presenter.MaxByteOffset;

        }

        /// <summary>
        /// 更新多语言文字
        /// </summary>
        public void ReLoadSource()
        {
            //多语言
            ChkByteOffset.CheckedText = LanguageManger.Instance.GetIDMessage("Kai");
            // Text is the caption shown when the switch is off, and CheckedText is the caption
            // shown when it is on.
            ChkByteOffset.Text = LanguageManger.Instance.GetIDMessage("Guan");
            LblTrigDataLen.Text = LanguageManger.Instance.GetIDMessage("ChuFaShuJuChangDu");
            LblDataH.Text = LanguageManger.Instance.GetIDMessage("ShuJuGaoWei");
            LblDataL.Text = LanguageManger.Instance.GetIDMessage("ShuJuDiWei");
            LblByteOffset.Text = LanguageManger.Instance.GetIDMessage("PianZhi");
            LblByteOffsetLen.Text = LanguageManger.Instance.GetIDMessage("ZiJiePianZhi");
        }

        private void InitView()
        {
            InitDataLen();
            InitByteOffsetLen();
        }

        private void InitDataLen()
        {
            // Removing the handlers before adding them keeps each one subscribed once, even if
            // this method runs again.
            BtnTrigDataLen.EditValueChicked -= BtnTrigDataLen_EditValueChicked;
            BtnTrigDataLen.ValueChanged -= BtnTrigDataLen_ValueChanged;
            // The value is shown as a byte, so any fraction is dropped from the display.
            BtnTrigDataLen.StringFormatFunc = args => ((byte)args).ToString();
            BtnTrigDataLen.EditValueChicked += BtnTrigDataLen_EditValueChicked;
            BtnTrigDataLen.ValueChanged += BtnTrigDataLen_ValueChanged;
        }

        private void BtnTrigDataLen_EditValueChicked(object sender, double args)
        {
            SetDataLen();
        }

        /// <summary>
        /// Value1 is taken as the new one-based length. It is converted back to zero-based and
        /// written only when it differs, so an echo from UpdateDataLen does not loop. Example: 9
        /// becomes ByteCount 8.
        /// </summary>
        private void BtnTrigDataLen_ValueChanged(object sender, (double Value, double Value1) args)
        {
            if ((byte)(args.Value1 - 1) != Presenter.ByteCount)
            {
                Presenter.ByteCount = (byte)(args.Value1 - 1);
                UpdateDataLen();
            }
        }

        private void InitByteOffsetLen()
        {
            BtnByteOffsetLen.EditValueChicked -= BtnByteOffsetLen_EditValueChicked;
            BtnByteOffsetLen.ValueChanged -= BtnByteOffsetLen_ValueChanged;
            BtnByteOffsetLen.StringFormatFunc = args => ((byte)args).ToString();
            BtnByteOffsetLen.EditValueChicked += BtnByteOffsetLen_EditValueChicked;
            BtnByteOffsetLen.ValueChanged += BtnByteOffsetLen_ValueChanged;
        }

        private void BtnByteOffsetLen_EditValueChicked(object sender, double args)
        {
            SetByteOffsetLen();
        }

        /// <summary>
        /// Writes to the presenter only on a real change, which avoids feeding back the value that
        /// UpdateByteOffsetLen just set.
        /// </summary>
        private void BtnByteOffsetLen_ValueChanged(object sender, (double Value, double Value1) args)
        {
            if ((byte)args.Value1 != Presenter.ByteOffset)
            {
                Presenter.ByteOffset = (byte)args.Value1;
            }
        }

        private void SetDataLen()
        {
            // The keyboard works in one-based lengths, so its current value and limits are shifted
            // up by one and the result is shifted back down by one before the byte cast.
            Presenter.ByteCount = (byte)(KeyboardToolkit.ShowNumberKeyboard<FlexRayDataPage>(this, LanguageManger.Instance.GetIDMessage("SheZhiChuFaShuJuChangDu"), "", Presenter.ByteCount + 1, Presenter.MaxByteCount + 1, Presenter.MinByteCount + 1, 2, true) - 1);
            UpdateDataLen();
        }

        private void SetByteOffsetLen()
        {
            Presenter.ByteOffset = (byte)KeyboardToolkit.ShowNumberKeyboard<FlexRayDataPage>(this, LanguageManger.Instance.GetIDMessage("SheZhiChuFaShuJuChangDu"), "", Presenter.ByteOffset, Presenter.MaxByteOffset, Presenter.MinByteOffset, 2, true);
            UpdateByteOffsetLen();
        }

        /// <summary>
        /// Called by the presenter, possibly from a non-UI thread; notifications for conditions
        /// other than IDData and IDHeader are ignored.
        /// </summary>
        public void UpdateView(object presenter, string propertyName)
        {
            // Only the IDData and IDHeader trigger conditions use this panel, so notifications for
            // other conditions are dropped before any marshalling.
            if (Presenter.Condition is not (ComModel.ProtocolFlexRay.Condition.IDData or ComModel.ProtocolFlexRay.Condition.IDHeader))
                return;
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the update asynchronously, so the caller does not wait for
                // the controls to repaint.
                this.BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }
        public void Update(object presenter, string propertyName)
        {
            // Skips updates that arrive before the window handle exists; OnLoad performs a full
            // refresh later.
            if (!Created) return;

            // A null or empty property name means "refresh everything".
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                switch (propertyName)
                {
                    case nameof(Presenter.DataL):
                        UpdateDataL();
                        break;
                    case nameof(Presenter.DataH):
                        UpdateDataH();
                        break;
                    case nameof(Presenter.ByteCount):
                        UpdateDataLen();
                        break;
                    case nameof(Presenter.HasDataOffset):
                        UpdateHasDataOffset();
                        break;
                    case nameof(Presenter.ByteOffset):
                        UpdateByteOffsetLen();
                        break;
                    default:
                        break;
                }

            }
        }

        private void UpdateView()
        {
            // Uses reflection to run every instance method marked with UpdateProperty. The call
            // order follows GetMethods, so no method here should depend on another having run
            // first.
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x => x?.Invoke(this, null));
            Refresh();
        }

        #region 界面逻辑

        private void BtnDataH_Click(object sender, EventArgs e)
        {
            SetDataH();
        }


        private void SetDataH()
        {
            // The current value and limits go through long for the hex keyboard, and the result is
            // cast back to ulong.
            Presenter.DataH = (ulong)KeyboardToolkit.ShowHexNumberKeyboard<FlexRayDataPage>(this, LanguageManger.Instance.GetIDMessage("SheZhiData"),
            (long)Presenter.DataH, (long)Presenter.MaxDataH, (long)Presenter.MinDataH, HexValueType.UINT64);
        }
        private void BtnDataL_Click(object sender, EventArgs e)
        {
            SetDataL();
        }

        private void SetDataL()
        {
            Presenter.DataL = (ulong)KeyboardToolkit.ShowHexNumberKeyboard<FlexRayDataPage>(this, LanguageManger.Instance.GetIDMessage("SheZhiData"),
            (long)Presenter.DataL, (long)Presenter.MaxDataL, (long)Presenter.MinDataL, HexValueType.UINT64);
        }


        private void ChkByteOffset_Click(object sender, EventArgs e)
        {
            SetHasDataOffset();
        }

        private void SetHasDataOffset()
        {
            // Only a real difference reaches the presenter; the offset length controls appear only
            // while the offset is enabled.
            if (Presenter.HasDataOffset != ChkByteOffset.Checked)
            {
                Presenter.HasDataOffset = ChkByteOffset.Checked;
                LblByteOffsetLen.Visible = Presenter.HasDataOffset;
                BtnByteOffsetLen.Visible = Presenter.HasDataOffset;
            }
        }


        [UpdateProperty(nameof(Presenter.DataL))]
        private void UpdateDataL()
        {
            // Pads to two hex digits per byte, capped at 8 bytes. Example: ByteCount 2 (3 bytes)
            // with DataL 0xAB shows "0000ABh"; ByteCount 7 or above pads to 16 digits.
            BtnDataL.Text = Presenter.DataL.ToString("X").ToUpper().PadLeft(2 * (Presenter.ByteCount >= TpLength - 1 ? TpLength : Presenter.ByteCount + 1), '0') + 'h';
        }

        [UpdatePropertyAttribute(nameof(Presenter.DataH))]
        private void UpdateDataH()
        {
            // DataH holds bytes only when the length exceeds 8. Example: ByteCount 9 (10 bytes)
            // pads DataH to 2*(9-8+1)=4 digits.
            if (Presenter.ByteCount > TpLength - 1)
            {
                BtnDataH.Text = Presenter.DataH.ToString("X").ToUpper().PadLeft(2 * (Presenter.ByteCount - TpLength + 1), '0') + 'h';
            }
            else
            {
                BtnDataH.Text = "00h";
            }
        }


        [UpdatePropertyAttribute(nameof(Presenter.ByteCount))]
        private void UpdateDataLen()
        {
            // Assigns Value only when it differs, so ValueChanged is not raised needlessly.
            if (BtnTrigDataLen.Value != Presenter.ByteCount + 1)
            {
                BtnTrigDataLen.Value = Presenter.ByteCount + 1;
            }
            LblDataH.Visible = Presenter.ByteCount > TpLength - 1;
            BtnDataH.Visible = LblDataH.Visible;
            // At 8 bytes or fewer there is no high part, so DataH is cleared.
            if (BtnTrigDataLen.Value <= TpLength)
            {
                Presenter.DataH = 0;
            }
            else if (BtnTrigDataLen.Value > TpLength)
            {
                if (Presenter.DataH != 0)
                {
                    string s = Presenter.DataH.ToString("X");
                    // Keeps only the lowest (length-8) bytes of DataH. Example: length 10 with
                    // DataH 0x123456 gives tpLen 4, which trims to "3456", so DataH becomes
                    // 0x3456.
                    int tpLen = ((int)BtnTrigDataLen.Value - TpLength) * 2;
                    if (tpLen < s.Length)
                    {
                        s = s.Substring(s.Length - tpLen);
                        if (!string.IsNullOrEmpty(s))
                        {
                            Presenter.DataH = Convert.ToUInt64(s, 16);
                        }
                    }
                }
            }
            // Shortening below 8 bytes trims DataL the same way. Example: length 2 with DataL
            // 0xABCDEF keeps the last 4 digits, "CDEF", so DataL becomes 0xCDEF.
            if (Presenter.ByteCount < TpLength)
            {
                if (Presenter.DataL != 0)
                {
                    string s = Presenter.DataL.ToString("X");
                    if (s.Length > BtnTrigDataLen.Value * 2)
                    {
                        s = s.Substring(s.Length - (int)BtnTrigDataLen.Value * 2);
                        if (!string.IsNullOrEmpty(s))
                        {
                            Presenter.DataL = Convert.ToUInt64(s, 16);
                        }
                    }
                }
            }

            // Both buttons are redrawn last because their padding depends on the new ByteCount and
            // the trimmed values.
            UpdateDataH();
            UpdateDataL();

        }

        [UpdatePropertyAttribute(nameof(Presenter.HasDataOffset))]
        private void UpdateHasDataOffset()
        {
            // Mirrors the presenter's flag onto the switch and the visibility of the offset
            // controls only when they disagree.
            if (ChkByteOffset.Checked != Presenter.HasDataOffset)
            {
                ChkByteOffset.Checked = Presenter.HasDataOffset;
                LblByteOffsetLen.Visible = Presenter.HasDataOffset;
                BtnByteOffsetLen.Visible = Presenter.HasDataOffset;
            }
        }
        [UpdatePropertyAttribute(nameof(Presenter.ByteOffset))]
        private void UpdateByteOffsetLen()
        {
            // The comparison is made as a byte to match the byte stored by the presenter, which
            // avoids a redundant Value write.
            if ((byte)BtnByteOffsetLen.Value != Presenter.ByteOffset)
            {
                BtnByteOffsetLen.Value = Presenter.ByteOffset;
            }
        }

        #endregion

    }
}
