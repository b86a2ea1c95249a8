/*
 * Lets the user pick a waveform file, parses it into OxyPlot points on a background task, and
 * draws it as one green line series. The button handler picks a reader by file extension. Binary
 * files go through a WfmPack deserializer that falls back to raw bytes, Excel files are read with
 * NPOI, and the text-like formats share one delimited-line reader with different header skips,
 * separators and number formats. The series is built when the control loads and is shared with
 * DrawWavePlot, which uses Invoke to get back to the UI thread. Double-clicking the plot resets
 * the zoom.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using GarviMex.ComModel;
using GarviMex.Core;
using GarviMex.Core.Sculpture;
using GarviMex.UserControls.Style;
using Svg;
using System.ComponentModel;
using System.Data;
using Path = System.IO.Path;

namespace GarviMex.WaveForm.Tool;

public partial class WfmToolPage : UserControl, IStylize
{
    #region 公共属性
    [Browsable(false)]
    public StyleFlag StyleFlags { get; set; }

    [Description("是否风格化")]
    [Browsable(true)]
    [DefaultValue(typeof(bool))]
    public bool StylizeFlag { get; set; } = false;
    #endregion

    #region 私有变量
    /// <summary>
    /// Starts non-null but is not attached to any model; InitializePlot replaces it with the series
    /// that is actually added to the plot, so only data set after OnLoad reaches the view.
    /// </summary>
    private LineSeries _WavePlot = new();
    #endregion

    #region 文件类型定义
    /// <summary>
    /// Chooses how ReadBufferByTxt parses the second column: Dec parses it as a double, Hex as a
    /// base-16 integer after trimming parentheses.
    /// </summary>
    public enum DataFormat
    {
        Hex,
        Dec
    }
    /// <summary>
    /// Folder the open dialog starts in, under the user's Documents; when it does not exist the
    /// dialog starts in Documents instead.
    /// </summary>
    public static readonly string _WfmDefaultPath = $@"{Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)}\U2 DSO\WaveForm";
    #endregion

    #region 子方法定义
    /// <summary>
    /// 初始化
    /// </summary>
    public WfmToolPage()
    {
        InitializeComponent();
    }
    /// <summary>
    /// 窗体加载事件
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // The plot model and line series are built here, and DrawWavePlot depends on them being in
        // place.
        InitializePlot();
    }
    /// <summary>
    /// 按下选择文件路径按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnSelectPath_Click(object sender, EventArgs e)
    {
        var ofd = new OpenFileDialog();
        ofd.Filter = "Binary(*.bin)|*.bin|Text(*.txt)|*.txt|Matlab(*.mat)|*.mat|Excel(*.xlsx)|*.xlsx|CSV(*.csv)|*.csv|TSV(*.tsv)|*.tsv|DAT(*.dat)|*.dat|All(*.*)|*.*";
        ofd.Multiselect = false;
        // A folder that is missing leaves Mono's dialog in the folder it last remembered, or in its
        // Desktop when that is gone too (where a typed path is refused if ~/Desktop does not exist).
        ofd.InitialDirectory = Directory.Exists(_WfmDefaultPath) ? _WfmDefaultPath : Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        ofd.Title = "Please select waveform file";
        // Preselects the filter that matches the file already shown, e.g. "wave.csv" selects 5
        // (CSV). An empty box or an unknown extension selects 8 (All), and the match is
        // case-sensitive, so ".CSV" also selects 8.
        ofd.FilterIndex = string.IsNullOrEmpty(TbxWfmPath.Text) == false ? Path.GetExtension(TbxWfmPath.Text) switch
        {
            ".bin" => 1,
            ".txt" => 2,
            ".mat" => 3,
            ".xlsx" => 4,
            ".csv" => 5,
            ".tsv" => 6,
            ".dat" => 7,
            _ => 8,
        } : 8;
        if (ofd.ShowDialog() == DialogResult.OK)
        {
            TbxWfmPath.Text = ofd.FileName;
            // Parsing runs on a thread-pool task, so a large file does not freeze the UI; the task
            // is not awaited, and any result, null included, goes to DrawWavePlot.
            _ = Task.Run(() =>
            {
                // Also case-sensitive, so an extension such as ".TXT" falls through to the binary
                // reader.
                var data = Path.GetExtension(ofd.FileName) switch
                {
                    ".bin" => ReadBufferByBin(ofd.FileName),
                    ".txt" => ReadBufferByTxt(ofd.FileName, 6, ",", DataFormat.Dec),
                    ".mat" => ReadBufferByMat(ofd.FileName),
                    ".xlsx" => ReadBufferByXlsx(ofd.FileName),
                    ".csv" => ReadBufferByCsv(ofd.FileName),
                    ".tsv" => ReadBufferByTsv(ofd.FileName),
                    ".dat" => ReadBufferByDat(ofd.FileName),
                    _ => ReadBufferByBin(ofd.FileName)
                };
                DrawWavePlot(data);
            });
        }
    }
    /// <summary>
    ///  二进制方式读取缓存
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    private DataPoint[]? ReadBufferByBin(string fileName)
    {
        // A missing file yields null, which DrawWavePlot reports as a format error.
        if (File.Exists(fileName) == false)
        {
            return null;
        }
        try
        {
            var bytes = File.ReadAllBytes(fileName);
            using var ms = new MemoryStream(bytes);
            // A null result or zero length falls back to plotting raw bytes, but an exception
            // thrown while deserializing goes to the catch and returns null instead.
            if (BinaryConvert.Deserialize<WfmPack>(ms) is WfmPack pack && pack.Length != 0)
            {
                var interval = pack.Properties.SampInterval;
                int length = pack.Length;
                double position = pack.Properties.TmbPosition.Item2;
                double[] timestamps = new double[length];
                for (int i = 0; i < length; i++)
                {
                    // Centres time on the middle sample, in microseconds, and then adds the
                    // position. Example: length 1000, interval 1e-9, position 0 gives sample 0 at
                    // (0-500)*1e-9*1e6 = -0.5 and sample 500 at 0.
                    timestamps[i] = ((i - (length / 2)) * interval * 1e6) + position;
                }
                // BlockCopy reads from the start of the row-major array, so only the first row is
                // plotted, and it is copied as doubles. If that row is longer than pack.Length,
                // timestamps[i] goes out of range and the catch returns null.
                int waveLength = pack.Buffer.GetLength(1);
                var wave = new double[waveLength];
                Buffer.BlockCopy(pack.Buffer, 0, wave, 0, waveLength * sizeof(double));
                var points = new DataPoint[waveLength];
                for (int i = 0; i < waveLength; i++)
                {
                    points[i] = new DataPoint(timestamps[i], wave[i]);
                }
                return points;
            }
            else
            {
                byte[] bytes1 = File.ReadAllBytes(fileName);
                // Fallback: each byte becomes a point with x as the byte index and y as its value,
                // 0 to 255.
                var data = bytes1.Select((y, i) => new DataPoint(i, y)).ToArray();
                return data;
            }
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// excel方式读取缓存
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    private DataPoint[]? ReadBufferByXlsx(string fileName)
    {
        try
        {
            var dataPoints = new List<(double, double)>();
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                var workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                var sheet = workbook.GetSheetAt(0);
                // Zero-based row 6 is spreadsheet row 7, so the first six rows are skipped as a
                // header; only columns A and B of the first sheet are read.
                for (int rowIndex = 6; rowIndex <= sheet.LastRowNum; rowIndex++)
                {
                    var row = sheet.GetRow(rowIndex);
                    if (row == null)
                    {
                        continue;
                    }
                    var cellA = row.GetCell(0);
                    var cellB = row.GetCell(1);
                    if (cellA != null && cellB != null)
                    {
                        // Cells are parsed from their ToString text, so rows that are not numeric,
                        // or not fully numeric, are dropped without error.
                        if (double.TryParse(cellA.ToString(), out double x) && double.TryParse(cellB.ToString(), out double y))
                        {
                            dataPoints.Add((x, y));
                        }
                    }
                }
            }
            // Fewer than two numeric rows returns null, so a single-point sheet counts as
            // unparsable.
            return dataPoints.Count > 1 ? dataPoints.Select(y => new DataPoint(y.Item1, y.Item2)).ToArray() : null;
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// 文本方式读取缓存
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="skipLines"></param>
    /// <param name="separator"></param>
    /// <returns></returns>
    private DataPoint[]? ReadBufferByTxt(string fileName, int skipLines = 6, string separator = ",", DataFormat format = DataFormat.Dec)
    {
        try
        {
            // Skips the header lines and parses the first two fields of each remaining line; blank
            // or unparsable lines get a false flag and are filtered out, and extra fields are
            // ignored.
            var dataPoints = File.ReadAllLines(fileName)
                .Skip(skipLines)
                .Select(x =>
                {
                    if (string.IsNullOrWhiteSpace(x))
                    {
                        return (false, 0.0, 0.0);
                    }
                    var data = x.Split(separator);
                    if (data.Length > 1)
                    {
                        if (format == DataFormat.Dec)
                        {
                            if (double.TryParse(data[0], out double t) && double.TryParse(data[1], out double y))
                            {
                                return (true, t, y);
                            }
                        }
                        else
                        {
                            if (double.TryParse(data[0], out double t))
                            {
                                var v = data[1].Trim('(', ')');
                                // "(1A)" is trimmed to "1A" and becomes 26. Invalid hex throws
                                // here, and the outer catch then returns null for the whole file
                                // rather than skipping the line.
                                var y = Convert.ToInt32(v, 16);
                                return (true, t, (double)y);
                            }
                        }
                    }
                    return (false, 0.0, 0.0);
                }).Where(x => x.Item1).Select(x => (x.Item2, x.Item3)).ToArray();
            // As with the Excel reader, at least two points are required; otherwise the result is
            // null.
            return dataPoints.Length > 1 ? dataPoints.Select((y, i) => new DataPoint(y.Item1, y.Item2)).ToArray() : null;
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// csv格式读取缓存
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    private DataPoint[]? ReadBufferByCsv(string fileName) => ReadBufferByTxt(fileName, 11);
    /// <summary>
    /// Tsv格式读取缓存
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    private DataPoint[]? ReadBufferByTsv(string fileName) => ReadBufferByTxt(fileName, 6, "\t");
    /// <summary>
    /// Dat格式读取缓存
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    private DataPoint[]? ReadBufferByDat(string fileName) => ReadBufferByTxt(fileName, 6, ", ", DataFormat.Hex);
    /// <summary>
    /// Mat格式读取缓存
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    private DataPoint[]? ReadBufferByMat(string fileName) => ReadBufferByTxt(fileName, 6, " ", DataFormat.Dec);
    /// <summary>
    /// 初始化PlotView
    /// </summary>
    private void InitializePlot()
    {
        var model = new PlotModel { Title = "Waveform Plot" };
        model.Axes.Add(new LinearAxis
        {
            Position = AxisPosition.Left,
            Title = "Amplitude(mV)",
        });
        model.Axes.Add(new LinearAxis
        {
            Position = AxisPosition.Bottom,
            Title = "Time(us)",
        });
        // This instance is the one added to the model and fed by DrawWavePlot.
        _WavePlot = new LineSeries()
        {
            Color = OxyColor.FromArgb(255, 0, 255, 0),
            LineStyle = LineStyle.Solid,
            StrokeThickness = 1,
        };
        model.Series.Add(_WavePlot);
        model.TitleColor = OxyColor.FromRgb(200, 200, 200);
        model.TextColor = OxyColor.FromRgb(200, 200, 200);
        model.PlotAreaBorderColor = OxyColor.FromRgb(150, 150, 150);
        // By insertion order, Axes[0] is the left amplitude axis and Axes[1] the bottom time axis.
        model.Axes[0].TitleColor = OxyColor.FromRgb(200, 200, 200);
        model.Axes[0].TextColor = OxyColor.FromRgb(200, 200, 200);
        model.Axes[0].TicklineColor = OxyColor.FromRgb(200, 200, 200);
        model.Axes[1].TitleColor = OxyColor.FromRgb(200, 200, 200);
        model.Axes[1].TextColor = OxyColor.FromRgb(200, 200, 200);
        model.Axes[1].TicklineColor = OxyColor.FromRgb(200, 200, 200);
        PlotVu.Model = model;
    }
    /// <summary>
    ///  绘制波形
    /// </summary>
    /// <param name="points"></param>
    private void DrawWavePlot(DataPoint[]? points)
    {
        // Called from the background task, so both branches go through Invoke before touching
        // controls.
        if (points == null || points.Length == 0 || _WavePlot == null)
        {
            Invoke(() =>
            {
                var msgBox = new MsgBox
                {
                    Message = "The waveform file format may be incorrect and cannot be parsed",
                    Title = "Tips",
                    TopMost = true,
                    Owner = ParentForm,
                };
                // Centres the box over the parent form, which must be non-null at this point.
                msgBox.StartPositionEx = new Point(ParentForm.Location.X + (ParentForm.Width - msgBox.Width) / 2, ParentForm.Location.Y + (ParentForm.Height - msgBox.Height) / 2);
                msgBox.ShowDialog();
            });
            return;
        }
        Invoke(() =>
        {
            // Axes are reset first so an earlier zoom or pan does not hide the new waveform;
            // InvalidatePlot(true) makes OxyPlot reread ItemsSource.
            PlotVu.Model.ResetAllAxes();
            _WavePlot.ItemsSource = points;
            PlotVu.InvalidatePlot(true);
        });
    }

    private void PlotVu_DoubleClick(object sender, EventArgs e)
    {
        // Double-click returns the view to the full extent of the data after zooming or panning.
        PlotVu?.Model?.ResetAllAxes();
        PlotVu?.InvalidatePlot(true);
    }
    #endregion
}
