/*
 * Provides the settings panel for an SPI decoder's framing: a framing-mode combo box and an
 * idle-timeout button that is visible only when the mode is IdleTime, while the decode-channel
 * controls stay hidden. OnLoad calls Init, which fills the combo box and reads the current values
 * from the SPIDecodePrsnt presenter. User edits write straight back to the presenter. Presenter
 * changes come back through UpdateView, which moves onto the UI thread and calls the methods
 * tagged with UpdateProperty. The _ArgToCtrl flag is raised while values are pushed into controls,
 * so the change handlers do not echo those values back to the presenter.
 */
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolSPI;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;

namespace GarviMex.Protocol.SPI
{
    /// <summary>
    /// 空闲时间
    /// </summary>
    [ToolboxItem(false)]
    public partial class IdleTimePage : UserControl, IProtocolView, IStylize
    {
        /// <summary>
        /// 通道号
        /// </summary>
        public ChannelId Id { get; set; }

        /// <summary>
        /// 主持者
        /// </summary>
        public IProtocolPrsnt Presenter { get; set; }

        /// <summary>
        /// Returns null when Presenter is some other type. Init and the handlers use it without a
        /// null check, so Presenter needs to be an SPIDecodePrsnt before the control loads.
        /// </summary>
        private SPIDecodePrsnt SPIDecodePrsnt => Presenter as SPIDecodePrsnt;

        /// <summary>
        /// 是否处于设计模式
        /// </summary>
        protected new bool DesignMode
        {
            get
            {
                bool designMode = false;
                designMode = DesignTimeHelper.InDesignMode(this, null);
                return designMode;
            }
        }

        /// <summary>
        /// True while presenter values are being copied into controls; the handlers check it and
        /// skip writing back.
        /// </summary>
        private bool _ArgToCtrl = false;

        /// <summary>
        /// 风格标识
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.Default;

        /// <summary>
        /// 是否风格化
        /// </summary>
        [Description("是否风格化")]
        [Browsable(true)]
        [DefaultValue(typeof(bool))]
        [Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public IdleTimePage()
        {
            InitializeComponent();
            ReloadLang();
            // Runs after InitializeComponent so that the recursive registration finds every child
            // control already created.
            DefaultStyleManager.Instance.RegisterControlRecursion(this);
        }

        private void ReloadLang()
        {
            LblFrameMode.Text = LanguageManger.Instance.GetIDMessage("MoShi");
            LblDecodeChannel.Text = LanguageManger.Instance.GetIDMessage("JieMaTongDao");
            LblIdleTime.Text = LanguageManger.Instance.GetIDMessage("ChaoShiShiJian");
        }

        /// <summary>
        /// 重载Source语言
        /// </summary>
        public void ReLoadSource()
        {
            ReloadLang();
        }

        /// <summary>
        /// 通知更新界面
        /// </summary>
        /// <param name="presenter">主持者</param>
        /// <param name="propertyName">属性名</param>
        public void UpdateView(object presenter, string propertyName)
        {

            // Callers may raise updates from worker threads; BeginInvoke queues the refresh on the
            // UI thread without blocking the caller.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<object, string>(this.Update), presenter, propertyName);
            }
            else
            {
                this.Update(presenter, propertyName);
            }
        }

        private void Update(object presenter, string propertyName)
        {
            // Updates that arrive before the handle exists are dropped; OnLoad's Init reads the
            // current presenter values anyway.
            if (!Created) return;

            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                // Picks the first non-public instance method whose UpdateProperty name matches,
                // e.g. "OutTime" resolves to SetTimeOut; an unmatched name finds nothing and is
                // ignored.
                var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                          .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute e && e.PropertyName == propertyName).FirstOrDefault();

