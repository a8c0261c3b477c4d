namespace BuildSidekick.Tools
{
	/// <summary>
	/// Contains information about folding element.
	/// </summary>
	public class FoldElement
	{
		/// <summary>
		/// Zero-based line and column of the opening '&lt;', as computed by Folding from the
		/// one-based reader position.
		/// </summary>
		private int _line;
		private int _col;
		private string _name;

		/// <summary>
		/// Line number.
		/// </summary>
		public int Line
		{
			get { return _line;}
		}

		/// <summary>
		/// Column number.
		/// </summary>
		public int Column
		{
			get { return _col; }
		}
		/// <summary>
		/// Name.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Initializes a collapse element.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="line">Line number.</param>
		/// <param name="col">Column number.</param>
		public  FoldElement(string name, int line, int col)
		{
			_line = line;
			_col = col;
			_name = name;
		}
	}
}
