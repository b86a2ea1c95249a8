using System.Collections.Concurrent;
using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// Search: any number of search items, each finding events (edges) in one channel's frames;
    /// the waveform views mark each result with a triangle.
    /// </summary>
    public partial class SearchPrsnt : MulticastPrsnt<IView>
    {
        private static long _NextId;
        private bool _Enabled;

        public bool Enabled { get => _Enabled; set => SetProperty(ref _Enabled, value); }

        /// <summary>The items by their <see cref="SearchItemPrsnt.ID"/>.</summary>
        public ConcurrentDictionary<long, SearchItemPrsnt> ItemPrsntMap { get; } = new ConcurrentDictionary<long, SearchItemPrsnt>();

        /// <summary>Adds an item searching <paramref name="source"/> for edges.</summary>
        public SearchItemPrsnt AddItem(ChannelId source, Color color)
        {
            long id = Interlocked.Increment(ref _NextId);
            var item = new SearchItemPrsnt(id, source, color, new SearchEdgePrsnt());
            ItemPrsntMap[id] = item;
            UpdateView(nameof(ItemPrsntMap));
            return item;
        }

        public bool RemoveItem(long id)
        {
            if (!ItemPrsntMap.TryRemove(id, out _)) return false;
            UpdateView(nameof(ItemPrsntMap));
            return true;
        }

        /// <summary>Runs every active item over its source's latest frame.</summary>
        public void Search(DsoPrsnt dso)
        {
            if (!Enabled) return;
            foreach (var item in ItemPrsntMap.Values)
            {
                if (item.Active && dso.TryGetChannel(item.Source, out var chnl)) item.Search(chnl, dso.Timebase);
            }
        }
    }

    /// <summary>
    /// One search: its source, look, and the results of the last search with the block and timebase
    /// they were found at (so the views can place them after the timebase changed).
    /// </summary>
    public partial class SearchItemPrsnt : MulticastPrsnt<IView>
    {
        private bool _Active = true;
        private bool _Visible = true;

        public SearchItemPrsnt(long id, ChannelId source, Color color, SearchTypePrsnt searchType)
        {
            ID = id;
            Source = source;
            DrawColor = color;
            SearchTypePrsnt = searchType;
            Name = $"S{id}";
        }

        public long ID { get; }

        public string Name { get; set; }

        public ChannelId Source { get; set; }

        public Color DrawColor { get; set; }

        public bool Active { get => _Active; set => SetProperty(ref _Active, value); }

        public bool Visible { get => _Visible; set => SetProperty(ref _Visible, value); }

        public SearchTypePrsnt SearchTypePrsnt { get; }

        /// <summary>First X index and samples per X index of the searched block.</summary>
        public double Start { get; private set; }

        public double ZoomRatio { get; private set; } = 1;

        /// <summary>The timebase at the search (<see cref="TimebasePrsnt.GetCurrentTmbInfo"/>).</summary>
        public (double SampleRate, double PosIndexBymDiv, double ScaleByus) SearchResultTmbInfo { get; private set; }

        /// <summary>Number of results of the last search.</summary>
        public int ResultCount => SearchTypePrsnt.ResultPack?.Item1.GetLength(1) ?? 0;

        internal void Search(IChnlPrsnt chnl, TimebasePrsnt timebase)
        {
            lock (UpdateVuTask.VuLocker)
            {
                var block = chnl.VuDatabase?.Current;
                if (block == null) return;
                SearchTypePrsnt.Search(block, chnl);
                Start = block.Start;
                ZoomRatio = block.ZoomRatio;
            }
            SearchResultTmbInfo = (chnl.Sampling as TimebasePrsnt ?? timebase).GetCurrentTmbInfo();
            UpdateView(nameof(ResultCount));
        }
    }

    /// <summary>
    /// What a search looks for. <see cref="ResultPack"/> holds the results of the last search: the
    /// sample index of each event in row 0 and the Y index at it in row 1.
    /// </summary>
    public abstract class SearchTypePrsnt
    {
        public (double[,], int)? ResultPack { get; protected set; }

        public abstract void Search(WfmVuBlock block, IChnlPrsnt chnl);
    }

    /// <summary>
    /// Edge search: the samples where the first row crosses <see cref="LevelBymV"/> (relative to
    /// the channel's zero line) on the chosen slope.
    /// </summary>
    public class SearchEdgePrsnt : SearchTypePrsnt
    {
        public double LevelBymV { get; set; }

        public TriggerSlope Slope { get; set; } = TriggerSlope.Rising;

        public override void Search(WfmVuBlock block, IChnlPrsnt chnl)
        {
            double level = LevelBymV / ChannelScale.Of(chnl) * Constants.IDX_PER_YDIV + chnl.PosIndexBymDiv;
            var found = new List<int>();
            var buffer = block.Buffer;
            for (int i = 1; i < buffer.GetLength(1); i++)
            {
                bool rising = buffer[0, i - 1] < level && buffer[0, i] >= level;
                bool falling = buffer[0, i - 1] > level && buffer[0, i] <= level;
                if (Slope == TriggerSlope.Rising ? rising : falling) found.Add(i);
            }
            var pack = new double[2, found.Count];
            for (int j = 0; j < found.Count; j++)
            {
                pack[0, j] = found[j];
                pack[1, j] = buffer[0, found[j]];
            }
            ResultPack = (pack, found.Count);
        }
    }
}
