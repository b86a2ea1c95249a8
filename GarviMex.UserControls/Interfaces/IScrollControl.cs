using GarviMex.Controls.Common.APIs;

namespace GarviMex.UserControls
{
    /// <summary>
    /// A control whose native scroll bars are hidden and scrolled by a custom scroll bar host.
    /// </summary>
    public interface IScrollControl
    {
        IScrollContainer ScrollContainer { get; set; }

        Control Control { get; }

        void Scroll(int x, int y);

        Scroller.SCROLLINFO GetScrollInfo(Scroller.SBOrientation ort);
    }

    /// <summary>
    /// The host that draws custom scroll bars for an IScrollControl.
    /// </summary>
    public interface IScrollContainer
    {
        int ScrollThickness { get; }

        void FreshScroller(ScrollerOrientation orientation = ScrollerOrientation.Horizontal | ScrollerOrientation.Vertical);

        bool GetScrollerVisible(ScrollerOrientation orientation);
    }
}
