using GarviMex.ComModel;

namespace GarviMex.Core.Decode
{
    // The decode presenters keep a preset (SignalRate, Baud, ...) beside the rate in use
    // (CustomSignalRate, BitRate, ...): the panels show the rate in use, pick the preset that has
    // it, and edit it directly for a custom rate. Choosing a preset sets the rate in use to it.

    public partial class ARINC429DecodePrsnt
    {
        partial void OnSignalRateChanged()
        {
            if (SignalRate == ProtocolARINC429.SignalRate.Hz12500) CustomBaud = 12500;
            else if (SignalRate == ProtocolARINC429.SignalRate.Hz100000) CustomBaud = 100000;
        }
    }

    public partial class CANDecodePrsnt
    {
        private static Dictionary<ProtocolCAN.SignalRate, long> CreateSignalRateMap() => new Dictionary<ProtocolCAN.SignalRate, long>
        {
            [ProtocolCAN.SignalRate.Rate10k] = 10000,
            [ProtocolCAN.SignalRate.Rate19_2k] = 19200,
            [ProtocolCAN.SignalRate.Rate20k] = 20000,
            [ProtocolCAN.SignalRate.Rate33_3k] = 33300,
            [ProtocolCAN.SignalRate.Rate38_4k] = 38400,
            [ProtocolCAN.SignalRate.Rate50k] = 50000,
            [ProtocolCAN.SignalRate.Rate57_6k] = 57600,
            [ProtocolCAN.SignalRate.Rate62_5k] = 62500,
            [ProtocolCAN.SignalRate.Rate83_3k] = 83300,
            [ProtocolCAN.SignalRate.Rate100k] = 100000,
            [ProtocolCAN.SignalRate.Rate115_2k] = 115200,
            [ProtocolCAN.SignalRate.Rate125k] = 125000,
            [ProtocolCAN.SignalRate.Rate230_4k] = 230400,
            [ProtocolCAN.SignalRate.Rate250k] = 250000,
            [ProtocolCAN.SignalRate.Rate490_8k] = 490800,
            [ProtocolCAN.SignalRate.Rate500k] = 500000,
            [ProtocolCAN.SignalRate.Rate800k] = 800000,
            [ProtocolCAN.SignalRate.Rate921_6k] = 921600,
            [ProtocolCAN.SignalRate.Rate1M] = 1000000,
            [ProtocolCAN.SignalRate.Rate2M] = 2000000,
            [ProtocolCAN.SignalRate.Rate3M] = 3000000,
            [ProtocolCAN.SignalRate.Rate4M] = 4000000,
            [ProtocolCAN.SignalRate.Rate5M] = 5000000,
        };

        partial void OnSignalRateChanged()
        {
            if (SignalRateMap.TryGetValue(SignalRate, out var rate)) CustomSignalRate = rate;
        }
    }

    public partial class CANFDDecodePrsnt
    {
        private static Dictionary<ProtocolCANFD.SDSignalRate, long> CreateSDSignalRateMap() => new Dictionary<ProtocolCANFD.SDSignalRate, long>
        {
            [ProtocolCANFD.SDSignalRate.Rate10kb] = 10000,
            [ProtocolCANFD.SDSignalRate.Rate255k] = 19200,
            [ProtocolCANFD.SDSignalRate.Rate20k] = 20000,
            [ProtocolCANFD.SDSignalRate.Rate33_3k] = 33300,
            [ProtocolCANFD.SDSignalRate.Rate38_4k] = 38400,
            [ProtocolCANFD.SDSignalRate.Rate50k] = 50000,
            [ProtocolCANFD.SDSignalRate.Rate57_6k] = 57600,
            [ProtocolCANFD.SDSignalRate.Rate62p5k] = 62500,
            [ProtocolCANFD.SDSignalRate.Rate83_3k] = 83300,
            [ProtocolCANFD.SDSignalRate.Rate100k] = 100000,
            [ProtocolCANFD.SDSignalRate.Rate115_2k] = 115200,
            [ProtocolCANFD.SDSignalRate.Rate125k] = 125000,
            [ProtocolCANFD.SDSignalRate.Rate230_4k] = 230400,
            [ProtocolCANFD.SDSignalRate.Rate250k] = 250000,
            [ProtocolCANFD.SDSignalRate.Rate490_8k] = 490800,
            [ProtocolCANFD.SDSignalRate.Rate500k] = 500000,
            [ProtocolCANFD.SDSignalRate.Rate800k] = 800000,
            [ProtocolCANFD.SDSignalRate.Rate922_4k] = 921600,
            [ProtocolCANFD.SDSignalRate.Rate1Mb] = 1000000,
            [ProtocolCANFD.SDSignalRate.Rate2M] = 2000000,
            [ProtocolCANFD.SDSignalRate.Rate3M] = 3000000,
            [ProtocolCANFD.SDSignalRate.Rate4M] = 4000000,
            [ProtocolCANFD.SDSignalRate.Rate5M] = 5000000,
        };

