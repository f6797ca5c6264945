using System.Windows.Forms;
using ClassLibraryGroup.TreeNodes;

namespace ClassLibraryGroup.DeviceProfiles
{
    /// <summary>
    /// Puts devices into the device tree.
    /// </summary>
    public static class AddToTreeNode
    {
        /// <summary>
        /// Adds the device as a top-level node of the tree and returns the node.
        /// </summary>
        public static TreeNodeDeviceProfile AddDeviceProfile2TreeNode(TreeView ioTreeView, DeviceProfile inDeviceProfile)
        {
            TreeNodeDeviceProfile myNode = new TreeNodeDeviceProfile(inDeviceProfile);
            ioTreeView.Nodes.Add(myNode);
            return myNode;
        }
    }
}
