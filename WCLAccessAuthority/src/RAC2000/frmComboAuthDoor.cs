/*
 * Lets the user edit which doors an access group (Authpkey) may open, with up to eight time-group
 * slots per door. On load it fills the left grid with time groups for the configured module type.
 * It then lists the doors of the RAC-2000 device types and overlays the group's saved
 * AuthGroupDoors rows onto them. The Set and Clear toolbar buttons copy the selected time groups
 * into the DoorTS1..DoorTS8 slots of the selected door rows, or reset those slots. OK then updates
 * or inserts an AuthGroupDoors row for each listed door and closes with DialogResult.OK.
 */
namespace WCLAccessAuthority.RAC2000
{	
    public class frmComboAuthDoor : MultiLanguage.HDLanguageForm
    {
        private System.Windows.Forms.DataGridView dgvTimeGroup;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_exit;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgvDoorList;
        private System.Windows.Forms.ToolStrip toolStrip1;		
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.DataGridViewTextBoxColumn TimeSecGpName;
		private System.Windows.Forms.DataGridViewTextBoxColumn TimeSecGP_Id;
		/// <summary>
		/// Its TrueValue "1" and FalseValue "0" are the strings every handler writes and tests. The
		/// column is hidden.
		/// </summary>
		private System.Windows.Forms.DataGridViewCheckBoxColumn DoorCheck;
		/// <summary>
		/// Bound to the query's DeployDevice_No, which is used as DoorSerial when saved rows are
		/// matched and when rows are saved.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn deploydevice_NO;
		/// <summary>
		/// Hidden column holding the door's primary group id, which is saved as TimeSecGP_Id.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn TimeNo;
		/// <summary>
		/// Bound to the door's Holiday_Id, which is used as DeployDevice_Id when saved rows are
		/// matched and when rows are saved.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn Holiday_Id;
		private System.Windows.Forms.DataGridViewTextBoxColumn DoorSerial;
		private System.Windows.Forms.DataGridViewTextBoxColumn doorName;
		private System.Windows.Forms.DataGridViewTextBoxColumn DoorID;
		/// <summary>
		/// Hidden column holding the group name chosen by a check click. On insert it becomes
		/// TimeSecGpName.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn DoorStatus;

		private string _authpkey;
		/// <summary>
		/// Must be set before the form loads. It selects which access group's rows are read and
		/// written.
		/// </summary>
		public string Authpkey
		{
			get
			{ return _authpkey; }
			set
			{ _authpkey = value; }
		}

		/// <summary>
		/// Shared data-access object for every query and command in the dialog. GetTableMaxKeyValue
		/// creates its own local one instead.
		/// </summary>
		private BusinessObjectAccess.Operation op= new BusinessObjectAccess.Operation();
		/// <summary>
		/// Passed only to key generation. The SQL statements name AuthGroupDoors directly.
		/// </summary>
		public readonly string strTableName_Door="AuthGroupDoors";
		string sTimeModuleType = "";
		/// <summary>
		/// Used as the data source of the time-group grid and of every DoorTS combo column, so the
		/// placeholder row added on load appears in all of them.
		/// </summary>
		System.Data.DataSet dsTimeGroup = new System.Data.DataSet();

		/// <summary>
		/// Parenthesized list of quoted names, concatenated directly after IN in the door query.
		/// </summary>
		public readonly string strDeviceType960 = "('RAC-2000P','RAC-2000G','RAC-2000PS','RAC-2000PN','RAC-2000PSN','RAC-2000WS','RAC-2000WSN')";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmComboAuthDoor()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		private static string SqlText(string sValue)
		{
			// Doubles single quotes for string literals; null becomes "".
			return sValue == null ? "" : sValue.Replace("'", "''");
		}

