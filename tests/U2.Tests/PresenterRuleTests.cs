using Acquisition;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Decode;
using GarviMex.Core.PowerAnalysis;
using GarviMex.Core.Tools;
using Xunit;

namespace U2.Tests
{
    /// <summary>
    /// The rules the waveform area's presenters apply for it: screen heights of levels, the zoom
    /// window's placement, mask tolerances, the SOA limits, UART framing, thresholds and snapping.
    /// </summary>
    public class PresenterRuleTests
    {
        private static DsoPrsnt CreateDso(AcquisitionSettings settings = null)
        {
            var dso = new DsoPrsnt(new AcquisitionDevice(settings ?? AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum)));
            GarviMex.Program.Oscilloscope = dso;
            return dso;
        }

        [Fact]
        public void LevelsDraggedOnScreenBecomeVoltsAtTheSourcesScaleAndPosition()
        {
            var dso = CreateDso();
            dso.TryGetChannel(ChannelId.CH1, out var chnl);
            var ch1 = (AnalogPrsnt)chnl;
            ch1.ScaleBymV = 200;
            ch1.PosIndexBymDiv = 1000;
            var edge = (TrigEdgePrsnt)dso.CurrentTrigger;
            var runt = (TrigRuntPrsnt)dso.GetTrigger(TriggerType.Runt);

            edge.RelPosIndex = 3000;
            runt.RelPosLowerIndex = 0;

            // Two divisions above the zero line at 200 mV/div is 0.4 V; one below, -0.2 V.
            Assert.Equal(0.4, edge.Level, 9);
            Assert.Equal(-0.2, runt.LowerLevel, 9);
            Assert.Equal(3000, edge.RelPosIndex, 6);
            // A source without an analog channel keeps its level.
            edge.Source = ChannelId.CHAN_EXT;
            edge.RelPosIndex = 0;
            Assert.Equal(0.4, edge.Level, 9);
        }

        [Fact]
        public void ZoomWindowPlacesTheFrameByItsCentreAndWidth()
        {
            var dso = CreateDso();
            var block = new WfmVuBlock { Buffer = new double[1, 2000], Start = 0, ZoomRatio = 0.2 };
            dso.Timebase.ZoomCenterX = 5000;
            dso.Timebase.ZoomScaleX = 0.1;

            var zoomed = WfmVuBlock.InZoomWindow(block, dso.Timebase);

            // The window covers X 4500..5500: X 4500 (sample 900) is its left edge, zoom X 0.
            Assert.Equal(-45000, zoomed.Start, 6);
            Assert.Equal(0.02, zoomed.ZoomRatio, 9);
            Assert.Equal(0, zoomed.Start + 4500 * 0.2 / zoomed.ZoomRatio, 6);
            // The magnification is bounded: at most 1000 times, at least 1.
            dso.Timebase.ZoomScaleX = 1e-6;
            Assert.Equal(1 / Constants.MAX_ZOOMSCALE_H, dso.Timebase.ZoomScaleX, 12);
            dso.Timebase.ZoomScaleX = 4;
            Assert.Equal(1, dso.Timebase.ZoomScaleX);
        }

        [Fact]
        public void PassFailMaskAllowsTheTolerancesAndCountsOutsidePoints()
        {
            var settings = AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum);
            settings.Inputs[0].Noise = 0;
            var dso = CreateDso(settings);
            dso.TryGetChannel(ChannelId.CH1, out var ch1);
            ch1.Active = true;
            dso.Acquisition.Acquire();
            var passFail = dso.PassFail;
            Assert.False(passFail.HasMask);
            passFail.YTolerance = 0.4;
            Assert.True(passFail.CreateMask());
            passFail.Running = true;

