/*
 * Registers a card number in the card tables, creating a placeholder employee for it when needed.
 * doInsert reads the card joined to its employee link and employee, and stops if an active link
 * exists. Otherwise it works out a new employee id and a root department, queues the statements in
 * a list, and passes the whole list to one ExecuteNoQuery call.
 */
using System;

namespace SyviDex {
    public class clInsertCardEmp {
        /// <summary>
        /// One Operation instance runs every query and statement for this object.
        /// </summary>
        private BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();

        public void doInsert(string sCardNo) {
            // Every later literal built from sCardNo, both in SQL and in the DataTable filter,
            // uses this quote-doubled value.
            sCardNo = EscapeSqlText(sCardNo);
            string sSql = "SELECT Card.Card_Id, Card.Card_Type, Card.Card_Status, Emp.Emp_Id, Emp.Dep_Id, Emp.Emp_No, Emp.Emp_CName, Emp.IsDelete AS EmpIsDelete, " +
                          "       Card_Emp.IsDelete AS CardEmpIsDelete, Card.IsDelete AS CardIsDelete, Emp.UseFingerPinter " +
                          "FROM (Card LEFT JOIN Card_Emp ON Card.Card_Id = Card_Emp.Card_Id) LEFT JOIN Emp ON Card_Emp.Emp_Id = Emp.Emp_Id " +
                          "WHERE Card.Card_Id='" + sCardNo + "'";
            // Any exception raised in this block is caught and discarded, so a failed query or
            // write ends the method with no sign to the caller.
            try {
                System.Data.DataSet ds = op.ExecuteQuery(sSql);
                // A matching row means the card already has an active employee link
                // (CardEmpIsDelete '1'), so nothing is changed.
                System.Data.DataRow[] dr = ds.Tables[0].Select("Card_Id='" + sCardNo + "' and CardEmpIsDelete='1'");
                if (dr.Length > 0) return;

                // The query returns one more than the largest numeric emp_id, or 1 for an empty
                // table. The next step adds one again and pads to ten digits, so a largest id of
                // 41 gives "0000000043".
                string sEmpID = op.ExecuteScalar("SELECT iif( IsNull (max(CLNG(emp_id))), 1, max(CLNG(emp_id))+1) AS empid FROM emp;").ToString();
                string sDepId = ""; string sNewStr = "";
                if (sEmpID.Length > 0) {
                    sEmpID = (int.Parse(sEmpID) + 1).ToString("0000000000");
                } else {
                    sEmpID = "0000000001";
                }

                // Takes the code of a department with no parent. A null or DBNull result becomes
                // an empty string and falls back to "0000000001".
                sDepId = Convert.ToString(op.ExecuteScalar("SELECT  code from dept WHERE parentCode is Null or parentCode=''"));
                if (sDepId.Length <= 0) sDepId = "0000000001";

                System.Collections.ArrayList sl = new System.Collections.ArrayList();
                if (dr.Length > 0) {
                    if (dr[0]["CardEmpIsDelete"].ToString() == "") {
                        sNewStr = "INSERT INTO Card_Emp (Card_ID, EMP_Id, IsDelete ) values('" + sCardNo + "', '" + sEmpID + "','1') ";
                        sl.Add(sNewStr);
                    } else {
                        sNewStr = "DELETE FROM Card_Emp WHERE Card_ID='" + sCardNo + "'";
                        sl.Add(sNewStr);
                    }

                    if (dr[0]["Emp_Id"].ToString() == "") {
                        sNewStr = "INSERT INTO Card_Emp (Card_ID, EMP_Id, IsDelete ) values('" + sCardNo + "', '" + sEmpID + "','1') ";
                        sl.Add(sNewStr);

                        sNewStr = "INSERT INTO emp (Emp_ID, Dep_ID,Emp_No,Emp_CName,UseFingerPinter,IsDelete) values('" + sEmpID + "','" + sDepId + "','" + sCardNo + "','" + sCardNo + "','1', '1') ";
                        sl.Add(sNewStr);
                    } else {
                        sNewStr = "INSERT INTO Card_Emp (Card_ID, EMP_Id ) values('" + sCardNo + "', '" + EscapeSqlText(dr[0]["Emp_Id"].ToString()) + "') ";
                        sl.Add(sNewStr);
                    }
                    if (dr[0]["CardIsDelete"].ToString() == "0") {
                        sNewStr = "UPDATE Card Set IsDelete='1', Card_Status='1' WHERE card_id='" + sCardNo + "'";
                        sl.Add(sNewStr);
                    }

                } else {
                    // Clears any Card, Card_Emp and EFZ_FP rows for this number. It then
                    // re-creates the card with type and status '1', adds an employee whose number
                    // and name are both the card number, and links them under the new id.
                    sNewStr = "DELETE FROM Card WHERE Card_ID='" + sCardNo + "'";
                    sl.Add(sNewStr);
                    sNewStr = "DELETE FROM Card_Emp WHERE Card_ID='" + sCardNo + "'";
                    sl.Add(sNewStr);

                    sNewStr = "DELETE FROM EFZ_FP WHERE cardnum='" + sCardNo + "'";
                    sl.Add(sNewStr);

                    sNewStr = "INSERT INTO Card (Card_ID, Card_Type, Card_Status) values('" + sCardNo + "', '1', '1') ";
                    sl.Add(sNewStr);

                    sNewStr = "INSERT INTO emp (Emp_ID, Dep_ID,Emp_No,Emp_CName,UseFingerPinter,IsDelete) values('" + sEmpID + "','" + sDepId + "','" + sCardNo + "','" + sCardNo + "','1', '1') ";
                    sl.Add(sNewStr);

                    sNewStr = "INSERT INTO Card_Emp (Card_ID, EMP_Id ) values('" + sCardNo + "', '" + sEmpID + "') ";
                    sl.Add(sNewStr);
                }

                if (sl.Count > 0) {
                    op.ExecuteNoQuery(sl, true);
                }
            } catch (Exception) {

            }
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a single-quoted literal, for example
        /// O'B becomes O''B. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlText(string sValue) {
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }
    }
}
