using System;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Places a property in a column of the item list grid.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ItemListAttribute : Attribute
	{
		#region Fields
		private int _index;
		private string _name;
		private bool _readOnly;
		#endregion

		#region Properties
		/// <summary>
		/// Zero-based column index.
		/// </summary>
		public int Index
		{
			get { return _index; }
		}

		/// <summary>
		/// The resource key of the column header, for example "ColumnInclude".
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		public bool ReadOnly
		{
			get { return _readOnly; }
		}
		#endregion

		#region Constructors
		public ItemListAttribute(int columnIndex, string columnName, bool readOnly)
		{
			_index = columnIndex;
			_name = columnName;
			_readOnly = readOnly;
		}
		#endregion
	}
}
