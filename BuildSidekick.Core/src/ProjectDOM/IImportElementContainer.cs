using System.Collections.Generic;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Represents an object which contains ImportElements.
	/// </summary>
    public interface IImportElementContainer
	{
		/// <summary>
		/// Gets the children elements.
		/// </summary>
		/// <value>The children.</value>
		List<BaseElement> Children { get; }

		/// <summary>
		/// Inserts new import element to teh object's children.
		/// </summary>
		/// <param name="importedProject">The file path to the project, which will be imported.</param>
		/// <param name="position">The position to insert the new element.</param>
		ImportElement InsertImport(string importedProject, int position);
	}
}
