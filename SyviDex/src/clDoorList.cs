/*
 * Holds a door-list query as a public string field.
 */
using SDKLibrary.CommunicateTools;
using SDKLibrary;
using BusinessObjectAccess;
using System.Windows.Forms;

namespace SyviDex
{
    public class clDoorList
    {
        /// <summary>
        /// The first part takes doors joined to devices on door_id whose model is in a fixed RAC
        /// list. The second part takes doors whose Holiday_ID is a device with isdelete '1', an
        /// empty parent id and a model starting with 'RAC-2400'. Every row has DoorCheck '0' and
        /// empty DoorStatus and TimeNo, and rows are ordered by DeployDevice_ID (ReaderIn_ID) then
        /// DoorSerial.
        /// </summary>
        public string strRemoteOpenDoorListSQL = @"SELECT DISTINCT '0' as DoorCheck,  DoorName as DeployDeviceName, DoorId, ReaderIn_ID as DeployDevice_ID, DoorSerial,'' as DoorStatus, '' as TimeNo             FROM door,deploydevice WHERE door.door_id = deploydevice.door_id
                 AND devicetype_id IN (
                'RAC-2000P','RAC-2000G','RAC-2000PS','RAC-2000PN','RAC-2000PSN','RAC-2000WS','RAC-2000WSN','RAC-940PE','RAC-940PM','RAC-960PE','RAC-960PM','RAC-960PEF','RAC-960PMF','RAC-970PE','RAC-970PM','RAC-971PE','RAC-971PM','RAC-970PEF','RAC-970PMF','RAC-971PEF','RAC-971PMF','RAC-852PMFV','RAC-852PEFV','RAC-820PMFV','RAC-820PMF','RAC-960PMD','RAC-970PMD','RAC-940PMD','RAC-970PMDF','RAC-820PEF','RAC-960PME','RAC-850PMFA'  ) 
             
                UNION SELECT '0' as DoorCheck,  DoorName as DeployDeviceName, DoorId, ReaderIn_ID as DeployDevice_ID, DoorSerial,'' as DoorStatus, '' as TimeNo from door 
                         where Holiday_ID in  (select   DeployDevice_Id  from DeployDevice  WHERE isdelete = '1' and Dep_DeployDevice_ID = '' and DeviceType_Id like 'RAC-2400%' ORDER BY DeployDevice_Id)
ORDER BY DeployDevice_ID, DoorSerial";
    }
}
