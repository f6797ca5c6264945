/*
 * doCompare builds, in a local string, a query that joins card, card-employee, EFZ_FP and
 * authorization-group records and selects rows whose Card_Emp.IsDelete is '1' and whose FP11 and
 * FP21 are both non-empty.
 */
using System.Windows.Forms;
using BusinessObjectAccess;
using SDKLibrary;

namespace SyviDex
{
    public class clCompareFPAuth
    {
        #region 從DB撈資料並分析
        public void doCompare()
        {
            #region SQLString
            string mysql = @"SELECT Card_Emp.IsDelete, Card.Card_Id, EFZ_FP.FP11
FROM ((Card INNER JOIN Card_Emp ON Card.Card_Id = Card_Emp.Card_Id) INNER JOIN EFZ_FP ON Card.Card_Id = EFZ_FP.cardnum) INNER JOIN AuthGroupDUMerge ON Card_Emp.Emp_Id = AuthGroupDUMerge.Emp_Id
WHERE (((Card_Emp.IsDelete)='1') AND ((Len([EFZ_FP].[FP11]))>0) AND ((Len([EFZ_FP].[FP21]))>0));";
            #endregion
        }
        #endregion
    }
}
