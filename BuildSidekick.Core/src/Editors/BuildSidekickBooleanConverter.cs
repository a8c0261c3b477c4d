using System.ComponentModel;

namespace BuildSidekick.Editors
{
    /// <summary>
    /// Offers True and False for boolean attributes, which stay strings; the list is not
    /// exclusive, so a reference such as $(Prop) can still be typed.
    /// </summary>
    public class BuildSidekickBooleanConverter : StringConverter
    {
        public static string cTrue = bool.TrueString;
        public static string cFalse = bool.FalseString;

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
            return new StandardValuesCollection(new string[] { cTrue, cFalse });
        }
    }
}
