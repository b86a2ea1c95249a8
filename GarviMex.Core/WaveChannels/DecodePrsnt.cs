using GarviMex.ComModel;
using GarviMex.Core.Decode;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// A decode channel (D0...): its lane on the waveform area (position, look, number base) and
    /// the packets decoded from its source in the latest frame (<see cref="DecodeChPrsnt"/>). The
    /// protocol and its settings are the channel's decode presenter in <see cref="DecodePrsntSet"/>.
    /// </summary>
    public class DecodePrsnt : ChannelPrsnt
    {
        private static readonly Color[] _Colors = { Color.Yellow, Color.Cyan, Color.Magenta, Color.LightGreen };

        private readonly DsoPrsnt _Dso;
        private DecodeDisplayMode _Format = DecodeDisplayMode.Mode16;
        private bool _LabelVisibility = true;

        public DecodePrsnt(ChannelId id, DsoPrsnt dso) : base(id, dso.Timebase)
        {
            _Dso = dso;
            Label = $"D{id - ChannelId.D0 + 1}";
            DrawColor = _Colors[(id - ChannelId.D0) % _Colors.Length];
            PosIndexBymDiv = -2500 + (id - ChannelId.D0) * 600;
        }

        public DecodeDisplayMode Format { get => _Format; set => SetProperty(ref _Format, value); }

        public bool LabelVisibility { get => _LabelVisibility; set => SetProperty(ref _LabelVisibility, value); }

        public override int ScaleIndex { get => 0; set { } }

        public override Prefix Prefix => Prefix.None;

        public override string Unit => "";

        /// <summary>The packets of the latest frame.</summary>
        public DecodeChPrsnt DecodeChPrsnt { get; } = new DecodeChPrsnt();

        /// <summary>Decodes the source's latest frame with the channel's protocol settings.</summary>
        public void Decode()
        {
            var packets = new List<DecodePacket>();
            if (Active && DecodePrsntSet.Of(_Dso).GetChannelPrsnt(Id) is RS232DecodePrsnt rs232
                && _Dso.TryGetChannel(rs232.Source1, out var source))
            {
                double[] volts;
                double dt;
                lock (UpdateVuTask.VuLocker)
                {
                    var pack = source.Pack;
                    volts = pack == null ? null : Enumerable.Range(0, pack.Buffer.GetLength(1)).Select(i => pack.Buffer[0, i] / 1000).ToArray();
                    dt = pack?.Properties.SampInterval ?? 0;
                }
                if (volts != null && volts.Length > 1 && dt > 0)
                {
                    var infos = UartDecoder.Decode(volts, dt, rs232, DrawColor);
                    if (infos.Count > 0) packets.Add(new DecodePacket { Name = "RS232", DecodeViewInfos = infos });
                }
            }
            DecodeChPrsnt.DecodePackets = packets;
            UpdateView(nameof(DecodeChPrsnt));
        }
    }

    /// <summary>The packets decoded on a decode channel.</summary>
    public class DecodeChPrsnt
    {
        public List<DecodePacket> DecodePackets { get; internal set; } = new List<DecodePacket>();
    }

    /// <summary>One decoded packet: its name and its fields as they are drawn.</summary>
    public class DecodePacket
    {
        public string Name { get; set; } = "";

        public List<DecodeViewInfo> DecodeViewInfos { get; set; } = new List<DecodeViewInfo>();
    }

    /// <summary>One field of a packet: where it lies (X indices), its value and its look.</summary>
    public class DecodeViewInfo
    {
        public float Start { get; set; }
        public float Lenght { get; set; }
        public long Data { get; set; }
        public int BitCount { get; set; }
        public string Title { get; set; } = "";
        public string ShowStr { get; set; } = "";
        public bool IsInfoPacket { get; set; }
        public Color ForeColor { get; set; } = Color.White;
        public Color BorderColor { get; set; } = Color.White;
        /// <summary>The error of the field (parity, stop bit), empty when none.</summary>
        public string ErrorInfo { get; set; } = "";
        public long ErrorInfoData { get; set; }
        public int ErrorInfoBitCount { get; set; }
    }

    /// <summary>
    /// UART (RS232) decoding of one frame: the line is the source above the threshold (inverted for
    /// negative polarity), idle high; each start bit (a falling edge) begins a character whose bits
    /// are read at their middles.
    /// </summary>
    internal static class UartDecoder
    {
        public static List<DecodeViewInfo> Decode(double[] volts, double dt, RS232DecodePrsnt settings, Color color)
        {
            var infos = new List<DecodeViewInfo>();
            if (settings.BitRate == 0) return infos;
            bool negative = settings.Polarity == GarviMex.ComModel.ProtocolCommon.Polarity.Negative;
            bool Level(int i) => (volts[i] > settings.Threshold) != negative;
            double bit = 1.0 / settings.BitRate / dt;
            int dataBits = 5 + (int)settings.DataBits;
            bool parity = settings.Parity != ProtocolRS232.OddEvenCheck.None;
            int stopBits = settings.StopBits == ProtocolRS232.StopBit.TWO ? 2 : 1;
            int frameBits = 1 + dataBits + (parity ? 1 : 0) + stopBits;
            double xPerSample = Constants.MAX_XPOS_IDX / volts.Length;

            int index = 1;
            while (index < volts.Length)
            {
                if (!(Level(index - 1) && !Level(index)))
                {
                    index++;
                    continue;
                }
                if (index + (frameBits - 0.5) * bit >= volts.Length) break;
                bool Sample(int bitNumber) => Level((int)(index + (bitNumber + 0.5) * bit));

                long value = 0;
                int ones = 0;
                for (int b = 0; b < dataBits; b++)
                {
                    bool one = Sample(1 + b);
                    if (one) ones++;
                    int position = settings.ByteOrder == ProtocolRS232.MSB_LSB.LSB ? b : dataBits - 1 - b;
                    if (one) value |= 1L << position;
                }
                var errors = new List<string>();
                if (parity)
                {
                    bool parityBit = Sample(1 + dataBits);
                    bool even = (ones + (parityBit ? 1 : 0)) % 2 == 0;
                    if (even != (settings.Parity == ProtocolRS232.OddEvenCheck.Even)) errors.Add("Parity");
                }
                for (int s = 0; s < stopBits; s++)
                {
                    if (!Sample(frameBits - stopBits + s)) errors.Add("Stop");
                }
                infos.Add(new DecodeViewInfo
                {
                    Start = (float)(index * xPerSample),
                    Lenght = (float)(frameBits * bit * xPerSample),
                    Data = value,
                    BitCount = dataBits,
                    Title = "Data",
                    ShowStr = value.ToString("X2"),
                    ForeColor = errors.Count > 0 ? Color.Red : color,
                    BorderColor = errors.Count > 0 ? Color.Red : color,
                    ErrorInfo = string.Join(",", errors),
                });
                index += (int)Math.Ceiling((frameBits - 0.5) * bit);
            }
            return infos;
        }
    }
}
