/*
 * Tests for the project DOM: MSBuild project files are written to temp folders, loaded through the
 * static Project into a tree of element objects, then inspected, edited, saved and loaded again,
 * validated, and resolved for property values and uses. TestEnvironment's static constructor runs
 * once, before any test touches the program. It points the settings at a throw-away folder and
 * turns off the update check. Each test starts by calling Ensure, and every file a test writes
 * goes into its own new folder. Each Project.Load or CreateInstance replaces the project the
 * previous test left, so these tests only hold when they run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using BuildSidekick.Configuration;
using BuildSidekick.Core.Properties;
using BuildSidekick.ProjectDOM;
using Xunit;

// The program keeps the open project and the settings in statics, and WinForms tests pump one
// message loop, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BuildSidekick.Tests
{
	/// <summary>
	/// The DOM tests share the static Project, so they run one after another.
	/// </summary>
	[CollectionDefinition(Name)]
	public class ProjectDomCollection
	{
		/// <summary>
		/// Both the CollectionDefinition here and the Collection attribute on ProjectDomTests use
		/// this constant, so the two always match.
		/// </summary>
		public const string Name = "Project DOM";
	}

	/// <summary>
	/// A throw-away settings folder, set before anything reads the settings, and temp folders for
	/// the project files.
	/// </summary>
	public static class TestEnvironment
	{
		/// <summary>
		/// Every written project declares this namespace on its root. The tests that read saved XML
		/// bind their XPath prefix m to it.
		/// </summary>
		public const string MsBuildNamespace = "http://schemas.microsoft.com/developer/msbuild/2003";

		/// <summary>
		/// A unique folder for this run. It holds the settings home and every project folder the
		/// tests create.
		/// </summary>
		public static readonly string Root;

		static TestEnvironment()
		{
			// The "N" format is 32 hex digits without hyphens, so each run gets a folder of its
			// own.
			Root = Path.Combine(Path.GetTempPath(), "BuildSidekickTests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Root);
			// These are set in this process only, and before the settings load, so any settings
			// lookup through HOME or XDG_CONFIG_HOME lands under Root.
			Environment.SetEnvironmentVariable("HOME", Root);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, ".config"));
			// Every main window would otherwise start the automatic update check (on by default,
			// never done): a dialog after a delay, from a thread the window does not end. Only
			// UpdateTests turns it on.
			BuildSidekickConfiguration.Load();
			BuildSidekickConfiguration.Instance.ApplicationConfiguration.AutoCheckForUpdates = false;
			// Saving writes the changed flag to the throw-away settings file, not only to the
			// in-memory instance.
			BuildSidekickConfiguration.Instance.Save();
		}

		/// <summary>
		/// Runs the static constructor; call it before touching the program.
		/// </summary>
		public static void Ensure()
		{
		}

		/// <summary>
		/// Each call gives a fresh subfolder. LoadMainProject's wildcard import therefore finds
		/// only its own parts file, never the files another test wrote.
		/// </summary>
		public static string NewFolder()
		{
			string folder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// Writes a project file whose Project element holds the given body.
		/// </summary>
		public static string WriteProject(string folder, string fileName, string body, string toolsVersion = "4.0", string defaultTargets = null)
		{
			// The fileName may carry a subfolder, such as parts/common.targets, so that folder is
			// created first.
			string path = Path.Combine(folder, fileName);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// The body goes in unescaped between the root tags, with CRLF line ends. For example,
			// the body <Target Name="T" /> with the defaults gives <Project ToolsVersion="4.0"
			// xmlns="…">, then the body, then </Project>. DefaultTargets is written only when it
			// is not null.
			File.WriteAllText(path,
				"<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
				"<Project ToolsVersion=\"" + toolsVersion + "\"" + (defaultTargets == null ? "" : " DefaultTargets=\"" + defaultTargets + "\"") +
				" xmlns=\"" + MsBuildNamespace + "\">\r\n" + body + "\r\n</Project>\r\n");
			return path;
		}

		/// <summary>
		/// p.proj in a new folder.
		/// </summary>
		public static string NewProject(string body, string defaultTargets = null)
		{
			// The name is always p.proj and the ToolsVersion always 4.0.
			return WriteProject(NewFolder(), "p.proj", body, "4.0", defaultTargets);
		}

		/// <summary>
		/// A target of the open project.
		/// </summary>
		public static TargetElement Target(string name)
		{
			// This searches only the root's direct children. Targets that come from an import sit
			// under the import's own project element, so Target("Prepare") would throw. Single
			// also throws when no target, or more than one, has the name.
			return Project.ProjectElement.Children.OfType<TargetElement>().Single(t => t.Name == name);
		}

		/// <summary>
		/// The elements below one (imported projects' too), each before its own children.
		/// </summary>
		public static IEnumerable<BaseElement> Descendants(BaseElement element)
		{
			// The walk is recursive and depth-first, and it leaves out the element it starts from.
			// For root → A → A1, and root → B, it yields A, A1, B. It is lazy, so it shows the
			// tree as it is when enumerated.
			return element.Children.SelectMany(child => new[] { child }.Concat(Descendants(child)));
		}
	}

	[Collection(ProjectDomCollection.Name)]
	public class ProjectDomTests
	{
		/// <summary>
		/// This body has one element of each top-level kind, in the order the Load test checks by
		/// index. The leading comment becomes the first group's comment text. Greeting refers to
		/// OutDir. Build depends on Prepare, and its OnError names Cleanup; both targets come from
		/// the wildcard import.
		/// </summary>
		private const string cMainBody = @"
  <!-- build settings -->
  <PropertyGroup>
    <OutDir>bin\</OutDir>
    <Greeting Condition=""'$(Greeting)' == ''"">Hello $(OutDir)</Greeting>
  </PropertyGroup>
  <ItemGroup>
    <Source Include=""a.cs"">
      <Culture>en</Culture>
    </Source>
  </ItemGroup>
  <ItemDefinitionGroup>
    <Source>
      <Culture>fr</Culture>
    </Source>
  </ItemDefinitionGroup>
  <Choose>
    <When Condition=""'$(OutDir)' != ''"">
      <PropertyGroup><Mode>on</Mode></PropertyGroup>
    </When>
    <Otherwise>
      <PropertyGroup><Mode>off</Mode></PropertyGroup>
    </Otherwise>
  </Choose>
  <UsingTask TaskName=""Microsoft.Build.Tasks.Exec"" AssemblyName=""Microsoft.Build.Tasks.v4.0, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"" />
  <Import Project=""parts/*.targets"" />
  <Target Name=""Build"" DependsOnTargets=""Prepare"">
    <Message Text=""$(Greeting)"" />
    <Copy SourceFiles=""@(Source)"" DestinationFolder=""$(OutDir)"">
      <Output TaskParameter=""CopiedFiles"" ItemName=""Copied"" />
    </Copy>
    <OnError ExecuteTargets=""Cleanup"" />
  </Target>";

		private const string cPartsBody = @"
  <Target Name=""Prepare"" />
  <Target Name=""Cleanup"" />";

		/// <summary>
		/// xUnit builds a new instance for each test, so Ensure runs before every test body. Only
		/// the first call triggers the static constructor.
		/// </summary>
		public ProjectDomTests()
		{
			TestEnvironment.Ensure();
		}

		/// <summary>
		/// Writes the main project and the file its wildcard import finds, and loads it.
		/// </summary>
		private static string LoadMainProject()
		{
			string folder = TestEnvironment.NewFolder();
			// The parts file is written before main.proj is loaded, so the wildcard import has a
			// match when Load follows it.
			TestEnvironment.WriteProject(folder, Path.Combine("parts", "common.targets"), cPartsBody);
			string path = TestEnvironment.WriteProject(folder, "main.proj", cMainBody);
			Project.Load(path);
			return path;
		}

		/// <summary>
		/// First throws when the parent has no child of type T.
		/// </summary>
		private static T Child<T>(BaseElement parent) where T : BaseElement
		{
			return parent.Children.OfType<T>().First();
		}

		[Fact]
		public void CreateInstance_GivesCleanProject_AndInsertedElementsShowInTheXml()
		{
			Project.CreateInstance();
			Assert.False(Project.CheckDirty());

			ProjectElement project = Project.ProjectElement;
			// Each insert at -1 lands after the existing children, as the element-type order
			// checked below shows. The first new target is named Target1.
			TargetElement target = project.InsertTarget(-1, true);
			project.InsertImport("other.proj", -1);
			project.InsertUsingTask("tasks.dll", null, "MyTask", -1);

			Assert.True(Project.CheckDirty());
			Assert.Equal("Target1", target.Name);
			Assert.Equal(new[] { ElementType.Target, ElementType.Import, ElementType.UsingTask }, project.Children.Select(c => c.ElementType).ToArray());

			// The saved elements are in the MSBuild namespace, so each XPath step needs the m
			// prefix; without it nothing would match. The UsingTask's file argument is saved as
			// the AssemblyFile attribute.
			XmlDocument saved = new XmlDocument();
			saved.LoadXml(Project.GetXml());
			XmlNamespaceManager ns = new XmlNamespaceManager(saved.NameTable);
			ns.AddNamespace("m", TestEnvironment.MsBuildNamespace);
			Assert.NotNull(saved.SelectSingleNode("/m:Project/m:Target[@Name='Target1']", ns));
			Assert.NotNull(saved.SelectSingleNode("/m:Project/m:Import[@Project='other.proj']", ns));
			Assert.NotNull(saved.SelectSingleNode("/m:Project/m:UsingTask[@TaskName='MyTask' and @AssemblyFile='tasks.dll']", ns));
		}

		[Fact]
		public void Load_BuildsTheTree_AndFollowsTheWildcardImport()
		{
			LoadMainProject();
			ProjectElement project = Project.ProjectElement;

			Assert.True(Project.Loaded);
			Assert.Equal(Resources.MessageSuccessProjectLoad, Project.Messages.Last().Message);
			Assert.DoesNotContain(Project.Messages, m => m.Severity != LogViewSeverity.Information);

			// The children keep the file's order. The comment is not a child of its own; it is
			// attached to the PropertyGroup after it, which is what the next assertion checks.
			Assert.Equal(
				new[] { ElementType.PropertyGroup, ElementType.ItemGroup, ElementType.ItemDefinitionGroup, ElementType.Choose, ElementType.UsingTask, ElementType.Import, ElementType.Target },
				project.Children.Select(c => c.ElementType).ToArray());
			Assert.Equal("build settings", project.Children[0].CommentsString);

			PropertyElement greeting = (PropertyElement)project.Children[0].Children[1];
			Assert.Equal("Greeting", greeting.Name);
			// The value is kept as written, with $(OutDir) unexpanded.
			Assert.Equal("Hello $(OutDir)", greeting.Value);

			ItemElement source = Child<ItemElement>(project.Children[1]);
			Assert.Equal("Source (a.cs)", source.GetShortName());
			ItemMetadataElement culture = Child<ItemMetadataElement>(source);
			Assert.Equal("Culture", culture.Name);
			Assert.Equal("en", culture.Value);
			// The ItemDefinitionGroup's Source item holds exactly one child, its Culture metadata.
			Assert.IsType<ItemMetadataElement>(Child<ItemElement>(project.Children[2]).Children.Single());

			Assert.Equal(new[] { ElementType.When, ElementType.Otherwise }, project.Children[3].Children.Select(c => c.ElementType).ToArray());
			// Choose → Otherwise → PropertyGroup → Mode property.
			Assert.IsType<PropertyElement>(project.Children[3].Children[1].Children[0].Children[0]);

			Assert.Equal("Microsoft.Build.Tasks.Exec", ((UsingTaskElement)project.Children[4]).TaskName);

			// The import's only child is the loaded parts file, marked as imported.
			ProjectElement imported = (ProjectElement)project.Children[5].Children.Single();
			Assert.True(imported.Imported);
			Assert.Equal(new[] { "Prepare", "Cleanup" }, imported.Children.Select(c => c.Name).ToArray());

			TargetElement build = TestEnvironment.Target("Build");
			// -1 is the build order a target has when it is not in the build list; the
			// BuildConfiguration test relies on the same value.
			Assert.Equal(-1, build.BuildOrder);
			Assert.Equal(new[] { "Message", "Copy", "OnError" }, build.Children.Select(c => c.Name).ToArray());
			// OnError counts as a task element too, so the same list holds all three.
			Assert.All(build.Children, c => Assert.IsAssignableFrom<TaskElement>(c));
			Assert.IsType<OnErrorElement>(build.Children[2]);
			Assert.Equal("Cleanup", ((OnErrorElement)build.Children[2]).ExecuteTargets);
			OutputElement output = ((TaskElement)build.Children[1]).GetOutput("CopiedFiles");
			Assert.Equal("Copied", output.ItemName);
		}

		[Fact]
		public void Load_OfAFileImportedBack_WarnsOfTheCircularReference()
		{
			string folder = TestEnvironment.NewFolder();
			// first.proj imports second.proj, which imports first.proj back. The load still
			// finishes, with a warning that names first.proj's path.
			string first = TestEnvironment.WriteProject(folder, "first.proj", "<Import Project=\"second.proj\" />");
			TestEnvironment.WriteProject(folder, "second.proj", "<Import Project=\"first.proj\" />");

			Project.Load(first);

			Assert.Contains(Project.Messages, m => m.Severity == LogViewSeverity.Warning &&
				m.Description == string.Format(Resources.ExceptionCircularReference, first));
			Assert.Equal(Resources.MessageProjectLoadedWithWarnings, Project.Messages.Last().Message);
		}

		[Fact]
		public void Load_OfAnUnknownAttribute_GivesASchemaValidationMessage()
		{
			string folder = TestEnvironment.NewFolder();
			string path = TestEnvironment.WriteProject(folder, "bad.proj", "<Target Name=\"T\" Bogus=\"1\" />");

			Project.Load(path);

			// Exactly one warning is expected. It points at the Target that carries the bad
			// attribute, and the final message describes the schema-validation state.
			LogMessage message = Project.Messages.Single(m => m.Severity == LogViewSeverity.Warning);
			Assert.Equal(Resources.MessageElementValidationFailed, message.Message);
			Assert.Contains("Bogus", message.Description);
			Assert.Same(Project.ProjectElement.Children.Single(), message.Element);
			Assert.Equal(Resources.AppModeSchemaValidationFailed, Project.Messages.Last().Description);
		}

		[Fact]
		public void Load_OfAFileThatIsNotXml_ReportsTheLoadFailure()
		{
			string path = Path.Combine(TestEnvironment.NewFolder(), "broken.proj");
			File.WriteAllText(path, "this is not XML");

			Project.Load(path);

			Assert.False(Project.Loaded);
			// Loading fails, so the error is the only message, and it carries the exception.
			LogMessage message = Project.Messages.Single();
			Assert.Equal(LogViewSeverity.Error, message.Severity);
			Assert.Equal(Resources.ExceptionProjectLoadFailed, message.Message);
			Assert.NotNull(message.Exception);
		}

		[Fact]
		public void Editing_ThenSave_IsKeptOnReload()
		{
			string path = LoadMainProject();
			ProjectElement project = Project.ProjectElement;
			TargetElement build = TestEnvironment.Target("Build");
			PropertyGroupElement group = (PropertyGroupElement)project.Children[0];

			build.DependsOnTargets = "Prepare;Cleanup";
			((PropertyElement)group.Children[0]).Condition = "'$(OutDir)' == ''";

			// The group's XML starts with its leading comment and has no namespace declaration, so
			// an edited copy can go straight back into SetXml.
			string groupXml = group.GetXml();
			Assert.StartsWith("<!-- build settings -->", groupXml);
			Assert.DoesNotContain("xmlns", groupXml);
			// Verbose is inserted before OutDir. The children follow the new XML, so OutDir moves
			// to index 1, where the check after the reload finds its condition.
			Assert.True(group.SetXml(groupXml.Replace("<OutDir", "<Verbose>yes</Verbose><OutDir"), null));
			Assert.Equal(new[] { "Verbose", "OutDir", "Greeting" }, group.Children.Select(c => c.Name).ToArray());

			TaskElement message = (TaskElement)build.Children[0];
			// The replacement takes the old task's place in the list.
			TaskElement replaced = build.ReplaceTask(message, "<Message Text=\"Bye\" Importance=\"high\" />", null, new List<LogMessage>());
			Assert.Same(replaced, build.Children[0]);

			// Moving OnError up puts it ahead of Copy, giving Message, OnError, Copy. The removal
			// that follows leaves Message and OnError, which is what the reload shows.
			build.MoveElementUpDown(build.Children[2], true);
			build.RemoveChild(build.Children.Single(c => c.Name == "Copy"));

			Assert.True(Project.CheckDirty());
			// Writing the file clears the dirty state.
			Project.WriteProject(path);
			Assert.False(Project.CheckDirty());

			Project.Load(path);
			build = TestEnvironment.Target("Build");
			group = (PropertyGroupElement)Project.ProjectElement.Children[0];
			Assert.Equal("Prepare;Cleanup", build.DependsOnTargets);
			Assert.Equal(new[] { "Message", "OnError" }, build.Children.Select(c => c.Name).ToArray());
			Assert.Contains("Text=\"Bye\"", build.Children[0].GetXml());
			Assert.Equal(new[] { "Verbose", "OutDir", "Greeting" }, group.Children.Select(c => c.Name).ToArray());
			Assert.Equal("'$(OutDir)' == ''", ((PropertyElement)group.Children[1]).Condition);
			Assert.Equal("build settings", group.CommentsString);
		}

		[Fact]
		public void SetXml_ThatRenames_IsRefusedWhenTheDependencyFinderSaysNo()
		{
			LoadMainProject();
			PropertyElement outDir = (PropertyElement)Project.ProjectElement.Children[0].Children[0];
			RefusingFinder finder = new RefusingFinder();

			// The rename is passed to the finder's Refactor. Because the finder refuses, OutDir
			// keeps its name.
			Assert.False(outDir.SetXml("<OutputDir>bin\\</OutputDir>", finder));

			Assert.Equal("OutputDir", finder.NewName);
			Assert.Equal("OutDir", outDir.Name);
			// An import typed without its Project attribute asks the finder too.
			ImportElement import = Child<ImportElement>(Project.ProjectElement);
			Assert.False(import.SetXml("<Import />", finder));
			Assert.Equal("parts/*.targets", import.ImportedProject);
			// Neither refusal leaves the project dirty.
			Assert.False(Project.CheckDirty());
		}

		[Fact]
		public void SetXml_OfAnotherElementType_IsRefused()
		{
			LoadMainProject();
			TargetElement build = TestEnvironment.Target("Build");

			// Target XML cannot become a PropertyGroup. The element is left unchanged and the
			// project stays clean.
			Assert.False(build.SetXml("<PropertyGroup />", null));

			Assert.Equal("Build", build.Name);
			Assert.False(Project.CheckDirty());
		}

		[Fact]
		public void Validate_RefusesANameTheElementCannotTake()
		{
			LoadMainProject();
			BaseElement source = Project.ProjectElement.Children[1].Children[0];
			TargetElement build = TestEnvironment.Target("Build");

			// A tag name must be an XML name; a target's Name attribute must not be empty.
			Assert.False(source.Validate("Name", "1bad"));
			Assert.True(source.Validate("Name", "Compile"));
			Assert.False(build.Validate("Name", ""));
			Assert.True(build.Validate("Name", "Build2"));
			// A condition is checked as MSBuild reads it, markup characters included.
			Assert.True(build.Validate("Condition", "'$(OutDir)' < 'c' and '@(Source)' != 'a&b'"));
			// A condition that does not parse is refused; an import's condition that holds is valid.
			Assert.False(source.Validate("Condition", "'$(OutDir)' =="));
			Assert.True(Project.ProjectElement.Children.OfType<ImportElement>().First().Validate("Condition", "'$(OutDir)' != ''"));
		}

		[Fact]
		public void BuildConfiguration_RoundTripsPropertiesAndTargetOrder()
		{
			string folder = TestEnvironment.NewFolder();
			string path = TestEnvironment.WriteProject(folder, "order.proj", "<Target Name=\"A\" /><Target Name=\"B\" /><Target Name=\"C\" />");
			Project.Load(path);
			List<TargetElement> targets = Project.ProjectElement.Children.Cast<TargetElement>().ToList();
			// C is set to order 0 and A to order 1, while B stays at -1.
			targets[2].BuildOrder = 0;
			targets[0].BuildOrder = 1;
			Project.BuildConfiguration.ProjectProperties.Add(new PropertyConfiguration("Configuration", "Release"));
			Project.BuildConfiguration.ProjectProperties.Add(new PropertyConfiguration("DefineConstants", "LEVEL=2"));
			Project.BuildConfiguration.PropertyConfigurationInfo.AddProperty("Verbosity", "minimal");
			// The properties added since the load make the configuration count as changed.
			Assert.True(Project.BuildConfiguration.HasChanged);
			// SaveRSP stores the orders and properties, so the reload below reads them back.
			Project.BuildConfiguration.SaveRSP();

			Project.Load(path);

			// The targets come out by build order, with the -1 target left out: C (0), then A (1).
			Assert.Equal(new[] { "C", "A" }, Project.BuildConfiguration.FillBuildTargets());
			Assert.Equal(new[] { 1, -1, 0 }, Project.ProjectElement.Children.Cast<TargetElement>().Select(t => t.BuildOrder).ToArray());
			Assert.Equal(new[] { "Configuration=Release", "DefineConstants=LEVEL=2" }, Project.BuildConfiguration.ProjectProperties.Select(p => p.Name + "=" + p.Value).ToArray());
			Assert.Equal("minimal", Project.BuildConfiguration.PropertyConfigurationInfo["Verbosity"]);
			// A freshly loaded configuration counts as unchanged.
			Assert.False(Project.BuildConfiguration.HasChanged);
		}

		[Fact]
		public void Resolver_Finder_AndWalker_FollowPropertyUses()
		{
			string path = LoadMainProject();
			ProjectElement project = Project.ProjectElement;
			TargetElement build = TestEnvironment.Target("Build");
			PropertyElement outDir = (PropertyElement)project.Children[0].Children[0];

			// Greeting's condition holds because Greeting has no earlier value. Its value "Hello
			// $(OutDir)" then expands through OutDir's bin\ to "Hello bin\".
			Assert.Equal("Hello bin\\", Resolver.GetValue(project, "$(Greeting)", null));
			// A relative path is resolved against the project file's folder, giving
			// <folder>\bin\out.txt.
			Assert.Equal(Path.Combine(Path.GetDirectoryName(path), "bin\\out.txt"), Project.ProcessPath(build, "$(OutDir)out.txt"));

			ReferencedElementsFinder finder = new ReferencedElementsFinder();
			finder.Find(build.Children[1]);
			// The Copy task holds one property reference and one item reference, reported as
			// written.
			Assert.Equal(new[] { "$(OutDir)" }, finder.Properties);
			Assert.Equal(new[] { "@(Source)" }, finder.Items);

			List<DependentElement> uses = new List<DependentElement>();
			DependencyWalker walker = new DependencyWalker();
			walker.DependencyFound += (sender, e) => uses.Add(e.DependentElement);
			// Walking a rename of OutDir to OutputDir reports each use. Greeting's value has its
			// reference rewritten as $(OutputDir), Copy's DestinationFolder refers to OutDir, and
			// so does the When condition.
			walker.Walk(outDir, "OutputDir");

			Assert.Contains(uses, u => u.Element.Name == "Greeting" && u.PropertyName == "Value" && u.RefactoredEntryValue == "$(OutputDir)");
			Assert.Contains(uses, u => u.Element == build.Children[1] && u.PropertyName == "DestinationFolder");
			Assert.Contains(uses, u => u.Element.ElementType == ElementType.When && u.PropertyName == "Condition");

			// The last definition wins, up to the group of the element being resolved.
			Project.Load(TestEnvironment.WriteProject(TestEnvironment.NewFolder(), "twice.proj",
				"<PropertyGroup><A>1</A></PropertyGroup><PropertyGroup><A>2</A><B>$(A)</B></PropertyGroup><PropertyGroup><A>3</A></PropertyGroup>"));
			PropertyElement b = (PropertyElement)Project.ProjectElement.Children[1].Children[1];
			// With no element as the point of reference, the last definition wins: 3. Resolved
			// from B, only definitions up to B's own group count, giving 2.
			Assert.Equal("3", Resolver.GetValue(Project.ProjectElement, "$(A)", null));
			Assert.Equal("2", Resolver.GetValue(Project.ProjectElement, b.Value, b));
		}

		/// <summary>
		/// A dependency finder that refuses every change, recording the rename it was asked for.
		/// </summary>
		private class RefusingFinder : IDependencyFinder
		{
			/// <summary>
			/// Holds the last name passed to Refactor, or null if Refactor has not been called.
			/// </summary>
			public string NewName;

			/// <summary>
			/// The elements to check are ignored, since every answer is no anyway.
			/// </summary>
			public void Initialize(IEnumerable<BaseElement> checkingElements)
			{
			}

			/// <summary>
			/// Refuses every delete.
			/// </summary>
			public bool Delete(bool quiet)
			{
				return false;
			}

			/// <summary>
			/// Records the requested name, then refuses the rename.
			/// </summary>
			public bool Refactor(string newName)
			{
				NewName = newName;
				return false;
			}
		}
	}
}
