/*
 * Builds a page-navigation and view toolbar that talks to its hosting form through posted window
 * messages. Each button click, and Enter in the page box, posts message 0x400 with wParam 12 and
 * an action-specific lParam code to the parent form's handle, and the form acts on it. The page
 * box and total label are set from outside through Page and TotalPage, and typed text is checked
 * and fed back into Page. SetToolTip attaches resource-string hints to every control.
 */
using System.Text.RegularExpressions;
using PDFViewer.Properties;

namespace PDFViewer;

public partial class TopStrip : UserControl
{
    private int page;

    private string totalPage = "";

    public int Page
    {
        get => page;
        // Setting Page rewrites the box, which raises TextChanged, and that handler parses the
        // same value back into Page.
        set
        {
            page = value;
            TbxPage.Text = Page.ToString();
        }
    }

    public string TotalPage
    {
        private get => totalPage;
        // The label shows the string exactly as given, as with the initial "/  0" text, so callers
        // supply any separator.
        set
        {
            totalPage = value;
            LblTotalPage.Text = totalPage;
        }
    }

    public TopStrip()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each click handler posts the same message and wParam, differing only in the lParam code.
    /// ParentForm is dereferenced with !, so the strip must be hosted on a form before any click.
    /// </summary>
    private void BtnLastPage_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 1);
    }

    private void BtnNextPage_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 2);
    }

    private void BtnStartPage_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 3);
    }

    private void BtnEndPage_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 4);
    }

    private void BtnZoomIn_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 13);
    }

    private void BtnZoomOut_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 14);
    }

    private void BtnFitWidth_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 25);
    }

    private void BtnFitHeight_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 26);
    }

    private void BtnFitBest_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 27);
    }

    private void BtnFind_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 38);
    }

    private void BtnCatalog_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 49);
    }

    private void BtnRotateLeft_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 61);
    }

    private void BtnRotateRight_Click(object sender, EventArgs e)
    {
        NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 62);
    }

    private void TbxPage_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            // Enter stores one less than the typed number: typing 5 sets Page to 4 and leaves
            // the box showing "5".
            if (int.TryParse(TbxPage.Text, out var i)) page = i - 1;

            // This is posted even when the text did not parse, in which case page keeps its
            // earlier value.
            NativeMethods.PostMessage(ParentForm!.Handle, 0x400, 12, 50);
        }
    }

    private void TbxPage_TextChanged(object sender, EventArgs e)
    {
        // Empty or signed text fails the check, turns red and leaves Page unchanged. An
        // overflowing "9999999999" passes the check but fails TryParse, so it stays white and Page
        // is not updated. Typing "05" sets Page to 5, and the setter then rewrites the box as "5".
        if (CheckIsNum(TbxPage.Text.Trim()))
        {
            TbxPage.ForeColor = Color.White;
            if (int.TryParse(TbxPage.Text, out var i)) Page = i;
            return;
        }

        TbxPage.ForeColor = Color.Red;
    }

    private bool CheckIsNum(string info)
    {
        // Matches one or more digits only, with no sign, spaces or separators.
        return Regex.IsMatch(info, "^[0-9]\\d*$");
    }

    /// <summary>
    /// Call after construction, with a ToolTip the caller owns; calling again replaces the hints on
    /// the same controls.
    /// </summary>
    public void SetToolTip(ToolTip toolTip)
    {
        toolTip.SetToolTip(TbxPage, Resources.AboutPage);
        toolTip.SetToolTip(LblTotalPage, Resources.AboutTotalPage);
        toolTip.SetToolTip(BtnLastPage, Resources.AboutLastPage);
        toolTip.SetToolTip(BtnNextPage, Resources.AboutNextPage);
        toolTip.SetToolTip(BtnZoomIn, Resources.AboutZoomIn);
        toolTip.SetToolTip(BtnZoomOut, Resources.AboutZoomOut);
        toolTip.SetToolTip(BtnRotateLeft, Resources.AboutRotateLeft);
        toolTip.SetToolTip(BtnRotateRight, Resources.AboutRotateRight);
        toolTip.SetToolTip(BtnFitWidth, Resources.AboutFitWidth);
        toolTip.SetToolTip(BtnFitHeight, Resources.AboutFitHeight);
        toolTip.SetToolTip(BtnFitBest, Resources.AboutFitSize);
        toolTip.SetToolTip(BtnFind, Resources.AboutFind);
        toolTip.SetToolTip(BtnCatalog, Resources.AboutCatalog);
        toolTip.SetToolTip(BtnStartPage, Resources.AboutStartPage);
        toolTip.SetToolTip(BtnEndPage, Resources.AboutEndPage);
    }
}
