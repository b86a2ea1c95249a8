/*
 * Holds string name/value filter conditions attached to a publish or subscribe call. Add and the
 * indexer setter both insert a new name or overwrite an existing one. The getter returns null for
 * an absent name instead of throwing. The internal Contains method matches one set of conditions
 * against another.
 */
using System.Collections.Generic;

namespace EventBus
{
    /// <summary>
    /// Record custom attribute filtering conditions.
    /// </summary>
    public sealed class Properties
    {
        #region New
        /// <summary>
        /// Returns a new empty instance on each read, so changes made to one result never reach
        /// another.
        /// </summary>
        public static Properties Default => new Properties();
        #endregion
        /// <summary>
        /// Created with the default string comparer, so names are matched case-sensitively.
        /// </summary>
        internal Dictionary<string, string> Filter { get; set; } = new();
        public void Add(string name, string value)
        {
            string val;
            if(Filter.TryGetValue(name, out val)) Filter[name] = value;
            else Filter.Add(name, value);
        }
        public string this[string name] 
        {
            get
            {
                if (Filter.ContainsKey(name)) return Filter[name];
                return null;
            }
            set
            {
                if (Filter.ContainsKey(name)) Filter[name] = value;
                else Filter.Add(name, value);
            }
        }
        public bool TryGetValue(string name, out string value) => Filter.TryGetValue(name, out value);
        public int Count => Filter.Count;
        public void Remove(string name) => Filter.Remove(name);
        public void Clear() => Filter.Clear();
        public IEnumerable<string> Values => Filter.Values;
        public IEnumerable<string> Names => Filter.Keys;
        internal bool Contains(Properties properties)
        {
            if (properties == null) return false;
            // Together with the per-name lookups below, this requires both sets to hold exactly
            // the same names; only the values are compared loosely.
            if(properties.Count != Count) return false;

            foreach (var name in Names)
            {
                string val;
                if (!Filter.TryGetValue(name, out val)) return false;
                string other;
                if (!properties.TryGetValue(name, out other)) return false;
                // Each value here must contain the other's value as an ordinal substring. For
                // example, {"tag":"alpha"} matches {"tag":"ph"} but not {"tag":"x"}.
                if (!val.Contains(other)) return false;
            }
            return true;
        }
    }
}
