/*
 * A dialog that edits which door groups the employee linked to one visitor's card belongs to. Load
 * finds that employee through Visitor joined to Card_Emp, lists the HAMS door groups, ticks each
 * one the employee already has in AuthGroupUsers, and binds the list to the grid. tsbSetUp then
 * inserts or deletes AuthGroupUsers rows so they match the ticks, and marks every group in
 * AuthGroupDU.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using MultiLanguage;

namespace PelreVik
{
    /// <summary>
    /// Door authority of one visit: the door groups (AuthGroupDU, Param1 HAMS...) with a tick for
    /// each group the visitor card's employee is in (AuthGroupUsers); tsbSetUp writes the ticks back.
    /// </summary>
    public partial class frmVisitorCardAuth : HDLanguageForm
    {
        private string sVisitorId;
        /// <summary>
        /// Stays "" when no card employee is found. tsbSetUp then writes nothing and leaves the
        /// dialog open.
        /// </summary>
        private string sEmpId = "";
        private string sEmpName = "";
        private Operation op = new Operation();

        public frmVisitorCardAuth(string visitorId)
        {
            InitializeComponent();
            RMMessageResource = Properties.Resources.ResourceManager;
            sVisitorId = visitorId;
        }

        private void frmVisitorCardAuth_Load(object sender, EventArgs e)
        {
            tsbSetUp.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_tsbSetUp");
            PKeyNameDoor.HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmVisitorCardAuth_Text_Control_PKeyNameDoor");
            // Only Card_Emp rows whose IsDelete is '1' are joined. If several rows match, only the
            // first one is used.
            DataTable dtEmp = op.ExecuteQuery("select Card_Emp.Emp_Id, Visitor.Visitor_CName from Visitor inner join Card_Emp on Visitor.Card_Id = Card_Emp.Card_Id where Visitor.Visitor_Id = ? and Card_Emp.IsDelete = '1'",
                Operation.NewParameter("@Visitor_Id", sVisitorId)).Tables[0];
            // With no match, sEmpId stays "", the membership query at the next step finds no rows,
            // and every tick stays '0'.
            if (dtEmp.Rows.Count > 0)
            {
                sEmpId = dtEmp.Rows[0]["Emp_Id"].ToString();
                sEmpName = dtEmp.Rows[0]["Visitor_CName"].ToString();
            }
            // chkbox starts as the string '0' in each row because the grid's check column compares
            // against the strings "1" and "0".
            DataTable dt = op.ExecuteQuery("select '0' as chkbox, Pkey, PkeyName from AuthGroupDU where Param1 like 'HAMS%' order by Param1, PkeyName").Tables[0];
            DataTable dtIn = op.ExecuteQuery("select Aut_Pkey from AuthGroupUsers where Emp_Id = ?", Operation.NewParameter("@Emp_Id", sEmpId)).Tables[0];
            // Doubling quotes keeps the key a valid DataTable.Select literal: a key of O'X becomes
            // 'O''X'.
            foreach (DataRow r in dt.Rows)
                if (dtIn.Select("Aut_Pkey = '" + r["Pkey"].ToString().Replace("'", "''") + "'").Length > 0)
                    r["chkbox"] = "1";
            // Turning off AutoGenerateColumns means only the three designer columns show, bound
            // through their DataPropertyName.
            dgvDoor.AutoGenerateColumns = false;
            dgvDoor.DataSource = dt;
        }

        private void tsbSetUp_Click(object sender, EventArgs e)
        {
            if (sEmpId == "") return;
            // Commits a tick that is still being edited, so the loop reads its new value.
            dgvDoor.EndEdit();
            foreach (DataGridViewRow row in dgvDoor.Rows)
            {
                string sPkey = row.Cells["PKeyDoor"].Value.ToString();
                bool bChecked = Convert.ToString(row.Cells["chkboxDoor"].Value) == "1";
                // Membership is read from the database again for each row, not taken from the
                // state at load time, so the insert or delete goes by what is stored now.
                bool bIn = op.ExecuteQuery("select PKey from AuthGroupUsers where Aut_Pkey = ? and Emp_Id = ?",
                    Operation.NewParameter("@Aut_Pkey", sPkey), Operation.NewParameter("@Emp_Id", sEmpId)).Tables[0].Rows.Count > 0;
                // Only rows that differ from storage cause a write. Ticked but absent inserts a
                // row with a key from NewGen10; unticked but present deletes it; every other row
                // is left alone.
                if (bChecked && !bIn)
                    op.ExecuteNoQuery("insert into AuthGroupUsers (pkey, Aut_Pkey, Emp_Id, Emp_CName) values (?, ?, ?, ?)",
                        Operation.NewParameter("@pkey", op.NewGen10("PKey", "AuthGroupUsers")), Operation.NewParameter("@Aut_Pkey", sPkey),
                        Operation.NewParameter("@Emp_Id", sEmpId), Operation.NewParameter("@Emp_CName", sEmpName));
                else if (!bChecked && bIn)
                    op.ExecuteNoQuery("delete from AuthGroupUsers where Aut_Pkey = ? and Emp_Id = ?",
                        Operation.NewParameter("@Aut_Pkey", sPkey), Operation.NewParameter("@Emp_Id", sEmpId));
            }
            // As the visitor-card cancel does: the groups' authority is to be downloaded again.
            op.ExecuteNoQuery("UPDATE AuthGroupDU SET ChkAuthByEmp='1' ");
            // Closes with OK even when no row changed; the AuthGroupDU update above runs on every
            // click.
            DialogResult = DialogResult.OK;
        }

        private void tsbCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
