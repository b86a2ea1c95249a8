using EventBus;
using Xunit;

namespace GarviMex.Tests
{
    public class EventBusTests
    {
        private record TriggerMsg(int Value);

        [Fact]
        public void PublishReachesSubscriberAndFilterRuleExcludesOthers()
        {
            var evt = EventBroker.Instance.GetEvent<TriggerMsg>();
            var all = new List<int>();
            var onlyCh1 = new List<int>();
            evt.Subscrip((s, e) => all.Add(e.Data.Value));
            var ch1 = new Properties { ["Channel"] = "CH1" };
            evt.Subscrip((s, e) => onlyCh1.Add(e.Data.Value), ch1);

            evt.Publish(this, new TriggerMsg(5));
            evt.Publish(this, new TriggerMsg(7), new Properties { ["Channel"] = "CH1" });
            evt.Publish(this, new TriggerMsg(9), new Properties { ["Channel"] = "CH2" });

            Assert.Equal(new[] { 5 }, all);
            Assert.Equal(new[] { 7 }, onlyCh1);
        }
    }
}
