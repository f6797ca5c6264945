/*
 * Loads the time groups for the configured module type and the doors on the listed device types,
 * then marks the doors that already have stored assignments for the authority in Authpkey. On
 * load, the time-group table gets a blank -1 row and is bound to the left grid. Eight combo slot
 * columns are then bound to that same table before the door query is bound, so each slot shows a
 * group name instead of an id. Cell clicks and the Set and Clear toolbar buttons change only grid
 * cells, and no edit reaches the database until OK deletes, updates or inserts AuthGroupDoors rows
 * door by door. Cells are looked up by column name throughout, so the designer column names, the
 * DoorTS columns and the query aliases have to agree.
 */
using System;
using CommLibrary;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using BusinessObjectAccess;

namespace SyviDex.DeviceAuth
{
	/// <summary>
	/// Dialog that assigns up to eight time-slot groups (DoorTS1 to DoorTS8) to each listed door
	/// for the access-authority group in Authpkey, and saves them to AuthGroupDoors.
	/// </summary>
	public class frmDeviceAuthDoor : MultiLanguage.HDLanguageForm
	{
		/// <summary>
		/// Every query that reads or writes AuthGroupDoors filters on this key, passed through
		/// SqlText.
		/// </summary>
		private string  _authpkey;

		private DataGridView dgvTimeGroup;
		private Panel panel1;
		private Button btn_exit;
		private Button btn_ok;
		private Panel panel2;
		private DataGridView dgvDoorList;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButton1;
		private ToolStripButton toolStripButton2;
		private DataGridViewTextBoxColumn TimeSecGpName;
		private DataGridViewTextBoxColumn TimeSecGP_Id;
		private DataGridViewCheckBoxColumn DoorCheck;
		private DataGridViewTextBoxColumn TimeNo;
		private DataGridViewTextBoxColumn Holiday_Id;
		private DataGridViewTextBoxColumn DoorSerial;
		private DataGridViewTextBoxColumn doorName;
		private DataGridViewTextBoxColumn DoorID;
		private DataGridViewTextBoxColumn DoorStatus;
		/// <summary>
		/// Set this before the form loads; both the load and the save filter on it, and a null key
		/// becomes an empty literal.
		/// </summary>
		public string Authpkey {
			set { _authpkey = value;}
			get { return _authpkey;}
		}
		//==========資料庫 Table===========
		private Operation op = new Operation();
		/// <summary>
		/// Passed to GetTableMaxKeyValue only, to get the first pkey for rows that OK inserts.
		/// </summary>
		public readonly string	strTableName_Door="AuthGroupDoors";

		//==========其他 ===========
		private string sTimeModuleType = "";
		/// <summary>
		/// Starts as an empty DataSet and is replaced on load. AddDgvDoorCombo reads Tables[0], so
		/// slot columns can only be created after the load query has run.
		/// </summary>
		private DataSet dsTimeGroup = new DataSet();
		private IContainer components = null;
		public frmDeviceAuthDoor()
		{
			// Builds only the fixed columns; the DoorTS1 to DoorTS8 columns are added later by
			// LoadDoorList.
			InitializeComponent();
		}

		private static string SqlText(string sValue)
		{
			// Doubles single quotes so a value fits inside a quoted SQL literal, e.g. a'b becomes
			// a''b; null becomes an empty string.
			return sValue == null ? "" : sValue.Replace("'", "''");
		}

