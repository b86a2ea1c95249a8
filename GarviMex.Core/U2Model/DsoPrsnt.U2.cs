using GarviMex.ComModel;
using GarviMex.Core.PowerAnalysis;

namespace GarviMex.Core
{
    /// <summary>
    /// The waveform-area functions of the main presenter: display, XY, markers, search, power
    /// analysis, the trigger types besides the edge trigger, and the channels made from the
    /// analog frames (reference, digital, decode), each brought up to date after every frame.
    /// </summary>
    public partial class DsoPrsnt
    {
        private readonly byte[][] _DpxPlanes = new byte[ChannelIdExt.AnaChnlNum][];

        public DisplayPrsnt Display { get; } = new DisplayPrsnt();

        public LissajousPrsnt Lissajous { get; } = new LissajousPrsnt();

        public MarkerPrsnt Marker { get; } = new MarkerPrsnt();

        public SearchPrsnt Search { get; } = new SearchPrsnt();

        public PowerAnalysisPrsnt PowerAnalysis { get; private set; }

        /// <summary>The presenter of trigger type <paramref name="type"/>; null for a type the instrument has no presenter of.</summary>
        public TriggerPrsnt GetTrigger(TriggerType type) => _Triggers.TryGetValue(type, out var trigger) ? trigger : null;

        partial void InitU2Functions();

        partial void InitU2Functions()
        {
            PowerAnalysis = new PowerAnalysisPrsnt(this);
            AddTrigger(TriggerType.Runt, new TrigRuntPrsnt(this));
            AddTrigger(TriggerType.Trans, new TrigTransPrsnt(this));
            AddTrigger(TriggerType.Delay, new TrigDelayPrsnt(this));
            AddTrigger(TriggerType.SustainTime, new TrigSustainTimePrsnt(this));
            AddTrigger(TriggerType.Pattern, new TrigPatPrsnt(this));
            AddTrigger(TriggerType.SetupHold, new TrigSetupHoldPrsnt(this));
            Display.PublisherChanged += (s, e) => SoftReset();
            PublisherChanged += (s, e) =>
            {
                if (e.Message == nameof(FrameCount)) AnalyseFrame();
            };
        }

        private void AddTrigger(TriggerType type, TriggerPrsnt trigger)
        {
            trigger.PublisherChanged += (s, e) => SoftReset();
            _Triggers[type] = trigger;
        }

        /// <summary>
        /// The reference channel <paramref name="refId"/> holding <paramref name="source"/>'s latest
        /// frame (made on first use); null when the source has no frame.
        /// </summary>
        public ReferencePrsnt SaveReference(ChannelId refId, ChannelId source)
        {
            if (!refId.IsReference() || !TryGetChannel(source, out var src)) return null;
            if (!TryGetChannel(refId, out var chnl))
            {
                chnl = new ReferencePrsnt(refId);
                TryAddChannel(chnl);
            }
            var reference = (ReferencePrsnt)chnl;
            return reference.Save(src) ? reference : null;
        }

        /// <summary>The digital channel (made on first use), switched on.</summary>
        public DigitalPrsnt EnableDigital()
        {
            if (!TryGetChannel(ChannelId.C500, out var chnl))
            {
                chnl = new DigitalPrsnt(ChannelId.C500, Timebase);
                TryAddChannel(chnl);
            }
            chnl.Active = true;
            return (DigitalPrsnt)chnl;
        }

        /// <summary>The decode channel <paramref name="id"/> (made on first use), switched on.</summary>
        public DecodePrsnt EnableDecode(ChannelId id)
        {
            if (!id.IsDecode()) return null;
            if (!TryGetChannel(id, out var chnl))
            {
                chnl = new DecodePrsnt(id, this);
                TryAddChannel(chnl);
            }
            chnl.Active = true;
            return (DecodePrsnt)chnl;
        }

        /// <summary>After every frame: the channels made from it, the persistence image, the tests and searches.</summary>
        private void AnalyseFrame()
        {
            var analogs = GetAllChnls().OfType<AnalogPrsnt>().ToList();
            if (TryGetChannel(ChannelId.C500, out var digital) && digital is DigitalPrsnt logic)
            {
                var inputs = new double[ChannelIdExt.AnaChnlNum][];
                lock (UpdateVuTask.VuLocker)
                {
                    foreach (var analog in analogs)
                    {
                        var pack = analog.Pack;
                        if (pack == null) continue;
                        var volts = new double[pack.Buffer.GetLength(1)];
                        for (int i = 0; i < volts.Length; i++) volts[i] = pack.Buffer[0, i] / 1000;
                        inputs[analog.Id - ChannelIdExt.MinAChId] = volts;
                    }
                    logic.SetFrame(inputs);
                }
            }
            foreach (var decode in GetAllChnls().OfType<DecodePrsnt>()) decode.Decode();
            if (Timebase.StorageMode == AnaChnlStorageMode.UPO) UpdateDpx(analogs);
            PassFail.Test();
            Search.Search(this);
        }

        /// <summary>
        /// Adds the frame to the persistence image: every plane fades by one step, and each pixel
        /// the trace of its channel passes through gains hits (the first two channels on are shown).
        /// </summary>
        private void UpdateDpx(List<AnalogPrsnt> analogs)
        {
            var shown = analogs.Where(x => x.Active).Take(2).ToList();
            if (analogs.Count == 0) return;
            int width = Constants.UPO_WIDTH, height = Constants.UPO_HEIGHT;
            double yRange = Constants.VIS_YDIVS_NUM * Constants.IDX_PER_YDIV;
            var image = new byte[width * height * Math.Max(1, shown.Count)];
            lock (UpdateVuTask.VuLocker)
            {
                for (int p = 0; p < shown.Count; p++)
                {
                    int index = shown[p].Id - ChannelIdExt.MinAChId;
                    var plane = _DpxPlanes[index] ??= new byte[width * height];
                    for (int k = 0; k < plane.Length; k++) if (plane[k] > 0) plane[k]--;
                    var block = shown[p].VuDatabase.Current;
                    if (block != null)
                    {
                        for (int i = 0; i < block.Buffer.GetLength(1); i++)
                        {
                            int col = (int)((block.Start + i / block.ZoomRatio) / Constants.MAX_XPOS_IDX * (width - 1));
                            int row = (int)((yRange / 2 - block.Buffer[0, i]) / yRange * (height - 1));
                            if (col < 0 || col >= width || row < 0 || row >= height) continue;
                            int cell = row * width + col;
                            plane[cell] = (byte)Math.Min(255, plane[cell] + 32);
                        }
                    }
                    Buffer.BlockCopy(plane, 0, image, p * plane.Length, plane.Length);
                }
                var first = analogs[0];
                first.DpxChOnCount = shown.Count;
                first.DpxChIndex1 = shown.Count > 0 ? shown[0].Id - ChannelIdExt.MinAChId : 0;
                first.DpxChIndex2 = shown.Count > 1 ? shown[1].Id - ChannelIdExt.MinAChId : 0;
                first.WfmDpx = shown.Count > 0 ? image : new byte[0];
            }
        }
    }
}
