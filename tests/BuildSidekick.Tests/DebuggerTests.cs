using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BuildSidekick.Controls;
using BuildSidekick.Forms;
using BuildSidekick.ProjectDOM;
using Northwoods.Go;
using Xunit;
using static BuildSidekick.Tests.TestEnvironment;
using static BuildSidekick.Tests.WindowHelpers;

namespace BuildSidekick.Tests
{
    /// <summary>
    /// The debugger and the target diagram, through the main window's Debug menu, on projects the
    /// tests write: breakpoints, pauses with Globals and Autos, Step, Continue, Stop, the skipped
    /// and executed marks; and the diagram's nodes, links, clicks and rebuilds. Debug runs are
    /// builds in an AppDomain of their own and asynchronous, so the tests pump the message loop
    /// until the window reaches the state they wait for. A box that opens fails the test (ShowMain
    /// and CloseMain see to it).
    /// </summary>
    [Collection(ProjectDomCollection.Name)]
    public class DebuggerTests
    {
        private const string cBody = @"
  <PropertyGroup>
    <Greeting>Hello</Greeting>
    <OtherDependsOn>Never</OtherDependsOn>
  </PropertyGroup>
  <ItemGroup>
    <Src Include=""a.txt;b.txt"" />
  </ItemGroup>
  <Target Name=""Prepare"">
    <CreateProperty Value=""made by Prepare"">
      <Output TaskParameter=""Value"" PropertyName=""Made"" />
    </CreateProperty>
  </Target>
  <Target Name=""Never"" Condition=""'$(Never)' == 'true'"">
    <Message Text=""never runs"" />
  </Target>
  <Target Name=""Main"" DependsOnTargets=""Prepare;Never"">
    <Message Text=""$(Greeting) $(Made) @(Src)"" Importance=""high"" />
    <Message Text=""second task ran"" Importance=""high"" />
  </Target>
  <Target Name=""Other"" DependsOnTargets=""$(OtherDependsOn)"">
    <Message Text=""other ran"" Importance=""high"" />
  </Target>";

        public DebuggerTests()
        {
            TestEnvironment.Ensure();
        }

        #region Helpers

        private static string WriteProject()
        {
            return NewProject(cBody, "Main");
        }

        private static TaskElement Task(string target, int index)
        {
            return Target(target).Children.OfType<TaskElement>().ElementAt(index);
        }

        private static bool IsCurrent(ElementNode node)
        {
            // SetCurrent draws the border four pixels wide.
            return ((GoShape)node.Background).Pen.Width == 4;
        }

        private static DataTable Grid(FormWatch pane)
        {
            return pane.Controls.OfType<DataGridView>().Single().DataSource as DataTable;
        }

        private static T Field<T>(FormWatch pane, string name)
        {
            return (T)typeof(FormWatch).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pane);
        }

        private static void MouseOnNode(GoView view, GoObject node, bool doubleClick)
        {
            System.Drawing.RectangleF bounds = node.Bounds;
            System.Drawing.Point point = view.ConvertDocToView(new System.Drawing.PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, doubleClick ? 2 : 1, point.X, point.Y, 0);
            Raise(view, "OnMouseDown", args);
            Raise(view, "OnMouseUp", args);
            Raise(view, "OnMouseClick", args);
            if (doubleClick)
            {
                Raise(view, "OnMouseDoubleClick", args);
            }
            Pump(50);
        }

        #endregion

