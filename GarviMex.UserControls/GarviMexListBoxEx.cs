/*
 * Hides the list box's native scroll bars so an attached scroll container can draw and drive
 * scrolling instead. The container is asked to refresh its vertical scroller on Paint and when a
 * native vertical bar is found, and it scrolls back through Scroll and GetScrollInfo.
 */
using System.Windows.Forms;
using GarviMex.Controls.Common.APIs;

namespace GarviMex.UserControls;

public class GarviMexListBoxEx : GarviMexListBox, IScrollControl
{
    protected override void WndProc(ref Message m)
    {
        if (!DesignMode)
        {
            if (m.Msg == Constants.WM_NCPAINT)
            {
                int value = (int)APIsUser32.GetWindowLong(Handle, APIsUser32.GWL_STYLE);
                uint _v = (uint)value;
                // 2097152 is the Win32 WS_VSCROLL bit and 1048576 is WS_HSCROLL; each set bit is
                // cleared in _v and the style is written back, so native bars do not stay drawn.
                if ((value & 2097152) == 2097152)
                {
                    _ScrollContainer?.FreshScroller(ScrollerOrientation.Vertical);
                    _v &= 0xFFDFFFFF;
                }
                if ((value & 1048576L) == 1048576L)
                {
                    _v &= 0xFFEFFFFF;
                }
                APIsUser32.SetWindowLong(Handle, APIsUser32.GWL_STYLE, _v);
            }
            // 0x020A is WM_MOUSEWHEEL, which is dropped outside design mode.
            if (m.Msg == 0x020A)
            {
                return;
            }
        }
        base.WndProc(ref m);
    }

    public IScrollContainer ScrollContainer
    {
        get => _ScrollContainer;
        set
        {
            // Null is ignored, so a container cannot be detached once attached.
            if (value is not null)
                _ScrollContainer = value;
        }
    }

    IScrollContainer _ScrollContainer = null;

    public Control Control => this;
    public GarviMexListBoxEx()
    {
        Paint += (_, _) =>
            {
                _ScrollContainer?.FreshScroller(ScrollerOrientation.Vertical);
            };
    }

    public void Scroll(int x, int y)
    {
        if (y == 0)
            return;

        Scroller.SCROLLINFO info = Scroller.GetScrollInfoEx(Handle, Scroller.SBOrientation.SB_VERT);
        // Only the sign of y matters, and the list moves one item: with nPos 5 and y -120,
        // TopIndex becomes 4.
        TopIndex = info.nPos + (y > 0 ? 1 : -1);

    }

    public Scroller.SCROLLINFO GetScrollInfo(Scroller.SBOrientation ort)
    {
        return Scroller.GetScrollInfoEx(Handle, ort);
    }
}
