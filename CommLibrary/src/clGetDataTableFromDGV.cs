/*
 * Copies the visible contents of a DataGridView into a new DataTable. Columns are created first in
 * display order, each tagged with its grid column index, and then every row except the new-row
 * placeholder is copied cell by cell into the table column carrying that index. Combo-box cells
 * contribute their displayed text rather than their stored value.
 */
using System;
using System.Data;
using System.Windows.Forms;



namespace CommLibrary
{
    public static class clGetDataTableFromDGV
    {
        /// <summary>
        /// 將DataGridView 轉為 DataTable
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public static DataTable doGet(DataGridView dgv)
        {
            DataTable dgvDataTable = new DataTable();
            //指定要保存的字段
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                // Scanning i and picking the visible column whose DisplayIndex is i adds columns
                // left to right as shown, skipping hidden ones. HeaderText becomes the column
                // name, so two visible columns with the same header make Add throw
                // DuplicateNameException.
                foreach (DataGridViewColumn item in dgv.Columns)
                {
                    if (item.DisplayIndex == i & item.Visible)
                    {
                        {
                            dgvDataTable.Columns.Add(item.HeaderText).ExtendedProperties["GridColumnIndex"] = item.Index;
                        }
                    }
                }
            }
            //將CellValues到傳到dgvDataTable           

            object[] values = new object[dgvDataTable.Columns.Count];
            // One values array serves every row; Rows.Add copies its contents into the new row,
            // and each visible cell overwrites its slot before the next Add.
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow) continue;
                int j = 0;
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    if (dgv.Columns[i].Visible)
                    {
                        
                        // Each cell goes to the table column built from its grid column, so
                        // grid index order and display order can differ safely.
                        for (j = 0; j < dgvDataTable.Columns.Count; j++)
                        {
                            if (Equals(dgvDataTable.Columns[j].ExtendedProperties["GridColumnIndex"], i))
                            {
                                break;
                            }
                        }

                        // Combo-box cells store FormattedValue, the text the user sees, instead of
                        // the underlying Value.
                        if (row.Cells[i] is DataGridViewComboBoxCell)
                        {
                            string sResult = Convert.ToString((row.Cells[i] as DataGridViewComboBoxCell).FormattedValue.ToString());
                            values[j] = sResult;
                        }
                        else
                        {
                            values[j] = row.Cells[i].Value;
                        }
                        j++;
                    }
                }
                dgvDataTable.Rows.Add(values);
            }
            return dgvDataTable;
        }

    }
}