		private void frmComboAuthDoor_Load(object sender, System.EventArgs e)
		{
            // The time-group query below is filtered by this value. SQL AND binds tighter than OR,
            // so groups with a null moduleType are returned even when their name is null.
            sTimeModuleType = CommLibrary.clHamsConfig.TimeModuleType;

            //讀取所有時段組資料
            dsTimeGroup = op.ExecuteQuery("select TimeSecGP_Id,TimeSecGpName from TimeGroup where TimeSecGpName is not null and moduleType='" + SqlText(sTimeModuleType) + "' or moduleType is null");
            // The placeholder row with id -1 and an empty name gives the combo columns a display
            // entry for the -1 slot value, so empty slots show blank. It also appears as the last
            // row of the time-group grid.
            System.Data.DataRow drTmp = dsTimeGroup.Tables[0].NewRow();
            drTmp["TimeSecGP_Id"] = -1;
            drTmp["TimeSecGpName"] = "";
            dsTimeGroup.Tables[0].Rows.Add(drTmp);
            
            // The time-group query has already run. With no module type configured, neither grid
            // is loaded.
            if(sTimeModuleType.Length == 0)
			{
				System.Windows.Forms.MessageBox.Show("Please check config.xml(Time_ModuleType) value!");					
			}			
			else
			{
				// Load errors are swallowed, so the dialog can open with partly filled grids; saving
				// is then disabled.
				try
				{
					LoadTimeGroup();				
					LoadDoorList();
				}
				catch
				{ this.btn_ok.Enabled = false; }
			}
		}

		private void LoadTimeGroup()
		{
			// Binds through the DefaultView, so the grid's rows follow the table's current rows
			// and sort.
			this.dgvTimeGroup.DataSource=dsTimeGroup.Tables[0].DefaultView;
		}

		/// <summary>
		/// Builds the door grid in three steps. It adds the slot combo columns, then binds the door
		/// query, whose rows start with DoorCheck '0', empty TimeNo and DoorStatus, and -1 in every
		/// slot. Finally, for each grid row it looks up the saved row and copies the check, the
		/// primary group and the eight slots into the cells. Doors with no saved row keep the
		/// query's defaults.
		/// </summary>
		private void LoadDoorList()
		{						
			string sCmd;
			System.Data.DataSet ds;

            // The DoorTS1..DoorTS8 combo columns are added before the grid is bound, so they bind
            // by DataPropertyName to the query's DoorTS columns.
            for (int i = 1; i < 9; i++)
			{
                AddDgvDoorCombo(i.ToString());
			}

			//門過濾RAC960不用的設備的門(塞進combobox)
			sCmd = "SELECT DISTINCT '0' as DoorCheck,  DoorName, DoorId, Holiday_ID, DoorSerial,'' as DoorStatus, '' as TimeNo, -1 as DoorTS1,  -1 as DoorTS2, -1 as DoorTS3, -1 as DoorTS4, -1 as DoorTS5, -1 as DoorTS6, -1 as DoorTS7, -1 as DoorTS8, DeployDevice_No  FROM door,deploydevice WHERE door.door_id = deploydevice.door_id AND devicetype_id IN "+ strDeviceType960 +" AND (DeployDevice_No =1 OR DeployDevice_No =3) ORDER BY Holiday_Id, DoorSerial";			
			// Only device numbers 1 and 3 of the listed types are kept. Ordering by Holiday_Id and
			// then DoorSerial fixes the row order that the save loop walks.
			ds=op.ExecuteQuery(sCmd);			
			this.dgvDoorList.DataSource=ds.Tables[0].DefaultView;
									
			//load 設定的資料(塞進textbox)
            sCmd = "SELECT AuthGroupDoors.DoorSerial, Door.DoorName, Door.DoorID, Door.Door_Id,   AuthGroupDoors.DeployDevice_Id, AuthGroupDoors.TimeSecGP_Id, AuthGroupDoors.TimeSecEx1, AuthGroupDoors.TimeSecEx2, AuthGroupDoors.TimeSecEx3, AuthGroupDoors.TimeSecEx4, AuthGroupDoors.TimeSecEx5, AuthGroupDoors.TimeSecEx6, AuthGroupDoors.TimeSecEx7, AuthGroupDoors.TimeSecEx8 FROM AuthGroupDoors INNER JOIN Door ON AuthGroupDoors.DeployDevice_Id = Door.Holiday_ID WHERE (((AuthGroupDoors.Aut_Pkey)='"+SqlText(Authpkey)+"'))";
			// Reads only this group's saved rows. The inner join pairs DeployDevice_Id with
			// Door.Holiday_ID, so a saved row with no matching door is not returned.
			System.Data.DataSet dsTemp=op.ExecuteQuery(sCmd);
			for(int i=0;i<this.dgvDoorList.Rows.Count;i++)
			{
				// Saved rows are matched by the door's Holiday_Id against DeployDevice_Id and by
				// DeployDevice_No against DoorSerial. btn_ok_Click must use the same pairing or
				// existing rows will not be found.
				string sdeploydevice_id=this.dgvDoorList.Rows[i].Cells["Holiday_Id"].Value.ToString();						
				string sDoorSerial=this.dgvDoorList.Rows[i].Cells["DeployDevice_No"].Value.ToString();

				System.Data.DataRow[] dr=dsTemp.Tables[0].Select("DeployDevice_Id='"+sdeploydevice_id+"' AND doorserial='"+sDoorSerial+"'");

				if(dr.Length !=0)
				{
					this.dgvDoorList.Rows[i].Cells["DoorCheck"].Value="1";					
					// Only dr[0] is used. If several saved rows share the same device and serial,
					// the others are ignored.
					this.dgvDoorList.Rows[i].Cells["TimeNo"].Value=dr[0]["TimeSecGP_Id"].ToString();
					                                    
					this.dgvDoorList.Rows[i].Cells["DoorTS1"].Value=dr[0]["TimeSecEx1"].ToString();
					this.dgvDoorList.Rows[i].Cells["DoorTS2"].Value=dr[0]["TimeSecEx2"].ToString();
					this.dgvDoorList.Rows[i].Cells["DoorTS3"].Value=dr[0]["TimeSecEx3"].ToString();
					this.dgvDoorList.Rows[i].Cells["DoorTS4"].Value=dr[0]["TimeSecEx4"].ToString();
					this.dgvDoorList.Rows[i].Cells["DoorTS5"].Value=dr[0]["TimeSecEx5"].ToString();
					this.dgvDoorList.Rows[i].Cells["DoorTS6"].Value=dr[0]["TimeSecEx6"].ToString();
					this.dgvDoorList.Rows[i].Cells["DoorTS7"].Value=dr[0]["TimeSecEx7"].ToString();
					this.dgvDoorList.Rows[i].Cells["DoorTS8"].Value=dr[0]["TimeSecEx8"].ToString();															
				}
			}
		}

