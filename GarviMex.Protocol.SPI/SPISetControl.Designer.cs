using System;
using System.Linq;
using GarviMex.Controls.Common.Helper;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.ComModel;
using GarviMex.UserControls.Style;
using System.Reflection;
using GarviMex.UserControls;

namespace GarviMex.Protocol.SPI
{
    [System.ComponentModel.ToolboxItem(false)]

    public partial class SPISetControl : System.Windows.Forms.UserControl, IProtocolView, IStylize
    {
        private GarviMex.Core.Decode.SPIDecodePrsnt _DestinDecodePrsnt;

        public ChannelId Id { get; set; }
        protected bool DesignMode => GarviMex.Controls.Common.Helper.DesignTimeHelper.InDesignMode(this);

        private GarviMex.Core.Decode.SPIDecodePrsnt DestinDecodePrsnt
        {
            get => _DestinDecodePrsnt;
            set
            {
                if (_DestinDecodePrsnt != value)
                {
                    _DestinDecodePrsnt = value;

                    if (SPIDecodePrsnt != null && value != null)
                    {
                        typeof(GarviMex.Core.Decode.SPIDecodePrsnt).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.CanWrite).ToList().ForEach(x =>
                        {
                            x.SetValue(SPIDecodePrsnt, x.GetValue(value));
                        });
                    }
                }
            }
        }

        private GarviMex.Core.Decode.SPIDecodePrsnt SPIDecodePrsnt => Presenter as GarviMex.Core.Decode.SPIDecodePrsnt;

        public IProtocolPrsnt Presenter { get; set; }

        private IdleTimePage _IdleTimePage = new IdleTimePage();
        private CLKPage _CLKPage = new CLKPage();
        private CSPage _CSPage = new CSPage();
        private MISOPage _MISOPage = new MISOPage();
        private MOSIPage _MOSIPage = new MOSIPage();
        private BitWidthPage _BitWidthPage = new BitWidthPage();

        private bool _ArgToCtrl = false;

