namespace GarviMex.Protocol
{
    /// <summary>
    /// Layout of a decode channel's tile for the protocol summaries.
    /// </summary>
    public static class ProtocalUiHelper
    {
        /// <summary>
        /// Row <paramref name="row"/> (0 to 2) of the tile <paramref name="rectangle"/>: the height
        /// below a 25-pixel header band split into three equal rows, in the tile's coordinates.
        /// </summary>
        public static Rectangle GetRowRectangle(Rectangle rectangle, int row)
        {
            row = Math.Clamp(row, 0, 2);
            int height = (rectangle.Height - 25) / 3;
            return new Rectangle(0, 25 + height * row, rectangle.Width, height);
        }
    }
}
