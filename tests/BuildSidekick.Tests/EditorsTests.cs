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
	/// The rename applied by the dependencies dialog, and the grid converter's schema filter.
	/// </summary>
	[Collection(ProjectDomCollection.Name)]
	public class EditorsTests
	{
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
			return (T)TestEnvironment.Descendants(Project.ProjectElement).Single(e => e.ElementType == type && e.Name == name);
		}

		/// <summary>
		/// Collects the dependencies of a rename as FormSearchingProgress does (one ListViewItem per
		/// DependentElement, in its Tag), then clicks OK in the dependencies dialog.
		/// </summary>
		private static int RenameThroughDialog(BaseElement element, string newName)
		{
			List<ListViewItem> dependencies = new List<ListViewItem>();
			DependencyWalker walker = new DependencyWalker(false);
			walker.DependencyFound += (sender, e) => dependencies.Add(new ListViewItem(new string[] {
				e.DependentElement.Element.Name,
				e.DependentElement.Element.ElementType.ToString(),
				e.DependentElement.PropertyName,
				e.DependentElement.PropertyValue }) { Tag = e.DependentElement });
			walker.Walk(element, newName);

			using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.Cancel))
			using (FormDependenciesCheck form = new FormDependenciesCheck(dependencies, true, new List<BaseElement> { element }))
			{
				form.Show();
				form.AcceptButton.PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.Empty(answerer.Messages);
			}
			return dependencies.Count;
		}

		[Fact]
		public void Rename_RewritesEveryUseOfAProperty_AndOnlyTheTargetsOwnDependsOnTargetsEntry()
		{
			LoadProject();

			Assert.Equal(2, RenameThroughDialog(Find<PropertyElement>(ElementType.Property, "Old"), "New"));
			Assert.Equal("$(New);x;$(New)", Find<PropertyElement>(ElementType.Property, "Other").Value);
			Assert.Equal("$(New);Prepare", Find<TargetElement>(ElementType.Target, "Build").DependsOnTargets);
			Assert.Contains("DependsOnTargets=\"$(New);Prepare\"", Project.GetXml());

			Assert.Equal(1, RenameThroughDialog(Find<TargetElement>(ElementType.Target, "Prepare"), "Setup"));
			Assert.Equal("$(New);Setup", Find<TargetElement>(ElementType.Target, "Build").DependsOnTargets);
		}

		[Fact]
		public void BaseConverter_HidesThePropertiesMarkedForTheProjectsSchemaVersion()
		{
			LoadProject();
			TypeConverter converter = TypeDescriptor.GetConverter(Project.ProjectElement);
			Assert.IsType<BaseConverter>(converter);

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
