/*
 * Represents an ItemDefinitionGroup element whose only allowed child kind is Item. AddChild and
 * InsertChild check CanAddChild, then InsertItem builds a new item from a fixed template and
 * either appends it or places it at the given position. Unlike ImportGroupElement, drag-and-drop
 * accepts an Item only when it already comes from another ItemDefinitionGroup. Validation allows
 * Condition, and also Label from schema 4.0 on.
 */
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
    /// <summary>
    /// ItemDefinitionGroup declares default metadata for  items in other parts of the project.
    /// </summary>
    [Help("4e9fb04b-5148-4ae5-a394-42861dd62371")]
    public class ItemDefinitionGroupElement : BaseElement
    {
        #region Consts

        /// <summary>
        /// The template yields an element literally named Item; no other name or attribute is set
        /// when the item is created here.
        /// </summary>
        private const string cItemTemplate = "<Item/>";

        #endregion

        #region Properties

        #region Properties
        #region Scheme2005+

        /// <summary>
        /// Marked hidden for the Framework20 and Framework35 schema versions, matching the
        /// validation rule that allows Label only from 4.0 on.
        /// </summary>
        [Category("General"), HideForFramework(SchemaVersion.Framework35), HideForFramework(SchemaVersion.Framework20)]
        public virtual string Label
        {
            get { return GetAttributeValue(cLabelAttribute); }
            set { SetAttributeValue(cLabelAttribute, value); }
        }

        #endregion

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Description("Condition to be evaluated"), Category("General")]
        public string Condition
        {
            get { return GetAttributeValue(cCondition); }
            set { SetAttributeValue(cCondition, value); }
        }
        #endregion

        #region Shared Format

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
            get { return CategoryType.ItemDefinitionGroupsTreeNode; }
        }

        /// <syntopicdoc>BrowsableBaseElementProperty</syntopicdoc>
        [Browsable(true), SearchOver, Category("General"), Description("The type of MSBuild element")]
        public override ElementType ElementType
        {
            get { return ElementType.ItemDefinitionGroup; }
        }

        #endregion
        #endregion

        #region Constructors

        public ItemDefinitionGroupElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }
     #endregion

        #region Methods

        public override bool CanAddChild(ElementType elementType, ref string message)
        {
            // The imported check comes first, so an imported group reports the imported message
            // even for a disallowed kind.
            if (Imported)
            {
                message = global::BuildSidekick.Core.Properties.Resources.MessageCannotAddChildToImported;
                return false;
            }

            bool result = (elementType == ElementType.Item);

            if (!result)
            {
                message = global::BuildSidekick.Core.Properties.Resources.MessageElementNotAllowedHere;
            }
            
            return result;
        }

        public override BaseElement AddChild(ElementType elementType)
        {
            // cDefaultPosition makes InsertItem append at the end instead of inserting at an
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

            return InsertItem(position);            
        }

        public override bool IsAcceptElement(BaseElement draggedElement)
        {
            //items element can be dragged directly...

            if (draggedElement.ElementType == ElementType.Item && draggedElement.Parent.ElementType == ElementType.ItemDefinitionGroup)
            {
                return true;
            }

            return base.IsAcceptElement(draggedElement);
        }
    
        private ItemElement InsertItem(int position)
        {
            XmlNode node = GetNodeFromTemplate(cItemTemplate);           
            
            // The new item has this group as its parent and an empty comment list before it is
            // placed.
            ItemElement itemElement = new ItemElement(this, node, new List<XmlComment>());

            if (position == ProjectDOM.Project.cDefaultPosition)
            {
                AppendChild(itemElement);
            }
            else
            {
                // The argument is an element, so this calls the overload that places an existing
                // element rather than re-entering the InsertChild above.
                InsertChild(position, itemElement);
            }   

            return itemElement;
        }
        
        /// <summary>
        /// Condition is always accepted. Label is accepted only for schemas from 4.0 on. There are
        /// no required attributes.
        /// </summary>
        protected override bool ValidateAttributes(System.Collections.Generic.List<LogMessage> messages)
        {
            List<string> allowedAttributes = new List<string>();
            List<string> requiredAttributes = new List<string>();

            allowedAttributes.AddRange(new string[] { cCondition });
            if (!IsPre40Scheme())
            {
                allowedAttributes.Add(cLabelAttribute);
            }

            return ValidateAttributes(allowedAttributes, requiredAttributes, messages);
        }
        
        #endregion

    }
}
