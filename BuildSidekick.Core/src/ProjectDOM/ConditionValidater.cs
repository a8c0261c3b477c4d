using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Build.Construction;
using Microsoft.Build.Exceptions;

namespace BuildSidekick.ProjectDOM {
	/// <summary>
	/// Validates condition of an element
	/// </summary>
	public class ConditionValidater {

		/// <summary>
		/// Validates condition of an element
		/// </summary>
		/// <param name="condition">The condition to be checked.</param>
		/// <param name="currentElement">The current element, the condition element to be checked.
		/// </param><param name="message">The output message if needed.</param>
		public static bool Validate(string condition, BaseElement currentElement, ref string message) {
			// A null, empty or whitespace-only condition is always valid, and the message is left
			// unchanged.
			if( (condition == null) || string.IsNullOrEmpty(condition.Trim()) ) {
				return true;
			}

			var propertiesList = new List<string>();
			var itemsList      = new List<string>();

			// Matches only $(Name) made of word characters, so property functions and dotted forms
			// are not resolved.
			var regex          = new Regex(@"(\$\(\w+\))");
			var sourceString = condition;
			foreach( Match match in regex.Matches(condition) ) {
				var propertyReference = match.Value;
				var propertyValue = Resolver.GetValue(Project.ProjectElement, propertyReference, currentElement);
				// Properties that resolve to empty are skipped, so they stay undefined in the test
				// project.
				if( !string.IsNullOrEmpty(propertyValue) ) {
					// Strips the "$(" and ")" from the match. Example: $(Config) with value Debug
					// gives <Config>Debug</Config>.
					var s = string.Format("<{0}>{1}</{0}>", propertyReference.Substring(2, propertyReference.Length - 3), System.Security.SecurityElement.Escape(propertyValue));
					// The same reference used several times gives only one definition.
					if( !propertiesList.Contains(s) ) {
						propertiesList.Add(s);
					}
				}
			}

			condition = sourceString;
			// Item lists @(Name) are resolved only for ItemGroup, Item and UsingTask conditions.
			if( (currentElement.ElementType == ElementType.ItemGroup) || (currentElement.ElementType == ElementType.Item)
				|| (currentElement.ElementType == ElementType.UsingTask) ) {
				regex = new Regex(@"(\@\(\w+\))");
				sourceString = condition;
				foreach( Match match in regex.Matches(condition) ) {
					var itemReference = match.Value;
					var itemValue = Resolver.GetValue(Project.ProjectElement, itemReference, currentElement);
					if( !string.IsNullOrEmpty(itemValue) ) {
						// Example: @(Files) resolving to a.cs gives <Files Include="a.cs" />.
						var s = string.Format("<{0} Include=\"{1}\" />", itemReference.Substring(2, itemReference.Length - 3), System.Security.SecurityElement.Escape(itemValue));
						if( !itemsList.Contains(s) ) {
							itemsList.Add(s);
						}
					}
				}
				condition = sourceString;
			}

			string condString = string.Empty;
			condition = System.Security.SecurityElement.Escape(condition);
			// Types not listed leave condString empty, so only the property and item groups are
			// loaded.
			switch( currentElement.ElementType ) {
				case ElementType.Target:
					condString = "<Target Name=\"NewTarget\" Condition=\"" + condition + "\"/>";
					break;
				case ElementType.Task:
					condString = "<Target Name=\"NewTarget\" >" + "<Message Text=\"test\" Condition=\"" + condition + "\"/></Target>";
					break;
				case ElementType.ItemGroup:
					condString = "<ItemGroup Condition=\"" + condition + "\"/>";
					break;
				case ElementType.PropertyGroup:
					condString = "<PropertyGroup Condition=\"" + condition + "\"/>";
					break;
				case ElementType.Import:
					condString = "<Import Project=\"Microsoft.Common.targets\" Condition=\"" + condition + "\"/>";
					break;
				case ElementType.Item:
					condString = "<ItemGroup>" + "<myitem Include=\"something\" Condition=\"" + condition + "\"/>" + "</ItemGroup>";
					break;
				case ElementType.Property:
					condString = "<PropertyGroup>" + "<myproperty Condition=\"" + condition + "\"/>" + "</PropertyGroup>";
					break;
				case ElementType.Output:
					condString = "<Target Name=\"NewTarget\" >" + "<Exec Command=\"something\">" +
								  "<Output PropertyName=\"someproperty\" TaskParameter=\"ExitCode\" Condition=\"" + condition + "\"/>" +
								  "</Exec></Target>";
					break;
				case ElementType.UsingTask:
					condString = "<UsingTask TaskName=\"Error\" AssemblyName=\"Microsoft.Build.Tasks\"  Condition=\"" + condition + "\"/>";
					break;
				case ElementType.When:
					condString = "<Choose><When Condition=\"" + condition + "\"/>" + "</Choose>";
					break;
			}

			// The condition is escaped before it is put into the XML, so quotes or markup in it keep
			// their literal meaning.
			var contentString = "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">" + "<PropertyGroup> " + FormatList(propertiesList) + "</PropertyGroup> "
						  + "<ItemGroup> " + FormatList(itemsList) + "</ItemGroup> "
						  + condString + "</Project>";

			try {
				using( var innerReader = XmlReader.Create(new StringReader(contentString)) ) {
					// Creating the project from the reader parses the generated XML, and evaluating it
					// parses and evaluates the conditions MSBuild evaluates on load. Any exception
					// becomes a false result, and its text is returned in message.
					new Microsoft.Build.Evaluation.Project(ProjectRootElement.Create(innerReader), null, null, new Microsoft.Build.Evaluation.ProjectCollection());
				}
			} catch( FileNotFoundException ) {
				// The import's condition held, so the placeholder file it names was looked for.
			} catch( Exception ex ) {
				message = ex.Message;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Formats the specified list.
		/// </summary>
		/// <param name="list">The list for formating.</param>
		private static string FormatList(List<string> list) {
			return list.Aggregate(new StringBuilder(), (seed, entry) => seed.Append(entry)).ToString();
		}
	}
}