		/// <summary>
		/// Creates one read-only combo column whose name and DataPropertyName are both "DoorTS"
		/// plus sColumnId. sColumnId must therefore match the query's DoorTS1..DoorTS8 column
		/// names. The header is the localized text for STR_WCLAccessAuthority_021, followed by the
		/// number and "]".
		/// </summary>
		private void AddDgvDoorCombo(string sColumnId)
		{
			System.Windows.Forms.DataGridViewComboBoxColumn TimeGroupCombo	= new System.Windows.Forms.DataGridViewComboBoxColumn();
            TimeGroupCombo.DisplayMember = "TimeSecGpName";
            TimeGroupCombo.ValueMember = "TimeSecGP_Id";
            TimeGroupCombo.Name = "DoorTS" + sColumnId;
			TimeGroupCombo.HeaderText = base.GetString("STR_WCLAccessAuthority_021") + sColumnId + "]";
            TimeGroupCombo.DataPropertyName = "DoorTS" + sColumnId;
			// The table itself, not a copy, is the data source. Every slot column looks up names
			// in the same rows.
			TimeGroupCombo.DataSource=dsTimeGroup.Tables[0];
			// The combos show no drop-down and are read-only. Slot values change only through the
			// Set and Clear buttons.
			TimeGroupCombo.DisplayStyle=System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
			TimeGroupCombo.ReadOnly=true;
			TimeGroupCombo.DisplayStyleForCurrentCellOnly=true;
			dgvDoorList.Columns.Add(TimeGroupCombo);

		}

		/// <summary>
		/// Toggles the DoorCheck cell between "1" and "0". On checking, it stores the current time
		/// group's name in DoorStatus and its id in TimeNo. On unchecking, it clears DoorStatus but
		/// leaves TimeNo and the slots as they are. Clicks on other columns change nothing.
		/// </summary>
		private void dgvDoorList_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			try
			{								
				// If the time-group grid has no current row, the exception is swallowed and the
				// click does nothing.
				string sTimeGroup=dgvTimeGroup.Rows[dgvTimeGroup.CurrentRow.Index].Cells["TimeSecGpName"].Value.ToString();												
				string sTimeGroup_Id=dgvTimeGroup.Rows[dgvTimeGroup.CurrentRow.Index].Cells["TimeSecGP_Id"].Value.ToString();										
				
				if(this.dgvDoorList.Columns[e.ColumnIndex].Name=="DoorCheck")
				{
					// A null check value makes ToString throw. The catch then leaves the door
					// unchecked.
					try
					{
						if(this.dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()=="1")
						{
							this.dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value="0";
							this.dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value ="";

						}
						else
						{
							this.dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value="1";
							this.dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value =sTimeGroup;
							this.dgvDoorList.Rows[e.RowIndex].Cells["TimeNo"].Value =sTimeGroup_Id;	
						}
					}
					catch
					{this.dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value="0";}
				}																
			}
			catch
			{}			
		}
									
