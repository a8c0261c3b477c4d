/*
 * Two ways a project tree can arrange its nodes: ordered or categorized.
 */
namespace BuildSidekick.Controls
{
    public enum ProjectTreeViewMode
    {
        Ordered,
        Categorized
    }

}
