namespace GarviMex.Controls.Common.Structs
{
    /// <summary>
    /// What a hex keyboard edits. Hex, Dec, Oct and Bin are the radix shown by the keypad; their
    /// values equal HexNumberKeyboard.ButtonCommand.Hex..Bin (20..23), because the keyboard casts
    /// one straight to the other. The other members name the width of the edited value; UINT64
    /// edits an unsigned 64-bit value.
    /// </summary>
    public enum HexValueType
    {
        Byte,
        _4Bits,
        Label,
        Word,
        UShort,
        Int,
        Hex2,
        Hex32,
        UINT32,
        UINT64,
        FourDigits,
        Twenty,
        _20BIT,
        Base20,

        Hex = 20,
        Dec = 21,
        Oct = 22,
        Bin = 23,
    }
}
