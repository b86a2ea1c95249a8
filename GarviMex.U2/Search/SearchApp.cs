using System.Collections.Concurrent;
using GarviMex.Core;

namespace GarviMex.U2.Search
{
    /// <summary>
    /// The search as the waveform views see it: the search presenter, its items, the item in focus
    /// and which of that item's results the user navigated to.
    /// </summary>
    public class SearchApp
    {
        private int _NavigationIndex = -1;

        public SearchApp(SearchPrsnt presenter)
        {
            Presenter = presenter;
        }

        /// <summary>The search of the running program (set at start-up).</summary>
        public static SearchApp Default { get; set; } = new SearchApp(null);

        public SearchPrsnt Presenter { get; }

        public ConcurrentDictionary<long, SearchItemPrsnt> Items => Presenter?.ItemPrsntMap ?? new ConcurrentDictionary<long, SearchItemPrsnt>();

        /// <summary>The item the user works on; null without one.</summary>
        public SearchItemPrsnt FoucsItem { get; set; }

        /// <summary>The result of <see cref="FoucsItem"/> navigated to (-1: none).</summary>
        public int NavigationIndex
        {
            get => _NavigationIndex;
            set => _NavigationIndex = FoucsItem == null ? -1 : Math.Max(-1, Math.Min(value, FoucsItem.ResultCount - 1));
        }
    }
}
