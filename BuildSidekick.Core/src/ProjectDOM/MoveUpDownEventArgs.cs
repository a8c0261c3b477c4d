using System;

namespace BuildSidekick.ProjectDOM {
	/// <summary>
	/// Event Arguments for moving an element up or down.
	/// </summary>
	public class MoveUpDownEventArgs : EventArgs {
		private bool _moveUp;
		private BaseElement _element;

		/// <summary>
		/// True if the element is moved up
		/// </summary>
		public bool MoveUp {
			[System.Diagnostics.DebuggerStepThrough()]
			get {
				return this._moveUp;
			}
		}

		/// <summary>
		/// Element to be moved
		/// </summary>
		public BaseElement Element {
			[System.Diagnostics.DebuggerStepThrough()]
			get {
				return this._element;
			}
		}

		/// <summary>
		/// Constructor using an element and the direction
		/// </summary>
		public MoveUpDownEventArgs(BaseElement element,  bool moveUp) {
			// Both values are fixed at construction; handlers read them but cannot change them.
			this._element = element;
			this._moveUp = moveUp;
		}
	}
}
