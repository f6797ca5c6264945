/*
 * Creates a DataGridView text box column with its name, header text, bound property name,
 * read-only flag, visibility and display order set in one call.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace CommLibrary
{
    public static class clDatagridviewColumn
    {
        /// <summary>
        /// A width of 0 or less keeps the default width, and an empty dcTag leaves Tag unset. The
        /// column comes back unattached, for the caller to add to a grid.
        /// </summary>
        public static DataGridViewTextBoxColumn doCreate(String dcName, 
                                                        String dcHeadText,
                                                        String dcDataPropertyName,
                                                        String dcTag,                                                         
                                                        bool dcReadOnly,
                                                        bool dcVisiable,
                                                        int dcDisplayIndex,
                                                        int dcWidth)             
        {
            DataGridViewTextBoxColumn dgvColumn = new DataGridViewTextBoxColumn();
            dgvColumn.Name = dcName; 
            dgvColumn.HeaderText = dcHeadText;
            dgvColumn.DataPropertyName = dcDataPropertyName;          

            dgvColumn.ReadOnly = dcReadOnly;
            dgvColumn.DisplayIndex = dcDisplayIndex;
            dgvColumn.Visible = dcVisiable;

            if (dcWidth > 0)
            {
                dgvColumn.Width = dcWidth;
            }

            if (dcTag.Length > 0)
            {
                dgvColumn.Tag= dcTag;
            }

            return dgvColumn;
        }

        public static void doSortColumn(ref DataGridView dgvSource, ArrayList alSort)
        {            
            
        }
    }
}
