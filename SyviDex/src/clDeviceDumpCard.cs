using System.Data;

namespace SyviDex
{
    /// <summary>
    /// The controllers whose cards and fingerprints frmFPReaderSet reads back: the top-level
    /// devices of the device list with their connection fields (DtCard).
    /// </summary>
    public class clDeviceDumpCard
    {
        public DataTable DtCard { get; private set; }

        public bool doGetData()
        {
            BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
            DataSet ds = op.ExecuteQuery("SELECT DeployDevice_Id, DeployDeviceName, DeviceType_Id, DeployDevice_No, DeployDevice_IP, IP_Port, BaudRate, DeployConnType FROM DeployDevice " +
                "WHERE (Dep_DeployDevice_Id IS NULL OR Dep_DeployDevice_Id='') AND IsDelete='1' ORDER BY SortNo");
            if (ds == null || ds.Tables.Count == 0) return false;
            DtCard = ds.Tables[0];
            return true;
        }
    }
}
