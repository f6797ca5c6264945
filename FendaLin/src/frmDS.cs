using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.Forms;
using ClassLibraryGroup.TreeNodes;
using CommLibrary;
using MultiLanguage;
using WCLAPIDevice;

namespace FendaLin
{
    /// <summary>
    /// 設備設定: the device set-up program's main form. The device tree on the left holds the
    /// controllers of every family (their DeployDevice rows); the selected one's settings form or
    /// control fills the right. ucDevice19 embeds this form in the main program and passes on
    /// its reloadself event.
    /// </summary>
    public partial class frmDS : HDLanguageForm
    {
        /// <summary>Asks the host to rebuild this form (raised by the reload button).</summary>
        public event EventHandler reloadself;

        // The device families in the tree: each loads its own controllers into it.
        private readonly List<IAddToDatabase> lstFamily = new List<IAddToDatabase>
        {
            new CAdd2Db_HAC990(),
            new CAdd2Db_RAC340(),
            new AddToDatabase4200N(),
            new CAdd2Db_HTA(),
            new CAdd2Db_RAC510(),
            new CAdd2DB_HDE(),
        };

        // The device types of each family above, as their DeviceType_Id starts.
        private static readonly string[][] FamilyTypes =
        {
            new[] { "HAC-990" }, new[] { "HAC-100", "HAC-710" }, new[] { "HAC-4200", "HAC-2100" },
            new[] { "HTA-" }, new[] { "RAC-51", "HAC-51" }, new[] { "HDE-200" },
        };

        private Control _Screen = null;

        public frmDS()
        {
            InitializeComponent();
        }

        private void frmDS_Load(object sender, EventArgs e)
        {
            LoadDeviceTree();
        }

        /// <summary>Fills the device tree from the database, family by family.</summary>
        public void LoadDeviceTree()
        {
            tvDevice.BeginUpdate();
            // Mono selects another node when the selected one is cleared, and opens its screen
            tvDevice.SelectedNode = null;
            tvDevice.Nodes.Clear();
            foreach (IAddToDatabase family in lstFamily)
                family.LoadControllerFromDB(tvDevice);
            tvDevice.EndUpdate();
        }

        /// <summary>
        /// The settings screen of the device's type, holding the device; null for a type with no
        /// screen here. A WCLDevice24 control is put in inHost (when given) before it takes the device, so
        /// that its Load has filled the lists the device's settings select from.
        /// </summary>
        public static Control CreateDeviceScreen(TreeNodeDeviceProfile inNode, Control inHost = null)
        {
            string sType = inNode.DeviceProfile.Devicetype_id ?? string.Empty;
            frmTemplate frm = null;
            if (sType.StartsWith("HAC-990"))
                frm = new DeviceSettingsForm();
            else if (sType.StartsWith("HAC-100") || sType.StartsWith("HAC-710"))
                frm = new Hac100Form();
            if (frm != null)
                frm.DeviceProfile = inNode;
            if (frm != null)
                return frm;
            // The WCLDevice24 settings controls take the device through DeviceProfile and BytesDataInput.
            ClassLibraryGroup.DraromexUC.ucTemplate uc = null;
            if (sType.StartsWith("HAC-4200") || sType.StartsWith("HAC-2100"))
                uc = new WCLDevice24.ucHAC4200N();
            else if (sType.StartsWith("HTA-"))
                uc = new WCLDevice24.ucHTA500();
            else if (sType.StartsWith("RAC-512") || sType.StartsWith("HAC-512"))
                uc = new WCLDevice24.ucRAC512();
            else if (sType.StartsWith("RAC-51") || sType.StartsWith("HAC-510"))
                uc = new WCLDevice24.ucRAC510();
            else if (sType.StartsWith("HDE-200"))
            {
                WCLDevice24.ucHDE200 hde = new WCLDevice24.ucHDE200();
                hde.BytesDataInput(WCLDevice24.CELV_Controller.Load(inNode.DeviceProfile.Objid));
                return hde;
            }
            if (uc == null)
                return null;
            uc.DeviceProfile = inNode;
            if (inHost != null)
                inHost.Controls.Add(uc);
            uc.BytesDataInput(inNode);
            if (uc is ClassLibraryGroup.DraromexUC.ucTemplate24)
                ((ClassLibraryGroup.DraromexUC.ucTemplate24)uc).ShowucReaderDoor(inNode);
            return uc;
        }

