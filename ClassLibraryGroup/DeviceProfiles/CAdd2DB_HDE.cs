using System;
using BusinessObjectAccess;
using CommLibrary;
using WCLDevice24;

namespace ClassLibraryGroup.DeviceProfiles
{
    /// <summary>
    /// IAddToDatabase side of the HDE-200 elevator controller: its parameter block (EE_Data) is
    /// kept as hex text in EEData of the controller's DeployDevice row; a controller with no row
    /// yet gets one (新加入一筆記錄或更新一筆記錄).
    /// </summary>
    public class CAdd2DB_HDE : CAdd2DbDevice
    {
        protected override string DeviceTypeWhere
        {
            get { return " DeviceType_Id like 'HDE-200%' "; }
        }

        public void SaveParameterToDB_ELV(CELV_Controller inController)
        {
            if (null == inController) return;
            DeployDevice dd = new DeployDevice();
            dd.Deploydevice_id = inController.ObjectID;
            bool bExists = !string.IsNullOrEmpty(dd.Deploydevice_id) && dd.DoSelectOne() > 0;
            dd.Eedata = inController.EE_Data == null ? string.Empty : CommMsg.Bytes2HexStr(inController.EE_Data, false);
            if (bExists)
            {
                dd.DoUpdate();
                return;
            }
            if (string.IsNullOrEmpty(dd.Deploydevice_id))
                dd.Deploydevice_id = _op.NewGen10("DeployDevice_Id", "DeployDevice");
            dd.Deploydevicename = inController.DeployDeviceName;
            dd.Devicetype_id = inController.DeviceType_ID;
            dd.Deploydevice_no = inController.DeployDevice_NO;
            dd.Deployconntype = inController.DeployConnType;
            dd.Deploydevice_ip = inController.Address;
            if (dd.Deployconntype == "1")
                dd.Baudrate = inController.AddressExt;
            else
                dd.Ip_port = inController.AddressExt;
            dd.Isdelete = "1";
            dd.DoInsert();
            inController.ObjectID = dd.Deploydevice_id;
        }
    }
}
