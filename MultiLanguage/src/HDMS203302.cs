/*
 * Edits one multi-language resource file in a grid. OpenResource loads the file into
 * _dstCurrentDataset and loads a reference-language file and a system-language file from the
 * program's Language folder. MerginDataSet then builds _dstNewDataset with three tables: Basic,
 * APP and a flat Resource table. bsRes binds that Resource table's DefaultView to the grid. The
 * tree, find/replace, paste, the translate flags and the Excel import change rows of this merged
 * table. SaveResource copies the rows back into _dstCurrentDataset and writes the file.
 * OpenResource must run before SelectNode, SaveResource or the Excel commands, because they all
 * read _dstNewDataset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.IO;

using System.Runtime.InteropServices;
using System.Data.OleDb;

using MultiLanguage.Properties;

namespace MultiLanguage
{
    public partial class HDMS203302 : HDLanguageForm
    {
        /// <summary>
        /// openFile is either a file path or the word ADVANCE in any letter case. Advance mode is
        /// also switched on when the machine name contains the given text. In that case
        /// _strcurrentFile is never assigned and stays null. Load then passes null to OpenResource,
        /// where File.Exists returns false and CloseResource leaves the form empty.
        /// </summary>
        public HDMS203302(string openFile)
        {
            InitializeComponent();
            this.RMMessageResource = MessageResource.ResourceManager;

            _dstCurrentDataset = null;
            if (openFile.ToUpper().Equals("ADVANCE") || Environment.MachineName.Contains("DEVHOST"))
            {
                _bAdvanceMode = true;
                tsmiTree.Visible = true;
            }
            else
            {
                _strcurrentFile = openFile;
            }
            // The setter only edits the root node's text. At this point the root is the designer's
            // sample node, which has no leading "*", so only _bChanged is set.
            this.Changed = false;

            // The settings value is cast to Font. Load applies it to the grid, and tsmiFont_Click
            // replaces it.
            _tmpFont = (Font)Settings.Default["ResourceFont"];
            if (_bAdvanceMode == true)
            {
                // tsmiTree_Click stores ShowTree as the string "1" or "0", so only "1" shows the
                // tree panel.
                tsmiTree.Checked = Settings.Default["ShowTree"].ToString().Equals("1");
                splitContainerMain.Panel1Collapsed = !tsmiTree.Checked;
                bindingNavigatorAddNewItem.Visible = true;
            }
            else
            {
                // Outside advance mode the tree panel stays collapsed, and the context items for
                // columns and translate flags are hidden. Only the change-reference item remains
                // visible.
                splitContainerMain.Panel1Collapsed = true;
                tsmiColumn.Visible = false;
                tsmiNoTranslate.Visible = false;
                tsmiShowNoTranslate.Visible = false;
                tsmiTranslate.Visible = false;
            }
        }

        /// <summary>
        /// Returns 0 when the user cancels and 1 otherwise. The prompt appears only if a file is
        /// open and Changed is set: Yes saves, No discards. Load has already set _strcurrentFile to
        /// a path or to empty, so the Equals call has a string to work on. Open, New, Close and
        /// FormClosing pass true to close the file afterwards. Changing the reference passes false,
        /// because it reopens the file itself.
        /// </summary>
        private int CheckSave(bool bWantClose)
        {
            if (_strcurrentFile.Equals(string.Empty) == false)
            {
                if (this.Changed == true)
                {
                    DialogResult rt = MessageBox.Show(GetString("STR_HDMS203302_001"),
                    GetString("STR_COMM_001"), MessageBoxButtons.YesNoCancel);
                    switch (rt)
                    {
                        case DialogResult.Cancel:
                            // Returning here skips CloseResource, so the file stays open and the
                            // calling command stops.
                            return 0;
                        case DialogResult.Yes:
                            // SaveResource clears Changed and shows its own message box. Both the
                            // No answer and a save fall through to the optional close.
                            SaveResource();
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
            }

            if (bWantClose)
                CloseResource();

            return 1;
        }

        /// <summary>
        /// Writes each merged row's CurrentResValue, CurrentResVersion and Translate into the
        /// file's own dataset. A row with an empty Class_Id is a string resource: it is matched by
        /// ID and app name in the String table. Any other row is a control resource: it is matched
        /// by ID, app name and class name in the Control table. All name comparisons use ToUpper,
        /// so letter case is ignored. Nothing happens when no file is open.
        /// </summary>
        private void SaveResource()
        {
            if (_strcurrentFile != string.Empty && _dstCurrentDataset != null)
            {
                // The loop walks the table's Rows, not the filtered view. Rows hidden by the tree
                // selection or by the Translate filter are written too.
                foreach (DataRow dr in _dstNewDataset.Tables["Resource"].Rows)
                {
                    if (dr["Class_Id"].ToString().Equals(string.Empty))
                    {
                        // The filter is set on the table's shared DefaultView: it lists rows with
                        // this ID under any app, so bFound records a match under this app.
                        bool bFound = false;
                        _dstCurrentDataset.Tables["String"].DefaultView.RowFilter = string.Format("ID='{0}'", dr["ctlID"]);
                        foreach (DataRowView drv in _dstCurrentDataset.Tables["String"].DefaultView)
                        {
                            // The app name comes from the parent chain String → StringResource →
                            // APP. This loop has no try, so a String row without those parents
                            // throws out of SaveResource before the file is written.
                            if (((drv.Row.GetParentRows("StringResource_String")[0]
                                .GetParentRows("APP_StringResource")[0])["Name"]).ToString().ToUpper().Equals(
                                        dr["AppName"].ToString().ToUpper()))
                            {
                                // Only value, version and translate flag are copied. The ID and
                                // the parent links of the file's row stay as they were.
                                drv.Row["Value"] = dr["CurrentResValue"];
                                drv.Row["Version"] = dr["CurrentResVersion"];
                                drv.Row["Translate"] = dr["Translate"];
                                bFound = true;
                                break;
                            }
                        }

                        // A new String row is written only when the file has the app; an app with
                        // no strings yet first gets a StringResource parent to attach it to.
                        if (!bFound)  //_strcurrentFile的檔案此程式無此資源
                        {
                            // The file's own APP table uses the columns Name and App_Id. The
                            // merged APP table calls them AppName and AppId.
                            _dstCurrentDataset.Tables["APP"].DefaultView.RowFilter = string.Format("Name='{0}'", dr["AppName"]);
                            if (_dstCurrentDataset.Tables["APP"].DefaultView.Count > 0)  //_strcurrentFile的檔案有此程式
                            {
                                _dstCurrentDataset.Tables["StringResource"].DefaultView.RowFilter =
                                    string.Format("App_ID='{0}'", _dstCurrentDataset.Tables["APP"].DefaultView[0].Row["App_Id"]);
                                // The new StringResource row carries the app's ID, so it matches
                                // the view filter set just above. The check that follows then
                                // finds it.
                                if (_dstCurrentDataset.Tables["StringResource"].DefaultView.Count == 0) //此程式尚無資源檔
                                {
                                    DataRow newres = _dstCurrentDataset.Tables["StringResource"].NewRow();
                                    newres["APP_Id"] = _dstCurrentDataset.Tables["APP"].DefaultView[0].Row["App_Id"];
                                    _dstCurrentDataset.Tables["StringResource"].Rows.Add(newres);
                                }
                                if (_dstCurrentDataset.Tables["StringResource"].DefaultView.Count > 0) //_strcurrentFile的檔案有此資源檔
                                {
                                    DataRow newrow = _dstCurrentDataset.Tables["String"].NewRow();
                                    newrow["ID"] = dr["ctlID"];
                                    newrow["Value"] = dr["CurrentResValue"];
                                    newrow["Version"] = dr["CurrentResVersion"];
                                    newrow["Translate"] = dr["Translate"];
                                    // Links the new String row to the first StringResource row of
                                    // the app. StringResource_String reads that link when the
                                    // row's app is looked up later.
                                    newrow["StringResource_Id"] = _dstCurrentDataset.Tables["StringResource"].DefaultView[0].Row["StringResource_Id"];
                                    _dstCurrentDataset.Tables["String"].Rows.Add(newrow);
                                }
                            }
                            else
                            {
                                // An app missing from the file's APP table gets nothing written.
                                // The row is skipped without a message.
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // Control resources are only updated, never inserted. A control row with
                        // no match in the file is not written.
                        _dstCurrentDataset.Tables["Control"].DefaultView.RowFilter = string.Format("ID='{0}'", dr["ctlID"]);
                        foreach (DataRowView drv in _dstCurrentDataset.Tables["Control"].DefaultView)
                        {
                            // A Control row with an incomplete parent chain throws on an index [0]
                            // here. The catch skips just that candidate, and the search goes on.
                            try
                            {
                                if (((drv.Row.GetParentRows("Text_Control")[0]
                                    .GetParentRows("Class_Text")[0]
                                    .GetParentRows("APP_Class")[0])["Name"]).ToString().ToUpper().Equals(
                                        dr["AppName"].ToString().ToUpper())
                                        &&
                                        ((drv.Row.GetParentRows("Text_Control")[0]
                                    .GetParentRows("Class_Text")[0])["Name"]).ToString().ToUpper().Equals(
                                        dr["ClassName"].ToString().ToUpper()))
                                {
                                    drv.Row["Value"] = dr["CurrentResValue"];
                                    drv.Row["Version"] = dr["CurrentResVersion"];
                                    drv.Row["Translate"] = dr["Translate"];
                                    break;
                                }
                            }
                            catch { }
                        }
                    }
                }

                // The whole dataset is written to _strcurrentFile; tsmiSaveAs_Click changes that
                // path first. Clearing Changed then removes the "*" from the root node.
                HDLanguageResource.SaveDataSetToRes(_strcurrentFile, _dstCurrentDataset);
                Changed = false;
                MessageBox.Show("OK");
            }
        }

        /// <summary>
        /// Changed is cleared while the tree still has its root, so the "*" comes off before the
        /// tree is emptied. The disposed dataset reference is kept, so SaveResource's guard depends
        /// on _strcurrentFile being empty.
        /// </summary>
        private void CloseResource()
        {
            Changed = false;
            bsRes.DataSource = null;
            if (_dstCurrentDataset != null)
                _dstCurrentDataset.Dispose();
            _strcurrentFile = string.Empty;
            tvNode.Nodes.Clear();
            tssVersion.Text = string.Empty;
            tsslAppName.Text = string.Empty;
            tsslFilePath.Text = string.Empty;
            tsslLanguage.Text = string.Empty;
            // Both combo boxes get their items in the designer, so index 0 is always valid.
            cbResType.SelectedIndex = 0;
            cbShowFilter.SelectedIndex = 0;
            SetEditStatus(false);
        }

        /// <summary>
        /// Builds each language path as BaseDirectory\Language\&lt;language&gt;\HDLanguage.hdres,
        /// for example Language\en\HDLanguage.hdres. If the reference file or the system-language
        /// file is missing, the file's own dataset takes its place. A path that does not exist
        /// closes the current resource instead.
        /// </summary>
        private void OpenResource(string resourceFile)
        {
            if (File.Exists(resourceFile))
            {
                Changed = false;
                _strcurrentFile = resourceFile;
                _dstCurrentDataset = HDLanguageResource.GetDataSetFromRes(_strcurrentFile);
                string language, reference, description;
                // The value returned in the language argument names the folder of the reference
                // file. The variable is then reused for the system language.
                HDLanguageResource.GetLanguageInfo(_strcurrentFile, out description, out reference, out language);
                string refernceresfile = string.Format(@"{0}\Language\{1}\{2}",
                                                AppDomain.CurrentDomain.BaseDirectory.ToString(), 
                                                    language, "HDLanguage.hdres");
                DataSet dsRefrence = new DataSet();
                if (File.Exists(refernceresfile))
                    dsRefrence = HDLanguageResource.GetDataSetFromRes(refernceresfile);
                else
                    dsRefrence = _dstCurrentDataset;

                DataSet dsSysLanguage = new DataSet();

                // The system-language dataset decides which rows the merged table has.
                // MerginDataSet iterates only its Control and String rows.
                language = HDLanguageResource.GetSysLanguage();
                refernceresfile = string.Format(@"{0}\Language\{1}\{2}",
                                                AppDomain.CurrentDomain.BaseDirectory.ToString(),
                                                    language, "HDLanguage.hdres");


                if (File.Exists(refernceresfile))
                    dsSysLanguage = HDLanguageResource.GetDataSetFromRes(refernceresfile);
                else
                    dsSysLanguage = _dstCurrentDataset;

                // The merged dataset holds Basic, APP and Resource at table indexes 0, 1 and 2.
                // The Excel commands address Resource as Tables[2].
                _dstNewDataset = MerginDataSet(_dstCurrentDataset, dsRefrence, dsSysLanguage);

                tssVersion.Text = _dstCurrentDataset.Tables["VersionInfo"].Rows[0]["Version"].ToString();
                tsslAppName.Text = _dstCurrentDataset.Tables["App"].Rows[0]["Name"].ToString();
                tsslFilePath.Text = resourceFile;
                try
                {
                    // Only the language description is guarded. If the file has no LanguageInfo
                    // row, the label stays empty as Load or CloseResource left it.
                    tsslLanguage.Text = _dstCurrentDataset.Tables["LanguageInfo"].Rows[0]["Description"].ToString();
                }
                catch
                {
                }
                BuildTree(_dstNewDataset);
                // The sort order AppID, Class_Id, ctlID sets the row order behind bsRes positions.
                // DoFindReplace and the translate commands move through rows in this order.
                _dstNewDataset.Tables["Resource"].DefaultView.Sort = "AppID,Class_Id,ctlID";
                bsRes.DataSource =_dstNewDataset.Tables["Resource"].DefaultView;
                // Mono's grid binds its columns only when its own DataSource is set: bind again.
                dgvResource.DataSource = null;
                dgvResource.DataSource = bsRes;
                this.SetEditStatus(true);

                // Setting SelectedNode raises AfterSelect only when the selection changes. The
                // explicit SelectNode call makes sure the root filter is applied after every open.
                tvNode.SelectedNode = tvNode.Nodes[0];
                SelectNode(tvNode.Nodes[0]);
            }
            else
                this.CloseResource();
        }

        /// <summary>
        /// Returns a new dataset whose rows come from SysLanguage only. Basic gets one row with
        /// version, language and description from the file, the reference and the system set. APP
        /// gets one row per app and class pair. Resource gets one row per Control or String row.
        /// For each resource, the reference and current values are looked up by ID and names. When
        /// a lookup finds nothing, the earlier value carries over.
        /// </summary>
        private DataSet MerginDataSet(DataSet Source, DataSet Refrence, DataSet SysLanguage)
        {
            DataSet rt = new DataSet();
            DataTable dt = new DataTable("Basic");
            dt.Columns.Add("Version", typeof(string));
            dt.Columns.Add("Language", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("Reference", typeof(string));
            dt.Columns.Add("RefVersion", typeof(string));
            dt.Columns.Add("RefLanguage", typeof(string));
            dt.Columns.Add("RefDescription", typeof(string));
            dt.Columns.Add("SysVersion", typeof(string));
            dt.Columns.Add("SysLanguage", typeof(string));
            dt.Columns.Add("SysDescription", typeof(string));

            rt.Tables.Add(dt);
            DataRow dr = dt.NewRow();
            dr["Version"] = Source.Tables["VersionInfo"].Rows[0]["Version"];
            dr["Language"] = Source.Tables["LanguageInfo"].Rows[0]["Language"];
            dr["Description"] = Source.Tables["LanguageInfo"].Rows[0]["Description"];
            dr["Reference"] = Source.Tables["LanguageInfo"].Rows[0]["Reference"];

            dr["RefVersion"] = Refrence.Tables["VersionInfo"].Rows[0]["Version"];
            dr["RefLanguage"] = Refrence.Tables["LanguageInfo"].Rows[0]["Language"];
            dr["RefDescription"] = Refrence.Tables["LanguageInfo"].Rows[0]["Description"];

            dr["SysVersion"] = SysLanguage.Tables["VersionInfo"].Rows[0]["Version"];
            dr["SysLanguage"] = SysLanguage.Tables["LanguageInfo"].Rows[0]["Language"];
            dr["SysDescription"] = SysLanguage.Tables["LanguageInfo"].Rows[0]["Description"];

            dt.Rows.Add(dr);


            DataTable dtAPP = new DataTable("APP");
            dtAPP.Columns.Add("AppId", typeof(string));
            dtAPP.Columns.Add("AppName", typeof(string));
            dtAPP.Columns.Add("StringCount", typeof(int));
            dtAPP.Columns.Add("Class_Id", typeof(string));
            dtAPP.Columns.Add("ClassName", typeof(string));
            dtAPP.Columns.Add("TextCount", typeof(int));
            rt.Tables.Add(dtAPP);

            // drApp[0] and drApp[1] are read by position, as the app's ID and name. An app without
            // child classes adds no APP row, so BuildTree shows no node for it.
            foreach (DataRow drApp in SysLanguage.Tables["App"].Rows)
            {
                foreach (DataRow drClass in drApp.GetChildRows("APP_Class"))
                {
                    DataRow newrow = dtAPP.NewRow();
                    newrow["AppId"] = drApp[0];
                    newrow["AppName"] = drApp[1];
                    try
                    {
                        // Counts the strings under the app's first StringResource. If the app has
                        // none, the index throws and the count becomes 0; TextCount below works
                        // the same way.
                        newrow["StringCount"] = drApp.GetChildRows("APP_StringResource")[0].
                                        GetChildRows("StringResource_String").Length;
                    }
                    catch { newrow["StringCount"] = 0; }
                    newrow["Class_Id"] = drClass[0];
                    newrow["ClassName"] = drClass[1];
                    try
                    {
                        newrow["TextCount"] = drClass.GetChildRows("Class_Text")[0].
                                        GetChildRows("Text_Control").Length;
                    }
                    catch { newrow["TextCount"] = 0; }

                    dtAPP.Rows.Add(newrow);
                }
            }


            DataTable dtResource = new DataTable("Resource");

            dtResource.Columns.Add("AppID", typeof(string));
            dtResource.Columns.Add("AppName", typeof(string));
            dtResource.Columns.Add("Class_Id", typeof(string));
            dtResource.Columns.Add("ClassName", typeof(string));
            dtResource.Columns.Add("ResType", typeof(string));
   
            dtResource.Columns.Add("ctlID", typeof(string));
            dtResource.Columns.Add("ctlType", typeof(string));
 
            dtResource.Columns.Add("ResValue", typeof(string));
            dtResource.Columns.Add("Version", typeof(string));
            dtResource.Columns.Add("Translate", typeof(string));

            dtResource.Columns.Add("RefResValue", typeof(string));
            dtResource.Columns.Add("RefResVersion", typeof(string));
            dtResource.Columns.Add("CurrentResValue", typeof(string));
            dtResource.Columns.Add("CurrentResVersion", typeof(string));

            dtResource.Columns.Add("Modified", typeof(int));

            foreach (DataRow dtrow in SysLanguage.Tables["Control"].Rows)
            {
                DataRow newrow = dtResource.NewRow();
                // The try covers the whole row. A Control row whose parent chain is incomplete is
                // left out of the Resource table.
                try
                {
                    newrow["AppID"] = dtrow.GetParentRows("Text_Control")[0].GetParentRows("Class_Text")[0].
                                        GetParentRows("APP_Class")[0]["App_Id"];
                    newrow["AppName"] = dtrow.GetParentRows("Text_Control")[0].GetParentRows("Class_Text")[0].
                                        GetParentRows("APP_Class")[0]["Name"];
                    newrow["Class_Id"] = dtrow.GetParentRows("Text_Control")[0].GetParentRows("Class_Text")[0]["Class_Id"];
                    newrow["ClassName"] = dtrow.GetParentRows("Text_Control")[0].GetParentRows("Class_Text")[0]["Name"];
                    newrow["ResType"] = "Control";
                    newrow["ctlID"] = dtrow["ID"];
                    newrow["ctlType"] = dtrow["Type"];
                    newrow["ResValue"] = dtrow["Value"];
                    newrow["Version"] = dtrow["Version"];
                    newrow["Translate"] = dtrow["Translate"];

                    // The lookups leave the ref values unchanged when nothing matches. So
                    // RefResValue falls back to the system value, and CurrentResValue falls back
                    // to whatever the reference step left. Example: system OK/1.0, no reference
                    // match, file has 確定/2 → Ref OK/1.0, Current 確定/2. With no file match either,
                    // Current is OK/1.0.
                    string resvalue = dtrow["Value"].ToString();
                    string resversion = dtrow["Version"].ToString();
                    this.GetControlResValue(Refrence, newrow["ctlID"].ToString(), newrow["AppName"].ToString(),
                                            newrow["ClassName"].ToString(), ref resvalue, ref resversion);
                    newrow["RefResValue"] = resvalue;
                    newrow["RefResVersion"] = resversion;

                    this.GetControlResValue(Source, newrow["ctlID"].ToString(), newrow["AppName"].ToString(),
                                            newrow["ClassName"].ToString(), ref resvalue, ref resversion);
                    newrow["CurrentResValue"] = resvalue;
                    newrow["CurrentResVersion"] = resversion;

                    // Loaded rows get Modified 0; rows added by paste or the add button get 1.
                    newrow["Modified"] = 0;
                    dtResource.Rows.Add(newrow);
                }
                catch
                {
                }
            }


            foreach (DataRow dtrow in SysLanguage.Tables["String"].Rows)
            {
                DataRow newrow = dtResource.NewRow();
                newrow["AppID"] = dtrow.GetParentRows("StringResource_String")[0].GetParentRows("APP_StringResource")[0]["App_Id"];
                newrow["AppName"] = dtrow.GetParentRows("StringResource_String")[0].GetParentRows("APP_StringResource")[0]["Name"];
                // An empty Class_Id marks string resources. SelectNode, SaveResource and the
                // delete command tell string rows from control rows by it.
                newrow["Class_Id"] = string.Empty;
                newrow["ClassName"] = string.Empty;
                newrow["ResType"] = "String";
                newrow["ctlID"] = dtrow["ID"];
                newrow["ctlType"] = "StringRes";
                newrow["ResValue"] = dtrow["Value"];
                newrow["Version"] = dtrow["Version"];
                newrow["Translate"] = dtrow["Translate"];

                string resvalue = dtrow["Value"].ToString();
                string resversion = dtrow["Version"].ToString();
                this.GetStringResValue(Refrence, newrow["ctlID"].ToString(), newrow["AppName"].ToString(),ref resvalue, ref resversion);
                newrow["RefResValue"] = resvalue;
                newrow["RefResVersion"] = resversion;

                this.GetStringResValue(Source, newrow["ctlID"].ToString(), newrow["AppName"].ToString(), ref resvalue, ref resversion);
                newrow["CurrentResValue"] = resvalue;
                newrow["CurrentResVersion"] = resversion;

                newrow["Modified"] = 0;
                dtResource.Rows.Add(newrow);
            }    
            rt.Tables.Add(dtResource);
            return rt;
        }

        /// <summary>
        /// Filters the Control table's DefaultView by ID and takes the first row whose app and
        /// class names match, ignoring case. On a match it writes value and version to the ref
        /// arguments and returns true. When nothing matches, or on any exception, the arguments are
        /// left unchanged and it returns false. The RowFilter stays set on that shared view after
        /// the call.
        /// </summary>
        private bool GetControlResValue(DataSet dsRes, string resID, string AppName, string ClassName, ref string ResValue, ref string ResVersion)
        {
            try
            {
                dsRes.Tables["Control"].DefaultView.RowFilter = string.Format("ID='{0}'", resID);
                foreach (DataRowView drv in dsRes.Tables["Control"].DefaultView)
                {
                    if (((drv.Row.GetParentRows("Text_Control")[0]
                        .GetParentRows("Class_Text")[0]
                        .GetParentRows("APP_Class")[0])["Name"]).ToString().ToUpper().Equals(AppName.ToUpper())
                        &&
                        ((drv.Row.GetParentRows("Text_Control")[0]
                    .GetParentRows("Class_Text")[0])["Name"]).ToString().ToUpper().Equals(ClassName.ToUpper()))
                    {
                        ResValue = drv.Row["Value"].ToString();
                        ResVersion = drv.Row["Version"].ToString();
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same lookup as GetControlResValue for String rows, matched by ID and app name only. The
        /// String view's RowFilter stays set as a side effect.
        /// </summary>
        private bool GetStringResValue(DataSet dsRes, string resID, string AppName, ref string ResValue, ref string ResVersion)
        {
            try
            {
                dsRes.Tables["String"].DefaultView.RowFilter = string.Format("ID='{0}'", resID);
                foreach (DataRowView drv in dsRes.Tables["String"].DefaultView)
                {
                    if (((drv.Row.GetParentRows("StringResource_String")[0]
                        .GetParentRows("APP_StringResource")[0])["Name"]).ToString().ToUpper().Equals(
                                AppName.ToUpper()))
                    {
                        ResValue = drv.Row["Value"].ToString();
                        ResVersion = drv.Row["Version"].ToString();
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The current file is closed before the dialog appears. Cancelling the dialog therefore
        /// leaves no file open. New passes 0 to FromRefrence and this passes 1.
        /// </summary>
        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            if(this.CheckSave(true) == 0)//使用者點選取消
                return;

            FromRefrence frf = new FromRefrence(1);
            if (frf.ShowDialog() == DialogResult.OK)
            {
                this.OpenResource(frf.targetFile);
            }
        }

        /// <summary>
        /// Enables or disables the filter panel, the grid and the add and delete buttons together.
        /// OpenResource passes true and CloseResource passes false.
        /// </summary>
        private void SetEditStatus(bool bEdit)
        {
            splitContainerData.Panel1.Enabled = bEdit;
            dgvResource.Enabled = bEdit;
            bindingNavigatorAddNewItem.Enabled = bEdit;
            bindingNavigatorDeleteItem.Enabled = bEdit;
        }

        /// <summary>
        /// Rebuilds the tree from the merged APP table. Sorting by AppID groups each app's rows,
        /// and a new app node starts whenever AppId changes. Each app node gets two children,
        /// tagged 2 for strings and 3 for classes. Class nodes tagged 4 go under the tag-3 node.
        /// The root is tagged 0 and app nodes 1.
        /// </summary>
        private void BuildTree(DataSet dsData)
        {
            tvNode.Nodes.Clear();

            tvNode.Nodes.Add(dsData.Tables["Basic"].Rows[0]["Description"].ToString());
            tvNode.Nodes[0].Tag = "0";

            string preAppID = String.Empty;

            dsData.Tables["App"].DefaultView.Sort = "AppID,Class_Id";

            TreeNode curAppNode = null;
            TreeNode curResNode = null;

            int index = 0;

            foreach (DataRowView drv in dsData.Tables["App"].DefaultView)
            {
                TreeNode curclassnode;

                if(!preAppID.Equals(drv.Row["AppId"].ToString()))
                {
                    preAppID = drv.Row["AppId"].ToString();
                    // The visible text comes from GetAPResource; the Name keeps the raw app name
                    // for row filters.
                    curAppNode = this.tvNode.Nodes[0].Nodes.Add(GetAPResource(drv.Row["AppName"].ToString(), 
                    drv.Row["AppName"].ToString(), drv.Row["AppName"].ToString()));
                    // Names get a three-digit counter prefix that readers strip with Remove(0, 3).
                    // The counter is shared by apps and classes. Example: first app Sales →
                    // "000Sales", its first class FormA → "001FormA".
                    curAppNode.Name = index++.ToString().PadLeft(3, '0') + drv.Row["AppName"].ToString();
                    curAppNode.Tag = "1";
                    TreeNode curstrnode = curAppNode.Nodes.Add(GetString("STR_HDMS203302_002"));
                    curstrnode.Tag = "2";
                    curResNode = curAppNode.Nodes.Add(GetString("STR_HDMS203302_003"));
                    curResNode.Tag = "3";
                }
                // Only rows seen before any app node exists are skipped. That happens only when
                // AppId is empty, because preAppID starts empty.
                if (curResNode == null)
                    continue;

                curclassnode = curResNode.Nodes.Add(GetAPResource(drv.Row["AppName"].ToString(),
                     drv.Row["ClassName"].ToString(), drv.Row["ClassName"].ToString()));
                curclassnode.Name = index++.ToString().PadLeft(3, '0') + drv.Row["ClassName"].ToString();
                curclassnode.Tag = "4";
            }

            this.tvNode.ExpandAll();
        }

        private bool AccessResource(string tableName, string ResourceField)
        {
            return false;
        }

        /// <summary>
        /// Sets HDLanguageResource.AppName, which stays set after the call. It then looks up strID
        /// as a "string" resource, and an empty result returns defaultValue.
        /// </summary>
        private string GetAPResource(string appID, string strID, string defaultValue)
        {
            HDLanguageResource.AppName = appID;
            string rt = HDLanguageResource.GetResource(string.Empty, "string", strID);
            if (rt == string.Empty)
                return defaultValue;
            else
                return rt;

        }

        private void tsmiSave_Click(object sender, EventArgs e)
        {
            this.SaveResource();
        }

        /// <summary>
        /// The dialog proposes the current file name. After OK, _strcurrentFile switches to the new
        /// path before saving, so later Saves also write there.
        /// </summary>
        private void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            this.sfdNewFile.FileName = Path.GetFileName(this._strcurrentFile);

            if (sfdNewFile.ShowDialog() == DialogResult.OK)
            {
                this._strcurrentFile = sfdNewFile.FileName;
                this.SaveResource();
            }
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies the selected rows to the clipboard first, then deletes the merged rows that match
        /// on app, ID and class.
        /// </summary>
        private void tsmiCut_Click(object sender, EventArgs e)
        {
            if (_dstCurrentDataset == null)
                return;

            this.tsmiCopy_Click(null,null);

            DataView dv = new DataView(_dstNewDataset.Tables["Resource"]);
            foreach (DataGridViewRow dgr in dgvResource.SelectedRows)
            {
                dv.RowFilter = string.Format("AppName='{0}' And ctlID='{1}' And ClassName='{2}'",
                    dgr.Cells["AppName"].Value, dgr.Cells["ctlID"].Value, dgr.Cells["ClassName"].Value);
                if (dv.Count > 0)
                {
                    dv[0].Row.Delete();
                    this.Changed = true;
                }
            }
        }

        /// <summary>
        /// Each selected row becomes one tab-separated line: AppName, ClassName, ctlID,
        /// RefResValue, CurrentResValue. Line breaks inside the value are written as the literal
        /// text /r/n, so each record stays on one line. Each new line goes in front of the earlier
        /// ones, so lines come out in reverse SelectedRows order. tsmiParse_Click reads this
        /// five-field form back.
        /// </summary>
        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            if (_dstCurrentDataset == null)
                return;

            StringBuilder clipsText = new StringBuilder();
            foreach (DataGridViewRow dgr in dgvResource.SelectedRows)
            {
                clipsText.Insert(0, string.Format("{0}\t{1}\t{2}\t{3}\t{4}\r\n",
                    dgr.Cells["AppName"].Value, dgr.Cells["ClassName"].Value,
                    dgr.Cells["ctlID"].Value, dgr.Cells["RefResValue"].Value, 
                    dgr.Cells["CurrentResValue"].Value.ToString().Replace("\r\n","/r/n")));
            }
            if (clipsText.Length > 0)
                Clipboard.SetText(clipsText.ToString());
        }

        /// <summary>
        /// Accepts two clipboard forms, one record per CRLF line. In the five-field form, field 0
        /// is an app present in the table. In the two-field form, field 0 is an ID and field 1 a
        /// value, and the app comes from the selected tree node. Existing rows get a new
        /// CurrentResValue; unknown IDs of a known app become new rows. Counts of records, updates,
        /// additions and misses go to a summary message.
        /// </summary>
        private void tsmiParse_Click(object sender, EventArgs e)
        {
            if (_dstCurrentDataset == null)
                return;

            string PasteText = Clipboard.GetText();
            if (string.IsNullOrEmpty(PasteText))
                return;

            //      - NodeType: 00:Basic 01:AppName 02:String Resource 03:Resource 04:ClassName
            string curAppName = string.Empty;
            string curClassName = string.Empty;
            string strAppname = string.Empty;
            string strRefResource = string.Empty;

            if(tvNode.SelectedNode != null)
            {
                TreeNode tmpnode = tvNode.SelectedNode;
                // Node names carry the three-character prefix that BuildTree adds. Tags 2 and 3
                // take the app from the parent node, and tag 4 from the grandparent.
                switch (tmpnode.Tag.ToString())
                {
                    case "0":
                        break;
                    case "1":
                        curAppName = tmpnode.Name.Remove(0, 3);
                        break;
                    case "2":
                        curAppName = tmpnode.Parent.Name.Remove(0, 3);
                        break;
                    case "3":
                        curAppName = tmpnode.Parent.Name.Remove(0, 3);
                        break;
                    case "4":
                        curAppName = tmpnode.Parent.Parent.Name.Remove(0, 3);
                        curClassName = tmpnode.Name.Remove(0, 3);
                        break;
                }
            }

            int success = 0;
            int notfind = 0;
            int update = 0;
            int totalrec = 0;

            foreach (string record in PasteText.Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                if (record.Trim() == string.Empty)
                {
                    continue;
                }
                totalrec++;
                string[] fields = record.Split(new char[] { '\t' });

                // With no app from the tree, only the five-field form can apply, so fewer than
                // three fields counts as not found.
                if(curAppName == string.Empty && fields.Length < 3)
                {
                    notfind ++;
                    continue;
                }
                else
                {
                    string tmpappname = string.Empty;
                    string tmpstrID = string.Empty;
                    string tmpclassname = string.Empty;
                    string tmpresvalue = string.Empty;

                    DataView dv = new DataView(_dstNewDataset.Tables["Resource"]);

                    if(fields[0].Trim() == string.Empty)
                    {
                        notfind ++;
                        continue;
                    }
                    // Doubling single quotes keeps an app name with an apostrophe valid inside the
                    // filter's quoted literal.
                    dv.RowFilter = string.Format("AppName='{0}'", fields[0].Trim().Replace("'", "''"));
                    if (dv.Count > 0)
                    {
                        if(fields.Length < 5)
                        {
                            notfind++;
                            continue;
                        }
                        tmpappname = fields[0].Trim();
                        tmpclassname = fields[1].Trim();
                        tmpstrID = fields[2].Trim();
                        // Only the five-field form turns /r/n back into CRLF and keeps the value
                        // untrimmed. The two-field form trims its value.
                        tmpresvalue = fields[4].Replace("/r/n","\r\n");
                    }
                    else
                    {
                        dv.RowFilter = string.Format("ctlID='{0}'", fields[0].Trim().Replace("'", "''"));
                        if (dv.Count >= 0 && fields.Length > 1)
                        {
                            // In the two-field form the class name stays empty, so the exact match
                            // below can only hit string rows of the tree's app.
                            tmpappname = curAppName;
                            tmpstrID = fields[0].Trim();
                            tmpresvalue = fields[1].Trim();
                        }
                        else
                        {
                            notfind++;
                            continue;
                        }
                    }

                    if (tmpstrID == string.Empty)
                    {
                        notfind++;
                        continue;
                    }
                    // Example: "Sales\tFormA\tbtnOK\tOK\t確定" matches the row Sales/btnOK/FormA and
                    // sets its CurrentResValue to 確定.
                    dv.RowFilter = string.Format("AppName='{0}' And ctlID='{1}' And ClassName='{2}'", 
                        tmpappname.Replace("'", "''"), tmpstrID.Replace("'", "''"), tmpclassname.Replace("'", "''"));
                    if (dv.Count > 0)
                    {
                        dv[0].Row["CurrentResValue"] = tmpresvalue;
                        update ++;
                        this.Changed = true;
                    }
                    else
                    {
                        if (_dstCurrentDataset != null)
                        {
                            string appid = string.Empty;
                            string classid = string.Empty;
                            string restype = string.Empty; ;
                            string ctlType = string.Empty; ;

                            // A new row needs its app to exist in the merged table, and for a
                            // control row its class too. Otherwise the record counts as not found.
                            dv.RowFilter = string.Format("AppName='{0}'", tmpappname);
                            if (dv.Count == 0)
                            {
                                notfind++;
                                continue;
                            }
                            appid = dv[0].Row["AppID"].ToString(); 

                            if(tmpclassname == string.Empty)
                            {
                                restype = "String";
                                ctlType = "StringRes";
                            }
                            else
                            {
                                dv.RowFilter = string.Format("AppName='{0}' and ClassName='{1}'", tmpappname, tmpclassname);
                                if (dv.Count == 0)
                                {
                                    notfind++;
                                    continue;
                                }
                                
                                // A control row added here gets the class's Class_Id. Its ResType
                                // and ctlType stay empty.
                                classid = dv[0].Row["Class_Id"].ToString();
                            }
                            // AddNew raises AddingNew, which sets Changed. If no current row
                            // results, the method returns before showing the summary.
                            bsRes.AddNew();
                            if (bsRes.Current == null)
                                return;
                            DataRowView newrow = bsRes.Current as DataRowView;
                            newrow["AppID"] = appid;
                            newrow["AppName"] = tmpappname;
                            newrow["Class_Id"] = classid;
                            newrow["ClassName"] = tmpclassname;
                            newrow["ResType"] = restype;
                            newrow["ctlID"] = tmpstrID;
                            newrow["ctlType"] = ctlType;

                            newrow["ResValue"] = tmpresvalue;
                            newrow["Version"] = "1.0";
                            newrow["Translate"] = "1";

                            newrow["RefResValue"] = tmpresvalue;
                            newrow["RefResVersion"] = "1.0";
                            newrow["CurrentResValue"] = tmpresvalue;
                            newrow["CurrentResVersion"] = "1.0";

                            newrow["Modified"] = 1;
                            bsRes.EndEdit();
                            success++;
                            this.Changed = true;
                        }
                    }
                }
            }

            // The message resource receives four numbers in this order: total, updated, added, not
            // found.
            MessageBox.Show(string.Format(GetString("STR_HDMS203302_007"), totalrec, update, success, notfind));
        }

        private void tsmiSelectAll_Click(object sender, EventArgs e)
        {
            this.dgvResource.SelectAll();
        }

        private void tsmiOption_Click(object sender, EventArgs e)
        {
            // The dialog receives the inverse of the advance flag. On OK the form is re-translated
            // and the grid font is reloaded from settings.
            OptionSet os = new OptionSet(!_bAdvanceMode);
            if (os.ShowDialog() == DialogResult.OK)
            {
                base.TranslateForm();
                dgvResource.Font = (Font)Settings.Default["ResourceFont"];
            }
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            About abt = new About();
            abt.ShowDialog();
        }

        private void tvNode_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectNode(e.Node);
        }

        /// <summary>
        /// Sets the RowFilter on the Resource table's shared DefaultView, which bsRes shows. Unless
        /// tsmiShowNoTranslate is checked, rows must have Translate '1'. Tag 2 keeps string rows
        /// (Class_Id empty), tag 3 keeps all control rows of the app, tag 4 keeps one class.
        /// Example: node "000Sales", tag 1, unchecked → AppName='Sales' And Translate='1'.
        /// </summary>
        private void SelectNode(TreeNode Node)
        {
            if(Node == null)
                return;

            //      - NodeType: 0:Basic 1:AppName 2:String Resource 3:Resource 4:ClassName
            switch(Node.Tag.ToString())
            {
                case "0":
                    // For the root, an empty filter shows every row; otherwise only Translate '1'
                    // rows are shown.
                    _dstNewDataset.Tables["Resource"].DefaultView.RowFilter = 
                        string.Format(this.tsmiShowNoTranslate.Checked ?"":"Translate='1'");
                    break;
                case "1":
                    _dstNewDataset.Tables["Resource"].DefaultView.RowFilter = 
                        string.Format("AppName='{0}' And {1}",Node.Name.Remove(0,3),
                        this.tsmiShowNoTranslate.Checked ? "1=1" : "Translate='1'");
                    break;
                case "2":
                    _dstNewDataset.Tables["Resource"].DefaultView.RowFilter = 
                        string.Format("AppName='{0}' And Class_Id='' And {1}", Node.Parent.Name.Remove(0,3),
                        this.tsmiShowNoTranslate.Checked ? "1=1" : "Translate='1'");
                    break;
                case "3":
                    _dstNewDataset.Tables["Resource"].DefaultView.RowFilter =
                        string.Format("AppName='{0}' And Class_Id<>'' And {1}", Node.Parent.Name.Remove(0, 3),
                        this.tsmiShowNoTranslate.Checked ? "1=1" : "Translate='1'");
                    break;
                case "4":
                    _dstNewDataset.Tables["Resource"].DefaultView.RowFilter =
                        string.Format("AppName='{0}' And ClassName='{1}' And {2}", 
                        Node.Parent.Parent.Name.Remove(0, 3), Node.Name.Remove(0, 3),
                        this.tsmiShowNoTranslate.Checked ? "1=1" : "Translate='1'");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// After any cell edit, CurrentResVersion goes up by one as a decimal, so "1.0" becomes
        /// "2.0". A version that does not convert throws, and the catch then also skips setting
        /// Changed. Once the version differs from RefResVersion, RowPrePaint paints the row white
        /// instead of GreenYellow.
        /// </summary>
        private void dgvResource_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow dgr = (sender as DataGridView).Rows[e.RowIndex];
                dgr.Cells["CurrentResVersion"].Value = Convert.ToDecimal(dgr.Cells["CurrentResVersion"].Value) + 1;
                this.Changed = true;
            }
            catch { }
        }

        private void tsmiClose_Click(object sender, EventArgs e)
        {
            // The result is not used: CheckSave has already closed the file or kept it open.
            if (CheckSave(true) == 0) //取消關閉檔案
            {
            }
        }

        private void HDMS203302_Load(object sender, EventArgs e)
        {
            tssVersion.Text = string.Empty;
            tsslAppName.Text = string.Empty;
            tsslFilePath.Text = string.Empty;
            tsslLanguage.Text = string.Empty;

            // In advance mode _strcurrentFile is still null here, and the null path ends in
            // CloseResource through OpenResource.
            if (_strcurrentFile != string.Empty)
                this.OpenResource(_strcurrentFile);
            else
                this.CloseResource();

            dgvResource.Font = _tmpFont;
            // Replaces the designer's three fixed language items with one item per installed
            // culture. Each item's Tag holds its CultureInfo for tsmiLanguage_Click.
            tsmiLanguage.DropDownItems.Clear();
            foreach (CultureInfo ci in HDLanguageResource.GetInstalledLanguage())
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Name = string.Format("tsmi{0}",ci.Name);
                tsmi.Tag = ci;
                tsmi.Text = ci.DisplayName;
                tsmi.Click += new EventHandler(this.tsmiLanguage_Click);
                tsmiLanguage.DropDownItems.Add(tsmi);
            }       
        }

        /// <summary>
        /// Raised by every bsRes.AddNew, so both paste and the add button mark the document
        /// changed.
        /// </summary>
        private void bsRes_AddingNew(object sender, AddingNewEventArgs e)
        {
            Changed = true;
        }

        /// <summary>
        /// After a Yes answer, the current row is selected if no row is. Each selected grid row is
        /// then removed from the file's own dataset and from the merged view. String rows are
        /// matched in String by ID and app, control rows in Control by ID, app and class. Changed
        /// is set after any Yes answer, even when no row was removed.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            if(MessageBox.Show(GetString("STR_HDMS203302_004"),GetString("STR_COMM_001"),
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (bsRes.Current != null)
                {
                    if (dgvResource.SelectedRows.Count == 0)
                        if (bsRes.Current != null)
                            dgvResource.CurrentRow.Selected = true;
                    foreach (DataGridViewRow dvr in dgvResource.SelectedRows)
                    {
                        // The grid row's own bound row, not the first row of the view with its
                        // ctlID (the same ID may stand under another app or class).
                        int pos = bsRes.IndexOf(dvr.DataBoundItem);
                        if (pos == -1)
                            continue;
                        DataRowView currow = (DataRowView)bsRes[pos];

                        
                        if (currow.Row["Class_Id"].ToString() == string.Empty) //sting resource
                        {
                            _dstCurrentDataset.Tables["String"].DefaultView.RowFilter = string.Format("ID='{0}'", currow.Row["ctlID"]);
                            foreach (DataRowView drv in _dstCurrentDataset.Tables["String"].DefaultView)
                            {
                                if (((drv.Row.GetParentRows("StringResource_String")[0]
                                    .GetParentRows("APP_StringResource")[0])["Name"]).ToString().ToUpper().Equals(
                                            currow.Row["AppName"].ToString().ToUpper()))
                                {
                                    _dstCurrentDataset.Tables["String"].Rows.Remove(drv.Row);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            _dstCurrentDataset.Tables["Control"].DefaultView.RowFilter = string.Format("ID='{0}'", currow.Row["ctlID"]);
                            foreach (DataRowView drv in _dstCurrentDataset.Tables["Control"].DefaultView)
                            {
                                if (((drv.Row.GetParentRows("Text_Control")[0]
                                    .GetParentRows("Class_Text")[0]
                                    .GetParentRows("APP_Class")[0])["Name"]).ToString().ToUpper().Equals(
                                            currow.Row["AppName"].ToString().ToUpper())
                                            &&
                                            ((drv.Row.GetParentRows("Text_Control")[0]
                                        .GetParentRows("Class_Text")[0])["Name"]).ToString().ToUpper().Equals(
                                            currow.Row["ClassName"].ToString().ToUpper()))
                                {
                                    _dstCurrentDataset.Tables["Control"].Rows.Remove(drv.Row);
                                    break;
                                }
                            }
                        }
                        // RemoveAt on the view-bound source deletes the row from the merged
                        // Resource table as well.
                        bsRes.RemoveAt(pos);
                    }
                }
                Changed = true;
            }
        }

        /// <summary>
        /// Offers each app once, taken from the APP table sorted by AppID. The app of the selected
        /// tree node is preselected. The new row is always a string resource, with version 1.0 and
        /// Translate "1". ResValue, RefResValue and CurrentResValue all get the typed text.
        /// </summary>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            FormNewRes frm = new FormNewRes();

            string preAppID = String.Empty;
            _dstNewDataset.Tables["App"].DefaultView.Sort = "AppID,Class_Id";
            foreach (DataRowView drv in _dstNewDataset.Tables["App"].DefaultView)
            {
                if (!preAppID.Equals(drv.Row["AppId"].ToString()))
                {
                    frm.cbAppName.Items.Add(drv.Row["AppName"].ToString());
                    preAppID = drv.Row["AppId"].ToString();
                }
            }

            if (tvNode.SelectedNode != null)
            {
                switch (tvNode.SelectedNode.Tag.ToString())
                {
                    case "0":
                        break;
                    case "1":
                        // IndexOf returns -1 for an app that is not in the list, which leaves the
                        // combo box unselected. Tag 1 also puts the name into the text directly.
                        frm.cbAppName.SelectedIndex = frm.cbAppName.Items.IndexOf(tvNode.SelectedNode.Name.Remove(0, 3));
                        frm.cbAppName.Text = tvNode.SelectedNode.Name.Remove(0, 3);
                        break;
                    case "2":
                        frm.cbAppName.SelectedIndex = frm.cbAppName.Items.IndexOf(tvNode.SelectedNode.Parent.Name.Remove(0, 3));
                        break;
                    case "3":
                        frm.cbAppName.SelectedIndex = frm.cbAppName.Items.IndexOf(tvNode.SelectedNode.Parent.Name.Remove(0, 3));
                        break;
                    case "4":
                        frm.cbAppName.SelectedIndex = frm.cbAppName.Items.IndexOf(tvNode.SelectedNode.Parent.Parent.Name.Remove(0, 3));
                        break;
                }

            }


            if (frm.ShowDialog() == DialogResult.OK)
            {
                DataView dv = new DataView(_dstNewDataset.Tables["Resource"]);

                // The duplicate test covers every row of the app with this ID, control rows
                // included. Class is not part of it.
                dv.RowFilter = string.Format("AppName='{0}' And ctlID='{1}'", frm.cbAppName.Text, frm.txtResID.Text);
                if (dv.Count > 0)
                {
                    MessageBox.Show(GetString("STR_HDMS203302_006"));
                    return;
                }
                // The app's ID comes from the APP table, which lists every app of the tree, also
                // one with no entries yet; a typed app name that is not there has none.
                dv = new DataView(_dstNewDataset.Tables["APP"]);
                dv.RowFilter = string.Format("AppName='{0}'", frm.cbAppName.Text);

                Changed = true;
                if (_dstCurrentDataset != null)
                {
                    bsRes.AddNew();
                    if (bsRes.Current == null)
                        return;
                    DataRowView newrow = bsRes.Current as DataRowView;
                    newrow["AppID"] = dv.Count > 0 ? dv[0].Row["AppID"] : string.Empty;
                    newrow["AppName"] = dv.Count > 0 ? dv[0].Row["AppName"] : frm.cbAppName.Text;
                    newrow["Class_Id"] = string.Empty;
                    newrow["ClassName"] = string.Empty;
                    newrow["ResType"] = "String";
                    newrow["ctlID"] = frm.txtResID.Text;
                    newrow["ctlType"] = "StringRes";

                    newrow["ResValue"] = frm.txtResValue.Text;
                    newrow["Version"] = "1.0";
                    newrow["Translate"] = "1";

                    newrow["RefResValue"] = frm.txtResValue.Text;
                    newrow["RefResVersion"] = "1.0";
                    newrow["CurrentResValue"] = frm.txtResValue.Text;
                    newrow["CurrentResVersion"] = "1.0";

                    newrow["Modified"] = 1;
                    bsRes.EndEdit();
                }
            }
        }

        /// <summary>
        /// Closing is cancelled only when the user cancels the save prompt. Otherwise
        /// CheckSave(true) has already closed the resource.
        /// </summary>
        private void HDMS203302_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(CheckSave(true) == 0)
                e.Cancel = true;
            else
                e.Cancel = false;
        }

        /// <summary>
        /// Items built in Load carry a CultureInfo Tag. Its Name becomes the global language, and
        /// the form is re-translated.
        /// </summary>
        private void tsmiLanguage_Click(object sender, EventArgs e)
        {
            if(sender is ToolStripMenuItem)
                if(((ToolStripMenuItem)sender).Tag is CultureInfo)
                {
                    CultureInfo ci = ((ToolStripMenuItem)sender).Tag as CultureInfo;
                    HDLanguageResource.Language = ci.Name;
                    base.TranslateForm();
                }
        }

        /// <summary>
        /// Load clears these designer items from the language menu, so this handler and the next
        /// two start from the designer's item set only.
        /// </summary>
        private void tsmiCHS_Click(object sender, EventArgs e)
        {
            HDLanguageResource.Language = "zh-CHS";
            this.TranslateForm();
        }

        private void tsmiZHT_Click(object sender, EventArgs e)
        {
            HDLanguageResource.Language = "zh-CHT";
            this.TranslateForm();
        }

        private void tsmiEN_Click(object sender, EventArgs e)
        {
            HDLanguageResource.Language = "en";
            this.TranslateForm();
        }

        /// <summary>
        /// The find dialog is created once and reused. It calls DoFindReplace back with its current
        /// settings. Find passes true to InitInterface and Replace passes false.
        /// </summary>
        private void tsmiFind_Click(object sender, EventArgs e)
        {
            if(_FindDialog == null)
                _FindDialog = new FindResource(DoFindReplace);
            _FindDialog.InitInterface(true);
            _FindDialog.Show();
            _FindDialog.BringToFront();
        }

        /// <summary>
        /// The first use only opens the dialog. Later uses repeat a find (command 0) with the
        /// dialog's current text and options.
        /// </summary>
        private void tsmiFindNext_Click(object sender, EventArgs e)
        {
            if(_FindDialog == null)
            {
                _FindDialog = new FindResource(DoFindReplace);
                _FindDialog.InitInterface(true);
                _FindDialog.Show();
                _FindDialog.BringToFront();
            }
            else
                this.DoFindReplace(0, _FindDialog.cmbFindText.Text, _FindDialog.cmbReplace.Text, _FindDialog.cbCaseSensitive.Checked, _FindDialog.rbDown.Checked,_FindDialog.cbMatchAll.Checked, _FindDialog.cmbFindRange.SelectedIndex);
        }

        private void tsmiReplace_Click(object sender, EventArgs e)
        {
            if(_FindDialog == null)
                _FindDialog = new FindResource(DoFindReplace);
            _FindDialog.InitInterface(false);
            _FindDialog.Show();
            _FindDialog.BringToFront();
        }

        /// <summary>
        /// CmdType 0 moves to the next match, 1 replaces the next match, and 2 replaces every match
        /// from the first row down. The search starts one row after or before bsRes.Position in the
        /// filtered, sorted view. FindText is used as a regular-expression pattern. Replacements
        /// are written through the row view, so they do not pass through CellEndEdit. An invalid
        /// pattern throws, and the catch shows its message.
        /// </summary>
        public void DoFindReplace(int CmdType, string FindText, string ReplaceText, bool CaseSensitive, bool Down, bool MatchAll,int FindLocate)
        {
            try
            {
                int i = bsRes.Position;

                if(CmdType == 2)
                {
                    Down = true;
                    // Replace-all forces a downward scan and starts at -1, so the first row
                    // checked is 0.
                    i = -1;
                }

                i = Down ? i + 1 : i - 1;
                bool condition = Down ? (i < bsRes.Count) : (i >= 0) ;
                bool bFind = false;

                while (condition)
                {
                    string strfind = @"\b";
                    int m = -1;
                    DataRowView drv = ((DataRowView)bsRes[i]);
                    string value = drv["CurrentResValue"].ToString();
                    if (MatchAll)
                    {
                        // Match-all needs a word boundary: the text is tried at the start, then in
                        // the middle, then at the end. The replacement uses the pattern that
                        // matched. Example: find OK in "OK button" matches ^OK\b; replacing with
                        // Yes gives "Yes button".
                        if (Regex.IsMatch(value, @"^" + FindText + strfind, CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase))
                        {
                            strfind = @"^" + FindText + strfind;
                            m = i;
                        }
                        else if (Regex.IsMatch(value, strfind + FindText + strfind, CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase))
                        {
                            strfind = strfind + FindText + strfind;
                            m = i;
                        }
                        else if (Regex.IsMatch(value, strfind + FindText + "$", CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase))
                        {
                            strfind = strfind + FindText + "$";
                            m = i;
                        }

                    }
                    else if (Regex.IsMatch(value, FindText, CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase))
                    {
                        m = i;
                        strfind = FindText;
                    }
                    

                    if (m != -1)
                    {
                        bFind = true;
                        if (CmdType == 0)
                        {
                            bsRes.Position = m;
                            // Find stops at the first match; the binding source moves there, so
                            // the grid selects the row.
                            break;
                        }
                        else
                        {
                            bsRes.Position = m;
                            drv["CurrentResValue"] = Regex.Replace(value, strfind, ReplaceText, CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                            if (CmdType == 1)
                                break;
                        }
                    }

                    i = Down ? i + 1 : i - 1;
                    condition = Down ? (i < bsRes.Count) : (i >= 0);
                }

                if (bFind == false)
                {
                    MessageBox.Show(GetString("STR_HDMS203302_005"), GetString("STR_COMM_001"),MessageBoxButtons.OK);
                    return;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same steps as tsmiFindNext_Click.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (_FindDialog == null)
            {
                _FindDialog = new FindResource(DoFindReplace);
                _FindDialog.InitInterface(true);
                _FindDialog.Show();
                _FindDialog.BringToFront();
            }
            else
                this.DoFindReplace(0, _FindDialog.cmbFindText.Text, _FindDialog.cmbReplace.Text, _FindDialog.cbCaseSensitive.Checked, _FindDialog.rbDown.Checked, _FindDialog.cbMatchAll.Checked, _FindDialog.cmbFindRange.SelectedIndex);
        }

        /// <summary>
        /// When one row is resized, every row and the row template get that height.
        /// </summary>
        private void dgvResource_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            dgvResource.SuspendLayout();
            try
            {
                int rowHeight = e.Row.Height;
                foreach (DataGridViewRow row in dgvResource.Rows)
                    row.Height = rowHeight;
                // Required to make the new height the default height, so that
                // new displayed rows have the right height
                dgvResource.RowTemplate.Height = rowHeight;
            }
            finally
            {
                dgvResource.ResumeLayout();
            }
        }

        private void tsmiFont_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current font. On OK the font is saved to settings and
            // applied to the grid.
            fontDialogResource.Font = _tmpFont;

            if(fontDialogResource.ShowDialog() == DialogResult.OK)
            {
                _tmpFont = fontDialogResource.Font;

                Settings.Default["ResourceFont"] = _tmpFont;
                Settings.Default.Save();

                dgvResource.Font = _tmpFont;
            }
        }

        private void tsmiTree_Click(object sender, EventArgs e)
        {
            tsmiTree.Checked = !tsmiTree.Checked;
            splitContainerMain.Panel1Collapsed = !tsmiTree.Checked;

            // Saved as "1" or "0", the form the constructor reads back in advance mode.
            Settings.Default["ShowTree"] = tsmiTree.Checked ? "1" : "0";
            Settings.Default.Save();
        }

        private void tsmiNew_Click(object sender, EventArgs e)
        {
            if (this.CheckSave(true) == 0)//使用者點選取消
                return;

            // Same flow as opening, with mode 0 passed to FromRefrence.
            FromRefrence frf = new FromRefrence(0);
            if (frf.ShowDialog() == DialogResult.OK)
            {
                this.OpenResource(frf.targetFile);
            }
        }

        /// <summary>
        /// One handler for every column item. Its Tag "0" to "13" is the grid column index in the
        /// designer's column order. Example: Tag "10" toggles RefResValue. The check state flips
        /// first, and the column's visibility follows it.
        /// </summary>
        private void tsmiAPPID_Click(object sender, EventArgs e)
        {
            (sender as ToolStripMenuItem).Checked = !(sender as ToolStripMenuItem).Checked;
            dgvResource.Columns[Convert.ToInt16((sender as ToolStripMenuItem).Tag)].Visible = (sender as ToolStripMenuItem).Checked;
        }

        private void tsmiShowNoTranslate_Click(object sender, EventArgs e)
        {
            // Switches whether rows with Translate '0' are shown, then reapplies the filter of the
            // selected node.
            this.tsmiShowNoTranslate.Checked = !this.tsmiShowNoTranslate.Checked;
            SelectNode(tvNode.SelectedNode);
        }

        /// <summary>
        /// Writes the chosen culture's Name into the file's Reference field and marks the file
        /// changed. CheckSave(false) then asks whether to save. Unless the user cancels, the file
        /// is reopened from disk so the merge uses the saved reference. After a No answer the
        /// reopened file still has its old reference.
        /// </summary>
        private void tsmiChangeRefernce_Click(object sender, EventArgs e)
        {
            FromRefrence frf = new FromRefrence(2);
            if (frf.ShowDialog() == DialogResult.OK)
            {
                _dstCurrentDataset.Tables["LanguageInfo"].Rows[0]["Reference"] = (frf.cbSource.Items[frf.cbSource.SelectedIndex] as CultureInfo).Name ;
                this.Changed = true;
                if (CheckSave(false) == 1)
                {
                    string tmpFilePath = this._strcurrentFile;
                    this.CloseResource();
                    this.OpenResource(tmpFilePath);
                }
            }
        }

        /// <summary>
        /// Rows with Translate "0" are GhostWhite. When the file's language equals its reference,
        /// ignoring case, every other row is white. Otherwise a row is GreenYellow when
        /// RefResVersion equals CurrentResVersion, for example 1.0 and 1.0, and white once an edit
        /// has raised the current version. Any exception leaves the row's style unchanged.
        /// </summary>
        private void dgvResource_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                DataGridViewRow dgr = (sender as DataGridView).Rows[e.RowIndex];

                if (dgr.Cells["Translate"].Value.ToString().Equals("0"))
                {
                    dgr.DefaultCellStyle.BackColor = Color.GhostWhite;
                }
                else
                {
                    if (_dstNewDataset.Tables["Basic"].Rows[0]["Language"].ToString().ToUpper().Equals(
                        _dstNewDataset.Tables["Basic"].Rows[0]["Reference"].ToString().ToUpper()))
                    {
                        dgr.DefaultCellStyle.BackColor = Color.White;
                        return;
                    }

                    if (dgr.Cells["RefResVersion"].Value.ToString().ToUpper().Equals(
                        dgr.Cells["CurrentResVersion"].Value.ToString().ToUpper()))
                    {
                        dgr.DefaultCellStyle.BackColor = Color.GreenYellow;
                    }

                    else 
                    {
                        dgr.DefaultCellStyle.BackColor = Color.White;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each selected row gets its version raised by one and Translate set to "0". The position
        /// then moves to the next row, wrapping to 0 at the end. Example: 5 rows, position 4 → next
        /// would be 5, which is past index 4, so position 0. With one row or none the position
        /// stays.
        /// </summary>
        private void tsmiNoTranslate_Click(object sender, EventArgs e)
        {
            dgvResource.BeginEdit(false);
            try
            {
                foreach (DataGridViewRow dgr in dgvResource.SelectedRows)
                {
                    dgr.Cells["CurrentResVersion"].Value = Convert.ToDecimal(dgr.Cells["CurrentResVersion"].Value) + 1;
                    dgr.Cells["Translate"].Value = "0";
                }
            }
            finally
            {
                this.Changed = true;
                dgvResource.EndEdit();
            }

            int tmpPosition = this.bsRes.Position + 1;
            if (this.bsRes.Count > 1)
                if (tmpPosition > this.bsRes.Count - 1)
                    this.bsRes.Position = 0;
                else
                    this.bsRes.Position = tmpPosition;
        }

        /// <summary>
        /// Draws the 1-based row number right-aligned in the row header, 4 pixels narrower than the
        /// header.
        /// </summary>
        private void dgvResource_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, (sender as DataGridView).RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                (sender as DataGridView).RowHeadersDefaultCellStyle.Font, rectangle, (sender as DataGridView).RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Same as tsmiNoTranslate_Click but sets Translate to "1" and leaves the position
        /// unchanged.
        /// </summary>
        private void tsmiTranslate_Click(object sender, EventArgs e)
        {
            dgvResource.BeginEdit(false);
            try
            {
                foreach (DataGridViewRow dgr in dgvResource.SelectedRows)
                {
                    dgr.Cells["CurrentResVersion"].Value = Convert.ToDecimal(dgr.Cells["CurrentResVersion"].Value) + 1;
                    dgr.Cells["Translate"].Value = "1";
                }
            }
            finally
            {
                this.Changed = true;
                dgvResource.EndEdit();
            }
        }

        private void tsmiImport_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 读取Excel的工作部函数
        /// </summary>
        /// <param name="excelFileName">Excel文件的全路径文件名</param>
        /// <param name="bHayColomnName">第一行是否为栏位名称</param>
        /// <returns></returns>
        private DataSet GetDataFromExcel(string excelFileName,bool bHayColomnName,ref String ErrorMsg)
        {
            // Opens the workbook with the ACE OLE DB provider and loads only the first sheet whose
            // table name holds '$' with no "$_" after its first character. The result is a dataset
            // with one table named after that sheet. Any exception, including when no sheet
            // qualifies, returns null and puts the message in ErrorMsg. The connection is disposed
            // in every case.
            OleDbConnection excelCon = null;
            try
            {
                //链接字符串
                string strCon = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelFileName + ";Extended Properties=Excel 12.0;";

                excelCon = new OleDbConnection(strCon);
                excelCon.Open();

                string strCom = "";
                DataTable tableName = excelCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });

                OleDbDataAdapter myCommand = null;
                DataSet ds = new DataSet();


                foreach (DataRow drTable in tableName.Rows)
                {
                    string sheetName = drTable["TABLE_NAME"].ToString();
                    if (sheetName.IndexOf('$') == -1 || sheetName.IndexOf("$_") > 0)
                    {
                        continue;
                    }
                    strCom = "select * from [" + sheetName + "]";
                    //提取excel中的数据
                    myCommand = new OleDbDataAdapter(strCom, excelCon);
                    DataSet tmpds = new DataSet();
                    myCommand.Fill(tmpds);
                    //处理第一行为无栏位名称
                    DataRow headRow = tmpds.Tables[0].NewRow();
                    // The provider turns the first sheet row into column names. When the caller
                    // says there is no header, those names go back in as the first data row. The
                    // only caller passes true.
                    if (bHayColomnName == false)
                    {
                        //原栏位名称加入定义中
                        for (int j = 0; j < tmpds.Tables[0].Columns.Count; j++)
                        {
                            headRow[j] = tmpds.Tables[0].Columns[j].ColumnName.ToString();
                        }
                        //加入第一行（栏位名称）
                        tmpds.Tables[0].Rows.InsertAt(headRow, 0);
                    }

                    // A copy is added because a DataTable can belong to only one DataSet, and
                    // tmpds still owns the original.
                    DataTable dt = tmpds.Tables[0].Copy();

                    dt.TableName = sheetName;
                    ds.Tables.Add(dt);
                    break;
                }

                ds.Tables[0].CaseSensitive = false;
                return ds;
            }
            catch (Exception e)
            {
                ErrorMsg = e.Message;
                return null;
            }
            finally
            {
                if (excelCon != null) excelCon.Dispose();
            }
        }

        /// <summary>
        /// Appends ".xls" unless the name already ends with it in any letter case. Example: "out"
        /// becomes "out.xls". Each table becomes a sheet created with every column as varchar(200),
        /// named by its Caption. Every row is then inserted as strings through positional ?
        /// parameters. Returns true only when every row went in.
        /// </summary>
        private bool doSaveEXCEL(DataSet source,string excelFileName, ref String ErrorMsg)
        {
            if (!excelFileName.ToLower().EndsWith(".xls")) excelFileName += ".xls";
            try
            {
                // An existing file is deleted first, as a sheet of the same name would stop create table.
                if (File.Exists(excelFileName))
                    File.Delete(excelFileName);
                //建立链接
                string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFileName + ";Extended Properties=Excel 8.0;";

                OleDbConnection excelCon = new OleDbConnection(strCon);

                excelCon.Open();

                //创建EXCEL工作簿
                bool bRowFailed = false;
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = excelCon;
                foreach (DataTable tbl in source.Tables)
                {
                    string strCol = "";
                    string strBlank = "";
                    string strName = "";
                    int colcnt = tbl.Columns.Count;
                    foreach (DataColumn dc in tbl.Columns)
                    {
                        strCol = strCol + "[" + dc.Caption + "] varchar(200),";
                        strName = strName + "[" + dc.Caption + "],";
                        strBlank = strBlank + "?,";
                    }
                    strCol = strCol.Remove(strCol.Length - 1);
                    strName = strName.Remove(strName.Length - 1);
                    strBlank = strBlank.Remove(strBlank.Length - 1);
                    cmd.Parameters.Clear();
                    cmd.CommandText = "create table [" + tbl.TableName + "] (" + strCol + ")";
                    cmd.ExecuteNonQuery();

                    //将資料写入工作簿
                    cmd.CommandText = "INSERT INTO [" + tbl.TableName + "] (" + strName + ") VALUES(" + strBlank + ")";
                    foreach (DataRow dr in tbl.Rows)
                    {
                        cmd.Parameters.Clear();
                        for (int i = 0; i < colcnt; i++)
                        {
                            cmd.Parameters.AddWithValue("?", dr[i].ToString());
                        }

                        try
                        {
                            // A failed row insert records the error and continues. The method
                            // then returns false, and ErrorMsg holds the last row error.
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception r)
                        {
                            ErrorMsg = r.Message + "\n" + cmd.CommandText;
                            bRowFailed = true;
                        }
                    }
                }
                excelCon.Close();
                return !bRowFailed;
            }
            catch (OleDbException r)
            {
                ErrorMsg = r.Message;
                return false;
            }
        }

        private void tsmLoadExcel_Click(object sender, EventArgs e)
        {
            if(ODxls.ShowDialog() == DialogResult.Cancel)
                return;
            string msg = string.Empty;
            // Reads the sheet with its first row as column names. Success is judged by an empty
            // message, and the first table is then bound to the Excel grid.
            DataSet ds = GetDataFromExcel(ODxls.FileName, true, ref msg);
            if (msg == string.Empty)
            {
                this.dgvExcel.DataSource = ds.Tables[0].DefaultView;
                MessageBox.Show("OK");
            }
            else MessageBox.Show("載入錯誤：" + msg);

        }

        /// <summary>
        /// For each Excel row it scans every Resource row that does not have Translate "0". The
        /// Excel cells are taken as app, class, ID, reference text and translation, the column
        /// order the export writes. A match needs the same app, class, ID and trimmed reference
        /// text. The first match gets the translation as CurrentResValue and Translate "0", so
        /// later Excel rows cannot match it again.
        /// </summary>
        private void tsmExecuteTrans_Click(object sender, EventArgs e)
        {
            // AllowUserToAddRows is off on both grids, so RowCount counts data rows only.
            if (dgvExcel.RowCount == 0 || dgvResource.RowCount == 0)
            {
                MessageBox.Show("請先確認語言檔及已翻譯的EXCEL 檔皆已完載入");
                return;
            }

            if (MessageBox.Show("確認執行轉換？ 需1～10分鐘檢查時間", "確認", MessageBoxButtons.YesNo) == DialogResult.No) return; 

            DateTime startTime = DateTime.Now;
            int repaceCounnt = 0;
            this.progressBar1.Value = 0;
            this.progressBar1.Maximum = dgvExcel.RowCount;

            //取得需要翻譯的欄位

            foreach (DataGridViewRow dd in dgvExcel.Rows)
            {
                this.progressBar1.Value++;
                // DoEvents lets the progress bar repaint during the long nested scan.
                Application.DoEvents();

                string appname = dd.Cells[0].Value.ToString();
                string classname = dd.Cells[1].Value.ToString();
                string strid = dd.Cells[2].Value.ToString();
                string strs = dd.Cells[3].Value.ToString();
                string trans = dd.Cells[4].Value.ToString();

                for (int l = 0; l < _dstNewDataset.Tables[2].Rows.Count; l++)
                {
                    DataRow drviewRes = _dstNewDataset.Tables[2].Rows[l];
                    if (drviewRes["Translate"].ToString() == "0") continue;// 不翻譯
                    string sid = drviewRes["AppName"] + "," + drviewRes["ClassName"] + "," 
                    + drviewRes["ctlID"] + "," + drviewRes["RefResValue"].ToString().Trim();
                    strid = dd.Cells[2].Value.ToString();
                    // The Excel ID is left-padded with '0' to the resource ID's length, so a sheet
                    // value 123 matches the ID 00123.
                    strid = strid.PadLeft(drviewRes["ctlID"].ToString().Length,'0');
                    
                    if (sid != (appname + "," + classname + "," + strid + "," + strs.Trim()))
                    { 
                        continue;
                    }

                    // Rows set to Translate "0" leave the default filter, so translated rows drop
                    // out of the grid's default view.
                    _dstNewDataset.Tables[2].Rows[l]["CurrentResValue"] = trans;
                    _dstNewDataset.Tables[2].Rows[l]["Translate"] = "0";
                    Changed = true;
                    repaceCounnt += 1;
                    break;
                }
            }
            MessageBox.Show("完成，一共耗時：" + (DateTime.Now - startTime).ToString());
        }

        private void tsmExportExcel_Click(object sender, EventArgs e)
        {
            // Fewer than three tables means no merged dataset with a Resource table has been built
            // yet.
            if (_dstNewDataset == null || _dstNewDataset.Tables.Count < 3)
            {
                MessageBox.Show("請先載入待翻譯語言檔");
                return;
            }

            if (SDxls.ShowDialog() == DialogResult.Cancel) return;

            DataSet sds = new DataSet();
            // Copies every row of the Resource table, whatever the tree filter or Translate flag.
            // The sheet takes the table name, Resource.
            sds.Tables.Add(_dstNewDataset.Tables[2].Copy());

            // 移出不需要的列
            for (int i = sds.Tables[0].Columns.Count - 1; i >= 0; i--)
            {
                if (sds.Tables[0].Columns[i].Caption == "AppName" ||
                    sds.Tables[0].Columns[i].Caption == "ClassName" ||
                    sds.Tables[0].Columns[i].Caption == "ctlID" ||
                    sds.Tables[0].Columns[i].Caption == "RefResValue" ||
                    sds.Tables[0].Columns[i].Caption == "CurrentResValue"
                    ) continue;


                sds.Tables[0].Columns.RemoveAt(i);
            }


            string msg = string.Empty;
            // doSaveEXCEL deletes an existing file of the chosen name before writing.
            bool bb = doSaveEXCEL(sds, SDxls.FileName, ref msg);
            if (bb)
                MessageBox.Show("OK");
            else MessageBox.Show("Err," + msg);
            return; 

        
        }
    }
}
