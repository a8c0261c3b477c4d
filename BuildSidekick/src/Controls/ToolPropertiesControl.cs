using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BuildSidekick.Configuration;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// Options page "Application Configuration": a property grid over the (cloned) settings. Their
    /// type converter, ToolPropertiesConverter, makes a setting read-only while the setting it
    /// depends on is off, and decides that when the grid asks for the properties; so after each
    /// change the grid asks again, keeping the selected row.
    /// </summary>
    public class ToolPropertiesControl : UserControl
    {
        private ApplicationConfiguration _applicationConfiguration;
        private PropertyGrid propertyGrid;

        public ToolPropertiesControl()
        {
            propertyGrid = new PropertyGrid();
            SuspendLayout();
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.Name = "propertyGrid";
            propertyGrid.PropertySort = PropertySort.Categorized;
            propertyGrid.ToolbarVisible = true;
            propertyGrid.HelpVisible = true;
            propertyGrid.PropertyValueChanged += PropertyGrid_PropertyValueChanged;
            Controls.Add(propertyGrid);
            Name = "ToolPropertiesControl";
            Size = new Size(400, 415);
            ResumeLayout(false);
        }

        /// <summary>
        /// The settings edited (in place); null clears the grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ApplicationConfiguration ApplicationConfiguration
        {
            get { return _applicationConfiguration; }
            set
            {
                _applicationConfiguration = value;
                propertyGrid.SelectedObject = value;
            }
        }

        /// <summary>
        /// The grid (for tests).
        /// </summary>
        internal PropertyGrid Grid
        {
            get { return propertyGrid; }
        }

        private void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            RefreshProperties();
        }

        /// <summary>
        /// Has the grid read the properties (and their read-only state) again, then selects the
        /// row that was selected.
        /// </summary>
        internal void RefreshProperties()
        {
            GridItem selected = propertyGrid.SelectedGridItem;
            string selectedName = selected != null && selected.PropertyDescriptor != null ? selected.PropertyDescriptor.Name : null;

            propertyGrid.SelectedObject = null;
            propertyGrid.SelectedObject = _applicationConfiguration;

            if (selectedName == null)
            {
                return;
            }
            GridItem item = FindItem(selectedName);
            if (item != null)
            {
                item.Select();
            }
        }

        /// <summary>
        /// The row of a property (by its name), or null.
        /// </summary>
        internal GridItem FindItem(string propertyName)
        {
            GridItem root = propertyGrid.SelectedGridItem;
            if (root == null)
            {
                return null;
            }
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            return FindItem(root, propertyName);
        }

        private static GridItem FindItem(GridItem parent, string propertyName)
        {
            foreach (GridItem child in parent.GridItems)
            {
                if (child.PropertyDescriptor != null && child.PropertyDescriptor.Name == propertyName)
                {
                    return child;
                }
                GridItem found = FindItem(child, propertyName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
