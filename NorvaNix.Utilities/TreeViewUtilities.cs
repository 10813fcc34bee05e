using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NorvaNix.Utilities
{
    public static class TreeViewUtilities
    {
        /// <summary>
        /// The full paths of the expanded nodes, so that a tree built again can open the same ones.
        /// </summary>
        public static List<string> SaveTreeState(TreeView treeView)
        {
            return AllNodes(treeView.Nodes).Where(x => x.IsExpanded).Select(x => x.FullPath).ToList();
        }

        public static void RestoreTreeState(TreeView treeView, List<string> state)
        {
            foreach (var node in AllNodes(treeView.Nodes).Where(x => state.Contains(x.FullPath)))
            {
                node.Expand();
            }
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(x => new[] { x }.Concat(AllNodes(x.Nodes)));
        }
    }
}
