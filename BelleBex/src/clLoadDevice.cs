/*
 * Loads device records from the DeployDevice table and builds one clDeviceCommunicationInfo per
 * returned row. Only rows with no parent device and a non-empty address are selected; optional
 * type and id lists narrow the result, and an optional ORDER BY is applied. For each row, the
 * address extension is the baud rate when the address starts with "COM", and the IP port
 * otherwise. doAddDeviceId builds the quoted, comma-separated id list that doLoad accepts as
 * sinWhereDeviceId.
 */
using System;
using SDKLibrary;
using BusinessObjectAccess;
using System.Data;
using System.Collections.Generic;
namespace BelleBex
{
    public class clLoadDevice
    {
        private Operation op = new Operation();

        /// <summary>
        /// 加载设备
        /// </summary>
        public clDeviceCommunicationInfo[] doLoad(string sinWhereDeviceType, string sinWhereDeviceId,string sinOrderBy)
        {

            clDeviceCommunicationInfo[] cDeviceCommunicationInfo = new clDeviceCommunicationInfo[0];
            string sWhereDevice = "";
            // Both filter arguments are placed unchanged inside IN(...), so they must already be
            // comma-separated SQL literals. Both must be non-null, since Length is read directly.
            if (sinWhereDeviceType.Length > 0)
            {
                sWhereDevice = " and DeviceType_Id in(" + sinWhereDeviceType + ")";
            }
            if (sinWhereDeviceId.Length > 0)
            {
                sWhereDevice += " and DeployDevice_Id in(" + sinWhereDeviceId + ")";
            }
            
            string strSQL = null;
            strSQL = "SELECT  DeployDevice_No,DeviceType_Id,DeployDeviceName,DeployDevice_Id,DeployDevice_IP,IP_Port,BaudRate  FROM DeployDevice where (Dep_DeployDevice_Id='' or Dep_DeployDevice_Id is null )  and DeployDevice_IP<>'' ";
            if (!string.IsNullOrEmpty(sWhereDevice))
            {
                strSQL += sWhereDevice;
            }
            if (!string.IsNullOrEmpty(sinOrderBy))
            {
                strSQL = strSQL + " Order by " + sinOrderBy;
            }
            DataSet ds = op.ExecuteQuery(strSQL);
            Dictionary<string, string> dicIpList = new Dictionary<string, string>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string sdevKey = "";
                string stempIP = dr["DeployDevice_IP"].ToString().Length > 3 ? dr["DeployDevice_IP"].ToString().Substring(0, 3) : "";
                string sIPext = "";
                if (stempIP.ToUpper() == "COM")
                {
                    sdevKey = dr["DeployDevice_IP"].ToString() + "_" + dr["BaudRate"].ToString();
                    sIPext = dr["BaudRate"].ToString();
                }
                else
                {
                    // An address of 3 characters or fewer yields an empty prefix, which leaves
                    // sIPext as "".
                    if (stempIP.Length > 0)
                    {
                        sdevKey = dr["DeployDevice_IP"].ToString() + "_" + dr["IP_Port"].ToString();
                        sIPext = dr["IP_Port"].ToString();
                    }
                }
                clDeviceCommunicationInfo iDeviceinfo = new clDeviceCommunicationInfo();
                iDeviceinfo.Controllerid = dr["DeployDevice_Id"].ToString();
                iDeviceinfo.ControllerModel = dr["DeviceType_Id"].ToString();
                iDeviceinfo.Controllername = dr["DeployDeviceName"].ToString();
                iDeviceinfo.Address = dr["DeployDevice_IP"].ToString();
                iDeviceinfo.AddressExt = sIPext;
                // Convert.ToInt16 throws on non-numeric text or a value outside the Int16 range,
                // and nothing in this method catches it.
                iDeviceinfo.Nodeid = System.Convert.ToInt16(dr["DeployDevice_No"].ToString());

                // The array grows by one slot per row, so its length always equals the number of
                // rows processed.
                Array.Resize(ref cDeviceCommunicationInfo, cDeviceCommunicationInfo.Length + 1);

                cDeviceCommunicationInfo[cDeviceCommunicationInfo.Length - 1] = iDeviceinfo;
            }


            return cDeviceCommunicationInfo;
        }

        public string doAddDeviceId(string sWhereDeviceId, string sNewDeviceId)
        {
            // Single quotes inside the id are doubled and the id is wrapped in quotes; a null id
            // becomes "''". For example, "" plus "A1" gives "'A1'", and then adding "B'2" gives
            // "'A1','B''2'".
            string sQuotedId = "'" + (sNewDeviceId ?? "").Replace("'", "''") + "'";
            string sDeviceid = sWhereDeviceId.Length > 0 ? sWhereDeviceId + "," + sQuotedId : sQuotedId;
            return sDeviceid;
        }
    }
}
