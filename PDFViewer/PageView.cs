namespace PDFViewer;

/// <summary>
/// Shows one rendered page, centred, with scroll bars when it is larger than the view, and the
/// boxes of a found text over it.
/// </summary>
public class PageView : ScrollableControl
{
    private Bitmap? _Page;
    private IReadOnlyList<Rectangle> _Marks = Array.Empty<Rectangle>();

    public PageView()
    {
        AutoScroll = true;
        DoubleBuffered = true;
        BackColor = Color.FromArgb(82, 86, 89);
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
    }

    /// <summary>The page shown, in the view's pixels.</summary>
    public Bitmap? Page => _Page;

    /// <summary>Boxes drawn over the page (found text), in the page's pixels.</summary>
    public IReadOnlyList<Rectangle> Marks => _Marks;

    /// <summary>Shows a page (the view takes the bitmap over) and scrolls to its top.</summary>
    public void ShowPage(Bitmap? page, IReadOnlyList<Rectangle>? marks = null)
    {
        _Page?.Dispose();
        _Page = page;
        _Marks = marks ?? Array.Empty<Rectangle>();
        AutoScrollMinSize = page == null ? Size.Empty : new Size(page.Width + 2 * Margin.All, page.Height + 2 * Margin.All);
        AutoScrollPosition = Point.Empty;
        Invalidate();
    }

    /// <summary>The room a page has without scroll bars.</summary>
    public Size Room => new Size(Math.Max(1, Width - 2 * Margin.All - SystemInformation.VerticalScrollBarWidth), Math.Max(1, Height - 2 * Margin.All - SystemInformation.HorizontalScrollBarHeight));

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (_Page == null) return;
        var origin = new Point(
            Math.Max(Margin.All, (ClientSize.Width - _Page.Width) / 2) + AutoScrollPosition.X,
            Math.Max(Margin.All, (ClientSize.Height - _Page.Height) / 2) + AutoScrollPosition.Y);
        e.Graphics.FillRectangle(Brushes.White, origin.X, origin.Y, _Page.Width, _Page.Height);
        e.Graphics.DrawImage(_Page, origin.X, origin.Y, _Page.Width, _Page.Height);
        using var mark = new SolidBrush(Color.FromArgb(90, 255, 200, 0));
        foreach (var box in _Marks)
        {
            e.Graphics.FillRectangle(mark, box.X + origin.X, box.Y + origin.Y, box.Width, box.Height);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) _Page?.Dispose();
        base.Dispose(disposing);
    }
}
