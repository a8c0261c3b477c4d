using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text.RegularExpressions;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Finds properties, items that are being referenced
	/// eg. $(projPath), @(reference)
	/// </summary>
	public class ReferencedElementsFinder
	{
		private List<string> _properties;
		private List<string> _items;
		private List<string> _targets;

		/// <summary>
		/// Matches only a single word inside the parentheses, such as $(OutDir) or @(Compile);
		/// forms like $(A.B) or item transforms are not captured.
		/// </summary>
		private static Regex _regexPropertiesAndItems = 
			new Regex(@"(\$|\@)(\(\w+\))", RegexOptions.Compiled);
		#region Properties
		
		/// <summary>
		/// Gets the referenced properties
		/// </summary>
		public ReadOnlyCollection<string> Properties
		{
			get
			{
				return _properties.AsReadOnly();
			}
		}

		/// <summary>
		/// Gets the referenced items
		/// </summary>
		public ReadOnlyCollection<string> Items
		{
			get
			{
				return _items.AsReadOnly();
			}
		}

		/// <summary>
		/// Gets the referenced targets
		/// </summary>
		public ReadOnlyCollection<string> Targets
		{
			get
			{
				return _targets.AsReadOnly();
			}
		}
		#endregion

		/// <summary>
		/// Find the properties, items and targets referenced by given BaseElement
		/// </summary>
		/// <param name="element">The element being expanded</param>
		/// <see cref="BuildSidekick.ProjectDOM.BaseElement" />
		public void Find(BaseElement element)
		{
			List<string> elements = ProcessCommonParameters(element);

			ParametrizedTaskElement parametrizedTask = element as ParametrizedTaskElement;
			if (parametrizedTask != null)
			{
				ProcessTaskParameters(parametrizedTask, elements);
			}

			// Sorted before splitting, so each of the three lists comes out in ordinal-sorted
			// order.
			elements.Sort();

			// An entry is classed by whether it contains "$(" or "@("; anything with neither
			// counts as a target.
			_properties = elements.FindAll(IsPropertyElement);
			_items = elements.FindAll(IsItemElement);
			_targets = elements.FindAll(IsTargetElement);
		}

		/// <summary>
		/// Processes the common parameters of ProjectDOM (all the public attributes)
		/// </summary>
		/// <param name="element">BaseElement on which to process for common parameters
		/// </param>
		private static List<string> ProcessCommonParameters(BaseElement element)
		{
			PropertyInfo[] properties = PropertyCache.GetBrowsableProperties(element);

			List<string> elements = new List<string>();

			foreach (PropertyInfo property in properties)
			{
				// Every browsable property is read through reflection, so a getter that throws
				// will make Find throw.
				object valueObject = property.GetValue(element, null);
				if (valueObject == null)
				{
					continue;
				}

				string valueToProcess = valueObject.ToString();
				
				if (string.IsNullOrEmpty(valueToProcess))
				{
					continue;
				}

				//Process property $() and item @()
				foreach (Match match in _regexPropertiesAndItems.Matches(valueToProcess))
				{
					if (!elements.Contains(match.Value))
					{
						elements.Add(match.Value);
					}
				}

				//Process the targets too (these properties are marked with ContainsTargets attribute)
				if (property.GetCustomAttributes(typeof(ContainsTargetsAttribute), true).Length > 0)
				{
					// Only properties marked ContainsTargets are read as semicolon-separated
					// target names; entries holding $() or @() are left to the regex above.
					string[] parameters = valueToProcess.Split(';');

					foreach (string param in parameters)
					{
						string target = param.Trim();

						// An empty entry left by a trailing ';' passes IsTargetElement and is
						// added as a target named by the empty string.
						if (!elements.Contains(target) && IsTargetElement(target))
						{
							elements.Add(target);
						}
					}
				}
				//End - Process the targets too
			}

			return elements;
		}

		/// <summary>
		/// Processes the task parameters by resolving ItemElements and PropertyElements
		/// referenced in them
		/// </summary>
		/// <param name="task">Task that needs to be processed</param>
		/// <param name="elements">List of elements where the resolved elements need to be added
		/// </param>
		private static void ProcessTaskParameters(ParametrizedTaskElement task, List<string> elements)
		{
			List<TaskParameter> parameters = task.GetParameters();

			foreach (TaskParameter parameter in parameters)
			{
				// A null parameter value becomes an empty string and is skipped.
				string parameterValue = (parameter.ParameterValue ?? string.Empty).ToString();

				if (parameterValue == string.Empty)
				{
					continue;
				}

				foreach (Match match in _regexPropertiesAndItems.Matches(parameterValue))
				{
					if (!elements.Contains(match.Value))
					{
						elements.Add(match.Value);
					}
				}
			}
		}

		private static bool IsPropertyElement(string item)
		{
			return item.Contains("$(");
		}

		private static bool IsItemElement(string item)
		{
			return item.Contains("@(");
		}

		private static bool IsTargetElement(string item)
		{
			return !IsPropertyElement(item) &&
				!IsItemElement(item);
		}
	}
}
