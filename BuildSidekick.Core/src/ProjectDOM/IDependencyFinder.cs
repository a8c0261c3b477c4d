using System.Collections.Generic;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Allows finding all references to project element.
	/// </summary>
	public interface IDependencyFinder
	{
		/// <summary>
		/// Initializes this object with the list of the elements to search the dependencies in.
		/// </summary>
		/// <param name="checkingElements">The checking elements.</param>
		void Initialize(IEnumerable<BaseElement> checkingElements);

		/// <summary>
		/// Deletes the dependencies.
		/// </summary>
		/// <param name="quiet">If <c>false</c> display warnings if some elements cannot be deleted.</param>
		bool Delete(bool quiet);

		/// <summary>
		/// Refactors the dependencies.
		/// </summary>
		/// <param name="newName">The new name of the element.</param>
		bool Refactor(string newName);
	}
}
