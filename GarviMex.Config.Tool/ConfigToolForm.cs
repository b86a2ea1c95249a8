/*
 * Shows the public properties of the AppConfig instance as name/value rows in a grid and writes
 * edited values back through reflection. AddSourece builds GridViewInfoList from those properties
 * and binds it to the grid. SaveConfig walks the same list, matches each row to a property by
 * name, converts the text back to the property's type and saves. The list's order is the grid's
 * row order, and both the locked boolean cells and the double-click toggle rely on that. A save
 * converts and stores the values, refreshes the shared instance, then rebuilds the grid.
 */
using System.ComponentModel;
using System.Reflection;
using GarviMex.ComModel;
using GarviMex.UserControls;

namespace GarviMex.Config.Tool;

public partial class ConfigToolForm : FloatForm
{
    public ConfigToolForm()
    {
        InitializeComponent();
        // Hides the third of the base form's fixed tool icons, so index 2 must exist once
        // InitializeComponent has run.
        FixedToolIconInfos[2].IsShow = false;
    }
    /// <summary>
    /// One grid row: a property name and its value as text, bound to the two grid columns.
    /// </summary>
    public class GridViewInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// Set by AddSourece. SaveConfig reaches it only through null-conditional calls, so a save
    /// before the first load changes nothing.
    /// </summary>
    AppConfig config;
    List<GridViewInfo> GridViewInfoList = new List<GridViewInfo>();


    private void ConfigToolForm_Load(object sender, EventArgs e)
    {
        base.ActiveBorderColor = Color.FromArgb(255, 0, 120, 215);
        this.ActiveBorderVisiable = true;
        IsIndicatorShow = true;
        AddSourece();
    }

    private void AddSourece()
    {
        // Row indexes of Boolean properties. index grows only when a row is added, so it always
        // equals the grid row index.
        List<int> boolList = new List<int>();
        GridViewInfoList.Clear();
        int index = 0;
        ConfigDataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        ConfigDataGridView.AllowUserToResizeRows = false;
        ConfigDataGridView.RowHeadersVisible = false;
        ConfigDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        ConfigDataGridView.ForeColor = Color.White;
        ConfigDataGridView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 3, 170, 207);
        config = AppConfig.GetIntance("");
        config.SaveConfig();
        // This product check decides which set of properties is listed.
        bool isJH = config.PRODUCT == "TorroTra_UPO7000L";

        var propertyInfos = config.GetType().GetProperties();
        foreach (PropertyInfo propertyInfo in propertyInfos)
        {
            var descriptionAttr = propertyInfo.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
            // Properties that carry a DescriptionAttribute are listed only for the
            // "TorroTra_UPO7000L" product; every other product skips them.
            if (descriptionAttr != null && !isJH)
            {
                continue;
            }
            // For that product, these two flags stay hidden even though other described properties
            // are shown.
            if (isJH && (propertyInfo.Name == "ENABLE_AWG2" || propertyInfo.Name== "ENABLE_LA"))
            {
                continue;
            }
            // Booleans render as "True"/"False" through ToString, which matches
            // bool.TrueString/FalseString used by the double-click toggle.
            GridViewInfoList.Add(new GridViewInfo() { Name = propertyInfo.Name, Value = propertyInfo.GetValue(config).ToString() });
            if (propertyInfo.PropertyType.Name.Equals("Boolean"))
            {
                boolList.Add(index);
            }
            index++;
        }
        ConfigDataGridView.DataSource = GridViewInfoList;
        // The columns are generated from GridViewInfo's properties in declaration order, so column
        // 0 is Name and column 1 is Value.
        ConfigDataGridView.Columns[0].Width = 400;
        ConfigDataGridView.Columns[1].Width = 400;
        ConfigDataGridView.Columns[0].HeaderText = "属性";
        ConfigDataGridView.Columns[1].HeaderText = "值";
        ConfigDataGridView.Columns[0].ReadOnly = true;
        // Boolean values can't be typed in and change only through the double-click toggle. For
        // example, if rows 0 and 3 are Boolean, cells [1,0] and [1,3] are locked.
        foreach (var item in boolList)
        {
            ConfigDataGridView[1, item].ReadOnly = true;
        }

