/*
 * Wraps one ApplicationConfiguration property for the grid, reading and writing it on the live
 * configuration through reflection, with its read-only flag fixed at construction by
 * ToolPropertiesConverter.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
    public class ToolPropertiesPropertyDescriptor : PropertyDescriptor
    {
        private PropertyInfo _propertyInfo;

        private bool _readOnly;

        public ToolPropertiesPropertyDescriptor(PropertyInfo propertyInfo, bool readOnly) : base(propertyInfo.Name, null)
        {
            _propertyInfo = propertyInfo;
            _readOnly = readOnly;
        }

        public override AttributeCollection Attributes
        {
            get
            {
                // Inherited attributes are included here, and each entry is cast with as.
                Attribute[] collection = Array.ConvertAll<object, Attribute>(_propertyInfo.GetCustomAttributes(true), o => o as Attribute);
                return new AttributeCollection(collection);
            }
        }

        public override object GetValue(object component)
        {
            // A component that is not an ApplicationConfiguration yields null, and SetValue
            // ignores it.
            if (!(component is ApplicationConfiguration))
            {
                return null;
            }

            return _propertyInfo.GetValue(component, null);
        }

        public override void SetValue(object component, object value)
        {
            if (!(component is ApplicationConfiguration))
            {
                return;
            }

            _propertyInfo.SetValue(component, value, null);
        }

        public override Type PropertyType
        {
            get { return _propertyInfo.PropertyType; }
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(ApplicationConfiguration);
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                // This flag was computed from the configuration's state when the descriptor was
                // built, so later changes need new descriptors.
                return _readOnly;
            }
        }

        public override bool CanResetValue(object component)
        {
            // Reset is reported as possible, but ResetValue below leaves the value unchanged.
            return true;
        }

        public override void ResetValue(object component)
        {
            
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }
}
