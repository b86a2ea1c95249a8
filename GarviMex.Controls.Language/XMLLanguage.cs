/*
 * Loads localized strings from an XML table into a map from item name to property/value pairs. The
 * table comes from a file under the application's Resources folder, or otherwise from an embedded
 * resource of the entry assembly. The constructor replaces the map with one table's contents, and
 * AppendOrUpdate merges another table over it. Get then reads one property of a key, defaulting to
 * the text property.
 */
namespace GarviMex.Controls.Language;

using System.Reflection;
using System.Xml;

public class XMLLanguage : ILanguage
{
    public string XmlFileName { get; init; }
    /// <summary>
    /// Maps each Item's name to its properties. The text attribute is stored under the property
    /// name "text", followed by any other attributes whose name and value are non-empty.
    /// </summary>
    private Dictionary<string, List<(string propName, string propVal)>> _keyvalues = new Dictionary<string, List<(string propName, string propVal)>>();

    public XMLLanguage(string xmlName)
    {
        this.XmlFileName = xmlName;
        this.HandlXml(xmlName);
    }
    public void AppendOrUpdate(string xmlName) => this.HandlXml(xmlName, true);
    private void HandlXml(string xmlName, bool appendOrUpdate = !true)
    {
        try
        {
            // Only a fresh load clears the map, and it does so before the table is located, so a
            // table that cannot be found leaves the map empty.
            if (!appendOrUpdate)
            {
                this._keyvalues.Clear();
            }
            string xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", xmlName);
            var document = new XmlDocument();
            if (!File.Exists(xmlPath))
            {
                // The fallback picks the first embedded .xml resource whose second-to-last dot
                // segment equals the part of xmlName before its first dot. For example, "en.xml"
                // matches "App.Resources.en.xml".
                var manifestResourceNames = Assembly.GetEntryAssembly()!.GetManifestResourceNames()!.Where(x => x.Contains(".xml")).ToArray();
                var name = manifestResourceNames.FirstOrDefault(x =>
                {
                    var spl = x.Split(".");
                    var nn = xmlName.Split(".")[0];
                    return spl[^2] == nn;
                });
                if(string.IsNullOrEmpty(name)) return;
                using var ss = Assembly.GetEntryAssembly()!.GetManifestResourceStream(name);
                document.Load(ss);
            }
            else
            {
                document.Load(xmlPath);
            }
            var keyvalues = document.SelectNodes("/CustomStringTable/Tip/Item")?.Cast<XmlNode>().Select(r =>
            {
                var keyvalues = new List<(string propName, string propVal)>();
                try
                {
                    if (r == null || r.Attributes == null)
                        return (null, null);
                    var attrs = r.Attributes?.Cast<XmlAttribute>();
                    if (attrs == null || attrs.Count() == 0)
                        return (null,null);
                    // First throws when an Item has no attribute named exactly "name" or "text".
                    // The catch below turns that into a skipped item.
                    var name = attrs?.First(c => c?.Name == "name").Value;
                    var val = attrs?.First(c => c?.Name == "text").Value;
                    
                    if(!string.IsNullOrEmpty(name))
                        keyvalues.Add(("text", val)!);
                    var other_attrs = attrs?.Where(
                        c => !c.Name.Equals("name",StringComparison.OrdinalIgnoreCase)
                        && !c.Name.Equals("text",StringComparison.OrdinalIgnoreCase));
                    if(other_attrs != null)
                    foreach (var n_val in other_attrs)
                    {
                        if (string.IsNullOrEmpty(n_val.Name) || string.IsNullOrEmpty(n_val.Value))
                            continue;
                        keyvalues.Add((n_val.Name, n_val.Value)!);
                    }
                   
                    return (name, keyvalues);
                }
                catch (Exception)
                {
                    return (null, null);
                }
            });
            if(keyvalues == null)
                return;
            // The Select is lazy, so items are parsed during this loop. Items with an empty name
            // or no properties are dropped.
            foreach (var key in keyvalues.Where(c => !string.IsNullOrEmpty(c.Item1) && c.Item2 != null && c.Item2.Any()))
            {
                // On a fresh load, the first item with a given name is kept. When merging, a later
                // item replaces the earlier list.
                if (this._keyvalues.ContainsKey(key.Item1))
                {
                    if (appendOrUpdate)
                    {
                        this._keyvalues.Remove(key.Item1);
                    }
                    else
                    {
                        continue;
                    }
                }
                this._keyvalues.Add(key.Item1, key.Item2);
            }
        }
        catch
        {
        }
    }

    public System.Globalization.CultureInfo? CultureInfo => null;

    public string? Get(string key, string prop = "text")
    {
        if(string.IsNullOrEmpty(key))
            return null;
        if(prop == null)
            prop = "text";
        if (!this._keyvalues.ContainsKey(key))
            return null;
        var items = this._keyvalues[key];
        if(items == null)
            return null;
        // Matching ignores case, so "TEXT" finds the text value. A missing property yields the
        // default tuple, whose null propVal is returned.
        return items.FirstOrDefault(c => c.propName.Equals(prop,StringComparison.OrdinalIgnoreCase)).propVal;
    }
}
