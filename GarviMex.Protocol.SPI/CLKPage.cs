/*
 * A WinForms user control edits the SPI decoder's clock settings: the clock channel through a
 * combo box, the clock edge through a radio group, and the clock threshold through a button. It
 * reads and writes these values on the presenter, cast to SPIDecodePrsnt. Presenter changes reach
 * it through UpdateView, which moves the call onto the UI thread. Update then uses reflection to
 * run the private methods tagged with UpdateProperty. While values are pushed into controls,
 * _ArgToCtrl is set so that the combo box and threshold handlers do not write them back. OnLoad
 * runs Init once, and Reload or ReLoadSource later rebuild texts and the channel list.
 */
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Controls.Common.Helper;
using GarviMex.UserControls;
using GarviMex.UserControls.Style;
using System.ComponentModel;
using System.Reflection;
using GarviMex.ComModel;
using static GarviMex.ComModel.ProtocolCommon;
using GarviMex.Controls.Language;

namespace GarviMex.Protocol.SPI
{
    [ToolboxItem(false)]
    public partial class CLKPage : UserControl, IProtocolView
    {
        #region ------属性字段-------

        /// <summary>
        /// 协议ID
        /// </summary>
        public ChannelId Id { get; set; }

        /// <summary>
        /// 协议Presenter
        /// </summary>
        public IProtocolPrsnt Presenter { get; set; }

        /// <summary>
        /// SPI界面的真正的Prsnt对象
        /// </summary>
        private SPIDecodePrsnt SPIDecodePrsnt => Presenter as SPIDecodePrsnt;


