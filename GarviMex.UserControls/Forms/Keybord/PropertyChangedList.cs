/*
 * A List<T> that forwards each element's PropertyChanged to one list-level PropertyChanged event,
 * which carries the affected element. The mutating members hide List<T>'s members with new, so
 * they run only when called through a PropertyChangedList reference. Calls through a List<T> or
 * interface reference reach the base methods, which attach no handlers and raise no events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviMex.UserControls.Forms.Keybord;

/// <summary>
/// 泛型收集器
/// </summary>
/// <typeparam name="T"></typeparam>
public class PropertyChangedList<T> : List<T> where T : BaseInfo
{

    #region Property

    public new T this[int index]
    {
        get => base[index];
        set
        {
            if (value == null) throw new ArgumentNullException(nameof(value));

            var old = base[index];
            base[index] = value;
            // When the new item equals the old one, no handler is attached and no event is raised.
            if (!value.Equals(old))
            {
                value.PropertyChanged += (_, _) => PropertyChanged?.Invoke(this, value);
                PropertyChanged?.Invoke(this, value);
            }
        }
    }
    #endregion

    #region Event
    internal event EventHandler<T> PropertyChanged;
    #endregion

    #region Method

    public new void Add(T item)
    {
        if (item == null) throw new ArgumentNullException(nameof(item));

        base.Add(item);
        item.PropertyChanged += (_, _) => PropertyChanged?.Invoke(this, item);
        PropertyChanged?.Invoke(this, item);
    }

    public new void AddRange(IEnumerable<T> collection)
    {
        if (collection == null) throw new ArgumentNullException(nameof(collection));
        // The input is copied to a list once, so the count check, the base AddRange, the
        // subscriptions and First all see the same items. An empty input throws.
        collection = collection.ToList();
        if (collection.Count() == 0) throw new ArgumentException(nameof(collection) + " Count is 0");

        base.AddRange(collection);
        collection.ToList().ForEach(x => x.PropertyChanged += (_, _) => PropertyChanged?.Invoke(this, x));
        // The whole batch raises one event: adding three items raises it once, passing the first
        // item.
        PropertyChanged?.Invoke(this, collection.First());
    }

    public new bool Remove(T item)
    {
        if (item == null) throw new ArgumentNullException(nameof(item));

        var r = base.Remove(item);
        if (r)
        {
            PropertyChanged?.Invoke(this, item);
        }
        return r;
    }

    public new int RemoveAll(Predicate<T> match)
    {
        var r = base.RemoveAll(match);
        // Removals that cannot name a single element pass default, which is null because T is a
        // class.
        if (r > 0) PropertyChanged?.Invoke(this, default);
        return r;
    }

    public new void RemoveAt(int index)
    {
        base.RemoveAt(index);
        PropertyChanged?.Invoke(this, default);
    }

    public new void RemoveRange(int index, int count)
    {
        base.RemoveRange(index, count);
        if (count > 0) PropertyChanged?.Invoke(this, default);
    }
    #endregion
}
