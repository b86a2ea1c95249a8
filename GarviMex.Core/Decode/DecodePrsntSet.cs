using System.Runtime.CompilerServices;
using GarviMex.ComModel;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// The decode presenters of one oscilloscope (<see cref="Of"/>): for each decode channel
    /// (D0...) the protocol it decodes and one decode presenter per protocol (the settings of each
    /// protocol are kept when the channel switches protocol), and for each protocol the serial
    /// trigger presenter and the decoder the trigger uses (<see cref="ProtocolPrsnt.IsTrigger"/>).
    /// </summary>
    public class DecodePrsntSet
    {
        private static readonly ConditionalWeakTable<DsoPrsnt, DecodePrsntSet> _Sets = new ConditionalWeakTable<DsoPrsnt, DecodePrsntSet>();

        private static readonly Dictionary<SerialProtocolType, Func<ProtocolPrsnt>> _DecodeFactories = new Dictionary<SerialProtocolType, Func<ProtocolPrsnt>>
        {
            [SerialProtocolType.ARINC429] = () => new ARINC429DecodePrsnt(),
            [SerialProtocolType.AudioBus] = () => new AudioBusDecodePrsnt(),
            [SerialProtocolType.CAN] = () => new CANDecodePrsnt(),
            [SerialProtocolType.CANFD] = () => new CANFDDecodePrsnt(),
            [SerialProtocolType.FlexRay] = () => new FlexRayDecodePrsnt(),
            [SerialProtocolType.I2C] = () => new I2CDecodePrsnt(),
            [SerialProtocolType.LIN] = () => new LINDecodePrsnt(),
            [SerialProtocolType.MIL] = () => new MILDecodePrsnt(),
            [SerialProtocolType.RS232] = () => new RS232DecodePrsnt(),
            [SerialProtocolType.SENT] = () => new SENTDecodePrsnt(),
            [SerialProtocolType.SPI] = () => new SPIDecodePrsnt(),
        };

        private static readonly Dictionary<SerialProtocolType, Func<TrigSerialPrsnt>> _TriggerFactories = new Dictionary<SerialProtocolType, Func<TrigSerialPrsnt>>
        {
            [SerialProtocolType.ARINC429] = () => new ARINC429TrigSerialPrsnt(),
            [SerialProtocolType.AudioBus] = () => new AudioBusTrigSerialPrsnt(),
            [SerialProtocolType.CAN] = () => new CANTrigSerialPrsnt(),
            [SerialProtocolType.CANFD] = () => new CANFDTrigSerialPrsnt(),
            [SerialProtocolType.FlexRay] = () => new FlexRayTrigSerialPrsnt(),
            [SerialProtocolType.I2C] = () => new I2CTrigSerialPrsnt(),
            [SerialProtocolType.LIN] = () => new LINTrigSerialPrsnt(),
            [SerialProtocolType.MIL] = () => new MILTrigSerialPrsnt(),
            [SerialProtocolType.RS232] = () => new RS232TrigSerialPrsnt(),
            [SerialProtocolType.SENT] = () => new SENTTrigSerialPrsnt(),
            [SerialProtocolType.SPI] = () => new SPITrigSerialPrsnt(),
        };

        private readonly object _Lock = new object();
        private readonly Dictionary<ChannelId, SerialProtocolType> _ChannelTypes = new Dictionary<ChannelId, SerialProtocolType>();
        private readonly Dictionary<(ChannelId, SerialProtocolType), ProtocolPrsnt> _ChannelPrsnts = new Dictionary<(ChannelId, SerialProtocolType), ProtocolPrsnt>();
        private readonly Dictionary<SerialProtocolType, ProtocolPrsnt> _TriggerDecodePrsnts = new Dictionary<SerialProtocolType, ProtocolPrsnt>();
        private readonly Dictionary<SerialProtocolType, TrigSerialPrsnt> _TrigSerialPrsnts = new Dictionary<SerialProtocolType, TrigSerialPrsnt>();
        private readonly List<ChannelId> _Sources;

        /// <summary>
        /// A set whose decoders take their signals from <paramref name="sources"/> (the analog
        /// channels when null) and the digital bits.
        /// </summary>
        public DecodePrsntSet(IEnumerable<ChannelId> sources = null)
        {
            _Sources = (sources ?? ChannelIdExt.GetAnalogs()).Concat(ChannelIdExt.GetDigitals()).Distinct().ToList();
        }

        /// <summary>
        /// The decode presenters of <paramref name="dso"/>; its decoders take their signals from its
        /// analog channels and the digital bits.
        /// </summary>
        public static DecodePrsntSet Of(DsoPrsnt dso) =>
            _Sets.GetValue(dso, d => new DecodePrsntSet(d.GetAllChnls().Select(x => x.Id).Where(x => x.IsAnalog())));

        /// <summary>Raised after a decode channel (the argument) switched protocol.</summary>
        public event EventHandler<ChannelId> ProtocolChanged;

        /// <summary>The protocol decode channel <paramref name="id"/> decodes (RS232 until set).</summary>
        public SerialProtocolType GetProtocolType(ChannelId id)
        {
            lock (_Lock) return _ChannelTypes.TryGetValue(id, out var type) ? type : SerialProtocolType.RS232;
        }

        /// <summary>Makes decode channel <paramref name="id"/> decode <paramref name="type"/>.</summary>
        public void SetProtocolType(ChannelId id, SerialProtocolType type)
        {
            if (!id.IsDecode()) throw new ArgumentOutOfRangeException(nameof(id), id, "not a decode channel");
            lock (_Lock)
            {
                if (_ChannelTypes.TryGetValue(id, out var old) && old == type) return;
                _ChannelTypes[id] = type;
            }
            ProtocolChanged?.Invoke(this, id);
        }

        /// <summary>The decode presenter of <paramref name="type"/> on decode channel <paramref name="id"/>.</summary>
        public ProtocolPrsnt GetChannelPrsnt(ChannelId id, SerialProtocolType type)
        {
            if (!id.IsDecode()) return null;
            lock (_Lock)
            {
                if (!_ChannelPrsnts.TryGetValue((id, type), out var prsnt))
                {
                    prsnt = Create(_DecodeFactories[type]);
                    _ChannelPrsnts[(id, type)] = prsnt;
                }
                return prsnt;
            }
        }

        /// <summary>The decode presenter in use on decode channel <paramref name="id"/>; null for another channel.</summary>
        public ProtocolPrsnt GetChannelPrsnt(ChannelId id) => id.IsDecode() ? GetChannelPrsnt(id, GetProtocolType(id)) : null;

        /// <summary>The decode presenter in use on each decode channel.</summary>
        public IEnumerable<ProtocolPrsnt> GetChannelPrsnts() => ChannelIdExt.GetDecodes().Select(x => GetChannelPrsnt(x)).ToList();

        /// <summary>The decoder the serial trigger of <paramref name="type"/> uses.</summary>
        public ProtocolPrsnt GetTriggerDecodePrsnt(SerialProtocolType type)
        {
            lock (_Lock)
            {
                if (!_TriggerDecodePrsnts.TryGetValue(type, out var prsnt))
                {
                    prsnt = Create(_DecodeFactories[type]);
                    prsnt.IsTrigger = true;
                    _TriggerDecodePrsnts[type] = prsnt;
                }
                return prsnt;
            }
        }

        /// <summary>The serial trigger presenter of <paramref name="type"/>.</summary>
        public TrigSerialPrsnt GetTrigSerialPrsnt(SerialProtocolType type)
        {
            lock (_Lock)
            {
                if (!_TrigSerialPrsnts.TryGetValue(type, out var prsnt))
                {
                    prsnt = _TriggerFactories[type]();
                    _TrigSerialPrsnts[type] = prsnt;
                }
                return prsnt;
            }
        }

        /// <summary>
        /// A new decode-settings panel of the protocol decode channel <paramref name="id"/>
        /// decodes, bound to its presenter (it joins the presenter's views when it loads); null if
        /// no protocol part serves the protocol.
        /// </summary>
        public IProtocolView CreateProtocolView(ChannelId id)
        {
            var view = DecodeView.GetDecodeView(GetProtocolType(id))?.ProtocolView;
            if (view == null) return null;
            view.Id = id;
            view.Presenter = GetChannelPrsnt(id);
            return view;
        }

        /// <summary>
        /// A new decode-settings panel of the decoder the serial trigger of <paramref name="type"/>
        /// uses; it mirrors its settings into the channel decoder of the same protocol.
        /// </summary>
        public IProtocolView CreateTriggerDecodeView(SerialProtocolType type)
        {
            var view = DecodeView.GetDecodeView(type)?.ProtocolView;
            if (view == null) return null;
            view.Presenter = GetTriggerDecodePrsnt(type);
            return view;
        }

        /// <summary>
        /// A new serial-trigger panel of <paramref name="type"/> bound to its trigger presenter and
        /// told of its changes until the panel is disposed (the panel registers its condition
        /// pages itself).
        /// </summary>
        public ITriggerSerialView CreateTriggerSerialView(SerialProtocolType type)
        {
            var view = DecodeView.GetDecodeView(type)?.TriggerSerialView;
            if (view == null) return null;
            var prsnt = GetTrigSerialPrsnt(type);
            view.Presenter = prsnt;
            prsnt.TryAddView(view);
            if (view is Control control) control.Disposed += (_, _) => prsnt.TryRemoveView(view);
            return view;
        }

        /// <summary>
        /// Paints the summary of decode channel <paramref name="id"/>'s settings into its tile
        /// <paramref name="rectangle"/>.
        /// </summary>
        public void DrawDecodeInfo(ChannelId id, Graphics graphics, Rectangle rectangle, Color foreColor, Font font) =>
            DecodeView.GetDecodeView(GetProtocolType(id))?.Draw(graphics, rectangle, GetChannelPrsnt(id), foreColor, font);

        private ProtocolPrsnt Create(Func<ProtocolPrsnt> factory)
        {
            var prsnt = factory();
            prsnt.Owner = this;
            prsnt.ActivedChannels = _Sources.ToList();
            return prsnt;
        }
    }
}
