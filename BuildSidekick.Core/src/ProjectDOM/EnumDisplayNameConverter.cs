/*
 * Converts enum values to and from the display names given by Tools.EnumDisplayNameAttribute on
 * enum fields, using the field name itself when a field has no such attribute. ConvertTo maps an
 * enum value, or a string holding a field name, to its display name, and ConvertFrom maps a
 * display name or field name back to the enum value through the static helpers. The helpers are
 * public static so other code can do the same lookup without a converter instance.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace BuildSidekick.ProjectDOM
{
    public class EnumDisplayNameConverter : EnumConverter
    {
        /// <summary>
        /// Enum type given to the constructor, used by the string-based conversions.
        /// </summary>
        protected Type _enumType;
        public static string GetEnumDisplayName(Enum value)
        {
            // The field is found through the value's ToString, so the value must name a single
            // declared member.
            FieldInfo fieldInfo = value.GetType().GetField(value.ToString());      
            Tools.EnumDisplayNameAttribute[] customAttribute = (Tools.EnumDisplayNameAttribute[])fieldInfo.GetCustomAttributes(typeof(Tools.EnumDisplayNameAttribute), false);
            if (customAttribute.Length > 0)
            {
                return customAttribute[0].DisplayName;
            }
            return value.ToString();
        }

        /// <summary>
        /// Same lookup as above when only the field name is at hand, e.g. a string read from a
        /// project file.
        /// </summary>
        public static string GetEnumDisplayName(Type enumType,string name)
        {
            FieldInfo fieldInfo = enumType.GetField(name);      
            Tools.EnumDisplayNameAttribute[] customAttribute = (Tools.EnumDisplayNameAttribute[])fieldInfo.GetCustomAttributes(typeof(Tools.EnumDisplayNameAttribute), false);
            if (customAttribute.Length > 0)
            {
                return customAttribute[0].DisplayName;
            }
            return name;
        }

        public static object GetEnumValue(Type enumType, string displayName)
        {
            FieldInfo[] infos = enumType.GetFields();
            // Each field is tested against the display name from its attribute first and then
            // against its own name, and the first field matching either way wins.
            foreach (FieldInfo info in infos)
            {
                Tools.EnumDisplayNameAttribute[] customAttributes = (Tools.EnumDisplayNameAttribute[])info.GetCustomAttributes(typeof(Tools.EnumDisplayNameAttribute), false);
                if (customAttributes.Length > 0 && customAttributes[0].DisplayName == displayName)
                {
                    // For a static enum field the argument passed to GetValue is ignored, so this
                    // returns the member's value.
                    return info.GetValue(info.Name);
                }
                else if (info.Name == displayName)
                {
                    return info.GetValue(info.Name);
                }
            }
            // Input matching no field comes back unchanged as a string, not as an enum value.
            return displayName;

        }
        public EnumDisplayNameConverter(Type type)
            : base(type)
        {
            _enumType = type;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if ((value is Enum) && (destinationType == typeof(string)))
            {
                return GetEnumDisplayName((Enum)value);
            }
            // A string is taken to be a field name and mapped to that field's display name.
            if ((value is string) && destinationType == typeof(string))
            {
                return GetEnumDisplayName(_enumType, (string)value);
            }

            return base.ConvertTo(context, culture, value, destinationType);
            
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                return GetEnumValue(_enumType, (string)value);
            }

            if (value is Enum)
            {
                // Given an enum, ConvertFrom returns its display name string rather than the enum.
                return GetEnumDisplayName((Enum)value);
            }

            return  base.ConvertFrom(context, culture, value);
        }
    }
}
