/*
 * Builds the grid entries for a ParametrizedTaskElement: one ParameterDescriptor per browsable
 * reflected property, followed by one per task parameter. When the task has a non-empty TaskAction
 * parameter, action-specific parameters not tied to that action are left out and the rest have
 * Required set from the action's map. An output parameter yields two entries, the original as an
 * output and a clone with Output cleared that is shown under "Input Parameters".
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using BuildSidekick.Editors;

namespace BuildSidekick.ProjectDOM
{
    public class ParameterConverter : BaseConverter
    {
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // value is expected to be a ParametrizedTaskElement.
            ParametrizedTaskElement task = value as ParametrizedTaskElement;

            List<TaskParameter> parameters = task.GetParameters();
            PropertyDescriptorCollection descriptors = new PropertyDescriptorCollection(null);

            List<PropertyInfo> properties = GetBrowsableProperties(value);
            foreach (PropertyInfo info in properties)
            {
                descriptors.Add(new ParameterDescriptor(task.Imported, info.GetValue(task, null), info));
            }

            // The TaskAction parameter's current value selects which action-specific parameters
            // apply.
            TaskParameter action = parameters.Find(p1 => p1.ParameterName == "TaskAction");
            string actionValue = null;

            if (action != null)
            {
                actionValue = action.ParameterValue != null ? action.ParameterValue.ToString() : null;
            }

            foreach (TaskParameter parameter in parameters)
            {
                // Parameters with an empty TaskActions map are always shown. For example, with a
                // map of {"Build": true}, action "Clean" skips the parameter and action "Build"
                // shows it as required.
                if (!string.IsNullOrEmpty(actionValue) &&
                    (parameter.ParameterName != "TaskAction") &&
                    (parameter.TaskActions.Count > 0))
                {
                    if (!parameter.TaskActions.ContainsKey(actionValue))
                    {
                        continue;
                    }

                    // This writes into the shared TaskParameter object, so the required flag
                    // persists after the entries are built.
                    parameter.Required = parameter.TaskActions[actionValue];
                }

                descriptors.Add(new ParameterDescriptor(task.Imported, parameter));
                if (parameter.Output)
                {
                    //Clone if the property is output
                    TaskParameter copy = parameter.Clone() as TaskParameter;
                    copy.Output = false;

                    descriptors.Add(new ParameterDescriptor(task.Imported, copy));
                }
            }

            return descriptors;
        }
    }
}
