namespace GarviMex.UserControls
{
    /// <summary>
    /// Keys of the decimal number pad: digits, point, sign, backspace, clear, max/min, the value
    /// and unit labels and the ten unit (SI prefix) keys.
    /// </summary>
    public enum ControlCommand
    {
        Zero, One, Two, Three, Four, Five, Six, Seven, Eight, Nine,
        Point, Sign, Bs, Clear, Max, Min,
        Value, UnitLab,
        Unit0, Unit1, Unit2, Unit3, Unit4, Unit5, Unit6, Unit7, Unit8, Unit9,
    }
}
