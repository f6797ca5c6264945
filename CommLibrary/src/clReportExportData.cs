using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CommLibrary
{
    /// <summary>
    /// 報表 DataGridView 轉為匯出用 DataTable
    /// </summary>
    public static class clReportExportData
    {
        /// <summary>
        /// Visible columns in display order, each named by the grid column's Name with its header
        /// text as Caption (the text export writes captions). Cells give their shown text. A grid
        /// with no data source gives null.
        /// </summary>
        public static DataTable doExhangeDGV(DataGridView dgv)
        {
            if (dgv == null || dgv.DataSource == null)
                return null;

            DataTable dt = new DataTable("Report");
            List<DataGridViewColumn> cols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn col in dgv.Columns)
                if (col.Visible)
                    cols.Add(col);
            cols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            foreach (DataGridViewColumn col in cols)
                dt.Columns.Add(col.Name, typeof(string)).Caption = col.HeaderText;

            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow)
                    continue;
                DataRow dr = dt.NewRow();
                foreach (DataColumn dc in dt.Columns)
                    dr[dc] = Convert.ToString(row.Cells[dc.ColumnName].FormattedValue);
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