        private void tvDevice_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNodeDeviceProfile node = e.Node as TreeNodeDeviceProfile;
            if (node == null) return;
            Control screen = CreateDeviceScreen(node, pnlDevice);
            if (screen is ClassLibraryGroup.DraromexUC.ucTemplate)
                ((ClassLibraryGroup.DraromexUC.ucTemplate)screen).appshowmsg += doShowMsg;
            ShowDeviceScreen(screen);
        }

        private void ShowDeviceScreen(Control inScreen)
        {
            if (_Screen != null)
            {
                pnlDevice.Controls.Remove(_Screen);
                _Screen.Dispose();
            }
            _Screen = inScreen;
            if (_Screen == null) return;
            Form frm = _Screen as Form;
            if (frm != null)
            {
                // A form must stop being top-level before it can sit in the panel.
                frm.TopLevel = false;
                frm.FormBorderStyle = FormBorderStyle.None;
            }
            _Screen.Dock = DockStyle.Fill;
            pnlDevice.Controls.Add(_Screen);
            _Screen.Visible = true;
        }

        /// <summary>Shows a device screen's message (their appshowmsg) in the status bar.</summary>
        public void doShowMsg(string sMsg)
        {
            lblMsg.Text = sMsg;
        }

        /// <summary>
        /// Has the device family of the tree's selected node carry out the action on its device
        /// (the DeployDevice row and the family's door and reader rows), then reloads the tree.
        /// </summary>
        private void SaveDevice(TreeView inTree, TreeAction inAction)
        {
            DeviceProfile dp = ((TreeNodeDeviceProfile)inTree.SelectedNode).DeviceProfile;
            int i = Array.FindIndex(FamilyTypes, t => t.Any(x => dp.Devicetype_id.StartsWith(x)));
            if (i < 0) return;
            dp.Action = inAction;
            lstFamily[i].SaveControllerToDB(inTree);
            ShowDeviceScreen(null);
            LoadDeviceTree();
        }

        /// <summary>The device profile dialog, offering the types of the families in the tree.</summary>
        private static bool EditProfile(DeviceProfile dp)
        {
            dp.Sqlwhere = "(" + string.Join(" or ", FamilyTypes.SelectMany(t => t).Select(x => "DraromexDevice like '" + x + "%'")) + ")";
            using (frmDeviceProfile frm = new frmDeviceProfile(dp))
                return frm.ShowDialog() == DialogResult.OK;
        }

        private void tsbAdd_Click(object sender, EventArgs e)
        {
            DeviceProfile dp = new DeviceProfile();
            if (!EditProfile(dp)) return;
            // the new node is saved from a tree of its own, so that no screen opens for it before its row is there
            using (TreeView tv = new TreeView())
            {
                tv.SelectedNode = AddToTreeNode.AddDeviceProfile2TreeNode(tv, dp);
                SaveDevice(tv, TreeAction.Insert);
            }
        }

        private void tsbEdit_Click(object sender, EventArgs e)
        {
            TreeNodeDeviceProfile node = tvDevice.SelectedNode as TreeNodeDeviceProfile;
            if (node != null && EditProfile(node.DeviceProfile))
                SaveDevice(tvDevice, TreeAction.Modify);
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            TreeNodeDeviceProfile node = tvDevice.SelectedNode as TreeNodeDeviceProfile;
            if (node != null && CommMsg.MyQuestion(tsbDelete.Text + " [" + node.Text + "] ?"))
                SaveDevice(tvDevice, TreeAction.Delete);
        }

        private void tsbReload_Click(object sender, EventArgs e)
        {
            ShowDeviceScreen(null);
            LoadDeviceTree();
            if (reloadself != null)
                reloadself(this, e);
        }
    }
}
