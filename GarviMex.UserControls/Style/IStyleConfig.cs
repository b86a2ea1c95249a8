namespace GarviMex.UserControls.Style
{
    /// <summary>
    /// A style: for a control type, the map of property path to style value name, and the value
    /// of each name.
    /// </summary>
    public interface IStyleConfig
    {
        Dictionary<string, string> GetControlStyleDir(Type type);

        object GetStyleFiledValue(string filed);
    }
}
