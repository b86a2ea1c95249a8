using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// Trigger assistance (visual trigger areas drawn on the waveform) on or off.
    /// </summary>
    public class TriggerAssistedPrsnt : MulticastPrsnt<IView>
    {
        private bool _Enabled;

        public bool Enabled { get => _Enabled; set => SetProperty(ref _Enabled, value); }
    }

    /// <summary>
    /// The visual trigger: a fixed set of areas, each on one source.
    /// </summary>
    public partial class VisualTriggerPrsnt : MulticastPrsnt<IView>
    {
        public const int ItemCount = 4;

        private readonly VisualTriggerItemPrsnt[] _Items = Enumerable.Range(0, ItemCount).Select(_ => new VisualTriggerItemPrsnt()).ToArray();
        private bool _Enabled;

        public bool Enabled { get => _Enabled; set => SetProperty(ref _Enabled, value); }

        public int Length => _Items.Length;

        public VisualTriggerItemPrsnt this[int index] => _Items[index];

        /// <summary>The areas in use.</summary>
        public IEnumerable<VisualTriggerItemPrsnt> SelectedItems => _Items.Where(x => x.Enabled);
    }

    /// <summary>
    /// One visual trigger area.
    /// </summary>
    public partial class VisualTriggerItemPrsnt : MulticastPrsnt<IView>
    {
        private ChannelId _Source = ChannelId.CH1;
        private bool _Enabled;

        public ChannelId Source { get => _Source; set => SetProperty(ref _Source, value); }

        public bool Enabled { get => _Enabled; set => SetProperty(ref _Enabled, value); }
    }

    /// <summary>
    /// The area histogram (spectrum area bars) on or off.
    /// </summary>
    public partial class AreaHistogramPrsnt : MulticastPrsnt<IView>
    {
        private bool _Enabled;

        public bool Enabled { get => _Enabled; set => SetProperty(ref _Enabled, value); }
    }
}
