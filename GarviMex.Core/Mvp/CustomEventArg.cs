namespace GarviMex.Core
{
    /// <summary>
    /// Tells the listeners of a presenter which property changed (<see cref="Message"/>).
    /// </summary>
    public class CustomEventArg : EventArgs
    {
        public CustomEventArg(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
    }
}
