/*
 * Keeps elevator permission groups in the AuthGroup table and their floor assignments in
 * AuthGroupDetail, using SQL run through ConnectionData.AccessDB. The left grid is bound to the
 * group table and is driven by the Add, Edit, Save and Delete buttons. The status field and Enable
 * together switch between idle mode and edit mode. The right grid lists ElevatorRelay floors,
 * filtered by the combo's elevator. Every reload resets its boxes to unchecked, so SelectItem must
 * run after each reload to tick the stored floors. Setup compares the boxes with the stored rows
 * and writes only the differences in one transaction. Moving to another group row reloads the
 * floors and abandons any pending add or edit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MultiLanguage;

namespace LanmeLor
{
	/// <summary>
	/// Left grid lists AuthGroup rows and right grid lists elevator floor relays. Ticking floors
	/// and pressing Setup writes the current group's AuthGroupDetail rows.
	/// </summary>
	public class frmElevatorGroupSetUp : HDLanguageForm
	{
		/// <summary>
		/// Shared scratch for the SQL text. Every method overwrites it before use, so its value
		/// only means something inside one call.
		/// </summary>
		private string strSql;

		/// <summary>
		/// Row count returned by the insert in Save. A value above zero counts as success.
		/// </summary>
		private int iRows;

		/// <summary>
		/// Replaced each time getAuthGroup runs. tsbElevatorGroup_Click appends the blank pending
		/// row to it.
		/// </summary>
		private DataTable dt;

		/// <summary>
		/// Result of the floor query. The right grid binds to the DefaultView of its first table.
		/// </summary>
		private DataSet dsData;

		/// <summary>
		/// Output of GetMaxId. Setup reads it in the insert that follows each call.
		/// </summary>
		private int strid;

		/// <summary>
		/// Group grid row count taken when a row is added. Save uses intRows - 1 both to find the
		/// new row and to reselect it after the reload.
		/// </summary>
		private int intRows;

		private int intIndex;

		private DataRow drow;

		/// <summary>
		/// Result of each ExecuteSqlTran call in Save, Delete and Setup.
		/// </summary>
		private bool RetureBool;

		/// <summary>
		/// Group id as stored before an edit. Save refreshes it from rowAutoID and then moves the
		/// detail rows from this id to the new one.
		/// </summary>
		private string strAuthGroupId;

		/// <summary>
		/// -1 means idle, 0 means a new group row is pending, 1 means an existing group is being
		/// edited. A selection change resets it to -1.
		/// </summary>
		private int status = -1;

		/// <summary>
		/// Last row seen by dgvElevatorGroup_SelectionChanged. Comparing against it filters out
		/// repeated raises for the same row.
		/// </summary>
		private DataGridViewRow selectedGroupRow;

		/// <summary>
		/// Statements that Save and Delete run together in one transaction. Each call starts a new
		/// list.
		/// </summary>
		private ArrayList SqlList;

		private bool Boolerr = true;

		private string ErrorMsg = "";

		private Panel pnlElevatorGroup;

		private ToolStrip toolStrip2;

		private ToolStripButton toolStripButton2;

		private ToolStripButton toolStripButton3;

		private ToolStripButton toolStripButton4;

		private ToolStripButton toolStripButton5;

		private ToolStripSeparator toolStripSeparator5;

		/// <summary>
		/// Elevator filter for the floor grid. Its value "-1" means no filter.
		/// </summary>
		private ToolStripComboBox tsbCBElv;

		private ToolStripButton tsbSetup;

		private Panel panel1;

		/// <summary>
		/// Floor grid. The code reads its cells by column name, such as "SelELVFloor",
		/// "ElevatorRelayNo" and "DeployDevice_Id".
		/// </summary>
		private DataGridView dataGridView1;

		private Splitter splitter1;

		/// <summary>
		/// Group grid. The code reads cells by position: 0 is AuthGroupId, 1 is GroupName and 2 is
		/// the hidden rowAutoID. Reordering the columns would break Save, Delete and SelectItem.
		/// </summary>
		private DataGridView dgvElevatorGroup;

		private DataGridViewTextBoxColumn Column1;

		private DataGridViewTextBoxColumn Column3;

		private DataGridViewTextBoxColumn Column8;

		private ToolStrip toolStrip1;

		private ToolStripButton tsbExit;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripButton tsbElevatorGroup;

		private ToolStripButton tsbEdit;

		private ToolStripButton tsbSave;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripButton tsbDelete;

		private ToolStripLabel toolStripLabel1;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

		/// <summary>
		/// Checkbox with TrueValue "1" and FalseValue "0", so the code compares Value.ToString()
		/// with "1" rather than with a bool.
		/// </summary>
		private DataGridViewCheckBoxColumn SelELVFloor;

		private DataGridViewTextBoxColumn ElevatorRelayNo;

		/// <summary>
		/// Hidden column bound to the relay's own DeployDevice_Id.
		/// </summary>
		private DataGridViewTextBoxColumn MCUDevice_Id;

		private DataGridViewTextBoxColumn DeployDevice_ID;

		private IContainer components = null;

		/// <summary>
		/// Sets the base form's resource manager after InitializeComponent. The STR_ keys below are
		/// then fetched through base.GetString.
		/// </summary>
		public frmElevatorGroupSetUp()
		{
			InitializeComponent();
			base.RMMessageResource = global::LanmeLor.Properties.Resources.ResourceManager;
		}

		private void frmElevatorGroupSetUp_Load(object sender, EventArgs e)
		{
			getAuthGroup();
			// Groups must load before the elevator list, because setting the combo's selection
			// raises cmbSelectElevator_SelectedIndexChanged, and that reads the current group row
			// through SelectItem.
			Databind();
			// Idle mode: Add, Edit, Delete and Setup are on, Save is off and the group grid is
			// read-only.
			Enable(Bool: false);
			toolStrip1.Visible = true;
			toolStrip2.Visible = true;
		}

		/// <summary>
		/// Rebinds the grid to a fresh copy of AuthGroup. This discards any unsaved pending row,
		/// which is how Save, Delete and a selection change return to stored data. rowAutoID is
		/// loaded for the hidden third column.
		/// </summary>
		public void getAuthGroup()
		{
			strSql = string.Format("select AuthGroupId,GroupName,rowAutoID from AuthGroup");
			DataSet dataSet = ConnectionData.AccessDB.Query(strSql);
			dgvElevatorGroup.DataSource = dataSet.Tables[0];
			// dt is the grid's own bound table, so rows added to dt appear in the grid at once.
			dt = dataSet.Tables[0];
		}

		/// <summary>
		/// Fills the combo with devices of type HDE-100 that have no parent device and IsDelete
		/// '1'. The floor queries then match relays whose device's Dep_DeployDevice_Id equals the
		/// chosen value.
		/// </summary>
		public void Databind()
		{
			strSql = string.Format("select DeployDevice_Id,DeployDeviceName,DeviceType_Id from DeployDevice where (dep_deploydevice_id is null or dep_deploydevice_id='') and DeviceType_Id='HDE-100' and IsDelete='1'");
			DataSet dataSet = ConnectionData.AccessDB.Query(strSql);
			// The members come first: binding the table and inserting the blank row already select
			// an entry and raise the handler (with the blank row alone, the insert is the only
			// raise), which must read the value, not the row.
			tsbCBElv.ComboBox.DisplayMember = "DeployDeviceName";
			tsbCBElv.ComboBox.ValueMember = "DeployDevice_Id";
			tsbCBElv.ComboBox.DataSource = dataSet.Tables[0];
			// A blank first entry with value "-1" stands for all elevators. The floor queries drop
			// the device filter when they see "-1".
			drow = dataSet.Tables[0].NewRow();
			drow["DeployDeviceName"] = "";
			drow["DeployDevice_Id"] = "-1";
			dataSet.Tables[0].Rows.InsertAt(drow, 0);
			tsbCBElv.ComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// True enters edit mode: only Save is enabled and the group grid is editable. False
		/// reverses both. Setup stays off while editing, so floors can't be written for a group row
		/// that isn't saved yet.
		/// </summary>
		public void Enable(bool Bool)
		{
			tsbElevatorGroup.Enabled = !Bool;
			tsbEdit.Enabled = !Bool;
			tsbDelete.Enabled = !Bool;
			tsbSave.Enabled = Bool;
			dgvElevatorGroup.ReadOnly = !Bool;
			tsbSetup.Enabled = !Bool;
		}

		private void tsbElevatorGroup_Click(object sender, EventArgs e)
		{
			DataRow dataRow = dt.NewRow();
			dt.Rows.Add(dataRow);
			// AcceptChanges marks the blank row Unchanged in dt. Nothing is written until Save
			// runs its own insert.
			dt.AcceptChanges();
			// Taken after the add, so intRows - 1 is the index of the new row. Save finds the row
			// by this index while status is 0.
			intRows = dgvElevatorGroup.Rows.Count;
			Enable(Bool: true);
			dgvElevatorGroup.CurrentCell = dgvElevatorGroup.Rows[intRows - 1].Cells[0];
			// Set only after the current cell moves. Moving it raises SelectionChanged, and that
			// handler would reload the groups and drop the new row if status were already 0.
			status = 0;
			dgvElevatorGroup.BeginEdit(selectAll: true);
			// Stays "-1" when there is no selection, because SelectedValue.ToString() then throws
			// and the empty catch keeps the default.
			string str = "-1";
			try
			{
				str = tsbCBElv.ComboBox.SelectedValue.ToString();
			}
			catch
			{
			}
			// Every floor starts unchecked ("0" is the checkbox FalseValue). SelectItem later
			// ticks the floors the group already has.
			strSql = " select FloorName,0 as IsControl,ElevatorRelayNo,b.DeployDevice_Id,a.Dep_deployDevice_ID from ElevatorRelay  B ,DeployDevice a where IsUse=1 and a.DeployDevice_Id=b.DeployDevice_Id ";
			if (!str.Equals("-1"))
			{
				strSql = strSql + " and b.DeployDevice_Id in (Select DeployDevice_Id from DeployDevice where Dep_DeployDevice_Id ='" + str.Replace("'", "''") + "') ";
			}
			strSql += " Order by b.DeployDevice_Id,ElevatorRelayNo";
			try
			{
				dsData = ConnectionData.AccessDB.Query(strSql);
				dataGridView1.DataSource = dsData.Tables[0].DefaultView;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, base.GetString("STR_PelreVik_036"));
			}
		}

		private void tsbEdit_Click(object sender, EventArgs e)
		{
			if (dgvElevatorGroup.Rows.Count != 0)
			{
				// Moving the current cell inside the same row does not reset this. The
				// SelectionChanged guard returns early because CurrentRow is unchanged.
				status = 1;
				Enable(Bool: true);
				dgvElevatorGroup.CurrentCell = dgvElevatorGroup.CurrentRow.Cells[0];
				dgvElevatorGroup.BeginEdit(selectAll: true);
				// Save recomputes this value from rowAutoID, so this is only a first copy.
				strAuthGroupId = dgvElevatorGroup.CurrentRow.Cells[0].Value.ToString();
				intIndex = dgvElevatorGroup.CurrentRow.Index;
			}
		}

		private void tsbExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Accepts only ASCII 0-9. Non-ASCII characters encode as '?' and are rejected. For
		/// example, "12" is true, while "-1", "1.5" and "" are false.
		/// </summary>
		public bool IsNumeric(string str)
		{
			if (str == null || str.Length == 0)
			{
				return false;
			}
			ASCIIEncoding aSCIIEncoding = new ASCIIEncoding();
			byte[] bytes = aSCIIEncoding.GetBytes(str);
			byte[] array = bytes;
			foreach (byte b in array)
			{
				// 48 and 57 are the ASCII codes of '0' and '9'.
				if (b < 48 || b > 57)
				{
					return false;
				}
			}
			return true;
		}

		private void tsbSave_Click(object sender, EventArgs e)
		{
			// Needs a selected row. With FullRowSelect, the current row counts as selected.
			if (dgvElevatorGroup.Rows.Count <= 0 || dgvElevatorGroup.SelectedRows.Count <= 0)
			{
				return;
			}
			try
			{
				// Moving the current cell commits the pending cell edit into the bound row, so the
				// values read below are the typed ones.
				if (dgvElevatorGroup.CurrentCell == dgvElevatorGroup.CurrentRow.Cells[0])
				{
					dgvElevatorGroup.CurrentCell = dgvElevatorGroup.CurrentRow.Cells[1];
				}
				else
				{
					dgvElevatorGroup.CurrentCell = dgvElevatorGroup.CurrentRow.Cells[0];
				}
			}
			catch
			{
				return;
			}
			// Reopens the editor on the moved cell. The edit was already committed by the move.
			dgvElevatorGroup.BeginEdit(selectAll: true);
			SqlList = new ArrayList();
			// A new row is read by its remembered index, an edited row by the current row.
			DataGridViewRow dataGridViewRow2 = ((status != 0) ? dgvElevatorGroup.CurrentRow : dgvElevatorGroup.Rows[intRows - 1]);
			// DBNull.ToString() gives "", so the blank cells of a new row fail this check. Both id
			// and name are required, or control falls through to the prompt at the end.
			if (dataGridViewRow2.Cells[0].Value.ToString() != "" && dataGridViewRow2.Cells[1].Value.ToString() != "")
			{
				if (!IsNumeric(dataGridViewRow2.Cells[0].Value.ToString()))
				{
					MessageBox.Show(base.GetString("STR_LanmeLor_026"), base.GetString("STR_LanmeLor_006"));
					dgvElevatorGroup.CurrentCell = dataGridViewRow2.Cells[0];
					dgvElevatorGroup.BeginEdit(selectAll: true);
				}
				else if (status == 0)
				{
					// The id passed IsNumeric, so it is placed unquoted as a number.
					strSql = string.Format("select * from AuthGroup where AuthGroupId={0}", dataGridViewRow2.Cells[0].Value.ToString());
					DataSet dataSet = ConnectionData.AccessDB.Query(strSql);
					if (dataSet.Tables[0].Rows.Count != 0)
					{
						MessageBox.Show(base.GetString("STR_LanmeLor_025"), base.GetString("STR_LanmeLor_006"));
						dgvElevatorGroup.CurrentCell = dataGridViewRow2.Cells[0];
						dgvElevatorGroup.BeginEdit(selectAll: true);
					}
					else
					{
						strSql = string.Format("insert into AuthGroup(AuthGroupId,GroupName) values({0},'{1}')", dataGridViewRow2.Cells[0].Value.ToString(), dataGridViewRow2.Cells[1].Value.ToString().Replace("'", "''"));
						iRows = ConnectionData.AccessDB.ExecuteSqlMsg(strSql, ref ErrorMsg);
						if (iRows > 0)
						{
							MessageBox.Show(base.GetString("STR_LanmeLor_003"), base.GetString("STR_LanmeLor_006"));
							Enable(Bool: false);
							getAuthGroup();
							// After the reload, reselects index intRows - 1, where the added row
							// was before.
							dgvElevatorGroup.CurrentCell = dgvElevatorGroup.Rows[intRows - 1].Cells[0];
						}
						else
						{
							MessageBox.Show(base.GetString("STR_LanmeLor_004"), base.GetString("STR_LanmeLor_006"));
						}
					}
				}
				else
				{
					// The hidden rowAutoID column finds the stored id, because the visible id cell
					// may already hold the new value.
					strSql = string.Format("select * from AuthGroup where rowAutoID={0}", dataGridViewRow2.Cells[2].Value.ToString());
					DataSet dataSet = ConnectionData.AccessDB.Query(strSql);
					strAuthGroupId = dataSet.Tables[0].Rows[0]["AuthGroupId"].ToString();
					strSql = string.Format("select * from AuthGroup where AuthGroupId={0}", dataGridViewRow2.Cells[0].Value.ToString());
					dataSet = ConnectionData.AccessDB.Query(strSql);
					// A clash counts only when another group owns the target id, so saving a group
					// under its own id passes.
					if (dataSet.Tables[0].Rows.Count != 0 && strAuthGroupId != dataSet.Tables[0].Rows[0]["AuthGroupId"].ToString())
					{
						MessageBox.Show(base.GetString("STR_LanmeLor_025"), base.GetString("STR_LanmeLor_006"));
						dgvElevatorGroup.CurrentCell = dgvElevatorGroup.CurrentRow.Cells[0];
						dgvElevatorGroup.BeginEdit(selectAll: true);
					}
					else
					{
						// Both updates run in one transaction, so detail rows move from the old id
						// (strAuthGroupId) to the new one together with the group.
						strSql = string.Format("update AuthGroup set AuthGroupId={0},GroupName='{1}' where rowAutoID={2} ", dataGridViewRow2.Cells[0].Value.ToString(), dataGridViewRow2.Cells[1].Value.ToString().Replace("'", "''"), dataGridViewRow2.Cells[2].Value.ToString());
						SqlList.Add(strSql);
						strSql = string.Format("update AuthGroupDetail set AuthGroupId={0} where AuthGroupId={1}", dgvElevatorGroup.CurrentRow.Cells[0].Value.ToString(), strAuthGroupId);
						SqlList.Add(strSql);
						RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(SqlList, ref ErrorMsg);
						if (RetureBool)
						{
							MessageBox.Show(base.GetString("STR_LanmeLor_010"), base.GetString("STR_LanmeLor_006"));
							Enable(Bool: false);
							getAuthGroup();
						}
						else
						{
							MessageBox.Show(base.GetString("STR_LanmeLor_009"), base.GetString("STR_LanmeLor_006"));
						}
					}
				}
				return;
			}
			// Incomplete row: focuses the id cell if it is empty, otherwise the name cell, and
			// then shows the prompt.
			if (dataGridViewRow2.Cells[0].Value.ToString() == "")
			{
				dgvElevatorGroup.CurrentCell = dataGridViewRow2.Cells[0];
			}
			else
			{
				dgvElevatorGroup.CurrentCell = dataGridViewRow2.Cells[1];
			}
			dgvElevatorGroup.BeginEdit(selectAll: true);
			MessageBox.Show(base.GetString("STR_LanmeLor_005"), base.GetString("STR_LanmeLor_006"));
		}

		private void tsbDelete_Click(object sender, EventArgs e)
		{
			SqlList = new ArrayList();
			if (dgvElevatorGroup.Rows.Count != 0 || dgvElevatorGroup.SelectedRows.Count != 0)
			{
				DataGridViewRow dataGridViewRow = dgvElevatorGroup.CurrentRow;
				if (MessageBox.Show(base.GetString("STR_LanmeLor_021"), base.GetString("STR_LanmeLor_022"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					// The index is captured before the deletion because getAuthGroup rebinds the
					// grid.
					int index = dgvElevatorGroup.CurrentRow.Index;
					// The group and its floor assignments are deleted in one transaction.
					strSql = string.Format("delete from AuthGroup where AuthGroupId={0}", dataGridViewRow.Cells[0].Value.ToString());
					SqlList.Add(strSql);
					strSql = string.Format("delete from AuthGroupDetail where AuthGroupId={0}", dataGridViewRow.Cells[0].Value.ToString());
					SqlList.Add(strSql);
					RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(SqlList, ref ErrorMsg);
					if (RetureBool)
					{
						MessageBox.Show(base.GetString("STR_LanmeLor_016"), base.GetString("STR_LanmeLor_006"));
						getAuthGroup();
						// With the first row deleted there is no previous row to reselect.
						if (index == 0)
						{
							return;
						}
						// Selects the row just above the deleted one, which raises
						// SelectionChanged and reloads the floors.
						dgvElevatorGroup.CurrentCell = dgvElevatorGroup.Rows[index - 1].Cells[0];
					}
					else
					{
						MessageBox.Show(base.GetString("STR_LanmeLor_020"), base.GetString("STR_LanmeLor_006"));
					}
				}
			}
		}

		/// <summary>
		/// Sets strid to the next detail id, offset by i. Inserts are only queued until the
		/// transaction runs, so each queued row needs its own offset. For example, with a max of 40
		/// the third queued insert (i = 2) gets 43. An empty table yields a null max, which gives 1
		/// + i.
		/// </summary>
		public void GetMaxId(int i)
		{
			// CLNG makes max numeric; compared as text, "9" would beat "10".
			strSql = "select max(CLNG(AuthGroupDetailId))+1+" + i + " as AuthGroupDetailId from AuthGroupDetail";
			DataSet dataSet = ConnectionData.AccessDB.Query(strSql);
			string text = dataSet.Tables[0].Rows[0][0].ToString();
			if (dataSet.Tables[0].Rows.Count == 0 || text == "")
			{
				strid = 1 + i;
			}
			else
			{
				strid = int.Parse(text);
			}
		}

		/// <summary>
		/// Needs both a group row and at least one floor row. The current group row decides which
		/// AuthGroupId every insert and lookup uses.
		/// </summary>
		private void btnSetUp_Click(object sender, EventArgs e)
		{
			ArrayList arrayList = new ArrayList();
			// Commits a checkbox click still in edit so the loop reads its final value.
			dataGridView1.EndEdit();
			if (dgvElevatorGroup.Rows.Count == 0 || dataGridView1.Rows.Count == 0)
			{
				return;
			}
			DataGridViewRow dataGridViewRow = dgvElevatorGroup.CurrentRow;
			DataGridViewRow dataGridViewRow2 = dataGridView1.CurrentRow;
			// Counts the inserts queued so far. It is passed to GetMaxId so that several new
			// detail rows in one run get consecutive ids.
			int num = 0;
			// Only differences are written. A ticked floor with no detail row gets an insert, and
			// an unticked floor with a detail row gets a delete. Unchanged floors produce no
			// statement.
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				if (row.Cells["SelELVFloor"].Value.ToString() == "1")
				{
					// Column-name lookup ignores case, so "DeployDevice_Id" is the grid column
					// bound to Dep_DeployDevice_Id, the parent elevator. Details therefore store
					// the parent elevator id plus ElevatorRelayNo as SuyDeployDevice.
					strSql = "select * from AuthGroupDetail where AuthGroupId=" + dataGridViewRow.Cells[0].Value.ToString() + " and DeployDevice_Id= '" + row.Cells["DeployDevice_Id"].Value.ToString().Replace("'", "''") + "'and SuyDeployDevice='" + row.Cells["ElevatorRelayNo"].Value.ToString().Replace("'", "''") + "'";
					DataSet dataSet = ConnectionData.AccessDB.Query(strSql);
					if (dataSet.Tables[0].Rows.Count == 0)
					{
						GetMaxId(num);
						num++;
						strSql = string.Format("insert into AuthGroupDetail(AuthGroupId,AuthGroupDetailId,DeployDevice_Id,SuyDeployDevice) values({0},{1},'{2}','{3}')", int.Parse(dataGridViewRow.Cells[0].Value.ToString()), strid, row.Cells["DeployDevice_Id"].Value.ToString().Replace("'", "''"), row.Cells["ElevatorRelayNo"].Value.ToString().Replace("'", "''"));
						arrayList.Add(strSql);
					}
					continue;
				}
				// Unticked floor: if a stored detail row matches it, that row's AuthGroupDetailId
				// is queued for deletion. For example, ticking floor A (not stored) and unticking
				// floor B (stored) queues one insert and one delete.
				strSql = "select * from AuthGroupDetail where AuthGroupId=" + dataGridViewRow.Cells[0].Value.ToString() + " and DeployDevice_Id= '" + row.Cells["DeployDevice_Id"].Value.ToString().Replace("'", "''") + "'  and SuyDeployDevice='" + row.Cells["ElevatorRelayNo"].Value.ToString().Replace("'", "''") + "'";
				DataSet dataSet2 = ConnectionData.AccessDB.Query(strSql);
				if (dataSet2.Tables[0].Rows.Count != 0)
				{
					// Deletes by the first matching row's AuthGroupDetailId.
					strSql = string.Format("delete from AuthGroupDetail where  AuthGroupDetailId=" + dataSet2.Tables[0].Rows[0]["AuthGroupDetailId"].ToString());
					arrayList.Add(strSql);
				}
			}
			RetureBool = ConnectionData.AccessDB.ExecuteSqlTran(arrayList, ref ErrorMsg);
			if (RetureBool)
			{
				MessageBox.Show(base.GetString("STR_LanmeLor_015"), base.GetString("STR_LanmeLor_006"));
				// Reloading resets every box to "0" before SelectItem ticks the stored floors
				// again from the database.
				cmbSelectElevator_SelectedIndexChanged(sender, e);
				SelectItem();
			}
			else
			{
				MessageBox.Show(base.GetString("STR_LanmeLor_023"), base.GetString("STR_PelreVik_036"));
			}
		}

		/// <summary>
		/// Rebuilds the floor list for the chosen elevator. It keeps only relays whose device's
		/// parent is that elevator, ordered by device and relay number. IsControl 0 leaves every
		/// box unchecked until SelectItem runs.
		/// </summary>
		private void cmbSelectElevator_SelectedIndexChanged(object sender, EventArgs e)
		{
			string str = "-1";
			try
			{
				str = tsbCBElv.ComboBox.SelectedValue.ToString();
			}
			catch
			{
			}
			strSql = " select FloorName,0 as IsControl,ElevatorRelayNo,b.DeployDevice_Id,a.Dep_deployDevice_ID from ElevatorRelay  B ,DeployDevice a where IsUse=1 and a.DeployDevice_Id=b.DeployDevice_Id ";
			if (!str.Equals("-1"))
			{
				strSql = strSql + " and b.DeployDevice_Id in (Select DeployDevice_Id from DeployDevice where Dep_DeployDevice_Id ='" + str.Replace("'", "''") + "') ";
			}
			strSql += " Order by b.DeployDevice_Id,ElevatorRelayNo";
			try
			{
				dsData = ConnectionData.AccessDB.Query(strSql);
				dataGridView1.DataSource = dsData.Tables[0].DefaultView;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, base.GetString("STR_PelreVik_036"));
			}
			SelectItem();
		}

		/// <summary>
		/// Only ever sets boxes to "1" and never clears them, so it relies on the reload before it
		/// to reset the grid. It returns at once when there are no groups.
		/// </summary>
		public void SelectItem()
		{
			if (dgvElevatorGroup.Rows.Count == 0)
			{
				return;
			}
			DataGridViewRow dataGridViewRow = dgvElevatorGroup.CurrentRow;
			if (dataGridViewRow.Cells[0].Value.ToString() == "" || dataGridViewRow.Cells[1].Value.ToString() == "")
			{
				strSql = " select '' as DeployDeviceName, '' as FloorName from ElevatorRelay where DeployDevice_Id ='000'";
			}
			else
			{
				strSql = "Select distinct x.DeployDevice_ID,Y.floorName,Y.relayNo,Y.elevatorrelayNo from  (select b.AuthGroupId,a.DeviceType_Id,a.DeployDevice_Id from DeployDevice a inner join AuthGroupDetail b  on a.DeployDevice_Id=b.DeployDevice_Id  )x  inner join   ( select a.FloorName,b.AuthGroupId,RelayNo,ElevatorRelayNo,b.DeployDevice_Id   from ElevatorRelay a      inner join AuthGroupDetail b   on a.ElevatorRelayNo=b.SuyDeployDevice  ) y  on X.DeployDevice_Id=y.DeployDevice_Id   and  x.AuthGroupId=y.AuthGroupId  Where y.AuthGroupId = " + dataGridViewRow.Cells[0].Value.ToString() + " ";
				// Each detail row supplies DeployDevice_ID and SuyDeployDevice, which the loop
				// below compares with each floor row. The cost is floors × detail rows
				// comparisons.
				strSql = " Select * from AuthGroupDetail Where AuthGroupId = " + dataGridViewRow.Cells[0].Value.ToString() + " ";
			}
			DataSet dataSet = ConnectionData.AccessDB.Query(strSql);
			// Matches on the same pair that Setup writes: the parent elevator id and the relay
			// number in SuyDeployDevice.
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				foreach (DataRow row2 in dataSet.Tables[0].Rows)
				{
					if (row.Cells["DeployDevice_ID"].Value.ToString() == row2["DeployDevice_ID"].ToString() && row.Cells["ElevatorRelayNo"].Value.ToString() == row2["SuyDeployDevice"].ToString())
					{
						row.Cells["SelELVFloor"].Value = "1";
					}
				}
			}
		}

		private void dgvElevatorGroup_SelectionChanged(object sender, EventArgs e)
		{
			// Mono raises this also when the current cell moves within the row (as Save and Edit
			// move it); only another row counts, as on .NET.
			if (dgvElevatorGroup.CurrentRow == selectedGroupRow) return;
			selectedGroupRow = dgvElevatorGroup.CurrentRow;
			// Changing rows during an add or edit abandons it. Reloading the groups drops the
			// unsaved row and leaves edit mode.
			if (status != -1)
			{
				status = -1;
				getAuthGroup();
				Enable(Bool: false);
			}
			// Reloads the floors with the current combo filter, and then ticks those stored for
			// the newly current group.
			cmbSelectElevator_SelectedIndexChanged(sender, e);
			SelectItem();
		}

		/// <summary>
		/// When a new row is pending (status 0), removes the current row and moves to the name cell
		/// of whichever row becomes current. In every case it restores the idle buttons.
		/// </summary>
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			if (status == 0)
			{
				DataGridViewRow dataGridViewRow = dgvElevatorGroup.CurrentRow;
				dgvElevatorGroup.Rows.Remove(dataGridViewRow);
				if (dgvElevatorGroup.Rows.Count != 0)
				{
					int index = dgvElevatorGroup.CurrentRow.Index;
					dgvElevatorGroup.CurrentCell = dgvElevatorGroup.Rows[index].Cells[1];
				}
			}
			Enable(Bool: false);
		}

		private void dgvElevatorGroup_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Column1 is bound to AuthGroupId, so non-numeric input raises DataError here.
			// CancelEdit restores the previous value.
			if (dgvElevatorGroup.Columns[e.ColumnIndex].Name == "Column1")
			{
				Boolerr = false;
				MessageBox.Show(base.GetString("STR_LanmeLor_026"), base.GetString("STR_LanmeLor_006"));
			}
			dgvElevatorGroup.CancelEdit();
		}

		/// <summary>
		/// Ticks only the selected floor rows. Nothing is stored until Setup runs.
		/// </summary>
		private void toolStripButton4_Click(object sender, EventArgs e)
		{
			if (dataGridView1.SelectedRows.Count != 0)
			{
				foreach (DataGridViewRow selectedRow in dataGridView1.SelectedRows)
				{
					// Strings "1" and "0" match the checkbox TrueValue and FalseValue. DoEvents
					// repaints each row as it changes.
					selectedRow.Cells["SelELVFloor"].Value = "1";
					Application.DoEvents();
				}
			}
		}

		/// <summary>
		/// Unticks only the selected floor rows. Stored rows are deleted only when Setup runs.
		/// </summary>
		private void toolStripButton5_Click(object sender, EventArgs e)
		{
			if (dataGridView1.SelectedRows.Count != 0)
			{
				foreach (DataGridViewRow selectedRow in dataGridView1.SelectedRows)
				{
					selectedRow.Cells["SelELVFloor"].Value = "0";
					Application.DoEvents();
				}
			}
		}

		/// <summary>
		/// Ticks every floor row in the grid.
		/// </summary>
		private void toolStripButton2_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				row.Cells["SelELVFloor"].Value = "1";
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Unticks every floor row in the grid.
		/// </summary>
		private void toolStripButton3_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				row.Cells["SelELVFloor"].Value = "0";
				Application.DoEvents();
			}
		}

		private void tsbCancel_Click(object sender, EventArgs e)
		{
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
		/// Builds the two docked panels and wires the events this form relies on: Load, the group
		/// grid's SelectionChanged and DataError, the combo's SelectedIndexChanged and the toolbar
		/// clicks. Column1 has MaxInputLength 4, so typed group ids have at most four digits.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlElevatorGroup = new System.Windows.Forms.Panel();
			this.dgvElevatorGroup = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbExit = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbElevatorGroup = new System.Windows.Forms.ToolStripButton();
			this.tsbEdit = new System.Windows.Forms.ToolStripButton();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tsbCBElv = new System.Windows.Forms.ToolStripComboBox();
			this.tsbSetup = new System.Windows.Forms.ToolStripButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SelELVFloor = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ElevatorRelayNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MCUDevice_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DeployDevice_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlElevatorGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvElevatorGroup)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			this.pnlElevatorGroup.BackColor = System.Drawing.Color.White;
			this.pnlElevatorGroup.Controls.Add(this.dgvElevatorGroup);
			this.pnlElevatorGroup.Controls.Add(this.toolStrip1);
			this.pnlElevatorGroup.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlElevatorGroup.Location = new System.Drawing.Point(0, 0);
			this.pnlElevatorGroup.Name = "pnlElevatorGroup";
			this.pnlElevatorGroup.Size = new System.Drawing.Size(344, 443);
			this.pnlElevatorGroup.TabIndex = 1;
			this.dgvElevatorGroup.AllowUserToAddRows = false;
			this.dgvElevatorGroup.AllowUserToDeleteRows = false;
			this.dgvElevatorGroup.AllowUserToResizeColumns = false;
			this.dgvElevatorGroup.AllowUserToResizeRows = false;
			this.dgvElevatorGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvElevatorGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column3,
            this.Column8});
			this.dgvElevatorGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvElevatorGroup.Location = new System.Drawing.Point(0, 23);
			this.dgvElevatorGroup.Name = "dgvElevatorGroup";
			this.dgvElevatorGroup.RowTemplate.Height = 24;
			this.dgvElevatorGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvElevatorGroup.Size = new System.Drawing.Size(344, 420);
			this.dgvElevatorGroup.TabIndex = 3;
			this.dgvElevatorGroup.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvElevatorGroup_DataError);
			this.dgvElevatorGroup.SelectionChanged += new System.EventHandler(this.dgvElevatorGroup_SelectionChanged);
			this.Column1.DataPropertyName = "AuthGroupId";
			this.Column1.HeaderText = "群組代碼";
			this.Column1.MaxInputLength = 4;
			this.Column1.Name = "Column1";
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.Column3.DataPropertyName = "GroupName";
			this.Column3.HeaderText = "群組名稱";
			this.Column3.MaxInputLength = 20;
			this.Column3.Name = "Column3";
			this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.Column3.Width = 150;
			this.Column8.DataPropertyName = "rowAutoID";
			this.Column8.HeaderText = "id";
			this.Column8.Name = "Column8";
			this.Column8.Visible = false;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExit,
            this.toolStripSeparator3,
            this.tsbElevatorGroup,
            this.tsbEdit,
            this.tsbSave,
            this.toolStripSeparator2,
            this.tsbDelete});
			this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(344, 23);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			this.tsbExit.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.tsbExit.Image = global::LanmeLor.Properties.Resources._01;
			this.tsbExit.ImageTransparentColor = System.Drawing.Color.White;
			this.tsbExit.Name = "tsbExit";
			this.tsbExit.Size = new System.Drawing.Size(53, 20);
			this.tsbExit.Text = "關閉";
			this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
			this.tsbElevatorGroup.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.tsbElevatorGroup.Image = global::LanmeLor.Properties.Resources._55;
			this.tsbElevatorGroup.ImageTransparentColor = System.Drawing.Color.White;
			this.tsbElevatorGroup.Name = "tsbElevatorGroup";
			this.tsbElevatorGroup.Size = new System.Drawing.Size(53, 20);
			this.tsbElevatorGroup.Text = "新增";
			this.tsbElevatorGroup.Click += new System.EventHandler(this.tsbElevatorGroup_Click);
			this.tsbEdit.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.tsbEdit.Image = global::LanmeLor.Properties.Resources._56;
			this.tsbEdit.ImageTransparentColor = System.Drawing.Color.White;
			this.tsbEdit.Name = "tsbEdit";
			this.tsbEdit.Size = new System.Drawing.Size(53, 20);
			this.tsbEdit.Text = "修改";
			this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
			this.tsbSave.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.tsbSave.Image = global::LanmeLor.Properties.Resources._46;
			this.tsbSave.ImageTransparentColor = System.Drawing.Color.White;
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Size = new System.Drawing.Size(53, 20);
			this.tsbSave.Text = "存檔";
			this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
			this.tsbDelete.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.tsbDelete.Image = global::LanmeLor.Properties.Resources._57;
			this.tsbDelete.ImageTransparentColor = System.Drawing.Color.White;
			this.tsbDelete.Name = "tsbDelete";
			this.tsbDelete.Size = new System.Drawing.Size(53, 20);
			this.tsbDelete.Text = "刪除";
			this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripSeparator5,
            this.toolStripLabel1,
            this.tsbCBElv,
            this.tsbSetup});
			this.toolStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(456, 24);
			this.toolStrip2.TabIndex = 5;
			this.toolStrip2.Text = "toolStrip2";
			this.toolStripButton2.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.toolStripButton2.Image = global::LanmeLor.Properties.Resources._11;
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size(53, 20);
			this.toolStripButton2.Text = "全選";
			this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
			this.toolStripButton3.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.toolStripButton3.Image = global::LanmeLor.Properties.Resources._07;
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new System.Drawing.Size(66, 20);
			this.toolStripButton3.Text = "全不選";
			this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
			this.toolStripButton4.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.toolStripButton4.Image = global::LanmeLor.Properties.Resources._20;
			this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Size = new System.Drawing.Size(53, 20);
			this.toolStripButton4.Text = "選擇";
			this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
			this.toolStripButton5.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.toolStripButton5.Image = global::LanmeLor.Properties.Resources._21;
			this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Size = new System.Drawing.Size(53, 20);
			this.toolStripButton5.Text = "反選";
			this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 23);
			this.toolStripLabel1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(56, 16);
			this.toolStripLabel1.Text = "電梯選擇";
			this.tsbCBElv.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.tsbCBElv.Name = "tsbCBElv";
			this.tsbCBElv.Size = new System.Drawing.Size(100, 24);
			this.tsbCBElv.SelectedIndexChanged += new System.EventHandler(this.cmbSelectElevator_SelectedIndexChanged);
			this.tsbSetup.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.tsbSetup.Image = global::LanmeLor.Properties.Resources._46;
			this.tsbSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSetup.Name = "tsbSetup";
			this.tsbSetup.Size = new System.Drawing.Size(52, 20);
			this.tsbSetup.Text = "設定";
			this.tsbSetup.Click += new System.EventHandler(this.btnSetUp_Click);
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.dataGridView1);
			this.panel1.Controls.Add(this.toolStrip2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(344, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(456, 443);
			this.panel1.TabIndex = 2;
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToOrderColumns = true;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.SelELVFloor,
            this.ElevatorRelayNo,
            this.MCUDevice_Id,
            this.DeployDevice_ID});
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 24);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowTemplate.Height = 24;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(456, 419);
			this.dataGridView1.TabIndex = 6;
			this.dataGridViewTextBoxColumn2.DataPropertyName = "FloorName";
			this.dataGridViewTextBoxColumn2.HeaderText = "樓層名稱";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.Width = 150;
			this.SelELVFloor.DataPropertyName = "IsControl";
			this.SelELVFloor.FalseValue = "0";
			this.SelELVFloor.HeaderText = "選擇";
			this.SelELVFloor.Name = "SelELVFloor";
			this.SelELVFloor.TrueValue = "1";
			this.SelELVFloor.Width = 50;
			this.ElevatorRelayNo.DataPropertyName = "ElevatorRelayNo";
			this.ElevatorRelayNo.HeaderText = "编号";
			this.ElevatorRelayNo.Name = "ElevatorRelayNo";
			this.ElevatorRelayNo.Visible = false;
			this.MCUDevice_Id.DataPropertyName = "DeployDevice_Id";
			this.MCUDevice_Id.HeaderText = "MCU编号";
			this.MCUDevice_Id.Name = "MCUDevice_Id";
			this.MCUDevice_Id.ReadOnly = true;
			this.MCUDevice_Id.Visible = false;
			this.DeployDevice_ID.DataPropertyName = "Dep_DeployDevice_Id";
			this.DeployDevice_ID.HeaderText = "上層設備編號";
			this.DeployDevice_ID.Name = "DeployDevice_ID";
			this.DeployDevice_ID.Visible = false;
			this.splitter1.Location = new System.Drawing.Point(344, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 443);
			this.splitter1.TabIndex = 3;
			this.splitter1.TabStop = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			base.ClientSize = new System.Drawing.Size(800, 443);
			base.Controls.Add(this.splitter1);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.pnlElevatorGroup);
			this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			base.Location = new System.Drawing.Point(50, 100);
			base.Name = "frmElevatorGroupSetUp";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "電梯權限群組設定";
			base.Load += new System.EventHandler(frmElevatorGroupSetUp_Load);
			this.pnlElevatorGroup.ResumeLayout(false);
			this.pnlElevatorGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvElevatorGroup)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
