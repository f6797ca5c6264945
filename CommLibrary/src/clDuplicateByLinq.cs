/*
 * Finds repeated values with LINQ grouping, either in a list of strings or in one named column of
 * a DataGridView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using System.Windows.Forms;

namespace CommLibrary
{
    public class clDuplicateByLinq
    {
        public bool doCheckList(List<string> lstSource)
        {
            bool IsFind = false;

            // Groups equal strings and keeps only those seen more than once, with their counts;
            // e.g. {a, b, a} yields a single entry for a with count 2.
            List<ItemCount<string,int>> ss = lstSource.GroupBy(x => x).Where(g => g.Count()>1).Select(y => new ItemCount<string,int>(y.Key, y.Count()) ).ToList();
            return IsFind;
        }
        public bool doCheckDatagridViewCell(DataGridView dgvSource, string sColumnName)
        {
            bool IsFind = false;
            IEnumerable<ItemCount<object, int>> totalCountPerCategory;
            try
            {
                // Null cells are dropped and the rest grouped by value; the result is true only
                // when the group count equals Rows.Count, e.g. three rows holding A, B, A give two
                // groups, so false; any exception, such as from an unknown column name, leaves it
                // false.
                totalCountPerCategory = dgvSource.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[sColumnName].Value !=null).Select(r => r.Cells[sColumnName].Value).GroupBy(id => id).OrderByDescending(id => id.Count()).Select(g => new ItemCount<object, int> (g.Key, g.Count()));

                if (totalCountPerCategory.Count() == dgvSource.Rows.Count)
                    IsFind = true;
            }
            catch
            { }
           
            return IsFind;
           
           
        }
    }
}