		/// <summary>
		/// Checks every selected door and copies the selected time groups into its slots. It does
		/// not set DoorStatus, so these doors save their group id as TimeSecGpName when inserted.
		/// </summary>
		private void toolStripButton1_Click(object sender, System.EventArgs e)
		{
			// A door has eight slots, so more than eight selected groups assigns nothing.
			if(dgvTimeGroup.SelectedRows.Count>8)
			{
				System.Windows.Forms.MessageBox.Show(base.GetString("STR_WCLAccessAuthority_020"));
			}
			else
			{	
				try
				{
					foreach(System.Windows.Forms.DataGridViewRow dr in this.dgvDoorList.SelectedRows)
					{		
						// j restarts at 1 for each door. With no time group selected it stays 1,
						// so the door's check and TimeNo keep their values and all eight slots
						// become -1.
						int j=1;
						// Selected groups fill slots in grid row order, not in the order they were
						// clicked. The first one also becomes TimeNo.
						for(int i=0;i<dgvTimeGroup.RowCount;i++)
						{						
							if(dgvTimeGroup.Rows[i].Selected)
							{
								string sTimeGroup=this.dgvTimeGroup.Rows[i].Cells["TimeSecGpName"].Value.ToString();                                				
								string sTimeGroup_Id=this.dgvTimeGroup.Rows[i].Cells["TimeSecGp_Id"].Value.ToString();
							
								dr.Cells["doorcheck"].Value="1";
																								
								// Stored as an Int32. A non-numeric id throws, and the catch ends
								// the whole assignment, leaving doors handled earlier already
								// changed.
								dr.Cells["DoorTS"+j.ToString()].Value=System.Convert.ToInt32(sTimeGroup_Id);
								
								if(j==1)
								{
									dr.Cells["TimeNo"].Value=sTimeGroup_Id;																				
								}									
								j++;
							}																					
						}
												
						// Slots after the last assigned group are reset to -1, so a shorter
						// selection does not keep groups from an earlier one. For example, three
						// selected groups leave slots 4 to 8 at -1.
						for(int k=j;k<9;k++)
						{											
							dr.Cells["DoorTS"+k.ToString()].Value=-1;
						}
					}																				
				}
				catch
				{}
			}					
		}

		/// <summary>
		/// Unchecks each selected door and blanks its DoorStatus and TimeNo. The blank TimeNo is
		/// later saved as group 1.
		/// </summary>
		private void toolStripButton2_Click(object sender, System.EventArgs e)
		{
			try
			{ 
				foreach(System.Windows.Forms.DataGridViewRow dr in this.dgvDoorList.SelectedRows)
				{						
					dr.Cells["doorcheck"].Value="0";
					dr.Cells["DoorStatus"].Value ="";
					dr.Cells["TimeNo"].Value ="";	
					
					// Clearing keeps the door in the list. On save, its existing row is
					// overwritten with -1 in every slot.
					for(int i=1;i<9;i++)
					{						
						dr.Cells["DoorTS"+i.ToString()].Value=-1;
					}
				}
			}
			catch
			{}

		}

