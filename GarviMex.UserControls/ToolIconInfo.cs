namespace GarviMex.UserControls
{
    /// <summary>
    /// One icon button of a BaseForm header: whether it is shown, its image and its click handler.
    /// </summary>
    public class ToolIconInfo
    {
        public bool IsShow { get; set; }

        public Image Icon { get; set; }

        public EventHandler ClickHandler { get; set; }
    }
}
