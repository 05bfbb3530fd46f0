/*
 * Reads attributes on individual enum members through reflection, yielding a string form or a list
 * of parameter values, or null when the member lacks the attribute.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace ucamobile
{
    internal static class Extensions
    {
        public static string GetEnumAsString(this Enum anEnum)
        {
            // Looks up the member's field by name, taking only attributes declared on it directly.
            StringEnumValueAttribute[] stringEnumAttributes = anEnum.GetType().GetField(anEnum.ToString()).GetCustomAttributes(typeof(StringEnumValueAttribute), false) as StringEnumValueAttribute[];

            if (stringEnumAttributes == null || stringEnumAttributes.Count() <= 0)
            {
                return null;
            }

            // With several attributes, the first wins.
            return stringEnumAttributes.First().AsString;
        }

        public static List<string> GetEnumValues(this Enum anEnum)
        {
            ParamValuesAttribute[] paramValuesAttributes = anEnum.GetType().GetField(anEnum.ToString()).GetCustomAttributes(typeof(ParamValuesAttribute), false) as ParamValuesAttribute[];

            if (paramValuesAttributes == null || paramValuesAttributes.Count() <= 0)
            {
                return null;
            }

            string[] values = paramValuesAttributes.First().ParamValues;

            // A null ParamValues is reported like a missing attribute.
            if (values == null)
            {
                return null;
            }

            return values.ToList<string>();
        }
    }
}
