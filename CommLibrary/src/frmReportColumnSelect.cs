/*
 * Reads the column rows from the report's file on Load, sorts them by sortno into a copy, and adds
 * a bool show column for the check boxes. The up and down buttons swap the whole values of two
 * rows, so the grid's rows stay in place while their contents move. OK writes sort numbers and
 * itemcheck back and overwrites the file; Cancel, or Escape, closes without writing. sReportName
 * must be set before the form loads, because ColumnFile is built from it both on Load and on OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CommLibrary
{
    /// <summary>
    /// 報表欄位選擇: edits the RptCol_&lt;sReportName&gt;Columns.xml that the report wrote just
    /// before (clReportColSort rows): which columns show (itemcheck) and in what order (sortno).
    /// The report reads the file back after the dialog closes.
    /// </summary>
    public class frmReportColumnSelect : Form
    {
        public string sReportName = "";
        private DataTable dtColumns;
        private DataGridView dgvColumns;
        private Button btnUp;
        private Button btnDown;
        private Button btnOK;
        private Button btnCancel;

        public frmReportColumnSelect()
        {
            Text = CommMsg.GetTextFormsUI("schsetup712");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 380);
            MinimizeBox = false;
            ShowInTaskbar = false;

            // AutoGenerateColumns is off, so only show and itemname appear; the other fields stay
            // in the table and are saved unchanged. Without the new-row placeholder, grid rows
            // match dtColumns rows one to one, which doMove relies on.
            dgvColumns = new DataGridView { Left = 10, Top = 10, Width = 250, Height = 360, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            dgvColumns.Columns.Add(new DataGridViewCheckBoxColumn { Name = "show", DataPropertyName = "show", Width = 40, HeaderText = "" });
            dgvColumns.Columns.Add(new DataGridViewTextBoxColumn { Name = "itemname", DataPropertyName = "itemname", ReadOnly = true, Width = 200, HeaderText = "" });
            btnUp = new Button { Text = "▲", Left = 270, Top = 10, Width = 80 };
            btnDown = new Button { Text = "▼", Left = 270, Top = 45, Width = 80 };
            btnOK = new Button { Text = CommMsg.GetUniqueText("APP_HDLanguageSetV4_Class_OptionSet_Text_Control_btnOK"), Left = 270, Top = 310, Width = 80 };
            // DialogResult Cancel closes the dialog with nothing written.
            btnCancel = new Button { Text = CommMsg.GetUniqueText("APP_HDLanguageSetV4_Class_OptionSet_Text_Control_btnCancel"), DialogResult = DialogResult.Cancel, Left = 270, Top = 345, Width = 80 };
            btnUp.Click += (s, e) => doMove(-1);
            btnDown.Click += (s, e) => doMove(1);
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { dgvColumns, btnUp, btnDown, btnOK, btnCancel });
            CancelButton = btnCancel;
            Load += frmReportColumnSelect_Load;
        }

        private string ColumnFile
        {
            // The path is built on each use, so it follows sReportName as it is when Load and OK
            // run.
            get { return clHAMSConnection.HamsPath + "RptCol_" + sReportName + "Columns.xml"; }
        }

        private void frmReportColumnSelect_Load(object sender, EventArgs e)
        {
            dtColumns = cXmlDataTable.getAttSelectFieldData(ColumnFile, "");
            // Rows are listed in their saved order.
            DataTable dtSorted = dtColumns.Clone();
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow dr in dtColumns.Rows)
                rows.Add(dr);
            // A sortno that is not a number counts as 0 and goes first; List.Sort is not stable,
            // so rows with equal numbers may come in any order.
            rows.Sort((a, b) => SortNo(a).CompareTo(SortNo(b)));
            foreach (DataRow dr in rows)
                dtSorted.ImportRow(dr);
            dtColumns = dtSorted;
            // The check box edits a yes/no copy of itemcheck ("1"/"0").
            dtColumns.Columns.Add("show", typeof(bool));
            foreach (DataRow dr in dtColumns.Rows)
                dr["show"] = dr["itemcheck"].ToString() == "1";
            // Bound after show is filled in, so the check box column finds its property and its
            // values.
            dgvColumns.DataSource = dtColumns;
        }

        private static int SortNo(DataRow dr)
        {
            int i;
            // Empty or non-numeric text gives 0.
            return int.TryParse(dr["sortno"].ToString(), out i) ? i : 0;
        }

        private void doMove(int iStep)
        {
            if (dgvColumns.CurrentRow == null)
                return;
            int iFrom = dgvColumns.CurrentRow.Index;
            int iTo = iFrom + iStep;
            // At the top or bottom row the button does nothing.
            if (iTo < 0 || iTo >= dtColumns.Rows.Count)
                return;
            // Commits a check just toggled so that it moves with its row's values.
            dgvColumns.EndEdit();
            // Swapping ItemArray moves every column, including the hidden ones, show and the old
            // sortno; sortno is only reassigned on OK.
            object[] values = dtColumns.Rows[iFrom].ItemArray;
            dtColumns.Rows[iFrom].ItemArray = dtColumns.Rows[iTo].ItemArray;
            dtColumns.Rows[iTo].ItemArray = values;
            // The highlight follows the moved item, so repeated clicks keep moving the same
            // column.
            dgvColumns.CurrentCell = dgvColumns.Rows[iTo].Cells["itemname"];
        }

        /// <summary>
        /// The rows keep the set of sort numbers they came with, given out again in the order now
        /// shown, so columns outside the list keep their places.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvColumns.EndEdit();
            List<int> sortNos = new List<int>();
            foreach (DataRow dr in dtColumns.Rows)
                sortNos.Add(SortNo(dr));
            // E.g. rows shown as B(5), A(3), C(9): the sorted numbers 3, 5, 9 are handed out in
            // that order, so B gets 3, A 5 and C 9.
            sortNos.Sort();
            for (int i = 0; i < dtColumns.Rows.Count; i++)
            {
                dtColumns.Rows[i]["sortno"] = sortNos[i].ToString();
                // The cast holds because Load set show on every row.
                dtColumns.Rows[i]["itemcheck"] = (bool)dtColumns.Rows[i]["show"] ? "1" : "0";
            }
            // Works on a copy so the bound table keeps its show column while the file gets only
            // its own columns.
            DataTable dtSave = dtColumns.Copy();
            dtSave.Columns.Remove("show");
            dtSave.TableName = "XmlData";
            // WriteXml overwrites the file with the rows alone, with no schema.
            dtSave.WriteXml(ColumnFile);
            // Setting DialogResult closes the modal dialog with OK, which tells the report to read
            // the file back.
            DialogResult = DialogResult.OK;
        }
    }
}
