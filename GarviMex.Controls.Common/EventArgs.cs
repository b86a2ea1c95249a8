namespace GarviMex.Controls
{
    /// <summary>
    /// Event data carrying one value. A bare value converts to it, so a raiser may pass the value
    /// itself (OkClick?.Invoke(this, val)).
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public static implicit operator EventArgs<T>(T value) => new EventArgs<T>(value);
    }
}
