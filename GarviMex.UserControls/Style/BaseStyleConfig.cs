/*
 * Holds a style configuration as typed name-to-value tables plus a map from control types to
 * property-name/style-name pairs, and answers the two IStyleConfig lookups the style manager
 * makes. Subclasses fill the typed tables and then call FreshStyleValueDir, which merges them into
 * one object-valued table that GetStyleFiledValue reads. GetControlStyleDir gathers the property
 * bindings for a control type from every type entry that TypeMatch reports as matching.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarviMex.UserControls.Style
{
    public class BaseStyleConfig : IStyleConfig
    {
        /// <summary>
        /// Copies every typed table into _styleValueDir. Dictionary.Add throws on a repeated key,
        /// so a style name must be unique across all nine tables, and this should run once, after
        /// the tables are filled: a second call with the same entries throws.
        /// </summary>
        protected void FreshStyleValueDir()
        {
            foreach (var kv in colorDate) _styleValueDir.Add(kv.Key, kv.Value);
            foreach (var kv in intDate) _styleValueDir.Add(kv.Key, kv.Value);
            foreach (var kv in floatDate) _styleValueDir.Add(kv.Key, kv.Value);
            foreach (var kv in sizeDate) _styleValueDir.Add(kv.Key, kv.Value);
            foreach (var kv in paddingDate) _styleValueDir.Add(kv.Key, kv.Value);
            foreach (var kv in fontDate) _styleValueDir.Add(kv.Key, kv.Value);
            foreach (var kv in rectangleDate) _styleValueDir.Add(kv.Key, kv.Value);
            foreach (var kv in boolDate) _styleValueDir.Add(kv.Key, kv.Value);
            foreach (var kv in contentAlignmentDate) _styleValueDir.Add(kv.Key, kv.Value);

        }

        Dictionary<string, string> IStyleConfig.GetControlStyleDir(Type type)
        {
            Dictionary<string, string> controlStyleDir = new Dictionary<string, string>();

            // When a property is named under several matching types, TryAdd keeps the style name
            // from whichever type comes first in this list and ignores later ones.
            var li = TypeMatch.GetInheritTypeList(_controlStyleDir.Keys.ToList(), type);
            foreach (var item in li)
            {
                foreach (var item2 in _controlStyleDir[item])
                {
                    controlStyleDir.TryAdd(item2.Key, item2.Value);
                }
            }
            return controlStyleDir;
        }

        object IStyleConfig.GetStyleFiledValue(string filed)
        {
            // An unknown style name yields null rather than throwing, and the manager passes that
            // null on to the property.
            if (_styleValueDir.ContainsKey(filed))
                return _styleValueDir[filed];
            else
                return null;
        }

        public Dictionary<Type, Dictionary<string, string>> _controlStyleDir = new Dictionary<Type, Dictionary<string, string>>();
        protected Dictionary<string, object> _styleValueDir = new Dictionary<string, object>();

        public Dictionary<string, Color> colorDate = new Dictionary<string, Color>();
        public Dictionary<string, int> intDate = new Dictionary<string, int>();
        public Dictionary<string, float> floatDate = new Dictionary<string, float>();
        public Dictionary<string, Size> sizeDate = new Dictionary<string, Size>();
        public Dictionary<string, Padding> paddingDate = new Dictionary<string, Padding>();
        public Dictionary<string, Font> fontDate = new Dictionary<string, Font>();
        public Dictionary<string, Rectangle> rectangleDate = new Dictionary<string, Rectangle>();
        public Dictionary<string, bool> boolDate = new Dictionary<string, bool>();
        public Dictionary<string, ContentAlignment> contentAlignmentDate = new Dictionary<string, ContentAlignment>();

    }
}