        /// <summary>
        /// 是否设计状态
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                var ret = false;
                // Init and UpdateView read this flag so that they do not touch the presenter while
                // the control is shown in the designer.
                ret = DesignTimeHelper.InDesignMode(this);
                return ret;
            }
        }

        /// <summary>
        /// 是否正在重新加载资源
        /// </summary>
        private bool _ReLoadSource = false;

        /// <summary>
        /// 是否正在将参数同步到控件
        /// </summary>
        private bool _ArgToCtrl = false;

        /// <summary>
        /// 是否已加载
        /// </summary>
        private bool _IsLoaded = false;


        #endregion

        #region ------UI风格化---------

        /// <inheritdoc />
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


        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public CLKPage()
        {
            // The controls must exist before ReloadLang sets their text, and before the style
            // manager walks the control tree to register it.
            InitializeComponent();
            ReloadLang();
            DefaultStyleManager.Instance.RegisterControlRecursion(this);
        }

        /// <summary>
        ///  更新界面语言
        /// </summary>
        private void ReloadLang()
        {
            LblCLK.Text = LanguageManger.Instance.GetIDMessage("ShiZhongShuRu");
            LblCLKEdge.Text = LanguageManger.Instance.GetIDMessage("ShiZhongYan");
            CLKThreshold.Text = LanguageManger.Instance.GetIDMessage("ShiZhongYuZhi");

            // The handler is detached while the items are replaced, so any index change raised by
            // the rebuild is not written to the presenter.
            RbgCLKEdge.IndexChanged -= RbgCLKEdge_IndexChanged;
            RbgCLKEdge.ButtonItems = Enum.GetValues<Edge>().Select(x =>
            {
                var text = string.Empty;
                // The key joins the type that encloses Edge, the enum name and the member name.
                // ReflectedType is null for a top-level type, so this requires Edge to be nested.
                var textKey =  x.GetType().ReflectedType!.FullName + "." + x.GetType().Name + "." + x.ToString();
                var lang = LanguageManger.Instance.GetIDMessage(textKey);
                // A returned text equal to the key means no translation exists. The lookup then
                // falls back to the resource string, and after that to the enum member name.
                if (textKey == lang)
                {
                    // not found
                    text = Properties.Resources.ResourceManager.GetString(textKey);
                }
                else
                {
                    text = lang;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = x.ToString();
                }
                // Tag keeps the Edge value so that RbgCLKEdge_IndexChanged can read it back from
                // the chosen item.
                return new RadioButtonItem() { Tag = x, Text = text };
            }).ToArray();
            RbgCLKEdge.IndexChanged += RbgCLKEdge_IndexChanged;
        }

        #region 接口实现

        /// <summary>
        /// 重新加载资源
        /// </summary>
        public void ReLoadSource()
        {
            ReloadLang();
            // Both flags stay set until the edge state is also restored, so the
            // CbxCLK_SelectedValueChanged handler returns early instead of sending the reloaded
            // values back.
            _ArgToCtrl = true;
            _ReLoadSource = true;
            CbxCLK.DataSource = SPIDecodePrsnt.ActivedChannels.GetDecodeChannels();
            if (SPIDecodePrsnt != null)
            {
                // The new channel list is bound first, so the presenter's CLK can be matched
                // against its items.
                CbxCLK.SelectValue = SPIDecodePrsnt.CLK;
            }
            // After load this only reselects the presenter's edge, because InitCLKEdgeState
            // rebuilds the items only while _IsLoaded is false.
            InitCLKEdgeState();
            _ReLoadSource = false;
            _ArgToCtrl = false;
        }

        /// <summary>
        /// 数据绑定到界面
        /// </summary>
        public void UpdateView(object presenter, string propertyName)
        {
            //更新界面时必须在UI线程执行
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread, and the caller does not wait for
                // it.
                BeginInvoke(new Action<object, string>(Update), presenter,propertyName);
            }
            else
            {
                Update(presenter, propertyName);
            }
        }

        /// <summary>
        /// 更新界面
        /// </summary>
        private void Update(object presenter, string propertyName)
        {
            // Created is false until the control exists, and until then updates are dropped.
            if (!(Created)) return;
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                _ArgToCtrl = true;
                // Only the first nonpublic method whose UpdateProperty name equals propertyName
                // runs. For example, "CLKThreshold" runs SetCLKThreshold. A name with no match
                // does nothing. Invoke passes no arguments, since the tagged methods take none.
                GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x =>
                    {
                        return x.GetCustomAttribute<UpdatePropertyAttribute>() is { } att && att.PropertyName == propertyName;
                    }).FirstOrDefault()?.Invoke(this, default);
                _ArgToCtrl = false;
            }
        }

        //更新阈值单位
        public void UpdateThresholdUnit()
        {
            // This lets a caller refresh the threshold text after the unit changes, without a
            // property notification.
            SetCLKThreshold();
        }

        /// <summary>
        /// 更新View
        /// </summary>
        private void UpdateView()
        {
       
            if (!DesignMode)
            {
                _ArgToCtrl = true;
                // Every tagged method runs here (SetCLK, SetCLKThreshold and SetCLKEdgeState),
                // followed by a repaint.
                GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(x =>
                    x.GetCustomAttribute<UpdatePropertyAttribute>() != null).ToList().ForEach(x =>
                {
                    x?.Invoke(this, default);
                });
                Refresh();
                _ArgToCtrl = false;
            }
        }
        /// <summary>
        /// 重新加载
        /// </summary>
        public void Reload()
        {
            // Once _IsLoaded is true, Init does nothing, so after load Reload only does the
            // ReLoadSource work.
            ReLoadSource();
            Init();
        }
        /// <summary>
        /// 加载方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Init runs before _IsLoaded is set, so its guard lets it run, and InitCLKEdgeState
            // builds the edge items.
            Init();
            _IsLoaded = true;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            if (!DesignMode && !_IsLoaded)
            {
                _ArgToCtrl = true;
                InitCLK();
                InitCLKThreshold();
                InitCLKEdgeState();
                _ArgToCtrl = false;
            }
        }
        /// <summary>
        /// 初始化CLK channel
        /// </summary>
        private void InitCLK()
        {
            // The handler is detached while the list is rebound, so the selection reset is not
            // sent to the presenter. SetCLK then selects the presenter's channel.
            CbxCLK.SelectedIndexChanged -= CbxCLK_SelectedValueChanged;
            CbxCLK.DataSource = SPIDecodePrsnt.ActivedChannels.GetDecodeChannels();
            CbxCLK.SelectedIndexChanged += CbxCLK_SelectedValueChanged;
            SetCLK();
        }
        /// <summary>
        /// CLK channel选择变化
        /// </summary>
        private void CbxCLK_SelectedValueChanged(object sender, EventArgs e)
        {
            // Changes made by code while values are synced or reloaded are ignored. Only user
            // selections reach the presenter.
            if (_ArgToCtrl)
                return;
            if (_ReLoadSource)
                return;
            // The cast assumes SelectValue holds a ChannelId from the bound list. The threshold
            // text is then reformatted from the presenter's CLKThreshold and CLKUnit.
            SPIDecodePrsnt.CLK = (ChannelId)CbxCLK.SelectValue;
            SetCLKThreshold();
        }
        /// <summary>
        /// 初始化CLK阈值
        /// </summary>
        private void InitCLKThreshold()
        {
            //旋钮初始化
            ControlsHotKnob.Default.InitHotKnob(new[] { BtnCLKThreshold });
            //增加细调属性时的点击事件
            BtnCLKThreshold.Click += (_, _) =>
            {
                // A single click binds the hot knob to the presenter's CLKThreshold with a step of
                // 0.02. A double click opens the keypad through BtnCLKThreshold_Click.
                ControlsHotKnob.Default.SetHotKnob(SPIDecodePrsnt, BtnCLKThreshold, nameof(SPIDecodePrsnt.CLKThreshold), 0.02);
            };
            SetCLKThreshold();
        }
        /// <summary>
        /// 初始化CLK边沿选项
        /// </summary>
        private void InitCLKEdgeState()
        {
            if (!_IsLoaded)
            {
                RbgCLKEdge.IndexChanged -= RbgCLKEdge_IndexChanged;
                RbgCLKEdge.ButtonItems = Enum.GetValues<Edge>().Select(x =>
                {
                    var text = string.Empty;
                    var textKey =  x.GetType().ReflectedType!.FullName + "." + x.GetType().Name + "." + x.ToString();
                    var lang = LanguageManger.Instance.GetIDMessage(textKey);
                    if (textKey == lang)
                    {
                        // not found
                        text = Properties.Resources.ResourceManager.GetString(textKey);
                    }
                    else
                    {
                        text = lang;
                    }
                    if (string.IsNullOrEmpty(text))
                    {
                        text = x.ToString();
                    }
                    return new RadioButtonItem() { Tag = x, Text = text };
                }).ToArray();
                RbgCLKEdge.IndexChanged += RbgCLKEdge_IndexChanged;
            }
            SetCLKEdgeState();
        }
        /// <summary>
        /// CLK边沿发生变化
        /// </summary>
        private void RbgCLKEdge_IndexChanged(object sender, EventArgs e)
        {
            // The Edge comes from the Tag of the chosen item. This handler does not check
            // _ArgToCtrl, so it writes whenever the event fires while attached.
            SPIDecodePrsnt.CLKState = (Edge)RbgCLKEdge.ButtonItems[RbgCLKEdge.ChoosedButtonIndex].Tag;
        }
        /// <summary>
        /// 设置CLK
        /// </summary>
        [UpdateProperty(nameof(SPIDecodePrsnt.CLK))]
        private void SetCLK()
        {
            // Setting SelectValue from code can raise the selection handler. Callers set
            // _ArgToCtrl first so the value is not sent back.
            CbxCLK.SelectValue = SPIDecodePrsnt.CLK;
        }
        /// <summary>
        /// 设置CLK阈值
        /// </summary>
        [UpdateProperty(nameof(SPIDecodePrsnt.CLKThreshold))]
        private void SetCLKThreshold()
        {
            // SIHelper formats the threshold with 2 digits in the presenter's CLKUnit.
            BtnCLKThreshold.Text = GarviMex.Controls.Common.Helper. SIHelper.ValueChangeToSI(SPIDecodePrsnt.CLKThreshold, 2, SPIDecodePrsnt.CLKUnit);
        }
        /// <summary>
        /// 设置CLK边沿状态
        /// </summary>
        [UpdateProperty(nameof(SPIDecodePrsnt.CLKState))]
        private void SetCLKEdgeState()
        {
            // Items were built in Enum.GetValues order, so the enum position of CLKState is the
            // button index. FindIndex gives -1 if the value is not an Edge member.
            RbgCLKEdge.ChoosedButtonIndex = Enum.GetValues<Edge>().ToList().FindIndex(x => x == SPIDecodePrsnt.CLKState);
        }
        /// <summary>
        /// CLK阈值被点击
        /// </summary>
        private void BtnCLKThreshold_Click(object sender, EventArgs e)
        {
            if (_ArgToCtrl)
                return;
            // The keypad gets a title, the unit, the current value, the maximum, the minimum and 2
            // decimals, and its result becomes the new threshold.
            SPIDecodePrsnt.CLKThreshold = KeyboardToolkit.ShowNumberKeyboard(this, LanguageManger.Instance.GetIDMessage("SheZhiYuZhi"),
                SPIDecodePrsnt.CLKUnit, SPIDecodePrsnt.CLKThreshold, SPIDecodePrsnt.MaxThresholdCLK, SPIDecodePrsnt.MinThresholdCLK,2, true);
        }

        /// <summary>
        ///处置Control
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned designer components are released only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            (SPIDecodePrsnt as MulticastPrsnt<IProtocolView>)?.TryRemoveView(this);
            base.Dispose(disposing);
        }

        #endregion

    }
}
