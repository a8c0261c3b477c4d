using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml;
using System.IO;
using BuildSidekick.Core.Properties;
using BuildSidekick.Configuration;
using BuildSidekick.Editors;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Root element of the project file. It always reports itself as its own Project and is never
	/// read-only, and it records the file path so the grid can show the MSBuild path properties.
	/// </summary>
	[Help("d1cda56a-dbef-4109-9201-39e962e3f653")]
	public class ProjectElement : BaseElement, IImportElementContainer
	{
		#region Constants
		private const string cDefaultTargets = "DefaultTargets";
		private const string cInitialTargets = "InitialTargets";
		private const string cToolsVersion = "ToolsVersion";
		private const string cVisualStudioVersion = "VisualStudioVersion";
		private const string cTreatAsLocalProperty = "TreatAsLocalProperty";

		private const string cXmlns = "xmlns";

		/// <summary>
		/// These templates are parsed into fresh nodes by GetNodeFromTemplate. Each creates the
		/// bare element, and the insert helpers then fill in attributes through the element
		/// wrappers.
		/// </summary>
		private const string cPropertyGroupTemplate = "<PropertyGroup></PropertyGroup>";
		private const string cItemGroupTemplate = "<ItemGroup></ItemGroup>";
		private const string cItemDefinitionGroupTemplate = "<ItemDefinitionGroup></ItemDefinitionGroup>";
        private const string cChooseTemplate = "<Choose></Choose>";
		private const string cTargetNameFormat = "Target{0}";
		private const string cTargetTemplateFormat = "<Target Name=\"{0}\"></Target>";
        private const string cUsingTaskTemplate = "<UsingTask TaskName=\"\" />";
        /// <summary>
        /// Empty inline-task skeleton with a code fragment placeholder. The tabs and line breaks
        /// are there only so the new block reads indented in the saved file.
        /// </summary>
        private const string cUsingTaskWithInlineTaskTemplate = "<UsingTask TaskName=\"\" TaskFactory=\"CodeTaskFactory\">\r\n" +
                                                                "\t\t<ParameterGroup>\t\t\t\r\n" +
                                                                "\t\t</ParameterGroup>\r\n" +
                                                                "\t\t<Task>\r\n" +
                                                                "\t\t\t<Code Type=\"Fragment\" Language=\"cs\">\t\t\t\r\n" +
                                                                "\t\t\t\t<![CDATA[\r\n" +
                                                                "\t\t\t\t\t\t\r\n" +
                                                                "\t\t\t\t]]>\r\n" +
                                                                "\t\t\t</Code>\r\n" +
                                                                "\t\t</Task>\r\n" +
                                                                "\t</UsingTask>";
		private const string cProjectExtensionsTemplate = "<ProjectExtensions></ProjectExtensions>";
        private const string cImportTemplate = "<Import Project=\"\" />";
        private const string cImportGroupTemplate = "<ImportGroup></ImportGroup>";
		#endregion

		#region Constraints
		/// <summary>
		/// Only one ProjectExtensions block may sit directly under the project. CanAddChild
		/// enforces this when adding, and ValidateProjectExtensionsCount reports it when a loaded
		/// file breaks the rule.
		/// </summary>
		private const int cAllowedProjectExtensionsCount = 1;
		#endregion

		#region Fields
		/// <summary>
		/// Stays null until SetPath is called. Until then every MSBuildProject* path property
		/// returns null, because the System.IO.Path methods pass a null path straight through.
		/// </summary>
		private string _path;
		#endregion

		#region Events
		public event EventHandler DefaultTargetsChanged;
		private void OnDefaultTargetsChanged()
		{
			if (DefaultTargetsChanged != null)
				DefaultTargetsChanged(this, EventArgs.Empty);
		}

		public event EventHandler InitialTargetsChanged;
		private void OnInitialTargetsChanged()
		{
			if (InitialTargetsChanged != null)
				InitialTargetsChanged(this, EventArgs.Empty);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets a value indicating whether this <see cref="BuildSidekick.ProjectDOM.ProjectElement"/> is read only.
		/// </summary>
		/// <value>True if read only, otherwise false.</value>
		[Browsable(false)]
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		[Browsable(false)]
		public override ProjectElement Project
		{
			get
			{ 
				return this; 
			}
		}

        #region Config
        /// <summary>
		/// Gets or sets a value for the DefaultTargets attribute
		/// </summary>
		/// <value><see cref="System.String"/> value for the DefaultTargets attribute</value>
		[Category("Project Specific"),
		Description("The default target or targets to be the entry point of the build if no target has been specified"),
		ContainsTargets,
		Editor(typeof(TargetSelectionEditor), typeof(UITypeEditor))]
		public string DefaultTargets
		{
			get { return GetAttributeValue(cDefaultTargets); }
			set { 
				// The attribute is written before the event fires, so handlers that read
				// DefaultTargets see the new value.
				SetAttributeValue(cDefaultTargets, value);
				OnDefaultTargetsChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value for the InitialTargets attribute
		/// </summary>
		/// <value><see cref="System.String"/> value for the InitialTargets attribute</value>
		[Category("Project Specific"),
		Description("The initial target or targets to be run before the targets specified in the DefaultTargets attribute"),
		ContainsTargets,
		Editor(typeof(TargetSelectionEditor), typeof(UITypeEditor))]
		public string InitialTargets
		{
			get { return GetAttributeValue(cInitialTargets); }
			set { 
				// The attribute is written before the event fires, so handlers that read
				// InitialTargets see the new value.
				SetAttributeValue(cInitialTargets, value);
				OnInitialTargetsChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value for the ToolsVersion attribute
		/// </summary>
		/// <value><see cref="System.String"/> value for the ToolsVersion attribute</value>
		[Category("Project Specific"),
		Description("The version of the toolset used to determine the values for $(MSBuildBinPath) and $(MSBuildToolsPath)"),
        HideForFramework(SchemaVersion.Framework20),
        TypeConverterAttribute(typeof(BuildSidekickToolsVersionConverter))]
		public string ToolsVersion
		{
			get { return GetAttributeValue(cToolsVersion); }
			set { 
				SetAttributeValue(cToolsVersion, value);
			}
		}

		/// <summary>
		/// Gets or sets a value for the VisualStudioVersion attribute
		/// </summary>
		/// <value><see cref="System.String"/> value for the VisualStudioVersion attribute</value>
		[Category("Project Specific"),
		Description("The version of Visual Studio under which this project should be considered to be running"),
        HideForFramework(SchemaVersion.Framework20),
        HideForFramework(SchemaVersion.Framework35),
        HideForFramework(SchemaVersion.Framework40),
        TypeConverterAttribute(typeof(VisualStudioVersionConverter))]
		public string VisualStudioVersion
		{
			get { return GetAttributeValue(cVisualStudioVersion); }
			set { 
				SetAttributeValue(cVisualStudioVersion, value);
			}
		}

		/// <summary>
		/// Gets or sets a value for the TreatAsLocalProperty attribute
		/// </summary>
		/// <value><see cref="System.String"/> value for the TreatAsLocalProperty attribute</value>
		[Category("Project Specific"),
		Description("For property names that are listed with that attribute, " +
					"the property value that's specidied on the command line doesn't take " +
					"precedence over the value in the project file"),
		HideForFramework(SchemaVersion.Framework20),
		HideForFramework(SchemaVersion.Framework35),
		HideForFramework(SchemaVersion.Framework40)]
		public string TreatAsLocalProperty
		{
			get { return GetAttributeValue(cTreatAsLocalProperty); }
			set { 
				SetAttributeValue(cTreatAsLocalProperty, value);
			}
		}
		#endregion

		#region Hard-coded/Static properties
		[Category("System Properties"),
		Description("The path of the MSBuild project file")]
		public string MSBuildProjectFullPath
		{
			get { return _path; }
		}

		[Category("System Properties"),
		Description("The directory of the MSBuild project file")]
		public string MSBuildProjectDirectory
		{
			// The four path properties below are all derived from _path. For example,
			// "C:\b\app.proj" gives the directory "C:\b", the file "app.proj", the extension
			// ".proj" and the name "app".
			get { return Path.GetDirectoryName(MSBuildProjectFullPath); }
		}

		[Category("System Properties"),
		Description("The name of the MSBuild project file")]
		public string MSBuildProjectFile
		{
			get { return Path.GetFileName(MSBuildProjectFullPath); }
		}

		[Category("System Properties"),
		Description("The extension of the MSBuild project file")]
		public string MSBuildProjectExtension
		{
			get { return Path.GetExtension(MSBuildProjectFullPath); }
		}

		[Category("System Properties"),
		Description("The name of the MSBuild project")]
		public string MSBuildProjectName
		{
			get { return Path.GetFileNameWithoutExtension(MSBuildProjectFullPath); }
		}
		#endregion

		#region General
		[Browsable(true), Category("General"),
		Description("The type of MSBuild element"),
		SearchOver]		
		public override ElementType ElementType
		{
			get { return ElementType.Project; }
		}
		#endregion

		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="BuildSidekick.ProjectDOM.ProjectElement"/> class.
		/// </summary>
		/// <param name="node"><see cref="System.Xml.XmlNode"/> node containing XML element.</param>
		/// <param name="comments">Comments preceding</param>
		/// <param name="imported"></param>
		public ProjectElement(XmlNode node, List<XmlComment> comments, bool imported) : base(node, comments, imported) 
		{
			// The path is not known from the XML node alone. The owner supplies it later through
			// SetPath.
			_path = null;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sets the path.
		/// </summary>
		/// <param name="value">The value.</param>
		public void SetPath(string value)
		{
			_path = value;
		}

		/// <summary>
		/// Determines whether this instance can add child the specified element type.
		/// </summary>
		/// <param name="elementType">The element type.</param>
		/// <param name="message">The message.</param>
		/// <returns>
		/// 	<c>true</c> if this instance can add child the specified element type; otherwise, <c>false</c>.
		/// </returns>
		public override bool CanAddChild(ElementType elementType, ref string message)
		{
			// Cannot add child if item group is imported
			if (Imported)
			{
				// Imported content belongs to another file, so every element type is refused here
				// and the message explains why.
				message = Resources.MessageCannotAddChildToImported;
				return false;
			}

			switch (elementType)
			{
				case ElementType.Import:
				case ElementType.UsingTask:
				case ElementType.PropertyGroup:
				case ElementType.ItemGroup:
				case ElementType.Target:
				case ElementType.Choose:
					return true;

				case ElementType.ItemDefinitionGroup:
					// ItemDefinitionGroup is allowed only on schemes from 3.5 onward.
					return !IsPre35Scheme();

				case ElementType.ProjectExtensions:
					// Only direct children are checked, so a ProjectExtensions block nested deeper
					// does not count toward the limit of one.
					foreach (BaseElement element in Children)
					{
						if (element is ProjectExtensionsElement)
						{
							message = Resources.MessageProjectContainsProjectExtensions;
							return false;
						}
					}
					return true;

                // Inline tasks and import groups need a 4.0 or later scheme.
                case ElementType.UsingTaskWithInlineTask:
                case ElementType.ImportGroup:
                    return !IsPre40Scheme();

				default:
					// The message is set only on refusal paths. The version checks above return
					// false without setting one, so the caller keeps whatever message it passed
					// in.
					message = Resources.MessageElementNotAllowedHere;
					return false;
			}
		}
		
		/// <summary>
		/// Adds a child element.
		/// </summary>
		/// <param name="elementType">Type of the element to be added.</param>
		public override BaseElement AddChild(ElementType elementType)
		{
			// A position of -1 means append at the end. Every insert helper treats it this way.
			return InsertChild(ProjectDOM.Project.cDefaultPosition, elementType);
		}
		
		/// <summary>
		/// Creates and inserts a new child elemnt.
		/// </summary>
		/// <param name="position">Child position before insertion.</param>
		/// <param name="elementType">Type of element to be inserted.</param>
		/// <returns></returns>
		public override BaseElement InsertChild(Int32 position, ElementType elementType)
		{
			string message = String.Empty;
			// This check runs again here so direct callers of InsertChild get an exception instead
			// of an element that is not allowed.
			if (!CanAddChild(elementType, ref message))
			{
				throw new ProjectDOMException(message);
			}

			switch (elementType)
			{
				case ElementType.Import:
					return InsertImport(String.Empty, position);

				case ElementType.UsingTask:
					return InsertUsingTask(String.Empty, String.Empty, String.Empty, position);

				case ElementType.PropertyGroup:
					return InsertPropertyGroup(position);

				case ElementType.ItemGroup:
					return InsertItemGroup(position);

				case ElementType.ItemDefinitionGroup:
					return InsertItemDefinitionGroup(position);

				case ElementType.Target:
					return InsertTarget(position);

				case ElementType.ProjectExtensions:
					return InsertProjectExtensions(position);

                case ElementType.Choose:
                    return InsertChoose(position);

                case ElementType.UsingTaskWithInlineTask:
                    // New inline tasks point at the v12.0 tasks assembly under $(MSBuildToolsPath)
                    // and get the placeholder task name "TaskName". The assembly name is ignored
                    // because an assembly file is given.
                    return InsertUsingTaskWithInlineTask("$(MSBuildToolsPath)\\Microsoft.Build.Tasks.v12.0.dll", String.Empty, "TaskName", position);

                case ElementType.ImportGroup:
                    return InsertImportGroup(position);
			}
			// Only reached for a type that CanAddChild accepted but this switch does not handle.
			// With the current cases in step, that never happens.
			return null;
		}

		public override bool IsAcceptElement(BaseElement draggedElement)
		{
			// Item groups, property groups and Choose blocks may be dropped straight onto the
			// project root. Anything else is left to the base rule.
			if (draggedElement is ItemGroupElement ||
				draggedElement is PropertyGroupElement ||
				draggedElement is ChooseElement)
				return true;
			
			return base.IsAcceptElement(draggedElement);
		}

		#region Helper methods
		private PropertyGroupElement InsertPropertyGroup(int position)
		{
			XmlNode node = GetNodeFromTemplate(cPropertyGroupTemplate);
            PropertyGroupElement child = new PropertyGroupElement(this, node, new List<XmlComment>());

			if (position == ProjectDOM.Project.cDefaultPosition)
			{
				AppendChild(child);
			}
			else
			{
				// This is the BaseElement overload InsertChild(int, BaseElement), not this class's
				// InsertChild(int, ElementType).
				InsertChild(position, child);
			}
			
			return child;
		}

		private ItemGroupElement InsertItemGroup(int position)
		{
			XmlNode node = GetNodeFromTemplate(cItemGroupTemplate);
            ItemGroupElement child = new ItemGroupElement(this, node, new List<XmlComment>());

			if (position == ProjectDOM.Project.cDefaultPosition)
			{
				AppendChild(child);
			}
			else
			{
				InsertChild(position, child);
			}
			
			return child;
		}

		private BaseElement InsertItemDefinitionGroup(int position)
		{
			XmlNode node = GetNodeFromTemplate(cItemDefinitionGroupTemplate);
            ItemDefinitionGroupElement child = new ItemDefinitionGroupElement(this, node, new List<XmlComment>());

			if (position == ProjectDOM.Project.cDefaultPosition)
			{
				AppendChild(child);
			}
			else
			{
				InsertChild(position, child);
			}
			
			return child;
		}

        private ChooseElement InsertChoose(int position)
        {
            XmlNode node = GetNodeFromTemplate(cChooseTemplate);
            ChooseElement child = new ChooseElement(this, node, new List<XmlComment>());

            if (position == ProjectDOM.Project.cDefaultPosition)
            {
                AppendChild(child);
            }
            else
            {
                InsertChild(position, child);
            }

            return child;
        }

        private BaseElement InsertImportGroup(int position)
        {
            XmlNode node = GetNodeFromTemplate(cImportGroupTemplate);
            ImportGroupElement child = new ImportGroupElement(this, node, new List<XmlComment>());

            if (position == ProjectDOM.Project.cDefaultPosition)
            {
                AppendChild(child);
            }
            else
            {
                InsertChild(position, child);
            }

            return child;
        }

		/// <summary>
		/// Gets all project targets and puts them in a hash.
		/// </summary>
		/// <param name="hash">The hash.</param>
		/// <param name="parent">The parent.</param>
		private void GetAllProjectTargets(Dictionary<string, int> hash, BaseElement parent)
		{
			// Walks the whole element tree, including targets nested below the root. A null child
			// is skipped along with everything under it.
			foreach(BaseElement child in parent.Children)
			{
				if (child != null)
				{
					if (child.ElementType == ElementType.Target)
					{
						// Duplicate target names are kept only once, because the dictionary serves
						// only as a set of names.
						if (!hash.ContainsKey(child.Name))
						{
							hash.Add(child.Name, 1);
						}
					}

					// Run recursively all through the tree
					GetAllProjectTargets(hash, child);
				}
			}
		}
		
		private TargetElement InsertTarget(int position)
		{
			return InsertTarget(position, true);
		}

		public TargetElement InsertTarget(int position, bool formatName)
		{
			// With formatName false the name is plain "Target", even if a target with that name
			// already exists.
			string targetName = String.Format(cTargetNameFormat, String.Empty);

			if (formatName)
			{
				// The default target name has a sequential number at the end.
				// We must make sure the sequential number does not already exist in the projects target names,
				// so let's put all target names in a key list
				Dictionary<string,int> targets = new Dictionary<string,int>();
				GetAllProjectTargets(targets, this);

				// Find the first sequential number that does not already exist
				Int32 i = 0;
				// Numbering starts at 1 and takes the first free number. For example, with Target1
				// and Target3 present the new target is Target2.
				do
				{
					targetName = String.Format(cTargetNameFormat, ++i);
				} while (targets.ContainsKey(targetName));
			}

			// Create and insert the element
			XmlNode node = GetNodeFromTemplate(String.Format(cTargetTemplateFormat, targetName));
			TargetElement newChild = new TargetElement(this, node, new List<XmlComment>());

			if (position == ProjectDOM.Project.cDefaultPosition)
			{
				AppendChild(newChild);
			}
			else
			{
				InsertChild(position, newChild);
			}
			
			return newChild;
		}

		private ProjectExtensionsElement InsertProjectExtensions(int position)
		{
			XmlNode node = GetNodeFromTemplate(cProjectExtensionsTemplate);
			ProjectExtensionsElement child = new ProjectExtensionsElement(this, node, new List<XmlComment>());

			if (position == ProjectDOM.Project.cDefaultPosition)
			{
				AppendChild(child);
			}
			else
			{
				InsertChild(position, child);
			}
			
			return child;
		}

		/// <summary>
		/// Inserts an import element.
		/// </summary>
		/// <param name="position">The position to insert the child.</param>
		/// <returns>The newly inserted child element.</returns>
		public ImportElement InsertImport(String importedProject, int position)
		{
			// Create an import element at specified position
			XmlNode node = GetNodeFromTemplate(cImportTemplate);
			ImportElement newChild = new ImportElement(this, node, new List<XmlComment>());
			// The imported project is set after the node is created from its empty-Project
			// template, so an empty string leaves the attribute empty.
			newChild.ImportedProject = importedProject;

			// Insert it
			if (position == ProjectDOM.Project.cDefaultPosition)
			{
				AppendChild(newChild);
			}
			else
			{
				InsertChild(position, newChild);
			}
			
			return newChild;
		}

        /// <summary>
        /// Inserts an using task element.
        /// </summary>
        /// <param name="position">The position to insert the child.</param>
        /// <returns>The newly inserted child element.</returns>
        public UsingTaskElement InsertUsingTask(String assemblyFile, String assemblyName, String taskName, int position = ProjectDOM.Project.cDefaultPosition)
        {
            // Create using task element at specified position
            XmlNode node = GetNodeFromTemplate(cUsingTaskTemplate);
            UsingTaskElement newChild = new UsingTaskElement(this, node, new List<XmlComment>());

            // AssemblyFile wins when both are given. AssemblyName is set only when AssemblyFile is
            // null or empty, so at most one of them is written.
            if (!String.IsNullOrEmpty(assemblyFile))
            {
                newChild.AssemblyFile = assemblyFile;
            }
            else if (!String.IsNullOrEmpty(assemblyName))
            {
                newChild.AssemblyName = assemblyName;
            }
            newChild.TaskName = taskName;

            // Insert it
            if (position == ProjectDOM.Project.cDefaultPosition)
            {
                AppendChild(newChild);
            }
            else
            {
                InsertChild(position, newChild);
            }

            return newChild;
        }

        /// <summary>
        /// Inserts an using task element.
        /// </summary>
        /// <param name="position">The position to insert the child.</param>
        /// <returns>The newly inserted child element.</returns>
        public UsingTaskWithInlineTaskElement InsertUsingTaskWithInlineTask(String assemblyFile, String assemblyName, String taskName, int position = ProjectDOM.Project.cDefaultPosition)
        {
            // Create using task element at specified position
            XmlNode node = GetNodeFromTemplate(cUsingTaskWithInlineTaskTemplate);
            UsingTaskWithInlineTaskElement newChild = new UsingTaskWithInlineTaskElement(this, node, new List<XmlComment>());

            // Same rule as InsertUsingTask: a non-empty assembly file takes precedence over the
            // assembly name.
            if (!String.IsNullOrEmpty(assemblyFile))
            {
                newChild.AssemblyFile = assemblyFile;
            }
            else if (!String.IsNullOrEmpty(assemblyName))
            {
                newChild.AssemblyName = assemblyName;
            }
            newChild.TaskName = taskName;

            // Insert it
            if (position == ProjectDOM.Project.cDefaultPosition)
            {
                AppendChild(newChild);
            }
            else
            {
                InsertChild(position, newChild);
            }

            return newChild;
        }
		#endregion

		#region Validation

		/// <summary>
		/// Validates the project extensions count.
		/// </summary>
		/// <param name="messages">The messages.</param>
		/// <returns></returns>
		private bool ValidateProjectExtensionsCount(List<LogMessage> messages)
		{
			// Stops at the first extra block and reports a single warning, however many extra
			// blocks there are.
			Int32 count = 0;
			foreach(BaseElement child in Children)
			{
				if (child != null && 
					child.ElementType == ElementType.ProjectExtensions)
				{
					count += 1;
					if (count > cAllowedProjectExtensionsCount)
					{
						messages.Add
                        (
                            new LogMessage
                            (
                                LogViewSeverity.Warning,
							    Resources.MessageElementValidationFailed,
							    Resources.MessageMultipleProjectExtensions,
                                MSBuildProjectFullPath,
                                this
                            )
                        );
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Validates the attributes.
		/// </summary>
		/// <param name="messages">The messages.</param>
		/// <returns></returns>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			List<string> allowed = new List<string>();
			List<string> recommended = new List<string>();
	
			// xmlns is only recommended, while DefaultTargets and InitialTargets are allowed on
			// every scheme.
			recommended.AddRange(new string[]{cXmlns});
			allowed.AddRange(new string[]{cDefaultTargets, cInitialTargets});
			
			if (!IsPre35Scheme())
			{
				allowed.Add(cToolsVersion);
			}

			// VisualStudioVersion and TreatAsLocalProperty are accepted only on 4.5 and later
			// schemes. This matches their HideForFramework attributes.
			if (!IsPre45Scheme())
			{
				allowed.Add(cVisualStudioVersion);
				allowed.Add(cTreatAsLocalProperty);
			}

			return ValidateAttributes(allowed, recommended, messages);		
		}

		/// <summary>
		/// Validates the element.
		/// </summary>
		/// <param name="messages">The messages.</param>
		/// <returns></returns>
		public override bool ElementValidation(List<LogMessage> messages)
		{			
			bool valid = true;

			// The &= operator does not short-circuit, so the base validation still runs and adds
			// its messages even after the extensions check fails.
			valid &= ValidateProjectExtensionsCount(messages);

            // Perform the rest of the validation tests
			valid &= base.ElementValidation(messages);
			return valid;
		}

		/// <summary>
		/// Finds the using task by using task assembly name
		/// </summary>
		/// <param name="assemblyName">Name of the assembly.</param>
		/// <param name="taskName">taskName</param>
		/// <returns>True if UsingTask with given assembly name and taks name is found, otherwise false.</returns>
		public Boolean FindUsingTaskByAssemblyName(String assemblyName, String taskName)
		{
			return FindUsingTaskByAssemblyName(assemblyName, taskName, this);
		}

		/// <summary>
		/// Searches the project tree for UsingTask/UsingTaskWithInlineTask element by using task assembly name.
		/// </summary>
		/// <param name="assemblyName">Name of the assembly.</param>
		/// <param name="taskName">taskName</param>
		/// <param name="parent">The parent element.</param>
		/// <returns>True if UsingTask with given assembly name is found, otherwise false.</returns>
		private Boolean FindUsingTaskByAssemblyName(String assemblyName, String taskName, BaseElement parent)
		{
			// Depth-first search over the whole tree. It returns on the first match, and it treats
			// an inline-task element as a match only if it derives from UsingTaskElement.
			foreach (BaseElement child in parent.Children)
			{
				if (child != null)
				{
					UsingTaskElement usingTask = child as UsingTaskElement;
					// Equals is called on the stored value, so a null AssemblyName or TaskName on
					// a candidate element would throw here.
					if (usingTask != null &&
						usingTask.AssemblyName.Equals(assemblyName) &&
                        usingTask.TaskName.Equals(taskName))
					{
						// Found it here
						return true;
					}
					else
					{
						// Not found it here - maybe in our children
						if (FindUsingTaskByAssemblyName(assemblyName, taskName, child))
						{
							// The tree told us it was found, so return true
							return true;
						}
					}
				}
			}
			
			// We never found it, so return false
			return false;
		}

        /// <summary>
        /// Finds the using task by using task assembly file.
        /// </summary>
        /// <param name="assemblyFile">The assembly file.</param>
		/// <param name="taskName">taskName</param>
        /// <returns>True if UsingTask with given assembly file and taks name is found, otherwise false.</returns>
        public Boolean FindUsingTaskByAssemblyFile(String assemblyFile, String taskName)
        {
            return FindUsingTaskByAssemblyFile(assemblyFile, taskName, this);
        }

        /// <summary>
        /// Searches the project tree for UsingTask/UsingTaskWithInlineTask element by using task assembly file.
        /// </summary>
        /// <param name="assemblyFile">The assemblyFile.</param>
		/// <param name="taskName">taskName</param>
        /// <param name="parent">The parent element.</param>
        /// <returns>True if UsingTask with given assembly file and task name is found, otherwise false.</returns>
        private Boolean FindUsingTaskByAssemblyFile(String assemblyFile, String taskName, BaseElement parent)
        {
            foreach (BaseElement child in parent.Children)
            {
                if (child != null)
                {
                    UsingTaskElement usingTask = child as UsingTaskElement;
                    // Equals is called on the stored value, so a null AssemblyFile or TaskName on
                    // a candidate element would throw here.
                    if (usingTask != null &&
                        usingTask.AssemblyFile.Equals(assemblyFile) &&
                        usingTask.TaskName.Equals(taskName))
                    {
                        // Found it here
                        return true;
                    }
                    else
                    {
                        // Not found it here - maybe in our children
                        if (FindUsingTaskByAssemblyFile(assemblyFile, taskName, child))
                        {
                            // The tree told us it was found, so return true
                            return true;
                        }
                    }
                }
            }

            // We never found it, so return false
            return false;
        }
		#endregion
		#endregion
	}
}
