/*
 * Builds a department tree from flat rows that link each code to a parent code, in whatever order
 * the rows arrive. A row with no parent code becomes a top-level node. Any other row is hung under
 * its parent if that parent is already in the tree or inside a parked node. Otherwise it is parked
 * until its parent's row shows up and adopts it. Nodes still parked at the end join the top level,
 * and parents are found by the code held in each node's ToolTipText.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace CommLibrary
{
    /// <summary>
    /// Tree node carrying one department's fields; ParentCode, IN_ID and IN_Name are filled only
    /// for rows that have a parent code.
    /// </summary>
    class clDeptTN : TreeNode
    {
        private bool mIsRoot;

        public bool IsRoot
        {
            get { return mIsRoot; }
            set { mIsRoot = value; }
        }

        private string mCode;

        public string Code
        {
            get { return mCode; }
            set { mCode = value; }
        }

        private string mParentCode;

        public string ParentCode
        {
            get { return mParentCode; }
            set { mParentCode = value; }
        }

        private string mDeptID;

        public string DeptID
        {
            get { return mDeptID; }
            set { mDeptID = value; }
        }

        private string mDeptName;

        public string DeptName
        {
            get { return mDeptName; }
            set { mDeptName = value; }
        }

        private string mIN_ID;

       public string IN_ID
        {
            get { return mIN_ID; }
            set { mIN_ID = value; }
        }

        private string mIN_Name;

        public string IN_Name
        {
            get { return mIN_Name; }
            set { mIN_Name = value; }
        }

        private string mDirector;

        public string Director
        {
            get { return mDirector; }
            set { mDirector = value; }
        }

        private string mPhone;

        public string Phone
        {
            get { return mPhone; }
            set { mPhone = value; }
        }

        private string mFax; 

        public string Fax
        {
            get { return mFax; }
            set { mFax = value; }
        }

        private string mAddress;

        public string Address
        {
            get { return mAddress; }
            set { mAddress = value; }
        }

        private string mZIP;

        public string ZIP
        {
            get { return mZIP; }
            set { mZIP = value; }
        }

        /// <summary>
        /// Returns this node's code followed by its descendants' codes depth-first, parents before
        /// children, so a chain A &gt; B &gt; C gives A, B, C. Child nodes that are not clDeptTN
        /// are skipped along with their subtrees.
        /// </summary>
        public List<string> GetCodeList()
        {
            List<string> Result = new List<string>();
            Result.Add(mCode);

            foreach (TreeNode n in this.Nodes)
            {
                clDeptTN xtv = n as clDeptTN;

                if (xtv != null)
                    Result.AddRange(xtv.GetCodeList());
            }

            return Result;
        }
    }
    
    public class clDeptTreeView
    {
        /// <summary>
        /// Cleared and refilled on each DoGetDeptTree call, one entry per input row in row order.
        /// </summary>
        List<clDeptSelect> mDS_List = new List<clDeptSelect>(); 

        /// <summary>
        /// With rows in the order C (parent B), B (parent A), A (no parent): C finds no parent and
        /// is parked. B adopts C, finds no A and is parked. A, a root, adopts B and enters the
        /// tree, giving A &gt; B &gt; C. Columns name, deptID, code, director, phone, fax, address,
        /// zip, parentCode and inID are read for every row, and inName for rows with a parent.
        /// </summary>
        public void DoGetDeptTree(DataTable dtIn, ref TreeView tvDept)
        {
            tvDept.Nodes.Clear();
            mDS_List.Clear();

            List<clDeptTN> tnTemps = new List<clDeptTN>();

            foreach (DataRow row_dt in dtIn.Rows)
            {
                // 主節點 (最左起始)
                clDeptTN tnDept = new clDeptTN();
                tnDept.IsRoot = false;
                
                tnDept.Text = row_dt["name"].ToString();
                tnDept.DeptName = row_dt["name"].ToString();
                tnDept.DeptID = row_dt["deptID"].ToString();
                tnDept.ToolTipText = row_dt["code"].ToString();

                tnDept.Code = row_dt["code"].ToString();
                tnDept.Tag = row_dt["code"].ToString();
                tnDept.Director = row_dt["director"].ToString();
                tnDept.Phone = row_dt["phone"].ToString();
                tnDept.Fax = row_dt["fax"].ToString();
                tnDept.Address = row_dt["address"].ToString();
                tnDept.ZIP = row_dt["zip"].ToString();

                string pCode = row_dt["parentCode"].ToString();               

                // 如果是主節點就直接掛上起始端
                if (string.IsNullOrEmpty(pCode))
                {
                    // Scanning from the end lets RemoveAt drop matches without shifting entries
                    // that are still to be checked.
                    for (int i = tnTemps.Count - 1; i >= 0; i--)
                    {
                        if (tnDept.Code == tnTemps[i].ParentCode)
                        {
                            tnDept.Nodes.Add(tnTemps[i]);
                            tnTemps.RemoveAt(i);
                        }
                    }
                    tnDept.IsRoot = true;                    
                    tvDept.Nodes.Add(tnDept);
                }
                else
                {               
                    // 自己接下來的人有在暫存區者,直接放上小孩子
                    tnDept.ParentCode = row_dt["parentCode"].ToString();

                    tnDept.IN_ID = row_dt["inID"].ToString();
                    tnDept.IN_Name =row_dt["inName"].ToString();
                    
                    // 優先放小孩子
                    for (int i = tnTemps.Count - 1; i >= 0; i--)
                    { 
                        if ( tnDept.Code == tnTemps[i].ParentCode )
                        {
                            tnDept.Nodes.Add(tnTemps[i]);
                            tnTemps.RemoveAt(i);
                            tnTemps.TrimExcess();
                        }
                    }

                    // 掛在當下的樹上
                    TreeNode tnSearch = GetTreeNodeByCode(tvDept.Nodes, pCode);
                    // The live tree is searched before the parked nodes; when codes repeat, the
                    // first match in depth-first order wins.
                    if (tnSearch != null)
                    {
                        tnSearch.Nodes.Add(tnDept);
                    }
                    else
                    {
                        // 搜尋當下所有的尚未掛網者
                        bool wasFind = false;
                        // A parked node may be the parent itself or hold the parent below it;
                        // either way the new node joins that parked subtree and enters the tree
                        // with it.
                        for (int i = tnTemps.Count - 1; i >= 0; i--)
                        {
                            if (pCode == tnTemps[i].Code)
                            {
                                tnTemps[i].Nodes.Add(tnDept);
                                wasFind = true;
                                break;
                            }

                            TreeNode tnTemp = GetTreeNodeByCode(tnTemps[i].Nodes, pCode);
                            if (tnTemp != null)
                            {
                                tnTemp.Nodes.Add(tnDept);
                                wasFind = true;
                                break;
                            }
                        }

                        // 如果找不到有掛網,先放自己到暫存區
                        if (!wasFind)
                            tnTemps.Add(tnDept);
                    }                   
                } 

                // These column names differ in case from those above; DataTable lookups by name
                // ignore case when there is no exact match, so the same columns are read.
                mDS_List.Add(new clDeptSelect(tnDept.ToolTipText,      
                                               row_dt["deptId"].ToString(), 
                                               tnDept.Text,
                                               row_dt["parentcode"].ToString(), row_dt["inID"].ToString()));                                
            } // of foreach

            // 最後是否有尚未掛網的項目
            if (tnTemps.Count > 0)
            {
                // Nodes whose parent code never appeared become top-level nodes here, with IsRoot
                // still false.
                tvDept.Nodes.AddRange(tnTemps.ToArray());
            }            
        }

        /// <summary>
        /// Depth-first search of the collection and all descendants for the first node whose
        /// ToolTipText equals the code; returns null when none matches.
        /// </summary>
        static TreeNode GetTreeNodeByCode(TreeNodeCollection inTNs, string inPCode)
        {
            TreeNode result = null;
            foreach (TreeNode tn in inTNs)            
            {
                if (tn.ToolTipText == inPCode)
                {
                    result = tn;
                    break;
                }
                if (tn.Nodes.Count > 0)
                {
                    TreeNode temp = GetTreeNodeByCode(tn.Nodes, inPCode);
                    if (temp != null)
                    {
                        result = temp;
                        break;
                    }
                }
            }
            return result;
        }
    }
}
