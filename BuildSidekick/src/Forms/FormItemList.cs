using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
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
    /// and each column's Tag its PropertyInfo. A cell edited by the user is written to its element
    /// (through the element's property descriptor, so a Name goes through the dependency search as
    /// in the Properties grid); rows of imported elements and read-only columns cannot be edited.
    /// Adding and removing rows are the main window's editing commands (FormMain.Editing.cs). A
    /// double-click on a row header or a read-only cell raises ElementActivated.
    /// </summary>
    public class FormItemList : DockContent
    {
        private const string cNameColumn = "Name";
        private const string cMessageValueNotSet = "{0} could not be set: {1}";

        private DataGridViewIntelliSense gridItems;
        private IListTreeNode _listNode;
        private List<BaseElement> _elements = new List<BaseElement>();
        private bool _filling;
        private bool _refreshPending;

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
        internal DataGridViewIntelliSense Grid
        {
            get { return gridItems; }
        }

        /// <summary>
        /// Shows the elements of a list node; null empties the grid.
        /// </summary>
        public void Fill(IListTreeNode listNode)
        {
            // The same list shown again keeps the current cell (on the same element where it
            // still is) and the scroll position.
            bool sameList = listNode != null && listNode == _listNode;
            BaseElement currentElement = null;
            int currentRow = -1;
            int currentColumn = -1;
            int firstRow = -1;
            if (sameList && gridItems.CurrentCell != null)
            {
                currentRow = gridItems.CurrentCell.RowIndex;
                currentColumn = gridItems.CurrentCell.ColumnIndex;
                currentElement = currentRow >= 0 && currentRow < gridItems.Rows.Count ? gridItems.Rows[currentRow].Tag as BaseElement : null;
                firstRow = gridItems.FirstDisplayedScrollingRowIndex;
            }

            _refreshPending = false;
            _listNode = listNode;
            _elements = listNode == null ? new List<BaseElement>() : listNode.GetElementList();

            _filling = true;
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
                    if (element.IsReadOnly)
                    {
                        gridItems.Rows[index].ReadOnly = true;
                    }
                }

                if (sameList && gridItems.Rows.Count > 0 && currentColumn >= 0 && currentColumn < gridItems.Columns.Count)
                {
                    int row = currentElement == null ? -1 : _elements.IndexOf(currentElement);
                    if (row < 0)
                    {
                        row = Math.Min(Math.Max(currentRow, 0), gridItems.Rows.Count - 1);
                    }
                    try
                    {
                        if (firstRow >= 0 && firstRow < gridItems.Rows.Count)
                        {
                            gridItems.FirstDisplayedScrollingRowIndex = firstRow;
                        }
                        gridItems.CurrentCell = gridItems.Rows[row].Cells[currentColumn];
                    }
                    catch (InvalidOperationException)
                    {
                        // The grid cannot take a current cell now (not laid out yet).
                    }
                }
            }
            finally
            {
                gridItems.ResumeLayout();
                _filling = false;
            }
        }

        /// <summary>
        /// Shows the current values of the same list again.
        /// </summary>
        public void RefreshList()
        {
            // Not under the user's hands: a cell being edited is refreshed when the edit ends.
            if (gridItems.IsCurrentCellInEditMode)
            {
                _refreshPending = true;
                return;
            }
            Fill(_listNode);
        }

        /// <summary>
        /// The elements of the selected rows (or of the current cell's row), in row order.
        /// </summary>
        public List<BaseElement> SelectedElements
        {
            get
            {
                List<BaseElement> elements = new List<BaseElement>();
                foreach (DataGridViewRow row in gridItems.Rows)
                {
                    BaseElement element = row.Tag as BaseElement;
                    if (element != null && row.Selected)
                    {
                        elements.Add(element);
                    }
                }
                if (elements.Count == 0 && gridItems.CurrentCell != null)
                {
                    BaseElement element = gridItems.Rows[gridItems.CurrentCell.RowIndex].Tag as BaseElement;
                    if (element != null)
                    {
                        elements.Add(element);
                    }
                }
                return elements;
            }
        }

        /// <summary>
        /// Makes the row of an element current (and the only one selected); with edit, the first
        /// cell that can be edited starts editing. False when no row shows the element.
        /// </summary>
        public bool SelectRow(BaseElement element, bool edit)
        {
            int index = _elements.IndexOf(element);
            if (index < 0 || index >= gridItems.Rows.Count)
            {
                return false;
            }
            DataGridViewRow row = gridItems.Rows[index];
            DataGridViewCell cell = null;
            foreach (DataGridViewColumn column in gridItems.Columns)
            {
                if (!column.ReadOnly && !row.ReadOnly)
                {
                    cell = row.Cells[column.Index];
                    break;
                }
            }
            gridItems.ClearSelection();
            gridItems.CurrentCell = cell ?? row.Cells[0];
            row.Selected = true;
            if (edit && cell != null)
            {
                gridItems.Focus();
                gridItems.BeginEdit(true);
            }
            return true;
        }

        /// <summary>
        /// Writes a cell to its element and shows the element's values again: a value the element
        /// refused (or a rename the user cancelled) is shown as it stays.
        /// </summary>
        private void CommitCell(BaseElement element, PropertyInfo property, object value)
        {
            if (IsDisposed || !_elements.Contains(element))
            {
                return;
            }
            string text = value == null ? String.Empty : value.ToString();
            object current = GetValue(element, property);
            if (!String.Equals(current as string ?? String.Empty, text, StringComparison.Ordinal))
            {
                try
                {
                    SetValue(element, property, text);
                }
                catch (Exception e)
                {
                    Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    Logger.TraceEvent(TraceEventType.Warning, inner.ToString());
                    MessageBoxUtils.ShowErrorMessage(this, String.Format(cMessageValueNotSet, GetHeaderText(property.Name), inner.Message));
                }
            }
            RefreshList();
        }

        /// <summary>
        /// Sets a property of an element as the Properties grid does: through its descriptor
        /// (validation, and the dependency search of a rename), else directly.
        /// </summary>
        internal static void SetValue(BaseElement element, PropertyInfo property, string text)
        {
            PropertyDescriptorCollection descriptors = TypeDescriptor.GetConverter(element).GetProperties(element);
            PropertyDescriptor descriptor = descriptors == null ? null : descriptors[property.Name];
            if (descriptor != null && !descriptor.IsReadOnly)
            {
                descriptor.SetValue(element, text);
                return;
            }
            PropertyInfo own = element.GetType().GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance);
            if (own != null && own.CanWrite)
            {
                own.SetValue(element, text, null);
            }
        }

        private void GridItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling || e.RowIndex < 0 || e.RowIndex >= gridItems.Rows.Count || e.ColumnIndex < 0)
            {
                return;
            }
            BaseElement element = gridItems.Rows[e.RowIndex].Tag as BaseElement;
            PropertyInfo property = gridItems.Columns[e.ColumnIndex].Tag as PropertyInfo;
            if (element == null || property == null)
            {
                return;
            }
            object value = gridItems.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            // Written once the grid is done with the cell: the element's change refreshes the
            // rows, and a rename may open dialogs.
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(delegate { CommitCell(element, property, value); }));
            }
            else
            {
                CommitCell(element, property, value);
            }
        }

        private void GridItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (_refreshPending && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(RefreshList));
            }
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
            // A cell that can be edited is edited; the row header or a read-only cell goes to the
            // element.
            if (e.ColumnIndex >= 0 && !gridItems.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                if (!gridItems.IsCurrentCellInEditMode)
                {
                    gridItems.CurrentCell = gridItems.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    gridItems.BeginEdit(true);
                }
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
            this.gridItems.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.gridItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItems.Dock = DockStyle.Fill;
            this.gridItems.Name = "gridItems";
            this.gridItems.ReadOnly = false;
            this.gridItems.RowHeadersWidth = 24;
            this.gridItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridItems.TabIndex = 0;
            this.gridItems.CellDoubleClick += new DataGridViewCellEventHandler(this.GridItems_CellDoubleClick);
            this.gridItems.CellValueChanged += new DataGridViewCellEventHandler(this.GridItems_CellValueChanged);
            this.gridItems.CellEndEdit += new DataGridViewCellEventHandler(this.GridItems_CellEndEdit);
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
