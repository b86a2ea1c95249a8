namespace EventBus
{
    /// <summary>
    /// Event receive parameter interface.
    /// </summary>
    public interface IBaseEventArgs
    {
        /// <summary>
        /// Handle is writable through the interface, so any holder of the args can change it.
        /// </summary>
        bool Handle { get; set; }
    }
    /// <summary>
    /// Event receive parameter interface.
    /// </summary>
    /// <typeparam name="T">
    /// Event data type.
    /// </typeparam>
    /// <param name="Data">
    /// Event details data.
    /// </param>
    public interface IEventArgs<T> : IBaseEventArgs
    {
        /// <summary>
        /// Data is read-only, so subscribers cannot replace the published payload.
        /// </summary>
        T Data { get; }
    }
}
