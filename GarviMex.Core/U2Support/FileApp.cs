using System.Drawing.Imaging;

namespace GarviMex.Core
{
    /// <summary>Part of the screen a picture is taken of.</summary>
    public enum PicArea
    {
        FullScreen,
        WaveArea,
    }

    /// <summary>Colours of a picture: as shown, in grey, or inverted (for printing).</summary>
    public enum PicColor
    {
        Colors,
        Gray,
        Inverted,
    }

    /// <summary>
    /// Pictures of the main window for screen copies (pass/fail hard copy, save picture).
    /// </summary>
    public static class FileApp
    {
        /// <summary>
        /// A picture of the main window (<paramref name="area"/>: all of it or its waveform area) in
        /// <paramref name="color"/>; null when the window is not shown. It is taken on the window's
        /// thread. <paramref name="cursorHidden"/> leaves the mouse pointer out (it is never drawn here).
        /// </summary>
        public static Bitmap GetImage(PicArea area, PicColor color, bool cursorHidden)
        {
            if (!(Program.Oscilloscope?.View is DsoForm form) || form.IsDisposed || !form.IsHandleCreated) return null;
            if (form.InvokeRequired) return (Bitmap)form.Invoke(new Func<Bitmap>(() => GetImage(area, color, cursorHidden)));

            Control target = area == PicArea.WaveArea ? form.MultiWindowManager.GetWindow(0)?.Area ?? form : form;
            if (target.Width <= 0 || target.Height <= 0) return null;
            var bitmap = new Bitmap(target.Width, target.Height, PixelFormat.Format32bppArgb);
            target.DrawToBitmap(bitmap, new Rectangle(Point.Empty, target.Size));
            if (color != PicColor.Colors) Recolor(bitmap, color);
            return bitmap;
        }

        private static void Recolor(Bitmap bitmap, PicColor color)
        {
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    var c = bitmap.GetPixel(x, y);
                    if (color == PicColor.Gray)
                    {
                        int g = (int)(0.299 * c.R + 0.587 * c.G + 0.114 * c.B);
                        bitmap.SetPixel(x, y, Color.FromArgb(c.A, g, g, g));
                    }
                    else
                    {
                        bitmap.SetPixel(x, y, Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B));
                    }
                }
            }
        }
    }

    public partial class FilePrsnt
    {
        /// <summary>
        /// Saves <paramref name="bitmap"/> as <paramref name="directory"/>/<paramref name="fileName"/>
        /// in <paramref name="format"/>, with the date and time before the extension when
        /// <paramref name="appendDatetime"/>; the directory is made when missing
        /// (<paramref name="createDirectory"/>). <paramref name="disposeBitmap"/> releases the picture
        /// afterwards. Returns the path written.
        /// </summary>
        public static string SaveImage(Bitmap bitmap, string directory, string fileName, PicFormat format, bool appendDatetime, bool createDirectory, bool disposeBitmap)
        {
            try
            {
                if (createDirectory && !string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
                var ext = GetPicFileExtName(format);
                var name = Path.GetFileNameWithoutExtension(fileName);
                if (appendDatetime) name += DateTime.Now.ToString("_yyyyMMdd_HHmmss");
                var path = Path.Combine(directory ?? "", name + ext);
                var imageFormat = format switch
                {
                    PicFormat.BMP => ImageFormat.Bmp,
                    PicFormat.JPG => ImageFormat.Jpeg,
                    _ => ImageFormat.Png,
                };
                bitmap.Save(path, imageFormat);
                return path;
            }
            finally
            {
                if (disposeBitmap) bitmap.Dispose();
            }
        }
    }
}
