using System.Collections;
using System.ComponentModel;

namespace BuildSidekick.Editors
{
    /// <summary>
    /// Offers a given list of values (for example a task parameter's possible values); the list is
    /// not exclusive, so a property reference can still be typed.
    /// </summary>
    public class ValuesCollectionConverter : StringConverter
    {
        private ICollection _values;

        public ValuesCollectionConverter(ICollection values)
        {
            _values = values ?? new object[0];
        }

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
            return new StandardValuesCollection(_values);
        }
    }
}