        private static Dictionary<ProtocolCANFD.FDSignalRate, long> CreateFDSignalRateMap() => new Dictionary<ProtocolCANFD.FDSignalRate, long>
        {
            [ProtocolCANFD.FDSignalRate.Rate250k] = 250000,
            [ProtocolCANFD.FDSignalRate.Rate500k] = 500000,
            [ProtocolCANFD.FDSignalRate.Rate800k] = 800000,
            [ProtocolCANFD.FDSignalRate.Rate1M] = 1000000,
            [ProtocolCANFD.FDSignalRate.Rate1p5M] = 1500000,
            [ProtocolCANFD.FDSignalRate.Rate2M] = 2000000,
            [ProtocolCANFD.FDSignalRate.Rate3M] = 3000000,
            [ProtocolCANFD.FDSignalRate.Rate4M] = 4000000,
            [ProtocolCANFD.FDSignalRate.Rate5M] = 5000000,
            [ProtocolCANFD.FDSignalRate.Rate6M] = 6000000,
            [ProtocolCANFD.FDSignalRate.Rate7M] = 7000000,
            [ProtocolCANFD.FDSignalRate.Rate8M] = 8000000,
        };

        partial void OnSDSignalRateChanged()
        {
            if (SDSignalRateMap.TryGetValue(SDSignalRate, out var rate)) SDCustomSignalRate = rate;
        }

        partial void OnFDSignalRateChanged()
        {
            if (FDSignalRateMap.TryGetValue(FDSignalRate, out var rate)) FDCustomSignalRate = rate;
        }
    }

    public partial class FlexRayDecodePrsnt
    {
        partial void OnSignalRateChanged()
        {
            switch (SignalRate)
            {
                case ProtocolFlexRay.SignalRate.Speed1Mbps: CustomSignalRate = 1000000; break;
                case ProtocolFlexRay.SignalRate.Speed5Mbps: CustomSignalRate = 5000000; break;
                case ProtocolFlexRay.SignalRate.Speed10Mbps: CustomSignalRate = 10000000; break;
            }
        }
    }

    public partial class LINDecodePrsnt
    {
        partial void OnBPSChanged()
        {
            switch (BPS)
            {
                case ProtocolLIN.BPS_ID._2400BPS: CustomBPS = 2400; break;
                case ProtocolLIN.BPS_ID._4800BPS: CustomBPS = 4800; break;
                case ProtocolLIN.BPS_ID._9600BPS: CustomBPS = 9600; break;
                case ProtocolLIN.BPS_ID._19200BPS: CustomBPS = 19200; break;
            }
        }
    }

    public partial class MILDecodePrsnt
    {
        partial void OnSignalRateChanged()
        {
            if (SignalRate == ProtocolMIL.SignalRate.Mbps1) RealSignalRate = 1000000;
            else if (SignalRate == ProtocolMIL.SignalRate.Mbps10) RealSignalRate = 10000000;
        }
    }

    public partial class RS232DecodePrsnt
    {
        partial void OnBaudChanged()
        {
            // A preset is worth its rate in bps.
            if (Baud != ProtocolRS232.BPSList.ADAPTED) BitRate = (uint)Baud;
        }
    }

    public partial class SENTDecodePrsnt
    {
        partial void OnClockTickChanged()
        {
            switch (ClockTick)
            {
                case ProtocolSENT.ClockTick.T1: RealClockTick = 1E-6; break;
                case ProtocolSENT.ClockTick.T2: RealClockTick = 3E-6; break;
                case ProtocolSENT.ClockTick.T3: RealClockTick = 1E-5; break;
                case ProtocolSENT.ClockTick.T4: RealClockTick = 3E-5; break;
                case ProtocolSENT.ClockTick.T5: RealClockTick = 1E-4; break;
                case ProtocolSENT.ClockTick.T6: RealClockTick = 3E-4; break;
            }
        }
    }

    public partial class SPITrigSerialPrsnt
    {
        partial void OnDataBitWidthChanged() => LongDataEnable = DataBitWidth * FrameCount > 64;

        partial void OnFrameCountChanged() => LongDataEnable = DataBitWidth * FrameCount > 64;
    }
}
