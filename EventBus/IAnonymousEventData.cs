using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EventBus
{
    /// <summary>
    /// An event subscription system with no specific data type.
    /// </summary>
    public interface IAnonymousEventData : IBaseEventData
    {
        /// <summary>
        /// Properties comes before the params array, so it must be passed explicitly, even as null,
        /// whenever event data follows positionally.
        /// </summary>
        void Publish(object sender, Properties properties = null, params object[] data);
        Task PublishAsync(object sender, Properties properties = null, params object[] data);
        /// <summary>
        /// Use a delegate function that specifies whether an event is subscribed.
        /// </summary>
        /// <param name="action">
        /// The delegate function to unsubscribe from.
        /// </param>
        /// <exception cref="InvalidCastException"></exception>
        nint Subscrip(Action<object, EventArgs<object[]>> action, Properties properties = null);
    }
    /// <summary>
    /// An event subscription system with no specific data type and return data type
    /// </summary>
    /// <typeparam name="T">
    /// Event subscribers return data type
    /// </typeparam>
    public interface IAnonymousEventData<T> : IBaseEventData
    {
        /// <summary>
        /// The payload reaches subscribers as EventArgs of object[], so each element's type is only
        /// known at run time.
        /// </summary>
        T Publish(object sender, Properties properties = null, params object[] data);
        Task<T> PublishAsync(object sender, Properties properties = null, params object[] data);
        /// <summary>
        /// Using an inheritance restriction to limit the list of return values.\
        /// Wait for the event delegate function to complete.
        /// </summary>
        /// <param name="sender">
        /// Trigger event Object.
        /// </param>
        /// <param name="properties">
        /// Subscription condition filtering.
        /// </param>
        /// <param name="data">
        /// Trigger event data.
        /// </param>
        /// <returns>
        /// Returns a list of return values of the wait event delegate function.
        /// </returns>
        List<T> PublishList(object sender, Properties properties = null, params object[] data);
        /// <summary>
        /// The task form of PublishList with the same argument order: sender, then properties, then
        /// the params data.
        /// </summary>
        Task<List<T>> PublishListAsync(object sender, Properties properties = null, params object[] data);


        /// <summary>
        /// Use a delegate function that specifies whether an event is subscribed.
        /// </summary>
        /// <param name="func">
        /// The delegate function to unsubscribe from.
        /// </param>
        /// <exception cref="InvalidCastException"></exception>
        nint Subscrip(Func<object, EventArgs<object[]>, T> func, Properties properties = null);
        /// <summary>
        /// The list-returning counterpart of Subscrip. It also returns an nint identifier for
        /// UnSubscrip.
        /// </summary>
        nint SubscripList(Func<object, EventArgs<object[]>, List<T>> func, Properties properties = null);
    }
}
