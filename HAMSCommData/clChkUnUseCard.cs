using System;
using System.Collections.Generic;
using System.Data;
using BusinessObjectAccess;
using CommLibrary;

namespace HAMSCommData
{
    /// <summary>
    /// Job 111070038 (清理多日未使用卡片): cards in use that have not been swiped for a number of days
    /// are freed.
    /// </summary>
    public class clChkUnUseCard
    {
        /// <summary>
        /// Frees (Card_Status '0', its Card_Emp link deleted) each card in use, last changed
        /// before the period, that has no swipe in PubEvent of this year within the last
        /// iDays days. Returns the number of cards freed.
        /// </summary>
        public int SetUnusedCard(int iDays)
        {
            string sSince = DateTime.Now.AddDays(-iDays).ToString("yyyy/MM/dd");
            string sErr = "";
            DataSet dsSwiped = ConnectionData.AccessDB.Query_Monitor("SELECT DISTINCT eventCard FROM PubEvent WHERE eventDate>='" + sSince + "'", ref sErr);
            HashSet<string> swiped = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (dsSwiped.Tables.Count > 0)
                foreach (DataRow dr in dsSwiped.Tables[0].Rows) swiped.Add(dr["eventCard"].ToString());

            Operation op = new Operation();
            DataSet dsCards = op.ExecuteQuery("SELECT card_id FROM card WHERE Card_Status='1' AND IsDelete='1' AND MODIFYDATE<?", Operation.NewParameter("@d", sSince));
            int n = 0;
            foreach (DataRow dr in dsCards.Tables[0].Rows)
            {
                string sCard = dr["card_id"].ToString();
                if (swiped.Contains(sCard)) continue;
                op.ExecuteNoQuery("UPDATE card SET Card_Status='0' WHERE card_id=?", Operation.NewParameter("@c", sCard));
                op.ExecuteNoQuery("UPDATE Card_Emp SET IsDelete='0' WHERE Card_Id=?", Operation.NewParameter("@c", sCard));
                n++;
            }
            return n;
        }
    }
}
