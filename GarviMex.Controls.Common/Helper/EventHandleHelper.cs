using System.ComponentModel;
using System.Reflection;

namespace GarviMex.Controls.Common.Helper
{
    public static class EventHandleHelper
    {
        private const BindingFlags AllFields = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Removes every handler of the named event of obj: a field-like event is emptied; an event
        /// a component keeps in its Events list has its entry removed.
        /// </summary>
        public static void ClearEventHandle<T>(T obj, string eventName)
        {
            if (obj == null || string.IsNullOrEmpty(eventName)) return;
            for (var type = obj.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(eventName, AllFields);
                if (field != null && typeof(Delegate).IsAssignableFrom(field.FieldType) && !field.IsStatic)
                {
                    field.SetValue(obj, null);
                    return;
                }
            }
            if (obj is not Component component) return;
            var events = typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(component) as EventHandlerList;
            if (events == null) return;
            // The key of a listed event is a static object field named after the event
            // (EventClick on .NET Framework, ClickEvent on Mono).
            var names = new[] { "Event" + eventName, eventName + "Event", "EVENT_" + eventName.ToUpperInvariant() };
            for (var type = obj.GetType(); type != null; type = type.BaseType)
            {
                foreach (var name in names)
                {
                    var keyField = type.GetField(name, AllFields);
                    if (keyField == null || !keyField.IsStatic) continue;
                    var key = keyField.GetValue(null);
                    var handler = events[key];
                    if (handler != null)
                        events.RemoveHandler(key, handler);
                    return;
                }
            }
        }
    }
}
