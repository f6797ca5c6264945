using System.Windows.Forms;

namespace CaldeVik
{
    partial class ucAccessMonitorV23
    {
        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.tsmMenu = new ToolStripMenuItem();
            this.tsmReceiveAll = new ToolStripMenuItem();
            this.tsmStopAll = new ToolStripMenuItem();
            this.tsmClearEvent = new ToolStripMenuItem();
            this.tsmAdvance = new ToolStripMenuItem();
            this.tsmHaveDone = new ToolStripMenuItem();
            this.tsmHaveDoneYet = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.stspControlerType = new ToolStripLabel();
            this.tscmbDeploydevice = new ToolStripComboBox();
            this.toolStripMenuItem1 = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tstbDeployDeviceName = new ToolStripTextBox();
            this.tsbSchedule = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripMenuItem2 = new ToolStripButton();
            this.toolStripMenuItem3 = new ToolStripButton();
            this.toolStripMenuItem4 = new ToolStripButton();
            this.ckOpenAndAdjTime = new CheckBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.tabPage4 = new TabPage();
            this.tabPage5 = new TabPage();
            this.groupBox1 = new GroupBox();
            this.gpbGeneralEvnent = new GroupBox();
            this.dgvHardwareEvent = new DataGridView();
            this.grpSwipCardEvent = new GroupBox();
            this.dfvEventRecord = new DataGridViewPlus();
            this.pnlAlarm = new Panel();
            this.dgvAlarmEvent = new DataGridView();
            this.ptbPitcute = new PictureBox();
            this.gbxReceiveGroup = new GroupBox();
            this.dgvReceiveGroup = new DataGridView();
            this.btnReceiveGroup = new Button();
            this.btnStopGroup = new Button();
            this.btnSelectAll = new Button();
            this.btnReduce = new Button();
            this.btnClearAll = new Button();
            this.button1 = new Button();
            this.gbxReceiveGroup2 = new GroupBox();
            this.dgvReceiveGroup2 = new DataGridView();
            this.EventList_GBox = new GroupBox();
            this.EventList_DGV = new DataGridView();
            this.gbxSchedule = new GroupBox();
            this.dataGridView4 = new DataGridView();
            this.LogDate = new DataGridViewTextBoxColumn();
            this.LogTime = new DataGridViewTextBoxColumn();
            this.LogScheJob = new DataGridViewTextBoxColumn();
            this.LogScheJobStatus = new DataGridViewTextBoxColumn();
            this.LogScheJobDesc = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.address1 = new DataGridViewTextBoxColumn();
            this.personName1 = new DataGridViewTextBoxColumn();
            this.Card1 = new DataGridViewTextBoxColumn();
            this.Date1 = new DataGridViewTextBoxColumn();
            this.Column12 = new DataGridViewTextBoxColumn();
            this.InOut1 = new DataGridViewTextBoxColumn();
            this.Event1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.address2 = new DataGridViewTextBoxColumn();
            this.personName2 = new DataGridViewTextBoxColumn();
            this.Card2 = new DataGridViewTextBoxColumn();
            this.Date2 = new DataGridViewTextBoxColumn();
            this.Event2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            this.address3 = new DataGridViewTextBoxColumn();
            this.PersonName = new DataGridViewTextBoxColumn();
            this.Card = new DataGridViewTextBoxColumn();
            this.Date = new DataGridViewTextBoxColumn();
            this.Event = new DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tschActiveSyncTime = new ToolStripControlHost(this.ckOpenAndAdjTime);
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsmMenu, this.tsmAdvance, this.toolStripSeparator1, this.stspControlerType, this.tscmbDeploydevice,
            this.toolStripMenuItem1, this.toolStripSeparator3, this.tstbDeployDeviceName, this.tsbSchedule,
            this.toolStripSeparator4, this.toolStripMenuItem2, this.toolStripMenuItem3, this.toolStripMenuItem4, this.tschActiveSyncTime});
            this.tsmMenu.Name = "tsmMenu";
            this.tsmMenu.Text = "tsmMenu";
            this.tsmMenu.DropDownItems.AddRange(new ToolStripItem[] { this.tsmReceiveAll, this.tsmStopAll, this.tsmClearEvent });
            this.tsmReceiveAll.Name = "tsmReceiveAll";
            this.tsmReceiveAll.Text = "tsmReceiveAll";
            this.tsmReceiveAll.Click += new System.EventHandler(this.tsmReceiveAll_Click);
            this.tsmStopAll.Name = "tsmStopAll";
            this.tsmStopAll.Text = "tsmStopAll";
            this.tsmStopAll.Enabled = false;
            this.tsmStopAll.Click += new System.EventHandler(this.tsmStopAll_Click);
            this.tsmClearEvent.Name = "tsmClearEvent";
            this.tsmClearEvent.Text = "tsmClearEvent";
            this.tsmAdvance.Name = "tsmAdvance";
            this.tsmAdvance.Text = "tsmAdvance";
            this.tsmAdvance.DropDownItems.AddRange(new ToolStripItem[] { this.tsmHaveDone, this.tsmHaveDoneYet });
            this.tsmHaveDone.Name = "tsmHaveDone";
            this.tsmHaveDone.Text = "tsmHaveDone";
            this.tsmHaveDoneYet.Name = "tsmHaveDoneYet";
            this.tsmHaveDoneYet.Text = "tsmHaveDoneYet";
            this.stspControlerType.Name = "stspControlerType";
            this.stspControlerType.Text = "stspControlerType";
            this.tscmbDeploydevice.Name = "tscmbDeploydevice";
            this.tscmbDeploydevice.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tscmbDeploydevice.Size = new System.Drawing.Size(160, 23);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            this.tstbDeployDeviceName.Name = "tstbDeployDeviceName";
            this.tstbDeployDeviceName.ReadOnly = true;
            this.tstbDeployDeviceName.Size = new System.Drawing.Size(160, 23);
            this.tsbSchedule.Name = "tsbSchedule";
            this.tsbSchedule.Text = "tsbSchedule";
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "toolStripMenuItem2";
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "toolStripMenuItem3";
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "toolStripMenuItem4";
            this.ckOpenAndAdjTime.Name = "ckOpenAndAdjTime";
            this.ckOpenAndAdjTime.Text = "ckOpenAndAdjTime";
            this.ckOpenAndAdjTime.CheckedChanged += new System.EventHandler(this.ckOpenAndAdjTime_CheckedChanged);
            this.tschActiveSyncTime.Name = "tschActiveSyncTime";
            // 
            // 事件表格: 刷卡 (dfvEventRecord), 硬體 (dgvHardwareEvent), 警報 (dgvAlarmEvent)
            // 
            SetEventColumns(this.dfvEventRecord, new DataGridViewTextBoxColumn[] { this.Column6, this.address1, this.personName1, this.Card1, this.Date1, this.Column12, this.InOut1, this.Event1 },
                new string[] { "deviceL1Name", "address", "personName", "Card", "Date", "Shift", "InOut", "Event" });
            SetEventColumns(this.dgvHardwareEvent, new DataGridViewTextBoxColumn[] { this.dataGridViewTextBoxColumn6, this.address2, this.personName2, this.Card2, this.Date2, this.Event2 },
                new string[] { "deviceL1Name", "address", "personName", "Card", "Date", "Event" });
            SetEventColumns(this.dgvAlarmEvent, new DataGridViewTextBoxColumn[] { this.dataGridViewTextBoxColumn12, this.address3, this.PersonName, this.Card, this.Date, this.Event },
                new string[] { "deviceL1Name", "address", "personName", "Card", "Date", "Event" });
            this.dfvEventRecord.Name = "dfvEventRecord";
            this.dgvHardwareEvent.Name = "dgvHardwareEvent";
            this.dgvAlarmEvent.Name = "dgvAlarmEvent";
            this.gpbGeneralEvnent.Name = "gpbGeneralEvnent";
            this.gpbGeneralEvnent.Text = "gpbGeneralEvnent";
            this.gpbGeneralEvnent.Dock = DockStyle.Top;
            this.gpbGeneralEvnent.Height = 170;
            this.gpbGeneralEvnent.Controls.Add(this.dgvHardwareEvent);
            this.grpSwipCardEvent.Name = "grpSwipCardEvent";
            this.grpSwipCardEvent.Text = "grpSwipCardEvent";
            this.grpSwipCardEvent.Dock = DockStyle.Top;
            this.grpSwipCardEvent.Height = 195;
            this.grpSwipCardEvent.Controls.Add(this.dfvEventRecord);
            this.pnlAlarm.Name = "pnlAlarm";
            this.pnlAlarm.Dock = DockStyle.Fill;
            this.pnlAlarm.Controls.Add(this.dgvAlarmEvent);
            this.ptbPitcute.Name = "ptbPitcute";
            this.ptbPitcute.Dock = DockStyle.Right;
            this.ptbPitcute.Width = 180;
            this.ptbPitcute.SizeMode = PictureBoxSizeMode.Zoom;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Controls.Add(this.pnlAlarm);
            this.groupBox1.Controls.Add(this.grpSwipCardEvent);
            this.groupBox1.Controls.Add(this.gpbGeneralEvnent);
            // 
            // 接收群組
            // 
            this.gbxReceiveGroup.Name = "gbxReceiveGroup";
            this.gbxReceiveGroup.Text = "gbxReceiveGroup";
            this.gbxReceiveGroup.Dock = DockStyle.Fill;
            this.dgvReceiveGroup.Name = "dgvReceiveGroup";
            this.dgvReceiveGroup.Dock = DockStyle.Fill;
            this.dgvReceiveGroup.AllowUserToAddRows = false;
            this.dgvReceiveGroup.CellClick += new DataGridViewCellEventHandler(this.dgvReceiveGroup_CellClick);
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            Button[] buttons = { this.btnReceiveGroup, this.btnStopGroup, this.btnSelectAll, this.btnReduce, this.btnClearAll, this.button1 };
            string[] names = { "btnReceiveGroup", "btnStopGroup", "btnSelectAll", "btnReduce", "btnClearAll", "button1" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Name = names[i];
                buttons[i].Text = names[i];
                buttons[i].AutoSize = true;
                pnlButtons.Controls.Add(buttons[i]);
            }
            this.gbxReceiveGroup.Controls.Add(this.dgvReceiveGroup);
            this.gbxReceiveGroup.Controls.Add(pnlButtons);
            this.gbxReceiveGroup2.Name = "gbxReceiveGroup2";
            this.gbxReceiveGroup2.Text = "gbxReceiveGroup2";
            this.gbxReceiveGroup2.Dock = DockStyle.Right;
            this.gbxReceiveGroup2.Width = 300;
            this.dgvReceiveGroup2.Name = "dgvReceiveGroup2";
            this.dgvReceiveGroup2.Dock = DockStyle.Fill;
            this.dgvReceiveGroup2.AllowUserToAddRows = false;
            this.gbxReceiveGroup2.Controls.Add(this.dgvReceiveGroup2);
            // 
            // 事件清單
            // 
            this.EventList_GBox.Name = "EventList_GBox";
            this.EventList_GBox.Text = "EventList_GBox";
            this.EventList_GBox.Dock = DockStyle.Fill;
            this.EventList_DGV.Name = "EventList_DGV";
            this.EventList_DGV.Dock = DockStyle.Fill;
            this.EventList_DGV.AllowUserToAddRows = false;
            this.EventList_DGV.CellContentClick += new DataGridViewCellEventHandler(this.EventList_DGV_CellContentClick);
            this.EventList_GBox.Controls.Add(this.EventList_DGV);
            // 
            // 排程記錄
            // 
            this.gbxSchedule.Name = "gbxSchedule";
            this.gbxSchedule.Text = "gbxSchedule";
            this.gbxSchedule.Dock = DockStyle.Fill;
            this.dataGridView4.Name = "dataGridView4";
            this.dataGridView4.Dock = DockStyle.Fill;
            this.dataGridView4.AllowUserToAddRows = false;
            this.dataGridView4.ReadOnly = true;
            DataGridViewTextBoxColumn[] logColumns = { this.LogDate, this.LogTime, this.LogScheJob, this.LogScheJobStatus, this.LogScheJobDesc };
            string[] logNames = { "LogDate", "LogTime", "LogScheJob", "LogScheJobStatus", "LogScheJobDesc" };
            for (int i = 0; i < logColumns.Length; i++)
            {
                logColumns[i].Name = logNames[i];
                logColumns[i].HeaderText = logNames[i];
            }
            this.dataGridView4.Columns.AddRange(logColumns);
            this.gbxSchedule.Controls.Add(this.dataGridView4);
            // 
            // tabControl1
            // 
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.ptbPitcute);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.Controls.Add(this.gbxReceiveGroup);
            this.tabPage2.Controls.Add(this.gbxReceiveGroup2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.Controls.Add(this.EventList_GBox);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "tabPage4";
            this.ucPatrol.Dock = DockStyle.Fill;
            this.tabPage4.Controls.Add(this.ucPatrol);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "tabPage5";
            this.tabPage5.Controls.Add(this.gbxSchedule);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            // 
            // ucAccessMonitorV23
            // 
            this.Name = "ucAccessMonitorV23";
            this.Size = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 事件表格共用設定: 唯讀, 欄位依 DataTable 欄名 (AddColumns) 綁定.
        /// </summary>
        private static void SetEventColumns(DataGridView dgv, DataGridViewTextBoxColumn[] columns, string[] properties)
        {
            dgv.Dock = DockStyle.Top;
            dgv.AllowUserToAddRows = false;
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.AutoGenerateColumns = false;
            dgv.RowTemplate.Height = 25;
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i].Name = properties[i];
                columns[i].HeaderText = properties[i];
                columns[i].DataPropertyName = properties[i];
                columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            dgv.Columns.AddRange(columns);
        }

        #endregion
    }
}
