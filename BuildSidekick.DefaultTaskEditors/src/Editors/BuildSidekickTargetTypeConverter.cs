/*
 * Offers the member names of the TargetType enum as drop-down suggestions for a string property.
 * GetStandardValuesExclusive returns false, so a typed value outside the list is still kept as the
 * string.
 */
using System;
using System.ComponentModel;
using Microsoft.Build.BuildEngine;
using BuildSidekick.DefaultTaskEditors.Tasks20;

namespace BuildSidekick.DefaultTaskEditors.Editors
{
    public class BuildSidekickTargetTypeConverter : StringConverter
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
            return new StandardValuesCollection(Enum.GetNames(typeof(TargetType)));
        }
    }
}
