/*
 * Shortens text with a trailing "..." to fit a pixel width by measuring with a Graphics and
 * splitting the string in half recursively.
 */
using System;
using System.Drawing;

namespace GarviMex.UserControls.Utilities
{
    internal static class TextSizeHelper
    {
        internal static string Trail = "...";
        internal static string SplitTextByWidth(this Graphics g, string text, int width, Font font, int depth = 6)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            else
            {
                // 表格内文本添加"..."后长度若小于宽度-5 或大于宽度 分割文本
                SizeF size = g.MeasureString(text + Trail, font);
                // Text plus Trail is accepted when its measured width is within 5 pixels below
                // width. Otherwise it is split, up to depth levels, and at depth 0 it is returned
                // with Trail whatever its width.
                if (!((int)size.Width >= width - 5 && (int)size.Width <= width) && depth != 0)
                {
                    // 半分文本长度 循环右半部分
                    int count = (int)Math.Ceiling(text.Length / 2.0);
                    string text1 = text.Substring(0, count);
                    string text2 = text.Substring(count);
                    size = g.MeasureString(text1 + Trail, font);
                    string splitText = string.Empty;
                    if ((int)size.Width > width)
                    {
                        splitText = SplitTextByWidth(g, text1, width, font, depth - 1);
                    }
                    else
                    {
                        // The left half fits, so it is kept and the right half is fitted into the
                        // width left after the left half plus Trail.
                        splitText = text1 + SplitTextByWidth(g, text2, width - (int)size.Width, font, depth - 1);
                    }
                    return splitText;
                }
                else
                {
                    return text + Trail;
                }
            }
        }
    }
}
