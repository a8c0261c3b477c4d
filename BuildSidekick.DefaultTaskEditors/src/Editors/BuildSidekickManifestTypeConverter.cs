using System;
using System.ComponentModel;

namespace BuildSidekick.DefaultTaskEditors.Editors
{
    /// <summary>
    /// Offers the Manifest names (the manifest types) as suggestions in a drop-down. The list is not
    /// exclusive, so free text such as a property reference is still accepted.
    /// </summary>
    public class BuildSidekickManifestTypeConverter : StringConverter
    {
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Enum.GetNames(typeof(Manifest)));
        }
    }
}
