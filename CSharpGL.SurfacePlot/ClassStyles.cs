/*
 * Flag values for a window class style, combinable with bitwise OR; the numbers match the Win32
 * CS_ class style constants.
 */
namespace CSharpGL
{
    using System;

    [Flags]
    internal enum ClassStyles : uint
    {
        ByteAlignClient = 0x1000,
        ByteAlignWindow = 0x2000,
        ClassDC = 0x40,
        DoubleClicks = 8,
        DropShadow = 0x20000,
        GlobalClass = 0x4000,
        HorizontalRedraw = 2,
        NoClose = 0x200,
        OwnDC = 0x20,
        ParentDC = 0x80,
        SaveBits = 0x800,
        VerticalRedraw = 1
    }
}
