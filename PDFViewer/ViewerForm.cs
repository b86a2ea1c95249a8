using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;

namespace PDFViewer;

/// <summary>
/// The PDF viewer window: <see cref="TopStrip"/> on top, a page view below. TopStrip posts its
/// commands here as WM_USER with wParam 12 and the command number in lParam; <see cref="WndProc"/>
/// carries them out. Pages are rendered by PDFium (Docnet.Core).
/// </summary>
public class ViewerForm : Form
{
    private const int WM_USER = 0x400;
    private const int StripCommand = 12;

    // The command numbers TopStrip posts.
    public const int CmdPreviousPage = 1, CmdNextPage = 2, CmdFirstPage = 3, CmdLastPage = 4;
    public const int CmdZoomIn = 13, CmdZoomOut = 14;
    public const int CmdFitWidth = 25, CmdFitHeight = 26, CmdFitBest = 27;
    public const int CmdFind = 38, CmdCatalog = 49, CmdGoToPage = 50;
    public const int CmdRotateLeft = 61, CmdRotateRight = 62;

    private const double ZoomStep = 1.25, MinZoom = 0.1, MaxZoom = 8;
    // Zoom 1 shows a page at its printed size on a 96 dpi screen; PDF sizes are in 1/72 inch.
    private const double PixelsPerPoint = 96.0 / 72.0;

    private readonly TopStrip _TopStrip;
    private readonly PageView _PageView;
    private readonly Panel _FindBar;
    private readonly TextBox _FindText;
    private readonly ListBox _Catalog;
    private readonly ToolTip _ToolTip = new ToolTip();

    private byte[]? _Document;
    private Size[] _PageSizes = Array.Empty<Size>();
    private string _FindTerm = "";
    private int _FindFrom;

    public ViewerForm()
    {
        Text = "PDF";
        Size = new Size(900, 1000);
        StartPosition = FormStartPosition.CenterScreen;
        BackColor = Color.FromArgb(39, 41, 48);

        _PageView = new PageView { Dock = DockStyle.Fill };
        _Catalog = new ListBox { Dock = DockStyle.Left, Width = 220, Visible = false, IntegralHeight = false };
        _Catalog.SelectedIndexChanged += (s, e) =>
        {
            if (_Catalog.SelectedIndex >= 0 && _Catalog.SelectedIndex != PageIndex) ShowPage(_Catalog.SelectedIndex);
        };
        _FindText = new TextBox { Dock = DockStyle.Fill };
        _FindText.KeyPress += (s, e) =>
        {
            if (e.KeyChar != '\r') return;
            e.Handled = true;
            Find(_FindText.Text);
        };
        _FindBar = new Panel { Dock = DockStyle.Top, Height = 26, Visible = false, Padding = new Padding(4, 2, 4, 2) };
        _FindBar.Controls.Add(_FindText);
        _TopStrip = new TopStrip { Dock = DockStyle.Top };
        _TopStrip.SetToolTip(_ToolTip);

        Controls.Add(_PageView);
        Controls.Add(_Catalog);
        Controls.Add(_FindBar);
        Controls.Add(_TopStrip);
    }

    /// <summary>The file shown.</summary>
    public string? FileName { get; private set; }

    public int PageCount => _PageSizes.Length;

    /// <summary>The page shown, from 0.</summary>
    public int PageIndex { get; private set; }

    /// <summary>1 is the printed size.</summary>
    public double Zoom { get; private set; } = 1;

    /// <summary>Clockwise, 0, 90, 180 or 270 degrees.</summary>
    public int Rotation { get; private set; }

    public PageView PageView => _PageView;

    /// <summary>Opens a PDF file at its first page, fitted to the window's width.</summary>
    public void Open(string fileName)
    {
        var bytes = File.ReadAllBytes(fileName);
        using (var reader = DocLib.Instance.GetDocReader(bytes, new PageDimensions(1.0)))
        {
            _PageSizes = Enumerable.Range(0, reader.GetPageCount()).Select(i =>
            {
                using var page = reader.GetPageReader(i);
                return new Size(page.GetPageWidth(), page.GetPageHeight());
            }).ToArray();
            _Catalog.Items.Clear();
            for (int i = 0; i < _PageSizes.Length; i++)
            {
                using var page = reader.GetPageReader(i);
                var line = page.GetText().Split('\r', '\n').Select(x => x.Trim()).FirstOrDefault(x => x.Length > 0) ?? "";
                _Catalog.Items.Add($"{i + 1}  {line}");
            }
        }
        _Document = bytes;
        FileName = fileName;
        Text = Path.GetFileName(fileName);
        _TopStrip.TotalPage = $"/  {PageCount}";
        _FindTerm = "";
        Rotation = 0;
        PageIndex = 0;
        Zoom = FitZoom(width: true, height: false);
        ShowPage(0);
    }

    protected override void WndProc(ref Message m)
    {
        if (m.Msg == WM_USER && m.WParam == (IntPtr)StripCommand)
        {
            RunCommand((int)m.LParam);
            return;
        }
        base.WndProc(ref m);
    }

