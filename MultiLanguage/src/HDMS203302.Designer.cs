namespace MultiLanguage
{
    partial class HDMS203302
    {
        /// <summary>
        /// 必需的設計器變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 資料來源是否已變更
        /// </summary>
        private bool Changed
        {
            get { return _bChanged; }
            set 
            { 
                _bChanged = value;
                if (tvNode.Nodes.Count > 0)
                {
                    if (_bChanged)
                    {
                        if (!tvNode.Nodes[0].Text.StartsWith("*", System.StringComparison.Ordinal))
                            tvNode.Nodes[0].Text = "*" + tvNode.Nodes[0].Text;
                    }
                    else
                    {
                        if (tvNode.Nodes[0].Text.StartsWith("*", System.StringComparison.Ordinal))
                            tvNode.Nodes[0].Text = tvNode.Nodes[0].Text.Substring(1, tvNode.Nodes[0].Text.Length - 1);
                    }
                }
            }
        }

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDMS203302));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Text");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("HDMS203302", new System.Windows.Forms.TreeNode[] {
            treeNode1});
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("String");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("HDLanguageSet", new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3});
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("HDLanguageSet.hdres", new System.Windows.Forms.TreeNode[] {
            treeNode4});
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.msHDMS203302 = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFindNext = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTool = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOption = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCHS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZHT = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEN = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTree = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmProcessEXCEL = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmLoadExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExecuteTrans = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.tvNode = new System.Windows.Forms.TreeView();
            this.splitContainerData = new System.Windows.Forms.SplitContainer();
            this.cbShowFilter = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbResType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvResource = new System.Windows.Forms.DataGridView();
            this.AppID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AppName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Class_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClassName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctlID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctlType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Translate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RefResValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RefResVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrentResValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrentResVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripPoup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTranslate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNoTranslate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAPPID = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAppName = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClassID = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClassName = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResType = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResID = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCtlType = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSysResValue = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSysResVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIsTranslate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRefResValue = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRefResVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurrentResValue = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurrentResVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangeRefernce = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiShowNoTranslate = new System.Windows.Forms.ToolStripMenuItem();
            this.bsRes = new System.Windows.Forms.BindingSource(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvExcel = new System.Windows.Forms.DataGridView();
            this.ilTree = new System.Windows.Forms.ImageList(this.components);
            this.ofdResFile = new System.Windows.Forms.OpenFileDialog();
            this.sfdNewFile = new System.Windows.Forms.SaveFileDialog();
            this.bnResource = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbCut = new System.Windows.Forms.ToolStripButton();
            this.tsbParse = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.ssHDMS203302 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslAppName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslLanguage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslFilePath = new System.Windows.Forms.ToolStripStatusLabel();
            this.fontDialogResource = new System.Windows.Forms.FontDialog();
            this.ODxls = new System.Windows.Forms.OpenFileDialog();
            this.SDxls = new System.Windows.Forms.SaveFileDialog();
            this.txtDebug = new System.Windows.Forms.ToolStripTextBox();
            this.msHDMS203302.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerData)).BeginInit();
            this.splitContainerData.Panel1.SuspendLayout();
            this.splitContainerData.Panel2.SuspendLayout();
            this.splitContainerData.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResource)).BeginInit();
            this.contextMenuStripPoup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsRes)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnResource)).BeginInit();
            this.bnResource.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.ssHDMS203302.SuspendLayout();
            this.SuspendLayout();
            // 
            // msHDMS203302
            // 
            this.msHDMS203302.Dock = System.Windows.Forms.DockStyle.Top;
            this.msHDMS203302.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.msHDMS203302.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.msHDMS203302.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiEdit,
            this.tsmiTool,
            this.tsmiDisplay,
            this.tsmiHelp,
            this.tsmProcessEXCEL});
            this.msHDMS203302.Location = new System.Drawing.Point(0, 29);
            this.msHDMS203302.Name = "msHDMS203302";
            this.msHDMS203302.Size = new System.Drawing.Size(1056, 25);
            this.msHDMS203302.TabIndex = 0;
            this.msHDMS203302.Text = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiOpen,
            this.tsmiClose,
            this.toolStripSeparator,
            this.tsmiSave,
            this.tsmiSaveAs,
            this.toolStripSeparator1,
            this.tsmiExit});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(75, 21);
            this.tsmiFile.Text = "文件(&F)";
            // 
            // tsmiNew
            // 
            this.tsmiNew.Image = ((System.Drawing.Image)(resources.GetObject("tsmiNew.Image")));
            this.tsmiNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiNew.Name = "tsmiNew";
            this.tsmiNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.tsmiNew.Size = new System.Drawing.Size(224, 26);
            this.tsmiNew.Text = "新建(&N)";
            this.tsmiNew.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOpen.Image")));
            this.tsmiOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.tsmiOpen.Size = new System.Drawing.Size(224, 26);
            this.tsmiOpen.Text = "打開(&O)";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiClose
            // 
            this.tsmiClose.Name = "tsmiClose";
            this.tsmiClose.Size = new System.Drawing.Size(224, 26);
            this.tsmiClose.Text = "關閉(&C)";
            this.tsmiClose.Click += new System.EventHandler(this.tsmiClose_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(221, 6);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSave.Image")));
            this.tsmiSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsmiSave.Size = new System.Drawing.Size(224, 26);
            this.tsmiSave.Text = "保存(&S)";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Size = new System.Drawing.Size(224, 26);
            this.tsmiSaveAs.Text = "另存為(&A)";
            this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(221, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(224, 26);
            this.tsmiExit.Text = "退出(&X)";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiParse,
            this.toolStripSeparator4,
            this.tsmiSelectAll,
            this.toolStripMenuItem2,
            this.tsmiFind,
            this.tsmiFindNext,
            this.tsmiReplace});
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(76, 21);
            this.tsmiEdit.Text = "編輯(&E)";
            // 
            // tsmiCut
            // 
            this.tsmiCut.Enabled = false;
            this.tsmiCut.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCut.Image")));
            this.tsmiCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tsmiCut.Size = new System.Drawing.Size(224, 26);
            this.tsmiCut.Text = "剪切(&T)";
            this.tsmiCut.Visible = false;
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCopy.Image")));
            this.tsmiCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsmiCopy.Size = new System.Drawing.Size(224, 26);
            this.tsmiCopy.Text = "複製(&C)";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiParse
            // 
            this.tsmiParse.Image = ((System.Drawing.Image)(resources.GetObject("tsmiParse.Image")));
            this.tsmiParse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiParse.Name = "tsmiParse";
            this.tsmiParse.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tsmiParse.Size = new System.Drawing.Size(224, 26);
            this.tsmiParse.Text = "粘貼(&P)";
            this.tsmiParse.Click += new System.EventHandler(this.tsmiParse_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(221, 6);
            this.toolStripSeparator4.Visible = false;
            // 
            // tsmiSelectAll
            // 
            this.tsmiSelectAll.Name = "tsmiSelectAll";
            this.tsmiSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.tsmiSelectAll.Size = new System.Drawing.Size(224, 26);
            this.tsmiSelectAll.Text = "全選(&A)";
            this.tsmiSelectAll.Click += new System.EventHandler(this.tsmiSelectAll_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(221, 6);
            // 
            // tsmiFind
            // 
            this.tsmiFind.Name = "tsmiFind";
            this.tsmiFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.tsmiFind.Size = new System.Drawing.Size(224, 26);
            this.tsmiFind.Text = "查找";
            this.tsmiFind.Click += new System.EventHandler(this.tsmiFind_Click);
            // 
            // tsmiFindNext
            // 
            this.tsmiFindNext.AutoToolTip = true;
            this.tsmiFindNext.Name = "tsmiFindNext";
            this.tsmiFindNext.ShortcutKeyDisplayString = "";
            this.tsmiFindNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.tsmiFindNext.Size = new System.Drawing.Size(224, 26);
            this.tsmiFindNext.Text = "查找下一個";
            this.tsmiFindNext.Click += new System.EventHandler(this.tsmiFindNext_Click);
            // 
            // tsmiReplace
            // 
            this.tsmiReplace.Name = "tsmiReplace";
            this.tsmiReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.tsmiReplace.Size = new System.Drawing.Size(224, 26);
            this.tsmiReplace.Text = "替換";
            this.tsmiReplace.Click += new System.EventHandler(this.tsmiReplace_Click);
            // 
            // tsmiTool
            // 
            this.tsmiTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOption,
            this.tsmiLanguage});
            this.tsmiTool.Name = "tsmiTool";
            this.tsmiTool.Size = new System.Drawing.Size(76, 21);
            this.tsmiTool.Text = "工具(&T)";
            // 
            // tsmiOption
            // 
            this.tsmiOption.Name = "tsmiOption";
            this.tsmiOption.Size = new System.Drawing.Size(224, 26);
            this.tsmiOption.Text = "選項(&O)";
            this.tsmiOption.Click += new System.EventHandler(this.tsmiOption_Click);
            // 
            // tsmiLanguage
            // 
            this.tsmiLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCHS,
            this.tsmiZHT,
            this.tsmiEN});
            this.tsmiLanguage.Name = "tsmiLanguage";
            this.tsmiLanguage.Size = new System.Drawing.Size(224, 26);
            this.tsmiLanguage.Text = "語言";
            // 
            // tsmiCHS
            // 
            this.tsmiCHS.Name = "tsmiCHS";
            this.tsmiCHS.Size = new System.Drawing.Size(168, 26);
            this.tsmiCHS.Text = "中文(簡體)";
            this.tsmiCHS.Click += new System.EventHandler(this.tsmiCHS_Click);
            // 
            // tsmiZHT
            // 
            this.tsmiZHT.Name = "tsmiZHT";
            this.tsmiZHT.Size = new System.Drawing.Size(168, 26);
            this.tsmiZHT.Text = "中文(繁體)";
            this.tsmiZHT.Click += new System.EventHandler(this.tsmiZHT_Click);
            // 
            // tsmiEN
            // 
            this.tsmiEN.Name = "tsmiEN";
            this.tsmiEN.Size = new System.Drawing.Size(168, 26);
            this.tsmiEN.Text = "英文";
            this.tsmiEN.Click += new System.EventHandler(this.tsmiEN_Click);
            // 
            // tsmiDisplay
            // 
            this.tsmiDisplay.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFont,
            this.tsmiTree});
            this.tsmiDisplay.Name = "tsmiDisplay";
            this.tsmiDisplay.Size = new System.Drawing.Size(78, 21);
            this.tsmiDisplay.Text = "顯示(&D)";
            // 
            // tsmiFont
            // 
            this.tsmiFont.Name = "tsmiFont";
            this.tsmiFont.Size = new System.Drawing.Size(175, 26);
            this.tsmiFont.Text = "字體";
            this.tsmiFont.Click += new System.EventHandler(this.tsmiFont_Click);
            // 
            // tsmiTree
            // 
            this.tsmiTree.Name = "tsmiTree";
            this.tsmiTree.Size = new System.Drawing.Size(175, 26);
            this.tsmiTree.Text = "顯示結構樹";
            this.tsmiTree.Visible = false;
            this.tsmiTree.Click += new System.EventHandler(this.tsmiTree_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbout});
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new System.Drawing.Size(78, 21);
            this.tsmiHelp.Text = "幫助(&H)";
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(158, 26);
            this.tsmiAbout.Text = "關於(&A)...";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // tsmProcessEXCEL
            // 
            this.tsmProcessEXCEL.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmExportExcel,
            this.tsmLoadExcel,
            this.tsmExecuteTrans});
            this.tsmProcessEXCEL.Name = "tsmProcessEXCEL";
            this.tsmProcessEXCEL.Size = new System.Drawing.Size(109, 21);
            this.tsmProcessEXCEL.Text = "EXCEL處理";
            // 
            // tsmExportExcel
            // 
            this.tsmExportExcel.Name = "tsmExportExcel";
            this.tsmExportExcel.Size = new System.Drawing.Size(228, 26);
            this.tsmExportExcel.Text = "匯出未翻譯EXCEL";
            this.tsmExportExcel.Click += new System.EventHandler(this.tsmExportExcel_Click);
            // 
            // tsmLoadExcel
            // 
            this.tsmLoadExcel.Name = "tsmLoadExcel";
            this.tsmLoadExcel.Size = new System.Drawing.Size(228, 26);
            this.tsmLoadExcel.Text = "載入翻譯EXCEL";
            this.tsmLoadExcel.Click += new System.EventHandler(this.tsmLoadExcel_Click);
            // 
            // tsmExecuteTrans
            // 
            this.tsmExecuteTrans.Name = "tsmExecuteTrans";
            this.tsmExecuteTrans.Size = new System.Drawing.Size(228, 26);
            this.tsmExecuteTrans.Text = "執行翻譯轉換";
            this.tsmExecuteTrans.Click += new System.EventHandler(this.tsmExecuteTrans_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.tvNode);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerData);
            this.splitContainerMain.Size = new System.Drawing.Size(1056, 634);
            this.splitContainerMain.SplitterDistance = 264;
            this.splitContainerMain.SplitterWidth = 5;
            this.splitContainerMain.TabIndex = 3;
            // 
            // tvNode
            // 
            this.tvNode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvNode.FullRowSelect = true;
            this.tvNode.HideSelection = false;
            this.tvNode.Location = new System.Drawing.Point(0, 0);
            this.tvNode.Margin = new System.Windows.Forms.Padding(4);
            this.tvNode.Name = "tvNode";
            treeNode1.Name = "節點4";
            treeNode1.Text = "Text";
            treeNode2.Name = "節點2";
            treeNode2.Text = "HDMS203302";
            treeNode3.Name = "節點3";
            treeNode3.Text = "String";
            treeNode4.ImageIndex = 0;
            treeNode4.Name = "節點1";
            treeNode4.Text = "HDLanguageSet";
            treeNode5.ImageIndex = 1;
            treeNode5.Name = "節點0";
            treeNode5.Text = "HDLanguageSet.hdres";
            this.tvNode.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5});
            this.tvNode.Size = new System.Drawing.Size(264, 634);
            this.tvNode.TabIndex = 0;
            this.tvNode.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvNode_AfterSelect);
            // 
            // splitContainerData
            // 
            this.splitContainerData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerData.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerData.Location = new System.Drawing.Point(0, 0);
            this.splitContainerData.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainerData.Name = "splitContainerData";
            this.splitContainerData.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerData.Panel1
            // 
            this.splitContainerData.Panel1.Controls.Add(this.cbShowFilter);
            this.splitContainerData.Panel1.Controls.Add(this.label2);
            this.splitContainerData.Panel1.Controls.Add(this.cbResType);
            this.splitContainerData.Panel1.Controls.Add(this.label1);
            this.splitContainerData.Panel1Collapsed = true;
            // 
            // splitContainerData.Panel2
            // 
            this.splitContainerData.Panel2.Controls.Add(this.tabControl1);
            this.splitContainerData.Size = new System.Drawing.Size(787, 634);
            this.splitContainerData.SplitterDistance = 47;
            this.splitContainerData.SplitterWidth = 5;
            this.splitContainerData.TabIndex = 1;
            // 
            // cbShowFilter
            // 
            this.cbShowFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShowFilter.FormattingEnabled = true;
            this.cbShowFilter.Items.AddRange(new object[] {
            "未翻譯的資源",
            "與來源檔區別的資源",
            "所有資源"});
            this.cbShowFilter.Location = new System.Drawing.Point(348, 12);
            this.cbShowFilter.Margin = new System.Windows.Forms.Padding(4);
            this.cbShowFilter.Name = "cbShowFilter";
            this.cbShowFilter.Size = new System.Drawing.Size(160, 23);
            this.cbShowFilter.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(265, 21);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "顯示過濾：";
            // 
            // cbResType
            // 
            this.cbResType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResType.FormattingEnabled = true;
            this.cbResType.Items.AddRange(new object[] {
            "字符串資源",
            "界面資源"});
            this.cbResType.Location = new System.Drawing.Point(84, 12);
            this.cbResType.Margin = new System.Windows.Forms.Padding(4);
            this.cbResType.Name = "cbResType";
            this.cbResType.Size = new System.Drawing.Size(160, 23);
            this.cbResType.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 22);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "資源類型：";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(787, 634);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvResource);
            this.tabPage1.Controls.Add(this.progressBar1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(779, 605);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "目前語言檔";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvResource
            // 
            this.dgvResource.AllowUserToAddRows = false;
            this.dgvResource.AllowUserToOrderColumns = true;
            this.dgvResource.AutoGenerateColumns = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResource.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvResource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResource.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AppID,
            this.AppName,
            this.Class_Id,
            this.ClassName,
            this.ResType,
            this.ctlID,
            this.ctlType,
            this.ResValue,
            this.Version,
            this.Translate,
            this.RefResValue,
            this.RefResVersion,
            this.CurrentResValue,
            this.CurrentResVersion});
            this.dgvResource.ContextMenuStrip = this.contextMenuStripPoup;
            this.dgvResource.DataSource = this.bsRes;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResource.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResource.Enabled = false;
            this.dgvResource.Location = new System.Drawing.Point(3, 26);
            this.dgvResource.Margin = new System.Windows.Forms.Padding(4);
            this.dgvResource.Name = "dgvResource";
            this.dgvResource.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResource.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvResource.RowHeadersWidth = 51;
            this.dgvResource.RowTemplate.Height = 40;
            this.dgvResource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResource.ShowCellToolTips = false;
            this.dgvResource.Size = new System.Drawing.Size(773, 576);
            this.dgvResource.TabIndex = 1;
            this.dgvResource.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResource_CellEndEdit);
            this.dgvResource.RowHeightChanged += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvResource_RowHeightChanged);
            this.dgvResource.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvResource_RowPostPaint);
            this.dgvResource.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvResource_RowPrePaint);
            // 
            // AppID
            // 
            this.AppID.DataPropertyName = "AppID";
            this.AppID.Frozen = true;
            this.AppID.HeaderText = "程序編號";
            this.AppID.MinimumWidth = 6;
            this.AppID.Name = "AppID";
            this.AppID.ReadOnly = true;
            this.AppID.Visible = false;
            this.AppID.Width = 125;
            // 
            // AppName
            // 
            this.AppName.DataPropertyName = "AppName";
            this.AppName.Frozen = true;
            this.AppName.HeaderText = "程序名稱";
            this.AppName.MinimumWidth = 6;
            this.AppName.Name = "AppName";
            this.AppName.ReadOnly = true;
            this.AppName.Visible = false;
            this.AppName.Width = 125;
            // 
            // Class_Id
            // 
            this.Class_Id.DataPropertyName = "Class_Id";
            this.Class_Id.Frozen = true;
            this.Class_Id.HeaderText = "類編號";
            this.Class_Id.MinimumWidth = 6;
            this.Class_Id.Name = "Class_Id";
            this.Class_Id.ReadOnly = true;
            this.Class_Id.Visible = false;
            this.Class_Id.Width = 125;
            // 
            // ClassName
            // 
            this.ClassName.DataPropertyName = "ClassName";
            this.ClassName.Frozen = true;
            this.ClassName.HeaderText = "類名稱";
            this.ClassName.MinimumWidth = 6;
            this.ClassName.Name = "ClassName";
            this.ClassName.ReadOnly = true;
            this.ClassName.Visible = false;
            this.ClassName.Width = 125;
            // 
            // ResType
            // 
            this.ResType.DataPropertyName = "ResType";
            this.ResType.Frozen = true;
            this.ResType.HeaderText = "資源類型";
            this.ResType.MinimumWidth = 6;
            this.ResType.Name = "ResType";
            this.ResType.ReadOnly = true;
            this.ResType.Visible = false;
            this.ResType.Width = 125;
            // 
            // ctlID
            // 
            this.ctlID.DataPropertyName = "ctlID";
            this.ctlID.Frozen = true;
            this.ctlID.HeaderText = "資源ID";
            this.ctlID.MinimumWidth = 6;
            this.ctlID.Name = "ctlID";
            this.ctlID.ReadOnly = true;
            this.ctlID.Visible = false;
            this.ctlID.Width = 125;
            // 
            // ctlType
            // 
            this.ctlType.DataPropertyName = "ctlType";
            this.ctlType.Frozen = true;
            this.ctlType.HeaderText = "控件類型";
            this.ctlType.MinimumWidth = 6;
            this.ctlType.Name = "ctlType";
            this.ctlType.ReadOnly = true;
            this.ctlType.Visible = false;
            this.ctlType.Width = 125;
            // 
            // ResValue
            // 
            this.ResValue.DataPropertyName = "ResValue";
            this.ResValue.Frozen = true;
            this.ResValue.HeaderText = "系統資源值";
            this.ResValue.MinimumWidth = 6;
            this.ResValue.Name = "ResValue";
            this.ResValue.ReadOnly = true;
            this.ResValue.Visible = false;
            this.ResValue.Width = 200;
            // 
            // Version
            // 
            this.Version.DataPropertyName = "Version";
            this.Version.Frozen = true;
            this.Version.HeaderText = "資源版本";
            this.Version.MinimumWidth = 6;
            this.Version.Name = "Version";
            this.Version.ReadOnly = true;
            this.Version.Visible = false;
            this.Version.Width = 125;
            // 
            // Translate
            // 
            this.Translate.DataPropertyName = "Translate";
            this.Translate.Frozen = true;
            this.Translate.HeaderText = "是否翻譯";
            this.Translate.MinimumWidth = 6;
            this.Translate.Name = "Translate";
            this.Translate.ReadOnly = true;
            this.Translate.Visible = false;
            this.Translate.Width = 125;
            // 
            // RefResValue
            // 
            this.RefResValue.DataPropertyName = "RefResValue";
            this.RefResValue.Frozen = true;
            this.RefResValue.HeaderText = "參照檔資源值";
            this.RefResValue.MinimumWidth = 6;
            this.RefResValue.Name = "RefResValue";
            this.RefResValue.ReadOnly = true;
            this.RefResValue.Width = 200;
            // 
            // RefResVersion
            // 
            this.RefResVersion.DataPropertyName = "RefResVersion";
            this.RefResVersion.HeaderText = "參照資源版本";
            this.RefResVersion.MinimumWidth = 6;
            this.RefResVersion.Name = "RefResVersion";
            this.RefResVersion.ReadOnly = true;
            this.RefResVersion.Visible = false;
            this.RefResVersion.Width = 125;
            // 
            // CurrentResValue
            // 
            this.CurrentResValue.DataPropertyName = "CurrentResValue";
            this.CurrentResValue.HeaderText = "當前資源值";
            this.CurrentResValue.MinimumWidth = 6;
            this.CurrentResValue.Name = "CurrentResValue";
            this.CurrentResValue.Width = 200;
            // 
            // CurrentResVersion
            // 
            this.CurrentResVersion.DataPropertyName = "CurrentResVersion";
            this.CurrentResVersion.HeaderText = "當前資版本";
            this.CurrentResVersion.MinimumWidth = 6;
            this.CurrentResVersion.Name = "CurrentResVersion";
            this.CurrentResVersion.ReadOnly = true;
            this.CurrentResVersion.Visible = false;
            this.CurrentResVersion.Width = 125;
            // 
            // contextMenuStripPoup
            // 
            this.contextMenuStripPoup.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripPoup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTranslate,
            this.tsmiNoTranslate,
            this.tsmiColumn,
            this.tsmiChangeRefernce,
            this.toolStripMenuItem1,
            this.tsmiShowNoTranslate});
            this.contextMenuStripPoup.Name = "contextMenuStrip1";
            this.contextMenuStripPoup.Size = new System.Drawing.Size(217, 140);
            // 
            // tsmiTranslate
            // 
            this.tsmiTranslate.Name = "tsmiTranslate";
            this.tsmiTranslate.Size = new System.Drawing.Size(216, 26);
            this.tsmiTranslate.Text = "翻譯此資源";
            this.tsmiTranslate.Click += new System.EventHandler(this.tsmiTranslate_Click);
            // 
            // tsmiNoTranslate
            // 
            this.tsmiNoTranslate.Name = "tsmiNoTranslate";
            this.tsmiNoTranslate.Size = new System.Drawing.Size(216, 26);
            this.tsmiNoTranslate.Text = "不翻譯此資源";
            this.tsmiNoTranslate.Click += new System.EventHandler(this.tsmiNoTranslate_Click);
            // 
            // tsmiColumn
            // 
            this.tsmiColumn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAPPID,
            this.tsmiAppName,
            this.tsmiClassID,
            this.tsmiClassName,
            this.tsmiResType,
            this.tsmiResID,
            this.tsmiCtlType,
            this.tsmiSysResValue,
            this.tsmiSysResVersion,
            this.tsmiIsTranslate,
            this.tsmiRefResValue,
            this.tsmiRefResVersion,
            this.tsmiCurrentResValue,
            this.tsmiCurrentResVersion});
            this.tsmiColumn.Name = "tsmiColumn";
            this.tsmiColumn.Size = new System.Drawing.Size(216, 26);
            this.tsmiColumn.Text = "顯示列";
            // 
            // tsmiAPPID
            // 
            this.tsmiAPPID.Name = "tsmiAPPID";
            this.tsmiAPPID.Size = new System.Drawing.Size(196, 26);
            this.tsmiAPPID.Tag = "0";
            this.tsmiAPPID.Text = "程序編號";
            this.tsmiAPPID.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiAppName
            // 
            this.tsmiAppName.Name = "tsmiAppName";
            this.tsmiAppName.Size = new System.Drawing.Size(196, 26);
            this.tsmiAppName.Tag = "1";
            this.tsmiAppName.Text = "程序名稱";
            this.tsmiAppName.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiClassID
            // 
            this.tsmiClassID.Name = "tsmiClassID";
            this.tsmiClassID.Size = new System.Drawing.Size(196, 26);
            this.tsmiClassID.Tag = "2";
            this.tsmiClassID.Text = "類編號";
            this.tsmiClassID.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiClassName
            // 
            this.tsmiClassName.Name = "tsmiClassName";
            this.tsmiClassName.Size = new System.Drawing.Size(196, 26);
            this.tsmiClassName.Tag = "3";
            this.tsmiClassName.Text = "類名稱";
            this.tsmiClassName.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiResType
            // 
            this.tsmiResType.Name = "tsmiResType";
            this.tsmiResType.Size = new System.Drawing.Size(196, 26);
            this.tsmiResType.Tag = "4";
            this.tsmiResType.Text = "資源類型";
            this.tsmiResType.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiResID
            // 
            this.tsmiResID.Name = "tsmiResID";
            this.tsmiResID.Size = new System.Drawing.Size(196, 26);
            this.tsmiResID.Tag = "5";
            this.tsmiResID.Text = "資源ID";
            this.tsmiResID.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiCtlType
            // 
            this.tsmiCtlType.Name = "tsmiCtlType";
            this.tsmiCtlType.Size = new System.Drawing.Size(196, 26);
            this.tsmiCtlType.Tag = "6";
            this.tsmiCtlType.Text = "控件類型";
            this.tsmiCtlType.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiSysResValue
            // 
            this.tsmiSysResValue.Name = "tsmiSysResValue";
            this.tsmiSysResValue.Size = new System.Drawing.Size(196, 26);
            this.tsmiSysResValue.Tag = "7";
            this.tsmiSysResValue.Text = "系統資源值";
            this.tsmiSysResValue.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiSysResVersion
            // 
            this.tsmiSysResVersion.Name = "tsmiSysResVersion";
            this.tsmiSysResVersion.Size = new System.Drawing.Size(196, 26);
            this.tsmiSysResVersion.Tag = "8";
            this.tsmiSysResVersion.Text = "系統資源版本";
            this.tsmiSysResVersion.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiIsTranslate
            // 
            this.tsmiIsTranslate.Name = "tsmiIsTranslate";
            this.tsmiIsTranslate.Size = new System.Drawing.Size(196, 26);
            this.tsmiIsTranslate.Tag = "9";
            this.tsmiIsTranslate.Text = "是否翻譯";
            this.tsmiIsTranslate.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiRefResValue
            // 
            this.tsmiRefResValue.Checked = true;
            this.tsmiRefResValue.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRefResValue.Name = "tsmiRefResValue";
            this.tsmiRefResValue.Size = new System.Drawing.Size(196, 26);
            this.tsmiRefResValue.Tag = "10";
            this.tsmiRefResValue.Text = "參照檔資源值";
            this.tsmiRefResValue.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiRefResVersion
            // 
            this.tsmiRefResVersion.Name = "tsmiRefResVersion";
            this.tsmiRefResVersion.Size = new System.Drawing.Size(196, 26);
            this.tsmiRefResVersion.Tag = "11";
            this.tsmiRefResVersion.Text = "參照資源版本";
            this.tsmiRefResVersion.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiCurrentResValue
            // 
            this.tsmiCurrentResValue.Checked = true;
            this.tsmiCurrentResValue.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurrentResValue.Name = "tsmiCurrentResValue";
            this.tsmiCurrentResValue.Size = new System.Drawing.Size(196, 26);
            this.tsmiCurrentResValue.Tag = "12";
            this.tsmiCurrentResValue.Text = "當前資源值";
            this.tsmiCurrentResValue.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiCurrentResVersion
            // 
            this.tsmiCurrentResVersion.Name = "tsmiCurrentResVersion";
            this.tsmiCurrentResVersion.Size = new System.Drawing.Size(196, 26);
            this.tsmiCurrentResVersion.Tag = "13";
            this.tsmiCurrentResVersion.Text = "當前資版本";
            this.tsmiCurrentResVersion.Click += new System.EventHandler(this.tsmiAPPID_Click);
            // 
            // tsmiChangeRefernce
            // 
            this.tsmiChangeRefernce.Name = "tsmiChangeRefernce";
            this.tsmiChangeRefernce.Size = new System.Drawing.Size(216, 26);
            this.tsmiChangeRefernce.Text = "更改參照檔";
            this.tsmiChangeRefernce.Click += new System.EventHandler(this.tsmiChangeRefernce_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(213, 6);
            // 
            // tsmiShowNoTranslate
            // 
            this.tsmiShowNoTranslate.Name = "tsmiShowNoTranslate";
            this.tsmiShowNoTranslate.Size = new System.Drawing.Size(216, 26);
            this.tsmiShowNoTranslate.Text = "顯示不翻譯的資源";
            this.tsmiShowNoTranslate.Click += new System.EventHandler(this.tsmiShowNoTranslate_Click);
            // 
            // bsRes
            // 
            this.bsRes.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bsRes_AddingNew);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(3, 3);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(773, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvExcel);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(779, 607);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "載入EXCEL";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvExcel
            // 
            this.dgvExcel.AllowUserToAddRows = false;
            this.dgvExcel.AllowUserToDeleteRows = false;
            this.dgvExcel.AllowUserToOrderColumns = true;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExcel.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvExcel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExcel.ContextMenuStrip = this.contextMenuStripPoup;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExcel.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvExcel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvExcel.Location = new System.Drawing.Point(3, 3);
            this.dgvExcel.Margin = new System.Windows.Forms.Padding(4);
            this.dgvExcel.Name = "dgvExcel";
            this.dgvExcel.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExcel.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvExcel.RowHeadersWidth = 51;
            this.dgvExcel.RowTemplate.Height = 40;
            this.dgvExcel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExcel.ShowCellToolTips = false;
            this.dgvExcel.Size = new System.Drawing.Size(773, 601);
            this.dgvExcel.TabIndex = 2;
            // 
            // ilTree
            // 
            this.ilTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTree.ImageStream")));
            this.ilTree.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTree.Images.SetKeyName(0, "dbback.bmp");
            this.ilTree.Images.SetKeyName(1, "48file.jpg");
            // 
            // ofdResFile
            // 
            this.ofdResFile.Filter = "*.hdres|*.hdres|*.*|*.*";
            // 
            // sfdNewFile
            // 
            this.sfdNewFile.Filter = "*.hdres|*.hdres|*.*|*.*";
            // 
            // bnResource
            // 
            this.bnResource.AddNewItem = null;
            this.bnResource.BindingSource = this.bsRes;
            this.bnResource.CountItem = this.bindingNavigatorCountItem;
            this.bnResource.DeleteItem = null;
            this.bnResource.Dock = System.Windows.Forms.DockStyle.None;
            this.bnResource.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.bnResource.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.toolStripSeparator2,
            this.tsbCopy,
            this.tsbCut,
            this.tsbParse,
            this.toolStripSeparator5,
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.bindingNavigatorAddNewItem,
            this.bindingNavigatorDeleteItem,
            this.toolStripSeparator6,
            this.tsbAbout,
            this.txtDebug});
            this.bnResource.Location = new System.Drawing.Point(4, 0);
            this.bnResource.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bnResource.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bnResource.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bnResource.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bnResource.Name = "bnResource";
            this.bnResource.PositionItem = this.bindingNavigatorPositionItem;
            this.bnResource.Size = new System.Drawing.Size(756, 29);
            this.bnResource.TabIndex = 4;
            this.bnResource.Text = "bindingNavigator1";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(37, 26);
            this.bindingNavigatorCountItem.Text = "/{0}";
            this.bindingNavigatorCountItem.ToolTipText = "總項數";
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(29, 26);
            this.tsbNew.Text = "新建(&N)";
            this.tsbNew.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(29, 26);
            this.tsbOpen.Text = "打開(&O)";
            this.tsbOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(29, 26);
            this.tsbSave.Text = "保存(&S)";
            this.tsbSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 29);
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(29, 26);
            this.tsbCopy.Text = "複製(&C)";
            this.tsbCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsbCut
            // 
            this.tsbCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCut.Enabled = false;
            this.tsbCut.Image = ((System.Drawing.Image)(resources.GetObject("tsbCut.Image")));
            this.tsbCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCut.Name = "tsbCut";
            this.tsbCut.Size = new System.Drawing.Size(29, 26);
            this.tsbCut.Text = "剪切(&U)";
            this.tsbCut.Visible = false;
            this.tsbCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsbParse
            // 
            this.tsbParse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbParse.Image = ((System.Drawing.Image)(resources.GetObject("tsbParse.Image")));
            this.tsbParse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbParse.Name = "tsbParse";
            this.tsbParse.Size = new System.Drawing.Size(29, 26);
            this.tsbParse.Text = "粘貼(&P)";
            this.tsbParse.Click += new System.EventHandler(this.tsmiParse_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 29);
            this.toolStripSeparator5.Visible = false;
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(29, 26);
            this.bindingNavigatorMoveFirstItem.Text = "移到第一條記錄";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(29, 26);
            this.bindingNavigatorMovePreviousItem.Text = "移到上一條記錄";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 29);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "位置";
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Font = new System.Drawing.Font("Microsoft JhengHei UI", 10.2F);
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "當前位置";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 29);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(29, 26);
            this.bindingNavigatorMoveNextItem.Text = "移到下一條記錄";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(29, 26);
            this.bindingNavigatorMoveLastItem.Text = "移到最後一條記錄";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 29);
            // 
            // bindingNavigatorAddNewItem
            // 
            this.bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorAddNewItem.Enabled = false;
            this.bindingNavigatorAddNewItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorAddNewItem.Image")));
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorAddNewItem.Size = new System.Drawing.Size(29, 26);
            this.bindingNavigatorAddNewItem.Text = "新添";
            this.bindingNavigatorAddNewItem.Visible = false;
            this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
            // 
            // bindingNavigatorDeleteItem
            // 
            this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(29, 26);
            this.bindingNavigatorDeleteItem.Text = "刪除";
            this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 29);
            // 
            // tsbAbout
            // 
            this.tsbAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsbAbout.Image")));
            this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAbout.Name = "tsbAbout";
            this.tsbAbout.Size = new System.Drawing.Size(29, 26);
            this.tsbAbout.Text = "幫助(&L)";
            this.tsbAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.ssHDMS203302);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainerMain);
            this.toolStripContainer1.ContentPanel.Margin = new System.Windows.Forms.Padding(4);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1056, 634);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1056, 716);
            this.toolStripContainer1.TabIndex = 5;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.bnResource);
            // 
            // ssHDMS203302
            // 
            this.ssHDMS203302.Dock = System.Windows.Forms.DockStyle.None;
            this.ssHDMS203302.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssHDMS203302.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tssVersion,
            this.toolStripStatusLabel2,
            this.tsslAppName,
            this.toolStripStatusLabel3,
            this.tsslLanguage,
            this.toolStripStatusLabel4,
            this.tsslFilePath});
            this.ssHDMS203302.Location = new System.Drawing.Point(0, 0);
            this.ssHDMS203302.Name = "ssHDMS203302";
            this.ssHDMS203302.Size = new System.Drawing.Size(1056, 28);
            this.ssHDMS203302.TabIndex = 5;
            this.ssHDMS203302.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(78, 22);
            this.toolStripStatusLabel1.Text = "資源版本";
            // 
            // tssVersion
            // 
            this.tssVersion.Name = "tssVersion";
            this.tssVersion.Size = new System.Drawing.Size(34, 22);
            this.tssVersion.Text = "1.0";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(129, 22);
            this.toolStripStatusLabel2.Text = "資源所屬程序集";
            // 
            // tsslAppName
            // 
            this.tsslAppName.Name = "tsslAppName";
            this.tsslAppName.Size = new System.Drawing.Size(129, 22);
            this.tsslAppName.Text = "MultiLanguage";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(78, 22);
            this.toolStripStatusLabel3.Text = "文檔語言";
            // 
            // tsslLanguage
            // 
            this.tsslLanguage.Name = "tsslLanguage";
            this.tsslLanguage.Size = new System.Drawing.Size(78, 22);
            this.tsslLanguage.Text = "簡體中文";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(78, 22);
            this.toolStripStatusLabel4.Text = "文檔路徑";
            // 
            // tsslFilePath
            // 
            this.tsslFilePath.Name = "tsslFilePath";
            this.tsslFilePath.Size = new System.Drawing.Size(184, 22);
            this.tsslFilePath.Text = "E:\\HDLanguage.hdres";
            // 
            // fontDialogResource
            // 
            this.fontDialogResource.Color = System.Drawing.SystemColors.ControlText;
            this.fontDialogResource.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            // 
            // ODxls
            // 
            this.ODxls.Filter = "*.xlsx|*.xlsx|*.xls|*.xls|*.*|*.*";
            // 
            // SDxls
            // 
            this.SDxls.Filter = "*.xls|*.xls|*.*|*.*";
            // 
            // txtDebug
            // 
            this.txtDebug.Font = new System.Drawing.Font("Microsoft JhengHei UI", 10.2F);
            this.txtDebug.Name = "txtDebug";
            this.txtDebug.Size = new System.Drawing.Size(200, 29);
            // 
            // HDMS203302
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1056, 716);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.msHDMS203302);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "HDMS203302";
            this.Text = "HAMS203302多語言工具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HDMS203302_FormClosing);
            this.Load += new System.EventHandler(this.HDMS203302_Load);
            this.msHDMS203302.ResumeLayout(false);
            this.msHDMS203302.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerData.Panel1.ResumeLayout(false);
            this.splitContainerData.Panel1.PerformLayout();
            this.splitContainerData.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerData)).EndInit();
            this.splitContainerData.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResource)).EndInit();
            this.contextMenuStripPoup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsRes)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnResource)).EndInit();
            this.bnResource.ResumeLayout(false);
            this.bnResource.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ssHDMS203302.ResumeLayout(false);
            this.ssHDMS203302.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Data.DataSet _dstCurrentDataset;
        private System.Data.DataSet _dstNewDataset;
        private string _strcurrentFile;
        private bool _bChanged;
        private bool _bAdvanceMode;
        private System.Drawing.Font _tmpFont;
        private FindResource _FindDialog = null;
        private System.Windows.Forms.MenuStrip msHDMS203302;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiTool;
        private System.Windows.Forms.ToolStripMenuItem tsmiOption;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.TreeView tvNode;
        private System.Windows.Forms.ImageList ilTree;
        private System.Windows.Forms.OpenFileDialog ofdResFile;
        private System.Windows.Forms.BindingSource bsRes;
        private System.Windows.Forms.SaveFileDialog sfdNewFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiClose;
        private System.Windows.Forms.BindingNavigator bnResource;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbCut;
        private System.Windows.Forms.ToolStripButton tsbCopy;
        private System.Windows.Forms.ToolStripButton tsbParse;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbAbout;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip ssHDMS203302;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel tssVersion;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel tsslAppName;
        private System.Windows.Forms.ToolStripMenuItem tsmiLanguage;
        private System.Windows.Forms.ToolStripMenuItem tsmiCHS;
        private System.Windows.Forms.ToolStripMenuItem tsmiZHT;
        private System.Windows.Forms.ToolStripMenuItem tsmiEN;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.FontDialog fontDialogResource;
        private System.Windows.Forms.ToolStripMenuItem tsmiDisplay;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiParse;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tsmiFind;
        private System.Windows.Forms.ToolStripMenuItem tsmiFindNext;
        private System.Windows.Forms.ToolStripMenuItem tsmiReplace;
        private System.Windows.Forms.ToolStripMenuItem tsmiFont;
        private System.Windows.Forms.ToolStripMenuItem tsmiTree;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel tsslLanguage;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel tsslFilePath;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPoup;
        private System.Windows.Forms.ToolStripMenuItem tsmiNoTranslate;
        private System.Windows.Forms.SplitContainer splitContainerData;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbResType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbShowFilter;
        private System.Windows.Forms.ToolStripMenuItem tsmiColumn;
        private System.Windows.Forms.ToolStripMenuItem tsmiAPPID;
        private System.Windows.Forms.ToolStripMenuItem tsmiAppName;
        private System.Windows.Forms.ToolStripMenuItem tsmiClassID;
        private System.Windows.Forms.ToolStripMenuItem tsmiClassName;
        private System.Windows.Forms.ToolStripMenuItem tsmiResType;
        private System.Windows.Forms.ToolStripMenuItem tsmiResID;
        private System.Windows.Forms.ToolStripMenuItem tsmiCtlType;
        private System.Windows.Forms.ToolStripMenuItem tsmiSysResValue;
        private System.Windows.Forms.ToolStripMenuItem tsmiSysResVersion;
        private System.Windows.Forms.ToolStripMenuItem tsmiIsTranslate;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefResValue;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefResVersion;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurrentResValue;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurrentResVersion;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangeRefernce;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowNoTranslate;
        private System.Windows.Forms.ToolStripMenuItem tsmiTranslate;
        private System.Windows.Forms.ToolStripMenuItem tsmProcessEXCEL;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dgvResource;
        private System.Windows.Forms.DataGridViewTextBoxColumn AppID;
        private System.Windows.Forms.DataGridViewTextBoxColumn AppName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Class_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClassName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ctlID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ctlType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn Version;
        private System.Windows.Forms.DataGridViewTextBoxColumn Translate;
        private System.Windows.Forms.DataGridViewTextBoxColumn RefResValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn RefResVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrentResValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrentResVersion;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgvExcel;
        private System.Windows.Forms.ToolStripMenuItem tsmLoadExcel;
        private System.Windows.Forms.ToolStripMenuItem tsmExecuteTrans;
        private System.Windows.Forms.OpenFileDialog ODxls;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolStripMenuItem tsmExportExcel;
        private System.Windows.Forms.SaveFileDialog SDxls;
        private System.Windows.Forms.ToolStripTextBox txtDebug;
    }
}
