using System.Windows.Forms;
using ClassLibraryGroup.DeviceProfiles;

namespace ClassLibraryGroup.TreeNodes
{
    /// <summary>
    /// 設備樹節點: a device-tree node that carries its device; its text is the device name.
    /// </summary>
    public class TreeNodeDeviceProfile : TreeNode
    {
        private DeviceProfile _DeviceProfile;

        public TreeNodeDeviceProfile(DeviceProfile inDeviceProfile)
        {
            DeviceProfile = inDeviceProfile;
        }

        public DeviceProfile DeviceProfile
        {
            get { return _DeviceProfile; }
            set
            {
                _DeviceProfile = value;
                if (value != null) Text = value.Deploydevicename;
            }
        }
    }
}
