/*
 * Loads a small project into the shared static Project and checks two Properties-grid paths. The
 * first renames a target through its converter's Name descriptor, which runs a dependency search;
 * a ModalAnswerer answers that search's dialog. The second checks that BaseConverter drops
 * properties not meant for the configured schema version. The collection attribute keeps these
 * tests from running alongside other tests of the project model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.Editors;
using BuildSidekick.Forms;
using BuildSidekick.ProjectDOM;
using Xunit;

namespace BuildSidekick.Tests
{
	/// <summary>
	/// A target renamed as the Properties grid does it (the dependency search and its dialog), and the
	/// grid converter's schema filter.
	/// </summary>
	[Collection(ProjectDomCollection.Name)]
	public class EditorsTests
	{
		/// <summary>
		/// Build's DependsOnTargets puts a $(Old) reference next to the target name Prepare, so a
		/// rename must change only the literal name and leave the property reference alone.
		/// </summary>
		private const string cBody = @"
  <PropertyGroup>
    <Old>1</Old>
    <Other>$(Old);x;$(Old)</Other>
  </PropertyGroup>
  <Target Name=""Build"" DependsOnTargets=""$(Old);Prepare"" />
  <Target Name=""Prepare"" />";

		public EditorsTests()
		{
			TestEnvironment.Ensure();
		}

		private static void LoadProject()
		{
			Project.Load(TestEnvironment.WriteProject(TestEnvironment.NewFolder(), "rename.proj", cBody));
			Assert.NotNull(Project.ProjectElement);
		}

		private static T Find<T>(ElementType type, string name) where T : BaseElement
		{
			// Single fails the test when the name matches no element, or matches more than one.
			return (T)TestEnvironment.Descendants(Project.ProjectElement).Single(e => e.ElementType == type && e.Name == name);
		}

		[Fact]
		public void RenameTarget_RewritesOnlyItsOwnDependsOnTargetsEntry()
		{
			LoadProject();
			TargetElement prepare = Find<TargetElement>(ElementType.Target, "Prepare");
			List<string> listed = new List<string>();
			// The dependencies dialog of the search is accepted; a progress box is left to close itself.
			using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.Cancel, dialog =>
				{
					FormDependenciesCheck check = dialog as FormDependenciesCheck;
					// Any other modal window gets None and is left alone.
					if (check == null)
					{
						return DialogResult.None;
					}
					// Records the rows the dialog lists, which are the targets depending on
					// Prepare; only Build is expected.
					listed.AddRange(WindowHelpers.Find<ListView>(check).Items.Cast<ListViewItem>().Select(item => item.Text));
					check.AcceptButton.PerformClick();
					return DialogResult.OK;
				}))
			{
				// What the Properties grid does when the user types the new name.
				TypeDescriptor.GetConverter(prepare).GetProperties(prepare)["Name"].SetValue(prepare, "Setup");
				// No message box may appear during the rename.
				Assert.Empty(answerer.Messages);
			}
			Assert.Equal(new[] { "Build" }, listed);
			Assert.Equal("Setup", prepare.Name);
			Assert.Equal("$(Old);Setup", Find<TargetElement>(ElementType.Target, "Build").DependsOnTargets);
			Assert.Contains("DependsOnTargets=\"$(Old);Setup\"", Project.GetXml());
		}

		[Fact]
		public void BaseConverter_HidesThePropertiesMarkedForTheProjectsSchemaVersion()
		{
			LoadProject();
			TypeConverter converter = TypeDescriptor.GetConverter(Project.ProjectElement);
			Assert.IsType<BaseConverter>(converter);

			// The same converter object is asked again after each change, so the schema version is
			// read on every GetProperties call.
			Project.BuildConfiguration.SchemaVersion = SchemaVersion.Framework40;
			PropertyDescriptorCollection for40 = converter.GetProperties(Project.ProjectElement);
			Assert.Null(for40.Find("VisualStudioVersion", false));
			Assert.NotNull(for40.Find("ToolsVersion", false));

			Project.BuildConfiguration.SchemaVersion = SchemaVersion.Framework45;
			PropertyDescriptorCollection for45 = converter.GetProperties(Project.ProjectElement);
			Assert.IsType<BuildSidekickPropertyDescriptor>(for45.Find("VisualStudioVersion", false));
		}
	}
}