        [System.ComponentModel.Browsable(false)]
        public StyleFlag StyleFlags { get; set; } = StyleFlag.FontColor;
        [System.ComponentModel.Description("是否风格化")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(bool))]
        [System.ComponentModel.Category("RalvoDor")]
        public bool StylizeFlag { get; set; } = true;

        public SPISetControl()
        {
            InitializeComponent();
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.FontColor);
        }

        public void Reload()
        {
            ReLoadSource();
            Init();
        }

        protected override void OnLoad(EventArgs e)
        {
            Init();

            base.OnLoad(e);
            ReLoadSource();
        }

        public void ReLoadSource()
        {
            _ArgToCtrl = true;

            TablePage.Controls.OfType<IProtocolView>().ToList().ForEach(x => x.ReLoadSource());

            _ArgToCtrl = false;
        }

        private void Init()
        {
            if (!DesignMode)
            {
                _ArgToCtrl = true;
                GetDestinPrsnt();
                Presenter?.TryAddView(this);

                _IdleTimePage.Presenter = this.Presenter;
                Presenter.TryAddView(_IdleTimePage);
                TablePage.Controls.Add(_IdleTimePage, 0, 0);

                _CLKPage.Presenter = this.Presenter;
                _CLKPage.Id = Id;
                Presenter.TryAddView(_CLKPage);
                TablePage.Controls.Add(_CLKPage, 0, 1);

                _CSPage.Presenter = this.Presenter;
                _CSPage.Id = Id;
                Presenter.TryAddView(_CSPage);
                TablePage.Controls.Add(_CSPage, 0, 2);

                _MOSIPage.Presenter = this.Presenter;
                _MOSIPage.Id = Id;
                Presenter.TryAddView(_MOSIPage);
                TablePage.Controls.Add(_MOSIPage, 0, 3);

                _MISOPage.Presenter = this.Presenter;
                _MISOPage.Id = Id;
                Presenter.TryAddView(_MISOPage);
                TablePage.Controls.Add(_MISOPage, 0, 4);

                _BitWidthPage.Presenter = this.Presenter;
                _BitWidthPage.Id = Id;
                Presenter.TryAddView(_BitWidthPage);
                TablePage.Controls.Add(_BitWidthPage, 0, 5);

                SetDecodeChannel();
                SetFrameModel();

                UpdateView();
                _ArgToCtrl = false;
            }
        }

        public void UpdateView(object presenter, string propertyName)
        {
            if (InvokeRequired) { BeginInvoke(new Action<object, string>(Update), presenter, propertyName); } else { Update(presenter, propertyName); }
        }

        private void Update(object presenter, string propertyName)
        {
            if (!Created) return;

            DecodeSynchronization(propertyName);

            TablePage.Controls.OfType<IProtocolView>().ToList().ForEach(x => x.UpdateView(presenter, propertyName));
            if (string.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
                this.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is UpdatePropertyAttribute uAttribute && uAttribute.PropertyName == propertyName)
                    .FirstOrDefault()?.Invoke(this, null);
        }

        private void UpdateView()
        {
            if (!DesignMode)
            {
                _ArgToCtrl = true;

                this.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                       .Where(x => x.GetCustomAttribute<UpdatePropertyAttribute>() is not null)
                       .ToList().ForEach(
                       x =>
                       {
                           x?.Invoke(this, null);
                       });

                this.Refresh();

                _ArgToCtrl = false;
            }
        }

        private void DecodeSynchronization(string propertyName)
        {
            GetDestinPrsnt();

            if (DestinDecodePrsnt == null) return;

            if (string.IsNullOrEmpty(propertyName))
            {
                typeof(GarviMex.Core.Decode.SPIDecodePrsnt).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(x => x.CanWrite && x.CanRead).ToList().ForEach(x =>
                {
                    x.SetValue(DestinDecodePrsnt, x.GetValue(SPIDecodePrsnt));
                });
            }
            else
            {
                var propertyInfo = typeof(GarviMex.Core.Decode.SPIDecodePrsnt).GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                if (propertyInfo != null && propertyInfo.CanWrite && propertyInfo.CanRead)
                    propertyInfo.SetValue(DestinDecodePrsnt, propertyInfo.GetValue(SPIDecodePrsnt));
            }
        }

        private void GetDestinPrsnt()
        {
            if (SPIDecodePrsnt == null) return;

            if (SPIDecodePrsnt.IsTrigger)
            {
                var decodePrsnt = Presenter.GetChannlesDecodePrsnt().Where(x => x is GarviMex.Core.Decode.SPIDecodePrsnt).Cast<GarviMex.Core.Decode.SPIDecodePrsnt>().FirstOrDefault();
                if (decodePrsnt != null) decodePrsnt.IsTrigger = true;
                DestinDecodePrsnt = decodePrsnt;
            }
            else if (Presenter.GetChannlesDecodePrsnt().Where(x => x is GarviMex.Core.Decode.SPIDecodePrsnt).Cast<GarviMex.Core.Decode.SPIDecodePrsnt>().ToList().Count > 1)
            {
                var tem = Presenter.GetDecodePrsnt(Id) as GarviMex.Core.Decode.SPIDecodePrsnt;

                if (tem != null && tem.DecodeChannel == SPIDecodePrsnt.DecodeChannel)
                {
                    tem.IsTrigger = false;
                    DestinDecodePrsnt = tem;
                }
                else
                    DestinDecodePrsnt = null;
            }
            else
            {
                var tem = Presenter.GetDecodePrsnt(Id) as GarviMex.Core.Decode.SPIDecodePrsnt;
                if (tem != null)
                {
                    tem.IsTrigger = false;

                    if (tem == SPIDecodePrsnt)
                        DestinDecodePrsnt = null;
                    else
                        DestinDecodePrsnt = tem;
                }
                else
                    DestinDecodePrsnt = null;
            }
        }

        private bool CheckRules(GarviMex.Core.Decode.SPIDecodePrsnt fisrt, GarviMex.Core.Decode.SPIDecodePrsnt second)
        {
            if (fisrt == null || second == null) return false;
            else if (fisrt.DecodeChannel != second.DecodeChannel) return false;
            else if (fisrt.DecodeChannel == ProtocolSPI.DecodeChannel.MOSI)
                return fisrt.MOSI == second.MOSI;
            return false;
        }

        [UpdatePropertyAttribute(nameof(SPIDecodePrsnt.DecodeChannel))]
        private void SetDecodeChannel()
        {
            _MISOPage.Visible = SPIDecodePrsnt.DecodeChannel != ProtocolSPI.DecodeChannel.MOSI;
            _MOSIPage.Visible = SPIDecodePrsnt.DecodeChannel == ProtocolSPI.DecodeChannel.MOSI;
        }

        [UpdatePropertyAttribute(nameof(SPIDecodePrsnt.FramingMode))]
        private void SetFrameModel()
        {
            _CSPage.Visible = SPIDecodePrsnt.FramingMode == ProtocolSPI.FramingMode.ByCS;
        }

        [UpdatePropertyAttribute(nameof(SPIDecodePrsnt.MISO))]
        private void SetMISO()
        {
            GetDestinPrsnt();
        }

        [UpdatePropertyAttribute(nameof(SPIDecodePrsnt.MOSI))]
        private void SetMOSI()
        {
            GetDestinPrsnt();
        }

        public void UpdateThresholdUnit()
        {
        }
    }
}
