using System.ComponentModel;

namespace BuildSidekick.Editors
{
    /// <summary>
    /// Offers the known VisualStudioVersion values; the list is not exclusive, so any typed text is
    /// still accepted.
    /// </summary>
    public class VisualStudioVersionConverter : StringConverter
    {
        public static string cVersion100 = "10.0";
        public static string cVersion110 = "11.0";
        public static string cVersion120 = "12.0";

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new string[] { cVersion100, cVersion110, cVersion120 });
        }
    }
}
