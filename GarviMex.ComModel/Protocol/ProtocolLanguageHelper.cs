using System.ComponentModel;
using System.Reflection;

namespace GarviMex.ComModel
{
    /// <summary>
    /// Text of the protocol enum members: the [Description] of a member is its language key or its
    /// display text; a member without one is named by itself.
    /// </summary>
    public static class ProtocolLanguageHelper
    {
        /// <summary>The member's [Description] (a language key), or else its name.</summary>
        public static string GetEnumDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }

        /// <summary>The member's description text (its [Description], or else its name).</summary>
        public static string GetDescription(this Enum value) => GetEnumDescription(value);

        /// <summary>The text a member is displayed with (its [Description], or else its name).</summary>
        public static string GetDisplay(this Enum value) => GetEnumDescription(value);
    }
}
