/*
 * Lists deployed devices in a grid and, for the selected one, pulls card IDs from the device and
 * adds each one to the database. The Load handler binds the device table's DefaultView to the
 * grid, and the Execute handler later casts that DataSource back to read the selected row's
 * fields. For recognised RAC/HTA models it first reads the system parameters into a 64-byte
 * buffer, then calls DumpCardOnly, then hands each returned card ID to clInsertCardEmp while it
 * advances the progress bar. InsertCardEMP and getEmpID build Card, EMP and Card_Emp rows with SQL
 * text through the shared _op.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommLibrary;
using System.Runtime.InteropServices;//For DLLImport 
using System.Security;//For SuppressUnmanagedCodeSecurity
using System.Data.SqlClient;


namespace SyviDex
{
    /// <summary>
    ///指紋讀卡機設定
    /// </summary>
    public class frmFPReaderSet : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read-only, full-row-select grid; the handler reads only CurrentRow.Index from it and
        /// takes every value from the bound DataView.
        /// </summary>
        private System.Windows.Forms.DataGridView dvgDeviceFP;
        private System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripButton tsBtnExit;
        /// <summary>
        /// These buttons, together with tsBtenRework, tsBtnDelete, tsBtnSave and tsBtnCancel, are
        /// created disabled, and Save and Cancel are also hidden.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsBtnNew;
        private System.Windows.Forms.ToolStripButton tsBtenRework;
        private System.Windows.Forms.ToolStripButton tsBtnDelete;
        private System.Windows.Forms.ToolStripButton tsBtnSave;
        private System.Windows.Forms.ToolStripButton tsBtnCancel;
        /// <summary>
        /// Bound through DataPropertyName "DeployDeviceName"; MultiLanguageTrans finds it by its
        /// Name "Column1".
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        /// <summary>
        /// Its Click runs tsbGetFP_Click, the whole dump-and-insert sequence.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbGetFPex;
        /// <summary>
        /// Each run sets Minimum and Maximum but never resets Value, so a model that matches no
        /// branch leaves the bar where the previous run left it.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// One Operation instance runs all the SQL in InsertCardEMP and getEmpID.
        /// </summary>
        protected BusinessObjectAccess.Operation _op = new BusinessObjectAccess.Operation();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because the next two calls touch the tool strip,
        /// buttons and grid column that it creates.
        /// </summary>
        public frmFPReaderSet()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The toolbar text display follows the ShowToopStripText configuration value.
            CommLibrary.clToolStripText.doChange(this.MainToolStrip, CommLibrary.clHamsConfig.ShowToopStripText);

            // Replaces the designer's fixed captions with looked-up texts, so it must run after
            // InitializeComponent.
            MultiLanguageTrans();

        }

        private void MultiLanguageTrans()
        {
            // The title reuses the frmMain text keyed "tsbAutoAddUser".
            this.Text = CommMsg.GetText("HAMS", "frmMain", "", "tsbAutoAddUser");
            // Exit and Execute get shared UI texts, so their captions change together with other
            // forms.
            this.tsBtnExit.Text = CommMsg.GetText("Forms", "UI", "", "btnExit");
            this.tsbGetFPex.Text = CommMsg.GetText("Forms", "UI", "", "Execute");
            // The lookup is by the column's Name "Column1", so renaming the column breaks this
            // line.
            this.dvgDeviceFP.Columns["Column1"].HeaderText = CommMsg.GetText("Forms", "UI", "", "HDE249");  
        }


        /// <summary>
        /// 載入讀卡機清單
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownloadFP_Load(object sender, System.EventArgs e)
        {
            // doGetData reports success as a bool and exposes the loaded rows through DtCard.
            clDeviceDumpCard DeviceDumpCard = new clDeviceDumpCard();
            if (DeviceDumpCard.doGetData())
            {
                // Only the designer column bound to DeployDeviceName is shown. If doGetData fails,
                // the grid keeps no DataSource.
                this.dvgDeviceFP.AutoGenerateColumns = false;
                this.dvgDeviceFP.DataSource = DeviceDumpCard.DtCard.DefaultView;
            }
        }

        /// <summary>
        /// Exit is disabled while tsbGetFP_Click runs, so this cannot close the form mid-dump.
        /// </summary>
        private void tsBtnExit_Click(object sender, System.EventArgs e)
        {
            // The form closes only when the confirmation returns true.
            if (CommLibrary.CommMsg.MyQuestionQuit("", false))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Exit stays disabled until the end because Application.DoEvents below lets clicks through
        /// mid-run, and Exit closes the form. Any exception skips straight to re-enabling it,
        /// with no message.
        /// </summary>
        private void tsbGetFP_Click(object sender, EventArgs e)
        {
            this.tsBtnExit.Enabled = false;
            try
            {
                // Maximum is set to 100 here and later narrowed to 5 plus the card count after a
                // successful dump.
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 100;
                // Each card ID from the device is passed to this object's doInsert, one per loop
                // iteration.
                clInsertCardEmp objInsertCardEmp = new clInsertCardEmp();
                // Passed empty into DumpCardOnly, and its contents afterwards are the card IDs to
                // insert.
                List<string> FreeCardIDList = new List<string>();
                // Stays 0 unless a model branch sets it to 16 or 32 from the parameter buffer.
                int ReSend = 0;
                // If the grid has no current row, CurrentRow is null and the
                // NullReferenceException ends the run silently through the catch.
                DataView dv = (DataView)dvgDeviceFP.DataSource;
                // The grid shows only the name column, so the other device fields are read from
                // the bound DataView row at the same index.
                int i = dvgDeviceFP.CurrentRow.Index;
                // Chooses the switch branch below by exact, case-sensitive string match.
                string strDeviceType_Id = dv[i]["DeviceType_Id"].ToString();
                string sDeployDevice_Id = dv[i]["DeployDevice_Id"].ToString();
                string sDeployDevice_Name = dv[i]["DeployDeviceName"].ToString();
                byte[] buffer = new byte[64];
                int n = 0;
                // For example, "COM3" or "com3" both match after ToUpper, so such a row sends its
                // BaudRate value in place of IP_Port.
                string sIP = dv[i]["DeployDevice_IP"].ToString();
                string sPort = dv[i]["IP_Port"].ToString();
                // For a serial device the IP field holds a COM port name and the port field is
                // replaced by the baud rate, which is then passed where the port number goes.
                if (sIP.ToUpper().IndexOf("COM") >= 0)
                {
                    sPort = dv[i]["BaudRate"].ToString();
                }
                // Convert.ToInt16 throws for a device number outside -32768..32767, which ends the
                // run through the catch.
                int strDeviceNo = Convert.ToInt16(dv[i]["DeployDevice_No"].ToString());

                // Fills eprom with the device's system parameters; only eprom[19] is read
                // afterwards.
                clDeviceCommand objCommand = new clDeviceCommand();
                byte[] eprom = new byte[64];
                // Any value other than 0 after DumpCardOnly counts as failure and shows message
                // "008".
                int result = -1;
                int nAbsoluteResultCode = -1;
                // An unlisted type matches no case and falls through with no call to the device
                // and no message.
                switch (strDeviceType_Id)
                {
                    case "HTA-850PE":
                    case "HTA-850PM":
                    case "HTA-852PEF":
                    case "HTA-852PMF":
                    case "HTA-856PE":
                    case "HTA-856PM":
                    case "HTA-860PE":
                    case "HTA-860PM":
                    case "HTA-860PEF":
                    case "HTA-860PMF":
                    case "HTA-870PE":
                    case "HTA-870PM":
                    case "HTA-870PEF":
                    case "HTA-870PMF":
                    case "RAC-960PE":
                    case "RAC-960PM":
                    case "RAC-960PME":
                    case "RAC-960PMD":
                    case "RAC-960PEF":
                    case "RAC-960PMF":
                    case "RAC-970PE":
                    case "RAC-970PM":
                    case "RAC-971PE":
                    case "RAC-971PM":
                    case "RAC-970PMD":
                    case "RAC-970PEF":
                    case "RAC-970PMF":
                    case "RAC-971PEF":
                    case "RAC-971PMF":
                    case "RAC-640PE":
                    case "RAC-640PM":
                    case "RAC-970PMDF":
                    case "RAC-850PMFA":
                        // The system parameters must be read before DumpCardOnly, because
                        // eprom[19] chooses the ReSend value passed to it.
                        objCommand.doGetSystemParam940_960(sIP, sPort, strDeviceNo, sDeployDevice_Id, sDeployDevice_Name, eprom, ref nAbsoluteResultCode);

                        // DoEvents lets the bar repaint at 5 before DumpCardOnly runs.
                        this.progressBar1.Value = 5;
                        Application.DoEvents();
                        // A value of 1 gives 32; any other value gives 16.
                        if (eprom[19] == 1)
                        {
                            ReSend = 32;
                        }
                        else
                        {
                            ReSend = 16;
                        }
                        // Convert.ToInt32 throws for an empty or non-numeric port or baud value,
                        // which ends the run silently through the catch.
                        result = SDKLibrary.CommunicateTools.CHTA_DLL.DumpCardOnly(sIP, Convert.ToInt32(sPort), strDeviceNo, false, FreeCardIDList, ReSend, "RAC-960");
                        if (result == 0)
                        {
                            // The first 5 units are for the parameter read and one more is added
                            // per card. For 20 cards Maximum is 25 and Value ends at 25. Value is
                            // already 5, and 5 plus the count never exceeds Maximum.
                            progressBar1.Maximum = 5 + FreeCardIDList.Count;
                            // Cards go in list order. A throwing doInsert ends the loop through
                            // the outer catch, so earlier cards stay inserted and no message is
                            // shown.
                            for (int j = 0; j < FreeCardIDList.Count; j++)
                            {
                                string ss = FreeCardIDList[j];
                                objInsertCardEmp.doInsert(ss);
                                // Pumping messages here keeps the form painted during long lists;
                                // the row values were already copied, so a selection change has no
                                // effect on this run.
                                Application.DoEvents();
                                this.progressBar1.Value += 1;

                            }

                            // Sets the bar to full even when the list is empty.
                            this.progressBar1.Value = this.progressBar1.Maximum;
                            // Message "007" appears only when DumpCardOnly returned 0.
                            MessageBox.Show(CommMsg.GetTextSTRINGS("007"));
                        }
                        else
                        {
                            // Reached for any non-zero result; the card list is not processed.
                            MessageBox.Show(CommMsg.GetTextSTRINGS("008"));
                        }
                        break;

                    // Same steps as the group above, except that "RAC-940" is passed as the model
                    // and the bar is set after the parameter read.
                    case "RAC-940PE":
                    case "RAC-940PM":
                    case "RAC-940PMD":
                        // Fills the same eprom buffer, and its byte 19 picks ReSend exactly as in
                        // the first group.
                        objCommand.doGetSystemParam940_960(sIP, sPort, strDeviceNo, sDeployDevice_Id, sDeployDevice_Name, eprom, ref nAbsoluteResultCode);
                        if (eprom[19] == 1)
                        {
                            ReSend = 32;
                        }
                        else
                        {
                            ReSend = 16;
                        }

                        this.progressBar1.Value = 5;
                        Application.DoEvents();

                        // This group passes "RAC-940" as the model argument; all other arguments
                        // are built the same way as in the first group.
                        result = SDKLibrary.CommunicateTools.CHTA_DLL.DumpCardOnly(sIP, Convert.ToInt32(sPort), strDeviceNo, false, FreeCardIDList, ReSend, "RAC-940");
                        if (result == 0)
                        {
                            // Same sizing as the first group: 5 units for the parameter step plus
                            // one per card.
                            progressBar1.Maximum = FreeCardIDList.Count + 5;
                            for (int j = 0; j < FreeCardIDList.Count; j++)
                            {
                                string ss = FreeCardIDList[j];
                                objInsertCardEmp.doInsert(ss);
                                Application.DoEvents();
                                this.progressBar1.Value += 1;

                            }

                            // As in the first group, this fills the bar even when the card list is
                            // empty.
                            this.progressBar1.Value = this.progressBar1.Maximum;
                            MessageBox.Show(CommMsg.GetTextSTRINGS("007"));
                        }
                        else
                        {
                            MessageBox.Show(CommMsg.GetTextSTRINGS("008"));
                        }

                        break;

                    // These models and any unlisted type do nothing and show no message.
                    case "RAC-2000P"://TimeMachine
                    case "RAC-2000G"://TimeMachine
                    case "RAC-2000PS":
                    case "RAC-2000PN":
                    case "RAC-2000PSN":
                    case "RAC-2000WS"://TimeMachine
                    case "RAC-2000WSN":
                        break;
                    case "RAC-2400N-4"://TimeMachine
                    case "RAC-2400N-8"://TimeMachine
                    case "RAC-2400N-16"://TimeMachine
                    case "RAC-2400-4"://TimeMachine
                    case "RAC-2400-8"://TimeMachine
                    case "RAC-2400-16"://TimeMachine
                        break;

                }
            }
            catch
            {
            }
            // Runs after every path, because the empty catch swallows every exception.
            this.tsBtnExit.Enabled = true;

        }

        /// <summary>
        /// Adds a card and, only if no Card_EMP row has that card, a placeholder staff record
        /// linked to it.
        /// </summary>
        private void InsertCardEMP(string sCardID)
        {
            string strsql;
            // Quotes are doubled because the value is placed inside SQL string literals. Null
            // becomes an empty card ID.
            sCardID = (sCardID ?? string.Empty).Replace("'", "''");
            // Card_Type is written as the text '1' and Card_Status as the number 1.
            strsql = " insert into Card (Card_ID, Card_Type, Card_Status) values('" + sCardID + "', '1', 1) ";
            // A failed card insert is ignored, so the Card_EMP check still runs.
            try
            {
                _op.ExecuteNoQuery(strsql);
            }
            catch
            { 
            }

            // When a Card_EMP row already links this card, the method ends here and creates no
            // staff record.
            strsql = "Select * from Card_EMP where Card_ID='" + sCardID + "' ";
            // An exception from this query is not caught here and passes to the caller; only the
            // three inserts swallow their errors.
            DataSet tds = _op.ExecuteQuery(strsql);
            if (tds.Tables[0].Rows.Count == 0)
            {
                // The placeholder joins the first Dept row. With no Dept rows its Dep_ID is an
                // empty string.
                strsql = "Select Top 1 * from Dept";
                // Top 1 with no ORDER BY, so which Dept row comes first is up to the database.
                tds = _op.ExecuteQuery(strsql);
                string strData = string.Empty;

                if (tds.Tables[0].Rows.Count == 0)
                {
                }
                else
                {
                    // The Dept "code" column becomes the EMP Dep_ID, with quotes doubled for the
                    // SQL literal.
                    strData = tds.Tables[0].Rows[0]["code"].ToString().Replace("'", "''");
                }

                // The ID is taken before the insert. The EMP insert and the Card_Emp link each
                // ignore their own failure, so a link can be written even when the EMP insert
                // failed.
                string strEMPID = getEmpID(); ;
                try
                {

                    // Emp_No and Emp_CName are both set to the card ID.
                    strsql = " insert into EMP (Emp_ID, Dep_ID,Emp_No,Emp_CName,UseFingerPinter,IsDelete) values('" + strEMPID + "','"
                          + strData + "','" + sCardID + "','" + sCardID + "','1', '1') ";
                    // UseFingerPinter and IsDelete are both written as the text '1'.
                    _op.ExecuteNoQuery(strsql);
                }
                catch
                {
                }


                try
                {

                    strsql = " insert into Card_Emp (Card_ID, EMP_Id ) values('" + sCardID + "', '"
                          + strEMPID + "') ";
                    // Uses the same strEMPID as the EMP insert, so the link points at the ID this
                    // call generated.
                    _op.ExecuteNoQuery(strsql);
                }
                catch
                { 
                }

            }
        }

        /// <summary>
        /// Returns the highest emp_id plus one, left-padded with zeros to 10 digits. For a maximum
        /// of 41 it returns "0000000042". An ID that already has 10 or more digits is not padded.
        /// With no dataset, no row or an empty maximum it returns "0000000001". Int32.Parse throws
        /// if the maximum plus one does not fit an int.
        /// </summary>
        private string getEmpID()
        {
            // CLNG converts each emp_id to a number, so IDs of differing text widths compare by
            // value rather than as text.
            string strBuff = "select max(CLNG(emp_id)) from emp";
            System.Data.DataSet tdsNew = _op.ExecuteQuery(strBuff);

            string sNextEmpId = string.Empty;
            // A null dataset or an empty table both fall back to the first ID.
            if (tdsNew != null)
            {
                if (tdsNew.Tables[0].Rows.Count > 0)
                {
                    // An all-null emp column yields DBNull here, and its ToString is empty, so an
                    // empty table also gets "0000000001".
                    sNextEmpId = tdsNew.Tables[0].Rows[0][0].ToString();
                    if (!string.IsNullOrEmpty(sNextEmpId))
                    {
                        // Int32.Parse throws on a result that is not plain integer text, and
                        // getEmpID does not catch it.
                        sNextEmpId = (Int32.Parse(sNextEmpId) + 1).ToString();
                        int nLength = sNextEmpId.Length;
                        // nLength is captured first because sNextEmpId grows inside the loop. For
                        // "42", the loop runs 10-2=8 times and gives "0000000042".
                        for (int i = 0; i < (10 - nLength); i++)
                        {
                            sNextEmpId = "0" + sNextEmpId;
                        }
                    }
                    else
                    {
                        sNextEmpId = "0000000001";
                    }
                }
                else
                {
                    sNextEmpId = "0000000001";
                }
            }
            else
            {
                sNextEmpId = "0000000001";
            }

            return sNextEmpId;
        }


        private void ucProcessbarGetFingerPrint2_onJobCallBack(string label)
        {
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Must always run so the base Form releases its controls and window handle.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dvgDeviceFP = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.tsBtnExit = new System.Windows.Forms.ToolStripButton();
            this.tsbGetFPex = new System.Windows.Forms.ToolStripButton();
            this.tsBtnNew = new System.Windows.Forms.ToolStripButton();
            this.tsBtenRework = new System.Windows.Forms.ToolStripButton();
            this.tsBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsBtnCancel = new System.Windows.Forms.ToolStripButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dvgDeviceFP)).BeginInit();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dvgDeviceFP
            // 
            this.dvgDeviceFP.AllowUserToAddRows = false;
            this.dvgDeviceFP.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dvgDeviceFP.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dvgDeviceFP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvgDeviceFP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1
            });
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dvgDeviceFP.DefaultCellStyle = dataGridViewCellStyle2;
            this.dvgDeviceFP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvgDeviceFP.Location = new System.Drawing.Point(0, 59);
            this.dvgDeviceFP.Name = "dvgDeviceFP";
            this.dvgDeviceFP.ReadOnly = true;
            this.dvgDeviceFP.RowTemplate.Height = 24;
            this.dvgDeviceFP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dvgDeviceFP.Size = new System.Drawing.Size(428, 382);
            this.dvgDeviceFP.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "DeployDeviceName";
            this.Column1.HeaderText = "名稱";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 250;
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnExit,
            this.tsbGetFPex,
            this.tsBtnNew,
            this.tsBtenRework,
            this.tsBtnDelete,
            this.tsBtnSave,
            this.tsBtnCancel});
            this.MainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Size = new System.Drawing.Size(428, 36);
            this.MainToolStrip.TabIndex = 8;
            this.MainToolStrip.Text = "toolStrip1";
            // 
            // tsBtnExit
            // 
            this.tsBtnExit.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsBtnExit.Image = global::SyviDex.Properties.Resources._87;
            this.tsBtnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnExit.Name = "tsBtnExit";
            this.tsBtnExit.Size = new System.Drawing.Size(37, 33);
            this.tsBtnExit.Text = "離開";
            this.tsBtnExit.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.tsBtnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsBtnExit.Click += new System.EventHandler(this.tsBtnExit_Click);
            // 
            // tsbGetFPex
            // 
            this.tsbGetFPex.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbGetFPex.Image = global::SyviDex.Properties.Resources._03;
            this.tsbGetFPex.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGetFPex.Name = "tsbGetFPex";
            this.tsbGetFPex.Size = new System.Drawing.Size(37, 33);
            this.tsbGetFPex.Text = "執行";
            this.tsbGetFPex.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbGetFPex.Visible = true;
            this.tsbGetFPex.Click += new System.EventHandler(this.tsbGetFP_Click);
            // 
            // tsBtnNew
            // 
            this.tsBtnNew.Enabled = false;
            this.tsBtnNew.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsBtnNew.ImageTransparentColor = System.Drawing.Color.White;
            this.tsBtnNew.Name = "tsBtnNew";
            this.tsBtnNew.Size = new System.Drawing.Size(37, 33);
            this.tsBtnNew.Text = "新增";
            this.tsBtnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsBtenRework
            // 
            this.tsBtenRework.Enabled = false;
            this.tsBtenRework.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsBtenRework.ImageTransparentColor = System.Drawing.Color.White;
            this.tsBtenRework.Name = "tsBtenRework";
            this.tsBtenRework.Size = new System.Drawing.Size(37, 33);
            this.tsBtenRework.Text = "修改";
            this.tsBtenRework.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsBtnDelete
            // 
            this.tsBtnDelete.Enabled = false;
            this.tsBtnDelete.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsBtnDelete.ImageTransparentColor = System.Drawing.Color.White;
            this.tsBtnDelete.Name = "tsBtnDelete";
            this.tsBtnDelete.Size = new System.Drawing.Size(37, 33);
            this.tsBtnDelete.Text = "刪除";
            this.tsBtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsBtnSave
            // 
            this.tsBtnSave.Enabled = false;
            this.tsBtnSave.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsBtnSave.ImageTransparentColor = System.Drawing.Color.White;
            this.tsBtnSave.Name = "tsBtnSave";
            this.tsBtnSave.Size = new System.Drawing.Size(37, 33);
            this.tsBtnSave.Text = "存檔";
            this.tsBtnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsBtnSave.Visible = false;
            // 
            // tsBtnCancel
            // 
            this.tsBtnCancel.Enabled = false;
            this.tsBtnCancel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsBtnCancel.ImageTransparentColor = System.Drawing.Color.White;
            this.tsBtnCancel.Name = "tsBtnCancel";
            this.tsBtnCancel.Size = new System.Drawing.Size(37, 33);
            this.tsBtnCancel.Text = "取消";
            this.tsBtnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsBtnCancel.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 36);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(428, 23);
            this.progressBar1.TabIndex = 9;
            // 
            // frmFPReaderSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 441);
            this.ControlBox = false;
            this.Controls.Add(this.dvgDeviceFP);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.MainToolStrip);
            this.Name = "frmFPReaderSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "指紋讀卡機設定";
            this.Load += new System.EventHandler(this.frmDownloadFP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dvgDeviceFP)).EndInit();
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
