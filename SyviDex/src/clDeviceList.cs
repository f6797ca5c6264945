/*
 * doLoad queries top-level deploy devices that have an address, can add a UNION of their doors,
 * and turns each result row into a clDeviceCommunicationInfo. Each object holds the id, model,
 * name, address, port or baud rate, node id, door serial and login user. Which models are kept
 * depends on which of the two model lists the caller passes.
 */
using System;
using System.Collections.Generic;
using SDKLibrary.CommunicateTools;
using SDKLibrary;
using BusinessObjectAccess;
using System.Windows.Forms;
using System.Data;

namespace SyviDex
{
    public class clDeviceList
    {
        Operation op = new Operation();

        public clDeviceCommunicationInfo[] doLoad(string sinWhere, string sinOrderBy, bool bIncludeDoor, string sReader)
        {
            clDeviceCommunicationInfo[] loac_theArray = new clDeviceCommunicationInfo[0];

            // Filter choice: a non-empty sinWhere keeps only those models; with both sinWhere and
            // sReader empty, a fixed set of HTA-500/502 models is excluded; with only sReader
            // given, the device part is unfiltered. Both strings must be non-null, since their
            // Length is read directly.
            string sWhere = "";
            if (sinWhere.Length > 0)
            {
                sWhere = " and DeviceType_Id in(" + sinWhere + ")";
            }
            if (sinWhere.Length == 0 & sReader.Length == 0)
            {
                sWhere = " and DeviceType_Id not in('HTA-500PEF','HTA-500PEF-V','HTA-500PEF-N','HTA-500PEF-Y','HTA-502PEF-N','HTA-500PMF-N','HTA-502PMF-N','HTA-502PMF-V','HTA-502PEF-NB','HTA-502PEF-V','HTA-502PMF-NB','HTA-502PEF-Y','HTA-502PMF-Y')";
            }

            #region sql command
            string sSQL = null;
            sSQL = "SELECT distinct  DeployDevice_No,DeviceType_Id,DeployDeviceName,DeployDevice_Id,DeployDevice_IP,IP_Port,BaudRate,'1' as DoorSerial,param1  FROM DeployDevice where (Dep_DeployDevice_Id='' or Dep_DeployDevice_Id is null )  and DeployDevice_IP<>'' ";

             if (!string.IsNullOrEmpty(sWhere))
            {
                sSQL += sWhere;
            }
            if (bIncludeDoor)
            {
                // Door rows reuse the device columns: the name becomes DoorName(DeviceName) and
                // DoorSerial comes from Door, whereas plain device rows carry '1'.
                sSQL += "union SELECT DeployDevice.DeployDevice_No, DeployDevice.DeviceType_Id, Door.DoorName+'('+ DeployDevice.DeployDeviceName + ')' as DeployDeviceName , DeployDevice.DeployDevice_Id, DeployDevice.DeployDevice_IP, DeployDevice.IP_Port, DeployDevice.BaudRate, Door.DoorSerial,param1  FROM Door INNER JOIN DeployDevice ON Door.Holiday_ID = DeployDevice.DeployDevice_Id  where (DeployDevice.Dep_DeployDevice_Id='' or DeployDevice.Dep_DeployDevice_Id is null )  and DeployDevice.DeployDevice_IP<>'' ";
                // When both filters are set, the door part is filtered by the sReader list instead
                // of sinWhere; with sWhere empty, door rows are unfiltered.
                if (!string.IsNullOrEmpty(sWhere) && !string.IsNullOrEmpty(sReader))
                {
                    sSQL += " and DeployDevice.DeviceType_Id in(" + sReader + ")";
                }
                else if (!string.IsNullOrEmpty(sWhere))
                {
                    sSQL += sWhere;
                }
            }
            // Appended last, so the ordering applies to the combined UNION result.
            if (!string.IsNullOrEmpty(sinOrderBy))
            {
                sSQL += " Order by " + sinOrderBy;
            }

            #endregion

            DataSet coorDS = op.ExecuteQuery(sSQL);
            System.Collections.Generic.Dictionary<string, string> dicPort = new System.Collections.Generic.Dictionary<string, string>();
            foreach (DataRow itm in coorDS.Tables[0].Rows)
            {
                string port = "";
                string tmpstr = (itm["DeployDevice_IP"].ToString().Length > 3) ? itm["DeployDevice_IP"].ToString().Substring(0, 3) : "";
                string tmpPort = "";
                if (tmpstr.ToUpper() == "COM")
                {
                    port = itm["DeployDevice_IP"].ToString() + "_" + itm["BaudRate"].ToString();
                    tmpPort = itm["BaudRate"].ToString();
                }
                else
                {
                    if (tmpstr.Length > 0)
                    {
                        port = itm["DeployDevice_IP"].ToString() + "_" + itm["IP_Port"].ToString();
                        tmpPort = itm["IP_Port"].ToString();
                    }
                }

                clDeviceCommunicationInfo newinfo = new clDeviceCommunicationInfo();
                newinfo.Controllerid = itm["DeployDevice_Id"].ToString();
                newinfo.ControllerModel = itm["DeviceType_Id"].ToString();
                newinfo.Controllername = itm["DeployDeviceName"].ToString();
                newinfo.Address = itm["DeployDevice_IP"].ToString();
                newinfo.AddressExt = tmpPort;
                // Convert.ToInt16 throws on a non-numeric DeployDevice_No or one outside
                // -32768..32767; nothing here catches it, so one such row aborts the whole load.
                newinfo.Nodeid = Convert.ToInt16(itm["DeployDevice_No"].ToString());
                newinfo.SDoor_id = itm["DoorSerial"].ToString();
                newinfo.Loginuser = itm["param1"] != System.DBNull.Value ? itm["param1"].ToString() : "";
                // The array grows by one per row and keeps query order; a result with no rows
                // returns an empty array.
                Array.Resize(ref loac_theArray, loac_theArray.Length + 1);
                loac_theArray[loac_theArray.Length - 1] = newinfo;
            }

            return loac_theArray;
        }
    }
}