                method?.Invoke(this, null);
            }
        }

        private void UpdateView()
        {
            if (DesignMode) return;

            this._ArgToCtrl = true;

            // A full refresh with an empty property name runs every tagged setter (frame mode,
            // timeout, decode channel) with _ArgToCtrl raised.
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null)
                .ToList()
                .ForEach(x => x?.Invoke(this, null));

            this.Refresh();
            this._ArgToCtrl = false;
        }

        /// <summary>
        /// 重新加载
        /// </summary>
        public void Reload()
        {
            ReLoadSource();
            this.Init();
        }

        /// <summary>引发 <see cref="E:System.Windows.Forms.UserControl.Load" /> 事件。</summary>
        /// <param name="e">包含事件数据的对象。</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The designer creates these hidden; Init then hides the idle-time pair again unless
            // the mode is IdleTime.
            LblFrameMode.Visible = true;
            LblIdleTime.Visible = true;
            CbxFrameMode.Visible = true;
            BtnIdleTime.Visible = true;
            this.Init();
        }

        private void Init()
        {
            if (DesignMode) return;

            _ArgToCtrl = true;
            this.InitFrameMode();
            this.InitIdleTime();
            _ArgToCtrl = false;
        }

        private void InitFrameMode()
        {
            // Detaching before rebinding DataSource keeps the rebind from reaching the handler;
            // the later += then leaves exactly one subscription, even when Reload repeats Init.
            this.CbxFrameMode.SelectedIndexChanged -= this.CbxFrameMode_SelectedValueChanged;

            this.CbxFrameMode.DataSource = Enum.GetValues<FramingMode>().Select(x =>
            {
                string frameMode = string.Empty;
                // Builds the key from the enclosing type's full name, the enum name and the value,
                // e.g. "GarviMex.ComModel.ProtocolSPI.FramingMode.IdleTime".
                string frameModeKey = x.GetType().ReflectedType.FullName + "." + x.GetType().Name + "." + x.ToString();
                string id = LanguageManger.Instance.GetIDMessage(frameModeKey);

                // A lookup that returns the key unchanged counts as a missing translation, so the
                // assembly's resource string is used instead.
                if (frameModeKey == id)
                {
                    frameMode = Properties.Resources.ResourceManager.GetString(frameModeKey);
                }
                else
                {
                    frameMode = id;
                }

                // 如果是空字符串  退回到显示枚举值名称
                if (string.IsNullOrEmpty(frameMode))
                {
                    frameMode = x.ToString();
                }
                return new KeyValuePair<string, object>(frameMode, x);

            }).ToList();

            this.CbxFrameMode.SelectedIndexChanged += this.CbxFrameMode_SelectedValueChanged;

            this.SetFrameMode();
        }

        private void CbxFrameMode_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // Writes the choice to the presenter and then shows the idle-time controls only
                // for IdleTime.
                this.SPIDecodePrsnt.FramingMode = (FramingMode)CbxFrameMode.SelectValue;
                BtnIdleTime.Visible = this.SPIDecodePrsnt.FramingMode == FramingMode.IdleTime;
                LblIdleTime.Visible = this.SPIDecodePrsnt.FramingMode == FramingMode.IdleTime;
            }
        }

        private void InitIdleTime()
        {
            BtnIdleTime.Visible = this.SPIDecodePrsnt.FramingMode == FramingMode.IdleTime;
            LblIdleTime.Visible = this.SPIDecodePrsnt.FramingMode == FramingMode.IdleTime;

            this.SetTimeOut();
            // Click and DoubleClick are removed and then re-added so that repeated Init calls
            // never stack handlers.
            ControlsHotKnob.Default.InitHotKnob(this.BtnIdleTime);
            this.BtnIdleTime.Click -= this.BtnIdleTime_Click;
            this.BtnIdleTime.Click += this.BtnIdleTime_Click;
            this.BtnIdleTime.DoubleClick -= this.BtnIdleTime_DoubleClick;
            this.BtnIdleTime.DoubleClick += this.BtnIdleTime_DoubleClick;
        }

        private void BtnIdleTime_Click(object? sender, EventArgs e)
        {
            // A single click binds the hot knob to the presenter's OutTime with a step of 0.1.
            ControlsHotKnob.Default.SetHotKnob(this.SPIDecodePrsnt, this.BtnIdleTime, nameof(this.SPIDecodePrsnt.OutTime), 0.1);
        }

        private void BtnIdleTime_DoubleClick(object? sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // Opens a numeric keyboard in seconds, seeded with the current timeout and the
                // presenter's max and min bounds, and stores the entered value as OutTime.
                SPIDecodePrsnt.OutTime = KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiChaoShiShiJian"), "s", SPIDecodePrsnt.OutTime, SPIDecodePrsnt.MaxOutTime,
                       SPIDecodePrsnt.MinOutTime, 2, true);
            }
        }

        private void CbxDecodeChannel_SelectedValueChanged(object sender, EventArgs e)
        {
            // Skips a default (null) selection, which would otherwise fail the cast to
            // DecodeChannel.
            if (!this._ArgToCtrl && CbxDecodeChannel.SelectValue != default)
            {
                this.SPIDecodePrsnt.DecodeChannel = (DecodeChannel)CbxDecodeChannel.SelectValue;
            }
        }

        [UpdateProperty(nameof(SPIDecodePrsnt.FramingMode))]
        private void SetFrameMode()
        {
            // Visibility is set here as well, because the combo box's change handler does nothing
            // while _ArgToCtrl is true.
            CbxFrameMode.SelectValue = this.SPIDecodePrsnt.FramingMode;
            BtnIdleTime.Visible = this.SPIDecodePrsnt.FramingMode == FramingMode.IdleTime;
            LblIdleTime.Visible = this.SPIDecodePrsnt.FramingMode == FramingMode.IdleTime;
        }

        [UpdateProperty(nameof(SPIDecodePrsnt.OutTime))]
        private void SetTimeOut()
        {
            // Formats OutTime with 2 digits, scaling in steps of 1000 to SI-prefixed seconds for
            // the button caption.
            this.BtnIdleTime.Text = SIHelper.ValueChangeToSI(this.SPIDecodePrsnt.OutTime, 2, "s", 1000d, true);
        }

        [UpdateProperty(nameof(SPIDecodePrsnt.DecodeChannel))]
        private void SetDecodeCH()
        {
            // Only selects the presenter's channel in the combo box; the combo box's own handler
            // is what writes a user's choice back.
            CbxDecodeChannel.SelectValue = this.SPIDecodePrsnt.DecodeChannel;
        }

        /// <summary>
        /// 更新阈值单位
        /// </summary>
        public void UpdateThresholdUnit()
        {
        }
    }
}
