/*
 * Tree nodes that mirror one project element. UpdateCaption rebuilds the caption, tool tip, icon
 * key and condition state key from the element; it runs whenever SetElement points the node at an
 * element. Changes and renames of the element go to the tree's OnNodeElementModified, and
 * validation failures to OnNodeValidationFailed, but only while the node belongs to a tree.
 * SetElement and Detach remove the subscriptions SetElement made, so a replaced or detached
 * element no longer reaches the node. The list node variant adds the item list tab for group
 * elements and maps each group type to its child element type and DOM class.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// A project tree node for one element. The caption is the element's short name, the tool tip
    /// its full name, the icon comes from ImageListProvider by element type and "imported", and the
    /// state icon marks elements that carry a condition. The node follows ElementModified and
    /// passes ValidationFailed on to its tree.
    /// </summary>
    public class ElementTreeNode : TreeListNode
    {
        private const string cConditionProperty = "Condition";
        private const string cProjectCaptionFormat = "{0} ({1})";

        private BaseElement _element;
        /// <summary>
        /// One delegate serves both ElementModified and ElementNameChanged, so a rename and a
        /// change reach the tree by the same path.
        /// </summary>
        private EventHandler _elementModified;

        public ElementTreeNode(BaseElement element)
        {
            // Created before SetElement, because SetElement subscribes it to the first element.
            _elementModified = new EventHandler(Element_ElementModified);
            SetElement(element);
        }

        public override BaseElement Element
        {
            get { return _element; }
        }

        public override VisibleTabs VisibleTabs
        {
            get { return VisibleTabs.Properties | VisibleTabs.RawXml | VisibleTabs.Help; }
        }

        /// <summary>
        /// Points the node at another element (raw XML replaces a task with a new object).
        /// </summary>
        public void SetElement(BaseElement element)
        {
            // The check comes before the old subscriptions are dropped, so a null argument leaves
            // the node attached to its previous element.
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            // Only the constructor's first call finds no element yet.
            if (_element != null)
            {
                _element.ElementModified -= _elementModified;
                _element.ElementNameChanged -= _elementModified;
                _element.ValidationFailed -= Element_ValidationFailed;
            }
            _element = element;
            _element.ElementModified += _elementModified;
            _element.ElementNameChanged += _elementModified;
            _element.ValidationFailed += Element_ValidationFailed;
            // The new element may differ in name, type, import state or condition, so everything
            // shown is rebuilt at once.
            UpdateCaption();
        }

        public override void UpdateCaption()
        {
            string text = _element.GetShortName();
            string toolTip = _element.GetFullName();

            // A project node also names its file, so the root and each imported file can be told
            // apart.
            ProjectElement project = _element as ProjectElement;
            // Example: a project whose short name is "Project" and whose MSBuildProjectFile is
            // "App.proj" is captioned "Project (App.proj)", with the full path as tool tip. A
            // project without a full path keeps the plain names.
            if (project != null && !String.IsNullOrEmpty(project.MSBuildProjectFullPath))
            {
                text = String.Format(cProjectCaptionFormat, text, project.MSBuildProjectFile);
                toolTip = project.MSBuildProjectFullPath;
            }

            // Text, image keys and state key are written only when they differ, so a refresh with
            // nothing new leaves them untouched. The tool tip is always written.
            if (Text != text)
            {
                Text = text;
            }
            ToolTipText = toolTip;

            string imageKey = GetImageKey(_element);
            if (ImageKey != imageKey)
            {
                ImageKey = imageKey;
                // The selected image key follows the image key, so selecting the node does not
                // change its icon.
                SelectedImageKey = imageKey;
            }

            string stateKey = HasCondition(_element)
                ? ImageListProvider.cElementConditionImageKey
                : ImageListProvider.cElementNoConditionImageKey;
            if (StateImageKey != stateKey)
            {
                StateImageKey = stateKey;
            }
        }

        /// <summary>
        /// All three subscriptions go before the base detaches the node, so a removed node stops
        /// forwarding its element's events.
        /// </summary>
        protected internal override void Detach()
        {
            _element.ElementModified -= _elementModified;
            _element.ElementNameChanged -= _elementModified;
            _element.ValidationFailed -= Element_ValidationFailed;
            base.Detach();
        }

        private void Element_ValidationFailed(object sender, ValidationEventArgs e)
        {
            // ProjectTree is null while the node is not in a tree; the event is then dropped.
            ProjectTreeView tree = ProjectTree;
            if (tree != null)
            {
                tree.OnNodeValidationFailed(e);
            }
        }

        private void Element_ElementModified(object sender, EventArgs e)
        {
            ProjectTreeView tree = ProjectTree;
            if (tree != null)
            {
                tree.OnNodeElementModified(this);
            }
        }

        /// <summary>
        /// True when the element has a non-empty Condition.
        /// </summary>
        public static bool HasCondition(BaseElement element)
        {
            // The Condition property is looked up by reflection, so any element type works. A type
            // without a readable, non-indexed Condition counts as unconditioned.
            PropertyInfo condition = PropertyCache.GetProperty(element, cConditionProperty);
            if (condition == null || !condition.CanRead || condition.GetIndexParameters().Length != 0)
            {
                return false;
            }
            object value = condition.GetValue(element, null);
            // Whitespace is trimmed, so a Condition of "   " counts as none.
            return value != null && value.ToString().Trim().Length > 0;
        }

        /// <summary>
        /// The ImageListProvider key of an element's icon.
        /// </summary>
        public static string GetImageKey(BaseElement element)
        {
            // Each branch picks the imported or the local variant of the type's icon.
            bool imported = element.Imported;
            switch (element.ElementType)
            {
                case ElementType.Project:
                    return imported ? ImageListProvider.cProjectImportedImageKey : ImageListProvider.cProjectImageKey;
                case ElementType.Import:
                    return imported ? ImageListProvider.cImportImportedImageKey : ImageListProvider.cImportImageKey;
                case ElementType.ImportGroup:
                    // Import groups have one icon, imported or not.
                    return ImageListProvider.cImportsImageKey;
                case ElementType.UsingTask:
                    return imported ? ImageListProvider.cUsingTaskImportedImageKey : ImageListProvider.cUsingTaskImageKey;
                case ElementType.UsingTaskWithInlineTask:
                    return imported ? ImageListProvider.cUsingTaskWithInlineTaskImportedImageKey : ImageListProvider.cUsingTaskWithInlineTaskImageKey;
                case ElementType.PropertyGroup:
                    return imported ? ImageListProvider.cPropertyGroupImportedImageKey : ImageListProvider.cPropertyGroupImageKey;
                case ElementType.ItemGroup:
                // Item groups and item definition groups share one icon pair.
                case ElementType.ItemDefinitionGroup:
                    return imported ? ImageListProvider.cItemGroupImportedImageKey : ImageListProvider.cItemGroupImageKey;
                case ElementType.Target:
                    return imported ? ImageListProvider.cTargetImportedImageKey : ImageListProvider.cTargetImageKey;
                case ElementType.ProjectExtensions:
                    return imported ? ImageListProvider.cProjectExtensionsImportedImageKey : ImageListProvider.cProjectExtensionsImageKey;
                case ElementType.Choose:
                    return imported ? ImageListProvider.cChooseImportedImageKey : ImageListProvider.cChooseImageKey;
                case ElementType.When:
                    return imported ? ImageListProvider.cWhenImportedImageKey : ImageListProvider.cWhenImageKey;
                case ElementType.Otherwise:
                    return imported ? ImageListProvider.cOtherwiseImportedImageKey : ImageListProvider.cOtherwiseImageKey;
                case ElementType.Property:
                    return imported ? ImageListProvider.cPropertyImportedImageKey : ImageListProvider.cPropertyImageKey;
                case ElementType.Item:
                    return imported ? ImageListProvider.cItemImportedImageKey : ImageListProvider.cItemImageKey;
                case ElementType.ItemMetadata:
                    return imported ? ImageListProvider.cItemMetadataImportedImageKey : ImageListProvider.cItemMetadataImageKey;
                case ElementType.Output:
                    return imported ? ImageListProvider.cOutputImportedImageKey : ImageListProvider.cOutputImageKey;
                default:
                    // Tasks and anything without an icon of its own.
                    return imported ? ImageListProvider.cTaskImportedImageKey : ImageListProvider.cTaskImageKey;
            }
        }
    }

    /// <summary>
    /// A node for a group element (PropertyGroup, ItemGroup, ItemDefinitionGroup, ImportGroup),
    /// whose children are also shown as rows of the Item list tab.
    /// </summary>
    public class ElementListTreeNode : ElementTreeNode, IListTreeNode
    {
        public ElementListTreeNode(BaseElement element)
            : base(element)
        {
        }

        public override VisibleTabs VisibleTabs
        {
            get { return base.VisibleTabs | VisibleTabs.ItemList; }
        }

        public List<BaseElement> GetElementList()
        {
            // A new list is built from the children, so a caller may change it without touching
            // the element's collection.
            return new List<BaseElement>(Element.Children);
        }

        public ElementType ChildElementType
        {
            // Example: PropertyGroup gives Property, ImportGroup gives Import, and ItemGroup or
            // ItemDefinitionGroup gives Item through the default branch.
            get { return GetChildElementType(Element.ElementType); }
        }

        public Type ChildType
        {
            // Example: a PropertyGroup node gives Property, so its child type is PropertyElement.
            get { return GetChildType(ChildElementType); }
        }

        /// <summary>
        /// True for the element types whose nodes are list nodes.
        /// </summary>
        public static bool IsListElement(BaseElement element)
        {
            // These four types are the ones GetChildElementType distinguishes; any other type
            // falls outside the list nodes.
            switch (element.ElementType)
            {
                case ElementType.PropertyGroup:
                case ElementType.ItemGroup:
                case ElementType.ItemDefinitionGroup:
                case ElementType.ImportGroup:
                    return true;
                default:
                    return false;
            }
        }

        internal static ElementType GetChildElementType(ElementType groupType)
        {
            // Every type other than PropertyGroup and ImportGroup, not only the item groups, maps
            // to Item.
            switch (groupType)
            {
                case ElementType.PropertyGroup:
                    return ElementType.Property;
                case ElementType.ImportGroup:
                    return ElementType.Import;
                default:
                    return ElementType.Item;
            }
        }

        /// <summary>
        /// Types with no class of their own here, such as When and Otherwise, fall back to
        /// BaseElement.
        /// </summary>
        internal static Type GetChildType(ElementType childElementType)
        {
            switch (childElementType)
            {
                case ElementType.Property: return typeof(PropertyElement);
                case ElementType.Item: return typeof(ItemElement);
                case ElementType.Import: return typeof(ImportElement);
                case ElementType.PropertyGroup: return typeof(PropertyGroupElement);
                case ElementType.ItemGroup: return typeof(ItemGroupElement);
                case ElementType.ItemDefinitionGroup: return typeof(ItemDefinitionGroupElement);
                case ElementType.ImportGroup: return typeof(ImportGroupElement);
                case ElementType.UsingTask: return typeof(UsingTaskElement);
                case ElementType.UsingTaskWithInlineTask: return typeof(UsingTaskWithInlineTaskElement);
                case ElementType.Target: return typeof(TargetElement);
                case ElementType.Choose: return typeof(ChooseElement);
                case ElementType.ProjectExtensions: return typeof(ProjectExtensionsElement);
                case ElementType.Task: return typeof(TaskElement);
                case ElementType.Output: return typeof(OutputElement);
                case ElementType.ItemMetadata: return typeof(ItemMetadataElement);
                default: return typeof(BaseElement);
            }
        }
    }
}
