using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BuildSidekick.ProjectDOM;
using Northwoods.Go;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The target diagram: a node per target of the open project, in build order, with the tasks
    /// of each target beside it. Arrows run from a target to the targets it depends on
    /// (DependsOnTargets) and from a target to its tasks. A click on a node raises
    /// <see cref="ElementActivated"/> (the main window selects the element); a double click
    /// toggles the breakpoint of the target or task (drawn as the red dot). While debugging, the
    /// main window marks the current node and the executed and skipped ones; the marks are kept
    /// per element, so they survive the diagram being rebuilt.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Only the targets that MSBuild would run under a name are drawn: where a name is defined
    /// more than once (in the project or its imports), the last definition, the one MSBuild runs.
    /// </para>
    /// <para>
    /// Build order: the project's InitialTargets, then the targets chosen in the build options
    /// (else DefaultTargets, else the first target), each after the targets it depends on. The
    /// targets no entry reaches follow in document order. Target lists often name their targets
    /// through properties ($(BuildDependsOn)); these are expanded with the values the property
    /// definitions outside targets give in document order, without evaluating conditions (a
    /// static reading: every definition counts). What that cannot expand (property functions,
    /// items) is left out, and so are the targets that BeforeTargets/AfterTargets hook in.
    /// </para>
    /// <para>
    /// Layout: targets in a column at the left, indented by how deep their dependencies go (so
    /// that an arrow to a dependency does not run along the column through other targets); the
    /// tasks of each target in a column to the right, from the target's row down. The diagram is
    /// rebuilt after each change of the project (ElementModified reaches the project element from
    /// every element below it); nodes are kept for the elements that stay.
    /// </para>
    /// </remarks>
    public class FormDiagram : DockContent
    {
        #region Constants

        private const string cTitle = "Diagram";
        private const float cMargin = 12;
        private const float cLevelIndent = 24;
        private const int cMaxIndentLevels = 8;
        private const float cTaskColumnGap = 48;
        private const float cTaskGap = 6;
        private const float cTargetGap = 18;
        private const char cTargetSeparator = ';';

        #endregion

        #region Fields

        private static readonly Pen DependencyPen = new Pen(Color.Firebrick, 1.5f);
        private static readonly Pen TaskLinkPen = new Pen(Color.Gray, 1f);
        private static readonly Regex PropertyReference = new Regex(@"\$\(\s*(?<name>[A-Za-z_][A-Za-z0-9_\-]*)\s*\)", RegexOptions.Compiled);

        private readonly GoView _view;
        private readonly Label _statusLabel;
        private ProjectElement _project;

        /// <summary>
        /// The node of each element shown (by reference).
        /// </summary>
        private Dictionary<BaseElement, ElementNode> _nodes = new Dictionary<BaseElement, ElementNode>();

        /// <summary>
        /// The nodes in diagram order: each target followed by its tasks.
        /// </summary>
        private readonly List<ElementNode> _nodeList = new List<ElementNode>();
        private readonly List<GoLink> _links = new List<GoLink>();

        /// <summary>
        /// The debug marks, per element; elements not in it are Unknown.
        /// </summary>
        private readonly Dictionary<BaseElement, ElementNode.DebugStatusT> _statuses = new Dictionary<BaseElement, ElementNode.DebugStatusT>();
        private BaseElement _current;
        private BaseElement _selected;
        private bool _rebuildPending;
        private bool _rebuildQueued;

        #endregion

        #region Constructor

        public FormDiagram()
        {
            Text = cTitle;
            TabText = cTitle;
            Name = "FormDiagram";
            Icon = Icon.FromHandle(Core.Properties.Resources.Targets.GetHicon());
            CloseButton = false;
            CloseButtonVisible = false;
            HideOnClose = true;
            DockAreas = DockAreas.Document | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockBottom | DockAreas.Float;
            ClientSize = new Size(600, 400);

            _view = new GoView();
            _view.Name = "goView";
            _view.Dock = DockStyle.Fill;
            _view.ObjectSingleClicked += View_ObjectSingleClicked;
            _view.ObjectDoubleClicked += View_ObjectDoubleClicked;

            _statusLabel = new Label();
            _statusLabel.Name = "labelStatus";
            _statusLabel.Dock = DockStyle.Top;
            _statusLabel.AutoSize = false;
            _statusLabel.Height = 20;
            _statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            _statusLabel.Padding = new Padding(4, 0, 4, 0);
            _statusLabel.BackColor = SystemColors.Info;
            _statusLabel.ForeColor = SystemColors.InfoText;
            _statusLabel.Visible = false;

            Controls.Add(_view);
            Controls.Add(_statusLabel);
        }

        #endregion

        #region Events

        /// <summary>
        /// A node was clicked: the element it stands for.
        /// </summary>
        public event EventHandler<ElementEventArgs> ElementActivated;

        #endregion

        #region Properties

        /// <summary>
        /// The diagram control.
        /// </summary>
        public GoView View
        {
            get { return _view; }
        }

        /// <summary>
        /// The project shown; null for none.
        /// </summary>
        public ProjectElement ProjectElement
        {
            get { return _project; }
        }

        /// <summary>
        /// The nodes in diagram order (each target followed by its tasks).
        /// </summary>
        public IList<ElementNode> Nodes
        {
            get
            {
                EnsureUpToDate();
                return _nodeList.AsReadOnly();
            }
        }

        /// <summary>
        /// The arrows: dependencies between targets, and from each target to its tasks.
        /// </summary>
        public IList<GoLink> Links
        {
            get
            {
                EnsureUpToDate();
                return _links.AsReadOnly();
            }
        }

        /// <summary>
        /// The element drawn current (while debugging); null for none.
        /// </summary>
        public BaseElement Current
        {
            get { return _current; }
        }

        /// <summary>
        /// The text of the strip above the diagram (the debugger's state); empty hides it.
        /// </summary>
        public string StatusText
        {
            get { return _statusLabel.Text; }
            set
            {
                _statusLabel.Text = value ?? String.Empty;
                _statusLabel.Visible = !String.IsNullOrEmpty(value);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Shows a project (null empties the diagram) and follows its changes. The debug marks
        /// are dropped.
        /// </summary>
        public void LoadProject(ProjectElement project)
        {
            if (_project != null)
            {
                _project.ElementModified -= Project_ElementModified;
            }
            _project = project;
            if (_project != null)
            {
                _project.ElementModified += Project_ElementModified;
            }
            _statuses.Clear();
            _current = null;
            _selected = null;
            _nodes = new Dictionary<BaseElement, ElementNode>();
            RebuildDiagram();
        }

        /// <summary>
        /// Lays the diagram out again from the project.
        /// </summary>
        public void RebuildDiagram()
        {
            _rebuildPending = false;
            Point scroll = new Point(-_view.AutoScrollPosition.X, -_view.AutoScrollPosition.Y);

            Dictionary<BaseElement, ElementNode> oldNodes = _nodes;
            Dictionary<BaseElement, ElementNode> nodes = new Dictionary<BaseElement, ElementNode>();
            _nodeList.Clear();
            _links.Clear();
            _view.Document.Clear();

            if (_project == null)
            {
                _nodes = nodes;
                return;
            }

            Dictionary<string, string> properties = GetStaticProperties(_project);
            List<TargetElement> targets = GetTargetsInBuildOrder(_project, properties);
            Dictionary<string, TargetElement> byName = new Dictionary<string, TargetElement>(StringComparer.OrdinalIgnoreCase);
            foreach (TargetElement target in targets)
            {
                byName[target.Name] = target;
            }

            // The nodes first, so that their sizes are known for the layout.
            List<KeyValuePair<ElementNode, List<ElementNode>>> rows = new List<KeyValuePair<ElementNode, List<ElementNode>>>();
            foreach (TargetElement target in targets)
            {
                ElementNode targetNode = GetNode(oldNodes, nodes, target, null);
                if (targetNode == null)
                {
                    continue;
                }
                List<ElementNode> taskNodes = new List<ElementNode>();
                foreach (TaskElement task in GetTasks(target))
                {
                    ElementNode taskNode = GetNode(oldNodes, nodes, task, targetNode);
                    if (taskNode != null)
                    {
                        taskNodes.Add(taskNode);
                    }
                }
                rows.Add(new KeyValuePair<ElementNode, List<ElementNode>>(targetNode, taskNodes));
            }
            _nodes = nodes;

            // Indentation by dependency depth, and the width of the target column.
            Dictionary<TargetElement, int> levels = new Dictionary<TargetElement, int>();
            float taskColumn = 0;
            foreach (KeyValuePair<ElementNode, List<ElementNode>> row in rows)
            {
                TargetElement target = (TargetElement)row.Key.UserObject;
                int level = Math.Min(GetLevel(target, byName, properties, levels, new HashSet<TargetElement>()), cMaxIndentLevels);
                taskColumn = Math.Max(taskColumn, cMargin + level * cLevelIndent + row.Key.Bounds.Width);
            }
            taskColumn += cTaskColumnGap;

            float y = cMargin;
            foreach (KeyValuePair<ElementNode, List<ElementNode>> row in rows)
            {
                ElementNode targetNode = row.Key;
                TargetElement target = (TargetElement)targetNode.UserObject;
                int level = Math.Min(levels[target], cMaxIndentLevels);
                targetNode.Position = new PointF(cMargin + level * cLevelIndent, y);
                float bottom = y + targetNode.Bounds.Height;
                float taskY = y;
                foreach (ElementNode taskNode in row.Value)
                {
                    taskNode.Position = new PointF(taskColumn, taskY);
                    taskY += taskNode.Bounds.Height + cTaskGap;
                    bottom = Math.Max(bottom, taskNode.Bounds.Bottom);
                }
                y = bottom + cTargetGap;
            }

            // The arrows go in first, so that the nodes are drawn over them.
            foreach (KeyValuePair<ElementNode, List<ElementNode>> row in rows)
            {
                TargetElement target = (TargetElement)row.Key.UserObject;
                foreach (string name in GetDependsOn(target, properties))
                {
                    TargetElement dependency;
                    ElementNode dependencyNode;
                    if (byName.TryGetValue(name, out dependency) && dependency != target &&
                        nodes.TryGetValue(dependency, out dependencyNode))
                    {
                        AddLink(new GoLink(row.Key, dependencyNode, DependencyPen));
                    }
                }
                foreach (ElementNode taskNode in row.Value)
                {
                    AddLink(new GoLink(row.Key, taskNode, TaskLinkPen));
                }
            }
            foreach (KeyValuePair<ElementNode, List<ElementNode>> row in rows)
            {
                _nodeList.Add(row.Key);
                _view.Document.Add(row.Key);
                foreach (ElementNode taskNode in row.Value)
                {
                    _nodeList.Add(taskNode);
                    _view.Document.Add(taskNode);
                }
            }

            // Marks of elements that are gone are dropped.
            foreach (BaseElement element in new List<BaseElement>(_statuses.Keys))
            {
                if (!nodes.ContainsKey(element))
                {
                    _statuses.Remove(element);
                }
            }
            if (_current != null && !nodes.ContainsKey(_current))
            {
                _current = null;
            }
            ElementNode selectedNode;
            if (_selected != null && nodes.TryGetValue(_selected, out selectedNode))
            {
                _view.Selection.Select(selectedNode);
            }
            _view.AutoScrollPosition = scroll;
            _view.Invalidate();
        }

        /// <summary>
        /// The node of a target or task; null when the diagram does not show it.
        /// </summary>
        public ElementNode FindNode(BaseElement element)
        {
            EnsureUpToDate();
            ElementNode node;
            if (element != null && _nodes.TryGetValue(element, out node))
            {
                return node;
            }
            return null;
        }

        /// <summary>
        /// Selects the node of an element and scrolls it into view, without raising
        /// ElementActivated; an element without a node clears the selection.
        /// </summary>
        public void SelectElement(BaseElement element)
        {
            _selected = element;
            ElementNode node = FindNode(element);
            if (node == null)
            {
                _view.Selection.Clear();
                return;
            }
            _view.Selection.Select(node);
            _view.EnsureVisible(node);
        }

        /// <summary>
        /// Clears the debug marks: no current node, every node Unknown.
        /// </summary>
        public void ResetDebugState()
        {
            _statuses.Clear();
            _current = null;
            foreach (ElementNode node in _nodes.Values)
            {
                node.SetCurrent(false);
                node.DebugStatus = ElementNode.DebugStatusT.Unknown;
            }
            _view.Invalidate();
        }

        /// <summary>
        /// Draws the node of an element as the current one (null: none) and scrolls it into view.
        /// </summary>
        public void SetCurrent(BaseElement element)
        {
            EnsureUpToDate();
            ElementNode node;
            if (_current != null && _nodes.TryGetValue(_current, out node))
            {
                node.SetCurrent(false);
            }
            _current = element;
            if (element != null && _nodes.TryGetValue(element, out node))
            {
                node.SetCurrent(true);
                _view.EnsureVisible(node);
            }
            _view.Invalidate();
        }

        /// <summary>
        /// Marks the node of an element as executed, skipped or unknown.
        /// </summary>
        public void SetDebugStatus(BaseElement element, ElementNode.DebugStatusT status)
        {
            if (element == null)
            {
                return;
            }
            EnsureUpToDate();
            if (status == ElementNode.DebugStatusT.Unknown)
            {
                _statuses.Remove(element);
            }
            else
            {
                _statuses[element] = status;
            }
            ElementNode node;
            if (_nodes.TryGetValue(element, out node))
            {
                node.DebugStatus = status;
                _view.Invalidate();
            }
        }

        /// <summary>
        /// The debug mark of an element.
        /// </summary>
        public ElementNode.DebugStatusT GetDebugStatus(BaseElement element)
        {
            ElementNode.DebugStatusT status;
            if (element != null && _statuses.TryGetValue(element, out status))
            {
                return status;
            }
            return ElementNode.DebugStatusT.Unknown;
        }

        /// <summary>
        /// Toggles the breakpoint of a target or task. False when the element takes none.
        /// </summary>
        public static bool ToggleBreakpoint(BaseElement element)
        {
            IDebugable debugable = element as IDebugable;
            if (debugable == null)
            {
                return false;
            }
            debugable.Breakpoint = !debugable.Breakpoint;
            return true;
        }

        #endregion

        #region Targets and build order

        /// <summary>
        /// The targets MSBuild runs under each name: for a name defined more than once, the last
        /// definition in evaluation order (imports in the place they are imported), in the order
        /// of first appearance of the name.
        /// </summary>
        public static List<TargetElement> GetEffectiveTargets(ProjectElement project)
        {
            List<string> names = new List<string>();
            Dictionary<string, TargetElement> byName = new Dictionary<string, TargetElement>(StringComparer.OrdinalIgnoreCase);
            if (project != null)
            {
                CollectTargets(project, names, byName);
            }
            List<TargetElement> targets = new List<TargetElement>();
            foreach (string name in names)
            {
                targets.Add(byName[name]);
            }
            return targets;
        }

        private static void CollectTargets(BaseElement element, List<string> names, Dictionary<string, TargetElement> byName)
        {
            foreach (BaseElement child in element.Children)
            {
                if (child == null)
                {
                    continue;
                }
                TargetElement target = child as TargetElement;
                if (target != null)
                {
                    string name = target.Name ?? String.Empty;
                    if (!byName.ContainsKey(name))
                    {
                        names.Add(name);
                    }
                    byName[name] = target;
                    // Targets hold no targets.
                    continue;
                }
                CollectTargets(child, names, byName);
            }
        }

        /// <summary>
        /// The effective targets in build order (see the class remarks).
        /// </summary>
        private static List<TargetElement> GetTargetsInBuildOrder(ProjectElement project, Dictionary<string, string> properties)
        {
            List<TargetElement> targets = GetEffectiveTargets(project);
            Dictionary<string, TargetElement> byName = new Dictionary<string, TargetElement>(StringComparer.OrdinalIgnoreCase);
            foreach (TargetElement target in targets)
            {
                byName[target.Name ?? String.Empty] = target;
            }

            List<string> entries = new List<string>();
            if (project != null)
            {
                entries.AddRange(SplitTargetList(Expand(project.InitialTargets, properties)));
                List<string> chosen = GetChosenTargets();
                if (chosen.Count == 0)
                {
                    chosen = SplitTargetList(Expand(project.DefaultTargets, properties));
                }
                if (chosen.Count == 0 && targets.Count > 0)
                {
                    chosen.Add(targets[0].Name);
                }
                entries.AddRange(chosen);
            }

            List<TargetElement> ordered = new List<TargetElement>();
            HashSet<TargetElement> visited = new HashSet<TargetElement>();
            foreach (string entry in entries)
            {
                TargetElement target;
                if (byName.TryGetValue(entry, out target))
                {
                    Visit(target, byName, properties, visited, ordered);
                }
            }
            foreach (TargetElement target in targets)
            {
                if (!visited.Contains(target))
                {
                    visited.Add(target);
                    ordered.Add(target);
                }
            }
            return ordered;
        }

        /// <summary>
        /// The targets chosen in the build options of the open project (none: the defaults).
        /// </summary>
        private static List<string> GetChosenTargets()
        {
            try
            {
                if (Project.BuildConfiguration != null && Project.ProjectElement != null)
                {
                    return Project.BuildConfiguration.FillBuildTargets();
                }
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, e.Message);
            }
            return new List<string>();
        }

        private static void Visit(TargetElement target, Dictionary<string, TargetElement> byName, Dictionary<string, string> properties,
            HashSet<TargetElement> visited, List<TargetElement> ordered)
        {
            if (!visited.Add(target))
            {
                return;
            }
            foreach (string name in GetDependsOn(target, properties))
            {
                TargetElement dependency;
                if (byName.TryGetValue(name, out dependency))
                {
                    Visit(dependency, byName, properties, visited, ordered);
                }
            }
            ordered.Add(target);
        }

        /// <summary>
        /// The names in a target's DependsOnTargets, its property references expanded.
        /// </summary>
        private static List<string> GetDependsOn(TargetElement target, Dictionary<string, string> properties)
        {
            return SplitTargetList(Expand(target.DependsOnTargets, properties));
        }

        /// <summary>
        /// The values of the project's properties as a static reading gives them: the property
        /// definitions outside targets (imports included) in document order, each expanded with
        /// the values before it; conditions are not evaluated.
        /// </summary>
        public static Dictionary<string, string> GetStaticProperties(ProjectElement project)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (project != null)
            {
                CollectProperties(project, values);
            }
            return values;
        }

        private static void CollectProperties(BaseElement element, Dictionary<string, string> values)
        {
            foreach (BaseElement child in element.Children)
            {
                if (child == null || child is TargetElement)
                {
                    continue;
                }
                PropertyElement property = child as PropertyElement;
                if (property != null)
                {
                    if (!String.IsNullOrEmpty(property.Name))
                    {
                        values[property.Name] = Expand(property.Value, values);
                    }
                    continue;
                }
                CollectProperties(child, values);
            }
        }

        /// <summary>
        /// Replaces each $(Name) by its value (empty for a property not defined, as MSBuild does);
        /// other references (property functions, items) stay.
        /// </summary>
        public static string Expand(string text, IDictionary<string, string> properties)
        {
            if (String.IsNullOrEmpty(text))
            {
                return String.Empty;
            }
            return PropertyReference.Replace(text, delegate(Match match)
            {
                string value;
                return properties.TryGetValue(match.Groups["name"].Value, out value) ? value : String.Empty;
            });
        }

        /// <summary>
        /// The target names of a semicolon-separated list; entries holding a property or item
        /// reference are left out.
        /// </summary>
        public static List<string> SplitTargetList(string list)
        {
            List<string> names = new List<string>();
            if (String.IsNullOrEmpty(list))
            {
                return names;
            }
            foreach (string part in list.Split(cTargetSeparator))
            {
                string name = part.Trim();
                if (name.Length == 0 || name.Contains("$(") || name.Contains("@(") || name.Contains("%("))
                {
                    continue;
                }
                names.Add(name);
            }
            return names;
        }

        /// <summary>
        /// The tasks of a target, in document order.
        /// </summary>
        public static List<TaskElement> GetTasks(TargetElement target)
        {
            List<TaskElement> tasks = new List<TaskElement>();
            foreach (BaseElement child in target.Children)
            {
                TaskElement task = child as TaskElement;
                if (task != null)
                {
                    tasks.Add(task);
                }
            }
            return tasks;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// The node of an element: the one it had (refreshed), or a new one; null when the element
        /// cannot be drawn.
        /// </summary>
        private ElementNode GetNode(Dictionary<BaseElement, ElementNode> oldNodes, Dictionary<BaseElement, ElementNode> nodes,
            BaseElement element, ElementNode parentTarget)
        {
            if (nodes.ContainsKey(element))
            {
                // The same element twice (cannot happen for effective targets); drawn once.
                return null;
            }
            ElementNode node;
            if (!oldNodes.TryGetValue(element, out node))
            {
                node = element is TargetElement ? (ElementNode)new TargetElementNode(true) : new TaskElementNode(true);
            }
            try
            {
                // Setting it again refreshes the label and the tooltip, and restyles the node.
                node.UserObject = element;
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, String.Format("The diagram cannot draw {0}: {1}", element.Name, e));
                return null;
            }
            node.ParentTarget = parentTarget;
            node.SetCurrent(element == _current);
            ElementNode.DebugStatusT status;
            node.DebugStatus = _statuses.TryGetValue(element, out status) ? status : ElementNode.DebugStatusT.Unknown;
            nodes[element] = node;
            return node;
        }

        private void AddLink(GoLink link)
        {
            _links.Add(link);
            _view.Document.Add(link);
        }

        /// <summary>
        /// How deep the dependencies of a target go: 0 without dependencies in the diagram. A
        /// cycle counts as no further dependency.
        /// </summary>
        private static int GetLevel(TargetElement target, Dictionary<string, TargetElement> byName, Dictionary<string, string> properties,
            Dictionary<TargetElement, int> levels, HashSet<TargetElement> path)
        {
            int level;
            if (levels.TryGetValue(target, out level))
            {
                return level;
            }
            if (!path.Add(target))
            {
                return 0;
            }
            level = 0;
            foreach (string name in GetDependsOn(target, properties))
            {
                TargetElement dependency;
                if (byName.TryGetValue(name, out dependency) && !path.Contains(dependency))
                {
                    level = Math.Max(level, GetLevel(dependency, byName, properties, levels, path) + 1);
                }
            }
            path.Remove(target);
            levels[target] = level;
            return level;
        }

        private void Project_ElementModified(object sender, EventArgs e)
        {
            // A change comes as several events (the element and each of its ancestors); the
            // diagram is laid out once, when they are over.
            _rebuildPending = true;
            if (_rebuildQueued)
            {
                return;
            }
            if (IsHandleCreated && !IsDisposed)
            {
                _rebuildQueued = true;
                BeginInvoke(new MethodInvoker(delegate
                {
                    _rebuildQueued = false;
                    EnsureUpToDate();
                }));
            }
        }

        private void EnsureUpToDate()
        {
            if (_rebuildPending && !IsDisposed)
            {
                RebuildDiagram();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            EnsureUpToDate();
        }

        private void View_ObjectSingleClicked(object sender, GoObjectEventArgs e)
        {
            ElementNode node = e.GoObject as ElementNode;
            if (node == null || e.Buttons != MouseButtons.Left)
            {
                return;
            }
            BaseElement element = node.UserObject as BaseElement;
            _selected = element;
            EventHandler<ElementEventArgs> handler = ElementActivated;
            if (handler != null && element != null)
            {
                handler(this, new ElementEventArgs(element));
            }
        }

        private void View_ObjectDoubleClicked(object sender, GoObjectEventArgs e)
        {
            ElementNode node = e.GoObject as ElementNode;
            if (node == null || e.Buttons != MouseButtons.Left)
            {
                return;
            }
            ToggleBreakpoint(node.UserObject as BaseElement);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _project != null)
            {
                _project.ElementModified -= Project_ElementModified;
                _project = null;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
