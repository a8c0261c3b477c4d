/*
 * Contract for any object that exposes a collection of tree-list nodes.
 */
namespace BuildSidekick.Controls
{
    public interface INodesContainer
    {
        TreeListNodeCollection Nodes { get;}
    }
}
