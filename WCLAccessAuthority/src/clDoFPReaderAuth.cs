using System.Data;
using System.Data.OleDb;
using BusinessObjectAccess;

namespace WCLAccessAuthority
{
    /// <summary>
    /// The fingerprint readers' authority (Card_FPReader: the card holders linked to each reader):
    /// doSyncAll drops the links whose card is no longer held by that person (Card_Emp), and the
    /// readers holding more links than a reader's suggested count of fingerprints are listed.
    /// </summary>
    public class clDoFPReaderAuth
    {
        /// <summary>The suggested count of fingerprints (users) of one reader.</summary>
        public const int FPMAXCNT = 1000;

        private readonly Operation op = new Operation();

        public int doSyncAll()
        {
            return op.ExecuteNoQuery("DELETE FROM Card_FPReader WHERE NOT EXISTS (SELECT 1 FROM Card_Emp WHERE Card_Emp.Card_Id = Card_FPReader.Card_Id AND Card_Emp.Emp_Id = Card_FPReader.emp_id AND Card_Emp.IsDelete = ?)",
                Operation.NewParameter("@IsDelete", "1"));
        }

        /// <summary>Each reader (or only sFPReaderPkey) with its count of links and its nFPMaxcnt.</summary>
        public DataTable doGetFPReaderMax(string sFPReaderPkey)
        {
            string sSql = "SELECT FPReader.FPReader_Pkey, FPReader.FPReader_Name, (SELECT COUNT(*) FROM Card_FPReader WHERE Card_FPReader.FPReader_Pkey = FPReader.FPReader_Pkey) AS nFPcnt, ? AS nFPMaxcnt FROM FPReader";
            OleDbParameter pMax = Operation.NewParameter("@nFPMaxcnt", FPMAXCNT.ToString());
            DataSet ds = string.IsNullOrEmpty(sFPReaderPkey) ? op.ExecuteQuery(sSql, pMax)
                : op.ExecuteQuery(sSql + " WHERE FPReader.FPReader_Pkey = ?", pMax, Operation.NewParameter("@FPReader_Pkey", sFPReaderPkey));
            return ds == null || ds.Tables.Count == 0 ? null : ds.Tables[0];
        }

        /// <summary>The rows of doGetFPReaderMax whose readers hold more links than nFPMaxcnt.</summary>
        public DataTable doListFPReaderOverMax(DataTable dtMax)
        {
            DataTable dt = dtMax.Clone();
            foreach (DataRow dr in dtMax.Rows)
                if (System.Convert.ToInt32(dr["nFPcnt"]) > System.Convert.ToInt32(dr["nFPMaxcnt"]))
                    dt.ImportRow(dr);
            return dt;
        }
    }
}
