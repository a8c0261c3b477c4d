/*
 * Gives a property grid the UpdateUnit enum names as a drop-down for a string property. Because
 * the values are not exclusive, the user may also type text that matches none of them.
 */
using System;
using System.ComponentModel;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Tasks;

namespace BuildSidekick.DefaultTaskEditors.Editors
{
    public class BuildSidekickUpdateUnitConverter : StringConverter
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
            return new StandardValuesCollection(Enum.GetNames(typeof(UpdateUnit)));
        }
    }
}
