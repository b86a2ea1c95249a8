using System;

namespace EventBus
{
    /// <summary>
    /// Base event interface used for case transformation.
    /// </summary>
    public interface IBaseEventData
    {
        /// <summary>
        /// Event name acquisition. 
        /// </summary>
        string EventName { get; }
        /// <summary>
        /// Event uniqueness is calculated and obtained according to the hash, event name and event data type.
        /// </summary>
        string Hash { get; }
        /// <summary>
        /// Clear event-aware callback functions.
        /// </summary>
        void Clear();
        /// <summary>
        /// Unsubscribe events.
        /// </summary>
        /// <param name="guid">
        /// Subscription event ID.
        /// </param>
        void UnSubscrip(IntPtr guid);
    }
}
