using GarviMex.ComModel;

namespace GarviMex.Core
{
    /// <summary>
    /// The cursors: the cursor pair in use and whether the two lines move together.
    /// </summary>
    public partial class CursorPrsnt : MulticastPrsnt<IView>
    {
        private bool _IsSyncMove;

        public CursorBarPrsnt Current { get; } = new CursorBarPrsnt();

        public bool IsSyncMove { get => _IsSyncMove; set => SetProperty(ref _IsSyncMove, value); }
    }

    /// <summary>
    /// One cursor pair: the channel it measures and the selected line (0 = A, 1 = B, -1 = none).
    /// </summary>
    public partial class CursorBarPrsnt : MulticastPrsnt<IView>
    {
        private ChannelId _Source = ChannelId.CH1;
        private int _SelectedIndex = -1;

        public ChannelId Source { get => _Source; set => SetProperty(ref _Source, value); }

        public int SelectedIndex { get => _SelectedIndex; set => SetProperty(ref _SelectedIndex, value); }
    }
}
