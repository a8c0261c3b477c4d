/*
 * Describes one task parameter for the grid, backed either by a reflected PropertyInfo of the task
 * class or by a TaskParameter. In reflected mode the attributes, display name, editability and
 * browsability come from the property's attributes and edits are written through reflection. In
 * TaskParameter mode the category, converter and editor come from the parameter's metadata and
 * edits go through the task's SetParameter. An output TaskParameter is read-only here and shows
 * the matching OutputElement as $(...) or @(...); its targets are edited through the
 * OutputParameterConverter sub-entries. An imported task gives no converter or editor and makes
 * every entry read-only.
 */
using System;
using System.ComponentModel;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.ProjectDOM
{
    public class ParameterDescriptor : PropertyDescriptor
    {
        private const string cStar = "*";
        private bool _imported;

        /// <summary>
        /// Reflected property name or parameter name; used for Validate and SetParameter and as the
        /// fallback display name.
        /// </summary>
        private string _name;
        /// <summary>
        /// Cached value returned by GetValue for non-output entries.
        /// </summary>
        private object _value;

        private System.Reflection.PropertyInfo _propertyInfo;
        private TaskParameter _taskParameter;

        private const string cPropertyFormat = "$({0})";
        private const string cItemFormat = "@({0})";

        /// <summary>
        /// Each constructor sets exactly one of _propertyInfo and _taskParameter and leaves the
        /// other null.
        /// </summary>
        public ParameterDescriptor(bool imported, object value, System.Reflection.PropertyInfo propertyInfo) : base(propertyInfo.Name, null)
        {
            _imported = imported;
            _propertyInfo = propertyInfo;
            _name = _propertyInfo.Name;

            _taskParameter = null;

            _value = value;
        }

        public ParameterDescriptor(bool imported, TaskParameter taskParameter) : base(taskParameter.ParameterName, null)
        {
            _imported = imported;
            _name = taskParameter.ParameterName;

            _propertyInfo = null;

            _taskParameter = taskParameter;
            _value = _taskParameter.ParameterValue;
        }

        public override TypeConverter Converter
        {
            get
            {
                if (_imported)
                {
                    return null;
                }
                if (_taskParameter != null)
                {
                    // The boolean check comes first, so a bool parameter gets the boolean
                    // converter even when it lists possible values.
                    if (_taskParameter.ParameterValueType.Equals(typeof(bool)))
                    {
                        return new BuildSidekick.Editors.BuildSidekickBooleanConverter();
                    }
                    else if (_taskParameter.PossibleValues.Count > 0)
                    {
                        // Otherwise a parameter with possible values gets a converter built from
                        // that list.
                        return new BuildSidekick.Editors.ValuesCollectionConverter(_taskParameter.PossibleValues);
                    }
                }
                return base.Converter;
            }
        }

        public override AttributeCollection Attributes
        {
            get
            {
                Attribute[] convertedAttributes;
                if (_propertyInfo != null)
                {
                    // Reflected mode passes through the property's own non-inherited attributes
                    // unchanged.
                    object[] attributes = _propertyInfo.GetCustomAttributes(false);
                    convertedAttributes = Array.ConvertAll<object, Attribute>(attributes, ConvertToAttribute);
                }
                else
                {
                    CategoryAttribute category = new CategoryAttribute(_taskParameter.Output ? "Output Parameters" : "Input Parameters");
                    // Output entries also get OutputParameterConverter, whose name lookup sees
                    // this ParameterDescriptor and uses Name rather than the starred display name.
                    convertedAttributes = _taskParameter.Output ? new Attribute[] { category, new TypeConverterAttribute(typeof(OutputParameterConverter)) } : new Attribute[] { category };
                }
                return new AttributeCollection(convertedAttributes);

            }
        }

        private Attribute ConvertToAttribute(object attribute)
        {
            return attribute as Attribute;
        }

        public override string DisplayName
        {
            get
            {
                string retval = string.Empty;

                if (_propertyInfo == null && _taskParameter == null)
                {
                    return _name;
                }

                if (_propertyInfo != null)
                {
                    DisplayNameAttribute[] displayNameAttributes = (DisplayNameAttribute[])_propertyInfo.GetCustomAttributes(typeof(DisplayNameAttribute), true);
                    // The DisplayNameAttribute is used if present, else the property name.
                    retval = displayNameAttributes.Length > 0 ? displayNameAttributes[0].DisplayName : _name;

                    Microsoft.Build.Framework.RequiredAttribute[] requiredAttributes = (Microsoft.Build.Framework.RequiredAttribute[])_propertyInfo.GetCustomAttributes(typeof(Microsoft.Build.Framework.RequiredAttribute), true);
                    if (requiredAttributes.Length > 0)
                    {
                        // The star is added here even when a DisplayNameAttribute was found, so a
                        // required property labeled "Files" shows "*Files".
                        retval = cStar + retval;
                    }
                }
                else
                {
                    //_taskParameter is not null

                    retval = string.IsNullOrEmpty(_taskParameter.DisplayName) ? _name : _taskParameter.DisplayName;

                    // Required may have been set from the TaskAction map by ParameterConverter.
                    if (_taskParameter.Required)
                    {
                        retval = cStar + retval;
                    }
                }
                
                return retval;
            }
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override object GetEditor(Type editorBaseType)
        {
            if (_imported)
            {
                return null;
            }

            if (_propertyInfo != null)
            {
                return base.GetEditor(editorBaseType);
            }
            if (_taskParameter != null)
            {
                // Order matters: DateTime gets the date editor, any parameter with possible values
                // gets no editor, and only then does a plain string get the multiline editor.
                if (_taskParameter.ParameterValueType.Equals(typeof(DateTime)))
                {
                    return new BuildSidekick.Editors.BuilSidekickDateTimeEditor();
                }
                if (_taskParameter.PossibleValues.Count > 0)
                {
                    return null;
                }
                else if (_taskParameter.ParameterValueType.Equals(typeof(string)))
                {
                    return new System.ComponentModel.Design.MultilineStringEditor();
                }
            }
            return null;
        }

        public override Type ComponentType
        {
            get { return typeof(ParametrizedTaskElement); }
        }

        public override bool IsReadOnly
        {
            get
            {
                if (_imported)
                {
                    return true;
                }
                if (_propertyInfo == null && _taskParameter == null)
                {
                    return false;
                }
                // Output parameters are read-only here; their targets are edited through the
                // expandable sub-entries instead.
                if (_taskParameter != null && _taskParameter.Output)
                {
                    return true;
                }
                if (_propertyInfo != null)
                {
                    ReadOnlyAttribute[] readOnlyAttributes = (ReadOnlyAttribute[])_propertyInfo.GetCustomAttributes(typeof(ReadOnlyAttribute), true);
                    if (readOnlyAttributes.Length > 0)
                    {
                        return readOnlyAttributes[0].IsReadOnly;
                    }
                    // A reflected property without a ReadOnlyAttribute is read-only when it has no
                    // setter.
                    return !_propertyInfo.CanWrite;
                }

                return _taskParameter.ReadOnly;
            }
        }

        public override object GetValue(object component)
        {
            ParametrizedTaskElement task = component as ParametrizedTaskElement;

            if (task == null)
            {
                return null;
            }

            // Reflected entries and non-output parameters return the cached value.
            if ((_taskParameter == null) || (!_taskParameter.Output))
            {
                //Normal get
                return _value;
            }
            else
            {
                //Output value get
                OutputElement output = null;

                // Children are scanned for an OutputElement whose TaskParameter equals this
                // parameter's name; a property target is preferred over an item target, and a
                // match with both empty keeps scanning.
                foreach (BaseElement child in task.Children)
                {
                    output = child as OutputElement;

                    if ((output != null) && (output.TaskParameter.Equals(_taskParameter.ParameterName)))
                    {
                        if (!string.IsNullOrEmpty(output.PropertyName))
                        {
                            return string.Format(cPropertyFormat, output.PropertyName);
                        }

                        if (!string.IsNullOrEmpty(output.ItemName))
                        {
                            return string.Format(cItemFormat, output.ItemName);
                        }
                    }
                }
            }

            // No matching output with a target gives an empty string.
            return string.Empty;
        }

        public override Type PropertyType
        {
            get
            {
                if (_propertyInfo != null)
                {
                    return _propertyInfo.PropertyType;
                }
                else
                {
                    // TaskParameter entries always show as strings.
                    return typeof(string);
                }
            }
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            ParametrizedTaskElement task = component as ParametrizedTaskElement;

            if (task == null)
            {
                return;
            }
            // The write below goes ahead whatever Validate returns.
            task.Validate(_name, value.ToString());
            if (_propertyInfo == null)
            {
                // TaskParameter mode caches first and then sets the value on the task by name.
                _value = value;
                task.SetParameter(_name, _value);
            }
            else
            {
                // Reflected mode writes first, so a setter that throws leaves the cache unchanged.
                _propertyInfo.SetValue(task, value, null);
                _value = value;
            }
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        public override bool IsBrowsable
        {
            get
            {
                if (_propertyInfo != null)
                {
                    // An explicit BrowsableAttribute on a reflected property overrides the base
                    // answer; TaskParameter entries use the base answer.
                    BrowsableAttribute[] browsableAttributes = (BrowsableAttribute[])_propertyInfo.GetCustomAttributes(typeof(BrowsableAttribute), true);
                    if (browsableAttributes.Length > 0)
                    {
                        return browsableAttributes[0].Browsable;
                    }
                }
                return base.IsBrowsable; 
            }
        }
    }
}
