namespace BuildSidekick.ProjectDOM {

	using System;

	/// <summary>
	/// Event Arguments for Attributes
	/// </summary>
	public class AttributeValueChangedEventArgs : EventArgs {

		private string _propertyName;
		private string _propertyValue;

		/// <summary>
		/// Name of the Property
		/// </summary>
		public string PropertyName {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this._propertyName; }
		}

		/// <summary>
		/// Value of the Property
		/// </summary>
		public string PropertyValue {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this._propertyValue; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public AttributeValueChangedEventArgs(string propertyName, string propertyValue) {
			// Name and value are stored as given; null or empty values are not checked.
			this._propertyName = propertyName;
			this._propertyValue = propertyValue;
		}
	}
}
