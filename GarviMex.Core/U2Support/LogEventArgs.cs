namespace GarviMex.Core
{
    /// <summary>
    /// Severity of a log entry. The upper-case names are the same levels as other parts spell them.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error,
        DEBUG = Debug,
        INFO = Info,
        WARNING = Warning,
        ERROR = Error,
    }

    /// <summary>
    /// A log entry published on the event bus: a message (or the exception it came from) and its level.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        public LogEventArgs(string message, LogLevel level)
        {
            Message = message;
            Level = level;
        }

        public LogEventArgs(Exception exception, LogLevel level) : this(exception?.ToString(), level)
        {
            Exception = exception;
        }

        public string Message { get; }

        public LogLevel Level { get; }

        public Exception Exception { get; }

        public DateTime Time { get; } = DateTime.Now;

        public override string ToString() => $"{Time:HH:mm:ss.fff} [{Level}] {Message}";
    }
}
