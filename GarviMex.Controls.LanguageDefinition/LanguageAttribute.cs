/*
 * Defines a marker attribute with no data, usable only on enums, properties and fields.
 */
using System;

namespace GarviMex.Controls.LanguageDefinition
{
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Property | AttributeTargets.Field)]
    public class LanguageAttribute:Attribute
    {
        public LanguageAttribute()
        {
            
        }
    }
}
