/*
 * Lets the user pick card holders for one fingerprint reader, named by SAuthKey, and writes
 * reader, card and employee links to Card_FPReader. On load the department tree is filled. Each
 * click on the tree rebuilds strSQLDepList from the ticked nodes, and doLoadDatabyTree then
 * refills the grid with cards whose Card_emp and Emp rows have IsDelete '1', that sit in those
 * departments and that have no link to this reader yet. Rows are ticked by flipping the bound
 * empcheck text between "0" and "1", either by cell clicks or by the select and unselect toolbar
 * buttons. On confirm, button1_Click filters the DataView down to ticked rows and inserts each
 * missing link, one command at a time or as one batch. SAuthKey must be set before the grid is
 * first loaded, because every grid query and every write embeds it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

using CommLibrary;
using MultiLanguage;


namespace SyviDex
{
    /// <summary>
    /// Lists card holders whose cards are not yet linked to one fingerprint reader and lets the
    /// user tick them. On confirm it writes the links to Card_FPReader. DialogResult tells the
    /// caller whether the user confirmed.
    /// </summary>
    public class frmFPReaderUsers : MultiLanguage.HDLanguageForm
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView dgvEmpCheck;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TreeView TreeViewDept;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSel;
        private System.Windows.Forms.ToolStripButton tsbunSel;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbOK;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// The tick column is bound to the query's empcheck text column, so its values are the
        /// strings "0" and "1", not booleans.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn empcheck;
        /// <summary>
        /// Hidden column bound to x.emp_id, the link side of the LEFT JOIN, which the queries keep
        /// null for listed rows.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn xemp_id;
        /// <summary>
        /// Has no DataPropertyName, so it is never filled from the data; it is also hidden.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dept;
        private System.Windows.Forms.DataGridViewTextBoxColumn ck_emp_cname;
        private System.Windows.Forms.DataGridViewTextBoxColumn Card_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ck_emp_no;
        /// <summary>
        /// Hidden column bound to emp_id; button1_Click reads it by name as the Emp_Id for each
        /// link.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ck_emp_id;

        /// <summary>
        /// Key of the reader being edited. Every query, insert and delete uses it as FPReader_Pkey,
        /// so set it before the user ticks departments.
        /// </summary>
        public string SAuthKey
        {
            get
            {
                return this._sAuthKey;
            }
            set
            {
                this._sAuthKey = value;
            }
        }

        #region 宣告變數
        /// <summary>
        /// Shared by button1_Click for the snapshot read and for every insert or delete, while the
        /// grid loads go through ConnectionData.AccessDB instead.
        /// </summary>
        BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();

        private string _sAuthKey;
        /// <summary>
        /// Only the snapshot SELECT in button1_Click uses this field; the INSERT and DELETE
        /// statements name Card_FPReader literally.
        /// </summary>
        public readonly string strTableName_User = "Card_FPReader";
        /// <summary>
        /// Compared with the filtered grid's row count in button1_Click to choose between batched
        /// and one-by-one commands.
        /// </summary>
        public readonly short intMinBatch = 100; //最低大量載入
        /// <summary>
        /// Comma-terminated list of quoted, escaped department codes, for example "'D01','D02',".
        /// TreeViewDept_Click and FindRecursive append to it, and doLoadDatabyTree cuts the last
        /// comma before using it.
        /// </summary>
        public string strSQLDepList = "";
        /// <summary>
        /// The department list used by the last successful tree load; doLoadDatabyTree compares
        /// against it to skip a repeat query.
        /// </summary>
        public string strOldSQLDepList = "";
        private string sKeepSelect = "";
        private System.ComponentModel.IContainer components = null;
        #endregion


        /// <summary>
        /// Only builds the controls. No data is read until the Load event fires.
        /// </summary>
        public frmFPReaderUsers()
        {
            InitializeComponent();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Any failure of NewGen10 falls back to "0000000001".
        /// </summary>
        private string GetTableMaxKeyValue(string sTable, string sKey, int iaddValue)
        { 
            string svalue = "";
            BusinessObjectAccess.Operation opt = new BusinessObjectAccess.Operation();

            try
            {
                // The key argument goes first and the table second. The returned text is passed
                // through unchanged.
                svalue = opt.NewGen10(sKey,sTable );
            }
            catch(Exception ex)
            {
                string sTmp = ex.Message;
                svalue = "0000000001";

            }

            return svalue;
        }

        /// <summary>
        /// Adds one to a numeric key and pads it to ten digits, e.g. "0000000041" becomes
        /// "0000000042". Text that is not a number, or lies outside Int32 range, returns
        /// "0000000000".
        /// </summary>
        private string IncKey(string sorgkey)
        {
            string svalue = "0000000000";

            try
            {
                // The custom format pads with leading zeros to ten digits, e.g. 41 + 1 gives
                // "0000000042"; it does not cut longer values.
                svalue = string.Format("{0:0000000000}", Convert.ToInt32(sorgkey) + 1);
            }
            catch { }

            return svalue;
        
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal, both in SQL and in a
        /// DataTable.Select filter. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string svalue)
        {
            return svalue == null ? "" : svalue.Replace("'", "''");
        }
              

        private void button2_Click(object sender, EventArgs e)
        {
            // Cancel is set before closing so that a caller using ShowDialog can tell the user
            // backed out.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void frmComboAuthUsers_Load(object sender, EventArgs e)
        {
            // With auto-generation off, only the seven designed columns appear. Extra query
            // columns, such as deptname from doLoadDataAll, get no column of their own.
            dgvEmpCheck.AutoGenerateColumns = false;

            // Both strips get the same text-display setting from the application config.
            clToolStripText.doChange(toolStrip1, clHamsConfig.ShowToopStripText);
            clToolStripText.doChange(toolStrip2, clHamsConfig.ShowToopStripText);

            //開始多語系
            this.Text = CommMsg.GetUniqueText("APP_WCLAccessAuthorityV4_Class_ucComboAuth_Text_Control_toolStripButton2");
            // Resource texts replace the Chinese captions set in InitializeComponent.
            tsbOK.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uctpSubmit_Btn");
            tsbExit.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_btnExit");
            tsbSel.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_schsetup709");
            tsbunSel.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_schsetup710");
            // Column indexes follow the AddRange order in InitializeComponent: 3 is ck_emp_cname,
            // 4 is Card_Id and 5 is ck_emp_no. Reordering the columns moves these headers onto
            // other columns.
            dgvEmpCheck.Columns[3].HeaderText = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucAttendRptInOut_004");
            dgvEmpCheck.Columns[4].HeaderText = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucAttendRptInOut_013");
            dgvEmpCheck.Columns[5].HeaderText = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucAttendRptInOut_006");

            groupBox2.Text = CommMsg.GetUniqueText("APP_WCLAccessAuthorityV4_Class_frmComboAuthUsers_Text_Control_groupBox2");
            groupBox3.Text = CommMsg.GetUniqueText("APP_WCLAccessAuthorityV4_Class_frmComboAuthUsers_Text_Control_groupBox3");

            // A failure while loading departments is swallowed, and the form stays open without a
            // complete tree.
            try
            {
                // The tree is built once per form load; no grid data is loaded until departments
                // are ticked.
                GetDeptTree();
                // Expanding all nodes makes every department's checkbox visible at once.
                TreeViewDept.ExpandAll();
            }
            catch { }

        }
        private void GetDeptTree()
        {
            // The tree is cleared first so a repeated call does not append a second copy of the
            // departments.
            TreeViewDept.Nodes.Clear();

            // strUser is placed straight after "where" as a complete condition, so it must be
            // valid SQL on its own.
            string sSQLTemp = "select *" +
                              " from dept " +
                              " where " + ConnectionData.AccessDB.strUser + 
                              "  and IsDelete ='1' order by parentCode,code";
            // Rows come ordered by parentCode and then code, and the whole table is handed to the
            // tree builder in that order.
            DataSet ds = ConnectionData.AccessDB.Query(sSQLTemp);
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    CommLibrary.clDeptTreeView deptTree = new CommLibrary.clDeptTreeView();

                    // The tree is passed by ref so that DoGetDeptTree can fill the form's own
                    // control.
                    deptTree.DoGetDeptTree(ds.Tables[0], ref TreeViewDept);
                }
                else
                {
                    TreeViewDept = null;

                }
            }
        }
        /// <summary>
        /// Searches depth first and matches on ToolTipText, not on Tag. Returns the first match, or
        /// null when there is none.
        /// </summary>
        private static System.Windows.Forms.TreeNode GetTreeNodeByCode(System.Windows.Forms.TreeNodeCollection nodes, string code)
        {

            foreach (System.Windows.Forms.TreeNode node in nodes)
            {
                if (node.ToolTipText == code)
                {
                    return node;
                }
                // Only nodes that have children are searched further, and the search stops at the
                // first hit in any branch.
                if (node.Nodes.Count > 0)
                {
                    System.Windows.Forms.TreeNode itn = GetTreeNodeByCode(node.Nodes, code);
                    if (itn != null)
                    {
                        return itn;
                    }
                }
            }
    
            return null;
        }
        private void TreeViewDept_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Both branches pass the node's new state down, so ticking or unticking a parent does
            // the same to every descendant.
            if (e.Node.Checked)
            {
                RecursiveCheck(e.Node, true);
            }
            else
            {
                RecursiveCheck(e.Node, false);

            }

        }
        /// <summary>
        /// Rebuilds the department list from scratch on every click, from every ticked node at any
        /// depth. Tag holds the department code and must not be null.
        /// </summary>
        private void TreeViewDept_Click(object sender, EventArgs e)
        {
            // Starts from an empty list, so the list always mirrors the ticks as they stand at the
            // time of this click.
            strSQLDepList = "";

            // Each root is added if ticked, and then FindRecursive appends its ticked descendants,
            // giving depth-first order with each parent before its children.
            for (int rowIndex = 0; rowIndex < TreeViewDept.Nodes.Count; rowIndex++)
            {


                if (TreeViewDept.Nodes[rowIndex].Checked)
                    strSQLDepList = strSQLDepList + "'" + SqlText(TreeViewDept.Nodes[rowIndex].Tag.ToString()) + "',";

                FindRecursive(TreeViewDept.Nodes[rowIndex]);

            }

            // A ticked first root is put in front a second time, e.g. root D00 and child D01 both
            // ticked give "'D00','D00','D01',"; a repeated code in the IN list matches the same
            // rows.
            if (TreeViewDept.Nodes[0].Checked)
            {
                strSQLDepList = "'" + SqlText(TreeViewDept.Nodes[0].Tag.ToString()) + "'," + strSQLDepList;
            }
            // The grid is reloaded only if the new list differs from the last loaded one; see
            // doLoadDatabyTree.
            doLoadDatabyTree();
        }

        private void doLoadDatabyTree()
        {
            // Reloads only when at least one department is ticked and the list differs from the
            // one last loaded. strOldSQLDepList holds that last list, so clear it to force a
            // reload.
            if (strSQLDepList.Length > 0 & strSQLDepList.CompareTo(strOldSQLDepList) != 0)
            {
                // The list is stored before the query runs, so clicks that leave the ticks
                // unchanged do not query again.
                strOldSQLDepList = strSQLDepList;

                // Rows whose card already has a link to this reader are left out (x.emp_id Is
                // Null). Every row starts with empcheck as the text '0', which matches the check
                // column's FalseValue "0" and TrueValue "1".
                string sSql = @"SELECT '0' AS empcheck, emp.emp_id AS emp_id, emp.emp_cname,  x.emp_id AS xemp_id, Card_Emp.Card_Id,emp.emp_no
            FROM (Card_emp LEFT JOIN (select emp_id,Card_Id from  Card_FPReader  where FPReader_Pkey='@DeviceID@' )  AS x ON Card_emp.Emp_Id = x.Emp_Id and Card_emp.Card_Id=x.Card_Id) INNER JOIN Emp ON emp.Emp_Id = Card_Emp.Emp_Id
            WHERE (((x.emp_id) Is Null) AND ((emp.[dep_ID]) In ('@Deptartments@')) AND ((emp.[IsDelete])='1') AND ((Card_Emp.IsDelete)='1')) ORDER BY emp.dep_id, emp.emp_no";

                // The placeholder is replaced together with its own quotes, because every entry in
                // strSQLDepList is already quoted and escaped. Only the trailing comma is cut,
                // e.g. "'D01','D02'," becomes "'D01','D02'".
                sSql = sSql.Replace("'@Deptartments@'", strSQLDepList.Substring(0, strSQLDepList.Length - 1));

                // The reader key is escaped here, while the department codes were escaped as they
                // were added to the list.
                sSql = sSql.Replace("@DeviceID@", SqlText(_sAuthKey));
                DataSet ds = ConnectionData.AccessDB.Query(sSql);
                // The grid is bound to the table's DefaultView, and button1_Click later reads that
                // same DataView back to filter it.
                this.dgvEmpCheck.DataSource = ds.Tables[0].DefaultView;


            }
            else
            {
                // With nothing ticked, the grid is refilled from a query that filters on IsDelete
                // = '9' instead of on departments. Any failure is swallowed and leaves the grid as
                // it was.
                if (strSQLDepList.Length == 0)
                {
                    try
                    {
                        // Clearing the stored list means the next click that ticks any department
                        // reloads the grid.
                        strOldSQLDepList = "";

                        string sSql = @"SELECT '0' AS empcheck, emp.emp_id AS emp_id, emp.emp_cname,  x.emp_id AS xemp_id, Card_Emp.Card_Id,emp.emp_no
            FROM (Card_emp LEFT JOIN (select emp_id,Card_Id from  Card_FPReader  where FPReader_Pkey='@DeviceID@' )  AS x ON Card_emp.Emp_Id = x.Emp_Id and Card_emp.Card_Id=x.Card_Id) INNER JOIN Emp ON emp.Emp_Id = Card_Emp.Emp_Id
            WHERE (    ((emp.[IsDelete])='9') AND ((Card_Emp.IsDelete)='1')) ORDER BY emp.dep_id, emp.emp_no";

                        sSql = sSql.Replace("@DeviceID@", SqlText(_sAuthKey));
                        DataSet ds = ConnectionData.AccessDB.Query(sSql);
                        this.dgvEmpCheck.DataSource = ds.Tables[0].DefaultView;
                    }
                    catch
                    {
                    }


                }
            }
        }

        /// <summary>
        /// Lists every unlinked card across all departments. The inner join to Dept keeps only
        /// employees whose Dep_Id matches a Dept.code. Unlike the tree load it has no try, so a
        /// failing query propagates to the caller.
        /// </summary>
        private void doLoadDataAll()
        {
            string sSql = @"SELECT '0' AS empcheck, Emp.emp_id AS emp_id, Emp.emp_cname, x.emp_id AS xemp_id, Card_emp.Card_Id, Emp.emp_no, Dept.name as deptname
FROM Dept INNER JOIN ((Card_emp LEFT JOIN (select emp_id,Card_Id from  Card_FPReader  where FPReader_Pkey='@DeviceID@' )  AS x ON (Card_emp.Card_Id = x.Card_Id) AND (Card_emp.Emp_Id = x.Emp_Id)) INNER JOIN Emp ON Card_emp.Emp_Id = Emp.Emp_Id) ON Dept.code = Emp.Dep_Id
WHERE (((x.emp_id) Is Null) AND ((Emp.IsDelete)='1') AND ((Card_emp.IsDelete)='1'))
ORDER BY Emp.dep_id, Emp.emp_no";
            sSql = sSql.Replace("@DeviceID@", SqlText(_sAuthKey));

            DataSet ds = ConnectionData.AccessDB.Query(sSql);
            this.dgvEmpCheck.DataSource = ds.Tables[0].DefaultView;
        }
        /// <summary>
        /// Appends every ticked node below treeNode, parent before children, but never tests
        /// treeNode itself; callers handle the roots.
        /// </summary>
        private void FindRecursive(TreeNode treeNode)
        {

            foreach (System.Windows.Forms.TreeNode tn in treeNode.Nodes)
            {
                if (tn.Checked)
                    strSQLDepList = strSQLDepList + "'" + SqlText(tn.Tag.ToString()) + "',";

                FindRecursive(tn);
            }

        }
        private void RecursiveCheck(TreeNode treeNode, bool blCheck)
        {
            foreach (System.Windows.Forms.TreeNode tn in treeNode.Nodes)
            {
                // Setting Checked raises AfterCheck for that child, which calls RecursiveCheck
                // again, so the new state runs down the whole subtree.
                tn.Checked = blCheck;

                // This also appends each ticked node below tn to strSQLDepList.
                FindRecursive(tn);
            }
        }
        /// <summary>
        /// Reads this reader's existing links once, then inserts a link for each ticked row that
        /// lacks one. Ends with DialogResult.OK.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Collects INSERT or DELETE commands when the row count is above intMinBatch, so they
            // can be sent in one call after the loop.
            ArrayList arr = new ArrayList();

            string ssql = " SELECT *  FROM    " + strTableName_User + " " +
                          " WHERE FPReader_Pkey='" + SqlText(SAuthKey) + "'";

            // A single read of every link this reader already has, used below to skip duplicates
            // without a query per row.
            DataSet dscardfpr_user = op.ExecuteQuery(ssql);
            arr.Clear();

            // Commits the pending edit and leaves the current row, so the ticks written by the
            // cell-click handler reach the DataView before the RowFilter below reads them.
            dgvEmpCheck.EndEdit();
            this.dgvEmpCheck.CurrentCell = null;

            DataView dv = this.dgvEmpCheck.DataSource as DataView;
            // Mono's grid leaves the current row's tick pending in its DataRowView after the lines
            // above; this commits it too.
            if (dv != null)
                this.BindingContext[dv].EndCurrentEdit();


            // From here the grid holds only ticked rows, so Rows.Count and the loop both work on
            // that filtered set.
            if (dv != null)
                dv.RowFilter = string.Format("empcheck = '{0}'", "1");
            // Rows.Count is read on each pass, but the filter is fixed at this point, so the count
            // stays the same through the loop.
            for (int selectrow = 0; selectrow < dgvEmpCheck.Rows.Count; selectrow++)
            {
                // Cells are looked up by column Name, and each column maps to a query field
                // through its DataPropertyName.
                string sEmpCheck = dgvEmpCheck.Rows[selectrow].Cells["empcheck"].Value.ToString();
                string sEmp_No = dgvEmpCheck.Rows[selectrow].Cells["ck_emp_no"].Value.ToString();
                string sEmp_CName = dgvEmpCheck.Rows[selectrow].Cells["ck_emp_cname"].Value.ToString();
                string sEmp_id = dgvEmpCheck.Rows[selectrow].Cells["ck_emp_id"].Value.ToString();

                string Card_Id = dgvEmpCheck.Rows[selectrow].Cells["Card_Id"].Value.ToString();

                //查資料庫是否存在該人員存在
                if (sEmpCheck == "1")
                {

                    // Checked against the snapshot read at the start of this method, so a card
                    // already linked to this reader is not inserted a second time.
                    DataRow[] dr_cardfpr_user = dscardfpr_user.Tables[0].Select("FPReader_Pkey='" + SqlText(SAuthKey) +"' AND Emp_Id='" + SqlText(sEmp_id) + "' AND Card_Id='" + SqlText(Card_Id) + "'");
                    // An empty match means the snapshot has no link for this reader, employee and
                    // card, so one is created.
                    if (dr_cardfpr_user.Length == 0)
                    {

                        // Every value is escaped, and the column order here is FPReader_Pkey,
                        // Card_Id, Emp_Id.
                        string scommand = @"INSERT INTO Card_FPReader (FPReader_Pkey, Card_Id, Emp_Id) VALUES( '" + SqlText(SAuthKey) + "','" + SqlText(Card_Id) + "','" + SqlText(sEmp_id) + "')";
                        // With more than intMinBatch rows (100), commands are gathered and sent in
                        // one call after the loop. For example, 150 ticked rows give one batched
                        // call and 40 give 40 separate calls. Rows.Count here is the filtered
                        // count.
                        if (dgvEmpCheck.Rows.Count > this.intMinBatch)
                        {
                            arr.Add(scommand);
                        }
                        else
                        {
                            op.ExecuteNoQuery(scommand);

                        }
                    
                    }

                }
                else
                {
                    // Removes the one link for this reader, employee and card, and goes through
                    // the same batch-or-single choice as the insert.
                    string scommand = " DELETE FROM Card_FPReader" +
                                     " WHERE FPReader_Pkey='" + SqlText(_sAuthKey) + "' and Emp_Id='" + SqlText(sEmp_id) + "' and Card_Id='" + SqlText(Card_Id) + "'";

                    if (dgvEmpCheck.Rows.Count > this.intMinBatch)
                    {
                        arr.Add(scommand);
                    }
                    else
                    {
                        op.ExecuteNoQuery(scommand);
                    }
                }

            }
            // The batch is sent only when at least one command was gathered.
            if (arr.Count > 0)
            {
                op.ExecuteNoQuery(arr,true);
            }

            // OK is returned even when no row was ticked and nothing was written.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Ticks every selected row. Because of FullRowSelect the selection is whole rows, and with
        /// nothing selected nothing changes.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Setting Value in code works even though the column is read-only, since ReadOnly only
            // blocks the user from editing.
            if (dgvEmpCheck.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvEmpCheck.SelectedRows)
                {
                    dr.Cells["empcheck"].Value = "1";
                }
            }
        }

        /// <summary>
        /// Unticks every selected row by writing "0", the column's FalseValue.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (dgvEmpCheck.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvEmpCheck.SelectedRows)
                {
                    dr.Cells["empcheck"].Value = "0";
                }
            }

        }

        /// <summary>
        /// The grid and the check column are read-only, so ticking is done here by flipping the
        /// bound value between "1" and "0". Header clicks give index -1. The exceptions this raises
        /// end in the outer catch, and nothing changes.
        /// </summary>
        private void dgvEmpCheck_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvEmpCheck.Columns[e.ColumnIndex].Name == "empcheck")
                {
                    try
                    {
                        // A "1" becomes "0", and any other text, including "0", becomes "1". A
                        // DBNull value gives "" through ToString and so becomes "1".
                        if (dgvEmpCheck.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "1")
                        {
                            dgvEmpCheck.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0";
                        }
                        else
                        {
                            dgvEmpCheck.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "1";

                        }
                    }
                    catch
                    {
                        // A value that cannot be read counts as unticked and becomes "1".
                        dgvEmpCheck.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "1";
                    }

                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Runs once for each row as it is painted, after the grid has drawn that row.
        /// </summary>
        private void dgvEmpCheck_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            SetDataGridViewRowXh(e, dgvEmpCheck);
        }
        /// <summary>
        /// Draws the 1-based display position in the row header, 10 px right of and 4 px below the
        /// row's corner. The numbers follow the current sort and filter, not the data.
        /// Under Mono the inherited row style has no font; the grid's font is used then.
        /// </summary>
        private void SetDataGridViewRowXh(DataGridViewRowPostPaintEventArgs e, DataGridView dataGridView)
        {

            var brush = new SolidBrush(dataGridView.RowHeadersDefaultCellStyle.ForeColor);
            e.Graphics.DrawString((e.RowIndex + 1).ToString(CultureInfo.CurrentUICulture), e.InheritedRowStyle.Font ?? dataGridView.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);

        }
        /// <summary>
        /// SelectedNode must be set. Every node's colours are reset before the selected node is
        /// highlighted.
        /// </summary>
        private void TreeSelectStatus(TreeView tree)
        {
            // Each node's colours are reset, and then the TreeNode overload resets each node's
            // descendants.
            foreach (TreeNode tn in tree.Nodes)
            {
                tn.BackColor = SystemColors.Window;
                tn.ForeColor = SystemColors.WindowText;
                if (tn.Nodes.Count > 0)
                    TreeSelectStatus(tn);
            }
            tree.SelectedNode.BackColor = SystemColors.ActiveCaption;
            tree.SelectedNode.ForeColor = SystemColors.ActiveCaptionText;
        }
        /// <summary>
        /// Resets the colours of the descendants only; treeNode itself is reset by its caller.
        /// </summary>
        private void TreeSelectStatus(TreeNode treeNode)
        {
            foreach (TreeNode tn in treeNode.Nodes)
            {
                tn.BackColor = SystemColors.Window;
                tn.ForeColor = SystemColors.WindowText;
                if (tn.Nodes.Count > 0)
                    TreeSelectStatus(tn);
            }

        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            // Column 0 is the tick column, hidden while every department is shown, because no
            // confirm is offered in that view.
            dgvEmpCheck.Columns[0].Visible = false;
            groupBox2.Visible = false;
            toolStrip1.Visible = false;

            // The grid's group box is hidden during the load and shown again once the data is
            // bound.
            groupBox3.Visible = false;
            tsbExit.Visible = false;
            tsbOK.Visible = false;

            // Lists every active card holder without a link to this reader, across all
            // departments, with the tick column, the tree and the confirm buttons hidden.
            doLoadDataAll();

            groupBox3.Visible = true;
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // Brings back the tick column, the toolbars and the tree that toolStripButton6_Click
            // hid.
            dgvEmpCheck.Columns[0].Visible = true;
            toolStrip1.Visible = true;


            tsbExit.Visible = true;
            tsbOK.Visible = true;
            groupBox2.Visible = true;
            // Cleared so that doLoadDatabyTree reloads even when the ticked departments have not
            // changed since the last load.
            strOldSQLDepList = "";
            doLoadDatabyTree();
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton9_Click(object sender, EventArgs e)
        {

        }

        private void tsbExit_Click(object sender, EventArgs e)
        {
            // DialogResult is not set here; for a form shown with ShowDialog, closing it gives the
            // caller Cancel.
            this.Close();
        }


        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        
        }

        /// <summary>
        /// Both tsbOK and the hidden button1 call button1_Click. The grid is read-only, so all
        /// ticking goes through the CellClick handler and the select buttons, and the tree's
        /// AfterCheck and Click events drive the department list.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOK = new System.Windows.Forms.ToolStripButton();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgvEmpCheck = new System.Windows.Forms.DataGridView();
            this.empcheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.xemp_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dept = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ck_emp_cname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Card_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ck_emp_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ck_emp_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSel = new System.Windows.Forms.ToolStripButton();
            this.tsbunSel = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.TreeViewDept = new System.Windows.Forms.TreeView();
            this.panel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmpCheck)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(651, 30);
            this.panel1.TabIndex = 10;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator3,
            this.tsbOK,
            this.tsbExit,
            this.toolStripSeparator2});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(651, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbOK
            // 
            this.tsbOK.Image = global::SyviDex.Properties.Resources._11;
            this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOK.Name = "tsbOK";
            this.tsbOK.Size = new System.Drawing.Size(53, 22);
            this.tsbOK.Text = "確定";
            this.tsbOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // tsbExit
            // 
            this.tsbExit.Image = global::SyviDex.Properties.Resources._87;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(53, 22);
            this.tsbExit.Text = "離開";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button2.Location = new System.Drawing.Point(456, 39);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 35);
            this.button2.TabIndex = 1;
            this.button2.Text = "取消離開";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button1.Location = new System.Drawing.Point(374, 37);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 35);
            this.button1.TabIndex = 0;
            this.button1.Text = "確定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(651, 592);
            this.panel2.TabIndex = 11;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgvEmpCheck);
            this.groupBox3.Controls.Add(this.toolStrip1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox3.Location = new System.Drawing.Point(235, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(416, 592);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            // 
            // dgvEmpCheck
            // 
            this.dgvEmpCheck.AllowUserToAddRows = false;
            this.dgvEmpCheck.AllowUserToDeleteRows = false;
            this.dgvEmpCheck.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEmpCheck.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.empcheck,
            this.xemp_id,
            this.dept,
            this.ck_emp_cname,
            this.Card_Id,
            this.ck_emp_no,
            this.ck_emp_id});
            this.dgvEmpCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEmpCheck.Location = new System.Drawing.Point(3, 44);
            this.dgvEmpCheck.Name = "dgvEmpCheck";
            this.dgvEmpCheck.ReadOnly = true;
            this.dgvEmpCheck.RowTemplate.Height = 24;
            this.dgvEmpCheck.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEmpCheck.Size = new System.Drawing.Size(410, 545);
            this.dgvEmpCheck.TabIndex = 6;
            this.dgvEmpCheck.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEmpCheck_CellClick);
            this.dgvEmpCheck.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvEmpCheck_RowPostPaint);
            // 
            // empcheck
            // 
            this.empcheck.DataPropertyName = "empcheck";
            this.empcheck.FalseValue = "0";
            this.empcheck.HeaderText = "";
            this.empcheck.Name = "empcheck";
            this.empcheck.ReadOnly = true;
            this.empcheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.empcheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.empcheck.TrueValue = "1";
            this.empcheck.Width = 40;
            // 
            // xemp_id
            // 
            this.xemp_id.DataPropertyName = "xemp_id";
            this.xemp_id.HeaderText = "xemp_id";
            this.xemp_id.Name = "xemp_id";
            this.xemp_id.ReadOnly = true;
            this.xemp_id.Visible = false;
            // 
            // dept
            // 
            this.dept.HeaderText = "部門";
            this.dept.Name = "dept";
            this.dept.ReadOnly = true;
            this.dept.Visible = false;
            // 
            // ck_emp_cname
            // 
            this.ck_emp_cname.DataPropertyName = "emp_cname";
            this.ck_emp_cname.HeaderText = "姓名";
            this.ck_emp_cname.Name = "ck_emp_cname";
            this.ck_emp_cname.ReadOnly = true;
            // 
            // Card_Id
            // 
            this.Card_Id.DataPropertyName = "Card_Id";
            this.Card_Id.HeaderText = "卡號";
            this.Card_Id.Name = "Card_Id";
            this.Card_Id.ReadOnly = true;
            // 
            // ck_emp_no
            // 
            this.ck_emp_no.DataPropertyName = "emp_no";
            this.ck_emp_no.HeaderText = "員工編號";
            this.ck_emp_no.Name = "ck_emp_no";
            this.ck_emp_no.ReadOnly = true;
            // 
            // ck_emp_id
            // 
            this.ck_emp_id.DataPropertyName = "emp_id";
            this.ck_emp_id.HeaderText = "emp_id";
            this.ck_emp_id.Name = "ck_emp_id";
            this.ck_emp_id.ReadOnly = true;
            this.ck_emp_id.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSel,
            this.tsbunSel});
            this.toolStrip1.Location = new System.Drawing.Point(3, 19);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(410, 25);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbSel
            // 
            this.tsbSel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbSel.Image = global::SyviDex.Properties.Resources._20;
            this.tsbSel.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbSel.Name = "tsbSel";
            this.tsbSel.Size = new System.Drawing.Size(53, 22);
            this.tsbSel.Text = "選取";
            this.tsbSel.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // tsbunSel
            // 
            this.tsbunSel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbunSel.Image = global::SyviDex.Properties.Resources._21;
            this.tsbunSel.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbunSel.Name = "tsbunSel";
            this.tsbunSel.Size = new System.Drawing.Size(53, 22);
            this.tsbunSel.Text = "反選";
            this.tsbunSel.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.TreeViewDept);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(235, 592);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            // 
            // TreeViewDept
            // 
            this.TreeViewDept.BackColor = System.Drawing.Color.White;
            this.TreeViewDept.CheckBoxes = true;
            this.TreeViewDept.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewDept.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.TreeViewDept.Location = new System.Drawing.Point(3, 19);
            this.TreeViewDept.Name = "TreeViewDept";
            this.TreeViewDept.Size = new System.Drawing.Size(229, 570);
            this.TreeViewDept.TabIndex = 1;
            this.TreeViewDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewDept_AfterCheck);
            this.TreeViewDept.Click += new System.EventHandler(this.TreeViewDept_Click);
            // 
            // frmFPReaderUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 622);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmFPReaderUsers";
            this.Text = "frmComboAuthUsers";
            this.Load += new System.EventHandler(this.frmComboAuthUsers_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmpCheck)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
