using System.Collections.Generic;
using System.Windows.Forms;

namespace ClassLibraryGroup.DeviceProfiles
{
    /// <summary>
    /// One device family's link between the device tree and the DeployDevice table: load the
    /// family's controllers into the tree, and carry out the selected node's Action (insert,
    /// modify, delete). StringList carries the family's extra per-reader texts.
    /// </summary>
    public interface IAddToDatabase
    {
        List<string> StringList { get; set; }
        void LoadControllerFromDB(TreeView ioTreeView);
        void SaveControllerToDB(TreeView ioTreeView);
    }
}
