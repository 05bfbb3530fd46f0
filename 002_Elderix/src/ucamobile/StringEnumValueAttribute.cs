/*
 * Declares two attributes: one attaches a fixed string and the other a fixed string array to
 * whatever they mark, each exposed through a property.
 */
using System;

namespace ucamobile
{
    internal class StringEnumValueAttribute : Attribute
    {
        public string AsString
        {
            get;
            // Only the constructor or a subclass can change the stored value.
            protected set;
        }

        public StringEnumValueAttribute(string val)
        {
            AsString = val;
        }
    }

   internal class ParamValuesAttribute : Attribute
    {
        public string[] ParamValues
        {
            get;
            protected set;
        }

        public ParamValuesAttribute(string[] values)
        {
            ParamValues = values;
        }
    } 
}
