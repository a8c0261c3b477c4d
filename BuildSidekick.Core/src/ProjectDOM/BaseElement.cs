using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using BuildSidekick.Configuration;
using BuildSidekick.Core.Properties;
using BuildSidekick.Editors;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Root of the project DOM. Each element wraps one XML node of the project document, keeps the
	/// comments written before it, and forms the element tree through Parent and Children. Every
	/// change goes to the XML at once, so the document is always what gets saved.
	/// </summary>
	[TypeConverter(typeof(BaseConverter))]
	public abstract class BaseElement
	{
		#region Constants
		protected const string cLabelAttribute = "Label";
		protected const string cCondition = "Condition";
		protected const string cConditionAttribute = "Condition";

		/// <summary>
		/// Tree caption "Name (value)": the format adds exactly 3 characters around the name.
		/// </summary>
		protected const string cFullTextFormat = "{0} ({1})";
		/// <summary>
		/// A cut value followed by cMultiDots.
		/// </summary>
		protected const string cTextFormat = "{0}{1}";
		protected const string cMultiDots = "...";

		private const string cXmlns = "xmlns";
		private const string cXmlnsFormat = " xmlns=\"{0}\"";
		private const string cFragmentFormat = "<Fragment xmlns=\"{0}\">{1}</Fragment>";
		private const string cIndentChars = "  ";
		private const string cNewLine = "\r\n";
		private const string cCommentDashes = "--";
		private const string cCommentDashesReplacement = "- -";
		private const string cUnknownAttributeFormat = "The attribute \"{0}\" is not allowed here.";
		private const string cMissingAttributeFormat = "The required attribute \"{0}\" is missing.";
		private const string cTextNotAllowed = "Text is not allowed in this element.";
		private const string cInvalidValueFormat = "The value of \"{0}\" is not valid.";
		private const string cName = "Name";
		#endregion

		#region Fields
		private BaseElement _parent;
		private XmlNode _node;
		private List<XmlComment> _comments;
		private bool _imported;
		private List<BaseElement> _children;

		/// <summary>
		/// Matches a property, item or metadata reference: $(…), @(…) or %(…).
		/// </summary>
		private static readonly Regex _referenceRegex = new Regex(@"[\$@%]\([^\)]*\)");
		#endregion

		#region Events
		/// <summary>
		/// Raised on every change of the element's XML, including changes of its descendants.
		/// </summary>
		public event EventHandler ElementModified;

		/// <summary>
		/// Raised when a child is removed, here and on every ancestor up to the root.
		/// </summary>
		public event EventHandler<BaseElementEventArgs> ChildDeleted;

		/// <summary>
		/// Raised when a child is appended or inserted; Position is its index in Children.
		/// </summary>
		public event EventHandler<BaseElementEventArgs> ChildAdded;

		/// <summary>
		/// Raised when a child has been moved one place up or down.
		/// </summary>
		public event EventHandler<MoveUpDownEventArgs> ChildMoved;

		/// <summary>
		/// Raised when the caption of the element may have changed.
		/// </summary>
		public event EventHandler ElementNameChanged;

		/// <summary>
		/// Raised when a value typed by the user is refused, with the messages saying why.
		/// </summary>
		public event EventHandler<ValidationEventArgs> ValidationFailed;
		#endregion

		#region Properties
		/// <summary>
		/// The type of MSBuild element.
		/// </summary>
		[Browsable(false)]
		public abstract ElementType ElementType { get; }

		/// <summary>
		/// The tree category node of the element; only meaningful when BelongsToCategory is true.
		/// </summary>
		[Browsable(false)]
		public virtual CategoryType Category
		{
			get { return default(CategoryType); }
		}

		/// <summary>
		/// True when the element is listed under its category node in the tree.
		/// </summary>
		[Browsable(false)]
		public virtual bool BelongsToCategory
		{
			get { return false; }
		}

		/// <summary>
		/// Imported elements belong to another file and cannot be edited.
		/// </summary>
		[Browsable(false)]
		public virtual bool IsReadOnly
		{
			get { return Imported; }
		}

		/// <summary>
		/// The nearest enclosing (possibly imported) project.
		/// </summary>
		[Browsable(false)]
		public virtual ProjectElement Project
		{
			get { return _parent != null ? _parent.Project : null; }
		}

		/// <summary>
		/// The tag name of the element. Elements named by an attribute override it.
		/// </summary>
		[Browsable(false)]
		public virtual string Name
		{
			get { return GetElementName(); }
			set { SetElementName(value); }
		}

		[Browsable(false)]
		public List<BaseElement> Children
		{
			get { return _children; }
		}

		[Browsable(false)]
		public BaseElement Parent
		{
			get { return _parent; }
		}

		[Browsable(true),
		Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionElementImported),
		SearchOver]
		public bool Imported
		{
			get { return _imported; }
		}

		/// <summary>
		/// True when the XML node has child nodes, whether or not they became elements yet.
		/// </summary>
		[Browsable(false)]
		public bool HasChildren
		{
			get { return _node.HasChildNodes; }
		}

		/// <summary>
		/// The comments written before the element, one per line; never null. Setting it replaces
		/// them with one comment, or removes them for an empty text.
		/// </summary>
		[Browsable(false)]
		public string CommentsString
		{
			get
			{
				List<string> lines = new List<string>();
				foreach (XmlComment comment in _comments)
				{
					lines.Add(comment.Value.Trim());
				}
				return String.Join(cNewLine, lines.ToArray());
			}
			set
			{
				RemoveComments();
				List<XmlComment> comments = new List<XmlComment>();
				if (!String.IsNullOrEmpty(value) && value.Trim().Length > 0)
				{
					string text = String.Format(" {0} ", value.Trim().Replace(cCommentDashes, cCommentDashesReplacement));
					comments.Add(_node.OwnerDocument.CreateComment(text));
				}
				SetComments(comments);
				OnElementModified();
			}
		}

		protected XmlNode Node
		{
			get { return _node; }
		}

		/// <summary>
		/// The full path of the file the element belongs to, or null.
		/// </summary>
		private string ProjectFileName
		{
			get { return Project != null ? Project.MSBuildProjectFullPath : null; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Stores the arguments. The caller adds the element to parent.Children.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="node">The XML node of the element.</param>
		/// <param name="comments">The comments written before the node.</param>
		public BaseElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: this(node, comments, parent != null && parent.Imported)
		{
			_parent = parent;
		}

		/// <summary>
		/// Root element of a project file; imported is true for a file hung under an Import.
		/// </summary>
		protected BaseElement(XmlNode node, List<XmlComment> comments, bool imported)
		{
			_node = node;
			// The caller reuses and clears its list, so the element keeps its own copy.
			_comments = comments != null ? new List<XmlComment>(comments) : new List<XmlComment>();
			_imported = imported;
			_children = new List<BaseElement>();
		}
		#endregion

		#region Event raisers
		protected void OnElementModified()
		{
			if (ElementModified != null)
				ElementModified(this, EventArgs.Empty);

			if (_parent != null)
				_parent.OnElementModified();
		}

		protected void OnChildDeleted(BaseElement child)
		{
			if (ChildDeleted != null)
				ChildDeleted(this, new BaseElementEventArgs(child));

			if (_parent != null)
				_parent.OnChildDeleted(child);
		}

		protected void OnElementNameChanged()
		{
			if (ElementNameChanged != null)
				ElementNameChanged(this, EventArgs.Empty);
		}

		private void OnValidationFailed(List<LogMessage> messages)
		{
			if (ValidationFailed != null)
				ValidationFailed(this, new ValidationEventArgs(messages));
		}
		#endregion

		#region Attributes, value and name
		/// <summary>
		/// The value of the attribute, or an empty string when it is absent.
		/// </summary>
		protected string GetAttributeValue(string name)
		{
			XmlAttribute attribute = _node.Attributes != null ? _node.Attributes[name] : null;
			return attribute != null ? attribute.Value : String.Empty;
		}

		/// <summary>
		/// Writes the attribute; a null or empty value removes it.
		/// </summary>
		protected void SetAttributeValue(string name, string value)
		{
			XmlElement element = (XmlElement)_node;
			if (String.IsNullOrEmpty(value))
			{
				if (!element.HasAttribute(name))
					return;
				element.RemoveAttribute(name);
			}
			else
			{
				if (element.HasAttribute(name) && element.GetAttribute(name) == value)
					return;
				element.SetAttribute(name, value);
			}
			OnElementModified();
		}

		/// <summary>
		/// The content of the element: its text, or its inner XML when it holds elements.
		/// </summary>
		protected string GetValue()
		{
			foreach (XmlNode child in _node.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Element)
					return _node.InnerXml;
			}
			return _node.InnerText;
		}

		/// <summary>
		/// Replaces the content. A value holding markup is kept as XML when it parses, otherwise it
		/// is stored as text.
		/// </summary>
		protected void SetValue(string value)
		{
			value = value ?? String.Empty;
			try
			{
				if (value.IndexOf('<') >= 0)
					_node.InnerXml = value;
				else
					_node.InnerText = value;
			}
			catch (XmlException)
			{
				_node.InnerText = value;
			}
			OnElementModified();
		}

		protected string GetElementName()
		{
			return _node.Name;
		}

		/// <summary>
		/// Renames the tag: a new node of that name takes over the attributes and content.
		/// </summary>
		protected void SetElementName(string name)
		{
			if (name == _node.Name)
				return;

			XmlElement renamed = _node.OwnerDocument.CreateElement(name, _node.NamespaceURI);
			foreach (XmlAttribute attribute in _node.Attributes)
				renamed.Attributes.Append((XmlAttribute)attribute.CloneNode(true));
			while (_node.HasChildNodes)
				renamed.AppendChild(_node.FirstChild);
			if (_node.ParentNode != null)
				_node.ParentNode.ReplaceChild(renamed, _node);
			_node = renamed;

			OnElementModified();
			OnElementNameChanged();
		}
		#endregion

		#region Tree captions
		public virtual string GetFullName()
		{
			return Name;
		}

		public virtual string GetShortName()
		{
			return Name;
		}

		public virtual int GetMaxLength()
		{
			return Name.Length;
		}
		#endregion

		#region Schema version
		protected bool IsPre35Scheme()
		{
			return ProjectDOM.Project.BuildConfiguration.IsPre35Scheme;
		}

		protected bool IsPre40Scheme()
		{
			return ProjectDOM.Project.BuildConfiguration.IsPre40Scheme;
		}

		protected bool IsPre45Scheme()
		{
			return ProjectDOM.Project.BuildConfiguration.IsPre45Scheme;
		}
		#endregion

		#region Children
		/// <summary>
		/// Whether a child of the type may be added here; message says why not.
		/// </summary>
		public virtual bool CanAddChild(ElementType elementType, ref string message)
		{
			message = Resources.MessageElementNotAllowedHere;
			return false;
		}

		public virtual BaseElement AddChild(ElementType elementType)
		{
			return InsertChild(ProjectDOM.Project.cDefaultPosition, elementType);
		}

		/// <summary>
		/// Creates a child of the type at the position (-1 appends); throws ProjectDOMException
		/// when CanAddChild refuses. The child comes from CreateChild.
		/// </summary>
		public virtual BaseElement InsertChild(int position, ElementType elementType)
		{
			string message = String.Empty;
			if (!CanAddChild(elementType, ref message))
			{
				throw new ProjectDOMException(message);
			}

			BaseElement child = CreateChild(elementType);
			if (child != null)
			{
				InsertChild(position, child);
			}
			return child;
		}

		/// <summary>
		/// The new child of a type CanAddChild allows, not yet placed; null when the element makes
		/// none.
		/// </summary>
		protected virtual BaseElement CreateChild(ElementType elementType)
		{
			return null;
		}

		/// <summary>
		/// Drag and drop: an element of the same type as one of the children may be dropped here.
		/// </summary>
		public virtual bool IsAcceptElement(BaseElement draggedElement)
		{
			return _children.Exists(child => child.ElementType == draggedElement.ElementType);
		}

		public void AppendChild(BaseElement child)
		{
			PlaceNodes(child.OwnNodes(), null);
			AddToChildren(_children.Count, child);
		}

		/// <summary>
		/// Inserts the child before the child now at the position; past the end it appends.
		/// </summary>
		public void InsertChild(int position, BaseElement child)
		{
			if (position < 0 || position >= _children.Count)
			{
				AppendChild(child);
				return;
			}

			PlaceNodes(child.OwnNodes(), _children[position].OwnNodes()[0]);
			AddToChildren(position, child);
		}

		public void RemoveChild(BaseElement child)
		{
			if (!_children.Contains(child))
				return;

			DetachNodes(child.OwnNodes());
			_children.Remove(child);

			OnChildDeleted(child);
			OnElementModified();
		}

		/// <summary>
		/// Moves a child one place among its siblings, in Children and in the XML.
		/// </summary>
		public virtual void MoveElementUpDown(BaseElement element, bool moveUp)
		{
			int index = _children.IndexOf(element);
			int newIndex = moveUp ? index - 1 : index + 1;
			if (index < 0 || newIndex < 0 || newIndex >= _children.Count)
				return;

			_children.RemoveAt(index);
			// The element goes before the sibling that will follow it, or last.
			XmlNode reference = newIndex < _children.Count ? _children[newIndex].OwnNodes()[0] : null;
			PlaceNodes(element.OwnNodes(), reference);
			_children.Insert(newIndex, element);

			if (ChildMoved != null)
				ChildMoved(this, new MoveUpDownEventArgs(element, moveUp));
			OnElementModified();
		}

		private void AddToChildren(int position, BaseElement child)
		{
			_children.Insert(position, child);

			if (ChildAdded != null)
				ChildAdded(this, new BaseElementEventArgs(child, position, null));
			OnElementModified();
		}

		/// <summary>
		/// The comment nodes and the node of this element, in document order.
		/// </summary>
		private List<XmlNode> OwnNodes()
		{
			List<XmlNode> nodes = new List<XmlNode>();
			foreach (XmlComment comment in _comments)
			{
				if (comment.ParentNode == _node.ParentNode)
					nodes.Add(comment);
			}
			nodes.Add(_node);
			return nodes;
		}

		/// <summary>
		/// Moves the nodes into this node before the reference (null: last), each on its own line
		/// at the indentation of the children, so the saved file keeps its layout.
		/// </summary>
		private void PlaceNodes(List<XmlNode> nodes, XmlNode reference)
		{
			DetachNodes(nodes);
			string indent = GetChildIndent();

			XmlNode anchor = reference;
			if (anchor == null)
			{
				// The line break before the closing tag stays last.
				if (_node.LastChild == null || _node.LastChild.NodeType != XmlNodeType.Whitespace)
					_node.AppendChild(_node.OwnerDocument.CreateWhitespace(cNewLine + GetIndent(_node)));
				anchor = _node.LastChild;
			}
			else if (IsWhitespace(anchor.PreviousSibling))
			{
				anchor = anchor.PreviousSibling;
			}

			foreach (XmlNode node in nodes)
			{
				_node.InsertBefore(_node.OwnerDocument.CreateWhitespace(indent), anchor);
				_node.InsertBefore(node, anchor);
			}
		}

		/// <summary>
		/// Takes the nodes out of the document, each with the line break before it.
		/// </summary>
		private static void DetachNodes(List<XmlNode> nodes)
		{
			foreach (XmlNode node in nodes)
			{
				if (node.ParentNode == null)
					continue;
				if (IsWhitespace(node.PreviousSibling))
					node.ParentNode.RemoveChild(node.PreviousSibling);
				node.ParentNode.RemoveChild(node);
			}
		}

		/// <summary>
		/// The line break and indentation of the children: that of the first child, else one step
		/// deeper than this node.
		/// </summary>
		private string GetChildIndent()
		{
			foreach (XmlNode child in _node.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Element || child.NodeType == XmlNodeType.Comment)
				{
					if (IsWhitespace(child.PreviousSibling))
						return cNewLine + GetIndent(child);
					break;
				}
			}
			string indent = GetIndent(_node);
			return cNewLine + indent + (indent.Contains("\t") ? "\t" : cIndentChars);
		}

		/// <summary>
		/// The indentation of the node's line: the spaces and tabs written before it.
		/// </summary>
		private static string GetIndent(XmlNode node)
		{
			if (!IsWhitespace(node.PreviousSibling))
				return String.Empty;
			string text = node.PreviousSibling.Value;
			return text.Substring(text.LastIndexOf('\n') + 1);
		}

		private static bool IsWhitespace(XmlNode node)
		{
			return node != null && node.NodeType == XmlNodeType.Whitespace;
		}

		private void RemoveComments()
		{
			List<XmlNode> attached = OwnNodes();
			attached.Remove(_node);
			DetachNodes(attached);
			_comments.Clear();
		}

		/// <summary>
		/// Puts the comments before the node, each on its own line.
		/// </summary>
		private void SetComments(List<XmlComment> comments)
		{
			_comments = comments;
			XmlNode parent = _node.ParentNode;
			if (parent == null)
				return;
			string indent = cNewLine + GetIndent(_node);
			foreach (XmlComment comment in comments)
			{
				if (comment.ParentNode != null)
					comment.ParentNode.RemoveChild(comment);
				parent.InsertBefore(comment, _node);
				parent.InsertBefore(_node.OwnerDocument.CreateWhitespace(indent), _node);
			}
		}

		/// <summary>
		/// Frees the paths of the imports below the element before its children are rebuilt (or
		/// once it is deleted), so that loading them again is not taken for a circular import.
		/// </summary>
		public static void FreeImports(BaseElement element)
		{
			foreach (BaseElement child in element._children)
			{
				ImportElement import = child as ImportElement;
				if (import != null)
					ProjectDOM.Project.FreeImportsPaths(import);
				else
					FreeImports(child);
			}
		}
		#endregion

		#region Raw XML
		/// <summary>
		/// Parses a template such as "&lt;PropertyGroup&gt;&lt;/PropertyGroup&gt;" into a node of
		/// this element's document, in this element's namespace.
		/// </summary>
		protected XmlNode GetNodeFromTemplate(string xmlTemplate)
		{
			XmlNodeList nodes = ParseFragment(xmlTemplate);
			foreach (XmlNode node in nodes)
			{
				if (node.NodeType == XmlNodeType.Element)
					return node;
			}
			return null;
		}

		/// <summary>
		/// The indented XML of the element with the comments written before it, as the raw XML
		/// pane shows it.
		/// </summary>
		public string GetXml()
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = cIndentChars;
			settings.NewLineChars = cNewLine;
			settings.OmitXmlDeclaration = true;
			settings.ConformanceLevel = ConformanceLevel.Fragment;

			StringBuilder builder = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(builder, settings))
			{
				foreach (XmlComment comment in _comments)
					comment.WriteTo(writer);

				XmlNode copy = _node.CloneNode(true);
				RemoveFormatting(copy);
				copy.WriteTo(writer);
			}

			string xml = builder.ToString();
			// The namespace is written for the element alone; it is left out unless the element
			// declares it itself, as the project element does.
			if (!String.IsNullOrEmpty(_node.NamespaceURI) && _node.Attributes[cXmlns] == null)
			{
				xml = xml.Replace(String.Format(cXmlnsFormat, _node.NamespaceURI), String.Empty);
			}
			return xml;
		}

		/// <summary>
		/// Replaces the element from raw XML typed by the user. Returns false, and leaves the
		/// element unchanged, when the XML does not parse, does not fit the element, or the
		/// dependency finder refuses a rename or a delete it implies.
		/// </summary>
		public virtual bool SetXml(string xml, IDependencyFinder dependencyFinder)
		{
			List<LogMessage> messages = new List<LogMessage>();

			XmlPresentation presentation = GetXmlPresentation(xml, messages);
			if (presentation == null)
			{
				OnValidationFailed(messages);
				return false;
			}

			if (dependencyFinder != null && !CheckDependencies(presentation, dependencyFinder))
			{
				return false;
			}

			FreeImports(this);
			UpdateFromPresentation(presentation);

			_children.Clear();
			ProjectDOM.Project.AddChildrenElements(this, _node);

			if (!ElementValidation(messages))
			{
				OnValidationFailed(messages);
			}

			OnElementNameChanged();
			return true;
		}

		/// <summary>
		/// The name an element made from the XML would have; elements named by an attribute
		/// override it.
		/// </summary>
		protected virtual string GetNameFrom(XmlElement element)
		{
			return element.Name;
		}

		/// <summary>
		/// Lets the dependency finder rename the uses of a renamed element, and check the uses of
		/// named elements the new XML no longer holds.
		/// </summary>
		private bool CheckDependencies(XmlPresentation presentation, IDependencyFinder dependencyFinder)
		{
			ApplicationConfiguration configuration = BuildSidekickConfiguration.Instance.ApplicationConfiguration;
			if (!configuration.AutoDependenciesSearch)
				return true;

			string newName = GetNameFrom(presentation.Element);
			if (newName != Name)
			{
				dependencyFinder.Initialize(new BaseElement[] { this });
				if (!dependencyFinder.Refactor(newName))
					return false;
			}

			if (!configuration.AutoDependenciesSearchForRawXml)
				return true;

			// Names the new XML still holds: tag names and Name attributes.
			HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (XmlElement element in presentation.Element.SelectNodes("descendant-or-self::*"))
			{
				names.Add(element.LocalName);
				names.Add(element.GetAttribute("Name"));
			}

			List<BaseElement> deleted = new List<BaseElement>();
			FindDeleted(this, names, deleted);
			if (deleted.Count > 0)
			{
				dependencyFinder.Initialize(deleted);
				if (!dependencyFinder.Delete(true))
					return false;
			}
			return true;
		}

		private static void FindDeleted(BaseElement parent, HashSet<string> names, List<BaseElement> deleted)
		{
			foreach (BaseElement child in parent._children)
			{
				switch (child.ElementType)
				{
					case ElementType.Property:
					case ElementType.Item:
					case ElementType.ItemMetadata:
					case ElementType.Target:
						if (!names.Contains(child.Name))
							deleted.Add(child);
						break;
				}
				FindDeleted(child, names, deleted);
			}
		}

		/// <summary>
		/// Parses raw XML for this element: comments followed by one element that fits it. Returns
		/// null, and adds a message, otherwise.
		/// </summary>
		protected internal XmlPresentation GetXmlPresentation(string xml, List<LogMessage> messages)
		{
			XmlNodeList nodes;
			try
			{
				nodes = ParseFragment(xml);
			}
			catch (XmlException e)
			{
				messages.Add(new LogMessage(LogViewSeverity.Error, Resources.MessageElementValidationFailed, e, ProjectFileName, this));
				return null;
			}

			XmlElement element = null;
			List<XmlComment> comments = new List<XmlComment>();
			bool fits = true;
			foreach (XmlNode node in nodes)
			{
				switch (node.NodeType)
				{
					case XmlNodeType.Whitespace:
						break;
					case XmlNodeType.Comment:
						fits &= element == null;
						comments.Add((XmlComment)node);
						break;
					case XmlNodeType.Element:
						fits &= element == null;
						element = (XmlElement)node;
						break;
					default:
						fits = false;
						break;
				}
			}

			if (element == null || !fits || !FitsElement(element))
			{
				messages.Add(LogMessage.ElementValidationWarning(Resources.MessageElementNotAllowedHere, ProjectFileName, this));
				return null;
			}

			return new XmlPresentation(element, comments);
		}

		/// <summary>
		/// Elements named by their tag (properties, items, metadata, tasks) take any tag; the
		/// others must keep theirs.
		/// </summary>
		private bool FitsElement(XmlElement element)
		{
			switch (ElementType)
			{
				case ElementType.Property:
				case ElementType.Item:
				case ElementType.ItemMetadata:
				case ElementType.Task:
					return true;
				default:
					return element.Name == _node.Name;
			}
		}

		/// <summary>
		/// Copies the attributes, content and comments of the parsed XML into the element's node.
		/// The child elements are not rebuilt here.
		/// </summary>
		protected void UpdateFromPresentation(XmlPresentation presentation)
		{
			XmlElement source = presentation.Element;
			SetElementName(source.Name);

			_node.Attributes.RemoveAll();
			foreach (XmlAttribute attribute in source.Attributes)
				_node.Attributes.Append((XmlAttribute)attribute.CloneNode(true));

			while (_node.HasChildNodes)
				_node.RemoveChild(_node.FirstChild);
			while (source.HasChildNodes)
				_node.AppendChild(source.FirstChild);

			RemoveComments();
			SetComments(new List<XmlComment>(presentation.Comments));

			OnElementModified();
		}

		/// <summary>
		/// Parses XML text into nodes of this element's document. Unprefixed elements get this
		/// element's namespace, so text without xmlns lands where the node is.
		/// </summary>
		private XmlNodeList ParseFragment(string xml)
		{
			XmlDocument fragment = new XmlDocument();
			fragment.PreserveWhitespace = true;
			fragment.XmlResolver = null;
			fragment.LoadXml(String.Format(cFragmentFormat, _node.NamespaceURI, xml));

			XmlNode imported = _node.OwnerDocument.ImportNode(fragment.DocumentElement, true);
			return imported.ChildNodes;
		}

		/// <summary>
		/// Drops the layout whitespace between child elements, so that the writer indents them.
		/// </summary>
		private static void RemoveFormatting(XmlNode node)
		{
			bool hasElements = false;
			foreach (XmlNode child in node.ChildNodes)
			{
				hasElements |= child.NodeType == XmlNodeType.Element;
			}

			for (int i = node.ChildNodes.Count - 1; i >= 0; i--)
			{
				XmlNode child = node.ChildNodes[i];
				if (child.NodeType == XmlNodeType.Whitespace && hasElements)
					node.RemoveChild(child);
				else if (child.NodeType == XmlNodeType.Element)
					RemoveFormatting(child);
			}
		}
		#endregion

		#region Validation
		/// <summary>
		/// Checks the element against the MSBuild schema; adds a message per fault and returns
		/// false when there is one.
		/// </summary>
		public virtual bool ElementValidation(List<LogMessage> messages)
		{
			bool valid = ValidateAttributes(messages);
			valid &= ValidateText(messages);
			return valid;
		}

		/// <summary>
		/// No attribute is allowed unless a subclass says otherwise.
		/// </summary>
		protected virtual bool ValidateAttributes(List<LogMessage> messages)
		{
			return ValidateAttributes(new List<string>(), new List<string>(), messages);
		}

		/// <summary>
		/// Reports each attribute that is in neither list, and each required attribute that is
		/// absent.
		/// </summary>
		/// <param name="allowed">The optional attributes.</param>
		/// <param name="required">The attributes that must be present.</param>
		/// <param name="messages">The messages to add to.</param>
		protected bool ValidateAttributes(List<string> allowed, List<string> required, List<LogMessage> messages)
		{
			bool valid = true;

			foreach (XmlAttribute attribute in _node.Attributes)
			{
				// Namespace declarations are not MSBuild attributes, unless a list names them.
				if (allowed.Contains(attribute.Name) || required.Contains(attribute.Name) ||
					attribute.NamespaceURI == "http://www.w3.org/2000/xmlns/")
					continue;

				messages.Add(LogMessage.ElementValidationWarning(String.Format(cUnknownAttributeFormat, attribute.Name), ProjectFileName, this));
				valid = false;
			}

			foreach (string name in required)
			{
				if (_node.Attributes[name] == null)
				{
					messages.Add(LogMessage.ElementValidationWarning(String.Format(cMissingAttributeFormat, name), ProjectFileName, this));
					valid = false;
				}
			}

			return valid;
		}

		/// <summary>
		/// Text is not allowed directly in the element unless a subclass says otherwise.
		/// </summary>
		protected virtual bool ValidateText(List<LogMessage> messages)
		{
			foreach (XmlNode child in _node.ChildNodes)
			{
				if ((child.NodeType == XmlNodeType.Text || child.NodeType == XmlNodeType.CDATA) &&
					child.Value.Trim().Length > 0)
				{
					messages.Add(LogMessage.ElementValidationWarning(cTextNotAllowed, ProjectFileName, this));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Vets a value typed in the property grid before it is written; false cancels the edit.
		/// The base checks conditions and names.
		/// </summary>
		public virtual bool Validate(string propertyName, string propertyValue)
		{
			if (propertyName == cName && !IsValidName(propertyValue))
			{
				NotifyTypeValidationFailed(new List<LogMessage>(), propertyName);
				return false;
			}
			if (propertyName == cCondition)
			{
				string message = String.Empty;
				if (!ConditionValidater.Validate(propertyValue, this, ref message))
				{
					NotifyTypeValidationFailed(new List<LogMessage>(), propertyName);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A name the element can take: not empty, and an XML name where it is the element's tag.
		/// </summary>
		private bool IsValidName(string name)
		{
			switch (ElementType)
			{
				case ElementType.Property:
				case ElementType.Item:
				case ElementType.ItemMetadata:
					return XmlReader.IsName(name);
				case ElementType.Target:
					return !String.IsNullOrEmpty(name);
				default:
					return true;
			}
		}

		/// <summary>
		/// True when the value holds a $(…), @(…) or %(…) reference, so it is only known at build
		/// time and cannot be type-checked.
		/// </summary>
		protected bool CheckForPropertyItemItemMetadata(string value)
		{
			return !String.IsNullOrEmpty(value) && _referenceRegex.IsMatch(value);
		}

		/// <summary>
		/// Tells that the value of the attribute is not of the expected type: adds the message,
		/// traces it and raises ValidationFailed.
		/// </summary>
		protected void NotifyTypeValidationFailed(List<LogMessage> messages, string attributeName)
		{
			string description = String.Format(cInvalidValueFormat, attributeName);
			messages.Add(LogMessage.ElementValidationWarning(description, ProjectFileName, this));
			Logger.TraceEvent(TraceEventType.Warning, description);
			OnValidationFailed(messages);
		}
		#endregion
	}
}
