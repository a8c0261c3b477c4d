/*
 * Represents an ImportGroup element, a container whose only allowed child kind is Import. AddChild
 * and InsertChild both check CanAddChild first, then create a new Import from a fixed XML template
 * through InsertImport. Callers can also call InsertImport directly with a project path and
 * position. Attribute validation allows Condition, and also Label from schema 4.0 on.
 */
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
    /// <summary>
    /// The ImportGroupElement is an element of type ImportGroup. 
    /// It is a child of a ProjectElement or BaseElement.
    /// parameters:
    ///  parent - BaseElement instance
    ///  node - empty XmlNode instance
    ///  inputComments - comments to associate with the element
    /// </summary>
    public class ImportGroupElement : BaseElement, IImportElementContainer
    {
        #region Consts

        /// <summary>
        /// The template's Project attribute starts empty; InsertImport then sets it through
        /// ImportedProject.
        /// </summary>
        private const string cImportTemplate = "<Import Project=\"\" />";

        #endregion
        #region Properties

        #region Shared Format

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [HideForFramework(SchemaVersion.Framework35), HideForFramework(SchemaVersion.Framework20)]
        [Category("General")]
        public virtual string Label
        {
            get { return GetAttributeValue(cLabelAttribute); }
            set { SetAttributeValue(cLabelAttribute, value); }
        }

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Description("Condition to be evaluated"), Category("General")]
        public string Condition
        {
            get { return GetAttributeValue(cCondition); }
            set { SetAttributeValue(cCondition, value); }
        }

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Browsable(false)]
        public override bool BelongsToCategory
        {
            // Parent is read without a null check. The property is true only when the group sits
            // directly under the project element.
            get { return this.Parent.ElementType == ElementType.Project; }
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
            get { return ElementType.ImportGroup; }
        }

        #endregion
        #endregion

        #region Constructors

        public ImportGroupElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        #endregion
        #region Methods

        public override bool CanAddChild(ElementType elementType, ref string message)
        {
            // The imported check comes before the kind check, so an imported group reports the
            // imported message even for a disallowed kind.
            if (Imported)
            {
                message = global::BuildSidekick.Core.Properties.Resources.MessageCannotAddChildToImported;
                return false;
            }

            bool result = (elementType == ElementType.Import);

            if (!result)
            {
                message = global::BuildSidekick.Core.Properties.Resources.MessageElementNotAllowedHere;
            }
            
            return result;
        }

        public override BaseElement AddChild(ElementType elementType)
        {
            // cDefaultPosition makes InsertImport append at the end instead of inserting at an
            // index.
            return InsertChild(ProjectDOM.Project.cDefaultPosition, elementType);
        }

        public override BaseElement InsertChild(int position, ElementType elementType)
        {
            string message = string.Empty;

            if (!CanAddChild(elementType, ref message))
            {
                throw new ProjectDOMException(message);
            }

            // An import created this way has an empty Project value until the caller sets one.
            return InsertImport(string.Empty, position);
        }

        public override bool IsAcceptElement(BaseElement draggedElement)
        {
            //imports can be dragged directly...

            if (draggedElement.ElementType == ElementType.Import)
            {
                return true;
            }
            
            // Any dragged Import is accepted whatever its current parent is; other kinds fall back
            // to the base rule.
            return base.IsAcceptElement(draggedElement);
        }

        public ImportElement InsertImport(string importedProject, int position)
        {
            XmlNode node = GetNodeFromTemplate(cImportTemplate);

            ImportElement importElement = new ImportElement(this, node, new List<XmlComment>());           

            // The path is set before the element is attached to this group.
            importElement.ImportedProject = importedProject;
            if (position == ProjectDOM.Project.cDefaultPosition)
            {
                AppendChild(importElement);                
            }
            else
            {
                // The argument is an element rather than an ElementType, so this calls the
                // overload that places an existing element and does not re-enter the InsertChild
                // above.
                InsertChild(position, importElement);
            }
            return importElement;
        }

        /// <summary>
        /// Condition is always accepted. Label is accepted only for schemas from 4.0 on. There are
        /// no required attributes.
        /// </summary>
        protected override bool ValidateAttributes(System.Collections.Generic.List<LogMessage> messages)
        {
            List<string> allowedAttributes = new List<string>();
            List<string> requiredAttributes = new List<string>();

            allowedAttributes.Add(cCondition);
            if (!IsPre40Scheme())
            {
                allowedAttributes.Add(cLabelAttribute);
            }

            return ValidateAttributes(allowedAttributes, requiredAttributes, messages);
        }
        
        #endregion

    }
}
