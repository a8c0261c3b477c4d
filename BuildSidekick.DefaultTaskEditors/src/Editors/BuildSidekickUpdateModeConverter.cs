/*
 * Supplies the names of the UpdateMode enum as suggested values for a string property in a
 * property grid. Returning false from GetStandardValuesExclusive still lets other text through.
 */
using System;
using System.ComponentModel;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Tasks;

namespace BuildSidekick.DefaultTaskEditors.Editors
{
    public class BuildSidekickUpdateModeConverter : StringConverter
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
            return new StandardValuesCollection(Enum.GetNames(typeof(UpdateMode)));
        }
    }
}
