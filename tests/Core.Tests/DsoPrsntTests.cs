using Acquisition;
using GarviMex.ComModel;
using GarviMex.Core;
using Xunit;

namespace Core.Tests
{
    public class DsoPrsntTests
    {
        private static DsoPrsnt CreateDso() => new DsoPrsnt(new AcquisitionDevice(AcquisitionSettings.CreateDefault(ChannelIdExt.AnaChnlNum)));

        [Fact]
        public void AcquisitionLoopFillsEnabledChannelsFromTheDevice()
        {
            var dso = CreateDso();
            dso.TryGetChannel(ChannelId.CH1, out var ch1);
            ch1.Active = true;

            dso.Acquisition.Start();
            try
            {
                var until = DateTime.Now.AddSeconds(10);
                while (dso.FrameCount < 3 && DateTime.Now < until) Thread.Sleep(10);
            }
            finally
            {
                dso.Acquisition.Stop();
            }

            Assert.True(dso.FrameCount >= 3);
            var block = ch1.VuDatabase.Current;
            Assert.Equal(Constants.CHNL_DATA_NUM, block.Buffer.GetLength(1));
            // CH1 carries a 1 V sine at 500 mV/div: peaks near ±2 divisions.
            double max = block.Buffer.Cast<double>().Max();
            Assert.InRange(max, 1.9 * Constants.IDX_PER_YDIV, 2.1 * Constants.IDX_PER_YDIV);
            Assert.InRange(ch1.Pack.Buffer.Cast<double>().Max(), 950, 1050);
        }

        [Fact]
        public void ChannelSwitchedThroughItsPresenterChangesWhatIsReported()
        {
            var dso = CreateDso();
            Assert.True(dso.TryGetChannel(ChannelId.CH2, out var ch2));
            Assert.DoesNotContain(dso.GetAllChnls(), c => c.Active);

            ch2.Active = true;
            dso.Acquisition.Acquire();
            Assert.Equal(new List<ChannelId> { ChannelId.CH2 }, dso.GetAllChnls().Where(c => c.Active).Select(c => c.Id).ToList());
            Assert.True(dso.TryGetChannel(ChannelId.CHAN_2, out var same) && same.Active && same.VuDatabase.Current != null);
            Assert.Null(dso.GetAllChnls().First(c => c.Id == ChannelId.CH1).VuDatabase.Current);

            ch2.Active = false;
            dso.Acquisition.Acquire();
            Assert.False(dso.GetAllChnls().First(c => c.Id == ChannelId.CH2).Active);
            Assert.Null(ch2.VuDatabase.Current);
            Assert.False(dso.TryGetChannel(ChannelId.Invalid, out _));
        }

        [Fact]
        public void EdgeTriggerPlacesTheCrossingAtTheTimebasePosition()
        {
            var dso = CreateDso();
            dso.TryGetChannel(ChannelId.CH1, out var ch1);
            ch1.Active = true;
            var edge = (TrigEdgePrsnt)dso.CurrentTrigger;
            edge.Source = ChannelId.CH1;
            edge.Level = 0.5;
            dso.Timebase.PosIndexBymDiv = Constants.MAX_XPOS_IDX / 4;

            for (int frame = 0; frame < 5; frame++)
            {
                Assert.True(dso.Acquisition.Acquire());
                Assert.Equal(TriggerState.Trig, TriggerPrsnt.State);
                var volts = ch1.Pack.Buffer;
                int at = (int)Math.Round(0.25 * (Constants.CHNL_DATA_NUM - 1));
                // Rising through 0.5 V (500 mV) at the trigger sample, give or take the noise.
                Assert.InRange(volts[0, at], 440, 560);
                Assert.True(volts[0, at + 20] > volts[0, at - 20]);
            }
        }

        [Fact]
        public void SettingsChangeCountsASoftResetUntilDrawn()
        {
            var dso = CreateDso();
            int before = dso.SoftResetCount;
            dso.TryGetChannel(ChannelId.CH1, out var ch1);
            ch1.ScaleIndex--;
            dso.Timebase.ScaleIndex++;

            Assert.True(dso.IsSoftReset);
            Assert.True(dso.SoftResetCount > before);
            dso.UpdateDraw();
            Assert.False(dso.IsSoftReset);
        }

        [Fact]
        public void FocusedChannelIsDrawnOnTop()
        {
            var dso = CreateDso();
            DsoPrsnt.FocusId = ChannelId.CH3;
            DsoPrsnt.FocusId = ChannelId.CH2;

            Assert.Equal(ChannelId.CH2, DsoPrsnt.FocusId);
            Assert.Equal(new List<ChannelId> { ChannelId.CH2, ChannelId.CH3, ChannelId.CH1, ChannelId.CH4 }, DsoPrsnt.ChannelZIndexList);
        }
    }
}
