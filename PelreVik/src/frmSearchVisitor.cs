/*
 * A modal dialog that searches earlier visits by part of the visitor's name and hands the picked
 * row back to its caller. The toolbar button fills the grid; OK or a double-click packs the
 * current row into sResult and closes with DialogResult.OK, while Cancel closes without touching
 * sResult.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using MultiLanguage;

namespace PelreVik
{
    /// <summary>
    /// Looks up earlier visits by the visitor's name. On OK, sResult holds the chosen visit as
    /// tab-separated fields: visited Emp_id, Visitor_CName, Visitor_Id, Visitor_Idno,
    /// Visitor_Tel1, Visitor_Addr1 (mail), Visitor_Company.
    /// </summary>
    public partial class frmSearchVisitor : HDLanguageForm
    {
        /// <summary>
        /// Stays empty unless OK is pressed with a row selected, so the caller should check
        /// DialogResult before reading it.
        /// </summary>
        public string sResult = string.Empty;
        private Operation op = new Operation();

        public frmSearchVisitor()
        {
            InitializeComponent();
            RMMessageResource = Properties.Resources.ResourceManager;
        }

        private void tsbSearch_Click(object sender, EventArgs e)
        {
            // The typed text is wrapped in % on both sides, so any substring matches: "Lee" finds
            // "Ann Lee". An empty box gives '%%', which lists every visit with a non-null name.
            // Rows come newest first by Visit_Date, which is queried only for that order.
            dgvVisitor.DataSource = op.ExecuteQuery("select Emp_id, Visitor_CName, Visitor_Id, Visitor_Idno, Visitor_Tel1, Visitor_Addr1, Visitor_Company, Visit_Date from Visitor where Visitor_CName like ? order by Visit_Date desc",
                Operation.NewParameter("@Visitor_CName", "%" + tstName.Text + "%")).Tables[0];
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no search yet or an empty result there is no current row, and the dialog simply
            // stays open.
            if (dgvVisitor.CurrentRow == null) return;
            DataRowView r = (DataRowView)dgvVisitor.CurrentRow.DataBoundItem;
            sResult = string.Join("\t", new string[] { r["Emp_id"].ToString(), r["Visitor_CName"].ToString(), r["Visitor_Id"].ToString(),
                r["Visitor_Idno"].ToString(), r["Visitor_Tel1"].ToString(), r["Visitor_Addr1"].ToString(), r["Visitor_Company"].ToString() });
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