		private void btn_exit_Click(object sender, System.EventArgs e)
		{            
			// Closes without writing anything.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Reads the group's current rows once into dsOrg and takes the first new key, then writes
		/// every grid row. Keys advance only after an insert. For example, a start of "0000000041"
		/// with two new doors gives keys 41 and 42. No exception is caught here, so a failing
		/// statement leaves the earlier rows written and the dialog open.
		/// </summary>
		private void btn_ok_Click(object sender, System.EventArgs e)
		{								
			string sCmd="SELECT '1'as DelMark, * FROM AuthGroupDoors WHERE Aut_Pkey='"+SqlText(Authpkey)+"'";
			System.Data.DataSet dsOrg=op.ExecuteQuery(sCmd);
			//初始Pkey			
			string sAuthDoorPKey = this.GetTableMaxKeyValue(this.strTableName_Door, "pkey", 1);

			for(int i=0;i<this.dgvDoorList.Rows.Count;i++)
			{
				string sTimeGroup_Id=this.dgvDoorList.Rows[i].Cells["TimeNo"].Value.ToString();
				string sdeploydevice_id=this.dgvDoorList.Rows[i].Cells["Holiday_Id"].Value.ToString();														
				string sDoorSerial=this.dgvDoorList.Rows[i].Cells["DeployDevice_No"].Value.ToString();							
				string sDoorName=this.dgvDoorList.Rows[i].Cells["DoorName"].Value.ToString();														
				string sDoorStatusName=this.dgvDoorList.Rows[i].Cells["DoorStatus"].Value.ToString();
																										
				
				// Empty values are replaced with defaults because they are written unquoted or as
				// keys into the SQL. An empty TimeNo is saved as group 1.
				if(sDoorSerial.Length == 0)sDoorSerial = "1";
				if(sTimeGroup_Id.Length == 0)sTimeGroup_Id = "1";
				// DoorStatus is filled only by a check click. Rows set with the Set button, or
				// loaded from the database, therefore save the group id as TimeSecGpName.
				if(sDoorStatusName.Length == 0)sDoorStatusName = sTimeGroup_Id;

				// Index 0 is unused so that sDoorTS[n] matches slot n. The values are written into
				// the SQL unquoted, so they must be numeric, with -1 for an empty slot.
				string[] sDoorTS = new string[9];
                for(int j=1;j<9;j++)
				{						
					// Convert.ToString turns a null check value into an empty string, so such a
					// door counts as unchecked.
					sDoorTS[j] = System.Convert.ToString(dgvDoorList.Rows[i].Cells["DoorCheck"].Value) != "1" ? "-1" : dgvDoorList.Rows[i].Cells["DoorTS"+j.ToString()].Value.ToString();
				}
                System.Data.DataRow[] DRs;
                               

                // Matches against rows read before the loop, not against rows inserted during it.
                DRs = dsOrg.Tables[0].Select("Aut_Pkey='" + SqlText(Authpkey) + "' AND DeployDevice_Id='" + sdeploydevice_id + "' AND DoorSerial='" + sDoorSerial + "'");
				// Every listed door is written: existing rows are updated and the rest are
				// inserted. An unchecked door is written with every slot at -1, as Clear leaves
				// it, so it grants nothing.
				if(DRs.Length != 0)
				{						
                    // Updates by the matched row's Pkey and leaves TimeSecGpName unchanged. Only
                    // the insert writes that column.
                    string sCmdUpdate = "UPDATE AuthGroupDoors SET TimeSecGP_Id=" + sTimeGroup_Id + ",DoorName='" + SqlText(sDoorName) + "', TimeSecEx1=" + sDoorTS[1] + ",TimeSecEx2=" + sDoorTS[2] + ", TimeSecEx3=" + sDoorTS[3] + ", TimeSecEx4=" + sDoorTS[4] + ", TimeSecEx5=" + sDoorTS[5] + ",TimeSecEx6=" + sDoorTS[6] + ", TimeSecEx7=" + sDoorTS[7] + ", TimeSecEx8=" + sDoorTS[8] + " WHERE Pkey='" + SqlText(DRs[0]["Pkey"].ToString()) + "'";
                    op.ExecuteNoQuery(sCmdUpdate);
				}
				else
				{						
                    string sCmdUpdate = "INSERT INTO AuthGroupDoors (pkey, Aut_Pkey, DeployDevice_Id,DoorSerial,DoorName,TimeSecGpName,TimeSecGP_Id,TimeSecEx1,TimeSecEx2,TimeSecEx3,TimeSecEx4,TimeSecEx5,TimeSecEx6,TimeSecEx7,TimeSecEx8) VALUES( '" + SqlText(sAuthDoorPKey) + "','" + SqlText(Authpkey) + "','" + SqlText(sdeploydevice_id) + "','" + SqlText(sDoorSerial) + "','" + SqlText(sDoorName) + "','" + SqlText(sDoorStatusName) + "'," + sTimeGroup_Id + "," + sDoorTS[1] + "," + sDoorTS[2] + "," + sDoorTS[3] + "," + sDoorTS[4] + "," + sDoorTS[5] + "," + sDoorTS[6] + "," + sDoorTS[7] + "," + sDoorTS[8] + ")";
                    op.ExecuteNoQuery(sCmdUpdate);

					//計算下一個authdevice_key
					sAuthDoorPKey = IncKey(sAuthDoorPKey);						
				}					
			}
			// Reached only after every row has been written.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		/// <summary>
		/// 取得下個key值
		/// </summary>
		private string GetTableMaxKeyValue(string sTable, string sKey, int iaddValue)
		{						
			string sRe="";
			BusinessObjectAccess.Operation op= new BusinessObjectAccess.Operation();
			
			try
			{
				// If key generation throws, saving starts from "0000000001".
				sRe = op.NewGen10(sKey, sTable);					
			}
			catch
			{ sRe = "0000000001"; }
			return sRe;				
		}

		/// <summary>
		/// Gives the key for the next insert. After a failure the counter restarts at "0000000000",
		/// so the following increment yields "0000000001".
		/// </summary>
		private string IncKey(string sorgkey)
		{
			string sRe="0000000000";
			try
			{
				// Keeps the ten-digit zero-padded form, for example "0000000041" becomes
				// "0000000042". A key that cannot be converted to Int32 gives "0000000000".
				sRe=string.Format("{0:0000000000}",System.Convert.ToInt32(sorgkey)+1);						
			}
			catch{}
			
			return sRe;
		}

		/// <summary>
		/// Runs on every selection change, so the warning repeats with each change while more than
		/// eight rows are selected.
		/// </summary>
		private void dgvTimeGroup_SelectionChanged(object sender, System.EventArgs e)
		{
			try
			{
				// This only warns. The selection is left as it is and is checked again when the
				// groups are applied.
				if(dgvTimeGroup.SelectedRows.Count>8)
				{
					System.Windows.Forms.MessageBox.Show(base.GetString("STR_WCLAccessAuthority_020"));
				}
			}
			catch
			{}
		}

		/// <summary>
		/// A double-click applies the current time-group selection, exactly as the Set button does.
		/// Set reads neither argument passed to it.
		/// </summary>
		private void dgvTimeGroup_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{				
			toolStripButton1_Click(sender,e);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvTimeGroup = new System.Windows.Forms.DataGridView();
            this.TimeSecGpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeSecGP_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_exit = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvDoorList = new System.Windows.Forms.DataGridView();
            this.DoorCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.deploydevice_NO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Holiday_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.doorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DoorStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimeGroup)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDoorList)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvTimeGroup
            // 
            this.dgvTimeGroup.AllowUserToAddRows = false;
            this.dgvTimeGroup.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTimeGroup.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTimeGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTimeGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TimeSecGpName,
            this.TimeSecGP_Id});
            this.dgvTimeGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgvTimeGroup.Location = new System.Drawing.Point(0, 0);
            this.dgvTimeGroup.Name = "dgvTimeGroup";
            this.dgvTimeGroup.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTimeGroup.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTimeGroup.RowTemplate.Height = 24;
            this.dgvTimeGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTimeGroup.Size = new System.Drawing.Size(217, 471);
            this.dgvTimeGroup.TabIndex = 3;
            this.dgvTimeGroup.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTimeGroup_CellDoubleClick);
            this.dgvTimeGroup.SelectionChanged += new System.EventHandler(this.dgvTimeGroup_SelectionChanged);
            // 
            // TimeSecGpName
            // 
            this.TimeSecGpName.DataPropertyName = "TimeSecGpName";
            this.TimeSecGpName.HeaderText = "時段組";
            this.TimeSecGpName.Name = "TimeSecGpName";
            this.TimeSecGpName.ReadOnly = true;
            this.TimeSecGpName.Width = 120;
            // 
            // TimeSecGP_Id
            // 
            this.TimeSecGP_Id.DataPropertyName = "TimeSecGP_Id";
            this.TimeSecGP_Id.HeaderText = "TimeSecGP_Id";
            this.TimeSecGP_Id.Name = "TimeSecGP_Id";
            this.TimeSecGP_Id.ReadOnly = true;
            this.TimeSecGP_Id.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_exit);
            this.panel1.Controls.Add(this.btn_ok);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(782, 57);
            this.panel1.TabIndex = 5;
            // 
            // btn_exit
            // 
            this.btn_exit.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_exit.Location = new System.Drawing.Point(102, 12);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(75, 36);
            this.btn_exit.TabIndex = 1;
            this.btn_exit.Text = "取消離開";
            this.btn_exit.UseVisualStyleBackColor = true;
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_ok.Location = new System.Drawing.Point(21, 12);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 36);
            this.btn_ok.TabIndex = 0;
            this.btn_ok.Text = "確定";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvDoorList);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.dgvTimeGroup);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 57);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(782, 471);
            this.panel2.TabIndex = 6;
            // 
            // dgvDoorList
            // 
            this.dgvDoorList.AllowUserToAddRows = false;
            this.dgvDoorList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDoorList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDoorList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDoorList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DoorCheck,
            this.deploydevice_NO,
            this.TimeNo,
            this.Holiday_Id,
            this.DoorSerial,
            this.doorName,
            this.DoorID,
            this.DoorStatus});
            this.dgvDoorList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDoorList.Location = new System.Drawing.Point(217, 25);
            this.dgvDoorList.Name = "dgvDoorList";
            this.dgvDoorList.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDoorList.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDoorList.RowTemplate.Height = 24;
            this.dgvDoorList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDoorList.Size = new System.Drawing.Size(565, 446);
            this.dgvDoorList.TabIndex = 6;
            this.dgvDoorList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDoorList_CellClick);
            // 
            // DoorCheck
            // 
            this.DoorCheck.DataPropertyName = "DoorCheck";
            this.DoorCheck.FalseValue = "0";
            this.DoorCheck.HeaderText = "";
            this.DoorCheck.Name = "DoorCheck";
            this.DoorCheck.ReadOnly = true;
            this.DoorCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DoorCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DoorCheck.TrueValue = "1";
            this.DoorCheck.Visible = false;
            this.DoorCheck.Width = 30;
            // 
            // deploydevice_NO
            // 
            this.deploydevice_NO.DataPropertyName = "deploydevice_NO";
            this.deploydevice_NO.HeaderText = "deploydevice_NO";
            this.deploydevice_NO.Name = "deploydevice_NO";
            this.deploydevice_NO.ReadOnly = true;
            this.deploydevice_NO.Visible = false;
            // 
            // TimeNo
            // 
            this.TimeNo.DataPropertyName = "TimeNo";
            this.TimeNo.HeaderText = "TimeNo";
            this.TimeNo.Name = "TimeNo";
            this.TimeNo.ReadOnly = true;
            this.TimeNo.Visible = false;
            // 
            // Holiday_Id
            // 
            this.Holiday_Id.DataPropertyName = "Holiday_Id";
            this.Holiday_Id.HeaderText = "Column1";
            this.Holiday_Id.Name = "Holiday_Id";
            this.Holiday_Id.ReadOnly = true;
            this.Holiday_Id.Visible = false;
            // 
            // DoorSerial
            // 
            this.DoorSerial.DataPropertyName = "DoorSerial";
            this.DoorSerial.HeaderText = "DoorSerial";
            this.DoorSerial.Name = "DoorSerial";
            this.DoorSerial.ReadOnly = true;
            this.DoorSerial.Visible = false;
            // 
            // doorName
            // 
            this.doorName.DataPropertyName = "DoorName";
            this.doorName.HeaderText = "門";
            this.doorName.Name = "doorName";
            this.doorName.ReadOnly = true;
            // 
            // DoorID
            // 
            this.DoorID.DataPropertyName = "DoorID";
            this.DoorID.HeaderText = "DoorID";
            this.DoorID.Name = "DoorID";
            this.DoorID.ReadOnly = true;
            this.DoorID.Visible = false;
            // 
            // DoorStatus
            // 
            this.DoorStatus.DataPropertyName = "DoorStatus";
            this.DoorStatus.HeaderText = "設定狀態";
            this.DoorStatus.Name = "DoorStatus";
            this.DoorStatus.ReadOnly = true;
            this.DoorStatus.Visible = false;
            this.DoorStatus.Width = 300;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(217, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(565, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripButton1.Image = global::WCLAccessAuthority.Properties.Resources._20;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(53, 22);
            this.toolStripButton1.Text = "設定";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStripButton2.Image = global::WCLAccessAuthority.Properties.Resources._21;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(79, 22);
            this.toolStripButton2.Text = "清除設定";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // frmComboAuthDoor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 528);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmComboAuthDoor";
            this.Text = "frmComboAuthDoor";
            this.Load += new System.EventHandler(this.frmComboAuthDoor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTimeGroup)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDoorList)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

		}		
		#endregion
	}
}
