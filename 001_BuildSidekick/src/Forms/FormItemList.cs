using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BuildSidekick.Controls;
using BuildSidekick.ProjectDOM;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The Item list tab: the elements of a list node (IListTreeNode.GetElementList()) as rows of a
    /// grid, one column per property of the child type marked with [ItemList] (in its column
    /// order); a type without such properties shows its full name. Each row's Tag is its element
    /// and each column's Tag its PropertyInfo. The grid is read-only here; editing the rows is left
    /// to the editing commands. A double-click on a row raises ElementActivated.
    /// </summary>
    public class FormItemList : DockContent
    {
        private const string cNameColumn = "Name";

        private DataGridViewIntelliSense gridItems;
        private IListTreeNode _listNode;
        private List<BaseElement> _elements = new List<BaseElement>();

        /// <summary>
        /// Raised when the user double-clicks a row.
        /// </summary>
        public event EventHandler<ElementEventArgs> ElementActivated;

        public FormItemList()
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Core.Properties.Resources.Items.GetHicon());
        }

        /// <summary>
        /// The list shown, or null.
        /// </summary>
        public IListTreeNode ListNode
        {
            get { return _listNode; }
        }

        /// <summary>
        /// The elements shown, in row order.
        /// </summary>
        public List<BaseElement> Elements
        {
            get { return new List<BaseElement>(_elements); }
        }

        /// <summary>
        /// The grid (for the other parts of the main window and for tests).
        /// </summary>
        internal DataGridView Grid
        {
            get { return gridItems; }
        }

        /// <summary>
        /// Shows the elements of a list node; null empties the grid.
        /// </summary>
        public void Fill(IListTreeNode listNode)
        {
            _listNode = listNode;
            _elements = listNode == null ? new List<BaseElement>() : listNode.GetElementList();

            gridItems.SuspendLayout();
            try
            {
                gridItems.Rows.Clear();
                gridItems.Columns.Clear();
                if (listNode == null)
                {
                    return;
                }

                List<KeyValuePair<ItemListAttribute, PropertyInfo>> columns = GetColumns(listNode.ChildType);
                if (columns.Count == 0)
                {
                    DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
                    nameColumn.Name = cNameColumn;
                    nameColumn.HeaderText = cNameColumn;
                    nameColumn.ReadOnly = true;
                    nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gridItems.Columns.Add(nameColumn);
                }
                foreach (KeyValuePair<ItemListAttribute, PropertyInfo> column in columns)
                {
                    DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
                    gridColumn.Name = column.Value.Name;
                    gridColumn.HeaderText = GetHeaderText(column.Key.Name);
                    gridColumn.ReadOnly = column.Key.ReadOnly;
                    gridColumn.Tag = column.Value;
                    gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gridItems.Columns.Add(gridColumn);
                }

                foreach (BaseElement element in _elements)
                {
                    object[] values = new object[gridItems.Columns.Count];
                    if (columns.Count == 0)
                    {
                        values[0] = element.GetFullName();
                    }
                    for (int i = 0; i < columns.Count; i++)
                    {
                        values[i] = GetValue(element, columns[i].Value);
                    }
                    int index = gridItems.Rows.Add(values);
                    gridItems.Rows[index].Tag = element;
                }
            }
            finally
            {
                gridItems.ResumeLayout();
            }
        }

        /// <summary>
        /// Shows the current values of the same list again.
        /// </summary>
        public void RefreshList()
        {
            Fill(_listNode);
        }

        /// <summary>
        /// The [ItemList] properties of a type, in column order.
        /// </summary>
        internal static List<KeyValuePair<ItemListAttribute, PropertyInfo>> GetColumns(Type type)
        {
            List<KeyValuePair<ItemListAttribute, PropertyInfo>> columns = new List<KeyValuePair<ItemListAttribute, PropertyInfo>>();
            if (type == null)
            {
                return columns;
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                ItemListAttribute attribute = (ItemListAttribute)Attribute.GetCustomAttribute(property, typeof(ItemListAttribute), true);
                if (attribute != null)
                {
                    columns.Add(new KeyValuePair<ItemListAttribute, PropertyInfo>(attribute, property));
                }
            }
            columns.Sort(delegate(KeyValuePair<ItemListAttribute, PropertyInfo> a, KeyValuePair<ItemListAttribute, PropertyInfo> b)
            {
                return a.Key.Index.CompareTo(b.Key.Index);
            });
            return columns;
        }

        /// <summary>
        /// Column captions from the [ItemList] names: "ColumnInclude" → "Include", "ItemName" and
        /// "PropertyName" → "Name", "ColumnProjectName" → "Project".
        /// </summary>
        internal static string GetHeaderText(string columnName)
        {
            if (String.IsNullOrEmpty(columnName))
            {
                return String.Empty;
            }
            switch (columnName)
            {
                case "ItemName":
                case "PropertyName":
                    return cNameColumn;
                case "ColumnProjectName":
                    return "Project";
            }
            const string cColumnPrefix = "Column";
            if (columnName.StartsWith(cColumnPrefix, StringComparison.Ordinal) && columnName.Length > cColumnPrefix.Length)
            {
                return columnName.Substring(cColumnPrefix.Length);
            }
            return columnName;
        }

        private static object GetValue(BaseElement element, PropertyInfo property)
        {
            // A row of another type than the list's child type (an ImportGroup among imports)
            // shows only the properties it has too.
            PropertyInfo own = property.DeclaringType.IsInstanceOfType(element)
                ? property
                : element.GetType().GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance);
            if (own == null || !own.CanRead || own.GetIndexParameters().Length != 0)
            {
                return null;
            }
            try
            {
                object value = own.GetValue(element, null);
                return value == null ? null : value.ToString();
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }

        private void GridItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= gridItems.Rows.Count)
            {
                return;
            }
            BaseElement element = gridItems.Rows[e.RowIndex].Tag as BaseElement;
            if (element != null && ElementActivated != null)
            {
                ElementActivated(this, new ElementEventArgs(element));
            }
        }

        private void InitializeComponent()
        {
            this.gridItems = new DataGridViewIntelliSense();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            this.SuspendLayout();
            // 
            // gridItems
            // 
            this.gridItems.AllowUserToAddRows = false;
            this.gridItems.AllowUserToDeleteRows = false;
            this.gridItems.BackgroundColor = SystemColors.Window;
            this.gridItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItems.Dock = DockStyle.Fill;
            this.gridItems.Name = "gridItems";
            this.gridItems.ReadOnly = true;
            this.gridItems.RowHeadersWidth = 24;
            this.gridItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridItems.TabIndex = 0;
            this.gridItems.CellDoubleClick += new DataGridViewCellEventHandler(this.GridItems_CellDoubleClick);
            // 
            // FormItemList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(608, 437);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.HideOnClose = true;
            this.Controls.Add(this.gridItems);
            this.Name = "FormItemList";
            this.TabText = "Item List";
            this.Text = "Item List";
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
