using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace BuildSidekick.Editors
{
    /// <summary>
    /// Drop-down date and time picker for DateTime task parameters. A string value stays a string
    /// (written in an invariant format that MSBuild parses); text that is not a date, such as a
    /// $(Prop) reference, starts the picker at the current time.
    /// </summary>
    public class BuilSidekickDateTimeEditor : UITypeEditor
    {
        private const string cDateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService windowsFormsEditorService = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (windowsFormsEditorService == null)
            {
                return value;
            }

            DateTime initial = DateTime.Now;
            if (value is DateTime)
            {
                initial = (DateTime)value;
            }
            else if (value != null)
            {
                DateTime parsed;
                if (DateTime.TryParse(value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed) ||
                    DateTime.TryParse(value.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed))
                {
                    initial = parsed;
                }
            }

            DateTimePicker dateTimePicker = new DateTimePicker();
            dateTimePicker.Format = DateTimePickerFormat.Custom;
            dateTimePicker.CustomFormat = cDateTimeFormat;
            // The up-down style avoids a calendar pop-up inside the grid's own drop-down.
            dateTimePicker.ShowUpDown = true;
            if (initial < dateTimePicker.MinDate)
            {
                initial = dateTimePicker.MinDate;
            }
            if (initial > dateTimePicker.MaxDate)
            {
                initial = dateTimePicker.MaxDate;
            }
            dateTimePicker.Value = initial;
            DateTime before = dateTimePicker.Value;

            windowsFormsEditorService.DropDownControl(dateTimePicker);

            if (dateTimePicker.Value == before)
            {
                return value;
            }
            if (value is DateTime)
            {
                return dateTimePicker.Value;
            }
            return dateTimePicker.Value.ToString(cDateTimeFormat, CultureInfo.InvariantCulture);
        }
    }
}
