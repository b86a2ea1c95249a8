namespace GarviMex.UserControls.Style
{
    /// <summary>
    /// Applies the current style to registered controls and restyles them when it changes.
    /// </summary>
    public interface IStyleManage
    {
        IStyleConfig StyleConfig { get; set; }

        bool EnableStlize { get; set; }

        event EventHandler StyleChanged;

        void RegisterControl(Control ctl, StyleFlag flags = StyleFlag.None);

        void RegisterControlRecursion(Control ctl, StyleFlag flags = StyleFlag.None);
    }
}