		/// <summary>
		/// Order matters: the time-group query and its placeholder row come first, then the
		/// time-group grid, then the slot columns and the door list that display those groups.
		/// </summary>
		private void frmComboAuthDoor_Load(object sender, EventArgs e)
		{
           sTimeModuleType = clHamsConfig.TimeModuleType;
			// AND binds tighter than OR, so groups whose moduleType is null are included whatever
			// their name.
			dsTimeGroup =op.ExecuteQuery("select TimeSecGP_Id,TimeSecGpName from TimeGroup where TimeSecGpName is not null and moduleType='"+SqlText(sTimeModuleType)+"' or moduleType is null");
			// The -1 row with an empty name lets combo cells holding -1 (an unset slot) display
			// blank; a combo value missing from this table raises a grid DataError. It has to be
			// added before the combo columns bind to the table.
			DataRow dr =dsTimeGroup.Tables[0].NewRow();
			dr["TimeSecGP_Id"] = -1;
			dr["TimeSecGpName"] = "";
			dsTimeGroup.Tables[0].Rows.Add(dr);
			// With no module type configured, neither grid is filled. OK then walks zero rows,
			// writes nothing and still returns DialogResult.OK.
			if ( sTimeModuleType.Length == 0 )
			{
				MessageBox.Show("Please check config.xml(Time_ModuleType) value!");
			}
			else
			{
				// Any exception from either load is swallowed, which can leave the grids partly
				// filled with no message.
				try
				{
					LoadTimeGroup();
					LoadDoorList();
				}
				catch{}
			}
		}
		private void LoadTimeGroup()
		{
			// The blank -1 placeholder also appears here as an empty row. Selecting it for Set
			// writes -1 into a slot, the same value Clear uses.
			dgvTimeGroup.DataSource =dsTimeGroup.Tables[0].DefaultView;
		}
		private void LoadDoorList()
		{
			string sSql;
			// The combo columns are created before the grid is bound, so their DataPropertyName
			// values match the DoorTS1 to DoorTS8 aliases in the query below.
			for (int i=1; i<9; i++) 
			{
				// Creates DoorTS1 to DoorTS8 in order, so the slots sit to the right of the
				// designer columns.
				AddDgvDoorCombo( i.ToString() );
			}
            // DoorCheck '0' matches the check column's FalseValue, and -1 in every slot matches
            // the blank placeholder time group.
            sSql = "SELECT DISTINCT '0' as DoorCheck,  DoorName, DoorId, Holiday_ID, DoorSerial," +
                "'' as DoorStatus, '' as TimeNo, -1 as DoorTS1,  -1 as DoorTS2,"+
                " -1 as DoorTS3, -1 as DoorTS4, -1 as DoorTS5, -1 as DoorTS6, "+
                "-1 as DoorTS7, -1 as DoorTS8  FROM door,deploydevice WHERE "+
                "door.door_id = deploydevice.door_id AND devicetype_id IN ('RAC-940PE','RAC-940PM','RAC-960PE','RAC-960PM','RAC-960PEF','RAC-960PMF'," +
                "'RAC-970PE','RAC-970PM','RAC-971PE','RAC-971PM','RAC-970PEF','RAC-970PMF','RAC-971PEF','RAC-971PMF','RAC-852PMFV','RAC-852PEFV','RAC-820PMFV'," +
                "'RAC-820PMF','RAC-960PMD','RAC-970PMD','RAC-940PMD','RAC-970PMDF','RAC-820PEF','RAC-960PME','RAC-850PMFA') "+
                " ORDER BY Holiday_Id, DoorSerial ";
			// DISTINCT collapses a door that is joined to several matching deploydevice rows into
			// one grid row.
			DataSet dsAlldoorlist = op.ExecuteQuery(sSql);
			dgvDoorList.DataSource = dsAlldoorlist.Tables[0].DefaultView;
			//======================================
			sSql = "SELECT AuthGroupDoors.DoorSerial, Door.DoorName, Door.DoorID, Door.Door_Id,  "+
				" AuthGroupDoors.DeployDevice_Id, AuthGroupDoors.TimeSecGP_Id, AuthGroupDoors.TimeSecEx1,"+
				"AuthGroupDoors.TimeSecEx2, AuthGroupDoors.TimeSecEx3, AuthGroupDoors.TimeSecEx4, AuthGroupDoors.TimeSecEx5,"+
				"AuthGroupDoors.TimeSecEx6, AuthGroupDoors.TimeSecEx7, AuthGroupDoors.TimeSecEx8 FROM AuthGroupDoors INNER JOIN"+
				" Door ON AuthGroupDoors.DeployDevice_Id = Door.Holiday_ID WHERE (((AuthGroupDoors.Aut_Pkey)='" + SqlText(Authpkey)+"'))";
			// Holds every stored row for this authority. It is read only to pre-fill the grid and
			// is not reused by the save.
			DataSet dsAuthGpDoors = op.ExecuteQuery(sSql);
			for (int nDoorIndex=0; nDoorIndex <  dgvDoorList.Rows.Count; nDoorIndex++ ) 
			{
				// A DBNull Holiday_Id becomes an empty string, which matches only stored rows
				// whose DeployDevice_Id is empty.
				string  tHolidayId = dgvDoorList.Rows[nDoorIndex].Cells["Holiday_Id"].Value.ToString();
                // Stored rows are matched by DeployDevice_Id against the door's Holiday_Id; when
                // several match, only the first one is shown.
                DataRow[] DrArr = dsAuthGpDoors.Tables[0].Select("DeployDevice_Id='" + SqlText(tHolidayId) + "'");
                // A matched door is marked checked with its stored TimeNo and slots. DoorStatus
                // stays empty, which matters only if OK later inserts the door.
                if (DrArr.Length != 0  )
				{
					dgvDoorList.Rows[nDoorIndex].Cells["DoorCheck"].Value ="1";
					dgvDoorList.Rows[nDoorIndex].Cells["TimeNo"].Value =DrArr[0]["TimeSecGP_Id"].ToString();
					dgvDoorList.Rows[nDoorIndex].Cells["DoorTS1"].Value =DrArr[0]["TimeSecEx1"].ToString();
					dgvDoorList.Rows[nDoorIndex].Cells["DoorTS2"].Value =DrArr[0]["TimeSecEx2"].ToString();
					dgvDoorList.Rows[nDoorIndex].Cells["DoorTS3"].Value =DrArr[0]["TimeSecEx3"].ToString();
					dgvDoorList.Rows[nDoorIndex].Cells["DoorTS4"].Value =DrArr[0]["TimeSecEx4"].ToString();
					dgvDoorList.Rows[nDoorIndex].Cells["DoorTS5"].Value =DrArr[0]["TimeSecEx5"].ToString();
					dgvDoorList.Rows[nDoorIndex].Cells["DoorTS6"].Value =DrArr[0]["TimeSecEx6"].ToString();
					dgvDoorList.Rows[nDoorIndex].Cells["DoorTS7"].Value =DrArr[0]["TimeSecEx7"].ToString();
					dgvDoorList.Rows[nDoorIndex].Cells["DoorTS8"].Value =DrArr[0]["TimeSecEx8"].ToString();
				}
			}
		}
		/// <summary>
		/// Builds one slot column whose Name and DataPropertyName are both DoorTS plus the given
		/// id, so the "DoorTS"+n lookups used elsewhere resolve to it.
		/// </summary>
		private void AddDgvDoorCombo(string sColumnId) 
		{
			DataGridViewComboBoxColumn dgvCombo = new DataGridViewComboBoxColumn();
			dgvCombo.DisplayMember = "TimeSecGpName";
			dgvCombo.ValueMember = "TimeSecGP_Id";
			dgvCombo.Name ="DoorTS"+ sColumnId ;

			// The header is the localized text followed by the id and a closing bracket; for id
			// "3" it ends in "3]".
			dgvCombo.HeaderText =this.GetString("STR_WCLAccessAuthority_021")+sColumnId+"]";
			dgvCombo.DataPropertyName ="DoorTS"+ sColumnId;
			// All eight columns share the one time-group table, so the -1 placeholder is valid in
			// every slot.
			dgvCombo.DataSource =dsTimeGroup.Tables[0];
			// Combo cells display as plain text and are read-only, so slots change only through
			// the two toolbar buttons.
			dgvCombo.DisplayStyle =DataGridViewComboBoxDisplayStyle.Nothing;
			dgvCombo.ReadOnly =true;
			dgvCombo.DisplayStyleForCurrentCellOnly =true;
			dgvDoorList.Columns.Add(dgvCombo);
		}

