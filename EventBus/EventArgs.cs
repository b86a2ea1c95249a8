/*
 * Carries one published event to a subscriber: the payload, the broker, the subscription pointer
 * and the event data object it came from, plus a Handle flag. Handle is the only member a
 * subscriber can change, and it starts false. ReturnType is typeof(void) unless the five-argument
 * constructor supplies a type.
 */
using System;
namespace EventBus
{
    /// <summary>
    /// **class:** &nbsp;**&nbsp;EventArgs\<T>**&nbsp;**:: EventBus::IEventArgs**
    /// </summary>
    /// <param name="EventBroker">
    /// **property/const:** &nbsp;&nbsp;**&nbsp;EventBroker**
    /// </param>
    /// <param name="FunctionPtr">
    /// **property/const:** &nbsp;&nbsp;**&nbsp;FunctionPtr**
    /// </param>
    /// <param name="BaseEventData">
    /// **property/const:** &nbsp;&nbsp;**&nbsp;BaseEventData**
    /// </param>
    /// <param name="Handle">
    /// **property/const:** &nbsp;&nbsp;**&nbsp;Handle**
    /// </param>
    /// <param name="Data">
    /// **property/const:** &nbsp;&nbsp;**&nbsp;Data**
    /// </param>

    public sealed class EventArgs<T> : IEventArgs<T>
    {
        private readonly T data;
        private readonly IEventBroker eventBroker;
        private readonly IBaseEventData baseEventData;
        private readonly IntPtr intPtr;
        public IEventBroker EventBroker => eventBroker;
        public IntPtr FunctionPtr => intPtr;
        public IBaseEventData BaseEventData => baseEventData;
        public bool Handle { get; set; } = false;
        public T Data => data;
        /// <summary>
        /// The default of typeof(void) is overwritten only by the five-argument constructor. A
        /// readonly field may still be assigned inside a constructor.
        /// </summary>
        private readonly Type type = typeof(void);
        public Type ReturnType => type;
        public EventArgs(T value, IEventBroker eventBroker, IntPtr FuncintPtr, IBaseEventData eventData)
        {
            this.eventBroker = eventBroker;
            intPtr = FuncintPtr;
            data = value;
            baseEventData = eventData;
        }
        /// <summary>
        /// Chains to the four-argument constructor, so all four fields are set before the return
        /// type is stored.
        /// </summary>
        public EventArgs(T value, IEventBroker eventBroker, IntPtr FuncintPtr, IBaseEventData eventData, Type returntype) : this(value, eventBroker, FuncintPtr, eventData)
        {
            type = returntype;
        }
    }

}
