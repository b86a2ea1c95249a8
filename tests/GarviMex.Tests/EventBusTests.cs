using EventBus;
using Xunit;

namespace GarviMex.Tests
{
    public class EventBusTests
    {
        private record TriggerMsg(int Value);

        private record FrameMsg(int Value);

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

        [Fact]
        public void SubscribingFromAnotherThreadDuringAPublishLeavesThePublishRunning()
        {
            var evt = EventBroker.Instance.GetEvent<FrameMsg>();
            var seen = new List<string>();
            using var inHandler = new ManualResetEventSlim();
            using var subscribed = new ManualResetEventSlim();
            evt.Subscrip((s, e) =>
            {
                seen.Add("first " + e.Data.Value);
                inHandler.Set();
                subscribed.Wait(TimeSpan.FromSeconds(5));
            });
            evt.Subscrip((s, e) => seen.Add("second " + e.Data.Value));
            // Another thread subscribes while the first handler of the publish is running.
            var other = Task.Run(() =>
            {
                inHandler.Wait(TimeSpan.FromSeconds(5));
                evt.Subscrip((s, e) => seen.Add("third " + e.Data.Value));
                subscribed.Set();
            });

            evt.Publish(this, new FrameMsg(1));
            other.Wait();
            evt.Publish(this, new FrameMsg(2));

            Assert.Equal(new[] { "first 1", "second 1", "first 2", "second 2", "third 2" }, seen);
        }
    }
}