        [Fact]
        public void BreakpointOnTask_PausesThere_WithGlobalsAndAutos_ThenStepAndContinue()
        {
            FormMain form = ShowMain(WriteProject());
            try
            {
                FormDiagram diagram = form.DiagramPane;
                TaskElement first = Task("Main", 0);
                TaskElement second = Task("Main", 1);

                // F9 on the tree (it goes up to the window's menu shortcuts) sets the breakpoint,
                // drawn by the node.
                Assert.True(form.SelectElement(first));
                Assert.True(Press(form.ProjectTree, Keys.F9), "F9 was not taken");
                Assert.True(((IDebugable)first).Breakpoint);

                form.StartDebuggingMenuItem.PerformClick();
                Assert.True(form.IsDebugging, "debugging did not start");
                Assert.True(PumpUntil(() => form.IsDebuggerPaused), "the debugger did not pause");

                // Paused at the task with the breakpoint, drawn current and selected.
                Assert.Same(first, form.PausedElement);
                Assert.Equal(DebugStopType.OnBreakpoint, form.PauseReason);
                Assert.Same(first, diagram.Current);
                Assert.True(IsCurrent(diagram.FindNode(first)));
                Assert.False(IsCurrent(diagram.FindNode(Target("Main"))));
                Assert.Same(first, form.ProjectTree.SelectedElement);
                Assert.Contains("Paused", diagram.StatusText);

                // What ran before is Executed, the target whose condition is false Skipped.
                Assert.Equal(ElementNode.DebugStatusT.Executed, diagram.FindNode(Target("Prepare")).DebugStatus);
                Assert.Equal(ElementNode.DebugStatusT.Executed, diagram.FindNode(Task("Prepare", 0)).DebugStatus);
                Assert.Equal(ElementNode.DebugStatusT.Skipped, diagram.FindNode(Target("Never")).DebugStatus);
                Assert.Equal(ElementNode.DebugStatusT.Unknown, diagram.FindNode(Task("Never", 0)).DebugStatus);
                Assert.Equal(ElementNode.DebugStatusT.Unknown, diagram.FindNode(Target("Main")).DebugStatus);
                Assert.Equal(ElementNode.DebugStatusT.Unknown, diagram.FindNode(second).DebugStatus);
                Assert.Equal(ElementNode.DebugStatusT.Unknown, diagram.FindNode(Target("Other")).DebugStatus);

                // Globals: the property CreateProperty made is new since the start, so it
                // comes first and is highlighted.
                DataTable globals = Grid(form.GlobalsPane);
                Assert.NotNull(globals);
                Assert.Equal("Made", globals.Rows[0]["Name"]);
                Assert.Equal("made by Prepare", globals.Rows[0]["Value"]);
                List<DataRow> newProperties = Field<List<DataRow>>(form.GlobalsPane, "_newProperties");
                Assert.Equal(new[] { "Made" }, newProperties.Select(r => (string)r["Name"]).ToArray());
                Assert.Contains(globals.Rows.Cast<DataRow>(), r => (string)r["Name"] == "Greeting" && (string)r["Value"] == "Hello");

                // Autos: what the task references, with the values of now.
                DataTable autos = Grid(form.AutosPane);
                Assert.Equal(new[] { "Greeting=Hello", "Made=made by Prepare" },
                    autos.Rows.Cast<DataRow>().Select(r => r["Name"] + "=" + r["Value"]).OrderBy(s => s).ToArray());
                DataTable autoItems = Field<DataTable>(form.AutosPane, "_items");
                Assert.Equal(new[] { "Src=a.txt", "Src=b.txt" },
                    autoItems.Rows.Cast<DataRow>().Select(r => r["Name"] + "=" + r["Value"]).OrderBy(s => s).ToArray());

                // Step: the next task.
                form.StepMenuItem.PerformClick();
                Assert.True(PumpUntil(() => form.IsDebuggerPaused && form.PausedElement == second), "Step did not stop at the next task");
                Assert.Equal(DebugStopType.OnNextElement, form.PauseReason);
                Assert.True(IsCurrent(diagram.FindNode(second)));
                Assert.False(IsCurrent(diagram.FindNode(first)));
                Assert.Equal(ElementNode.DebugStatusT.Executed, diagram.FindNode(first).DebugStatus);
                Assert.Same(second, form.ProjectTree.SelectedElement);
                // That task references nothing.
                Assert.Empty(Grid(form.AutosPane).Rows.Cast<DataRow>());

                // Continue: no breakpoint is left, so the build runs to its end.
                form.ContinueMenuItem.PerformClick();
                Assert.True(PumpUntil(() => !form.IsBuilding), "the build did not end");
                Assert.False(form.IsDebugging);
                Assert.True(form.LastBuildResult.Success);
                Assert.False(form.LastBuildResult.Stopped);
                Assert.Contains("second task ran", form.ConsolePane.ConsoleText);
                foreach (BaseElement element in new BaseElement[] { Target("Prepare"), Task("Prepare", 0), Target("Main"), first, second })
                {
                    Assert.Equal(ElementNode.DebugStatusT.Executed, diagram.FindNode(element).DebugStatus);
                    Assert.False(IsCurrent(diagram.FindNode(element)));
                }
                Assert.Equal(ElementNode.DebugStatusT.Skipped, diagram.FindNode(Target("Never")).DebugStatus);
                Assert.Equal(ElementNode.DebugStatusT.Unknown, diagram.FindNode(Target("Other")).DebugStatus);
                Assert.Null(diagram.Current);
                // The watches are cleared at the end.
                Assert.Null(Grid(form.GlobalsPane));
                Assert.Null(Grid(form.AutosPane));
                Assert.Contains("succeeded", diagram.StatusText);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void StopDuringPause_EndsTheBuild()
        {
            FormMain form = ShowMain(WriteProject());
            try
            {
                TaskElement first = Task("Main", 0);
                Assert.True(form.ToggleBreakpoint(first));

                form.StartDebuggingMenuItem.PerformClick();
                Assert.True(PumpUntil(() => form.IsDebuggerPaused), "the debugger did not pause");
                Assert.Same(first, form.PausedElement);

                form.StopDebuggingMenuItem.PerformClick();
                Assert.True(PumpUntil(() => !form.IsBuilding), "the build did not end");
                Assert.False(form.IsDebugging);
                Assert.True(form.LastBuildResult.Stopped);
                Assert.False(form.LastBuildResult.Success);
                // The StopLogger ended the build at its next event: the held task and the
                // one after it never ran.
                Assert.DoesNotContain("second task ran", form.ConsolePane.ConsoleText);
                Assert.DoesNotContain("Hello made by Prepare", form.ConsolePane.ConsoleText);
                Assert.Null(form.DiagramPane.Current);
                Assert.Contains("stopped", form.DiagramPane.StatusText);
                // What was running when it stopped is not marked as run.
                Assert.Equal(ElementNode.DebugStatusT.Unknown, form.DiagramPane.FindNode(first).DebugStatus);
                Assert.Equal(ElementNode.DebugStatusT.Unknown, form.DiagramPane.FindNode(Target("Main")).DebugStatus);

                // The window is ready for the next run: Step from the start stops at the
                // first target, Prepare (Mono runs a target's dependencies before it).
                Assert.True(form.ToggleBreakpoint(first));
                form.StepMenuItem.PerformClick();
                Assert.True(PumpUntil(() => form.IsDebuggerPaused), "Step did not start debugging");
                Assert.Same(Target("Prepare"), form.PausedElement);
                Assert.Equal(DebugStopType.OnNextElement, form.PauseReason);
                // A new run starts with clean marks.
                Assert.Equal(ElementNode.DebugStatusT.Unknown, form.DiagramPane.FindNode(Target("Never")).DebugStatus);

                // The Build menu's Stop lets go of a held build too.
                form.StopBuildMenuItem.PerformClick();
                Assert.True(PumpUntil(() => !form.IsBuilding), "the build did not end");
                Assert.True(form.LastBuildResult.Stopped);
                Assert.DoesNotContain("second task ran", form.ConsolePane.ConsoleText);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void Diagram_ShowsTargetsInBuildOrder_WithTasksAndLinks_AndFollowsTheProject()
        {
            // The project is changed, and closed without saving.
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.No))
            {
                FormMain form = ShowMain(WriteProject());
                try
                {
                    FormDiagram diagram = form.DiagramPane;
                    GoView view = diagram.View;

                    // A node per target in build order (Main's dependencies before it, then the
                    // target no entry reaches), each followed by its tasks.
                    Assert.Equal(new[] { "Prepare", "CreateProperty", "Never", "Message", "Main", "Message", "Message", "Other", "Message" },
                        diagram.Nodes.Select(n => ((BaseElement)n.UserObject).Name).ToArray());
                    Assert.IsType<TargetElementNode>(diagram.FindNode(Target("Main")));
                    Assert.IsType<TaskElementNode>(diagram.FindNode(Task("Main", 0)));
                    Assert.Same(diagram.FindNode(Target("Main")), diagram.FindNode(Task("Main", 1)).ParentTarget);
                    Assert.Same(Target("Other"), diagram.FindNode(Target("Other")).UserObject);
                    Assert.True(diagram.Nodes.All(n => view.Document.Contains(n)));

                    // Targets in a column, their tasks beside them, each target's row below the
                    // tasks of the one before.
                    float targetsRight = diagram.Nodes.OfType<TargetElementNode>().Max(n => n.Bounds.Right);
                    Assert.True(diagram.Nodes.OfType<TaskElementNode>().All(n => n.Bounds.Left > targetsRight));
                    Assert.Equal(diagram.FindNode(Target("Main")).Bounds.Top, diagram.FindNode(Task("Main", 0)).Bounds.Top);
                    Assert.True(diagram.FindNode(Task("Main", 1)).Bounds.Top > diagram.FindNode(Task("Main", 0)).Bounds.Bottom);
                    Assert.True(diagram.FindNode(Target("Other")).Bounds.Top > diagram.FindNode(Task("Main", 1)).Bounds.Bottom);

                    // Links: Main depends on Prepare and Never, Other on Never (through a property);
                    // each target to each of its tasks.
                    Func<GoLink, string> describe = l => ((BaseElement)l.FromNode.UserObject).Name + ">" + ((BaseElement)l.ToNode.UserObject).Name;
                    string[] targetLinks = diagram.Links.Where(l => l.ToNode is TargetElementNode).Select(describe).OrderBy(s => s).ToArray();
                    Assert.Equal(new[] { "Main>Never", "Main>Prepare", "Other>Never" }, targetLinks);
                    Assert.Equal(5, diagram.Links.Count(l => l.ToNode is TaskElementNode));
                    Assert.Contains(diagram.Links, l => l.FromNode == diagram.FindNode(Target("Main")) && l.ToNode == diagram.FindNode(Task("Main", 1)));

                    // A click on a node selects its element in the tree (and the Properties pane).
                    MouseOnNode(view, diagram.FindNode(Target("Other")), false);
                    Assert.Same(Target("Other"), form.ProjectTree.SelectedElement);
                    Assert.Same(Target("Other"), form.PropertiesPane.Element);
                    // Selecting in the tree selects the node.
                    form.SelectElement(Task("Main", 0));
                    Assert.Same(diagram.FindNode(Task("Main", 0)), view.Selection.Primary);

                    // A double click toggles the breakpoint; so does F9 on the tree.
                    TaskElement otherTask = Task("Other", 0);
                    MouseOnNode(view, diagram.FindNode(otherTask), true);
                    Assert.True(((IDebugable)otherTask).Breakpoint);
                    MouseOnNode(view, diagram.FindNode(otherTask), true);
                    Assert.False(((IDebugable)otherTask).Breakpoint);
                    form.SelectElement(Target("Never"));
                    Assert.True(Press(form.ProjectTree, Keys.F9));
                    Assert.True(((IDebugable)Target("Never")).Breakpoint);
                    form.DeleteAllBreakpointsMenuItem.PerformClick();
                    Assert.False(((IDebugable)Target("Never")).Breakpoint);

                    // The diagram follows the project: a task removed, a dependency changed.
                    ElementNode keptNode = diagram.FindNode(Task("Main", 0));
                    TaskElement removed = Task("Main", 1);
                    Target("Main").RemoveChild(removed);
                    Target("Main").DependsOnTargets = "Prepare;Other";
                    Pump(100);
                    Assert.Null(diagram.FindNode(removed));
                    // The node of a task that stays is kept.
                    Assert.True(view.Document.Contains(keptNode));
                    Assert.Same(keptNode, diagram.FindNode(Task("Main", 0)));
                    Assert.Equal(new[] { "Prepare", "CreateProperty", "Never", "Message", "Other", "Message", "Main", "Message" },
                        diagram.Nodes.Select(n => ((BaseElement)n.UserObject).Name).ToArray());
                    targetLinks = diagram.Links.Where(l => l.ToNode is TargetElementNode).Select(describe).OrderBy(s => s).ToArray();
                    Assert.Equal(new[] { "Main>Other", "Main>Prepare", "Other>Never" }, targetLinks);

                    // Closing the project empties it.
                    Assert.True(form.CloseCurrentProject());
                    Assert.Empty(diagram.Nodes);
                    Assert.Equal(0, view.Document.Count);
                }
                finally
                {
                    CloseMain(form);
                }
                Assert.Single(answerer.Messages);
                Assert.Contains("unsaved changes", answerer.Messages[0]);
            }
        }
    }
}
