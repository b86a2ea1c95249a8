// Stand-in for the GPU plot library's texture type (Veldrid namespace): an image handed to the
// renderer. Here the image stays a GDI+ bitmap that the paint code draws.
namespace Veldrid
{
    /// <summary>An image loaded for drawing: a private copy of the source bitmap.</summary>
    public sealed class BitmapTexture : IDisposable
    {
        internal BitmapTexture(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        internal Bitmap Bitmap { get; private set; }

        public int Width => Bitmap?.Width ?? 0;

        public int Height => Bitmap?.Height ?? 0;

        public void Dispose()
        {
            Bitmap?.Dispose();
            Bitmap = null;
        }
    }
}
