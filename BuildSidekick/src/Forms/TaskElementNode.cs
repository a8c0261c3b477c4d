/*
 * Specializes ElementNode for task elements, drawn with a light goldenrod fill, black border,
 * italic label and task icons. The tooltip lists the task's name, condition and ContinueOnError,
 * then its input parameters, then any output parameters with where their values are sent.
 * Parameters come from GetParameters for a ParametrizedTaskElement, and otherwise from browsable
 * properties read by reflection. For each output, GetOutputValue looks among the task's children
 * for the Output element naming that parameter and renders it as a property or item reference.
 */
using System;
using System.Text;
using System.Drawing;
using Northwoods.Go;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// This class defines a task element node that is drawn
    /// with a light goldenrod yellow background and with a black border.
    /// </summary>
    public class TaskElementNode : ElementNode
    {
        #region Constants
        /// <summary>
        /// Formats "name = value" parameter lines.
        /// </summary>
        private const string cParameterFormat = "{0} = {1}\n";
        /// <summary>
        /// Formats a section heading preceded by a blank line, e.g. "\nInput Parameters:\n".
        /// </summary>
        private const string cCategoryFormat = "\n{0}:\n";

        /// <summary>
        /// These two formats build property and item references, e.g. "OutDir" becomes "$(OutDir)"
        /// and "Files" becomes "@(Files)".
        /// </summary>
        private const string cPropertyFormat = "$({0})";
        private const string cItemFormat = "@({0})";
        #endregion

        #region Private Data Members
        private Brush _taskBrush;
        private Pen _taskPen;
        #endregion

        #region Private Properties
        protected override Brush ElementBrush
        {
            get { return _taskBrush; }
        }

        protected override Pen ElementPen
        {
            get { return _taskPen; }
        }

        protected override bool Conditioned
        {
            get
            {
                TaskElement taskElement = UserObject as TaskElement;
                if (taskElement == null) return false;
                // Any non-empty condition shows the condition marker.
                return string.IsNullOrEmpty(taskElement.Condition) == false;
            }
        }

        protected override Image ElementTypeImage
        {
            get
            {
                TaskElement taskElement = UserObject as TaskElement;
                if (taskElement == null) return null;
                // Imported tasks get a separate icon.
                return taskElement.Imported ? Resources.Task_Import : Resources.Task;
            }
        }
        #endregion

        #region Constructors
        public TaskElementNode(bool showBreakpoint) : base(showBreakpoint)
        {
            _taskBrush = Brushes.LightGoldenrodYellow; 
            _taskPen = Pens.Black;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the object that this node represents.
        /// </summary>
        /// <value>
        /// The default value is null.
        /// </value>
        /// <remarks>
        /// <para>
        /// The Label's text is set to the element's name.
        /// </para>
        /// </remarks>
        public override object UserObject
        {
            get
            {
                return base.UserObject;
            }
            set
            {
                // Styling is applied after the base setter, because that setter replaces the
                // background.
                base.UserObject = value;
                GoShape roundedRectangle = Background as GoRoundedRectangle;
                if (roundedRectangle != null)
                {
                    if (roundedRectangle != null)
                    {
                        roundedRectangle.Shadowed = true;
                        roundedRectangle.Pen = _taskPen;
                        roundedRectangle.Brush = _taskBrush;
                    }
                    // The italic label distinguishes tasks from upright target labels.
                    Label.Italic = true;
                }
            }
        }
        #endregion

        #region Protected Methods
        protected override string CreateToolTipText()
        {
            if (UserObject == null) return string.Empty;
            TaskElement taskElement = UserObject as TaskElement;
            if (taskElement != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(cCommonParameterFormat, Resources.ElementTask, taskElement.Name);
                sb.AppendFormat(cCommonParameterFormat, "Condition", taskElement.Condition);
                // ContinueOnError is printed through its ToString.
                sb.AppendFormat(cCommonParameterFormat, "ContinueOnError", taskElement.ContinueOnError);
                // The input heading is written even when the task has no parameters.
                sb.AppendFormat(cCategoryFormat, "Input Parameters");
                // Outputs are collected separately so their section follows all the inputs.
                StringBuilder outputsSB = new StringBuilder();
                var typedTask = taskElement as ParametrizedTaskElement;
                if (typedTask != null)
                {
                    foreach (TaskParameter parameter in typedTask.GetParameters())
                    {
                        // A null value is shown as empty text.
                        var parameterValue = parameter.ParameterValue == null ? string.Empty : parameter.ParameterValue.ToString();
                        if (parameter.Output == true)
                        {
                            // An output parameter appears twice: here under outputs with its
                            // destination, and below under inputs with its current value.
                            outputsSB.AppendFormat(cParameterFormat, parameter.ParameterName, GetOutputValue(taskElement, parameter.ParameterName));
                        }
                        sb.AppendFormat(cParameterFormat, parameter.ParameterName, parameterValue);
                    }
                }
                else
                {
                    foreach (var property in PropertyCache.GetBrowsableProperties(taskElement))
                    {
                        var attributes = property.GetCustomAttributes(true);
                        // Skips properties carrying exactly these attribute types; GetAttribute
                        // does not match derived attribute types.
                        if (GetAttribute(attributes, typeof(SearchOverAttribute)) == null &&
                            GetAttribute(attributes, typeof(CommonParameterAttribute)) == null)
                        {
                            var value = property.GetValue(taskElement, null);
                            var valueStr = value == null ? string.Empty : value.ToString();
                            // Properties carrying the build framework's OutputAttribute are also
                            // listed as outputs.
                            if (GetAttribute(attributes, typeof(Microsoft.Build.Framework.OutputAttribute)) != null)
                            {
                                outputsSB.AppendFormat(cParameterFormat, property.Name, GetOutputValue(taskElement, property.Name));
                            }
                            sb.AppendFormat(cParameterFormat, property.Name, valueStr);
                        }
                    }
                }
                if (outputsSB.Length > 0)
                {
                    // The output heading is added only when at least one output was found, e.g.
                    // "…\nInput Parameters:\nA = 1\n\nOutput Parameters:\nB = $(Prop)\n".
                    outputsSB.Insert(0, string.Format(cCategoryFormat, "Output Parameters"));
                }
                return sb.ToString() + outputsSB.ToString();
            }
            return string.Empty;
        }

        private static string GetOutputValue(TaskElement task, string taskParameter)
        {
            string outputValue;

            // Each child is expected to be an OutputElement. The first child whose TaskParameter
            // matches decides the result.
            foreach (var child in task.Children)
            {
                var outElement = child as OutputElement;
                if (outElement.TaskParameter != taskParameter) continue;
                
                if (string.IsNullOrEmpty(outElement.PropertyName) == false)
                {
                    // A property name is preferred over an item name when both are set.
                    outputValue = string.Format(cPropertyFormat, outElement.PropertyName);
                }
                else if (string.IsNullOrEmpty(outElement.ItemName) == false)
                {
                    outputValue = string.Format(cItemFormat, outElement.ItemName);
                }
                else
                { 
                    // If the matching child names neither a property nor an item, the search stops
                    // and an empty string is returned.
                    break;
                }

                return outputValue;
            }

            return string.Empty;
        }

        private static System.Attribute GetAttribute(object[] attributes, Type attrType)
        {
            foreach (object attr in attributes)
            {
                // Returns the first attribute whose type is exactly attrType, or null when none
                // matches.
                if (attr.GetType() == attrType) return attr as System.Attribute;
            }
            return null;
        }
        #endregion
    }
}
