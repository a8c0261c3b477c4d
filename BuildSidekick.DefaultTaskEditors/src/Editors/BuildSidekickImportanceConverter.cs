/*
 * Lets a property grid offer the names of the MessageImportance enum from MSBuild as a drop-down
 * for a string value. Because the list is not exclusive, typed text outside those names is still
 * accepted.
 */
using System;
using Microsoft.Build.Framework;
using System.ComponentModel;

namespace BuildSidekick.DefaultTaskEditors.Editors
{
    public class BuildSidekickImportanceConverter : StringConverter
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
            return new StandardValuesCollection(
                Enum.GetNames(typeof(MessageImportance))
                );
        }
    }
}
