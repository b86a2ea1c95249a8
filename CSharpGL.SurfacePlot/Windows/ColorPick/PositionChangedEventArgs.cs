using System;
using System.Drawing;

namespace CSharpGL.Windows.ColorPick
{
    /// <summary>
    /// 位置发生改变事件
    /// </summary>
    internal class PositionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 颜色
        /// </summary>
        public Color Color;
        /// <summary>
        /// 拾取的位置
        /// </summary>
        public PickedPosition pickedPosition;

        /// <summary>
        /// 位置发生改变事件
        /// </summary>
        public PositionChangedEventArgs(PickedPosition value, Color color)
        {
            // Color is the color sampled when the event was raised; it does not follow later
            // moves.
            Color = color;
            pickedPosition = value;
        }
    }
}
