/*
 * Exposes one reflected property of a BaseElement to a property grid, keeping a cached copy of its
 * value and writing edits back to the element through reflection. The display name, editability,
 * browsability and editor are read from the property's attributes, and an imported descriptor is
 * read-only and offers no converter or editor. With the output-converter flag set, the entry moves
 * to the "Output Parameters" category and is handled by OutputParameterConverter, which builds its
 * PropertyName and ItemName sub-entries. An edit is first passed to the element's Validate, and
 * renaming through a property called "Name" can also run a dependency refactor before the change
 * is kept.
 */
using System;
using BuildSidekick.Core.Forms;
using Microsoft.Build.Framework;
using BuildSidekick.Configuration;
using System.ComponentModel;
using BuildSidekick.Editors;
using System.ComponentModel.Design;
using System.Reflection;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BuildSidekick.ProjectDOM
{
    public class BuildSidekickPropertyDescriptor : PropertyDescriptor
    {
        private const string cName = "Name";

        private bool _imported;
        /// <summary>
        /// Cached value returned by GetValue for any BaseElement component, whichever instance it
        /// is; only a SetValue that gets past validation and the optional refactor replaces it.
        /// </summary>
        private object _value;
        private PropertyInfo _propertyInfo;
        /// <summary>
        /// When true, Attributes swaps the property's own category for "Output Parameters" and adds
        /// the output converter.
        /// </summary>
        private bool _addOutputConverter;

        public BuildSidekickPropertyDescriptor(bool imported, object value, PropertyInfo propertyInfo, bool addOutputConverter) : this(imported, value, propertyInfo)
        {
            _addOutputConverter = addOutputConverter;
        }

        /// <summary>
        /// propertyInfo must be non-null because its Name becomes the descriptor name.
        /// </summary>
        public BuildSidekickPropertyDescriptor(bool imported, object value, PropertyInfo propertyInfo) : base(propertyInfo.Name, null)
        {
            _imported = imported;
            _propertyInfo = propertyInfo;
            _value = value;
            _addOutputConverter = false;
        }

        public override AttributeCollection Attributes
        {
            get
            {
                // Only attributes declared directly on the property are taken here (inherit is
                // false), while DisplayName, IsReadOnly and IsBrowsable search inherited ones too.
                object[] attributes = _propertyInfo.GetCustomAttributes(false);
                Attribute[] convertedAttributes = Array.ConvertAll<object, Attribute>(attributes, ConvertToAttribute);
                if (_addOutputConverter)
                {
                    System.Collections.Generic.List<Attribute> attributesList = new System.Collections.Generic.List<Attribute>();

                    foreach (Attribute currentAttribute in convertedAttributes)
                    {
                        // Any existing CategoryAttribute is dropped so the entry carries exactly
                        // one category, the output one added below.
                        if (!(currentAttribute is CategoryAttribute))
                        {
                            attributesList.Add(currentAttribute);
                        }
                    }

                    attributesList.Add(new CategoryAttribute("Output Parameters"));
                    // This TypeConverterAttribute makes the grid use OutputParameterConverter,
                    // which turns the entry into an expandable node.
                    attributesList.Add(new TypeConverterAttribute(typeof(OutputParameterConverter)));
                    convertedAttributes = attributesList.ToArray();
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
                if (_propertyInfo != null)
                {
                    // A DisplayNameAttribute wins outright, so a required property with a display
                    // name gets no star.
                    DisplayNameAttribute[] displayNameAttributes = (DisplayNameAttribute[])_propertyInfo.GetCustomAttributes(typeof(DisplayNameAttribute), true);
                    if (displayNameAttributes.Length > 0)
                    {
                        return displayNameAttributes[0].DisplayName;
                    }
                }
                // Without a display name, a property marked with the MSBuild RequiredAttribute
                // gets a "*" prefix, so a required property Files shows as "*Files".
                if (_propertyInfo.GetCustomAttributes(typeof(RequiredAttribute), true).Length > 0)
                {
                    return "*" + _propertyInfo.Name;
                }
                return _propertyInfo.Name;
            }
        }

        public override string Description
        {
            get
            {
                return base.Description;
            }
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override TypeConverter Converter
        {
            get
            {
                // Returning no converter for imported elements leaves their value without
                // conversion in the grid.
                if (_imported)
                {
                    return null;
                }

                return base.Converter;
            }
        }

        public override Type ComponentType
        {
            get
            {
                // Matches the BaseElement checks in GetValue and SetValue.
                return typeof(BaseElement);
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                // Precedence: imported first, then an explicit ReadOnlyAttribute, and only then
                // whether the property has a setter.
                if (_imported)
                {
                    return true;
                }
                if (_propertyInfo == null)
                {
                    return false;
                }
                ReadOnlyAttribute[] readOnlyAttributes = (ReadOnlyAttribute[])_propertyInfo.GetCustomAttributes(typeof(ReadOnlyAttribute), true);
                if (readOnlyAttributes.Length > 0)
                {
                    return readOnlyAttributes[0].IsReadOnly;
                }
                return !_propertyInfo.CanWrite;
            }
        }

        public override object GetValue(object component)
        {
            // Returns the cached value rather than reading through reflection, so a change made to
            // the element by other code shows only once a new descriptor is built.
            if (component is BaseElement)
            {
                return _value;
            }
            return null;
        }

        public override Type PropertyType
        {
            get
            {
                return _propertyInfo.PropertyType;
            }
        }

        public override void ResetValue(object component)
        {

        }

        public override void SetValue(object component, object value)
        {
            BaseElement componentToChange = component as BaseElement;

            if (componentToChange == null)
            {
                return;
            }

            // Validate receives the property name and the value's string form; a false result
            // leaves both the cache and the element unchanged.
            if (!componentToChange.Validate(_propertyInfo.Name, value.ToString()))
            {
                return;
            }

            // Only a property named "Name", and only when automatic dependency search is on in the
            // application configuration, triggers the refactoring pass over references.
            if (_propertyInfo.Name.Equals(cName) && BuildSidekickConfiguration.Instance.ApplicationConfiguration.AutoDependenciesSearch)
            {
                FormSearchingProgress searchingProgressForm = new FormSearchingProgress();
                searchingProgressForm.Initialize(new BaseElement[] { componentToChange });

                // If Refactor returns false the rename is abandoned and nothing is written.
                if (!searchingProgressForm.Refactor(value.ToString()))
                {
                    return;
                }
            }

            // The cache is updated before the reflective write, so both hold the new value after
            // this method.
            _value = value;
            _propertyInfo.SetValue(componentToChange, _value, null);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        public override object GetEditor(Type editorBaseType)
        {
            if (_imported)
            {
                return null;
            }
            // String properties get a multiline text editor unless they declare their own
            // EditorAttribute or TypeConverterAttribute, in which case the normal editor lookup is
            // used.
            if (_propertyInfo != null && _propertyInfo.PropertyType.Equals(typeof(string)))
            {
                foreach (object customAttr in _propertyInfo.GetCustomAttributes(true))
                {
                    if (customAttr is EditorAttribute || customAttr is TypeConverterAttribute)
                    {
                        return base.GetEditor(editorBaseType);
                    }
                }
                return new MultilineStringEditor();

            }
            return base.GetEditor(editorBaseType);
        }

        public override bool IsBrowsable
        {
            get 
            {
                // An explicit BrowsableAttribute on the property overrides the base class answer.
                BrowsableAttribute[] browsableAttributes = (BrowsableAttribute[])_propertyInfo.GetCustomAttributes(typeof(BrowsableAttribute), true);
                if (browsableAttributes.Length > 0)
                {
                    return browsableAttributes[0].Browsable;
                }
                return base.IsBrowsable; 
            }
        }
    }
}
