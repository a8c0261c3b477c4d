/*
 * Identifies project section kinds, such as property groups, targets and imports, by fixed integer
 * codes zero through nine.
 */
namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Project sections' types.
	/// </summary>
	public enum CategoryType
	{
		PropertyGroupsTreeNode = 0,
		ItemGroupsTreeNode = 1,
		ImportsTreeNode = 2,
		UsingTaskTreeNode = 3,
		TargetsTreeNode = 4,
		ChooseTreeNode = 5,
		ProjectExtension = 6,
		PropertiesTreeNode = 7,
		ItemsTreeNode = 8,
        ItemDefinitionGroupsTreeNode = 9
	}
}