		/// <summary>
		/// Toggles the clicked row's DoorCheck between "0" and "1" using the time group that is
		/// current in the left grid. Clicks on any other column do nothing.
		/// </summary>
		private void dgvDoorList_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Reads the current time group before checking the column. With no current row
				// this throws, the outer catch swallows it, and the click does nothing.
				string sComboText =dgvTimeGroup.Rows[dgvTimeGroup.CurrentRow.Index].Cells["TimeSecGpName"].Value.ToString();
				string sCombovalue =dgvTimeGroup.Rows[dgvTimeGroup.CurrentRow.Index].Cells["TimeSecGP_Id"].Value.ToString();
				// A row-header click gives column index -1, so this lookup throws and the outer
				// catch ends the handler.
				if( dgvDoorList.Columns[e.ColumnIndex].Name =="DoorCheck"  )
				{
					try
					{
						if(  dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() =="1" )
						{
							// Unchecking keeps TimeNo and the slots in the grid. OK skips
							// unchecked rows anyway and deletes any stored row for the door.
							dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ="0";
							dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value ="";
						}
						else
						{
							// Checking sets TimeNo and DoorStatus from the current group but
							// leaves the slots unchanged.
							dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ="1";
							dgvDoorList.Rows[e.RowIndex].Cells["DoorStatus"].Value = sComboText;
							dgvDoorList.Rows[e.RowIndex].Cells["TimeNo"].Value =sCombovalue;
						}
					}
					catch
					{
						// A null check value lands here and is treated as unchecked.
						dgvDoorList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ="0";
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// Set writes the groups selected in the left grid into every selected door row.
		/// </summary>
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			// Only eight slot columns exist, so more than eight selected groups would reach a
			// missing DoorTS9.
			if( dgvTimeGroup.SelectedRows.Count >8 )
			{
				MessageBox.Show(this.GetString("STR_WCLAccessAuthority_020"));
			}
			else
			{
				try
				{
					foreach (DataGridViewRow dr in dgvDoorList.SelectedRows )
					{
						// The slot counter restarts at 1 for each door, so every selected door
						// gets the same slot layout.
						int k =1;
						// Slots fill in grid row order, not click order. The first selected group
						// also becomes TimeNo, which is saved as TimeSecGP_Id.
						for(int i =0;i <dgvTimeGroup.RowCount; i++  )
						{
							if(dgvTimeGroup.Rows[i].Selected )
							{
								string  sComboText =dgvTimeGroup.Rows[i].Cells["TimeSecGpName"].Value.ToString();
								// Column lookups by name ignore case, so "TimeSecGp_Id" here and
								// "doorcheck" below find TimeSecGP_Id and DoorCheck.
								string  sCombovalue =dgvTimeGroup.Rows[i].Cells["TimeSecGp_Id"].Value.ToString();
								dr.Cells["doorcheck"].Value ="1";
								// Example: groups with ids 7 and 3 selected in grid rows 2 and 5
								// give DoorTS1=7, DoorTS2=3 and TimeNo "7". k ends at 3, so
								// DoorTS3 to DoorTS8 become -1. With no group selected, k stays 1:
								// every slot is reset to -1, while the check mark and TimeNo keep
								// their old values.
								dr.Cells["DoorTS"+ k.ToString()].Value =Convert.ToInt32(sCombovalue);
								if(  k == 1 )
								{
									dr.Cells["TimeNo"].Value =sCombovalue;
								}
								k++;
							}
						}
						// Resets the slots after the last filled one, so earlier assignments
						// beyond the new count do not remain.
						for(  int j = k; j <9; j ++ )
						{
							dr.Cells["DoorTS"+ j.ToString()].Value =-1;
						}
					}
				}
				catch{}
			}
		}

		/// <summary>
		/// Clear returns the selected doors to the same defaults the load query gives, so OK
		/// deletes their stored rows.
		/// </summary>
		private void toolStripButton2_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (DataGridViewRow dr in dgvDoorList.SelectedRows )
				{
					dr.Cells["doorcheck"].Value = "0";
					dr.Cells["DoorStatus"].Value = "";
					dr.Cells["TimeNo"].Value = "";
					for(int i =1; i <9; i ++ )
					{
						dr.Cells["DoorTS"+ i.ToString()].Value =-1;
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// Closes without saving; any grid edits are discarded.
		/// </summary>
		private void btn_exit_Click(object sender, EventArgs e)
		{
			this.DialogResult =DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Compares each grid row with the stored rows and issues one statement per change: a
		/// delete for an unchecked door, an update for a changed door, or an insert for a new one.
		/// </summary>
		private void btn_ok_Click(object sender, System.EventArgs e)
		{
			// This snapshot is taken before any change, so every Select below sees the stored
			// state as it was when OK was pressed.
			string sSql ="SELECT '1'as DelMark, * FROM AuthGroupDoors WHERE Aut_Pkey='"+SqlText(Authpkey)+"'";
			DataSet dsAuthGpDoors =op.ExecuteQuery( sSql );
			// Fetched once, then advanced only after each insert, e.g. "0000000041" then
			// "0000000042".
			string sfPkey =GetTableMaxKeyValue( strTableName_Door, "pkey", 1);
			for (int i=0; i< dgvDoorList.Rows.Count; i ++ ) 
			{
				string sTimeNo =dgvDoorList.Rows[i].Cells["TimeNo"].Value.ToString();
				string sHolidayId =dgvDoorList.Rows[i].Cells["Holiday_Id"].Value.ToString();
				string sDoorSerial =dgvDoorList.Rows[i].Cells["DoorSerial"].Value.ToString();
				string sDoorName =dgvDoorList.Rows[i].Cells["DoorName"].Value.ToString();
				string sDoorStatus =dgvDoorList.Rows[i].Cells["DoorStatus"].Value.ToString();
				// The same "1" default is then used in the match below, so the lookup and the
				// inserted DoorSerial agree.
				if(sDoorSerial.Length == 0 )   sDoorSerial="1";
				// A checked door with an empty TimeNo is saved with TimeSecGP_Id 1.
				if(sTimeNo.Length == 0 )   sTimeNo="1";
				// Set does not fill DoorStatus, so a door checked through Set is inserted with its
				// TimeNo text, for example "7", as TimeSecGpName.
				if(sDoorStatus.Length == 0 )   sDoorStatus=sTimeNo;

				// Index 0 stays unused so that index j holds slot DoorTSj.
				string[] sDoorTime=new string[9];
				// Slot values become text, for example "7", or "-1" for an unset slot.
				for( int j =1; j <9 ;j ++ )
				{
					sDoorTime[j] =dgvDoorList.Rows[i].Cells["DoorTS"+j.ToString()].Value.ToString();
				}
				// An existing row is identified by authority key, device id and door serial
				// together.
				DataRow[] DrArr =dsAuthGpDoors.Tables[0].Select("Aut_Pkey='" + SqlText(Authpkey) +"' AND DeployDevice_Id='"+SqlText(sHolidayId)+"' AND DoorSerial='"+SqlText(sDoorSerial)+"'");
				// An unchecked door is not saved, and any stored row for it is removed.
				if( dgvDoorList.Rows[i].Cells["DoorCheck"].Value.ToString() != "1" )
				{
					foreach( DataRow drDel in DrArr )
					{
						op.ExecuteNoQuery( "DELETE FROM AuthGroupDoors WHERE Pkey=?", Operation.NewParameter("@Pkey", drDel["Pkey"].ToString()) );
					}
					continue;
				}
				if(  DrArr.Length !=0 )
				{
					// The negated group of TimeNo and slots 1 to 7, OR'd with a slot 8 mismatch,
					// reduces to this: update when any of the nine values differs from the stored
					// row as text.
					if( !( ( sTimeNo.CompareTo(DrArr[0]["TimeSecGP_Id"].ToString()) == 0 ) && 
						( sDoorTime[1].CompareTo(DrArr[0]["TimeSecEx1"].ToString()) == 0 ) && 
						( sDoorTime[2].CompareTo(DrArr[0]["TimeSecEx2"].ToString()) == 0 ) &&
						( sDoorTime[3].CompareTo(DrArr[0]["TimeSecEx3"].ToString()) == 0 ) &&
						( sDoorTime[4].CompareTo(DrArr[0]["TimeSecEx4"].ToString()) == 0 ) &&
						( sDoorTime[5].CompareTo(DrArr[0]["TimeSecEx5"].ToString()) == 0 ) &&
						( sDoorTime[6].CompareTo(DrArr[0]["TimeSecEx6"].ToString()) == 0 ) &&
						( sDoorTime[7].CompareTo(DrArr[0]["TimeSecEx7"].ToString()) == 0 )		)||
						( sDoorTime[8].CompareTo(DrArr[0]["TimeSecEx8"].ToString()) != 0 ) 
						)
					
					{
						// These values are inserted without quotes, so TimeNo and every slot value
						// must be numeric text.
						string sSqlUpd ="UPDATE AuthGroupDoors SET TimeSecGP_Id=" + sTimeNo +", " +
							"TimeSecEx1=" + sDoorTime[1] + ","+
							"TimeSecEx2=" + sDoorTime[2] +", " +
							"TimeSecEx3=" + sDoorTime[3] + ","+
							"TimeSecEx4=" + sDoorTime[4] + ","+
							"TimeSecEx5=" + sDoorTime[5] + ","+
							"TimeSecEx6=" + sDoorTime[6] + ","+
							"TimeSecEx7=" + sDoorTime[7] + ","+
							"TimeSecEx8=" + sDoorTime[8] + " WHERE Pkey='"+ SqlText(DrArr[0]["Pkey"].ToString())+"'";
						// Only the time-group id and the eight slots are rewritten; DoorName and
						// TimeSecGpName keep their stored values.
						op.ExecuteNoQuery( sSqlUpd );
					}
				}
				else
				{
					// Takes the current sfPkey, so each inserted row gets the next key in
					// sequence.
					string  sSqlIns ="INSERT INTO AuthGroupDoors (pkey, Aut_Pkey, DeployDevice_Id,DoorSerial,DoorName," +
						"TimeSecGpName,TimeSecGP_Id,TimeSecEx1,TimeSecEx2,TimeSecEx3,TimeSecEx4,TimeSecEx5,TimeSecEx6,TimeSecEx7,TimeSecEx8) VALUES("+
						" '"+SqlText(sfPkey)+"','"+SqlText(Authpkey)+"','"+SqlText(sHolidayId)+"','"+SqlText(sDoorSerial)+"','"+SqlText(sDoorName)+"'," +"'"+SqlText(sDoorStatus)+"',"+ sTimeNo+","+ 
						sDoorTime[1]+","+ 
						sDoorTime[2]+","+
						sDoorTime[3]+","+
						sDoorTime[4]+","+ 
						sDoorTime[5]+","+ 
						sDoorTime[6]+","+ 
						sDoorTime[7]+","+ 
						sDoorTime[8]+")";
					op.ExecuteNoQuery( sSqlIns );
					// The key advances only after an insert, so deletes and updates do not use up
					// keys.
					sfPkey =this.IncKey( sfPkey );
				}
			}
			this.DialogResult =DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The returned value seeds the insert keys in btn_ok_Click and is advanced by IncKey, so
		/// it has to be numeric text for the sequence to continue.
		/// </summary>
		private string GetTableMaxKeyValue( string sTable, string sKey, int iaddValue )
		{
			string sKEYVALUE ="";
			// Uses its own Operation instance rather than the form's op field.
			Operation opRead =new Operation();
			try
			{
				//===============找出SQL的Table值,有就+1 否則為 1====================
				sKEYVALUE =opRead.NewGen10(sKey, sTable);
			}
			catch
			{
				// Used only when NewGen10 throws.
				sKEYVALUE= "0000000001";
			}
			return sKEYVALUE;
		}
		
		/// <summary>
		/// 表格Key值遞加
		/// </summary>
		private string IncKey(string sorgkey)
		{
			string skey="0000000000";
			try
			{
				// Pads to ten digits, e.g. "0000000099" becomes "0000000100". A key that is not a
				// number or lies outside the Int32 range returns "0000000000".
				skey=string.Format("{0:0000000000}",Convert.ToInt32(sorgkey)+1);
			}
			catch {}
			return skey;
		}

		/// <summary>
		/// Runs on every selection change, so each extra row selected beyond eight shows the
		/// message again.
		/// </summary>
		private void dgvTimeGroup_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				// Only warns and leaves the selection as it is; the Set button then refuses to
				// apply it.
				if( dgvTimeGroup.SelectedRows.Count >8 )
				{
					MessageBox.Show(this.GetString("STR_WCLAccessAuthority_020"));
				}
			}
			catch{}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Hides DoorCheck, TimeNo, Holiday_Id, DoorSerial, DoorID and DoorStatus, so only the door
		/// name and the slot columns added at load are visible. Each DataPropertyName must match an
		/// alias in the door query.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle timeGroupHeaderStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle doorListHeaderStyle = new DataGridViewCellStyle();
			this.dgvTimeGroup = new DataGridView();
			this.TimeSecGpName = new DataGridViewTextBoxColumn();
			this.TimeSecGP_Id = new DataGridViewTextBoxColumn();
			this.panel1 = new Panel();
			this.btn_exit = new Button();
			this.btn_ok = new Button();
			this.panel2 = new Panel();
			this.dgvDoorList = new DataGridView();
			this.DoorCheck = new DataGridViewCheckBoxColumn();
			this.TimeNo = new DataGridViewTextBoxColumn();
			this.Holiday_Id = new DataGridViewTextBoxColumn();
			this.DoorSerial = new DataGridViewTextBoxColumn();
			this.doorName = new DataGridViewTextBoxColumn();
			this.DoorID = new DataGridViewTextBoxColumn();
			this.DoorStatus = new DataGridViewTextBoxColumn();
			this.toolStrip1 = new ToolStrip();
			this.toolStripButton1 = new ToolStripButton();
			this.toolStripButton2 = new ToolStripButton();
			((ISupportInitialize)this.dgvTimeGroup).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((ISupportInitialize)this.dgvDoorList).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// dgvTimeGroup
			//
			this.dgvTimeGroup.AllowUserToAddRows = false;
			this.dgvTimeGroup.AllowUserToDeleteRows = false;
			this.dgvTimeGroup.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvTimeGroup.Columns.AddRange(new DataGridViewColumn[] { this.TimeSecGpName, this.TimeSecGP_Id });
			this.dgvTimeGroup.Dock = DockStyle.Left;
			this.dgvTimeGroup.Location = new Point(0, 0);
			this.dgvTimeGroup.Name = "dgvTimeGroup";
			this.dgvTimeGroup.ReadOnly = true;
			timeGroupHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			timeGroupHeaderStyle.BackColor = SystemColors.Control;
			timeGroupHeaderStyle.Font = new Font("新細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
			timeGroupHeaderStyle.ForeColor = SystemColors.WindowText;
			timeGroupHeaderStyle.SelectionBackColor = SystemColors.Highlight;
			timeGroupHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
			timeGroupHeaderStyle.WrapMode = DataGridViewTriState.True;
			this.dgvTimeGroup.RowHeadersDefaultCellStyle = timeGroupHeaderStyle;
			this.dgvTimeGroup.RowTemplate.Height = 24;
			this.dgvTimeGroup.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvTimeGroup.Size = new Size(217, 471);
			this.dgvTimeGroup.TabIndex = 3;
			this.dgvTimeGroup.SelectionChanged += new EventHandler(this.dgvTimeGroup_SelectionChanged);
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
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(782, 57);
			this.panel1.TabIndex = 5;
			//
			// btn_exit
			//
			this.btn_exit.Location = new Point(102, 12);
			this.btn_exit.Name = "btn_exit";
			this.btn_exit.Size = new Size(75, 36);
			this.btn_exit.TabIndex = 1;
			this.btn_exit.Text = "取消離開";
			this.btn_exit.UseVisualStyleBackColor = true;
			this.btn_exit.Click += new EventHandler(this.btn_exit_Click);
			//
			// btn_ok
			//
			this.btn_ok.Location = new Point(21, 12);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Size = new Size(75, 36);
			this.btn_ok.TabIndex = 0;
			this.btn_ok.Text = "確定";
			this.btn_ok.UseVisualStyleBackColor = true;
			this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
			//
			// panel2
			//
			this.panel2.Controls.Add(this.dgvDoorList);
			this.panel2.Controls.Add(this.toolStrip1);
			this.panel2.Controls.Add(this.dgvTimeGroup);
			this.panel2.Dock = DockStyle.Fill;
			this.panel2.Location = new Point(0, 57);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(782, 471);
			this.panel2.TabIndex = 6;
			//
			// dgvDoorList
			//
			this.dgvDoorList.AllowUserToAddRows = false;
			this.dgvDoorList.AllowUserToDeleteRows = false;
			this.dgvDoorList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDoorList.Columns.AddRange(new DataGridViewColumn[] { this.DoorCheck, this.TimeNo, this.Holiday_Id, this.DoorSerial, this.doorName, this.DoorID, this.DoorStatus });
			this.dgvDoorList.Dock = DockStyle.Fill;
			this.dgvDoorList.Location = new Point(217, 25);
			this.dgvDoorList.Name = "dgvDoorList";
			this.dgvDoorList.ReadOnly = true;
			doorListHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			doorListHeaderStyle.BackColor = SystemColors.Control;
			doorListHeaderStyle.Font = new Font("新細明體", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
			doorListHeaderStyle.ForeColor = SystemColors.WindowText;
			doorListHeaderStyle.SelectionBackColor = SystemColors.Highlight;
			doorListHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
			doorListHeaderStyle.WrapMode = DataGridViewTriState.True;
			this.dgvDoorList.RowHeadersDefaultCellStyle = doorListHeaderStyle;
			this.dgvDoorList.RowTemplate.Height = 24;
			this.dgvDoorList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvDoorList.Size = new Size(565, 446);
			this.dgvDoorList.TabIndex = 6;
			this.dgvDoorList.CellClick += new DataGridViewCellEventHandler(this.dgvDoorList_CellClick);
			//
			// DoorCheck
			//
			this.DoorCheck.DataPropertyName = "DoorCheck";
			this.DoorCheck.FalseValue = "0";
			this.DoorCheck.HeaderText = "";
			this.DoorCheck.Name = "DoorCheck";
			this.DoorCheck.ReadOnly = true;
			this.DoorCheck.Resizable = DataGridViewTriState.True;
			this.DoorCheck.SortMode = DataGridViewColumnSortMode.Automatic;
			this.DoorCheck.TrueValue = "1";
			this.DoorCheck.Visible = false;
			this.DoorCheck.Width = 30;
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
			this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButton1, this.toolStripButton2 });
			this.toolStrip1.Location = new Point(217, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(565, 25);
			this.toolStrip1.TabIndex = 5;
			this.toolStrip1.Text = "toolStrip1";
			//
			// toolStripButton1
			//
			this.toolStripButton1.ImageTransparentColor = Color.Transparent;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new Size(49, 22);
			this.toolStripButton1.Text = "設定";
			this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
			//
			// toolStripButton2
			//
			this.toolStripButton2.ImageTransparentColor = Color.Transparent;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new Size(73, 22);
			this.toolStripButton2.Text = "清除設定";
			this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
			//
			// frmComboAuthDoor
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(782, 528);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "frmComboAuthDoor";
			this.Text = "frmComboAuthDoor";
			this.Load += new EventHandler(this.frmComboAuthDoor_Load);
			((ISupportInitialize)this.dgvTimeGroup).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((ISupportInitialize)this.dgvDoorList).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
		}

	}
}
