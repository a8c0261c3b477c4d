/*
 * Models one category node of the project tree: its caption and image, chosen by category, and the
 * elements the Item list tab shows for it. For most categories the list is the project's direct
 * children tagged with that category. Properties and Items get no child nodes; their list is the
 * contents of the project's top-level PropertyGroup or ItemGroup elements. ChildElementType names
 * the kind of element a list holds, and ChildType maps it to a type through ElementListTreeNode.
 */
using System;
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// A node of the categorized tree that groups the elements of one CategoryType directly under a
    /// project (its own, or an imported one). Properties and Items are list-only nodes: they have
    /// no child nodes, and the Item list tab shows every property or item of the project's
    /// top-level groups.
    /// </summary>
    public class CategoryTreeNode : TreeListNode, IListTreeNode
    {
        private readonly ProjectElement _project;
        private readonly CategoryType _category;

        public CategoryTreeNode(ProjectElement project, CategoryType category)
        {
            // A null project is rejected here because UpdateCaption reads the project's Imported
            // flag.
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            _project = project;
            _category = category;
            // Both fields are assigned first, since the caption and the image are derived from
            // them.
            UpdateCaption();
        }

        /// <summary>
        /// The project whose elements the node groups.
        /// </summary>
        public ProjectElement Project
        {
            get { return _project; }
        }

        public CategoryType Category
        {
            get { return _category; }
        }

        public override VisibleTabs VisibleTabs
        {
            // Whatever the category, only the Item list tab is shown for this node.
            get { return VisibleTabs.ItemList; }
        }

        /// <summary>
        /// True for the categories shown only as a list, without child nodes.
        /// </summary>
        public bool IsListOnly
        {
            get { return IsListOnlyCategory(_category); }
        }

        public static bool IsListOnlyCategory(CategoryType category)
        {
            return category == CategoryType.PropertiesTreeNode || category == CategoryType.ItemsTreeNode;
        }

        /// <summary>
        /// The group type whose children a list-only category lists (Properties: PropertyGroup,
        /// Items: ItemGroup); null for the other categories.
        /// </summary>
        public ElementType? ListGroupType
        {
            get
            {
                if (!IsListOnly)
                {
                    return null;
                }
                // Properties maps to PropertyGroup; Items, the only other list-only category, maps
                // to ItemGroup.
                return _category == CategoryType.PropertiesTreeNode ? ElementType.PropertyGroup : ElementType.ItemGroup;
            }
        }

        public override void UpdateCaption()
        {
            Text = GetCaption(_category);
            // Only Targets changes its image for an imported project; every other category uses
            // the same key either way.
            string imageKey = GetImageKey(_category, _project.Imported);
            ImageKey = imageKey;
            SelectedImageKey = imageKey;
            // The state image is always the no-condition key.
            StateImageKey = ImageListProvider.cElementNoConditionImageKey;
        }

        /// <summary>
        /// The elements directly under the project that are listed in this category.
        /// </summary>
        public List<BaseElement> GetCategoryElements()
        {
            List<BaseElement> elements = new List<BaseElement>();
            // List-only categories never return their elements here: those elements sit inside
            // groups and are gathered by GetElementList instead.
            if (IsListOnly)
            {
                return elements;
            }
            foreach (BaseElement child in _project.Children)
            {
                // A child counts only when it both belongs to some category and that category is
                // this node's own. For example, a Target child is listed under Targets but under
                // no other category.
                if (child.BelongsToCategory && child.Category == _category)
                {
                    elements.Add(child);
                }
            }
            return elements;
        }

        public List<BaseElement> GetElementList()
        {
            ElementType? groupType = ListGroupType;
            // A null group type means this is not a list-only category, so the list is the same as
            // the category elements.
            if (groupType == null)
            {
                return GetCategoryElements();
            }

            // Every property (or item) of the groups directly under the project, in document order.
            List<BaseElement> elements = new List<BaseElement>();
            foreach (BaseElement child in _project.Children)
            {
                if (child.ElementType == groupType)
                {
                    // Only the children of each matching group are added. The groups themselves
                    // are skipped, and groups nested deeper are not visited.
                    elements.AddRange(child.Children);
                }
            }
            return elements;
        }

        public ElementType ChildElementType
        {
            get
            {
                // Each known category maps to the element type its list holds. Properties and
                // Items map to the member type, not to the group type.
                switch (_category)
                {
                    case CategoryType.PropertyGroupsTreeNode: return ElementType.PropertyGroup;
                    case CategoryType.ItemGroupsTreeNode: return ElementType.ItemGroup;
                    case CategoryType.ImportsTreeNode: return ElementType.Import;
                    case CategoryType.UsingTaskTreeNode: return ElementType.UsingTask;
                    case CategoryType.TargetsTreeNode: return ElementType.Target;
                    case CategoryType.ChooseTreeNode: return ElementType.Choose;
                    case CategoryType.ProjectExtension: return ElementType.ProjectExtensions;
                    case CategoryType.PropertiesTreeNode: return ElementType.Property;
                    case CategoryType.ItemsTreeNode: return ElementType.Item;
                    case CategoryType.ItemDefinitionGroupsTreeNode: return ElementType.ItemDefinitionGroup;
                    // Any other category falls back to Custom.
                    default: return ElementType.Custom;
                }
            }
        }

        public Type ChildType
        {
            get { return ElementListTreeNode.GetChildType(ChildElementType); }
        }

        public static string GetCaption(CategoryType category)
        {
            switch (category)
            {
                case CategoryType.PropertyGroupsTreeNode: return "Property Groups";
                case CategoryType.ItemGroupsTreeNode: return "Item Groups";
                case CategoryType.ImportsTreeNode: return "Imports";
                case CategoryType.UsingTaskTreeNode: return "Using Tasks";
                case CategoryType.TargetsTreeNode: return "Targets";
                case CategoryType.ChooseTreeNode: return "Choose";
                case CategoryType.ProjectExtension: return "Project Extensions";
                case CategoryType.PropertiesTreeNode: return "Properties";
                case CategoryType.ItemsTreeNode: return "Items";
                case CategoryType.ItemDefinitionGroupsTreeNode: return "Item Definition Groups";
                // A category with no caption of its own shows its enum name.
                default: return category.ToString();
            }
        }

        public static string GetImageKey(CategoryType category, bool imported)
        {
            switch (category)
            {
                case CategoryType.PropertyGroupsTreeNode: return ImageListProvider.cPropertyGroupsImageKey;
                case CategoryType.ItemGroupsTreeNode: return ImageListProvider.cItemGroupsImageKey;
                case CategoryType.ImportsTreeNode: return ImageListProvider.cImportsImageKey;
                case CategoryType.UsingTaskTreeNode: return ImageListProvider.cUsingTasksImageKey;
                case CategoryType.TargetsTreeNode: return imported ? ImageListProvider.cTargetsImportedImageKey : ImageListProvider.cTargetsImageKey;
                case CategoryType.ChooseTreeNode: return ImageListProvider.cChooseImageKey;
                case CategoryType.ProjectExtension: return ImageListProvider.cProjectExtensionsImageKey;
                case CategoryType.PropertiesTreeNode: return ImageListProvider.cPropertiesImageKey;
                case CategoryType.ItemsTreeNode: return ImageListProvider.cItemsImageKey;
                // Item Definition Groups reuses the Item Groups image.
                case CategoryType.ItemDefinitionGroupsTreeNode: return ImageListProvider.cItemGroupsImageKey;
                // Any other category shows the project image.
                default: return ImageListProvider.cProjectImageKey;
            }
        }
    }
}
