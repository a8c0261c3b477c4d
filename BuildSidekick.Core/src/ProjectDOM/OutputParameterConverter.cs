/*
 * Presents a task's output parameter as an expandable grid node with two string sub-entries,
 * PropertyName and ItemName, which edit the task's OutputElement child for that parameter.
 * ConvertTo gives the collapsed text as $(name) for a property target or @(name) for an item
 * target. Each sub-entry descriptor looks up the OutputElement when built, creates it on the first
 * non-empty edit, and removes it when both fields end up empty. Setting one field clears the
 * other, so an output targets either a property or an item, never both.
 */
using System;
using System.ComponentModel;
using BuildSidekick.Editors;
using System.Globalization;
using System.Text.RegularExpressions;

namespace BuildSidekick.ProjectDOM
{
    public class OutputParameterConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Format of the collapsed text when the output writes to a property, e.g. "$(Version)".
        /// </summary>
        private const string cPropertyFormat = "$({0})";
        private const string cItemFormat = "@({0})";

        /// <summary>
        /// Sub-entry names; OutputParameterPropertyDescriptor compares its own Name against these
        /// to choose the field it edits.
        /// </summary>
        public const string cPropertyName = "PropertyName";
        public const string cItemName = "ItemName";

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// A task parameter's Name, or else the parent descriptor's DisplayName, is used as the
        /// output's parameter name: a typed editor's [DisplayName] names the parameter, while a
        /// task parameter's display name may be a label. A required output shown as "*X" is
        /// written and looked up as "X".
        /// </summary>
        private static string GetParameterName(ITypeDescriptorContext context)
        {
            return context.PropertyDescriptor is ParameterDescriptor ? context.PropertyDescriptor.Name : context.PropertyDescriptor.DisplayName;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Both descriptors are rebuilt on each call and each looks up the output then, so a
            // fresh expansion sees the current OutputElement; context.Instance is expected to be a
            // TaskElement.
            return new PropertyDescriptorCollection(null)
            {
                new OutputParameterPropertyDescriptor(context.Instance as TaskElement, GetParameterName(context), cPropertyName),
                new OutputParameterPropertyDescriptor(context.Instance as TaskElement, GetParameterName(context), cItemName)
            };
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return true;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A property target takes precedence: with PropertyName "Ver" this yields "$(Ver)"
            // even if ItemName is set, and no output or two empty fields yield an empty string.
            OutputElement output = (context.Instance as TaskElement).GetOutput(GetParameterName(context));

            if (output != null)
            {
                if (!string.IsNullOrEmpty(output.PropertyName))
                {
                    return string.Format(cPropertyFormat, output.PropertyName);
                }

                if (!string.IsNullOrEmpty(output.ItemName))
                {
                    return string.Format(cItemFormat, output.ItemName);
                }
            }
            
            return string.Empty;
        }
    }

    internal class OutputParameterPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Matches $(Name) or @(Name) where Name is word characters, and captures Name in the
        /// "name" group.
        /// </summary>
        private const string cFormatValueRegex = @"(\$|\@)\((?<name>\w+)\)";
        private const string cNameGroup = "name";

        private TaskElement _task;
        /// <summary>
        /// Parameter name used to find or create the OutputElement on the task.
        /// </summary>
        private string _outputName;

        /// <summary>
        /// OutputElement looked up at construction; it stays null until the first edit creates it,
        /// and returns to null when an edit removes it.
        /// </summary>
        private OutputElement _output;

        public OutputParameterPropertyDescriptor(TaskElement task, string outputName, string name) : base(name, null)
        {
            _task = task;
            _outputName = outputName;
            _output = _task.GetOutput(_outputName);
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get { return typeof(string); }
        }

        public override object GetValue(object component)
        {
            if (_output != null)
            {
                // The descriptor's own Name chooses which field of the output is shown.
                if (base.Name == OutputParameterConverter.cPropertyName)
                {
                    return _output.PropertyName;
                }

                if (base.Name == OutputParameterConverter.cItemName)
                {
                    return _output.ItemName;
                }
            }

            return string.Empty;
        }

        public override bool IsReadOnly
        {
            // Sub-entries of an imported task cannot be edited.
            get { return _task.Imported; }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            // The task is searched again first in case the sibling sub-entry has already created
            // the output; only then is a new Output child added.
            if (_output == null)
            {
                if ((_output = _task.GetOutput(_outputName)) == null)
                {
                    _output = _task.AddChild(ElementType.Output) as OutputElement; 
                    // TrimStart removes any leading '*', so a required parameter shown as
                    // "*Result" is stored with TaskParameter "Result".
                    _output.TaskParameter = _outputName.TrimStart('*');
                }
            }
            
            if (base.Name == OutputParameterConverter.cPropertyName)
            {
                // Clearing this field while the other is empty removes the OutputElement entirely,
                // and the cache is reset so a later edit creates a fresh one.
                if (string.IsNullOrEmpty(value.ToString()) &&
                    string.IsNullOrEmpty(_output.ItemName))
                {
                    _task.RemoveChild(_output);
                    _output = null;
                    return;
                }

                _output.PropertyName = FormatValue(value.ToString());
                // Writing the property target clears the item target, keeping the two mutually
                // exclusive.
                _output.ItemName = string.Empty;
            }
            else
            {
                if (string.IsNullOrEmpty(value.ToString()) &&
                    string.IsNullOrEmpty(_output.PropertyName))
                {
                    _task.RemoveChild(_output);
                    _output = null;
                    return;
                }

                _output.ItemName = FormatValue(value.ToString());
                // Writing the item target clears the property target.
                _output.PropertyName = string.Empty;
            }
        }


        /// <summary>
        /// Strips the $() or @() wrapper if the user typed one: "$(Foo)" becomes "Foo", "@(Bar)"
        /// becomes "Bar", and plain "Baz" is kept as is. The first match anywhere in the text is
        /// used, so "x $(A) y" becomes "A".
        /// </summary>
        private string FormatValue (string value)
        {
            Regex formatValueRegex = new Regex(cFormatValueRegex);
            Match match = formatValueRegex.Match(value);

            string formatedValue = match.Groups[cNameGroup].Value;


            if (!string.IsNullOrEmpty(formatedValue))
            {
                return formatedValue;
            }

            return value;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }
}