    /// <summary>Carries out one of TopStrip's commands.</summary>
    public void RunCommand(int command)
    {
        if (_Document == null) return;
        switch (command)
        {
            case CmdPreviousPage: if (PageIndex > 0) ShowPage(PageIndex - 1); break;
            case CmdNextPage: if (PageIndex < PageCount - 1) ShowPage(PageIndex + 1); break;
            case CmdFirstPage: ShowPage(0); break;
            case CmdLastPage: ShowPage(PageCount - 1); break;
            // TopStrip stores the typed number less one; one outside the document leaves the page
            // and shows its number again.
            case CmdGoToPage: ShowPage(_TopStrip.Page >= 0 && _TopStrip.Page < PageCount ? _TopStrip.Page : PageIndex); break;
            case CmdZoomIn: SetZoom(Zoom * ZoomStep); break;
            case CmdZoomOut: SetZoom(Zoom / ZoomStep); break;
            case CmdFitWidth: SetZoom(FitZoom(width: true, height: false)); break;
            case CmdFitHeight: SetZoom(FitZoom(width: false, height: true)); break;
            case CmdFitBest: SetZoom(FitZoom(width: true, height: true)); break;
            case CmdRotateLeft: Rotation = (Rotation + 270) % 360; ShowPage(PageIndex); break;
            case CmdRotateRight: Rotation = (Rotation + 90) % 360; ShowPage(PageIndex); break;
            case CmdFind:
                _FindBar.Visible = !_FindBar.Visible;
                if (_FindBar.Visible) _FindText.Focus();
                break;
            case CmdCatalog: _Catalog.Visible = !_Catalog.Visible; break;
        }
    }

    /// <summary>
    /// Goes to the next place (after the one shown, over all pages and round) where the text stands,
    /// and marks it; false when the document does not hold it.
    /// </summary>
    public bool Find(string text)
    {
        if (_Document == null || string.IsNullOrEmpty(text)) return false;
        if (!string.Equals(text, _FindTerm, StringComparison.OrdinalIgnoreCase))
        {
            _FindTerm = text;
            _FindFrom = 0;
        }
        using var reader = DocLib.Instance.GetDocReader(_Document, new PageDimensions(1.0));
        for (int n = 0; n <= PageCount; n++)
        {
            int index = (PageIndex + n) % PageCount;
            using var page = reader.GetPageReader(index);
            var chars = new string(page.GetCharacters().Select(c => c.Char).ToArray());
            int at = chars.IndexOf(text, n == 0 ? _FindFrom : 0, StringComparison.OrdinalIgnoreCase);
            if (at >= 0)
            {
                ShowPage(index, at);
                _FindFrom = at + 1;
                return true;
            }
        }
        _FindFrom = 0;
        return false;
    }

    private void SetZoom(double zoom)
    {
        Zoom = Math.Max(MinZoom, Math.Min(MaxZoom, zoom));
        ShowPage(PageIndex);
    }

    private double FitZoom(bool width, bool height)
    {
        if (PageCount == 0) return Zoom;
        var size = _PageSizes[PageIndex];
        var turned = Rotation % 180 != 0;
        double w = (turned ? size.Height : size.Width) * PixelsPerPoint;
        double h = (turned ? size.Width : size.Height) * PixelsPerPoint;
        var room = _PageView.Room;
        double byWidth = room.Width / w, byHeight = room.Height / h;
        return width && height ? Math.Min(byWidth, byHeight) : width ? byWidth : byHeight;
    }

    /// <summary>Renders a page at the zoom and rotation, marking the find text from foundAt.</summary>
    private void ShowPage(int index, int foundAt = -1)
    {
        if (index != PageIndex) _FindFrom = 0;
        PageIndex = index;
        using var reader = DocLib.Instance.GetDocReader(_Document, new PageDimensions(Zoom * PixelsPerPoint));
        using var page = reader.GetPageReader(index);
        int w = page.GetPageWidth(), h = page.GetPageHeight();
        var bitmap = new Bitmap(w, h, PixelFormat.Format32bppArgb);
        var data = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
        var bgra = page.GetImage(RenderFlags.RenderAnnotations);
        for (int y = 0; y < h; y++) Marshal.Copy(bgra, y * w * 4, data.Scan0 + y * data.Stride, w * 4);
        bitmap.UnlockBits(data);

        var marks = new List<Rectangle>();
        if (foundAt >= 0)
        {
            var chars = page.GetCharacters().Skip(foundAt).Take(_FindTerm.Length);
            marks.AddRange(chars.Select(c => Turn(Rectangle.FromLTRB(c.Box.Left, c.Box.Top, c.Box.Right, c.Box.Bottom), w, h)));
        }
        bitmap.RotateFlip(Rotation switch
        {
            90 => RotateFlipType.Rotate90FlipNone,
            180 => RotateFlipType.Rotate180FlipNone,
            270 => RotateFlipType.Rotate270FlipNone,
            _ => RotateFlipType.RotateNoneFlipNone,
        });
        _PageView.ShowPage(bitmap, marks);
        _TopStrip.Page = index + 1;
        if (_Catalog.SelectedIndex != index) _Catalog.SelectedIndex = index;
    }

    /// <summary>A box on the upright page (w × h) as it lies on the page turned by Rotation.</summary>
    private Rectangle Turn(Rectangle r, int w, int h) => Rotation switch
    {
        90 => new Rectangle(h - r.Bottom, r.X, r.Height, r.Width),
        180 => new Rectangle(w - r.Right, h - r.Bottom, r.Width, r.Height),
        270 => new Rectangle(r.Y, w - r.Right, r.Height, r.Width),
        _ => r,
    };

    protected override void Dispose(bool disposing)
    {
        if (disposing) _ToolTip.Dispose();
        base.Dispose(disposing);
    }
}
