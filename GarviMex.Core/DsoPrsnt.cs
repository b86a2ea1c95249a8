using System.Collections.Concurrent;
using Acquisition;
using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// The main presenter of the oscilloscope: its channels, timebase and trigger over the
    /// acquisition hardware, the function presenters, and the acquisition loop
    /// (<see cref="Acquisition"/>) that fills the channels frame after frame. Its first view is the
    /// main window (<see cref="View"/>).
    /// </summary>
    public partial class DsoPrsnt : MulticastPrsnt<IView>
    {
        private static readonly object _FocusLock = new object();
        private static ChannelId _FocusId = ChannelId.CH1;

        private readonly ConcurrentDictionary<ChannelId, IChnlPrsnt> _Channels = new ConcurrentDictionary<ChannelId, IChnlPrsnt>();
        private readonly Dictionary<TriggerType, TriggerPrsnt> _Triggers = new Dictionary<TriggerType, TriggerPrsnt>();
        private long _FrameCount;
        private int _SoftResetCount;

        /// <summary>
        /// The presenter the program runs on (the last one created).
        /// </summary>
        public static DsoPrsnt DefaultDsoPrsnt { get; private set; }

        /// <summary>
        /// Channels from the topmost drawn down; <see cref="FocusId"/> moves a channel to the top.
        /// </summary>
        public static List<ChannelId> ChannelZIndexList { get; } = new List<ChannelId>();

        /// <summary>
        /// The channel the user works on; it is drawn above the others.
        /// </summary>
        public static ChannelId FocusId
        {
            get => _FocusId;
            set
            {
                lock (_FocusLock)
                {
                    _FocusId = value;
                    ChannelZIndexList.Remove(value);
                    ChannelZIndexList.Insert(0, value);
                }
            }
        }

        public DsoPrsnt(AcquisitionDevice device)
        {
            Device = device;
            Timebase = new TimebasePrsnt();
            Timebase.PublisherChanged += (s, e) => SoftReset();

            int analogs = Math.Min(device.InputCount, ChannelIdExt.AnaChnlNum);
            foreach (var id in ChannelIdExt.GetAnalogs().Take(analogs))
            {
                var analog = new AnalogPrsnt(id, Timebase);
                analog.PublisherChanged += (s, e) => SoftReset();
                _Channels[id] = analog;
            }
            lock (_FocusLock)
            {
                ChannelZIndexList.Clear();
                ChannelZIndexList.AddRange(_Channels.Keys.OrderBy(x => x));
            }

            var edge = new TrigEdgePrsnt(this);
            edge.PublisherChanged += (s, e) => SoftReset();
            _Triggers[TriggerType.Edge] = edge;

            Acquisition = new UpdateVuTask(this);
            InitU2Functions();
            InitMath();
            DefaultDsoPrsnt = this;
        }

        public AcquisitionDevice Device { get; }

        /// <summary>The acquisition loop.</summary>
        public UpdateVuTask Acquisition { get; }

        /// <summary>The main view (the first registered).</summary>
        public IView View => Views.FirstOrDefault();

        public TimebasePrsnt Timebase { get; }

        /// <summary>The presenter of the trigger type in use (<see cref="TriggerPrsnt.Type"/>).</summary>
        public TriggerPrsnt CurrentTrigger => _Triggers.TryGetValue(TriggerPrsnt.Type, out var trigger) ? trigger : null;

        public CursorPrsnt Cursor { get; } = new CursorPrsnt();

        public PassFailPrsnt PassFail { get; } = new PassFailPrsnt();

        public VisualTriggerPrsnt VisualTrigger { get; } = new VisualTriggerPrsnt();

        public TriggerAssistedPrsnt TriggerAssist { get; } = new TriggerAssistedPrsnt();

        public AreaHistogramPrsnt AreaHistogram { get; } = new AreaHistogramPrsnt();

        public FilePrsnt File { get; } = new FilePrsnt();

        /// <summary>
        /// The channel presenter of <paramref name="id"/>, whether on or off; false when the
        /// instrument has no such channel.
        /// </summary>
        public bool TryGetChannel(ChannelId id, out IChnlPrsnt chnl) => _Channels.TryGetValue(id, out chnl);

        public IEnumerable<IChnlPrsnt> TryGetRange(Func<IChnlPrsnt, bool> predicate) => GetAllChnls().Where(predicate);

        public IEnumerable<IChnlPrsnt> GetAllChnls() => _Channels.Values.OrderBy(x => x.Id).ToList();

        /// <summary>Frames acquired so far.</summary>
        public long FrameCount { get => Interlocked.Read(ref _FrameCount); internal set { Interlocked.Exchange(ref _FrameCount, value); UpdateView(nameof(FrameCount)); } }

        /// <summary>
        /// Counts the settings changes after which kept waveforms (persistence, averages) are
        /// dropped; views compare it with the count of their last frame.
        /// </summary>
        public int SoftResetCount => Volatile.Read(ref _SoftResetCount);

        /// <summary>A settings change has not been drawn yet.</summary>
        public bool IsSoftReset { get; private set; }

        public void SoftReset()
        {
            Interlocked.Increment(ref _SoftResetCount);
            IsSoftReset = true;
        }

        /// <summary>
        /// Called by a waveform view after it drew a frame: the reset is drawn, and the acquisition
        /// loop may take the next frame.
        /// </summary>
        public void UpdateDraw()
        {
            IsSoftReset = false;
            Acquisition.FrameDrawn();
        }
    }
}
