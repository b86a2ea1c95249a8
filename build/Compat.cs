// APIs that .NET Framework 4.8 lacks and the project's files call as on .NET 6+.
// Linked into every desktop project; C# 14 static extension members fill them without touching the callers.
using System.Collections.Concurrent;

namespace System
{
    internal static class NetFxCompat
    {
        extension(Math)
        {
            public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
            public static long Clamp(long value, long min, long max) => value < min ? min : value > max ? max : value;
            public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
            public static double Clamp(double value, double min, double max) => value < min ? min : value > max ? max : value;
            public static decimal Clamp(decimal value, decimal min, decimal max) => value < min ? min : value > max ? max : value;
        }
        extension(double)
        {
            public static bool IsFinite(double d) => !double.IsNaN(d) && !double.IsInfinity(d);
        }
        extension(float)
        {
            public static bool IsFinite(float f) => !float.IsNaN(f) && !float.IsInfinity(f);
        }
        extension(Enum)
        {
            public static TEnum[] GetValues<TEnum>() where TEnum : struct, Enum => (TEnum[])Enum.GetValues(typeof(TEnum));
            public static string[] GetNames<TEnum>() where TEnum : struct, Enum => Enum.GetNames(typeof(TEnum));
        }
        extension(Convert)
        {
            public static string ToHexString(byte[] inArray) => BitConverter.ToString(inArray).Replace("-", "");
        }
        extension(Runtime.InteropServices.Marshal)
        {
            public static string PtrToStringUTF8(IntPtr ptr)
            {
                if (ptr == IntPtr.Zero) return null;
                var len = 0;
                while (Runtime.InteropServices.Marshal.ReadByte(ptr, len) != 0) len++;
                var bytes = new byte[len];
                Runtime.InteropServices.Marshal.Copy(ptr, bytes, 0, len);
                return Text.Encoding.UTF8.GetString(bytes);
            }
        }
        extension(string)
        {
            public static string Join(char separator, IEnumerable<string> values) => string.Join(separator.ToString(), values);
        }
        extension(string s)
        {
            public string[] Split(string separator, StringSplitOptions options = StringSplitOptions.None) => s.Split(new[] { separator }, options);
            public bool StartsWith(char c) => s.Length > 0 && s[0] == c;
            public bool EndsWith(char c) => s.Length > 0 && s[s.Length - 1] == c;
            public bool Contains(char c) => s.IndexOf(c) >= 0;
        }
        extension<TKey, TValue>(Dictionary<TKey, TValue> dict)
        {
            public bool TryAdd(TKey key, TValue value)
            {
                if (dict.ContainsKey(key)) return false;
                dict.Add(key, value);
                return true;
            }
            public bool Remove(TKey key, out TValue value) => dict.TryGetValue(key, out value) && dict.Remove(key);
        }
        extension<TKey, TValue>(ConcurrentDictionary<TKey, TValue> dict)
        {
            public bool Remove(TKey key, out TValue value) => dict.TryRemove(key, out value);
            // Removes the entry only while the key still holds that value.
            public bool TryRemove(KeyValuePair<TKey, TValue> item) => ((ICollection<KeyValuePair<TKey, TValue>>)dict).Remove(item);
        }
        extension<T>(ConcurrentQueue<T> queue)
        {
            public void Clear() { while (queue.TryDequeue(out _)) { } }
        }
    }
}
#if WINFORMS
namespace System.Windows.Forms
{
    internal enum HighDpiMode { DpiUnaware, SystemAware, PerMonitor, PerMonitorV2, DpiUnawareGdiScaled }
    internal static class ApplicationCompat
    {
        extension(Application)
        {
            // Mono scales nothing by DPI: the mode is accepted and has no effect.
            public static bool SetHighDpiMode(HighDpiMode mode) => true;
        }
    }
}
#endif