        index = 0;
        // Even rows are gray and odd rows a darker gray (120,120,120).
        foreach (DataGridViewRow rowInfo in ConfigDataGridView.Rows)
        {
            if (index % 2 == 0)
            {
                rowInfo.DefaultCellStyle.BackColor = Color.Gray;
            }
            else
            {
                rowInfo.DefaultCellStyle.BackColor = Color.FromArgb(255, 120, 120, 120);
            }
            index++;
        }
    }

    private void UpdateView()
    {
        // Detaching first makes AddSourece's assignment of the same list rebind the grid instead
        // of being ignored.
        ConfigDataGridView.DataSource = null;
        AddSourece();
    }

    private void SaveBtn_Click(object sender, EventArgs e)
    {
        string error = "保存成功";
        try
        {
            // A conversion error goes to the catch, which shows the exception text. Properties set
            // before the failing row keep their new values in memory, and config.SaveConfig is not
            // reached.
            SaveConfig();
            AppConfig.UpdateInstance();
            UpdateView();
            MsgBox msgBox = new MsgBox();
            msgBox.Message = error;
            msgBox.Title = "提示";
            msgBox.TopMost = true;
            msgBox.Owner = this;
            msgBox.ShowDialog();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    private void SaveConfig()
    {
        object tep = null;
        var propertyInfos = config?.GetType().GetProperties();
        foreach (var viewinfo in GridViewInfoList)
        {
            // Rows are matched to properties by name, not by position.
            var propertyInfo = propertyInfos?.Where(x => x.Name == viewinfo.Name).FirstOrDefault();
            if (propertyInfo != null)
            {
                string value = viewinfo.Value;
                object defaultValue;
                // Empty text falls back to a default for the type: "" for String, false for
                // Boolean, decimal zero for Decimal, int 0 otherwise. For an Int32 property, ""
                // gives 0, "15" gives 15 through Convert.ChangeType, and "abc" throws
                // FormatException.
                if (propertyInfo.PropertyType.Name.Equals("String"))
                {
                    defaultValue = "";
                }
                else if (propertyInfo.PropertyType.Name.Equals("Boolean"))
                {
                    defaultValue = false;
                }
                else if (propertyInfo.PropertyType.Name.Equals("Decimal"))
                {
                    defaultValue = decimal.Zero;
                }
                else
                {
                    defaultValue = 0;
                }
                if (!propertyInfo.PropertyType.IsGenericType)
                {
                    tep = string.IsNullOrEmpty(value) ? defaultValue : Convert.ChangeType(value, propertyInfo.PropertyType);
                }
                else
                {
                    Type genericTypeDefinition = propertyInfo.PropertyType.GetGenericTypeDefinition();
                    // A Nullable<T> value converts to T, so an int? with "7" becomes 7.
                    if (genericTypeDefinition == typeof(Nullable<>))
                        tep = string.IsNullOrEmpty(value) ? defaultValue : Convert.ChangeType(value, Nullable.GetUnderlyingType(propertyInfo.PropertyType));
                }
                propertyInfo.SetValue(config, tep);
            }
        }
        config?.SaveConfig();
    }

    private void ConfigDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        // Only value cells of rows inside the list toggle. Text that is neither "True" nor "False"
        // stays unchanged.
        if (e.ColumnIndex == 1)
        {
            if (e.RowIndex >= 0 && GridViewInfoList.Count > e.RowIndex)
            {
                if (GridViewInfoList[e.RowIndex].Value == bool.TrueString)
                {
                    GridViewInfoList[e.RowIndex].Value = bool.FalseString;
                }
                else if (GridViewInfoList[e.RowIndex].Value == bool.FalseString)
                {
                    GridViewInfoList[e.RowIndex].Value = bool.TrueString;
                }
            }
        }
    }
}
