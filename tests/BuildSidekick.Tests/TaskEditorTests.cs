/*
 * Checks which editor class a loaded task gets and which property-grid rows, editors and
 * converters its parameters show. LoadTarget writes a project with a single Build target, loads
 * it, saves the schema version in the per-user build settings and loads again, so the tasks are
 * built for that version. GreetTask and EchoTask live in this test assembly, and a UsingTask
 * naming the assembly's file lets the loader read their parameters from their attributes.
 * GridContext hands a converter the task and its row, as the property grid does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using BuildSidekick.Configuration;
using BuildSidekick.Core.Properties;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using Xunit;

namespace BuildSidekick.Tests
{
	/// <summary>
	/// A task class for the UsingTask tests: the test assembly itself is the task assembly.
	/// </summary>
	public class GreetTask : Microsoft.Build.Utilities.Task
	{
		/// <summary>
		/// Required makes Who a required parameter.
		/// </summary>
		[Required]
		public string Who { get; set; }

		/// <summary>
		/// A bool property gives the parameter bool as its value type.
		/// </summary>
		public bool Loud { get; set; }

		/// <summary>
		/// Output marks Greeting as an output parameter.
		/// </summary>
		[Output]
		public string Greeting { get; set; }

		public override bool Execute()
		{
			Greeting = "Hello " + Who;
			return true;
		}
	}

	/// <summary>
	/// A task with a required output, which the grid shows as "*Echo", and one shown under a label.
	/// </summary>
	public class EchoTask : Microsoft.Build.Utilities.Task
	{
		/// <summary>
		/// Required together with Output gives an output row labelled "*Echo" under the output
		/// category.
		/// </summary>
		[Output, Required]
		public string Echo { get; set; }

		/// <summary>
		/// The label changes to "Echoed length", but outputs are still looked up by the property
		/// name Length.
		/// </summary>
		[Output, DisplayName("Echoed length")]
		public string Length { get; set; }

		public override bool Execute()
		{
			return true;
		}
	}

	/// <summary>
	/// Project is static state, and the collection keeps these tests from running in parallel with
	/// the other tests of ProjectDomCollection.
	/// </summary>
	[Collection(ProjectDomCollection.Name)]
	public class TaskEditorTests
	{
		public TaskEditorTests()
		{
			TestEnvironment.Ensure();
		}

		/// <summary>
		/// Loads a project whose only target holds the given tasks, with the schema version saved
		/// in its per-user build settings as the program does.
		/// </summary>
		private static TargetElement LoadTarget(string tasks, SchemaVersion schemaVersion, string toolsVersion, string projectBody = "")
		{
			string folder = TestEnvironment.NewFolder();
			// projectBody, such as a UsingTask, goes before the target in the written project.
			string path = TestEnvironment.WriteProject(folder, "tasks.proj", projectBody + "<Target Name=\"Build\">" + tasks + "</Target>", toolsVersion);

			// The first load creates BuildConfiguration for this path; only the second load, after
			// SaveRSP, builds the tasks with the saved schema version.
			Project.Load(path);
			Project.BuildConfiguration.SchemaVersion = schemaVersion;
			Project.BuildConfiguration.SaveRSP();
			Project.Load(path);

			// Proves the saved version was read back, not left over from the first load.
			Assert.Equal(schemaVersion, Project.BuildConfiguration.SchemaVersion);
			return TestEnvironment.Target("Build");
		}

		[Theory]
		[InlineData("Copy", SchemaVersion.Framework40, "4.0", "Tasks40.CopyElement")]
		[InlineData("Copy", SchemaVersion.Framework35, "3.5", "Tasks20.CopyElement")]
		public void Load_GivesEachTaskTheEditorOfTheSchemaVersion(string task, SchemaVersion schemaVersion, string toolsVersion, string editor)
		{
			TargetElement target = LoadTarget("<" + task + " />", schemaVersion, toolsVersion);

			Assert.Equal("BuildSidekick.DefaultTaskEditors." + editor, target.Children.Single().GetType().FullName);
		}

		[Fact]
		public void Grid_ShowsATypedTasksInputsWithTheirEditors_AndItsOutputs()
		{
			TargetElement target = LoadTarget(
				"<Copy SourceFiles=\"a.cs\" DestinationFolder=\"out\"><Output TaskParameter=\"CopiedFiles\" ItemName=\"Copied\" /></Copy>",
				SchemaVersion.Framework45, "4.0");
			TaskElement copy = (TaskElement)target.Children.Single();

			// TypeDescriptor returns the rows the property grid shows for the task, keyed by
			// parameter name.
			PropertyDescriptorCollection grid = TypeDescriptor.GetConverter(copy).GetProperties(copy);

			PropertyDescriptor sourceFiles = grid["SourceFiles"];
			// The leading "*" marks SourceFiles as required.
			Assert.Equal("*SourceFiles", sourceFiles.DisplayName);
			Assert.Equal("a.cs", sourceFiles.GetValue(copy));
			Assert.Equal("BuildSidekick.Editors.FilesSelectionEditor", sourceFiles.GetEditor(typeof(UITypeEditor)).GetType().FullName);
			Assert.Equal("BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor", grid["DestinationFolder"].GetEditor(typeof(UITypeEditor)).GetType().FullName);
			// SkipUnchangedFiles has a row even though the XML does not set it.
			Assert.Equal("BuildSidekick.Editors.BuildSidekickBooleanConverter", grid["SkipUnchangedFiles"].Converter.GetType().FullName);

			PropertyDescriptor copiedFiles = grid["CopiedFiles"];
			Assert.Equal(Categories.cCategoryOutputParameters, copiedFiles.Category);
			Assert.IsType<OutputParameterConverter>(copiedFiles.Converter);
			// The output's ItemName "Copied" is shown in the grid as "@(Copied)".
			Assert.Equal("@(Copied)", copiedFiles.Converter.ConvertTo(new GridContext(copy, copiedFiles), null, null, typeof(string)));
		}

		[Fact]
		public void Grid_RefusesAMessageImportanceThatIsNotOneOfItsValues()
		{
			TargetElement target = LoadTarget("<Message Text=\"hi\" />", SchemaVersion.Framework45, "4.0");
			TaskElement message = (TaskElement)target.Children.Single();
			PropertyDescriptor importance = TypeDescriptor.GetConverter(message).GetProperties(message)["Importance"];
			List<ValidationEventArgs> refusals = new List<ValidationEventArgs>();
			message.ValidationFailed += (sender, e) => refusals.Add(e);

			// "loudest" is not one of Importance's values, so nothing is written and one refusal
			// is raised whose single message names Importance.
			importance.SetValue(message, "loudest");
			Assert.DoesNotContain("Importance", message.GetXml());
			Assert.Contains("Importance", refusals.Single().LogMessages.Single().Description);

			// A property reference is written as it stands.
			importance.SetValue(message, "$(Level)");
			Assert.Contains("Importance=\"$(Level)\"", message.GetXml());
		}

		[Fact]
		public void UnclaimedTask_DeclaredByAUsingTask_GetsItsParametersFromTheAssembly()
		{
			// AssemblyFile points at this test assembly's file, where GreetTask is defined.
			string usingTask = "<UsingTask TaskName=\"GreetTask\" AssemblyFile=\"" + typeof(GreetTask).Assembly.Location + "\" />";
			TargetElement target = LoadTarget("<GreetTask Who=\"me\" Loud=\"true\" />", SchemaVersion.Framework45, "4.0", usingTask);

			ParametrizedTaskElement greet = Assert.IsType<ParametrizedTaskElement>(target.Children.Single());
			// Loading the declared task raises nothing beyond informational messages.
			Assert.DoesNotContain(Project.Messages, m => m.Severity != LogViewSeverity.Information);

			TaskParameter who = greet.GetParameter("Who");
			Assert.True(who.Required);
			Assert.Equal("me", who.ParameterValue);
			Assert.Equal(typeof(bool), greet.GetParameter("Loud").ParameterValueType);
			Assert.True(greet.GetParameter("Greeting").Output);
			// Condition is not a parameter of the task, so no TaskParameter is returned for it.
			Assert.Null(greet.GetParameter("Condition"));
		}

		[Fact]
		public void Grid_OfARequiredOutput_WritesTheParameterNameWithoutItsMark()
		{
			string usingTask = "<UsingTask TaskName=\"EchoTask\" AssemblyFile=\"" + typeof(EchoTask).Assembly.Location + "\" />";
			TargetElement target = LoadTarget("<EchoTask Echo=\"x\" />", SchemaVersion.Framework45, "4.0", usingTask);
			ParametrizedTaskElement echo = (ParametrizedTaskElement)target.Children.Single();

			PropertyDescriptor output = TypeDescriptor.GetConverter(echo).GetProperties(echo)
				.Cast<PropertyDescriptor>().Single(p => p.DisplayName == "*Echo" && p.Category == Categories.cCategoryOutputParameters);
			GridContext context = new GridContext(echo, output);
			// The property-name field of the output row is set to "$(Said)".
			output.Converter.GetProperties(context, null, null)[OutputParameterConverter.cPropertyName].SetValue(echo, "$(Said)");

			Assert.Equal("Echo", echo.GetOutput("Echo").TaskParameter);
			// The task parameter is stored without the "*", the property name without "$(" and
			// ")", and GetOutput finds the output under both "*Echo" and "Echo".
			Assert.Equal("Said", echo.GetOutput("*Echo").PropertyName);
			Assert.Equal("$(Said)", output.Converter.ConvertTo(context, null, null, typeof(string)));

			PropertyDescriptor labelled = TypeDescriptor.GetConverter(echo).GetProperties(echo)
				.Cast<PropertyDescriptor>().Single(p => p.DisplayName == "Echoed length" && p.Category == Categories.cCategoryOutputParameters);
			GridContext labelledContext = new GridContext(echo, labelled);
			// "@(Lengths)" is stored as the item name Lengths, and shown again with its "@(" and
			// ")".
			labelled.Converter.GetProperties(labelledContext, null, null)[OutputParameterConverter.cItemName].SetValue(echo, "@(Lengths)");
			Assert.Equal("Lengths", echo.GetOutput("Length").ItemName);
			Assert.Equal("@(Lengths)", labelled.Converter.ConvertTo(labelledContext, null, null, typeof(string)));
		}

		[Fact]
		public void UnknownTask_WithoutUsingTask_LoadsWithATaskNotFoundWarning()
		{
			// With no UsingTask, NoSuchTask still loads, keeping its attributes as parameters.
			TargetElement target = LoadTarget("<NoSuchTask Level=\"3\" />", SchemaVersion.Framework45, "4.0");

			ParametrizedTaskElement task = Assert.IsType<ParametrizedTaskElement>(target.Children.Single());
			Assert.Equal("3", task.GetParameter("Level").ParameterValue);
			// Single also proves that exactly one warning was raised; it points at the task
			// element.
			LogMessage warning = Project.Messages.Single(m => m.Severity == LogViewSeverity.Warning);
			Assert.Equal(Resources.MessageTaskClassNotFound, warning.Description);
			Assert.Same(task, warning.Element);
		}

		/// <summary>
		/// What the property grid hands to a converter: the object shown and the row.
		/// </summary>
		private class GridContext : ITypeDescriptorContext
		{
			private readonly object _instance;
			private readonly PropertyDescriptor _descriptor;

			public GridContext(object instance, PropertyDescriptor descriptor)
			{
				_instance = instance;
				_descriptor = descriptor;
			}

			public IContainer Container { get { return null; } }
			public object Instance { get { return _instance; } }
			public PropertyDescriptor PropertyDescriptor { get { return _descriptor; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			public object GetService(Type serviceType) { return null; }
		}
	}
}
