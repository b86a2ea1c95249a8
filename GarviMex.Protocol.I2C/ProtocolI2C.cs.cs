/*
 * Provides a WinForms control that edits an I2C decode's SCL and SDA source channels, their
 * thresholds and the address bit width, reading and writing them on Presenter cast to
 * I2CDecodePrsnt. On load, Init binds a destination decode, wires control events once, and copies
 * presenter values into the controls while _ArgToCtrl is set, so the selection handlers do not
 * write them back. Changes from the presenter arrive through UpdateView, which moves to the UI
 * thread, pushes the changed property to the destination decode by reflection, and then runs the
 * method whose UpdateProperty attribute names that property. Presenter must be an I2CDecodePrsnt
 * before the control loads, since most members dereference it without a null check.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolI2C;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Core.Tools;
using GarviMex.UserControls.Style;

namespace GarviMex.Protocol.I2C
{
    [ToolboxItem(false)]
    public partial class I2CSetControl : UserControl, IProtocolView, IStylize
    {
        #region Property
        /// <summary>
        /// 通道ID
        /// </summary>
        public ChannelId Id { get; set; }
        /// <summary>
        /// Designer参数,避免显示异常
        /// </summary>
        protected bool DesignMode => GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);
        /// <summary>
        /// I2C解码同步控制,相互绑定的
        /// </summary>
        private I2CDecodePrsnt destinDecodePrsnt;
        /// <summary>
        /// I2C解码目标参数
        /// </summary>
        private I2CDecodePrsnt DestinDecodePrsnt
        {
            // Binding a different decode first pulls every public read/write property of that
            // decode into this control's presenter, so both start from the destination's state;
            // the pull is skipped when either side is null.
            set
            {
                // GetDestinPrsnt assigns this on every call, so the early return keeps an
                // unchanged binding from copying the destination's values over the presenter
                // again.
                if (destinDecodePrsnt == value) return;
                destinDecodePrsnt = value;
                if (I2CDecodePrsnt != null && value != null)
                {
                    typeof(I2CDecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.CanWrite && x.CanRead).ToList().ForEach(x => { x.SetValue(I2CDecodePrsnt, x.GetValue(value)); });
                }
            }
            get => destinDecodePrsnt;
        }
        /// <summary>
        /// I2C解码类
        /// </summary>
        private I2CDecodePrsnt I2CDecodePrsnt => Presenter as I2CDecodePrsnt;

        /// <summary>
        /// Set by the owner; when it is not an I2CDecodePrsnt, I2CDecodePrsnt is null, and the Init
        /// steps, ReLoadSource and the update methods dereference it.
        /// </summary>
        public IProtocolPrsnt Presenter { get; set; }
        /// <summary>
        /// 避免状态机反馈
        /// </summary>
        private bool _ArgToCtrl = false;

        /// <summary>
        /// True only while ReLoadSource replaces the combo data sources and selections, so the
        /// SelectedIndexChanged handlers ignore the changes this causes.
        /// </summary>
        private bool _ReLoadSource = false;
        #endregion

        #region Style
        /// <summary>
        /// 风格参数
        /// </summary>
        [Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.BackColor;
        /// <summary>
        /// 风格切换
        /// </summary>
        [Description("是否风格化"), Browsable(true), DefaultValue(typeof(bool)), Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;
        #endregion

        #region Default
        /// <summary>
        /// 是否加载
        /// </summary>
        private bool _IsLoaded = false;
        /// <summary>
        /// 默认构造方法
        /// </summary>
        public I2CSetControl()
        {
            // The child controls must exist before InitView registers them recursively with the
            // style manager.
            InitializeComponent();

            InitView();
        }

        /// <summary>
        /// 重载数据源
        /// </summary>
        public void Reload()
        {
            // Captions and channel lists are refreshed first, then Init re-reads presenter values;
            // because _IsLoaded is already true, the one-time handlers for the combos and bit
            // width are not attached again.
            ReLoadSource();
            Init();
        }
        #endregion

        #region Init

        /// <summary>
        /// 加载时初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Init runs after base.OnLoad, so Presenter has to be set by then.
            Init();
        }

        public void ReLoadSource()
        {
            _ReLoadSource = true;
            LblSCLK.Text = "SCL";
            LblSCLKThreshold.Text = LanguageManger.Instance.GetIDMessage("ShiZhongYuZhi");
            LblSDA.Text = "SDA";
            LblSDAThreshold.Text = LanguageManger.Instance.GetIDMessage("ShuJuYuZhi");
            LblBitWidth.Text = LanguageManger.Instance.GetIDMessage("DiZhiChangDu");
            // Each combo gets its own list of active decode channels, and its selection is set
            // again from the presenter right after.
            CbxSCLK.DataSource = I2CDecodePrsnt.ActivedChannels.GetDecodeChannels(true);
            CbxSCLK.SelectValue = I2CDecodePrsnt.SCLK;
            CbxSDA.DataSource = I2CDecodePrsnt.ActivedChannels.GetDecodeChannels(true);
            CbxSDA.SelectValue = I2CDecodePrsnt.SDA;
            _ReLoadSource = false;
        }
        /// <summary>
        /// 初始化UI
        /// </summary>
        private void Init()
        {
            if (DesignMode) return;//设计器模式下不执行
            // _ArgToCtrl stays true across all Init steps, so the SCL and SDA selection handlers
            // and the threshold double-click handlers ignore events raised while values are copied
            // into the controls.
            _ArgToCtrl = true;
            // The destination is bound before the controls are filled, because binding a new
            // destination copies its values into the presenter that the following steps display.
            GetDestinPrsnt();
            Presenter?.TryAddView(this);
            InitHotKnob();
            InitSCLK();
            InitSDA();
            InitSCLKThreshold();
            InitSDAThreshold();
            InitAddressBitWidth();
            // Marks the one-time event wiring as done, so later Init calls from Reload only
            // refresh values.
            _IsLoaded = true;
            _ArgToCtrl = false;

        }
        private void InitAddressBitWidth()
        {
            // Builds one radio item per AddrBitWidth value in enum order, captioned 7bit or 10bit
            // (any other value also shows 7bit), with the enum value in Tag; the list is rebuilt
            // on every Init.
            CbxAddressBitWidth.ButtonItems = Enum.GetValues<AddrBitWidth>().Select(x => { var bt = new UserControls.RadioButtonItem { Text = x switch { AddrBitWidth.SevenBits => "7bit", AddrBitWidth.TenBits => "10bit", _ => "7bit" }, Tag = x }; return bt; }).ToArray();

            if (!_IsLoaded)
            {
                // The handler reads the Tag of the currently chosen item, so it keeps working
                // after ButtonItems is rebuilt; unlike the combo handlers it does not check
                // _ArgToCtrl.
                CbxAddressBitWidth.IndexChanged += (_, _) => { I2CDecodePrsnt.BitWidth = (AddrBitWidth)CbxAddressBitWidth.ButtonItems[CbxAddressBitWidth.ChoosedButtonIndex].Tag; };
            }
            // The index is the position of the presenter's BitWidth in enum order, which matches
            // the item order above; FindIndex gives -1 when the value is not among the enum
            // values.
            CbxAddressBitWidth.ChoosedButtonIndex = Enum.GetValues<AddrBitWidth>().ToList().FindIndex(x => x == I2CDecodePrsnt.BitWidth);


        }
        /// <summary>
        /// UI查找目标解码
        /// </summary>
        private void GetDestinPrsnt()
        {
            if (I2CDecodePrsnt == null) return;
            // In trigger mode the destination is the first I2C decode among the channel decodes,
            // and that decode is marked as trigger too.
            if (I2CDecodePrsnt.IsTrigger)
            {
                var destinI2CDecodePrsnt = Presenter.GetChannlesDecodePrsnt().Where(x => (x as I2CDecodePrsnt) is not null).Cast<I2CDecodePrsnt>().FirstOrDefault();
                if (destinI2CDecodePrsnt != null) destinI2CDecodePrsnt.IsTrigger = true;
                DestinDecodePrsnt = destinI2CDecodePrsnt;
            }
            else
            {
                // Outside trigger mode the channel decode for this control's Id is used and its
                // trigger flag is cleared; with more than one I2C decode it is bound only when its
                // SDA channel equals this presenter's SDA, otherwise nothing is bound.
                var decodes = Presenter.GetChannlesDecodePrsnt().Where(x => (x as I2CDecodePrsnt) is not null).Cast<I2CDecodePrsnt>();
                if (decodes.ToList().Count > 1)
                {
                    var prsnt = (Presenter.GetDecodePrsnt(Id) as I2CDecodePrsnt);
                    if (prsnt != null && prsnt.SDA == I2CDecodePrsnt.SDA)
                    {
                        prsnt.IsTrigger = false;
                        DestinDecodePrsnt = prsnt;
                    }
                    else DestinDecodePrsnt = null;
                }
                else
                {
                    var prsnt = (Presenter.GetDecodePrsnt(Id) as I2CDecodePrsnt);
                    if (prsnt != null)
                    {
                        prsnt.IsTrigger = false;

                        // With one I2C decode or none, a decode that is this control's own
                        // presenter is not bound, so the presenter never synchronizes with itself.
                        if (prsnt == I2CDecodePrsnt) DestinDecodePrsnt = null;
                        else DestinDecodePrsnt = prsnt;
                    }
                    else DestinDecodePrsnt = null;
                }

            }
        }
        /// <summary>
        /// 解码参数同步
        /// </summary>
        /// <param name="propertyName">参数名称</param>
        private void DecodeSynchronization(string propertyName)
        {
            // Rebinding first means a newly found destination pulls its values into the presenter
            // through the DestinDecodePrsnt setter before the push below.
            GetDestinPrsnt();//查找目标解码
            if (DestinDecodePrsnt == null) return;
            // An empty name copies every public read/write property from the presenter to the
            // destination; a name copies only that property, the lookup also finds non-public
            // ones, and an unknown or read-only name copies nothing.
            if (string.IsNullOrEmpty(propertyName))
            {
                typeof(I2CDecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.CanWrite && x.CanRead).ToList().ForEach(x => { x.SetValue(DestinDecodePrsnt, x.GetValue(I2CDecodePrsnt)); });
            }
            else
            {
                var propertyInfo = typeof(I2CDecodePrsnt).GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                if (propertyInfo != null && propertyInfo.CanWrite && propertyInfo.CanRead)
                    propertyInfo.SetValue(DestinDecodePrsnt, propertyInfo.GetValue(I2CDecodePrsnt));

            }
        }

        /// <summary>
        /// 初始化热旋钮
        /// </summary>
        private void InitHotKnob()
        {
            // Both threshold buttons are registered as knobs; keyboard entry on these buttons is
            // wired to double-click by the designer.
            ControlsHotKnob.Default.InitHotKnob(new UserControls.IKnob[] { BtnSCLKThreshold, BtnSDAThreshold });

            // A single click hands ControlsHotKnob the presenter, the button, the threshold
            // property name and 0.02 converted from milli to milli prefix.
            BtnSCLKThreshold.Click += (_, _) => { ControlsHotKnob.Default.SetHotKnob(I2CDecodePrsnt, BtnSCLKThreshold, "SCLKThreshold", Quantity.ConvertByPrefix(0.02, Prefix.Milli, Prefix.Milli)); };
            BtnSDAThreshold.Click += (_, _) => { ControlsHotKnob.Default.SetHotKnob(I2CDecodePrsnt, BtnSDAThreshold, "SDAThreshold", Quantity.ConvertByPrefix(0.02, Prefix.Milli, Prefix.Milli)); };
        }

        /// <summary>
        /// I2C SDA设置
        /// </summary>
        private void InitSDA()
        {
            //初始化UI
            
            if (!_IsLoaded)
            {
                // The SDA list is assigned here only on first load; later refreshes of it come
                // from ReLoadSource, unlike InitSCLK, which resets its list on every Init.
                CbxSDA.DataSource = I2CDecodePrsnt.ActivedChannels.GetDecodeChannels(true);
                CbxSDA.SelectedIndexChanged += (_, _) =>
                {
                    // Selection changes made by the code itself are ignored; a user change writes
                    // the channel to the presenter and redraws the threshold text, which takes its
                    // unit from the presenter.
                    if (_ArgToCtrl) return;
                    if (_ReLoadSource) return;
                    I2CDecodePrsnt.SDA = (ChannelId)CbxSDA.SelectValue;//UI->参数

                    UpdateSDAThreshold();

                };
            }
            // Set after the handler is attached but while _ArgToCtrl is true, so it only shows the
            // presenter's channel.
            CbxSDA.SelectValue = I2CDecodePrsnt.SDA;
        }

        /// <summary>
        /// I2C SDA数据阈值设置
        /// </summary>
        private void InitSDAThreshold()
        {
            //初始化UI
            BtnSDAThreshold.Text = GarviMex.Controls.Common.Helper.SIHelper.ValueChangeToSI(I2CDecodePrsnt.SDAThreshold, 2, I2CDecodePrsnt.SDAUnit);
        }

        /// <summary>
        /// I2C 阈值设置
        /// </summary>
        private void InitSCLKThreshold()
        {
            //初始化UI
            BtnSCLKThreshold.Text = GarviMex.Controls.Common.Helper.SIHelper.ValueChangeToSI(I2CDecodePrsnt.SCLKThreshold, 2, I2CDecodePrsnt.SCLKUnit);
        }

        /// <summary>
        /// I2C SCL设置
        /// </summary>
        private void InitSCLK()
        {
            // Unlike InitSDA, the channel list is reassigned on every Init, before the selection
            // is restored at the end.
            CbxSCLK.DataSource = I2CDecodePrsnt.ActivedChannels.GetDecodeChannels(true);
            if (!_IsLoaded)
            {
                CbxSCLK.SelectedIndexChanged += (_, _) =>
                {
                    if (_ArgToCtrl) return;
                    if (_ReLoadSource) return;
                    I2CDecodePrsnt.SCLK = (ChannelId)CbxSCLK.SelectValue;//UI->参数

                    UpdateSCLKThreshold();

                };
            }
            CbxSCLK.SelectValue = I2CDecodePrsnt.SCLK;

        }
        #endregion


        /// <summary>
        /// 初始化UI参数
        /// </summary>
        void InitView()
        {
            //UI样式风格
           
            DefaultStyleManager.Instance.RegisterControlRecursion(this, GarviMex.UserControls.Style.StyleFlag.BackColor);
        }

        #region UpdateView
        /// <summary>
        /// 参数值同步到相关外设
        /// </summary>
        /// <param name="presenter">参数所处对象</param>
        /// <param name="propertyName">参数名称</param>
        public void UpdateView(object presenter, string propertyName)
        {
            // Calls from other threads are queued with BeginInvoke and return before the controls
            // change; calls on the UI thread run at once.
            if (InvokeRequired) BeginInvoke(new Action<object, string>(Update), presenter, propertyName);
            else Update(presenter, propertyName);
        }
        void Update(object presenter, string propertyName)
        {
            // Updates are dropped until the window handle exists.
            if (!Created) return;
            DecodeSynchronization(propertyName);
            // An empty name triggers a full refresh; otherwise only the method whose
            // UpdateProperty attribute equals the name runs, so a name with no such method changes
            // nothing on screen after the synchronization.
            if (string.IsNullOrEmpty(propertyName)) UpdateView();
            else GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute { } attribute && attribute.PropertyName == propertyName)?.FirstOrDefault()?.Invoke(this, null);

        }

        /// <summary>
        /// Run by Update when SDAThreshold changes; formats the value with the presenter's SDAUnit,
        /// as InitSDAThreshold does.
        /// </summary>
        [UpdateProperty("SDAThreshold")]
        void UpdateSDAThreshold()
        {
            BtnSDAThreshold.Text = GarviMex.Controls.Common.Helper.SIHelper.ValueChangeToSI(I2CDecodePrsnt.SDAThreshold, 2, I2CDecodePrsnt.SDAUnit);
        }

        [UpdateProperty("SCLKThreshold")]
        void UpdateSCLKThreshold()
        {
            BtnSCLKThreshold.Text = GarviMex.Controls.Common.Helper.SIHelper.ValueChangeToSI(I2CDecodePrsnt.SCLKThreshold, 2, I2CDecodePrsnt.SCLKUnit);
        }

        /// <summary>
        /// Uses the same enum-order index as InitAddressBitWidth, so the chosen item's Tag equals
        /// BitWidth.
        /// </summary>
        [UpdateProperty("BitWidth")]
        void UpdateBitWidth()
        {
            CbxAddressBitWidth.ChoosedButtonIndex = Enum.GetValues<AddrBitWidth>().ToList().FindIndex(x => x == I2CDecodePrsnt.BitWidth);

        }

        [UpdateProperty("SCLK")]
        void UpdateSCLK()
        {
            // The selection is applied on a later message-loop pass; the destination is looked up
            // again because which decode gets bound depends on the channel and trigger settings.
            BeginInvoke(new Action(() => CbxSCLK.SelectValue = I2CDecodePrsnt.SCLK));
            GetDestinPrsnt();
        }
        [UpdateProperty("SDA")]
        void UpdateSDA()
        {
            // Destination matching compares SDA channels, so a new SDA can bind a different decode
            // or none.
            BeginInvoke(new Action(() => CbxSDA.SelectValue = I2CDecodePrsnt.SDA));
            GetDestinPrsnt();

        }
        /// <summary>
        /// Re-renders both threshold texts from the presenter's current values and units.
        /// </summary>
        public void UpdateThresholdUnit()
        {
            this.UpdateSDAThreshold();
            this.UpdateSCLKThreshold();
        }


        /// <summary>
        /// 初始化UI
        /// </summary>
        private void UpdateView()
        {
            if (DesignMode) return;//设计器模式下不执行
            _ArgToCtrl = true;

            //UI样式风格
            DefaultStyleManager.Instance.RegisterControlRecursion(this, GarviMex.UserControls.Style.StyleFlag.BackColor);

            CbxSDA.SelectValue = I2CDecodePrsnt.SDA;
            CbxSCLK.SelectValue = I2CDecodePrsnt.SCLK;
            BtnSCLKThreshold.Text = GarviMex.Controls.Common.Helper.SIHelper.ValueChangeToSI(I2CDecodePrsnt.SCLKThreshold, 2, I2CDecodePrsnt.SCLKUnit);
            BtnSDAThreshold.Text = GarviMex.Controls.Common.Helper.SIHelper.ValueChangeToSI(I2CDecodePrsnt.SDAThreshold, 2, I2CDecodePrsnt.SDAUnit);
            CbxAddressBitWidth.ChoosedButtonIndex = Enum.GetValues<AddrBitWidth>().ToList().FindIndex(x => x == I2CDecodePrsnt.BitWidth);
            // After the direct assignments every UpdateProperty method also runs, setting the same
            // values again and queuing the SCL and SDA selections with BeginInvoke.
            GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null)?.ToList().ForEach(x => { x?.Invoke(this, null); });
            Refresh();
            _ArgToCtrl = false;
        }
        #endregion
        #region BtnSDAThreshold
        /// <summary>
        /// 双击切换输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSDAThreshold_Click(object sender, EventArgs e)
        {
            // The keyboard shows the current SDAThreshold with the presenter's SDAUnit and
            // receives MaxThresholdSDA and MinThresholdSDA; its returned value becomes the new
            // SDAThreshold.
            if (!_ArgToCtrl)
            {
                //打开通道键盘

                I2CDecodePrsnt.SDAThreshold = KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("ShuJuYuZhi"), I2CDecodePrsnt.SDAUnit, I2CDecodePrsnt.SDAThreshold, I2CDecodePrsnt.MaxThresholdSDA, I2CDecodePrsnt.MinThresholdSDA);
            }

        }

        #endregion

        #region BtnSCLKThreshold
        /// <summary>
        /// 按键双击切换输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSCLKThreshold_Click(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // The keyboard unit defaults to "V" and is replaced by the unit of the SCL channel
                // when the DSO presenter finds that channel, unlike the SDA handler, which uses
                // the presenter's SDAUnit.
                string unit = "V";
                IChnlPrsnt Prsnt = null;
                if (GarviMex.Core.DsoPrsnt.DefaultDsoPrsnt.TryGetChannel(I2CDecodePrsnt.SCLK, out Prsnt))
                {
                    unit = Prsnt.Unit;
                }
                // The returned value is written straight to SCLKThreshold, which the presenter
                // then reports back through UpdateView.
                I2CDecodePrsnt.SCLKThreshold = KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("ShiZhongYuZhi"), unit, I2CDecodePrsnt.SCLKThreshold, I2CDecodePrsnt.MaxThresholdSCL, I2CDecodePrsnt.MinThresholdSCL);

            }
        }
        #endregion
    }
}
