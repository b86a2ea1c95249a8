namespace GarviMex.UserControls
{
    /// <summary>
    /// A file or folder as the file and folder lists show it.
    /// </summary>
    public class FileorDirInfo
    {
        public FileorDirInfo(FileSystemInfo info)
        {
            Info = info;
            IsFile = info is FileInfo;
            // A drive root (C:\ or /) has no name of its own: it is named by its path.
            Name = string.IsNullOrEmpty(info.Name) ? info.FullName : info.Name;
            FullPath = info.FullName;
            Extension = IsFile ? info.Extension : "";
            try
            {
                LastWrite = info.LastWriteTime;
            }
            catch (Exception)
            {
                LastWrite = DateTime.MinValue;
            }
            Size = info is FileInfo file && file.Exists ? file.Length : 0;
        }

        public FileSystemInfo Info { get; }

        public bool IsFile { get; }

        public string Name { get; }

        public string FullPath { get; }

        /// <summary>The file extension with its dot (".txt"); "" for a folder.</summary>
        public string Extension { get; }

        public DateTime LastWrite { get; }

        /// <summary>Length of a file in bytes; 0 for a folder.</summary>
        public long Size { get; }

        /// <summary>
        /// The small picture shown in front of the name: the file's associated icon where the
        /// system gives one, else a plain drawn folder or sheet.
        /// </summary>
        public Image Icon => _icon ??= CreateIcon();

        private Image _icon;

        private Image CreateIcon()
        {
            if (IsFile && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    using var icon = System.Drawing.Icon.ExtractAssociatedIcon(FullPath);
                    if (icon != null) return icon.ToBitmap();
                }
                catch (Exception)
                {
                    // No associated icon: the drawn one is used.
                }
            }
            var bmp = new Bitmap(16, 16);
            using var g = Graphics.FromImage(bmp);
            g.Clear(Color.Transparent);
            if (IsFile)
            {
                g.FillRectangle(Brushes.WhiteSmoke, 3, 1, 10, 14);
                g.DrawRectangle(Pens.Gray, 3, 1, 10, 14);
            }
            else
            {
                using var brush = new SolidBrush(Color.FromArgb(230, 190, 80));
                g.FillRectangle(brush, 1, 3, 6, 3);
                g.FillRectangle(brush, 1, 5, 14, 9);
            }
            return bmp;
        }
    }
}
