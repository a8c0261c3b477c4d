/*
 * Edits a string in a drop-down multiline text box inside a property grid, returning the box's
 * text when the drop-down closes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace BuildSidekick.Editors
{
    public class MultilineEditor : UITypeEditor
    {
        private const int cTextBoxHeight = 200;
        private const string cEOL = "\n";
        private const string cCarrierReturn = "\r";
        private const string cCarrierReturnEOL = "\r\n";

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService windowsFormsEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (windowsFormsEditorService == null)
            {
                // Without the editor service no drop-down can be shown, so the value is returned
                // unchanged.
                return value;
            }
            TextBox textBox = new TextBox();
            textBox.BorderStyle = BorderStyle.FixedSingle;
            textBox.Height = cTextBoxHeight;
            textBox.Multiline = true;

            if (value != null)
            {
                // Removing "\r" first and then turning each "\n" into "\r\n" shows both "a\nb" and
                // "a\r\nb" as two lines. The edited text is returned with "\r\n" endings.
                textBox.Text = ((string)value).Replace(cCarrierReturn, String.Empty).Replace(cEOL, cCarrierReturnEOL);
            }

            windowsFormsEditorService.DropDownControl(textBox);
            return textBox.Text;
        }
    }
}
