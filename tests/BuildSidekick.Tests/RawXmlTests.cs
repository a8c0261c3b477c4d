/*
 * Loads, for each test, a main project with two properties, one Source item, a Build target and an
 * Import that pulls an Imported target from parts/common.targets. Each test sets the pane's
 * Element, types through the editor's inner TextBox and clicks toolbar buttons reached by private
 * field name. It then checks the element, the messages the pane logged and the elements its
 * UpdateElement event reported, both caught by handlers set in the constructor. The last test
 * drives the main window's Item list grid instead of the pane.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using BuildSidekick.Configuration;
using BuildSidekick.Forms;
using BuildSidekick.ProjectDOM;
using Xunit;
using static BuildSidekick.Tests.WindowHelpers;

namespace BuildSidekick.Tests
{
	/// <summary>
	/// The raw XML pane (FormRawXml over the SyntaxEditor stand-in), its find box and completion,
	/// and completion in a cell of the main window's Item list, each on an element of a loaded project.
	/// Keys go in through the controls' ProcessCmdKey, as the message loop would send them; a box
	/// that opens fails the test.
	/// </summary>
	[Collection(ProjectDomCollection.Name)]
	public class RawXmlTests : IDisposable
	{
		/// <summary>
		/// Private instance fields of FormRawXml are read by name through these flags, so renaming
		/// such a field fails the tests only at run time, with a null FieldInfo.
		/// </summary>
		private const BindingFlags cPrivate = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// Expectations come from this body: Configuration and OutDir are the properties offered
		/// after "$(", a.cs is the only item (row 0 of the item grid), and Message Text="Hello" is
		/// where edits land.
		/// </summary>
		private const string cMainBody = @"
  <PropertyGroup>
    <Configuration>Debug</Configuration>
    <OutDir>bin\</OutDir>
  </PropertyGroup>
  <ItemGroup>
    <Source Include=""a.cs"" />
  </ItemGroup>
  <Import Project=""parts/common.targets"" />
  <Target Name=""Build"">
    <Message Text=""Hello"" />
  </Target>";

		/// <summary>
		/// Written at parts/common.targets under the project folder so that the main body's Import
		/// finds it, making its target the one marked Imported.
		/// </summary>
		private const string cPartsBody = @"
  <Target Name=""Imported"">
    <Message Text=""From the import"" />
  </Target>";

		private readonly FormRawXml _form;
		private readonly List<LogMessage> _logged = new List<LogMessage>();
		private readonly List<BaseElement> _updated = new List<BaseElement>();
		/// <summary>
		/// Created with the form, so from the first Show on it cancels any modal box that opens;
		/// Dispose asserts it recorded none.
		/// </summary>
		private readonly ModalAnswerer _unexpected = ModalAnswerer.Fallback();

		public RawXmlTests()
		{
			TestEnvironment.Ensure();
			BuildSidekickConfiguration.Load();
			string folder = TestEnvironment.NewFolder();
			// The imported file is written before the main project is loaded, because the Import
			// is resolved at load time.
			TestEnvironment.WriteProject(folder, Path.Combine("parts", "common.targets"), cPartsBody);
			Project.Load(TestEnvironment.WriteProject(folder, "main.proj", cMainBody));

			_form = new FormRawXml();
			_form.LogMessages += (sender, e) => _logged.AddRange(e.Messages);
			_form.UpdateElement += (sender, e) => _updated.Add(e.Element);
			_form.Show();
			// Lets the messages posted by Show run before a test reads or drives the editor.
			Application.DoEvents();
		}

		public void Dispose()
		{
			// Owned windows, such as the find box that Ctrl+F opens, are disposed before their
			// owner.
			foreach (Form owned in _form.OwnedForms)
			{
				owned.Dispose();
			}
			_form.Dispose();
			// The answerer's Dispose rethrows any failure it met while answering, before the
			// assertion on what it recorded.
			_unexpected.Dispose();
			Assert.Empty(_unexpected.Messages.Concat(_unexpected.Others));
		}

		#region helpers

		private SyntaxEditor Editor
		{
			// A null FieldInfo, after a rename, surfaces here as a NullReferenceException.
			get { return (SyntaxEditor)typeof(FormRawXml).GetField("editorRawXml", cPrivate).GetValue(_form); }
		}

		private TextBox EditorTextBox
		{
			// Typing, selection and word wrap are checked on the first TextBox the editor hosts;
			// the tests expect what is typed there to show in Editor.Text.
			get { return Editor.Controls.OfType<TextBox>().First(); }
		}

		private void Click(string buttonField)
		{
			ToolStripButton button = (ToolStripButton)typeof(FormRawXml).GetField(buttonField, cPrivate).GetValue(_form);
			// ToolStripItem.PerformClick does nothing on a disabled item, so without this check a
			// test would go on as if it had clicked.
			Assert.True(button.Enabled, buttonField + " is disabled");
			button.PerformClick();
			Application.DoEvents();
		}

		/// <summary>Types text at the caret, as the user would.</summary>
		private static void Type(TextBox textBox, string text)
		{
			// Replaces the selection, or inserts at the caret when nothing is selected, so a prior
			// SelectAll or offset range turns this into an overwrite.
			textBox.SelectedText = text;
			Application.DoEvents();
		}

		private static TargetElement Target(string name)
		{
			// Searches every descendant, imported ones included; Single throws when no target, or
			// more than one, has the name.
			return TestEnvironment.Descendants(Project.ProjectElement).OfType<TargetElement>().Single(t => t.Name == name);
		}

		private static string Normalized(string xml)
		{
			// CRLF becomes LF, so comparisons do not depend on the line endings GetXml or the
			// editor produce.
			return xml.Replace("\r\n", "\n");
		}

		#endregion

		[Fact]
		public void ShowsTheElementXml_ReadOnlyForAnImportedElement()
		{
			TargetElement build = Target("Build");
			_form.Element = build;
			Assert.Equal(Normalized(build.GetXml()), Normalized(Editor.Text));
			Assert.False(Editor.Document.ReadOnly);
			Assert.False(_form.XmlChanged);

			TargetElement imported = Target("Imported");
			Assert.True(imported.Imported);
			_form.Element = imported;
			Assert.Contains("From the import", Editor.Text);
			Assert.True(Editor.Document.ReadOnly);
			Assert.True(EditorTextBox.ReadOnly);
		}

		[Fact]
		public void EditAndSave_ChangesTheElement()
		{
			TargetElement build = Target("Build");
			_form.Element = build;
			// Inserted just before Name= with a trailing space, giving <Target Condition="..."
			// Name="Build">, which stays well-formed.
			Editor.Caret.Offset = Editor.Text.IndexOf("Name=\"Build\"");
			Type(EditorTextBox, "Condition=\"'$(Configuration)' == 'Debug'\" ");
			Assert.True(_form.XmlChanged);

			Click("buttonSaveXml");

			Assert.False(_form.XmlChanged);
			Assert.Equal("'$(Configuration)' == 'Debug'", build.Condition);
			// A target is updated in place: the same object gets the condition and is reported
			// once.
			Assert.Same(build, _updated.Single());
		}

		[Fact]
		public void EditAndSave_OfATask_GivesANewTaskThroughReplaceTask()
		{
			TargetElement build = Target("Build");
			TaskElement oldTask = (TaskElement)build.Children.Single();
			_form.Element = oldTask;
			Editor.SelectedView.Selection.StartOffset = Editor.Text.IndexOf("Hello");
			Editor.SelectedView.Selection.EndOffset = Editor.Text.IndexOf("Hello") + "Hello".Length;
			Type(EditorTextBox, "Bye");

			Click("buttonSaveXml");

			// A task is replaced rather than changed: the save reports a new TaskElement, puts it
			// in the target's children and makes it the pane's Element.
			TaskElement newTask = (TaskElement)_updated.Single();
			Assert.NotSame(oldTask, newTask);
			Assert.Same(newTask, build.Children.Single());
			Assert.Same(newTask, _form.Element);
			Assert.Contains("Text=\"Bye\"", newTask.GetXml());
			Assert.Empty(_logged);
		}

		[Fact]
		public void Undo_RestoresTheText_AndClearsTheChange()
		{
			_form.Element = Target("Build");
			string original = Editor.Text;
			// The first "/>" in the Build target's XML closes its Message element.
			Editor.Caret.Offset = Editor.Text.IndexOf("/>");
			Type(EditorTextBox, "Importance=\"high\" ");
			Assert.True(_form.XmlChanged);

			// Undoing back to the text shown when Element was set clears XmlChanged.
			Click("buttonUndo");

			Assert.Equal(original, Editor.Text);
			Assert.False(_form.XmlChanged);
		}

		[Fact]
		public void WordWrap_Toggles()
		{
			_form.Element = Target("Build");
			Assert.Equal(WordWrapType.None, Editor.WordWrap);

			Click("buttonWordWrap");
			Assert.Equal(WordWrapType.Word, Editor.WordWrap);
			Assert.True(EditorTextBox.WordWrap);

			Click("buttonWordWrap");
			Assert.Equal(WordWrapType.None, Editor.WordWrap);
		}

		[Fact]
		public void AutoFormat_GivesTheIndentedXmlOnce()
		{
			_form.Element = Target("Build");
			EditorTextBox.SelectAll();
			// With all text selected, Type replaces the whole document with this one-line XML.
			Type(EditorTextBox, "<Target Name=\"Build\"><Message Text=\"Hello\" /></Target>");

			Click("buttonAutoFormat");

			// Nested elements are indented with one tab per level.
			Assert.Equal("<Target Name=\"Build\">\n\t<Message Text=\"Hello\" />\n</Target>", Normalized(Editor.Text));
			// A single Undo removes all of the formatting and returns the one-line text typed
			// before.
			Click("buttonUndo");
			Assert.Equal("<Target Name=\"Build\"><Message Text=\"Hello\" /></Target>", Editor.Text);
		}

		[Fact]
		public void CtrlF_FindsTheNextMatchFromTheCaret()
		{
			_form.Element = Target("Build");
			// True means the key was used; here the pane's key handling opens a FormFindInXml
			// owned by the pane.
			Assert.True(Press(_form, Keys.Control | Keys.F));
			FormFindInXml find = _form.OwnedForms.OfType<FormFindInXml>().Single();
			Assert.True(find.Visible);

			// The lowercase "message" matches "Message" because the search ignores case until
			// MatchCase is set.
			find.FindText = "message";
			Button findNext = find.Controls.OfType<Button>().Single(b => b.Text == "Find Next");
			findNext.PerformClick();
			int first = Editor.Text.IndexOf("Message");
			Assert.Equal(first, EditorTextBox.SelectionStart);
			Assert.Equal("Message".Length, EditorTextBox.SelectionLength);

			// From the end of that match the search wraps round to it again.
			findNext.PerformClick();
			Assert.Equal(first, EditorTextBox.SelectionStart);

			find.MatchCase = true;
			// No lowercase "message" stands in the text, so a case-sensitive search finds nothing.
			Assert.False(find.FindNext());
		}

		[Fact]
		public void CtrlSpace_OffersTheNamesThatFit_AndTheChosenNameLandsInTheText()
		{
			_form.Element = Target("Build");
			Editor.Caret.Offset = Editor.Text.IndexOf("</Target>");
			// Typed just before </Target>, so the element name is completed inside the target.
			Type(EditorTextBox, "<Mes");

			Assert.True(Press(_form, Keys.Control | Keys.Space));
			// Of the names offered inside a target, only Message starts with "Mes".
			Assert.Equal(new[] { "Message" }, Enumerable.Range(0, Editor.IntelliPrompt.MemberList.Count).Select(i => Editor.IntelliPrompt.MemberList[i].Text).ToArray());

			Assert.True(Press(EditorTextBox, Keys.Enter));
			// Enter completes "<Mes" to "<Message" and adds nothing else, leaving
			// "<Message</Target>".
			Assert.Contains("<Message</Target>", Editor.Text);
		}

		[Fact]
		public void TypingDollarParenthesis_OffersTheProperties_AndInsertsTheClosingParenthesis()
		{
			_form.Element = Target("Build");
			Editor.Caret.Offset = Editor.Text.IndexOf("Hello");
			Type(EditorTextBox, "$(");

			List<string> offered = Enumerable.Range(0, Editor.IntelliPrompt.MemberList.Count).Select(i => Editor.IntelliPrompt.MemberList[i].Text).ToList();
			Assert.Contains("Configuration", offered);
			Assert.Contains("OutDir", offered);

			// "Ou" narrows the offered properties to OutDir, which Enter inserts with the closing
			// parenthesis, before "Hello".
			Type(EditorTextBox, "Ou");
			Assert.True(Press(EditorTextBox, Keys.Enter));
			Assert.Contains("Text=\"$(OutDir)Hello\"", Editor.Text);

			// On a line whose text so far also stands on an earlier line, the name lands at the caret.
			Editor.Text = "<Target Name=\"Build\">\n\t<Message Text=\"$(OutDir)\" />\n\t<Message Text=\"\n</Target>";
			Editor.Caret.Offset = Editor.Text.IndexOf("\n</Target>");
			Type(EditorTextBox, "$(");
			Type(EditorTextBox, "Ou");
			Assert.True(Press(EditorTextBox, Keys.Enter));
			// The first Message line keeps its single "$(OutDir)"; only the third line gains one.
			Assert.Equal("<Target Name=\"Build\">\n\t<Message Text=\"$(OutDir)\" />\n\t<Message Text=\"$(OutDir)\n</Target>", Editor.Text);
		}

		[Fact]
		public void AnXmlMistakeOnSave_IsLogged_AndTheElementStaysAsItWas()
		{
			TargetElement build = Target("Build");
			TaskElement task = (TaskElement)build.Children.Single();
			string before = task.GetXml();
			_form.Element = task;
			Editor.Caret.Offset = Editor.Text.IndexOf("/>");
			// The quote after high is never closed, so the XML cannot be parsed on save.
			Type(EditorTextBox, "Importance=\"high ");

			Click("buttonSaveXml");

			Assert.NotEmpty(_logged);
			Assert.Contains(_logged, m => m.Severity == LogViewSeverity.Error);
			Assert.Empty(_updated);
			Assert.Same(task, build.Children.Single());
			Assert.Equal(before, task.GetXml());
			// The failed save leaves the edited text pending instead of discarding it.
			Assert.True(_form.XmlChanged);
		}

		[Fact]
		public void ItemListCell_TypingDollarParenthesis_ListsTheProjectProperties()
		{
			FormMain main = ShowMain(Project.ProjectElement.MSBuildProjectFullPath);
			try
			{
				// Selecting the only ItemGroup fills the item list, whose row 0 is the a.cs item
				// and whose cell 1 holds "a.cs".
				Assert.True(main.SelectElement(Project.ProjectElement.Children.OfType<ItemGroupElement>().Single()));
				main.ItemListPane.Activate();
				DataGridView grid = main.ItemListPane.Grid;
				grid.CurrentCell = grid.Rows[0].Cells[1];
				Assert.True(grid.BeginEdit(true));
				TextBox cell = (TextBox)grid.EditingControl;
				// The completion list is a child control of the grid, hidden until "$(" is typed.
				ListBox list = grid.Controls.OfType<ListBox>().Single();
				Assert.False(list.Visible);

				// The first key tells the grid's completion which text box is edited.
				Press(cell, Keys.End);
				// BeginEdit(true) may select the cell text; moving the caret to the end makes "$("
				// append to "a.cs" instead of replacing it.
				cell.SelectionStart = cell.TextLength;
				Type(cell, "$(");

				Assert.True(list.Visible);
				List<string> offered = list.Items.Cast<object>().Select(item => item.ToString()).ToList();
				Assert.Contains("Configuration", offered);
				Assert.Contains("OutDir", offered);

				Type(cell, "Con");
				Assert.Equal("Configuration", list.SelectedItem);
				Assert.True(Press(cell, Keys.Enter));
				Assert.False(list.Visible);
				// Choosing Configuration adds the name and its closing parenthesis after the text
				// that was there.
				Assert.Equal("a.cs$(Configuration)", cell.Text);
			}
			finally
			{
				// Closes the window even when an assertion fails: unsaved-change questions are
				// answered No, and any box the fallback closed fails the test.
				CloseMain(main);
			}
		}
	}
}
