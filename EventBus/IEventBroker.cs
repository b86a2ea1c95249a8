using System;

namespace EventBus
{
    /// <summary>
    /// A broker interface designed to efficiently record the events used.
    /// </summary>
    public interface IEventBroker
    {
        /// <summary>
        /// object:\
        /// Use an anonymous data type.
        /// </summary>
        /// <param name="eventName">
        /// Event name.
        /// </param>
        /// <returns>
        /// The IAnonymousEventData of given <paramref name="eventName"/>
        /// </returns>
        IAnonymousEventData GetEvent(string eventName);
        /// <summary>
        /// generics:\
        /// use an anonymous data type with a return value.
        /// </summary>
        /// <param name="eventName">
        /// Event name.
        /// </param>
        /// <returns>
        /// The IAnonymousEventData\<T> of given <paramref name="eventName"/>
        /// </returns>
        IAnonymousEventData<T> GetEvent<T>(string eventName);
        /// <summary>
        /// generics:\
        /// Use the specified data type.
        /// </summary>
        /// <typeparam name="TData">
        /// The subscription data type (anonymous or not).
        /// </typeparam>
        /// <returns>
        /// The IEventData\<<typeparamref name="TData"/>> of given data type <typeparamref name="TData"/>
        /// </returns>
        IEventData<TData> GetEvent<TData>();
        /// <summary>
        /// generics:\
        /// Use the specified data Type with a return value.
        /// </summary>
        /// <typeparam name="TData">
        /// The subscription data type (anonymous or not).
        /// </typeparam>
        /// <typeparam name="T">
        /// Event subscribers return data type.
        /// </typeparam>
        /// <returns>
        /// The IEventData\<<typeparamref name="TData"/>, <typeparamref name="T"/>> 
        /// of given data type <typeparamref name="TData"/> return typeof <typeparamref name="T"/>
        /// </returns>
        IEventData<TData, T> GetEvent<TData, T>();
    }
}
