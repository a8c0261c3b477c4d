namespace BuildSidekick.ProjectDOM {
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Event Arguments for Elements
	/// </summary>
	public class BaseElementEventArgs : EventArgs {

		private BaseElement _element;
		private int _position;
		private TreeNode _insertNode;

		/// <summary>
		/// Element to be parsed
		/// </summary>
		public BaseElement Element {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this._element; }
		}

		/// <summary>
		/// TreeNode preinserted in the Project Tree
		/// </summary>
		public TreeNode InsertNode {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this._insertNode; }
		}

		/// <summary>
		/// Position of the Element in the Element's Children List
		/// </summary>
		public int Position {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this._position; }
		}

		/// <summary>
		/// Constructor using an element
		/// </summary>
		public BaseElementEventArgs(BaseElement element) {
			this._element = element;
			// Position stays -1 when no position is given, so handlers can tell "no position"
			// apart from index 0.
			this._position = -1;
		}

		/// <summary>
		/// Constructor using an element, its position and the preinserted tree node
		/// </summary>
		public BaseElementEventArgs(BaseElement element, int position, TreeNode insertNode)
			: this(element) {
			// Chains to the single-argument constructor first, which sets -1; these assignments
			// then overwrite it with the caller's values.
			this._position = position;
			this._insertNode = insertNode;
		}
	}
}
