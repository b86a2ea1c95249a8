namespace GarviMex.Core
{
    /// <summary>
    /// Picture file formats.
    /// </summary>
    public enum PicFormat
    {
        PNG,
        BMP,
        JPG,
    }

    /// <summary>
    /// Pass/fail test: where a screen copy of a failed test goes.
    /// </summary>
    public partial class PassFailPrsnt : MulticastPrsnt<IView>
    {
        private bool _HardCopy;

        /// <summary>Save a screen copy when a test fails.</summary>
        public bool HardCopy { get => _HardCopy; set => SetProperty(ref _HardCopy, value); }

        public PassFailResults Results { get; } = new PassFailResults();

        public string SavePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PassFail");

        public string FileName { get; set; } = "";

        public PicFormat PicFormat { get; set; } = PicFormat.PNG;

        public bool IfAppendDatetime { get; set; }
    }

    /// <summary>
    /// Results of the pass/fail test.
    /// </summary>
    public partial class PassFailResults
    {
        /// <summary>Time (ticks) of the last failed test.</summary>
        public long FailedTimestamp { get; set; }
    }

    /// <summary>
    /// Files the program writes.
    /// </summary>
    public partial class FilePrsnt : MulticastPrsnt<IView>
    {
        /// <summary>
        /// A file name not yet used in <paramref name="directory"/>: <paramref name="prefix"/> (or
        /// "File") and the next free number, with <paramref name="extension"/>.
        /// </summary>
        public string MakeDefaultFileName(string directory, string extension, string prefix)
        {
            if (string.IsNullOrEmpty(prefix)) prefix = "File";
            for (int i = 1; ; i++)
            {
                var name = $"{prefix}{i:D3}{extension}";
                if (string.IsNullOrEmpty(directory) || !File.Exists(Path.Combine(directory, name))) return name;
            }
        }

        public static string GetPicFileExtName(PicFormat format) => "." + format.ToString().ToLowerInvariant();
    }
}
