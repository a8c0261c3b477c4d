/*
 * Represents one Import element of a project file in the editable DOM. It reads and writes the
 * Project, Condition and Label attributes directly on the XML node. When the element's XML is
 * edited as raw text, SetXml checks whether the imported path changed. If it did and both
 * dependency-search configuration switches are on, SetXml deletes dependents through the supplied
 * finder, drops the previously parsed child, applies the new attributes and parses the import
 * again. ResolvedPath is held only in memory and is never written to the XML.
 */
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
    /// <summary>
    /// The ImportElement is an element of type import. 
    /// It is a child of a ImportGroupElement or directly of a ProjectElement
    ///  parameters:
    ///  parent - BaseElement instance
    ///  node - empty XmlNode instance
    ///  inputComments - comments to associate with the element
    /// 
    /// </summary>
    [Help("3bfecaf1-69fd-4008-b651-c9dafd4389d9")]
    public class ImportElement : DoubleFullNameBaseElement
    {
        #region Consts

        /// <summary>
        /// XML attribute holding the imported path. ValidateAttributes makes it the one required
        /// attribute, and both name methods derive from its value.
        /// </summary>
        private const string cProject = "Project";
        private const string cResolvedPath = "Resolved path";
        private const string cColumnCondition = "ColumnCondition";
        /// <summary>
        /// Column identifiers passed to ItemList: the project path is column 0 and the condition is
        /// column 1.
        /// </summary>
        public const string cColumnProjectName = "ColumnProjectName";

        #endregion      

        #region Fields

        /// <summary>
        /// Assigned from outside through ResolvedPath; it is null until then.
        /// </summary>
        private string _resolvedPath = null;

        #endregion  

        #region Properties

        #region Scheme2005+

        
        [Category("General"), HideForFramework(SchemaVersion.Framework35), HideForFramework(SchemaVersion.Framework20)]
        public virtual string Label
        {
            get { return GetAttributeValue(cLabelAttribute); }
            set { SetAttributeValue(cLabelAttribute, value); }
        }

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Browsable(false)]
        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Expression that decides if the element should be evaluated.
        /// </summary>
        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Description("Condition to be evaluated"), Category("General"), ItemList(1, cColumnCondition, false)]
        public string Condition
        {
            get { return GetAttributeValue(cCondition); }
            set { SetAttributeValue(cCondition, value); }
        }

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Description("The path of the project file to import"),ReadOnly(true), Category("Import Specific"), DisplayName("Project"), ItemList(0, cColumnProjectName, true)]
        public string ImportedProject
        {
            get { return GetAttributeValue(cProject); }
            set { SetAttributeValue(cProject, value);}
        }

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Browsable(true), ReadOnly(true), Category("Import Specific"), DisplayName("Resolved path"), Description("The absolute path of the assembly file")]
        public string ResolvedPath
        {
            get { return _resolvedPath; }
            set { _resolvedPath = value; }
        }

        #endregion
     
        #region Shared Format

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Browsable(false)]
        public override bool BelongsToCategory
        {
            // Parent is read without a null check. The property returns false only when this
            // import sits inside an ImportGroup.
            get { return this.Parent.ElementType != ElementType.ImportGroup; }
        }

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Browsable(false)]
        public override CategoryType Category
        {
            get { return CategoryType.ImportsTreeNode; }
        }

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Browsable(true), SearchOver, Category("General"), Description("The type of MSBuild element")]
        public override ElementType ElementType
        {
            get { return ElementType.Import; }
        }

        #endregion
        #endregion

        #region Constructors

        public ImportElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }               
     #endregion

        #region Methods

        /// <summary>
        /// Project is required and Condition is optional. Label is accepted only for schemas
        /// from 4.0 on.
        /// </summary>
        protected override bool ValidateAttributes(System.Collections.Generic.List<LogMessage> messages)
        {
            List<string> allowedAttributes = new List<string>();
            List<string> requiredAttributes = new List<string>();

            allowedAttributes.AddRange(new string[] { cCondition });
            requiredAttributes.AddRange(new string[] { cProject });

            // Label joins the allowed list only from schema 4.0 on, so on older schemas a Label
            // attribute is not among the allowed names passed to the base check.
            if (!IsPre40Scheme())
            {
                allowedAttributes.Add(cLabelAttribute);
            }

            return ValidateAttributes(allowedAttributes, requiredAttributes, messages);
        }

        public override string GetFullName()
        {
            // Both the full and short names come from the Project attribute value.
            return GetFullName(ImportedProject);
        }

        public override string GetShortName()
        {
            return GetShortName(ImportedProject);
        }

        public override bool SetXml(string xml, IDependencyFinder dependencyFinder)
        {
            List<LogMessage> messages = new List<LogMessage>();

            XmlPresentation presentation = GetXmlPresentation(xml, messages);

            // On a null presentation SetXml returns false before anything on this element has
            // changed.
            if (presentation == null)
            {
                return false;
            }

            bool renewImport = false;
                        
            // The import is re-resolved only when the new XML's Project attribute differs from the
            // current value and both configuration switches are on. For example, editing only
            // Condition skips this block and keeps the existing child subtree.
            if (this.ImportedProject != presentation.Element.GetAttribute(cProject)
                && BuildSidekickConfiguration.Instance.ApplicationConfiguration.AutoDependenciesSearch
                && BuildSidekickConfiguration.Instance.ApplicationConfiguration.AutoDependenciesSearchForRawXml)
            {                
                dependencyFinder.Initialize(new BaseElement[] { this });
                // If Delete returns false, SetXml returns false and the old attributes remain,
                // because UpdateFromPresentation has not run yet.
                if (!dependencyFinder.Delete(true))
                {
                    return false;
                }

                // FreeImportsPaths is called with this element before its first child is removed,
                // and OnChildDeleted is raised after the removal.
                if (this.Children.Count > 0)
                {
                    ProjectDOM.Project.FreeImportsPaths(this);
                    BaseElement removedChild = this.Children[0];
                    this.Children.Remove(removedChild);
                    OnChildDeleted(removedChild);
                }
                renewImport = true;
            }

            UpdateFromPresentation(presentation);

            if (renewImport)
            {
                // The shared message list is cleared first so that only the messages from this
                // parse are copied into the local list.
                ProjectDOM.Project.Messages.Clear();
                ProjectDOM.Project.ParseImports(this);
                messages.AddRange( ProjectDOM.Project.Messages);
            }

            // Validation runs on the updated attributes on every successful path, and its messages
            // join any gathered from the re-parse.
            ElementValidation(messages);

            OnElementNameChanged();
            return true;
        }

        #endregion

    }
}
