using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// A task that no typed editor claims. Its parameters are read from the task class: the one
	/// a UsingTask of the project declares, else the MSBuild tasks assembly of the project's tools
	/// version.
	/// </summary>
	[TypeConverter(typeof(ParameterConverter))]
	public class ParametrizedTaskElement : TaskElement
	{
		#region Constants
		private const string cContinueOnError = "ContinueOnError";
		private const string cNameSeparator = ".";
		#endregion

		#region Constructors
		public ParametrizedTaskElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// One parameter per property of the task class, valued from the attribute of the same
		/// name, then one per attribute the class does not declare. The parameters are copies, so
		/// changing them leaves the browser's cache alone.
		/// </summary>
		public List<TaskParameter> GetParameters()
		{
			List<TaskParameter> parameters = new List<TaskParameter>();
			HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			names.Add(cCondition);
			names.Add(cContinueOnError);

			string taskName;
			if (LoadTaskAssembly(out taskName))
			{
				foreach (TaskParameter declared in AssemblyBrowserProxy.AssemblyBrowser.GetTaskParameters(taskName))
				{
					TaskParameter parameter = (TaskParameter)declared.Clone();
					parameter.ParameterValue = GetAttributeValue(parameter.ParameterName);
					parameters.Add(parameter);
					names.Add(parameter.ParameterName);
				}
			}

			foreach (XmlAttribute attribute in Node.Attributes)
			{
				if (names.Add(attribute.Name))
					parameters.Add(new TaskParameter(attribute.Name, attribute.Value, false, false));
			}

			return parameters;
		}

		/// <summary>
		/// The parameter of that name, or null.
		/// </summary>
		public TaskParameter GetParameter(string name)
		{
			return GetParameters().Find(parameter => String.Equals(parameter.ParameterName, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Writes the parameter's attribute; an empty value removes it.
		/// </summary>
		public void SetParameter(string name, object value)
		{
			SetAttributeValue(name, value != null ? value.ToString() : null);
		}

		/// <summary>
		/// Makes the shared AssemblyBrowser hold the assembly that should define the task, and gives
		/// the name to look the class up by. False when there is none to look in: the assembly did
		/// not load, or the task comes from a task factory. (The Help tab reads the task's HelpUrl
		/// this way too.)
		/// </summary>
		public bool LoadTaskAssembly(out string taskName)
		{
			taskName = Name;
			UsingTaskElement usingTask = FindUsingTask(ProjectDOM.Project.ProjectElement);
			if (usingTask == null)
			{
				return AssemblyBrowserProxy.AssemblyBrowser.Load(AssemblyBrowser.MicrosoftBuildTasks, null);
			}

			UsingTaskWithInlineTaskElement inlineTask = usingTask as UsingTaskWithInlineTaskElement;
			if (inlineTask != null && !String.IsNullOrEmpty(inlineTask.TaskFactory))
			{
				return false;
			}

			taskName = usingTask.TaskName;
			string assemblyName = Resolver.ResolveAll(usingTask.Project, usingTask.AssemblyName, usingTask);
			return AssemblyBrowserProxy.AssemblyBrowser.Load(assemblyName, usingTask.ResolvedPath);
		}

		/// <summary>
		/// The UsingTask that declares this task, by its name or by its full name ending in
		/// ".name", anywhere in the project and its imports.
		/// </summary>
		private UsingTaskElement FindUsingTask(BaseElement parent)
		{
			if (parent == null)
				return null;

			foreach (BaseElement child in parent.Children)
			{
				UsingTaskElement usingTask = child as UsingTaskElement;
				if (usingTask != null &&
					(String.Equals(usingTask.TaskName, Name, StringComparison.OrdinalIgnoreCase) ||
					usingTask.TaskName.EndsWith(cNameSeparator + Name, StringComparison.OrdinalIgnoreCase)))
					return usingTask;

				UsingTaskElement found = FindUsingTask(child);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// When the assembly that should define the task lacks it, the task is reported. Otherwise
		/// its parameters, Condition and ContinueOnError are allowed, and the required parameters
		/// must be present.
		/// </summary>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			string taskName;
			if (!LoadTaskAssembly(out taskName))
			{
				return true;
			}

			if (AssemblyBrowserProxy.AssemblyBrowser.GetTaskFullName(taskName) == null)
			{
				messages.Add(LogMessage.ElementValidationWarning(Resources.MessageTaskClassNotFound, Project != null ? Project.MSBuildProjectFullPath : null, this));
				return false;
			}

			List<string> allowed = new List<string>(new string[] { cCondition, cContinueOnError });
			List<string> required = new List<string>();
			foreach (TaskParameter parameter in AssemblyBrowserProxy.AssemblyBrowser.GetTaskParameters(taskName))
			{
				if (parameter.Required)
					required.Add(parameter.ParameterName);
				else
					allowed.Add(parameter.ParameterName);
			}

			return ValidateAttributes(allowed, required, messages);
		}
		#endregion
	}
}
