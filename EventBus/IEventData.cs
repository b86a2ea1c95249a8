using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EventBus
{
    /// <summary>
    /// An event subscription system based on a given data type.
    /// </summary>
    /// <typeparam name="TData">
    /// The data Type
    /// </typeparam>
    public interface IEventData<TData> : IBaseEventData
    {
        /// <summary>
        /// Properties is optional and defaults to null, so a publish without filters passes null
        /// rather than an empty Properties.
        /// </summary>
        void Publish(object sender, TData data, Properties properties = null);
        Task PublishAsync(object sender, TData data, Properties properties = null);

        /// <summary>
        /// Use a delegate function that specifies whether an event is subscribed.
        /// </summary>
        /// <param name="action">
        /// The delegate function to unsubscribe from.
        /// </param>
        /// <exception cref="InvalidCastException"></exception>
        nint Subscrip(System.Action<object, EventArgs<TData>> action, Properties properties = null);
    }
    /// <summary>
    /// An event subscription system based on a given data type and return data type.
    /// </summary>
    /// <typeparam name="TData">
    /// The data Type
    /// </typeparam>
    /// <typeparam name="T">
    /// Event subscribers return data type
    /// </typeparam>
    public interface IEventData<TData, T> : IBaseEventData
    {
        /// <summary>
        /// Publish yields a single value of T. PublishList yields every result as a List of T.
        /// </summary>
        T Publish(object sender, TData data, Properties properties = null);
        Task<T> PublishAsync(object sender, TData data, Properties properties = null);
        /// <summary>
        /// Using an inheritance restriction to limit the list of return values.\
        /// Wait for the event delegate function to complete.
        /// </summary>
        /// <param name="sender">
        /// Trigger event Object.
        /// </param>
        /// <param name="data">
        /// Trigger event data.
        /// </param>
        /// <param name="properties">
        /// Subscription condition filtering.
        /// </param>
        /// <returns>
        /// Returns a list of return values of the wait event delegate function.
        /// </returns>
        List<T> PublishList(object sender, TData data, Properties properties = null);
        /// <summary>
        /// The task form of PublishList. Its result is the same List of T once awaited.
        /// </summary>
        Task<List<T>> PublishListAsync(object sender, TData data, Properties properties = null);
        /// <summary>
        /// The returned nint identifies this subscription and is the value to hand to UnSubscrip
        /// later.
        /// </summary>
        nint Subscrip(System.Func<object, EventArgs<TData>, T> func, Properties properties = null);
        /// <summary>
        /// SubscripList takes a handler that returns a whole List of T, as distinct from Subscrip,
        /// whose handler returns one T.
        /// </summary>
        nint SubscripList(System.Func<object, EventArgs<TData>, List<T>> func, Properties properties = null);
    }
}
