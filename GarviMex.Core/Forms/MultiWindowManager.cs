namespace GarviMex.Core
{
    /// <summary>
    /// A waveform window of the main window: the area its plot is shown in. Window 0 is the main
    /// waveform area.
    /// </summary>
    public class WaveWindow
    {
        public WaveWindow(int id, bool isMainForm, Control area)
        {
            Id = id;
            IsMainForm = isMainForm;
            Area = area;
        }

        public int Id { get; }

        public bool IsMainForm { get; }

        public Control Area { get; }
    }

    /// <summary>
    /// The waveform windows of the main window, by id (a channel's WindowId).
    /// </summary>
    public class MultiWindowManager
    {
        private readonly Dictionary<int, WaveWindow> _Windows = new Dictionary<int, WaveWindow>();

        public IEnumerable<WaveWindow> Windows
        {
            get { lock (_Windows) return _Windows.Values.OrderBy(x => x.Id).ToList(); }
        }

        public void Add(WaveWindow window)
        {
            lock (_Windows) _Windows[window.Id] = window;
        }

        public bool Remove(int id)
        {
            lock (_Windows) return _Windows.Remove(id);
        }

        /// <summary>The window of <paramref name="id"/>, or null.</summary>
        public WaveWindow GetWindow(int id)
        {
            lock (_Windows) return _Windows.TryGetValue(id, out var window) ? window : null;
        }
    }
}
