/*
 * Edits the eight start/end slots of one time section in a dialog. The constructor takes the
 * section ID and slot times from the grid's current row and shows stored HHMM values as HH:MM.
 * Save converts each box back to HHMM and stops at the first bad slot. It then writes all sixteen
 * columns in one parameterized UPDATE keyed by section and module type, and closes with OK only
 * when a row changed.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using BusinessObjectAccess;
using CommLibrary;

namespace SyviDex
{
    /// <summary>
    /// Advanced time section of frmTimeGroup24: the eight start/end slots of the time section in
    /// the grid's current row (frmTimeGroup24 edits slot 1 only), saved to TimeSec for the module
    /// type given. Times are typed HH:MM or HHMM and stored HHMM; a slot left blank is cleared.
    /// </summary>
    public class frmTimeGroupAdv24 : Form
    {
        private readonly string sModuleType;
        /// <summary>
        /// Stays null when the grid has no current row; Save is disabled in that case.
        /// </summary>
        private readonly string sTimeSecId;
        private readonly TextBox[] txtStart = new TextBox[8];
        private readonly TextBox[] txtEnd = new TextBox[8];
        private Label lblTimeSec;
        private Button btnSave;
        private Button btnCancel;

        public frmTimeGroupAdv24(DataGridView dgvTime, string sModuleType)
        {
            this.sModuleType = sModuleType;
            // Must run first, because it creates the text boxes that the loop below fills.
            InitializeComponent();
            DataRowView drv = dgvTime.CurrentRow == null ? null : dgvTime.CurrentRow.DataBoundItem as DataRowView;
            if (drv == null)
            {
                btnSave.Enabled = false;
                return;
            }
            sTimeSecId = drv["TimeSec_Id"].ToString();
            lblTimeSec.Text = sTimeSecId;
            for (int i = 0; i < 8; i++)
            {
                txtStart[i].Text = ToShow(drv["TimeSecStart" + (i + 1)].ToString());
                txtEnd[i].Text = ToShow(drv["timeSecEnd" + (i + 1)].ToString());
            }
        }

        private static string ToShow(string s)
        {
            s = s.Trim();
            // "0830" shows as "08:30"; any other length, including blank, is shown as stored.
            return s.Length == 4 ? s.Substring(0, 2) + ":" + s.Substring(2, 2) : s;
        }

        /// <summary>HHMM of a typed time, "" for blank, null when it is not a time of day.</summary>
        private static string ToStore(string s)
        {
            s = s.Trim().Replace(":", "");
            if (s == "") return "";
            int t;
            // "8:30" becomes "830" and fails the length test; "2400" fails the hour limit and
            // "1260" fails the minute limit.
            if (s.Length != 4 || !int.TryParse(s, out t) || t / 100 > 23 || t % 100 > 59) return null;
            return s;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string sSet = "";
            OleDbParameter[] ps = new OleDbParameter[18];
            for (int i = 0; i < 8; i++)
            {
                string s1 = ToStore(txtStart[i].Text), s2 = ToStore(txtEnd[i].Text);
                // A slot passes when both ends are valid, both are blank or both are set, and the
                // start is not after the end. Ordinal comparison orders the times correctly
                // because both are four zero-padded digits; equal start and end is allowed.
                if (s1 == null || s2 == null || (s1 == "") != (s2 == "") || string.CompareOrdinal(s1, s2) > 0)
                {
                    MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_001"));
                    (s1 == null || s1 == "" ? txtStart[i] : txtEnd[i]).Focus();
                    return;
                }
                sSet += (i == 0 ? "" : ",") + "TimeSecStart" + (i + 1) + "=?,timeSecEnd" + (i + 1) + "=?";
                // OleDb binds ? markers by position, so the parameters must keep slot order,
                // followed by the section ID and then the module type.
                ps[i * 2] = Operation.NewParameter("@s" + i, s1);
                ps[i * 2 + 1] = Operation.NewParameter("@e" + i, s2);
            }
            ps[16] = Operation.NewParameter("@TimeSec_Id", sTimeSecId);
            ps[17] = Operation.NewParameter("@ModuleType", sModuleType);
            // When no row matches, the dialog stays open and shows an error.
            if (new Operation().ExecuteNoQuery("update TimeSec set " + sSet + " where TimeSec_Id=? and ModuleType=?", ps) > 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                MessageBox.Show(CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_006"));
        }

        private void InitializeComponent()
        {
            this.lblTimeSec = new Label();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblTimeSec.Name = "lblTimeSec";
            this.lblTimeSec.SetBounds(12, 9, 200, 20);
            this.Controls.Add(this.lblTimeSec);
            for (int i = 0; i < 8; i++)
            {
                Label lbl = new Label();
                lbl.Text = (i + 1).ToString();
                lbl.SetBounds(12, 38 + i * 28, 24, 20);
                txtStart[i] = new TextBox();
                txtStart[i].Name = "txtStart" + (i + 1);
                txtStart[i].SetBounds(40, 35 + i * 28, 70, 21);
                txtEnd[i] = new TextBox();
                txtEnd[i].Name = "txtEnd" + (i + 1);
                txtEnd[i].SetBounds(120, 35 + i * 28, 70, 21);
                this.Controls.AddRange(new Control[] { lbl, txtStart[i], txtEnd[i] });
            }
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "OK";
            this.btnSave.SetBounds(40, 265, 70, 25);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.SetBounds(120, 265, 70, 25);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(210, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmTimeGroupAdv24";
            this.Text = "frmTimeGroupAdv24";
            this.ResumeLayout(false);
        }
    }
}
