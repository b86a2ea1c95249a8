using GarviMex.ComModel;
using GarviMex.Core;
using Xunit;

namespace Core.Tests
{
    public class PresenterTests
    {
        private class View : IChnlView
        {
            public List<string> Names { get; } = new List<string>();
            public void UpdateView(object presenter, string propertyName) => Names.Add(propertyName);
        }

        [Fact]
        public void PropertySetTellsRegisteredViewsOnlyOfChanges()
        {
            var analog = new AnalogPrsnt(ChannelId.CH1, new TimebasePrsnt());
            var view = new View();
            var published = new List<string>();
            analog.PublisherChanged += (s, e) => published.Add(e.Message);

            Assert.True(analog.TryAddView(view));
            Assert.False(analog.TryAddView(view));
            analog.Active = true;
            analog.Active = true;
            analog.Label = "Clock";
            Assert.True(analog.TryRemoveView(view));
            analog.Active = false;

            Assert.Equal(new[] { nameof(AnalogPrsnt.Active), nameof(AnalogPrsnt.Label) }, view.Names);
            Assert.Equal(new[] { "Active", "Label", "Active" }, published);
        }

        [Fact]
        public void ScaleStepsAndFineScaleStayConsistent()
        {
            var analog = new AnalogPrsnt(ChannelId.CH1, new TimebasePrsnt());

            analog.ScaleIndex = 100;
            Assert.Equal(10000, analog.ScaleBymV);
            analog.ScaleIndex = Array.IndexOf(AnalogPrsnt.ScaleTable, 200d);
            analog.SetScaleValueBymV(1);
            Assert.Equal(201, analog.ScaleBymV);
            Assert.Equal(200, AnalogPrsnt.ScaleTable[analog.ScaleIndex]);
            analog.SetScaleValueBymV(-1000);
            Assert.Equal(1, analog.ScaleBymV);
            Assert.Equal(0, analog.ScaleIndex);
        }

        [Fact]
        public void TimebaseSampleRateFollowsTheScale()
        {
            var timebase = new TimebasePrsnt();
            Assert.Equal(200e-6, timebase.Scale, 12);
            Assert.Equal(200, timebase.ScaleByus, 9);
            Assert.Equal(Constants.CHNL_DATA_NUM / 2e-3, timebase.SampleRate, 6);

            timebase.ScaleIndex = SamplingPrsnt.ScaleTable.Length;
            Assert.Equal(100, timebase.Scale);
            Assert.True(timebase.IsScan);
        }

        [Fact]
        public void ChannelIdAliasesNameTheSameChannel()
        {
            Assert.Equal(ChannelId.CH1, ChannelId.CHANNEL1);
            Assert.Equal(ChannelId.CH1, ChannelId.M1);
            Assert.Equal(ChannelId.CH4, ChannelId.CHAN_4);
            Assert.Equal(ChannelId.Ref8, ChannelId.REF_8);
            Assert.True(ChannelId.C1.IsAnalog() && !ChannelId.CHAN_EXT.IsAnalog());
            Assert.True((ChannelId.C500 + ChannelIdExt.DigiChnlNum - 1).IsDigital() && !(ChannelId.C500 + ChannelIdExt.DigiChnlNum).IsDigital());
            Assert.True(ChannelId.Result1.IsMath() && ChannelId.Result1.IsJitterMath() && !ChannelId.Math8.IsJitterMath());
            Assert.Equal(ChannelIdExt.AnaChnlNum, ChannelIdExt.GetTriggerSources().Count(x => x.IsAnalog()));
            Assert.Contains(ChannelId.CHAN_EXT, ChannelIdExt.GetTriggerSourcesWithoutDigital());
            Assert.DoesNotContain(ChannelIdExt.GetTriggerSourcesWithoutDigital(), x => x.IsDigital());
        }
    }
}
