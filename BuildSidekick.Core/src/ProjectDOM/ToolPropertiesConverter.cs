/*
 * Supplies property-grid entries for ApplicationConfiguration, one
 * ToolPropertiesPropertyDescriptor per browsable property returned by PropertyCache. A property
 * with PropertyDependsOnAttribute is made read-only while the setting it depends on is off, or,
 * for the help-source dependency, while the source is not Local. The read-only flag is fixed when
 * GetProperties runs, so it changes only when the grid asks for the properties again.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
    public class ToolPropertiesConverter : TypeConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return false;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only conversion to ApplicationConfiguration is reported as supported; conversion
            // from any type is refused.
            if (destinationType == typeof(ApplicationConfiguration))
            {
                return true;
            }
            return false;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // configuration is read only when a property has a dependency attribute.
            ApplicationConfiguration configuration = value as ApplicationConfiguration;
            PropertyDescriptorCollection propertyCollection = new PropertyDescriptorCollection(null);

            PropertyInfo[] infos = PropertyCache.GetBrowsableProperties(typeof(ApplicationConfiguration));

            bool readOnly = false;

            foreach (PropertyInfo info in infos)
            {
                object[] attributesCollection = info.GetCustomAttributes(typeof(PropertyDependsOnAttribute), true);

                // Only the first PropertyDependsOnAttribute on a property is used.
                if (attributesCollection.Length > 0)
                {
                    PropertyDependsOnAttribute attribute = attributesCollection[0] as PropertyDependsOnAttribute;

                    switch (attribute.DependsOn)
                    {
                        case DependsOn.AutoDependenciesSearch:

                            readOnly = !configuration.AutoDependenciesSearch;
                            break;

                        case DependsOn.AutoCheckForUpdates:
                            readOnly = !configuration.AutoCheckForUpdates;
                            break;

                        case DependsOn.UseProxy:

                            readOnly = !configuration.UseProxy;
                            break;

                        case DependsOn.MsdnHelpSource:
                            // Help-source settings can be edited only when the source is Local.
                            readOnly = !(configuration.MsdnHelpSource == MsdnHelpSource.Local);
                            break;
                    }
                }
                else
                {
                    // A property without a dependency attribute is always editable.
                    readOnly = false; ;
                }

                propertyCollection.Add(new ToolPropertiesPropertyDescriptor(info, readOnly));
            }
            return propertyCollection;
        }
    }
}
