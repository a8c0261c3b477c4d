/*
 * Lists project element kinds by integer code. ToDisplayString returns the attribute's text for
 * UsingTaskWithInlineTask and the plain member name for every other member.
 */
using System.ComponentModel;
using BuildSidekick.Tools;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Represents element types.
	/// </summary>
	[TypeConverter(typeof(EnumDisplayNameConverter))]
	public enum ElementType
	{
		Custom = 0,
		Project = 1,
		
		Import = 2,
		
		UsingTask = 3,
		[EnumDisplayName("UsingTask with Inline Task")]
		UsingTaskWithInlineTask = 4,
		
		PropertyGroup = 5,
		ItemGroup = 6,
        
		Target = 7,
		
		ProjectExtensions = 8,

		Choose = 9,
		When = 10,
		Otherwise = 11,

		Property = 12,
		Item = 13,
		ItemMetadata = 14,

		Task = 15,
		Output = 16,
        
        ItemDefinitionGroup = 17,
        ImportGroup = 18
	}
}
