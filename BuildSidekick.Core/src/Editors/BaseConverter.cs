using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using BuildSidekick.Configuration;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Editors
{
    /// <summary>
    /// Property-grid converter for the DOM elements: one BuildSidekickPropertyDescriptor per
    /// browsable property, without the properties hidden for the project's schema version, and,
    /// for a task, its output parameters under "Output Parameters".
    /// </summary>
    public class BaseConverter : TypeConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection descriptors = new PropertyDescriptorCollection(null);

            if (value == null)
            {
                return descriptors;
            }

            BaseElement element = value as BaseElement;
            bool imported = element != null && element.Imported;

            List<PropertyInfo> properties = GetBrowsableProperties(value);

            // Output parameter names of a task, matched against its CLR properties by name.
            Hashtable outputParameters = null;
            TaskElement task = value as TaskElement;
            if (task != null)
            {
                outputParameters = task.GetOutputParameters();
            }

            List<PropertyInfo> outputProperties = new List<PropertyInfo>();

            foreach (PropertyInfo info in properties)
            {
                // Indexers cannot be shown as a single grid row.
                if (info.GetIndexParameters().Length > 0)
                {
                    continue;
                }

                bool output = outputParameters != null && outputParameters.ContainsKey(info.Name);

                if (output)
                {
                    outputProperties.Add(info);

                    // A pure output (no setter) is shown only as an output; an input/output
                    // parameter keeps its editable input entry as well.
                    if (!info.CanWrite)
                    {
                        continue;
                    }
                }

                descriptors.Add(new BuildSidekickPropertyDescriptor(imported, GetPropertyValue(info, value), info));
            }

            foreach (PropertyInfo info in outputProperties)
            {
                descriptors.Add(new BuildSidekickPropertyDescriptor(imported, GetPropertyValue(info, value), info, true));
            }

            return descriptors;
        }

        /// <summary>
        /// The browsable properties of the value's type, without those marked
        /// [HideForFramework] for the schema version of the current project.
        /// </summary>
        protected List<PropertyInfo> GetBrowsableProperties(object value)
        {
            List<PropertyInfo> result = new List<PropertyInfo>();

            if (value == null)
            {
                return result;
            }

            bool schemaKnown = Project.BuildConfiguration != null;
            SchemaVersion schemaVersion = schemaKnown ? Project.BuildConfiguration.SchemaVersion : SchemaVersion.Framework20;

            foreach (PropertyInfo info in PropertyCache.GetBrowsableProperties(value.GetType()))
            {
                if (schemaKnown && IsHidden(info, schemaVersion))
                {
                    continue;
                }
                result.Add(info);
            }

            return result;
        }

        private static bool IsHidden(PropertyInfo info, SchemaVersion schemaVersion)
        {
            foreach (HideForFrameworkAttribute attribute in info.GetCustomAttributes(typeof(HideForFrameworkAttribute), true))
            {
                if (attribute.SchemaVersion == schemaVersion)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A property whose getter throws is shown empty rather than breaking the whole grid.
        /// </summary>
        private static object GetPropertyValue(PropertyInfo info, object value)
        {
            if (!info.CanRead)
            {
                return null;
            }
            try
            {
                return info.GetValue(value, null);
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }
    }
}
