using System.Collections.Concurrent;
using GarviMex.ComModel;
using GarviMex.Core.Tools;

namespace GarviMex.Core
{
    /// <summary>
    /// Markers: per channel one marker item (a set of markers on the channel's trace with a result
    /// table). <see cref="SwtichFocusItem"/> is told when the focused channel changes.
    /// </summary>
    public partial class MarkerPrsnt : MulticastPrsnt<IView>
    {
        public ConcurrentDictionary<ChannelId, MarkerItemPrsnt> Items { get; } = new ConcurrentDictionary<ChannelId, MarkerItemPrsnt>();

        /// <summary>Makes the item of <paramref name="source"/> the focused one.</summary>
        public Action<ChannelId> SwtichFocusItem { get; set; }

        /// <summary>The marker item of <paramref name="source"/>, made on first use.</summary>
        public MarkerItemPrsnt GetOrAdd(ChannelId source)
        {
            var item = Items.GetOrAdd(source, s => new MarkerItemPrsnt(s));
            SwtichFocusItem?.Invoke(source);
            return item;
        }
    }

    /// <summary>
    /// The markers on one channel: X positions (X indices) and, from the channel's latest frame,
    /// the time and level at each.
    /// </summary>
    public partial class MarkerItemPrsnt : MulticastPrsnt<IView>
    {
        private readonly List<double> _Positions = new List<double>();
        private bool _Active = true;
        private bool _MarkerResultsTableEnable;

        public MarkerItemPrsnt(ChannelId source)
        {
            Source = source;
        }

        /// <summary>The item's key: its channel.</summary>
        public ChannelId Id => Source;

        public ChannelId Source { get; }

        public bool Active { get => _Active; set => SetProperty(ref _Active, value); }

        /// <summary>The result table is open.</summary>
        public bool MarkerResultsTableEnable { get => _MarkerResultsTableEnable; set => SetProperty(ref _MarkerResultsTableEnable, value); }

        /// <summary>The markers' X positions (X indices).</summary>
        public IReadOnlyList<double> Positions { get { lock (_Positions) return _Positions.ToList(); } }

        public void AddMarker(double posIndex)
        {
            lock (_Positions) _Positions.Add(Math.Clamp(posIndex, 0, Constants.MAX_XPOS_IDX));
            UpdateView(nameof(Positions));
        }

        public void SetMarker(int index, double posIndex)
        {
            lock (_Positions) _Positions[index] = Math.Clamp(posIndex, 0, Constants.MAX_XPOS_IDX);
            UpdateView(nameof(Positions));
        }

        public void ClearMarkers()
        {
            lock (_Positions) _Positions.Clear();
            UpdateView(nameof(Positions));
        }

        /// <summary>
        /// For each marker: its X index, the time from the trigger (s) and the level of the
        /// channel's first row there (the channel's unit; NaN without a frame).
        /// </summary>
        public List<(double PosIndex, double Time, double Level)> GetResults()
        {
            var results = new List<(double, double, double)>();
            if (Program.Oscilloscope == null || !Program.Oscilloscope.TryGetChannel(Source, out var chnl)) return results;
            var bar = new CursorBarPrsnt(true, new[] { 0d, 0d }) { Source = Source };
            foreach (var pos in Positions)
            {
                var time = bar.GetPosInfo(pos).Value;
                var (values, prefix, _) = bar.GetFirstSamples(pos);
                double level = values.Count > 0 ? Quantity.ConvertByPrefix(values[0], prefix, Prefix.None) : double.NaN;
                results.Add((pos, time, level));
            }
            return results;
        }
    }
}
