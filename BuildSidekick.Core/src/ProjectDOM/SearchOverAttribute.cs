using System;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Indicates that the referenced element's parents should not be searched if this attribute 
	/// property is blank.
	/// </summary>
	public class SearchOverAttribute : System.Attribute
	{
		/// <summary>
		/// Initializes a new instance of the SearchOverAttribute class.
		/// </summary>
		public SearchOverAttribute()
		{
		}
	}
}
