namespace GarviMex.UserControls.Style
{
    /// <summary>
    /// A control that takes part in styling: RegisterControlRecursion registers the child
    /// controls whose StylizeFlag is set, with their StyleFlags.
    /// </summary>
    public interface IStylize
    {
        bool StylizeFlag { get; set; }

        StyleFlag StyleFlags { get; set; }
    }
}
