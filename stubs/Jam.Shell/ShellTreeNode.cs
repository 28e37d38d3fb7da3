// Stand-in for Jam.Shell.ShellTreeNode: a node of the shell tree view, here a plain tree node.
using System.Windows.Forms;

namespace Jam.Shell
{
    public class ShellTreeNode : TreeNode
    {
    }
}
