/*
 * A folder-picker dialog: the DirectoryPage view is the source of truth and pushes its current
 * folder name and path into the two text boxes through PropertyChanged. Pressing Enter in the path
 * box sends the typed path back to the view. The Yes and Cancel buttons only set DialogResult, and
 * callers then read ChoosedDirName and ChoosedDirPath.
 */
using GarviMex.UserControls.Style;

namespace GarviMex.UserControls;

/// <summary>
/// 文件夹浏览窗口
/// </summary>
public partial class DirectoryBrowserForm : FloatForm
{
    /// <inheritdoc />
    public DirectoryBrowserForm()
    {
        InitializeComponent();

        Title = "文件夹浏览";
        TbDirPath.ProcessCmdKeyFunc = (s, e) =>
        {
            if (e == Keys.Enter) DirectoryPage.CurrentDirPath = TbDirPath.Text;
            return false;
        };
        DirectoryPage.PropertyChanged += (s, e) =>
        {
            switch (e.PropertyName)
            {
                case nameof(DirectoryTlv.CurrentDirName):
                    TbChoosedDirName.Text = DirectoryPage.CurrentDirName;
                    break;
                case nameof(DirectoryTlv.CurrentDirPath):
                    TbDirPath.Text = DirectoryPage.CurrentDirPath;
                    break;
                default:
                    // Any other property that DirectoryPage raises will throw here, so each newly
                    // notified property needs its own case.
                    throw new ArgumentException();
            }
        };
    }

    /// <inheritdoc />
    public DirectoryBrowserForm(string path) : this()
    {
        // This runs after this(), so the PropertyChanged handler is already attached and the path
        // box gets filled from the view.
        DirectoryPage.CurrentDirPath = path;
    }

    /// <inheritdoc />
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.None);

        HeadBackColor = DefaultStyleConfig.DefaultTitleBackColor;

        DirectoryPage.AdjustView();
    }

    private void BtnYes_Click(object sender, EventArgs e)
    {
        // When the form is shown with ShowDialog, setting DialogResult closes it and returns this
        // value.
        DialogResult = DialogResult.Yes;
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }
}
