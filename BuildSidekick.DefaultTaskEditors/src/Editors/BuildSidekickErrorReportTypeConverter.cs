using System;
using System.ComponentModel;

namespace BuildSidekick.DefaultTaskEditors.Editors
{
    /// <summary>
    /// Offers the ErrorReportType names (the error report modes) as suggestions in a drop-down. The list is not
    /// exclusive, so free text such as a property reference is still accepted.
    /// </summary>
    public class BuildSidekickErrorReportTypeConverter : StringConverter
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
            return new StandardValuesCollection(Enum.GetNames(typeof(ErrorReportType)));
        }
    }
}
