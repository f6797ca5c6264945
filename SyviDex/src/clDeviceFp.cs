/*
 * Loads two device lists from the database into tables the caller reads afterwards. doGetData
 * fills Dtfp with top-level deploy devices of fixed model ids, and doGetReaderData fills
 * DtReaderfp with FPReader rows of four fixed reader types. Each method must run before its
 * property holds data; until then the property is null.
 */
using System.Windows.Forms;
using BusinessObjectAccess;
using System.Data;
using SyviDex;
using SDKLibrary;

namespace SyviDex
{
    public class clDeviceFp
    {
        #region variables
        private DataTable _dtfp = null;
        #endregion

        #region 存取Function
        public System.Data.DataTable Dtfp
        {
            get { return _dtfp; }
            set { _dtfp = value; }
        }
        #endregion

        #region 讀DB資料
        public bool doGetData()
        {

            bool isFind = false;
            BusinessObjectAccess.Operation coorOP = new BusinessObjectAccess.Operation();
            string strSQL;
            // Quoted, comma-separated model ids spliced into the IN clause below; each appended
            // chunk starts with a comma so the list stays well formed.
            string strDevType = "'HTA-852PEF','HTA-852PMF','HTA-860PEF','HTA-860PMF','HTA-870PEF','HTA-870PMF','RAC-960PEF','RAC-960PMF','RAC-970PEF','RAC-970PMF','RAC-971PEF','RAC-971PMF','RAC-852PEFV','RAC-852PMFV','RAC-820PMFV','HTA-500PEF-N','HTA-500PEF','HTA-500PEF-V','HTA-500PEF-Y','RAC-820PMF','HTA-502PEF-N','HTA-500PMF-N','HTA-502PMF-N','HTA-502PMF-V','HTA-502PEF-NB','RAC-820PEF','RAC-960PME','RAC-970PMDF','HTA-502PEF-V','HTA-502PMF-NB','HTA-502PEF-Y','HTA-502PMF-Y','RAC-810PMF','RAC-850PMFA','HAC-710PEF','HAC-710PMF'";
            strDevType += ",'HAC-971PEF','HAC-971PMF','HAC-971PMFA','HAC-971PEFA'";
            strDevType += ",'HAC-990PEFA','HAC-990PMFA' ";

            //增加父節點的方式，撈取連接資料
            strSQL = "select DeployDevice_Id,Dep_DeployDevice_Id,DeployConnType,DeployDevice_No,DeployDevice_IP,IP_Port,BaudRate,DeployDeviceName,DeviceType_Id,Param1 from DeployDevice WHERE isDelete='1' and len(Dep_DeployDevice_Id) = 0 and devicetype_id in (" + strDevType + ")";

            // The query keeps rows with isDelete '1' and an empty parent id; a null parent id has
            // a null length, so such rows are not matched.
            DataSet coorDS = coorOP.ExecuteQuery(strSQL);
            // True whenever the query returns a table, even one with zero rows, so an empty result
            // still reports success.
            if (coorDS.Tables.Count > 0)
            {
                _dtfp = coorDS.Tables[0];
                isFind = true;
            }
            return isFind;
        }
        #endregion
            #region 讀DB資料
        #region 存取Function
        public System.Data.DataTable DtReaderfp
        {
            get { return _dtReaderfp; }
            set { _dtReaderfp = value; }
        }
        #endregion
        #region variables
        private DataTable _dtReaderfp = null;
        #endregion
        public bool doGetReaderData()
        {

            bool isFind = false;
            string strReader = "'PXR-96MFSK','PXR-96EFSK','PXR-96MFSKL','PXR-96EFSKL'";
            BusinessObjectAccess.Operation coorOP = new BusinessObjectAccess.Operation();

            // Readers come back sorted by FPReader_Name; as in doGetData, a result table with no
            // rows still replaces the table and returns true.
            DataSet coorDS = coorOP.ExecuteQuery(string.Format("select FPReader_IP,FPReader_Name,FPReader_No,FPReader_IPPort,DeployDevice_Id,ReaderType_Id,DeployDevice_No from FPReader where ReaderType_Id in ({0}) order by FPReader_Name"
                                                             , strReader));
            if (coorDS.Tables.Count > 0)
            {
                _dtReaderfp = coorDS.Tables[0];
                isFind = true;
            }
            return isFind;
        }
        #endregion
    }
}
