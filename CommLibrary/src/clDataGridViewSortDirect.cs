/*
 * Moves the grid's current row one place up or down in an order kept in a sortno column. Each
 * method copies the bound data, sorted by sortno, into a new table and finds the current row there
 * by its itemno. It then swaps sortno with the neighbour, rebinds the grid to a freshly sorted
 * copy and selects the moved row's itemname cell. The source must be a DataTable or DataView with
 * itemno, sortno and itemname columns; other sources return silently. Every exception is
 * swallowed, so a missing current row or column changes nothing.
 */
using System;
using System.Windows.Forms;
using System.Data;


namespace CommLibrary
{
    public static class clDataGridViewSortDirect
    {
        /// <summary>
        /// With rows A, B and C at sortno 1, 2 and 3 and B current, B takes 1 and A takes 2, giving
        /// B, A, C. On the first row nothing is swapped, but the grid is still rebound.
        /// </summary>
        public static void doSortUp(DataGridView dgvSource)
        {
            try
            {
                string sortKey = "";
                int index = -1;
                DataView dvSource;

                if (dgvSource.DataSource.GetType().Name == "DataTable")
                {
                    
                    dvSource = new DataView((DataTable)dgvSource.DataSource);
                }
                else
                {
                    if (dgvSource.DataSource.GetType().Name == "DataView")
                    {
                        // A bound DataView is reused as is, so its Sort stays set to sortno ASC
                        // for the caller too.
                        dvSource = (DataView)dgvSource.DataSource;
                    }
                    else
                    {
                        return;
                    }
                }

                dvSource.Sort = "sortno ASC";
                DataTable dt = dvSource.ToTable();
 
                string itemno = dgvSource.CurrentRow.Cells["itemno"].Value.ToString();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["itemno"].ToString() == itemno)
                    {
                        index = i;
                        break;
                    }
                }
         
                string tmp = dt.Rows[index]["sortno"].ToString();

                if ((index - 1) >= 0)
                {                    
                    sortKey = dt.Rows[index - 1]["sortno"].ToString();

                    dt.Rows[index - 1]["sortno"] = tmp;
                    dt.Rows[index]["sortno"] = sortKey;
                }               

                DataView vdUS = new DataView(dt);
                vdUS.Sort = "sortno ASC";

                // The grid now holds a new table, so the previous DataTable or DataView keeps the
                // old sortno values and no longer feeds the grid.
                dgvSource.DataSource = vdUS.ToTable();

                foreach (DataGridViewRow dgvRow in dgvSource.Rows)
                {
                    if (dgvRow.Cells["itemno"].Value.ToString() == itemno)
                    {
                        dgvSource.CurrentCell = dgvSource.Rows[dgvRow.Index].Cells["itemname"];
                    }
                }                
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Mirror of doSortUp that swaps with the following row; on the last row nothing is
        /// swapped.
        /// </summary>
        public static void doSortDown(DataGridView dgvSource)
        {
            try
            {
                string sortKey = "";
                int index = -1;
                DataView dvSource;

                if (dgvSource.DataSource.GetType().Name == "DataTable")
                {

                    dvSource = new DataView((DataTable)dgvSource.DataSource);
                }
                else
                {
                    if (dgvSource.DataSource.GetType().Name == "DataView")
                    {
                        dvSource = (DataView)dgvSource.DataSource;
                    }
                    else
                    {
                        return;
                    }
                }

                dvSource.Sort = "sortno ASC";
                DataTable dt = dvSource.ToTable();

                string itemno = dgvSource.CurrentRow.Cells["itemno"].Value.ToString();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["itemno"].ToString() == itemno)
                    {
                        index = i;
                        break;
                    }
                }

                string tmp = dt.Rows[index]["sortno"].ToString();

                if ((index + 1) < dt.Rows.Count)
                {
                    sortKey = dt.Rows[index + 1]["sortno"].ToString();

                    dt.Rows[index + 1]["sortno"] = tmp;
                    dt.Rows[index]["sortno"] = sortKey;
                }

                DataView vdUS = new DataView(dt);
                vdUS.Sort = "sortno ASC";

                dgvSource.DataSource = vdUS.ToTable();

                foreach (DataGridViewRow dgvRow in dgvSource.Rows)
                {
                    if (dgvRow.Cells["itemno"].Value.ToString() == itemno)
                    {
                        dgvSource.CurrentCell = dgvSource.Rows[dgvRow.Index].Cells["itemname"];
                    }
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
