namespace GarviMex.Core.Common
{
    /// <summary>
    /// What is asked of a window announced on the event bus.
    /// </summary>
    public enum FormType
    {
        Show,
    }

    /// <summary>
    /// A window a part made and announces on the event bus (EventBroker, FormEventArgs) for the
    /// main window to show, instead of showing it itself.
    /// </summary>
    public class FormEventArgs : EventArgs
    {
        public Form Current { get; set; }

        public FormType Type { get; set; }
    }
}
