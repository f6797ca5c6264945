using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommLibrary;
using MultiLanguage;

namespace ZenviRex
{
    /// <summary>
    /// 報表中心: shows the grid it is given under the report title and prints it. The report
    /// definition (rdlc) names the layout of the report viewer, which is not here; the grid's own
    /// columns are shown and printed instead.
    /// </summary>
    public partial class frmReportCenter : HDLanguageForm
    {
        private string sTitle;

        public frmReportCenter(string title, string rdlc, DataGridView dgvSource)
        {
            InitializeComponent();
            sTitle = title;
            this.Text = title;
            tsbPrint.Text = CommMsg.GetTextSTRINGS("STR_ucAttendRptInOut_001");//列印

            dgvReport.AutoGenerateColumns = false;
            List<DataGridViewColumn> cols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in dgvSource.Columns)
                if (c.Visible)
                    cols.Add(c);
            cols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            foreach (DataGridViewColumn c in cols)
                dgvReport.Columns.Add(new DataGridViewTextBoxColumn { Name = c.Name, HeaderText = c.HeaderText, DataPropertyName = c.DataPropertyName, Width = c.Width });
            dgvReport.DataMember = dgvSource.DataMember;
            dgvReport.DataSource = dgvSource.DataSource;
        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            if (dgvReport.DataSource == null)
                return;
            DGVPrinter printer = new DGVPrinter();
            printer.Title = sTitle;
            printer.PrintPreviewDataGridView(dgvReport);
        }
    }
}
