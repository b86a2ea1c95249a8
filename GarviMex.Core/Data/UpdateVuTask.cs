using Acquisition;
using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// The acquisition loop: on its own thread it passes the presenters' settings to the
    /// acquisition hardware, takes a frame, and hands each enabled analog channel its samples
    /// (under <see cref="VuLocker"/>, which the views take while they read the blocks). After a
    /// frame it waits until a view drew it (<see cref="DsoPrsnt.UpdateDraw"/>) or one frame period
    /// passed.
    /// </summary>
    public class UpdateVuTask
    {
        /// <summary>Held while channel blocks are replaced or read.</summary>
        public static readonly object VuLocker = new object();

        /// <summary>Failure time (ticks) of the last pass/fail screen copy.</summary>
        public static long HardCopyTimestamp { get; set; }

        private readonly DsoPrsnt _Dso;
        private readonly AutoResetEvent _Drawn = new AutoResetEvent(false);
        private readonly object _Pass = new object();
        private Thread _Thread;
        private volatile bool _Running;

        public UpdateVuTask(DsoPrsnt dso)
        {
            _Dso = dso;
        }

        /// <summary>Longest wait for a view between two frames.</summary>
        public int FramePeriodMs { get; set; } = 40;

        public bool IsRunning => _Running;

        public void Start()
        {
            if (_Running) return;
            _Running = true;
            _Thread = new Thread(Run) { IsBackground = true, Name = "Acquisition" };
            _Thread.Start();
        }

        public void Stop()
        {
            _Running = false;
            _Drawn.Set();
            _Thread?.Join(1000);
            _Thread = null;
        }

        internal void FrameDrawn() => _Drawn.Set();

        /// <summary>
        /// Stops the acquisition: a frame on its way is taken and counted first (its end would set
        /// the trigger state over the stop), none after it.
        /// </summary>
        public void Hold()
        {
            lock (_Pass) TriggerPrsnt.State = TriggerState.Stop;
        }

        private void Run()
        {
            while (_Running)
            {
                lock (_Pass)
                {
                    if (TriggerPrsnt.State != TriggerState.Stop)
                    {
                        Acquire();
                    }
                }
                _Drawn.WaitOne(FramePeriodMs);
            }
        }

        /// <summary>
        /// One pass of the loop: settings to the hardware, one frame, frame to the channels.
        /// Returns false when no frame was shown (Normal/Single mode without a trigger).
        /// </summary>
        public bool Acquire()
        {
            var device = _Dso.Device;
            var timebase = _Dso.Timebase;
            var analogs = _Dso.GetAllChnls().OfType<AnalogPrsnt>().ToList();

            foreach (var analog in analogs)
            {
                device.Enable(analog.Id - ChannelIdExt.MinAChId, analog.Active);
            }
            device.SampleRate = timebase.SampleRate;
            device.RecordLength = Constants.CHNL_DATA_NUM;
            device.TriggerPosition = timebase.PosIndexBymDiv / Constants.MAX_XPOS_IDX;
            device.TriggerInput = -1;
            if (!timebase.IsScan && _Dso.CurrentTrigger is TrigEdgePrsnt edge && edge.Source is ChannelId source && source.IsAnalog())
            {
                device.TriggerInput = source - ChannelIdExt.MinAChId;
                device.TriggerLevel = edge.Level;
                device.TriggerRising = edge.Slope == TriggerSlope.Rising;
            }

            var frame = device.Acquire();
            if (!frame.Triggered && TriggerPrsnt.Mode != TriggerMode.Auto)
            {
                TriggerPrsnt.State = TriggerState.Ready;
                return false;
            }

            lock (VuLocker)
            {
                foreach (var analog in analogs)
                {
                    int input = analog.Id - ChannelIdExt.MinAChId;
                    analog.SetFrame(input < frame.Samples.Length ? frame.Samples[input] : null, frame.SampleInterval, timebase);
                }
                _Dso.CalculateMath();
            }

            TriggerPrsnt.State = !frame.Triggered ? TriggerState.Auto : TriggerPrsnt.Mode == TriggerMode.Single ? TriggerState.Stop : TriggerState.Trig;
            _Dso.FrameCount++;
            return true;
        }
    }
}
