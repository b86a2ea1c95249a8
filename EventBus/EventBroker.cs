using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EventBus
{
    /// <summary>
    /// EventBroker class, used for register/publish event.
    /// </summary>
    public sealed class EventBroker : IEventBroker
    {
        /// <summary>
        /// Get default instance of <see cref="EventBroker"/>.
        /// </summary>
        public static EventBroker Instance => _eventBroker.Value;
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safety mode builds the instance once, even when it
        /// is first read from several threads. With the private constructor, this is the only
        /// EventBroker.
        /// </summary>
        private static Lazy<EventBroker> _eventBroker = new Lazy<EventBroker>(() => new EventBroker());

        /// <summary>
        /// Private <see cref="EventBroker"/>'s constructor method.
        /// </summary>
        private EventBroker() { }

        /// <summary>
        /// Private value index.
        /// </summary>
        private int index = 0;

        /// <summary>
        /// Get the hash value.
        /// </summary>
        /// <returns></returns>
        private string GetHash() => DateTime.Now.ToLongTimeString();

        /// <summary>
        /// Save the value.
        /// </summary>
        private Dictionary<Type, List<IBaseEventData>> _list = new Dictionary<Type, List<IBaseEventData>>();

        /// <summary>
        /// Accepting one type event. 
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        public IEventData<TData, T> GetEvent<TData, T>()
        {
            // Lookup and insertion both happen under this lock, so concurrent first calls for the
            // same type receive the same event object.
            lock (_list)
            {
                // The key is the closed generic type, so each TData/T pair maps to exactly one
                // shared event object. Only this method adds to the bucket, which is why the
                // as-cast below always yields an EventData<TData, T>.
                if (_list.TryGetValue(typeof(EventData<TData, T>), out var val))
                {
                    // An emptied bucket is refilled with a fresh event object, so a caller always
                    // gets one back.
                    if (val.Count() == 0)
                        val.Add(new EventData<TData, T>(GetHash()));

                    return val.First() as EventData<TData, T>;
                }
                else
                {
                    EventData<TData, T> eventData = new EventData<TData, T>(GetHash());

                    _list.Add(typeof(EventData<TData, T>), new List<IBaseEventData>() { eventData });

                    return eventData;
                }
            }
        }

        /// <summary>
        /// Get event object's implementation from <see cref="IAnonymousEventData"/>.
        /// </summary>
        /// <param name="eventName">Event's name.</param>
        /// <returns><see cref="IAnonymousEventData"/></returns>
        /// <exception cref="ArgumentNullException"><see cref="string"/> is null.</exception>
        public IAnonymousEventData GetEvent(string eventName)
        {
            lock (_list)
            {
                // An empty name is rejected with the same exception as null.
                if (string.IsNullOrEmpty(eventName))
                    throw new ArgumentNullException(nameof(eventName));

                // Every named event, with or without a result type, lives in one shared bucket
                // under the IAnonymousEventData key. Entries are told apart by runtime type and by
                // an ordinal, case-sensitive name match. So the same name used with
                // AnonymousEventData and with AnonymousEventData<int> gives two separate event
                // objects.
                if (_list.TryGetValue(typeof(IAnonymousEventData), out var val))
                {
                    if (val.Where(x => x is AnonymousEventData && x.EventName == eventName).Count() == 0)
                        val.Add(new AnonymousEventData(eventName, GetHash()));

                    // This cannot fail, because the step above guarantees one matching entry
                    // exists.
                    return val.Where(x => x is AnonymousEventData && (x as AnonymousEventData).EventName == eventName).First() as IAnonymousEventData;
                }
                else
                {
                    AnonymousEventData eventData = new AnonymousEventData(eventName, GetHash());

                    _list.Add(typeof(IAnonymousEventData), new List<IBaseEventData>() { eventData });

                    return eventData;
                }
            }
        }

        /// <summary>
        /// Get event object's implementation from <see cref="IAnonymousEventData{T}"/>.
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <typeparam name="T">Methods Executed Return Types.</typeparam>
        /// <returns><see cref="IAnonymousEventData{T}"/></returns>
        /// <exception cref="ArgumentNullException"><see cref="string"/> is null.</exception>
        public IAnonymousEventData<T> GetEvent<T>(string eventName)
        {
            lock (_list)
            {
                if (string.IsNullOrEmpty(eventName))
                    throw new ArgumentNullException(nameof(eventName));

                // This uses the same bucket key as the untyped overload, so whichever overload
                // runs first creates the bucket and the other appends to it. The
                // AnonymousEventData<T> check makes T part of the identity, e.g. "Save" with T=int
                // and "Save" with T=string are distinct objects.
                if (_list.TryGetValue(typeof(IAnonymousEventData), out var val))
                {
                    if (val.Where(x => x is AnonymousEventData<T> && x.EventName == eventName).Count() == 0)
                        val.Add(new AnonymousEventData<T>(eventName, GetHash()));

                    return val.Where(x => x is AnonymousEventData<T> && (x as AnonymousEventData<T>).EventName == eventName).First() as IAnonymousEventData<T>;
                }
                else
                {
                    AnonymousEventData<T> eventData = new AnonymousEventData<T>(eventName, GetHash());

                    _list.Add(typeof(IAnonymousEventData), new List<IBaseEventData>() { eventData });

                    return eventData;
                }
            }
        }

        /// <summary>
        /// Accepting one type event.
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <returns></returns>
        public IEventData<TData> GetEvent<TData>()
        {
            lock (_list)
            {
                if (_list.TryGetValue(typeof(EventData<TData>), out var val))
                {
                    if (val.Count() <= 0)
                        val.Add(new EventData<TData>(GetHash()));

                    return val.First() as EventData<TData>;
                }
                else
                {
                    EventData<TData> eventData = new EventData<TData>(GetHash());

                    _list.Add(typeof(EventData<TData>), new List<IBaseEventData>() { eventData });

                    return eventData;
                }
            }
        }

        #region Dispose
        /// <summary>
        /// Whether the object has been disposed.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    _list.Values.ToList().ForEach(x =>
                    {
                        if (x == null)
                            return;

                        // Every subscription of every event object is dropped before the
                        // dictionary is cleared and released. Callers already holding an event
                        // object keep it, but with no subscribers left.
                        x.ToList().ForEach(y => y.Clear());
                    });

                    _list.Clear();
                    _list = null;
                }

                disposedValue = true;
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region UnClass
        /// <summary>
        /// Method's support class.
        /// </summary>
        internal abstract class BaseValue
        {
            /// <summary>
            /// Whether the delegate is empty.
            /// </summary>
            public abstract bool HasDelegate { get; }

            /// <summary>
            /// General event attributes.
            /// </summary>
            private Properties properties = Properties.Default;

            /// <summary>
            /// Method's support class.
            /// </summary>
            /// <param name="properties">General event attributes.</param>
            /// <param name="funPtr">Value of the incoming pointer, the pointer acts automatically, it is not recommended that you manually pass this action.</param>
            public BaseValue(Properties properties = null, int funPtr = 0)
            {
                // A null here is stored as given, but the Properties getter substitutes
                // Properties.Default, so Properties never reads as null.
                Properties = properties;
                // The id handed out by Subscrip is stored as an IntPtr. It is a counter value, not
                // a memory address, and UnSubscrip matches on it.
                IntPtr = new IntPtr(funPtr);
            }

            /// <summary>
            /// Now time.
            /// </summary>
            public DateTime DateTime => DateTime.Now;

            /// <summary>
            /// General event attributes.
            /// </summary>
            public Properties Properties { get => properties ?? Properties.Default; private set => properties = value; }

            /// <summary>
            /// delegate's pointer.
            /// </summary>
            public IntPtr IntPtr { get; internal set; }
        }

        /// <summary>
        /// Support Action's value class.
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        internal class ActionValue<TData> : BaseValue
        {
            /// <summary>
            /// Support Action's value class.
            /// </summary>
            /// <param name="action"><see cref="Action"/>.</param>
            /// <param name="properties"><see cref="Properties"/>.</param>
            public ActionValue(Action<object, EventArgs<TData>> action, Properties properties = null, int funPtr = 0) : base(properties, funPtr)
            {
                Action = action;
            }

            /// <summary>
            /// A <see cref="Action"/>.
            /// </summary>
            internal Action<object, EventArgs<TData>> Action { get; set; }

            /// <summary>
            /// Whether the delegate is empty.
            /// </summary>
            public override bool HasDelegate => Action != null;

            /// <summary>
            /// Scalable delegate method.
            /// </summary>
            /// <param name="args">Event parameters.</param>
            /// <param name="eventData">Event object.</param>
            /// <returns></returns>
            public bool Invoke(object sender, TData args, IBaseEventData eventData)
            {
                // A missing delegate counts as not handled, so publishing moves on to the next
                // subscriber.
                if (Action == null)
                    return false;

                EventArgs<TData> eventArgs = new EventArgs<TData>(args, EventBroker.Instance, IntPtr, eventData);

                Action.Invoke(sender, eventArgs);

                // Handle is read only after the handler returns; true tells the caller to stop
                // calling later subscribers.
                return eventArgs.Handle;
            }
        }

        /// <summary>
        /// Support Func's value class.
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        internal abstract class BaseFuncValue<TData, TResult> : BaseValue
        {
            /// <summary>
            /// Each subclass implements just one of these two; IsListFunc tells which one.
            /// </summary>
            public abstract TResult Invoke(object sender, TData data, IBaseEventData eventData);

            public abstract List<TResult> InvokeList(object sender, TData data, IBaseEventData eventData);

            /// <summary>
            /// Convert to list value or not.
            /// </summary>
            public abstract bool IsListFunc { get; }

            /// <summary>
            /// Support Func's value class.
            /// </summary>
            /// <param name="properties"><see cref="Properties"/>.</param>
            public BaseFuncValue(Properties properties = null, int funPtr = 0) : base(properties, funPtr)
            {

            }
        }

        /// <summary>
        /// Support Func's value class.
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        internal class FuncValue<TData, TRestlt> : BaseFuncValue<TData, TRestlt>
        {
            public FuncValue(Func<object, EventArgs<TData>, TRestlt> func, Properties properties = null, int funPtr = 0) : base(properties, funPtr)
            {
                Func = func;
            }

            /// <summary>
            /// A <see cref="Func"/>.
            /// </summary>
            internal Func<object, EventArgs<TData>, TRestlt> Func { get; private set; }

            /// <summary>
            /// Convert to list value or not.
            /// </summary>
            public override bool IsListFunc => false;

            /// <summary>
            /// Whether the delegate is empty.
            /// </summary>
            public override bool HasDelegate => Func != null;
            
            /// <summary>
            /// Scalable delegate method.
            /// </summary>
            /// <param name="data">Event parameters.</param>
            /// <param name="eventData">Event object.</param>
            /// <returns></returns>
            /// <exception cref="NullReferenceException"><see cref="Func"/> is null.</exception>
            public override TRestlt Invoke(object sender, TData data, IBaseEventData eventData)
            {
                if (Func == null)
                    throw new NullReferenceException(nameof(Func));

                // The result type is passed to EventArgs along with the data, which ActionValue
                // does not do.
                return Func.Invoke(sender, new EventArgs<TData>(data, EventBroker.Instance, IntPtr, eventData, typeof(TRestlt)));
            }

            /// <summary>
            /// A FuncValue only answers single-result publishing. The publish methods filter by
            /// runtime type before calling, so this throw is reached only by a direct call.
            /// </summary>
            public override List<TRestlt> InvokeList(object sender, TData data, IBaseEventData eventData) => throw new NotSupportedException();
        }

        internal class ListFuncValue<TData, TRestlt> : BaseFuncValue<TData, TRestlt>
        {
            public ListFuncValue(Func<object, EventArgs<TData>, List<TRestlt>> func, Properties properties = null, int funPtr = 0) : base(properties, funPtr)
            {
                Func = func;
            }

            public Func<object, EventArgs<TData>, List<TRestlt>> Func { get; private set; }

            public override bool IsListFunc => true;

            public override bool HasDelegate => Func != null;

            public override TRestlt Invoke(object sender, TData data, IBaseEventData eventData) => throw new NotSupportedException();

            public override List<TRestlt> InvokeList(object sender, TData data, IBaseEventData eventData)
            {
                if (Func == null)
                    throw new NullReferenceException(nameof(Func));

                return Func.Invoke(sender, new EventArgs<TData>(data, EventBroker.Instance, IntPtr, eventData, typeof(TRestlt)));
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Accepting one type event class. It should correspond to one data type class.
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        public sealed class EventData<TData> : IEventData<TData>
        {
            /// <summary>
            /// Default unique identifier.
            /// </summary>
            public string EventName { get; }

            /// <summary>
            /// A unique event object identifier.
            /// </summary>
            public string Hash { get; }

            internal EventData(string eventName, string hash)
            {
                this.EventName = eventName;
                this.Hash = hash;
            }

            /// <summary>
            /// Typed events get no separate name; EventName is the same string as Hash.
            /// </summary>
            internal EventData(string hash) : this(hash, hash)
            {
            }

            /// <summary>
            /// Value of the incoming pointer.
            /// </summary>
            private int index = 0;

            /// <summary>
            /// List of events.
            /// </summary>
            private List<ActionValue<TData>> _list = new List<ActionValue<TData>>();

            /// <summary>
            /// Publish events.
            /// </summary>
            /// <param name="data">Parameters of the incoming event.</param>
            /// <param name="properties">The logo given to the event, according to this logo you can customize the operation of the event.</param>
            public void Publish(object sender, TData data, Properties properties = null)
            {
                // Null data throws even when nobody is subscribed, because this check comes before
                // the empty-list return. For a non-nullable value type TData it never fires.
                if (data == null)
                    throw new ArgumentNullException(nameof(data));

                // With no properties, publishing uses Properties.Default, which FilterRule matches
                // against each subscriber's own Properties.
                if (properties == null)
                    properties = Properties.Default;

                if (_list.Count == 0)
                    return;

                // The subscribers are copied under the lock and Where runs over that copy, so a
                // handler may subscribe or unsubscribe on this same event object while it is being
                // published; such changes apply from the next publish. Subscribers run in
                // subscription order, and the first handler that sets Handle stops the rest.
                List<ActionValue<TData>> snapshot;
                lock (_list)
                {
                    snapshot = _list.ToList();
                }

                foreach (var subscrib in snapshot.Where(x => PropertiesToolkit.FilterRule(x.Properties, properties) && x.HasDelegate))
                {
                    if (subscrib.Invoke(sender, data, this))
                        return;
                }
            }

            /// <summary>
            /// Remove the specified subscription value.
            /// </summary>
            /// <param name="guid">Delegated pointer.</param>
            /// <returns></returns>
            public void UnSubscrip(IntPtr guid)
            {
                // This removes only the subscription carrying this id; an unknown or already
                // removed id leaves the list unchanged.
                lock (_list)
                {
                    _list.RemoveAll(x => x.IntPtr == guid);
                }
            }

            /// <summary>
            /// Subscribe event.
            /// </summary>
            /// <param name="action">A element of the subscribed event.</param>
            /// <param name="properties">A set of attribute values for your event element.</param>
            /// <returns>Delegated pointer.</returns>
            /// <exception cref="ArgumentNullException"><see cref="Action"/> is null.</exception>
            public IntPtr Subscrip(Action<object, EventArgs<TData>> action, Properties properties = null)
            {
                if (action == null)
                {
                    throw new ArgumentNullException(nameof(action));
                }

                if (properties == null)
                {
                    properties = Properties.Default;
                }

                lock (_list)
                {
                    _list.Add(new ActionValue<TData>(action, properties, index));
                    // Ids start at 0 and grow by one per subscription on this event object only, and
                    // Clear does not reset the counter. E.g. three subscriptions get 0, 1, 2, and
                    // after UnSubscrip(1) the next one gets 3. The same id from two different event
                    // objects names two unrelated subscriptions.
                    IntPtr intPtr = (IntPtr)index;
                    index++;
                    return intPtr;
                }
            }

            /// <summary>
            /// Cancel all subscriptions without exception.
            /// </summary>
            public void Clear()
            {
                lock (_list)
                {
                    _list.Clear();
                }
            }

            #region Await
            /// <summary>
            /// Publish Events.
            /// </summary>
            /// <param name="data">Parameters of the incoming event.</param>
            /// <param name="properties">The logo given to the event, according to this logo you can customize the operation of the event.</param>
            public async Task PublishAsync(object sender, TData data, Properties properties = null)
            {
                if (data == null)
                    throw new ArgumentNullException(nameof(data));

                if (properties == null)
                    properties = Properties.Default;

                if (_list.Count == 0)
                    return;

                List<ActionValue<TData>> snapshot;
                lock (_list)
                {
                    snapshot = _list.ToList();
                }

                foreach (var val in snapshot.Where(x => PropertiesToolkit.FilterRule(x.Properties, properties) && x.HasDelegate))
                {
                    // Each handler runs on the thread pool but is awaited before the next one
                    // starts, so order and the Handle stop rule match the synchronous Publish. An
                    // exception from a handler surfaces through this await and ends publishing.
                    if (await Task.Run(() => val.Invoke(sender, data, this)))
                        return;
                }
            }
            #endregion
        }

        /// <summary>
        /// Accepting one type event class. It should correspond to one data type class and one return type class.
        /// </summary>
        /// <typeparam name="TData"></typeparam>
        /// <typeparam name="T"></typeparam>
        public sealed class EventData<TData, T> : IEventData<TData, T>
        {
            /// <summary>
            /// Default unique identifier.
            /// </summary>
            public string EventName { get; }

            /// <summary>
            /// A unique event object identifier.
            /// </summary>
            public string Hash { get; }

            internal EventData(string eventName, string hash)
            {
                this.EventName = eventName;
                this.Hash = hash;
            }

            internal EventData(string hash) : this(hash, hash)
            {

            }

            /// <summary>
            /// Value of the incoming pointer.
            /// </summary>
            private int index = 0;

            /// <summary>
            /// List of events.
            /// </summary>
            private List<BaseFuncValue<TData, T>> _list = new List<BaseFuncValue<TData, T>>();

            /// <summary>
            /// Publish events.
            /// </summary>
            public T Publish(object sender, TData data, Properties properties = null)
            {
                // As in the other typed Publish, null data throws before the subscriber count is
                // looked at.
                if (data == null)
                    throw new ArgumentNullException(nameof(data));

                if (_list.Count == 0)
                    return default;

                if (properties == null)
                    properties = Properties.Default;

                // Only FuncValue entries are taken, so list-returning subscribers never answer
                // Publish, and the NotSupportedException in ListFuncValue.Invoke is not reached
                // from here.
                var func = _list.Where(x => x is FuncValue<TData, T> && x.HasDelegate).Where(x => PropertiesToolkit.FilterRule(x.Properties, properties));

                if (func.Count() == 0)
                    return default;

                // Only the first matching subscriber in subscription order is called; later ones
                // are ignored. The query is lazy, so Count above and First here each run
                // FilterRule again.
                return func.First().Invoke(sender, data, this);
            }

            /// <summary>
            /// Publish events.
            /// </summary>
            /// <param name="data"></param>
            /// <param name="properties"></param>
            /// <returns></returns>
            /// <exception cref="ArgumentNullException"></exception>
            public List<T> PublishList(object sender, TData data, Properties properties = null)
            {
                if (data == null)
                    throw new ArgumentNullException(nameof(data));

                if (_list.Count == 0)
                    return default;

                if (properties == null)
                    properties = Properties.Default;

                var func = _list.Where(x => x is ListFuncValue<TData, T> && x.HasDelegate).Where(x => PropertiesToolkit.FilterRule(x.Properties, properties));

                // With no matching list subscriber the result is null, not an empty list.
                if (func.Count() == 0)
                    return default;

                return func.First().InvokeList(sender, data, this);
            }

            /// <summary>
            /// Subscribe event.
            /// </summary>
            /// <param name="func">A element of the subscribed event.</param>
            /// <param name="properties">A set of attribute values for your event element.</param>
            /// <exception cref="ArgumentNullException"><see cref="Func"/> is null</exception>
            public IntPtr Subscrip(Func<object, EventArgs<TData>, T> func, Properties properties = null)
            {
                if (func == null)
                {
                    throw new ArgumentNullException(nameof(func));
                }

                if (properties == null)
                {
                    properties = Properties.Default;
                }

                // The subscription is stored with the current counter value as its id, following
                // the same id rule as the single-type event.
                _list.Add(new FuncValue<TData, T>(func, properties, index));
                IntPtr intPtr = (IntPtr)index;
                index++;
                return intPtr;
            }

            /// <summary>
            /// Subscribe event.
            /// </summary>
            /// <param name="func">A element of the subscribed event.</param>
            /// <param name="properties">A set of attribute values for your event element.</param>
            /// <exception cref="ArgumentNullException"><see cref="Func"/> is null</exception>
            public IntPtr SubscripList(Func<object, EventArgs<TData>, List<T>> func, Properties properties = null)
            {
                if (func == null)
                {
                    throw new ArgumentNullException(nameof(func));
                }

                if (properties == null)
                {
                    properties = Properties.Default;
                }

                // This shares the counter with Subscrip, so within this event object no two
                // subscriptions get the same id, whether single-result or list.
                _list.Add(new ListFuncValue<TData, T>(func, properties, index));
                IntPtr intPtr = (IntPtr)index;
                index++;
                return intPtr;
            }

            /// <summary>
            /// Remove the specified subscription value.
            /// </summary>
            /// <param name="intPtr">Event pointer.</param>
            /// <returns></returns>
            public void UnSubscrip(IntPtr intPtr)
            {
                _list.RemoveAll(x => x.IntPtr == intPtr);
            }

            /// <summary>
            /// Cancel all subscriptions without exception.
            /// </summary>
            public void Clear()
            {
                _list.Clear();
            }

            #region 异步
            /// <summary>
            /// Publish events asynchronously.
            /// </summary>
            /// <param name="data"></param>
            /// <param name="properties"></param>
            /// <returns></returns>
            /// <exception cref="ArgumentNullException"></exception>
            public async Task<T> PublishAsync(object sender, TData data, Properties properties = null)
            {
                if (data == null)
                    throw new ArgumentNullException(nameof(data));

                if (_list.Count == 0)
                    return default;

                if (properties == null)
                    properties = Properties.Default;

                var func = _list.Where(x => x is FuncValue<TData, T> && x.HasDelegate).Where(x => PropertiesToolkit.FilterRule(x.Properties, properties));

                if (func.Count() == 0)
                    return default;

                // First is evaluated inside the pool task, so the match is taken from the list as
                // it stands when the task runs, not when PublishAsync was called.
                return await Task.Run(() => func.First().Invoke(sender, data, this));
            }

            /// <summary>
            /// Publish events asynchronously.
            /// </summary>
            /// <param name="data"></param>
            /// <param name="properties"></param>
            /// <returns></returns>
            /// <exception cref="ArgumentNullException"></exception>
            public async Task<List<T>> PublishListAsync(object sender, TData data, Properties properties = null)
            {
                if (data == null)
                    throw new ArgumentNullException(nameof(data));

                if (_list.Count == 0)
                    return default;

                if (properties == null)
                    properties = Properties.Default;

                var func = _list.Where(x => x is ListFuncValue<TData, T> && x.HasDelegate).Where(x => PropertiesToolkit.FilterRule(x.Properties, properties));

                if (func.Count() == 0)
                    return default;

                return await Task.Run(() => func.First().InvokeList(sender, data, this));
            }
            #endregion
        }

        /// <summary>
        /// Dynamic event registration, dynamic parameters.
        /// </summary>
        public sealed class AnonymousEventData : IAnonymousEventData
        {
            /// <summary>
            /// Default unique identifier.
            /// </summary>
            public string EventName { get; }

            /// <summary>
            /// A unique event object identifier.
            /// </summary>
            public string Hash { get; }

            internal AnonymousEventData(string eventName, string hash)
            {
                this.EventName = eventName;
                this.Hash = hash;
            }

            internal AnonymousEventData(string hash) : this(hash, hash)
            {

            }

            /// <summary>
            /// Value of the incoming pointer.
            /// </summary>
            private int index = 0;

            /// <summary>
            /// List of events.
            /// </summary>
            private List<ActionValue<object[]>> _list = new List<ActionValue<object[]>>();

            /// <summary>
            /// Publish events.
            /// </summary>
            /// <param name="properties"></param>
            /// <param name="data"></param>
            public void Publish(object sender, Properties properties, params object[] data)
            {
                // There is no null check on data here. Publish(sender, null) binds null to
                // properties and passes an empty array, while an explicitly passed null array
                // reaches the handlers as null.
                if (properties == null)
                    properties = Properties.Default;

                if (_list.Count == 0)
                    return;

                foreach (var subscrib in _list.Where(x => PropertiesToolkit.FilterRule(x.Properties, properties) && x.HasDelegate))
                {
                    // This builds the same EventArgs that ActionValue.Invoke would, with this
                    // subscriber's id; Handle is read after the handler returns.
                    var ea = new EventArgs<object[]>(data, Instance, subscrib.IntPtr, this);
                    subscrib.Action.Invoke(sender, ea);
                    if (ea.Handle) return;
                }
            }

            /// <summary>
            /// Remove the specified subscription value.
            /// </summary>
            /// <param name="guid">Delegated pointer.</param>
            /// <returns></returns>
            public void UnSubscrip(IntPtr guid)
            {
                _list.RemoveAll(x => x.IntPtr == guid);
            }

            /// <summary>
            /// Subscribe event.
            /// </summary>
            /// <param name="action">A element of the subscribed event.</param>
            /// <param name="properties">A set of attribute values for your event element.</param>
            /// <returns>Delegated pointer.</returns>
            /// <exception cref="ArgumentNullException"><see cref="Action"/> is null.</exception>
            public IntPtr Subscrip(Action<object, EventArgs<object[]>> action, Properties properties = null)
            {
                if (action == null)
                {
                    throw new ArgumentNullException(nameof(action));
                }

                if (properties == null)
                {
                    properties = Properties.Default;
                }

                _list.Add(new ActionValue<object[]>(action, properties, index));
                IntPtr intPtr = (IntPtr)index;
                index++;
                return intPtr;
            }

            /// <summary>
            /// Cancel all subscriptions without exception.
            /// </summary>
            public void Clear() => _list.Clear();

            #region 异步
            /// <summary>
            /// Async publish events.
            /// </summary>
            /// <param name="properties"></param>
            /// <param name="data"></param>
            public async Task PublishAsync(object sender, Properties properties = null, params object[] data)
            {
                if (properties == null)
                    properties = Properties.Default;

                if (_list.Count == 0)
                    return;

                foreach (var val in _list.Where(x => PropertiesToolkit.FilterRule(x.Properties, properties) && x.HasDelegate))
                {
                    var args = new EventArgs<object[]>(data, Instance, val.IntPtr, this);

                    // args is created outside the task so the Handle flag set on the pool thread
                    // can be read here after the await.
                    await Task.Run(() => val.Action.Invoke(sender, args));

                    if (args.Handle)
                        return;
                }
            }
            #endregion
        }

        /// <summary>
        /// Dynamic event registration, dynamic parameters.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public sealed class AnonymousEventData<T> : IAnonymousEventData<T>
        {
            /// <summary>
            /// Default unique identifier.
            /// </summary>
            public string EventName { get; }

            /// <summary>
            /// A unique event object identifier.
            /// </summary>
            public string Hash { get; }

            internal AnonymousEventData(string eventName, string hash)
            {
                this.EventName = eventName;
                this.Hash = hash;
            }

            internal AnonymousEventData(string hash) : this(hash, hash)
            {

            }

            /// <summary>
            /// Value of the incoming pointer.
            /// </summary>
            private int index = 0;

            /// <summary>
            /// List of events.
            /// </summary>
            private List<BaseFuncValue<object[], T>> _list = new List<BaseFuncValue<object[], T>>();

            /// <summary>
            /// Publish events.
            /// </summary>
            /// <param name="properties"></param>
            /// <param name="data"></param>
            public T Publish(object sender, Properties properties, params object[] data)
            {
                // The empty-list check comes before the properties default, so with no subscribers
                // the result is default(T) whatever properties are passed.
                if (_list.Count == 0)
                    return default;

                if (properties == null)
                    properties = Properties.Default;

                var func = _list.Where(x => x is FuncValue<object[], T> && x.HasDelegate).Where(x => PropertiesToolkit.FilterRule(x.Properties, properties));

                if (func.Count() == 0)
                    return default;

                return func.First().Invoke(sender, data, this);
            }

            /// <summary>
            /// Publish events.
            /// </summary>
            /// <param name="data"></param>
            /// <param name="properties"></param>
            /// <returns></returns>
            public List<T> PublishList(object sender, Properties properties, params object[] data)
            {
                if (_list.Count == 0)
                    return default;

                if (properties == null)
                    properties = Properties.Default;

                // Only list subscribers answer here; with none matching, the result is null rather
                // than an empty list.
                var func = _list.Where(x => x is ListFuncValue<object[], T> && x.HasDelegate).Where(x => PropertiesToolkit.FilterRule(x.Properties, properties));

                if (func.Count() == 0)
                    return default;

                return func.First().InvokeList(sender, data, this);
            }

            /// <summary>
            /// Subscribe event.
            /// </summary>
            /// <param name="func">A element of the subscribed event.</param>
            /// <param name="properties">A set of attribute values for your event element.</param>
            /// <exception cref="ArgumentNullException"><see cref="Func"/> is null</exception>
            public IntPtr Subscrip(Func<object, EventArgs<object[]>, T> func, Properties properties = null)
            {
                if (func == null)
                {
                    throw new ArgumentNullException(nameof(func));
                }

                if (properties == null)
                {
                    properties = Properties.Default;
                }

                _list.Add(new FuncValue<object[], T>(func, properties, index));
                IntPtr intPtr = (IntPtr)index;
                index++;
                return intPtr;
            }

            /// <summary>
            /// Subscribe event.
            /// </summary>
            /// <param name="func">A element of the subscribed event.</param>
            /// <param name="properties">A set of attribute values for your event element.</param>
            /// <exception cref="ArgumentNullException"><see cref="Func"/> is null</exception>
            public IntPtr SubscripList(Func<object, EventArgs<object[]>, List<T>> func, Properties properties = null)
            {
                if (func == null)
                {
                    throw new ArgumentNullException(nameof(func));
                }

                if (properties == null)
                {
                    properties = Properties.Default;
                }

                _list.Add(new ListFuncValue<object[], T>(func, properties, index));
                IntPtr intPtr = (IntPtr)index;
                index++;
                return intPtr;
            }

            /// <summary>
            /// Remove the specified subscription value.
            /// </summary>
            /// <param name="guid">Event pointer.</param>
            /// <returns></returns>
            public void UnSubscrip(IntPtr guid)
            {
                _list.RemoveAll(x => x.IntPtr == guid);
            }

            /// <summary>
            /// Cancel all subscriptions without exception.
            /// </summary>
            public void Clear()
            {
                _list.Clear();
            }

            #region 异步
            /// <summary>
            /// Async publish events.
            /// </summary>
            /// <param name="data"></param>
            /// <param name="properties"></param>
            /// <returns></returns>
            public async Task<T> PublishAsync(object sender, Properties properties = null, params object[] data)
            {
                if (_list.Count == 0)
                    return default;

                if (properties == null)
                    properties = Properties.Default;

                var func = _list.Where(x => x is FuncValue<object[], T> && x.HasDelegate).Where(x => PropertiesToolkit.FilterRule(x.Properties, properties));

                if (func.Count() == 0)
                    return default;

                // As in the typed version, the matching subscriber is chosen inside the pool task,
                // from the list at that moment.
                return await Task.Run(() => func.First().Invoke(sender, data, this));
            }

            /// <summary>
            /// Async publish events.
            /// </summary>
            /// <param name="data"></param>
            /// <param name="properties"></param>
            /// <returns></returns>
            public async Task<List<T>> PublishListAsync(object sender, Properties properties = null, params object[] data)
            {
                if (_list.Count == 0)
                    return default;

                if (properties == null)
                    properties = Properties.Default;

                var func = _list.Where(x => x is ListFuncValue<object[], T> && x.HasDelegate).Where(x => PropertiesToolkit.FilterRule(x.Properties, properties));

                if (func.Count() == 0)
                    return default;

                return await Task.Run(() => func.First().InvokeList(sender, data, this));
            }
            #endregion
        }
        #endregion
    }
}