            // 0.1 V more amplitude is a fifth of a division at 500 mV/div: inside the 0.4 division tolerance.
            settings.Inputs[0].Amplitude = 1.1;
            dso.Acquisition.Acquire();
            Assert.Equal((1, 0), (passFail.Results.PassCount, passFail.Results.FailCount));
            settings.Inputs[0].Amplitude = 1.5;
            dso.Acquisition.Acquire();
            Assert.Equal(1, passFail.Results.FailCount);
            Assert.All(passFail.Results.Hits.SelectMany(x => x), hit => Assert.True(Math.Abs(hit.Item2) > 2000));
            // Without a source frame no mask is made.
            passFail.Source = ChannelId.CH3;
            Assert.False(passFail.CreateMask());
        }

        [Fact]
        public void SoaAreaIsBoundedByVoltageCurrentAndPower()
        {
            var dso = CreateDso();
            var soa = dso.PowerAnalysis.SOAPrsnt.Value;
            soa.MaxVoltage = 4;
            soa.MaxCurrent = 1.5;
            soa.MaxPower = 2;

            Assert.True(soa.IsInside(1, 1.5));
            Assert.False(soa.IsInside(1, 1.6));
            Assert.False(soa.IsInside(4.1, 0.1));
            Assert.True(soa.IsInside(2, -1));
            Assert.False(soa.IsInside(3, 1));
            // The outline runs from (0 V, 0 A) along the limits: at the maximum voltage it is at 2 W / 4 V.
            var outline = soa.GetMaskRegion(10000, 8000);
            var top = outline[outline.Count - 2];
            Assert.Equal(4 / 5.0 * 10000, top.X, 6);
            Assert.Equal((0.5 + 2) / 4 * 8000 - 4000, top.Y, 6);
        }

        [Fact]
        public void UartDecodingReadsCharactersAndFlagsParityErrors()
        {
            var dso = CreateDso();
            var decode = dso.EnableDecode(ChannelId.D0);
            var rs232 = (RS232DecodePrsnt)DecodePrsntSet.Of(dso).GetChannelPrsnt(ChannelId.D0);
            rs232.Parity = ProtocolRS232.OddEvenCheck.Even;
            // 'A' (0x41, two ones) framed with even parity, then with a wrong parity bit: 10 samples a bit.
            var line = new List<double>();
            void Bits(params int[] bits) { foreach (var b in bits) line.AddRange(Enumerable.Repeat(b == 1 ? 3300.0 : 0.0, 10)); }
            Bits(1, 1, 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 1, 1);
            Bits(0, 1, 0, 0, 0, 0, 0, 1, 0, 1, 1, 1, 1);
            var recorded = new Recorded(line.ToArray(), 1.0 / 9600 / 10, dso.Timebase);
            var reference = new ReferencePrsnt(ChannelId.Ref1);
            Assert.True(reference.Save(recorded));
            dso.TryAddChannel(reference);
            rs232.Source1 = ChannelId.Ref1;

            decode.Decode();

            var fields = decode.DecodeChPrsnt.DecodePackets.Single().DecodeViewInfos;
            Assert.Equal(new long[] { 0x41, 0x41 }, fields.Select(x => x.Data));
            Assert.Equal("", fields[0].ErrorInfo);
            Assert.Equal("Parity", fields[1].ErrorInfo);
        }

        /// <summary>A channel holding one recorded frame (mV), as a reference is saved from.</summary>
        private sealed class Recorded : IChnlPrsnt
        {
            public Recorded(double[] mV, double sampleInterval, SamplingPrsnt sampling)
            {
                var buffer = new double[1, mV.Length];
                for (int i = 0; i < mV.Length; i++) buffer[0, i] = mV[i];
                Pack = new WfmPack { Length = mV.Length, Buffer = buffer, Properties = new WfmPackProperties { SampInterval = sampleInterval } };
                Sampling = sampling;
            }

            public ChannelId Id => ChannelId.CH4;
            public bool Active { get; set; } = true;
            public string Label { get; set; } = "";
            public Color DrawColor { get; set; }
            public double PosIndexBymDiv { get; set; }
            public int ScaleIndex { get; set; }
            public Prefix Prefix => Prefix.Milli;
            public string Unit => "V";
            public SamplingPrsnt Sampling { get; }
            public int WindowId { get; set; }
            public WfmPack Pack { get; }
            public VuDatabase VuDatabase { get; } = new VuDatabase();
        }

        [Fact]
        public void SustainTimeThresholdsStayOnScreenAndStepByOneIndex()
        {
            var dso = CreateDso();
            var sustain = (TrigSustainTimePrsnt)dso.GetTrigger(TriggerType.SustainTime);

            sustain.SetCompPosition(ChannelId.CH2, 10000);
            // At 500 mV/div eight divisions is the highest threshold.
            Assert.Equal(4000, sustain.GetCompPosition(ChannelId.CH2));
            sustain.SetPosIndex(ChannelId.CH2, 200);
            sustain.SetPosIndex(ChannelId.CH2, sustain.GetPosIndex(ChannelId.CH2) + 1);
            Assert.Equal(201, sustain.GetPosIndex(ChannelId.CH2), 6);
            Assert.Equal("100.5mV", new Quantity(sustain.GetCompPosition(ChannelId.CH2), sustain.GetPosPrefix(ChannelId.CH2), sustain.GetPosUnit(ChannelId.CH2)).ToString("##0.####", true, 7));
            Assert.Equal(SustainTimeLevelCondition.ANY, sustain.GetPosCompCondition(ChannelId.CHAN_EXT));
        }

        [Fact]
        public void MagnetSnapsOnlyWithinItsThreshold()
        {
            var magnet = new MagnetManager { Threshold = 30 };
            Assert.Equal(5000, magnet.Determine(5020, 0, 10000, 1000));
            Assert.Equal(5040, magnet.Determine(5040, 0, 10000, 1000));
            Assert.Equal(10000, magnet.Determine(10025, 0, 10000, 1000));
        }
    }
}
