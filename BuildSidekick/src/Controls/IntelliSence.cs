using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// Auto-completion engine (the class name keeps the spelling its callers use). It reads one line
    /// of text and a 0-based caret column, works out which kind of name is being typed there, and
    /// fills the ListBox it was given with the names that fit, taken from the loaded project
    /// (<see cref="ElementListProvider"/>) and from the DOM element types.
    /// <para>Grid mode (<c>rawXmlMode == false</c>; DataGridViewIntelliSense, PropertyGridIntelliSense):
    /// only <c>$(</c> property, <c>@(</c> item and <c>%(</c> metadata references. It watches the edited
    /// TextBox, shows the ListBox below it, handles Up/Down/PageUp/PageDown/Enter/Tab/Esc (and Ctrl+Space
    /// to open the list on demand), and inserts the choice with its closing <c>)</c>.</para>
    /// <para>XML mode (FormRawXml): also element names (the children the MSBuild schema allows under the
    /// enclosing element found on the same line), attribute names of the tag (from the DOM type's
    /// writable properties, or a task's parameters) and target names inside target-list attributes. The
    /// ListBox only holds the names; the editor shows them in its own member list.</para>
    /// <para>The name to replace runs from <see cref="WordStartIndex"/> to <see cref="CaretIndex"/>. On
    /// Ctrl+Space (<see cref="ModifyExistingElement"/>) that is the whole word around the caret, so a name
    /// is replaced even when the caret stands inside it; when typing opens the list
    /// (<see cref="OnTextChanged"/>) it ends at the caret, so the text that follows stays.</para>
    /// </summary>
    public class IntelliSence
    {
        #region types

        private enum Context
        {
            None,
            Property,
            Item,
            Metadata,
            Element,
            Attribute,
            Target
        }

        /// <summary>What was found at the caret of one line.</summary>
        private class Analysis
        {
            public string Line = string.Empty;
            public int Caret;
            public int WordStart;
            public int WordEnd;
            public Context Context = Context.None;
            /// <summary>%(: the item name; Target: the attribute whose value lists targets.</summary>
            public string Qualifier;
            /// <summary>Attribute and Target: the tag being written.</summary>
            public string Tag;
            /// <summary>Element and Attribute: the enclosing element and the one around it, when on the line.</summary>
            public string Parent;
            public string GrandParent;
            public bool ClosingTag;
            public List<string> PresentAttributes = new List<string>();
            public string ClosingSymbol = string.Empty;
            /// <summary>Every name that fits, worked out once on first use.</summary>
            public List<string> Candidates;

            public string Word
            {
                get { return Line.Substring(WordStart, WordEnd - WordStart); }
            }

            public string Prefix
            {
                get { return Line.Substring(WordStart, Caret - WordStart); }
            }
        }

        #endregion

        #region fields

        private const int cMaxVisibleItems = 8;
        private const int cMinListWidth = 160;
        private const string cOnErrorElement = "OnError";
        private const string cOutputElement = "Output";
        private const string cNameAttribute = "Name";
        private const string cClosingParenthesis = ")";
        private const string cAttributeValue = "=\"\"";
        private const string cElementTypeSuffix = "Element";

        // Element types whose names are also XML tag names; the others name what a tag holds.
        private static readonly ElementType[] cNotTagNames = new ElementType[] { ElementType.Custom, ElementType.UsingTaskWithInlineTask, ElementType.Property, ElementType.Item, ElementType.ItemMetadata, ElementType.Task };

        private readonly ListBox _listBox;
        private readonly bool _rawXmlMode;
        private TextBox _textBox;
        private Control _parentControl;
        private bool _readLocation;
        private Point _textBoxLocation;
        // Set while the engine writes the text box itself, so that change is not taken for typing.
        private bool _inserting;
        private Analysis _analysis = new Analysis();

        #endregion

        #region constructor

        /// <param name="listBox">Holds the names; in grid mode it is also what is shown (it is hidden here
        /// until there is something to offer).</param>
        /// <param name="rawXmlMode">True for the raw XML editor, false for grid cells.</param>
        public IntelliSence(ListBox listBox, bool rawXmlMode)
        {
            if (listBox == null)
            {
                throw new ArgumentNullException("listBox");
            }

            _listBox = listBox;
            _rawXmlMode = rawXmlMode;
            _listBox.Visible = false;
            _listBox.TabStop = false;
            _listBox.IntegralHeight = false;
            _listBox.DoubleClick += new EventHandler(ListBox_DoubleClick);
        }

        #endregion

        #region properties

        /// <summary>Where the ListBox goes when it has no parent yet (grid mode).</summary>
        public Control ParentControl
        {
            set { _parentControl = value; }
        }

        /// <summary>True: place the ListBox from <see cref="TextBoxLocation"/>; false: from where the
        /// TextBox is on the screen.</summary>
        public bool ReadLocation
        {
            set { _readLocation = value; }
        }

        /// <summary>The edited TextBox's position in the ListBox's parent (read when <see cref="ReadLocation"/> is set).</summary>
        public Point TextBoxLocation
        {
            set { _textBoxLocation = value; }
        }

        /// <summary>The TextBox being edited (grid mode). Its typing is watched from now on.</summary>
        public TextBox TextBox
        {
            set
            {
                if (_textBox == value)
                {
                    return;
                }

                HideList();
                if (_textBox != null)
                {
                    _textBox.TextChanged -= new EventHandler(TextBox_TextChanged);
                    _textBox.Leave -= new EventHandler(TextBox_Leave);
                    _textBox.VisibleChanged -= new EventHandler(TextBox_VisibleChanged);
                }

                _textBox = value;
                if (_textBox != null)
                {
                    _textBox.TextChanged += new EventHandler(TextBox_TextChanged);
                    _textBox.Leave += new EventHandler(TextBox_Leave);
                    _textBox.VisibleChanged += new EventHandler(TextBox_VisibleChanged);
                }
            }
        }

        /// <summary>0-based column where the name to replace ends (see the class remarks).</summary>
        public int CaretIndex
        {
            get { return _analysis.WordEnd; }
        }

        /// <summary>0-based column where the word at the caret starts.</summary>
        public int WordStartIndex
        {
            get { return _analysis.WordStart; }
        }

        #endregion

        #region public methods

        /// <summary>The edited control lost the focus: the list closes.</summary>
        public void OnLeave()
        {
            HideList();
        }

        /// <summary>
        /// Grid mode: a key pressed in the edited TextBox. While the list is shown, Up/Down/PageUp/PageDown
        /// move its selection, Enter/Tab insert the selected name (they pass through when nothing is
        /// selected) and Esc closes it. Ctrl+Space opens the list at a reference. True when the key was used.
        /// </summary>
        public bool ProccesKey(Keys keyData)
        {
            if (_textBox == null)
            {
                return false;
            }

            if (!_listBox.Visible)
            {
                if (keyData == (Keys.Control | Keys.Space))
                {
                    _analysis = Analyse(_textBox.Text, _textBox.SelectionStart, true);
                    if (IsReference(_analysis.Context))
                    {
                        FillList(_analysis.Prefix);
                        return ShowList();
                    }
                }
                return false;
            }

            switch (keyData)
            {
                case Keys.Up:
                    MoveSelection(-1);
                    return true;
                case Keys.Down:
                    MoveSelection(1);
                    return true;
                case Keys.PageUp:
                    MoveSelection(-cMaxVisibleItems);
                    return true;
                case Keys.PageDown:
                    MoveSelection(cMaxVisibleItems);
                    return true;
                case Keys.Enter:
                case Keys.Tab:
                    if (_listBox.SelectedIndex < 0)
                    {
                        HideList();
                        return false;
                    }
                    InsertSelected();
                    return true;
                case Keys.Escape:
                    HideList();
                    return true;
            }
            return false;
        }

        /// <summary>Appends what must follow the chosen name: <c>)</c> after a reference, <c>=""</c> after an
        /// attribute name, <c>&gt;</c> in a closing tag; nothing when it is already there.</summary>
        public string AddClosingSymbolToInsertion(string insertion)
        {
            return insertion + _analysis.ClosingSymbol;
        }

        /// <summary>
        /// The text changed and the caret is at <paramref name="caretCol0"/> of <paramref name="lineText"/>.
        /// True when what was just typed opens a list (<c>$(</c>, <c>@(</c>, <c>%(</c>, <c>%(Item.</c>; in XML
        /// mode also <c>&lt;</c>, <c>&lt;/</c> and a space inside a start tag); the list is then filled.
        /// Otherwise nothing is remembered, so a list already open keeps its word.
        /// </summary>
        public bool OnTextChanged(int caretCol0, string lineText)
        {
            Analysis analysis = Analyse(lineText, caretCol0, false);
            if (!OpensList(analysis))
            {
                return false;
            }

            _analysis = analysis;
            FillList(null);
            return _listBox.Items.Count > 0;
        }

        /// <summary>The names now in the list.</summary>
        public List<string> GetListFromListBox()
        {
            List<string> result = new List<string>();
            foreach (object item in _listBox.Items)
            {
                result.Add(item.ToString());
            }
            return result;
        }

        /// <summary>
        /// Ctrl+Space in XML mode. True when the caret is on a name that is already complete (the caret is
        /// inside it, or it is one of the names that fit): the list is then filled with every name that
        /// fits, and <see cref="GetItemNumberToSelect"/> finds it. False otherwise (nothing to offer, or a
        /// name being typed; <see cref="FillIntelliSenceStringList"/> follows).
        /// </summary>
        public bool ModifyExistingElement(string lineText, int caretCol0)
        {
            _analysis = Analyse(lineText, caretCol0, true);
            if (_analysis.Context == Context.None)
            {
                SetList(new List<string>());
                return false;
            }

            string word = _analysis.Word;
            bool existing = _analysis.WordEnd > _analysis.Caret
                || (word.Length > 0 && GetCandidates(_analysis).Contains(word, StringComparer.OrdinalIgnoreCase));
            if (!existing)
            {
                return false;
            }

            FillList(null);
            return true;
        }

        /// <summary>Fills the list with the names that start with the part of the word before the caret
        /// (all names that fit when none does), for the line last given.</summary>
        public void FillIntelliSenceStringList(int caretCol0)
        {
            if (caretCol0 != _analysis.Caret)
            {
                _analysis = Analyse(_analysis.Line, caretCol0, true);
            }
            FillList(_analysis.Prefix);
        }

        /// <summary>Index in the list of the word at the caret, else of the first name starting with the part
        /// before the caret, else -1.</summary>
        public int GetItemNumberToSelect(int caretCol0)
        {
            List<string> items = GetListFromListBox();
            string word = _analysis.Word;
            int index = items.FindIndex(item => string.Equals(item, word, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                return index;
            }

            int caret = Math.Max(_analysis.WordStart, Math.Min(caretCol0, _analysis.WordEnd));
            string prefix = _analysis.Line.Substring(_analysis.WordStart, caret - _analysis.WordStart);
            if (prefix.Length == 0)
            {
                return -1;
            }
            return items.FindIndex(item => item.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region analysis of the line

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '-';
        }

        private static bool IsXmlNameChar(char c)
        {
            return IsNameChar(c) || c == '.' || c == ':';
        }

        private static bool IsReference(Context context)
        {
            return context == Context.Property || context == Context.Item || context == Context.Metadata;
        }

        /// <param name="wholeWord">True: the word runs on past the caret (a name to replace); false: it ends
        /// at the caret (a name being typed, in front of whatever follows).</param>
        private Analysis Analyse(string lineText, int caretCol0, bool wholeWord)
        {
            Analysis a = new Analysis();
            string line = lineText ?? string.Empty;
            int caret = Math.Max(0, Math.Min(caretCol0, line.Length));
            int start = caret;
            while (start > 0 && IsNameChar(line[start - 1]))
            {
                start--;
            }
            int end = caret;
            while (wholeWord && end < line.Length && IsNameChar(line[end]))
            {
                end++;
            }
            a.Line = line;
            a.Caret = caret;
            a.WordStart = start;
            a.WordEnd = end;

            if (AnalyseReference(a))
            {
                return a;
            }
            if (_rawXmlMode)
            {
                AnalyseXml(a);
            }
            return a;
        }

        /// <summary>$(Name, @(Name, %(Name, %(Item.Name and %( inside @(Item-&gt;'…').</summary>
        private static bool AnalyseReference(Analysis a)
        {
            string line = a.Line;
            int start = a.WordStart;
            char before = start > 0 ? line[start - 1] : '\0';

            if (before == '(' && start >= 2)
            {
                switch (line[start - 2])
                {
                    case '$':
                        a.Context = Context.Property;
                        break;
                    case '@':
                        a.Context = Context.Item;
                        break;
                    case '%':
                        a.Context = Context.Metadata;
                        // Unqualified metadata inside a transform belongs to the transformed item.
                        int at = start >= 3 ? line.LastIndexOf("@(", start - 3, StringComparison.Ordinal) : -1;
                        if (at >= 0)
                        {
                            int nameEnd = at + 2;
                            while (nameEnd < line.Length && IsNameChar(line[nameEnd]))
                            {
                                nameEnd++;
                            }
                            if (nameEnd > at + 2 && string.CompareOrdinal(line, nameEnd, "->", 0, 2) == 0 && line.IndexOf(')', nameEnd, start - nameEnd) < 0)
                            {
                                a.Qualifier = line.Substring(at + 2, nameEnd - at - 2);
                            }
                        }
                        break;
                }
            }
            else if (before == '.')
            {
                int itemStart = start - 1;
                while (itemStart > 0 && IsNameChar(line[itemStart - 1]))
                {
                    itemStart--;
                }
                if (itemStart < start - 1 && itemStart >= 2 && line[itemStart - 1] == '(' && line[itemStart - 2] == '%')
                {
                    a.Context = Context.Metadata;
                    a.Qualifier = line.Substring(itemStart, start - 1 - itemStart);
                }
            }

            if (a.Context == Context.None)
            {
                return false;
            }
            a.ClosingSymbol = (a.WordEnd < line.Length && line[a.WordEnd] == ')') ? string.Empty : cClosingParenthesis;
            return true;
        }

        /// <summary>Reads the line up to the word: open tags, the tag being written, its attributes, quotes.</summary>
        private static void AnalyseXml(Analysis a)
        {
            string line = a.Line;
            int start = a.WordStart;
            List<string> stack = new List<string>();
            bool inTag = false;
            bool closing = false;
            string tag = null;
            int tagStart = -1;
            int tagEnd = -1;
            string attribute = null;
            char quote = '\0';
            List<string> present = new List<string>();

            int i = 0;
            while (i < start)
            {
                char ch = line[i];
                if (quote != '\0')
                {
                    if (ch == quote)
                    {
                        quote = '\0';
                    }
                    i++;
                    continue;
                }

                if (inTag)
                {
                    if (ch == '"' || ch == '\'')
                    {
                        quote = ch;
                        i++;
                    }
                    else if (ch == '>')
                    {
                        if (tag != null)
                        {
                            if (closing)
                            {
                                int open = stack.LastIndexOf(tag);
                                if (open >= 0)
                                {
                                    stack.RemoveRange(open, stack.Count - open);
                                }
                            }
                            else if (line[i - 1] != '/')
                            {
                                stack.Add(tag);
                            }
                        }
                        inTag = false;
                        i++;
                    }
                    else if (IsXmlNameChar(ch))
                    {
                        int j = i;
                        while (j < start && IsXmlNameChar(line[j]))
                        {
                            j++;
                        }
                        string name = line.Substring(i, j - i);
                        if (tag == null)
                        {
                            tag = name;
                            tagStart = i;
                            tagEnd = j;
                        }
                        else
                        {
                            attribute = name;
                            present.Add(name);
                        }
                        i = j;
                    }
                    else
                    {
                        i++;
                    }
                    continue;
                }

                if (ch == '<')
                {
                    // Comments, CDATA and declarations are skipped; inside one nothing is offered.
                    string endMarker = null;
                    if (string.CompareOrdinal(line, i, "<!--", 0, 4) == 0)
                    {
                        endMarker = "-->";
                    }
                    else if (string.CompareOrdinal(line, i, "<![CDATA[", 0, 9) == 0)
                    {
                        endMarker = "]]>";
                    }
                    else if (i + 1 < line.Length && (line[i + 1] == '!' || line[i + 1] == '?'))
                    {
                        endMarker = ">";
                    }
                    if (endMarker != null)
                    {
                        int markerAt = line.IndexOf(endMarker, i + 2, StringComparison.Ordinal);
                        if (markerAt < 0 || markerAt + endMarker.Length > start)
                        {
                            return;
                        }
                        i = markerAt + endMarker.Length;
                        continue;
                    }

                    inTag = true;
                    closing = i + 1 < line.Length && line[i + 1] == '/';
                    tag = null;
                    attribute = null;
                    present.Clear();
                    i += closing ? 2 : 1;
                    continue;
                }
                i++;
            }

            a.Parent = stack.Count > 0 ? stack[stack.Count - 1] : null;
            a.GrandParent = stack.Count > 1 ? stack[stack.Count - 2] : null;

            if (quote != '\0')
            {
                // Inside an attribute value: target names for the attributes that list targets.
                if (inTag && tag != null && attribute != null)
                {
                    a.Context = Context.Target;
                    a.Tag = tag;
                    a.Qualifier = attribute;
                }
                return;
            }

            if (!inTag)
            {
                return;
            }

            if (tag == null || tagEnd == start)
            {
                // The word is the tag name (a dotted name counts from its first part).
                if (tag != null)
                {
                    a.WordStart = tagStart;
                }
                a.Context = Context.Element;
                a.ClosingTag = closing;
                if (closing)
                {
                    a.ClosingSymbol = (a.WordEnd < line.Length && line[a.WordEnd] == '>') ? string.Empty : ">";
                }
                return;
            }

            if (!closing && start > 0 && char.IsWhiteSpace(line[start - 1]))
            {
                a.Context = Context.Attribute;
                a.Tag = tag;
                a.PresentAttributes = present;
                int next = a.WordEnd;
                while (next < line.Length && char.IsWhiteSpace(line[next]))
                {
                    next++;
                }
                a.ClosingSymbol = (next < line.Length && line[next] == '=') ? string.Empty : cAttributeValue;
            }
        }

        /// <summary>True when the character just typed starts a name to complete.</summary>
        private static bool OpensList(Analysis a)
        {
            if (a.Caret != a.WordStart || a.Caret == 0)
            {
                return false;
            }

            char typed = a.Line[a.Caret - 1];
            switch (a.Context)
            {
                case Context.Property:
                case Context.Item:
                case Context.Metadata:
                    return typed == '(' || typed == '.';
                case Context.Element:
                    return typed == '<' || (typed == '/' && a.ClosingTag);
                case Context.Attribute:
                    return typed == ' ';
            }
            return false;
        }

        #endregion

        #region the names that fit

        private void FillList(string prefix)
        {
            List<string> candidates = GetCandidates(_analysis);
            List<string> names = candidates;
            if (!string.IsNullOrEmpty(prefix))
            {
                names = candidates.Where(name => name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList();
                if (names.Count == 0)
                {
                    names = candidates;
                }
            }
            SetList(names);
        }

        private void SetList(List<string> names)
        {
            _listBox.BeginUpdate();
            try
            {
                _listBox.Items.Clear();
                _listBox.Items.AddRange(names.ToArray());
            }
            finally
            {
                _listBox.EndUpdate();
            }
        }

        private List<string> GetCandidates(Analysis a)
        {
            if (a.Candidates != null)
            {
                return a.Candidates;
            }

            IEnumerable<string> names = Enumerable.Empty<string>();
            if (Project.Loaded && Project.ProjectElement != null)
            {
                try
                {
                    names = CollectCandidates(a);
                }
                catch (Exception e)
                {
                    // A list that cannot be built must not break the typing.
                    Logger.TraceEvent(TraceEventType.Warning, "IntelliSense: the name list could not be built.", e);
                }
            }

            a.Candidates = names
                .Where(name => !string.IsNullOrEmpty(name))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(name => name, StringComparer.OrdinalIgnoreCase)
                .ToList();
            return a.Candidates;
        }

        private IEnumerable<string> CollectCandidates(Analysis a)
        {
            switch (a.Context)
            {
                case Context.Property:
                    return ElementListProvider.GetElementList(ElementType.Property);
                case Context.Item:
                    return ElementListProvider.GetElementList(ElementType.Item);
                case Context.Metadata:
                    if (a.Qualifier != null)
                    {
                        return ElementListProvider.GetItemMetadataList(a.Qualifier);
                    }
                    // Unqualified: the metadata of every item (the well-known ones come with any list).
                    return ElementListProvider.GetElementList(ElementType.Item)
                        .SelectMany(item => ElementListProvider.GetItemMetadataList(item))
                        .Concat(ElementListProvider.GetItemMetadataList(string.Empty));
                case Context.Target:
                    return TakesTargets(a.Tag, a.Qualifier) ? ElementListProvider.GetElementList(ElementType.Target) : Enumerable.Empty<string>();
                case Context.Element:
                    return ElementNames(a);
                case Context.Attribute:
                    return AttributeNames(a).Where(name => !a.PresentAttributes.Contains(name, StringComparer.OrdinalIgnoreCase));
            }
            return Enumerable.Empty<string>();
        }

        /// <summary>The element type named by a tag, for the tags that are element types (Project, Target, …).</summary>
        private static ElementType? TagType(string tag)
        {
            ElementType type;
            if (tag != null && Enum.TryParse(tag, false, out type) && Enum.IsDefined(typeof(ElementType), type)
                && type.ToString() == tag && !cNotTagNames.Contains(type))
            {
                return type;
            }
            return null;
        }

        private static string[] Names(params ElementType[] types)
        {
            return types.Select(type => type.ToString()).ToArray();
        }

        /// <summary>Children the schema allows under <see cref="Analysis.Parent"/>; every element name when
        /// the enclosing element is not on the line.</summary>
        private static IEnumerable<string> ElementNames(Analysis a)
        {
            if (a.ClosingTag && a.Parent != null)
            {
                return new string[] { a.Parent };
            }

            ElementType? parentType = TagType(a.Parent);
            if (parentType.HasValue)
            {
                return ChildNames(parentType.Value);
            }

            if (a.Parent != null)
            {
                ElementType? grandParentType = TagType(a.GrandParent);
                if (grandParentType == ElementType.ItemGroup || grandParentType == ElementType.ItemDefinitionGroup
                    || (!grandParentType.HasValue && ElementListProvider.GetElementList(ElementType.Item).Contains(a.Parent)))
                {
                    return DefinableMetadata(a.Parent);
                }
                if (grandParentType == ElementType.Target || (!grandParentType.HasValue && TaskNames().Contains(a.Parent)))
                {
                    return new string[] { cOutputElement };
                }
                if (grandParentType.HasValue)
                {
                    // A property (or other text-only element) holds no elements.
                    return Enumerable.Empty<string>();
                }
            }

            // The enclosing element is on another line: anything that may appear inside an element.
            return Enum.GetValues(typeof(ElementType)).Cast<ElementType>()
                .Where(type => type != ElementType.Project && !cNotTagNames.Contains(type))
                .Select(type => type.ToString())
                .Concat(new string[] { cOnErrorElement })
                .Concat(TaskNames())
                .Concat(DefinedProperties())
                .Concat(ElementListProvider.GetElementList(ElementType.Item));
        }

        private static IEnumerable<string> ChildNames(ElementType parentType)
        {
            switch (parentType)
            {
                case ElementType.Project:
                    return Names(ElementType.Import, ElementType.ImportGroup, ElementType.UsingTask, ElementType.PropertyGroup,
                        ElementType.ItemGroup, ElementType.ItemDefinitionGroup, ElementType.Target, ElementType.Choose, ElementType.ProjectExtensions);
                case ElementType.Target:
                    IEnumerable<string> groups = Project.BuildConfiguration != null && Project.BuildConfiguration.IsPre35Scheme
                        ? new string[0] : Names(ElementType.PropertyGroup, ElementType.ItemGroup);
                    return groups.Concat(new string[] { cOnErrorElement }).Concat(TaskNames());
                case ElementType.PropertyGroup:
                    return DefinedProperties();
                case ElementType.ItemGroup:
                case ElementType.ItemDefinitionGroup:
                    return ElementListProvider.GetElementList(ElementType.Item);
                case ElementType.Choose:
                    return Names(ElementType.When, ElementType.Otherwise);
                case ElementType.When:
                case ElementType.Otherwise:
                    return Names(ElementType.PropertyGroup, ElementType.ItemGroup, ElementType.Choose);
                case ElementType.ImportGroup:
                    return Names(ElementType.Import);
            }
            return Enumerable.Empty<string>();
        }

        /// <summary>Every element of the loaded project, imports included.</summary>
        private static IEnumerable<BaseElement> AllElements()
        {
            Stack<BaseElement> pending = new Stack<BaseElement>();
            pending.Push(Project.ProjectElement);
            while (pending.Count > 0)
            {
                BaseElement element = pending.Pop();
                yield return element;
                foreach (BaseElement child in element.Children)
                {
                    pending.Push(child);
                }
            }
        }

        /// <summary>Tasks used in the project and its imports, and tasks declared by UsingTask.</summary>
        private static List<string> TaskNames()
        {
            return ElementListProvider.GetElementList(ElementType.Task)
                .Concat(AllElements().OfType<UsingTaskElement>().Select(usingTask => usingTask.TaskName))
                .Where(name => !string.IsNullOrEmpty(name))
                .ToList();
        }

        /// <summary>Names of the property elements of the project and its imports: as element names, the
        /// reserved, global and environment names of the $( list do not belong.</summary>
        private static IEnumerable<string> DefinedProperties()
        {
            return AllElements().Where(element => element.ElementType == ElementType.Property).Select(element => element.Name);
        }

        /// <summary>The metadata an item may define: its list without the well-known (reserved) names.</summary>
        private static IEnumerable<string> DefinableMetadata(string itemName)
        {
            // No item is called "", so that list holds only the well-known metadata.
            List<string> wellKnown = ElementListProvider.GetItemMetadataList(string.Empty);
            return ElementListProvider.GetItemMetadataList(itemName).Where(name => !wellKnown.Contains(name));
        }

        /// <summary>Attribute names of the tag: a task's input parameters, or the writable grid properties of
        /// the DOM type that stands for the tag.</summary>
        private static IEnumerable<string> AttributeNames(Analysis a)
        {
            string tag = a.Tag;
            TaskElement task = FindTask(tag, a.Parent, a.GrandParent);
            if (task != null)
            {
                return TaskAttributes(task);
            }

            Type type = DomType(tag, a.Parent, a.GrandParent);
            return type == null ? Enumerable.Empty<string>() : WritableProperties(type, null);
        }

        /// <summary>A task of the project with this tag name, when the tag stands for a task there.</summary>
        private static TaskElement FindTask(string tag, string parent, string grandParent)
        {
            if (TagType(tag).HasValue || tag == cOutputElement)
            {
                return null;
            }
            ElementType? parentType = TagType(parent);
            if (parentType.HasValue && parentType != ElementType.Target)
            {
                return null;
            }
            return AllElements().OfType<TaskElement>().FirstOrDefault(task => task.Name == tag);
        }

        private static IEnumerable<string> TaskAttributes(TaskElement task)
        {
            IEnumerable<string> common = WritableProperties(typeof(TaskElement), null);
            ParametrizedTaskElement parametrized = task as ParametrizedTaskElement;
            if (parametrized != null)
            {
                return common.Concat(parametrized.GetParameters().Where(parameter => !parameter.Output).Select(parameter => parameter.ParameterName));
            }

            Hashtable outputs = task.GetOutputParameters() ?? new Hashtable();
            return WritableProperties(task.GetType(), outputs);
        }

        /// <summary>The DOM class for a tag: "Target" → TargetElement, a property tag → PropertyElement, …</summary>
        private static Type DomType(string tag, string parent, string grandParent)
        {
            Type named = DomClass(tag);
            if (named != null && !named.IsAbstract && typeof(BaseElement).IsAssignableFrom(named))
            {
                return named;
            }

            ElementType? type = TagType(tag);
            if (!type.HasValue)
            {
                ElementType? parentType = TagType(parent);
                ElementType? grandParentType = TagType(grandParent);
                if (tag == cOutputElement && parentType != ElementType.ItemGroup && parentType != ElementType.PropertyGroup)
                {
                    type = ElementType.Output;
                }
                else if (parentType == ElementType.PropertyGroup)
                {
                    type = ElementType.Property;
                }
                else if (parentType == ElementType.ItemGroup || parentType == ElementType.ItemDefinitionGroup)
                {
                    type = ElementType.Item;
                }
                else if (grandParentType == ElementType.ItemGroup || grandParentType == ElementType.ItemDefinitionGroup)
                {
                    type = ElementType.ItemMetadata;
                }
                else if (parentType == ElementType.Target || tag == cOnErrorElement)
                {
                    type = ElementType.Task;
                }
                else if (!parentType.HasValue)
                {
                    // The enclosing element is on another line: go by the names the project uses.
                    if (ElementListProvider.GetElementList(ElementType.Item).Contains(tag))
                    {
                        type = ElementType.Item;
                    }
                    else if (ElementListProvider.GetElementList(ElementType.Property).Contains(tag))
                    {
                        type = ElementType.Property;
                    }
                    else if (TaskNames().Contains(tag))
                    {
                        type = ElementType.Task;
                    }
                }
            }
            return type.HasValue ? DomClass(type.Value.ToString()) : null;
        }

        private static Type DomClass(string name)
        {
            return name == null ? null : typeof(BaseElement).Assembly.GetType(typeof(BaseElement).Namespace + "." + name + cElementTypeSuffix);
        }

        /// <summary>Public, writable, browsable properties of a DOM type that the current schema shows, i.e. the
        /// attributes it edits, under their display name when that is an XML name (ImportedProject is shown as
        /// "Project"). Read-only ones count only then (ResolvedPath is no attribute). "Name" is an attribute only
        /// for a target (elsewhere it is the tag name).</summary>
        private static IEnumerable<string> WritableProperties(Type type, Hashtable outputs)
        {
            bool nameIsAttribute = typeof(TargetElement).IsAssignableFrom(type);
            foreach (PropertyInfo property in PropertyCache.GetBrowsableProperties(type))
            {
                // BaseElement's own writable members (CommentsString, the tag Name) are not attributes.
                if (property.GetSetMethod() == null || property.GetIndexParameters().Length != 0 || property.DeclaringType == typeof(BaseElement))
                {
                    continue;
                }
                if (property.Name == cNameAttribute && !nameIsAttribute)
                {
                    continue;
                }
                if (outputs != null && outputs.ContainsKey(property.Name))
                {
                    continue;
                }
                DisplayNameAttribute display = (DisplayNameAttribute)Attribute.GetCustomAttribute(property, typeof(DisplayNameAttribute), true);
                bool displayIsName = display != null && IsXmlName(display.DisplayName);
                ReadOnlyAttribute readOnly = (ReadOnlyAttribute)Attribute.GetCustomAttribute(property, typeof(ReadOnlyAttribute), true);
                if (readOnly != null && readOnly.IsReadOnly && !displayIsName)
                {
                    continue;
                }
                if (Project.BuildConfiguration != null && property.GetCustomAttributes(typeof(HideForFrameworkAttribute), true)
                    .Cast<HideForFrameworkAttribute>().Any(hide => hide.SchemaVersion == Project.BuildConfiguration.SchemaVersion))
                {
                    continue;
                }
                yield return displayIsName ? display.DisplayName : property.Name;
            }
        }

        private static bool IsXmlName(string name)
        {
            try
            {
                XmlConvert.VerifyNCName(name);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
            catch (ArgumentNullException)
            {
                return false;
            }
        }

        /// <summary>Whether the attribute of the tag lists targets (its DOM property carries [ContainsTargets]).</summary>
        private static bool TakesTargets(string tag, string attribute)
        {
            TaskElement task = FindTask(tag, null, null);
            Type type = task != null ? task.GetType() : DomType(tag, null, null);
            if (type == null)
            {
                return false;
            }
            PropertyInfo property = type.GetProperty(attribute);
            return property != null && property.IsDefined(typeof(ContainsTargetsAttribute), true);
        }

        #endregion

        #region the list shown under the text box (grid mode)

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (_inserting || _textBox == null)
            {
                return;
            }

            int caret = _textBox.SelectionStart;
            if (OnTextChanged(caret, _textBox.Text))
            {
                ShowList();
                return;
            }

            if (_listBox.Visible)
            {
                // Typing on in the open list selects the first name that fits; leaving the name closes it.
                Analysis analysis = Analyse(_textBox.Text, caret, false);
                if (IsReference(analysis.Context) && analysis.WordStart == _analysis.WordStart)
                {
                    analysis.Candidates = _analysis.Candidates;
                    _analysis = analysis;
                    SelectBest();
                }
                else
                {
                    HideList();
                }
            }
        }

        private void TextBox_Leave(object sender, EventArgs e)
        {
            if (!_listBox.Focused)
            {
                HideList();
            }
        }

        private void TextBox_VisibleChanged(object sender, EventArgs e)
        {
            if (_textBox != null && !_textBox.Visible)
            {
                HideList();
            }
        }

        private void ListBox_DoubleClick(object sender, EventArgs e)
        {
            if (_listBox.SelectedIndex >= 0 && _textBox != null)
            {
                InsertSelected();
            }
        }

        /// <summary>Shows the list under the text box (above it when there is no room below). False when empty.</summary>
        private bool ShowList()
        {
            if (_rawXmlMode || _textBox == null || _listBox.Items.Count == 0)
            {
                HideList();
                return false;
            }

            if (_listBox.Parent == null && _parentControl != null)
            {
                _parentControl.Controls.Add(_listBox);
            }
            Control host = _listBox.Parent;
            if (host == null)
            {
                return false;
            }

            Point origin = _readLocation && _listBox.Parent != _parentControl
                ? _textBoxLocation
                : host.PointToClient(_textBox.PointToScreen(Point.Empty));
            Size area = host.ClientSize;
            int width = Math.Max(cMinListWidth, _textBox.Width);
            foreach (object item in _listBox.Items)
            {
                width = Math.Max(width, TextRenderer.MeasureText(item.ToString(), _listBox.Font).Width + SystemInformation.VerticalScrollBarWidth + 8);
            }
            width = Math.Min(width, Math.Max(cMinListWidth, area.Width));
            int height = Math.Min(_listBox.Items.Count, cMaxVisibleItems) * _listBox.ItemHeight + 4;
            int x = Math.Max(0, Math.Min(origin.X, area.Width - width));
            int y = origin.Y + _textBox.Height;
            if (y + height > area.Height && origin.Y - height >= 0)
            {
                y = origin.Y - height;
            }

            _listBox.Bounds = new Rectangle(x, y, width, height);
            SelectBest();
            _listBox.Visible = true;
            _listBox.BringToFront();
            return true;
        }

        private void HideList()
        {
            if (_listBox.Visible)
            {
                _listBox.Visible = false;
            }
        }

        /// <summary>Selects the name that fits what is typed (the first one when nothing is typed yet, none
        /// when nothing fits, so Enter then goes to the grid).</summary>
        private void SelectBest()
        {
            if (_listBox.Items.Count == 0)
            {
                return;
            }
            int index = _analysis.Prefix.Length == 0 ? 0 : GetItemNumberToSelect(_analysis.Caret);
            _listBox.SelectedIndex = index;
        }

        private void MoveSelection(int delta)
        {
            int index = Math.Max(0, Math.Min(_listBox.Items.Count - 1, _listBox.SelectedIndex + delta));
            _listBox.SelectedIndex = index;
        }

        /// <summary>Replaces the word at the caret with the selected name and its closing symbol.</summary>
        private void InsertSelected()
        {
            object selected = _listBox.SelectedItem;
            HideList();
            if (selected == null || _textBox == null)
            {
                return;
            }

            string text = _textBox.Text;
            int start = Math.Min(_analysis.WordStart, text.Length);
            int end = Math.Max(start, Math.Min(_analysis.WordEnd, text.Length));
            string insertion = AddClosingSymbolToInsertion(selected.ToString());
            _inserting = true;
            try
            {
                _textBox.Text = text.Substring(0, start) + insertion + text.Substring(end);
                _textBox.Select(start + insertion.Length, 0);
            }
            finally
            {
                _inserting = false;
            }
            _analysis = Analyse(_textBox.Text, _textBox.SelectionStart, false);
            if (!_textBox.Focused && _textBox.CanFocus)
            {
                _textBox.Focus();
            }
        }

        #endregion
    }
}
