/*
 * A dialog that either creates a new elevator controller with its child devices, or adds relay
 * boards to an existing controller, writing rows through ConnectionData.AccessDB into
 * DeployDevice, DeployDeviceConfig and ElevatorRelay. The work type passed to the constructor
 * decides the path: "new" sends OK to Insert, anything else sends it to InsertMcu. Two checkboxes
 * pick the board kind and flip each other, which sets both the relays per board (8 or 16) and the
 * stored type. Every new key comes from a max-plus-one query, so each insert must finish before
 * the next key is read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MultiLanguage;

namespace LanmeLor
{
    /// <summary>
    /// The form's text comes from LanmeLor resources through GetString once RMMessageResource is
    /// set.
    /// </summary>
    public class frmAddFloorNo : HDLanguageForm
    {
        private Button btnOk;
        private Button btnCancel;
        private GroupBox gpbMCU;
        private GroupBox grpDetail16;
        private TextBox txtMCU016;
        private Label lblNoMCU0016;
        private GroupBox grpDetail8;
        private TextBox txtMCU008;
        private Label lblNoMCU0008;
        private CheckBox chkMCU0016;
        private CheckBox chkMCU0008;
        /// <summary>
        /// Constructor values: type "new" picks the create path, id is the parent DeployDevice_Id
        /// that InsertMcu attaches boards to, and name is shown read-only in edit mode.
        /// </summary>
        private string type = string.Empty;
        private string id = string.Empty;
        private string name = string.Empty;
        private GroupBox gpbElevatorName;
        private TextBox textElevatorName;

        public frmAddFloorNo(string workType, string equipmentid, string equipmentName)
        {
            this.type = workType;
            this.id = equipmentid;
            this.name = equipmentName;
            this.InitializeComponent();
            // Set after InitializeComponent and before any GetString call in the handlers.
            this.RMMessageResource = LanmeLor.Properties.Resources.ResourceManager;

            // In edit mode the name is fixed and MCU0008 is preselected; its handler then shows
            // grpDetail8 and unchecks MCU0016.
            if (this.type != "new")
            {
                this.textElevatorName.Text = this.name;
                this.textElevatorName.Enabled = false;
                this.chkMCU0008.Checked = true;
            }
        }

        /// <summary>
        /// Setting the other box fires that box's handler, which assigns this box the value it
        /// already has, so no further event follows and the handlers cannot loop. Once either box
        /// is clicked, exactly one of the two stays checked.
        /// </summary>
        private void chkMCU00008_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkMCU0008.Checked)
            {
                this.grpDetail8.Visible = true;
                this.chkMCU0016.Checked = false;
            }
            else
            {
                this.grpDetail8.Visible = false;
                this.chkMCU0016.Checked = true;
            }
        }

        /// <summary>
        /// Mirror of the MCU0008 handler: checking 16 unchecks 8, and unchecking 16 re-checks 8.
        /// </summary>
        private void chkMCU00016_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkMCU0016.Checked)
            {
                this.chkMCU0008.Checked = false;
                this.grpDetail16.Visible = true;
            }
            else
            {
                this.chkMCU0008.Checked = true;
                this.grpDetail16.Visible = false;
            }
        }

        /// <summary>
        /// The name is validated in both modes, including edit mode where the textbox is disabled.
        /// On failure the message from CheckParam is shown and the dialog stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //所有的BusinessObject 新增修改的最後一道防線
            string msg = string.Empty;
            bool Result = CommLibrary.ClChkSQL.CheckParam(this.textElevatorName.Text, ref msg);

            if (!Result)
            {
                MessageBox.Show(msg);
                this.textElevatorName.Focus();
                return;
            }

            if (this.type == "new")
            {
                this.Insert();
                return;
            }

            this.InsertMcu();
        }

        /// <summary>
        /// Adds boards to the parent in id. It counts the parent's active MCU children, rejects
        /// totals above four, and then turns placeholder child rows (isdelete '0') into boards,
        /// each with 8 or 16 relay rows.
        /// </summary>
        private void InsertMcu()
        {
            // AND binds tighter than OR, so this is two full conditions joined by OR: active
            // MCU0008 or active MCU0016 children of the same parent.
            string strsql = "select * from DeployDevice where Dep_DeployDevice_Id = '" + this.id + "' and DeviceType_Id ='MCU0008' and IsDelete = '1' or Dep_DeployDevice_Id = '" + this.id + "' and DeviceType_Id ='MCU0016' and IsDelete = '1'";
            DataSet ds = ConnectionData.AccessDB.Query(strsql);
            int Cont = ds.Tables[0].Rows.Count;

            // Four is the board limit, matching the four placeholder slots that Insert creates.
            if (Cont == 4)
            {
                MessageBox.Show(GetString("STR_LanmeLor_039"), GetString("STR_LanmeLor_006"));
                return;
            }

            int McuNumber = 0;
            string McuType = string.Empty;

            try
            {
                if (this.chkMCU0008.Checked == true)
                {
                    McuNumber = int.Parse(this.txtMCU008.Text);
                    McuType = "MCU0008";
                }
                else
                {
                    McuNumber = int.Parse(this.txtMCU016.Text);
                    McuType = "MCU0016";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(GetString("STR_LanmeLor_001"), GetString("STR_LanmeLor_006"));
                return;
            }

            // Worked example: one existing board plus 3 requested gives 4, which passes; plus 4
            // gives 5, which is rejected before any row changes.
            Cont = Cont + McuNumber;

            if (Cont > 4)
            {
                MessageBox.Show(GetString("STR_LanmeLor_039"), GetString("STR_LanmeLor_006"));
                return;
            }

            // Each pass reads the placeholder rows again. The update below sets the chosen row's
            // isdelete to '1', so the next pass gets a different slot. If no slot remains, the
            // pass does nothing.
            for (int i = 0; i < McuNumber; i++)
            {
                strsql = "select DeployDevice_Id,DeployDevice_No from DeployDevice where Dep_DeployDevice_Id = '" + this.id + "' and isdelete ='0'";
                ds = ConnectionData.AccessDB.Query(strsql);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // This local shadows the field id; here it holds the slot's DeployDevice_No. A
                    // slot numbered 5 with MCU0008 is named "MCU0008-5".
                    string id = ds.Tables[0].Rows[0][1].ToString();
                    string name = McuType + "-" + id;
                    string DeployDevice_Id = ds.Tables[0].Rows[0][0].ToString();

                    strsql = "update DeployDevice set isdelete ='1',DeviceType_Id = '" + McuType + "',DeployDeviceName = '" + name + "'  where DeployDevice_Id ='" + DeployDevice_Id + "'";

                    // Cont now holds the rows the update affected, not the board count.
                    Cont = ConnectionData.AccessDB.ExecuteSql(strsql);

                    if (Cont > 0)
                    {
                        int count = 0;

                        if (this.chkMCU0008.Checked == true)
                        {
                            count = 8;
                        }
                        else
                        {
                            count = 16;
                        }

                        int j = 1;
                        // RelayNo runs 1..count for this board. GetElevatorRelayNo reads the
                        // table's max again on every pass, so each insert must complete before the
                        // next key is taken.
                        for (int k = 0; k < count; k++)
                        {
                            string ElevatorRelayNo = this.GetElevatorRelayNo();
                            string FloorName = "NoName";

                            strsql = "insert into ElevatorRelay(DeployDevice_Id,ElevatorRelayNo,RelayNo,FloorName,IsUse)" +
                            "values('" + DeployDevice_Id + "','" + ElevatorRelayNo + "'," + j.ToString() + ",'" + FloorName + "','0')";

                            Cont = ConnectionData.AccessDB.ExecuteSql(strsql);

                            j++;
                        }
                    }
                }
            }
            // The dialog closes with OK even if fewer slots were found than requested.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Creates an HDE-100 controller, two reader children (DeployDevice_No 1 and 2) and four
        /// board placeholders (No 3–6), each with a DeployDeviceConfig row. It then activates the
        /// first i placeholders as boards with j relays each.
        /// </summary>
        private void Insert()
        {
            // Doubling single quotes keeps the name valid inside the SQL string literals below.
            string DeployDeviceName = this.textElevatorName.Text.Replace("'", "''");
            string DeployDevice_Id = GetMaxDeployDevice_Id();
            string DeployType = "E";
            int i = 0;
            int j = 0;

            if (this.chkMCU0008.Checked)
            {
                try
                {
                    i = int.Parse(this.txtMCU008.Text);
                    j = 8;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(GetString("STR_LanmeLor_001"));
                    return;
                }

                // The board count must be 1 to 4, the number of placeholder slots created below.
                if (i > 4 || i == 0)
                {
                    MessageBox.Show(GetString("STR_LanmeLor_002"));
                    return;
                }
            }

            if (this.chkMCU0016.Checked)
            {
                try
                {
                    i = int.Parse(this.txtMCU016.Text);
                    j = 16;
                }
                catch (Exception ex)
                {
                    // There is no return here. i keeps its earlier value, normally 0, so the range
                    // check below shows a second message and returns.
                    MessageBox.Show(GetString("STR_LanmeLor_001"));
                }

                if (i > 4 || i == 0)
                {
                    MessageBox.Show(GetString("STR_LanmeLor_002"));
                    return;
                }
            }

            // Inserted unquoted as a number; the controller itself is device number 1.
            string deployDeviceNo = "1";

            //得到下個設備的序號，這個序號為(tcp/ip轉485的設備使用)DeployDevice表的SortNo欄位
            string nextSortNo = getNextDeviceSortNo();
            //发布电梯语句
            string strsql = "insert into DeployDevice(DeployDevice_Id,DeviceType_Id,DeployDeviceName,IsDelete,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,IsHoliday,DeployDevice_No,DeployConnType,DeployDevice_IP,BaudRate,sortno)" +
                "values('" + DeployDevice_Id + "','" + "HDE-100" + "','" + DeployDeviceName + "','" + "1" + "','" + "0" + "','" + "0" + "','" + "0" + "','" + "0" + "','" + "1" + "','" + DeployType + "'," + deployDeviceNo + ",'1','COM1','19200'," + nextSortNo + ")";

            // Every later insert depends on this main row; if it affects no rows, only the failure
            // message is shown.
            int count = ConnectionData.AccessDB.ExecuteSql(strsql);

            if (count > 0)
            {
                // Default settings for the controller's DeployDeviceConfig row.
                string MasterCard = "301910000"; //主卡卡號
                string OverFlowAlarm = "0";  //超限報警 0:否 1:是
                string ReleaseCode1 = "0000"; //解防拆碼
                string Param12 = "10";
                string Param13 = "0";
                string Param15 = "0";
                string Param14 = "0";
                string DeviceConfig_Id = GetDeviceConfig_Id();

                strsql = "insert into DeployDeviceConfig(DeviceConfig_Id,DeployDevice_Id,MasterCard,Param13,RelaseCode1,Param12,Param14,Param15,OverFlowAlarm)values" +
                    "('" + DeviceConfig_Id + "','" + DeployDevice_Id + "','" + MasterCard + "','" + Param13 + "','" + ReleaseCode1 + "','" + Param12 + "','" + Param14 + "','" + Param15 + "','" + OverFlowAlarm + "')";

                count = ConnectionData.AccessDB.ExecuteSql(strsql);

                string ReaderReadMode = "0";
                string TakeEffectCodeStart = "0";
                string TakeEffectCodeNo = "15";

                // A fresh key must be read after the controller insert, or it would repeat
                // DeployDevice_Id.
                string DeployDevice_Id1 = GetMaxDeployDevice_Id();

                strsql = "insert into DeployDevice(DeployDevice_Id,DeviceType_Id,DeployDeviceName,IsDelete,Dep_DeployDevice_Id,DeployDevice_No,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,IsHoliday)values" +
                    "('" + DeployDevice_Id1 + "','" + "2000ELread" + "','" + DeployDeviceName + "_[1]" + "','" + "1" + "','" + DeployDevice_Id + "','" + "1" + "','" + "0" + "','" + "0" + "','" + "0" + "','" + "0" + "','" + "1" + "','" + DeployType + "')";

                count = ConnectionData.AccessDB.ExecuteSql(strsql);

                if (count > 0)
                {
                    DeviceConfig_Id = GetDeviceConfig_Id();

                    strsql = "insert into DeployDeviceConfig(DeviceConfig_Id,DeployDevice_Id,ReaderReadMode,TakeEffectCodeStart,TakeEffectCodeNo)values" +
                        "('" + DeviceConfig_Id + "','" + DeployDevice_Id1 + "','" + ReaderReadMode + "','" + TakeEffectCodeStart + "','" + TakeEffectCodeNo + "')";

                    count = ConnectionData.AccessDB.ExecuteSql(strsql);
                }

                DeployDevice_Id1 = GetMaxDeployDevice_Id();

                strsql = "insert into DeployDevice(DeployDevice_Id,DeviceType_Id,DeployDeviceName,IsDelete,Dep_DeployDevice_Id,DeployDevice_No,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,IsHoliday)values" +
                      "('" + DeployDevice_Id1 + "','" + "2000ELread" + "','" + DeployDeviceName + "_[2]" + "','" + "1" + "','" + DeployDevice_Id + "','" + "2" + "','" + "0" + "','" + "0" + "','" + "0" + "','" + "0" + "','" + "1" + "','" + DeployType + "')";

                count = ConnectionData.AccessDB.ExecuteSql(strsql);

                if (count > 0)
                {
                    DeviceConfig_Id = GetDeviceConfig_Id();

                    strsql = "insert into DeployDeviceConfig(DeviceConfig_Id,DeployDevice_Id,ReaderReadMode,TakeEffectCodeStart,TakeEffectCodeNo)values" +
                        "('" + DeviceConfig_Id + "','" + DeployDevice_Id1 + "','" + ReaderReadMode + "','" + TakeEffectCodeStart + "','" + TakeEffectCodeNo + "')";

                    count = ConnectionData.AccessDB.ExecuteSql(strsql);
                }

                // Whichever box is checked decides the type; if neither is checked, MCUType stays
                // empty.
                string MCUType = string.Empty;

                if (this.chkMCU0016.Checked)
                {
                    MCUType = "MCU0016";
                }

                if (this.chkMCU0008.Checked)
                {
                    MCUType = "MCU0008";
                }

                string DeviceUser = GetMaxDeployDevice_Id();
                int DeviceNo = 3;

                // Runs four times (k = 1..4) and creates slots numbered 3, 4, 5 and 6 with
                // IsDelete '0'. InsertMcu later claims these same slots.
                for (int k = 1; k < 5; k++)
                {
                    DeviceUser = GetMaxDeployDevice_Id();

                    strsql = "insert into DeployDevice(DeployDevice_Id,DeviceType_Id,DeployDeviceName,IsDelete,Dep_DeployDevice_Id,DeployDevice_No,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,IsHoliday)values" +
                        "('" + DeviceUser + "','" + "" + "','" + MCUType + "','" + "0" + "','" + DeployDevice_Id + "'," + DeviceNo.ToString() + ",'" + "0" + "','" + "0" + "','" + "0" + "','" + "0" + "','" + "1" + "','" + DeployType + "')";

                    count = ConnectionData.AccessDB.ExecuteSql(strsql);

                    string DeviceConfig = GetDeviceConfig_Id();

                    strsql = "insert into DeployDeviceConfig(DeviceConfig_Id,DeployDevice_Id)values" +
                       "('" + DeviceConfig + "','" + DeviceUser + "')";

                    count = ConnectionData.AccessDB.ExecuteSql(strsql);
                    DeviceNo++;
                }

                // Resets to the first slot number so the activation loop starts at slot 3.
                DeviceNo = 3;

                // Worked example: i = 2 with MCU0016 turns slots 3 and 4 into "MCU0016-3" and
                // "MCU0016-4", and gives each 16 relay rows with RelayNo 1..16.
                for (int k = 0; k < i; k++)
                {
                    string CName = MCUType + "-" + DeviceNo.ToString();
                    strsql = "update DeployDevice set IsDelete ='1',DeviceType_Id = '" + MCUType + "',DeployDeviceName = '" + CName + "' where Dep_DeployDevice_Id = '" + DeployDevice_Id + "' and DeployDevice_No = " + DeviceNo.ToString();

                    count = ConnectionData.AccessDB.ExecuteSql(strsql);

                    // DeviceNo only advances when the update hit a row.
                    if (count > 0)
                    {
                        // The slot's key is read back by parent and number, because the update did
                        // not return it.
                        strsql = "select DeployDevice_Id from DeployDevice where IsDelete='1' and Dep_DeployDevice_Id= '" + DeployDevice_Id + "' and DeployDevice_No = " + DeviceNo.ToString();

                        DataSet ds2 = ConnectionData.AccessDB.Query(strsql);
                        string DeployDevice_Id2 = string.Empty;

                        if (ds2.Tables[0].Rows.Count > 0)
                        {
                            DeployDevice_Id2 = ds2.Tables[0].Rows[0][0].ToString();
                        }

                        int Relay = 1;

                        for (int m = 0; m < j; m++)
                        {
                            string ElevatorRelayNo = this.GetElevatorRelayNo();
                            string FloorName = "NoName";

                            strsql = "insert into ElevatorRelay(DeployDevice_Id,ElevatorRelayNo,RelayNo,FloorName,IsUse)" +
                                "values('" + DeployDevice_Id2 + "','" + ElevatorRelayNo + "','" + Relay.ToString() + "','" + FloorName + "','0')";

                            count = ConnectionData.AccessDB.ExecuteSql(strsql);
                            Relay++;
                        }
                        DeviceNo++;
                    }
                }

                MessageBox.Show(GetString("STR_LanmeLor_003"), GetString("STR_LanmeLor_006"));
            }
            else
            {
                MessageBox.Show(GetString("STR_LanmeLor_004"), GetString("STR_LanmeLor_006"));
            }

            // OK is returned after both the success and the failure message; validation failures
            // above return earlier and keep the dialog open.
            this.DialogResult = DialogResult.OK;
        }

        //得到下一個設備的序號，這個序號為(tcp/ip轉485的設備使用)DeployDevice表的SortNo欄位)//
        private string getNextDeviceSortNo()
        {
            // Only top-level HDE-100 rows, those with no parent, are counted. The last row in
            // ascending order supplies the highest SortNo.
            string strsql = "select * from DeployDevice where (Dep_DeployDevice_Id='' or Dep_DeployDevice_Id is null) and  DeviceType_Id='HDE-100' order by sortno ASC";
            DataSet ds = ConnectionData.AccessDB.Query(strsql);
            string nextSortNo = "";

            if (ds.Tables[0].Rows.Count > 0)
            {
                // Worked example: with SortNo values 1, 2 and 5 the result is "6". An empty
                // SortNo, or no rows at all, gives "1". Convert.ToInt16 throws for values outside
                // the Int16 range.
                nextSortNo = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["SortNo"].ToString();
                if (nextSortNo.Length > 0)
                    nextSortNo = (Convert.ToInt16(nextSortNo) + 1).ToString();
                else
                    nextSortNo = "1";
            }
            else
                nextSortNo = "1";
            return nextSortNo;
        }

        /// <summary>
        /// Returns the same DialogResult.OK as the save paths, then closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// CLNG converts the text keys to numbers in Access, so max compares numerically rather
        /// than as strings. The key is not reserved: two calls with no insert between them return
        /// the same value.
        /// </summary>
        private string GetMaxDeployDevice_Id()
        {
            string MaxDeployDevice_Id = string.Empty;
            string sql = "select max(CLNG(DeployDevice_Id)) from DeployDevice";
            DataSet ds = ConnectionData.AccessDB.Query(sql);

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString()))
                {
                    int i = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    i = i + 1;
                    MaxDeployDevice_Id = i.ToString();
                    string ZeroStr = string.Empty;
                    // Left-pads to ten digits; a max of 41 becomes "0000000042".
                    for (int j = 0; j < 10 - MaxDeployDevice_Id.Length; j++)
                    {
                        ZeroStr = ZeroStr + "0";
                    }
                    MaxDeployDevice_Id = ZeroStr + MaxDeployDevice_Id;
                }
                else
                {
                    // An empty table gives a NULL max, whose string form is empty, so numbering
                    // starts at "0000000001".
                    MaxDeployDevice_Id = "0000000001";
                }
            }
            else
            {
                MaxDeployDevice_Id = "0000000001";
            }

            return MaxDeployDevice_Id;
        }

        /// <summary>
        /// Same max-plus-one, ten-digit scheme as GetMaxDeployDevice_Id, applied to
        /// DeployDeviceConfig keys.
        /// </summary>
        private string GetDeviceConfig_Id()
        {
            string DeviceConfig_Id = string.Empty;
            string sql = "select max(CLNG(DeviceConfig_Id)) from DeployDeviceConfig";
            DataSet ds = ConnectionData.AccessDB.Query(sql);

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString()))
                {
                    int i = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    i = i + 1;
                    DeviceConfig_Id = i.ToString();
                    string ZeroStr = string.Empty;
                    for (int j = 0; j < 10 - DeviceConfig_Id.Length; j++)
                    {
                        ZeroStr = ZeroStr + "0";
                    }
                    DeviceConfig_Id = ZeroStr + DeviceConfig_Id;
                }
                else
                {
                    DeviceConfig_Id = "0000000001";
                }
            }
            else
            {
                DeviceConfig_Id = "0000000001";
            }

            return DeviceConfig_Id;
        }

        /// <summary>
        /// Same scheme for ElevatorRelayNo. Callers insert after every call so the next call moves
        /// past the new row.
        /// </summary>
        private string GetElevatorRelayNo()
        {
            string ElevatorRelayNo = string.Empty;
            string sql = "select max(CLNG(ElevatorRelayNo)) from ElevatorRelay";
            DataSet ds = ConnectionData.AccessDB.Query(sql);

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString()))
                {
                    int i = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                    i = i + 1;
                    ElevatorRelayNo = i.ToString();
                    string ZeroStr = string.Empty;
                    for (int j = 0; j < 10 - ElevatorRelayNo.Length; j++)
                    {
                        ZeroStr = ZeroStr + "0";
                    }
                    ElevatorRelayNo = ZeroStr + ElevatorRelayNo;
                }
                else
                {
                    ElevatorRelayNo = "0000000001";
                }
            }
            else
            {
                ElevatorRelayNo = "0000000001";
            }

            return ElevatorRelayNo;
        }
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Releases designer components only when disposing is true, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Both detail groups start hidden and show only through the checkbox
        /// handlers, the count textboxes accept at most two characters, and the button and checkbox
        /// events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gpbElevatorName = new System.Windows.Forms.GroupBox();
            this.textElevatorName = new System.Windows.Forms.TextBox();
            this.gpbMCU = new System.Windows.Forms.GroupBox();
            this.grpDetail16 = new System.Windows.Forms.GroupBox();
            this.txtMCU016 = new System.Windows.Forms.TextBox();
            this.lblNoMCU0016 = new System.Windows.Forms.Label();
            this.grpDetail8 = new System.Windows.Forms.GroupBox();
            this.txtMCU008 = new System.Windows.Forms.TextBox();
            this.lblNoMCU0008 = new System.Windows.Forms.Label();
            this.chkMCU0016 = new System.Windows.Forms.CheckBox();
            this.chkMCU0008 = new System.Windows.Forms.CheckBox();
            this.gpbElevatorName.SuspendLayout();
            this.gpbMCU.SuspendLayout();
            this.grpDetail16.SuspendLayout();
            this.grpDetail8.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(12, 90);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(66, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(100, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gpbElevatorName
            // 
            this.gpbElevatorName.Controls.Add(this.textElevatorName);
            this.gpbElevatorName.Location = new System.Drawing.Point(12, 12);
            this.gpbElevatorName.Name = "gpbElevatorName";
            this.gpbElevatorName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gpbElevatorName.Size = new System.Drawing.Size(157, 60);
            this.gpbElevatorName.TabIndex = 3;
            this.gpbElevatorName.TabStop = false;
            this.gpbElevatorName.Text = "電梯名稱(HDE-100)";
            // 
            // textElevatorName
            // 
            this.textElevatorName.Location = new System.Drawing.Point(6, 31);
            this.textElevatorName.Name = "textElevatorName";
            this.textElevatorName.Size = new System.Drawing.Size(100, 27);
            this.textElevatorName.TabIndex = 0;
            // 
            // gpbMCU
            // 
            this.gpbMCU.Controls.Add(this.grpDetail16);
            this.gpbMCU.Controls.Add(this.grpDetail8);
            this.gpbMCU.Controls.Add(this.chkMCU0016);
            this.gpbMCU.Controls.Add(this.chkMCU0008);
            this.gpbMCU.Location = new System.Drawing.Point(179, 12);
            this.gpbMCU.Name = "gpbMCU";
            this.gpbMCU.Size = new System.Drawing.Size(278, 111);
            this.gpbMCU.TabIndex = 4;
            this.gpbMCU.TabStop = false;
            this.gpbMCU.Text = "選擇控制點";
            // 
            // grpDetail16
            // 
            this.grpDetail16.Controls.Add(this.txtMCU016);
            this.grpDetail16.Controls.Add(this.lblNoMCU0016);
            this.grpDetail16.Location = new System.Drawing.Point(145, 40);
            this.grpDetail16.Name = "grpDetail16";
            this.grpDetail16.Size = new System.Drawing.Size(127, 61);
            this.grpDetail16.TabIndex = 5;
            this.grpDetail16.TabStop = false;
            this.grpDetail16.Visible = false;
            // 
            // txtMCU016
            // 
            this.txtMCU016.Location = new System.Drawing.Point(20, 29);
            this.txtMCU016.MaxLength = 2;
            this.txtMCU016.Name = "txtMCU016";
            this.txtMCU016.Size = new System.Drawing.Size(82, 27);
            this.txtMCU016.TabIndex = 9;
            // 
            // lblNoMCU0016
            // 
            this.lblNoMCU0016.AutoSize = true;
            this.lblNoMCU0016.Location = new System.Drawing.Point(17, 13);
            this.lblNoMCU0016.Name = "lblNoMCU0016";
            this.lblNoMCU0016.Size = new System.Drawing.Size(46, 17);
            this.lblNoMCU0016.TabIndex = 10;
            this.lblNoMCU0016.Text = "數量:";
            // 
            // grpDetail8
            // 
            this.grpDetail8.Controls.Add(this.txtMCU008);
            this.grpDetail8.Controls.Add(this.lblNoMCU0008);
            this.grpDetail8.Location = new System.Drawing.Point(6, 40);
            this.grpDetail8.Name = "grpDetail8";
            this.grpDetail8.Size = new System.Drawing.Size(115, 61);
            this.grpDetail8.TabIndex = 13;
            this.grpDetail8.TabStop = false;
            this.grpDetail8.Visible = false;
            // 
            // txtMCU008
            // 
            this.txtMCU008.Location = new System.Drawing.Point(16, 29);
            this.txtMCU008.MaxLength = 2;
            this.txtMCU008.Name = "txtMCU008";
            this.txtMCU008.Size = new System.Drawing.Size(79, 27);
            this.txtMCU008.TabIndex = 5;
            // 
            // lblNoMCU0008
            // 
            this.lblNoMCU0008.AutoSize = true;
            this.lblNoMCU0008.Location = new System.Drawing.Point(13, 13);
            this.lblNoMCU0008.Name = "lblNoMCU0008";
            this.lblNoMCU0008.Size = new System.Drawing.Size(46, 17);
            this.lblNoMCU0008.TabIndex = 5;
            this.lblNoMCU0008.Text = "數量:";
            // 
            // chkMCU0016
            // 
            this.chkMCU0016.AutoSize = true;
            this.chkMCU0016.Location = new System.Drawing.Point(165, 22);
            this.chkMCU0016.Name = "chkMCU0016";
            this.chkMCU0016.Size = new System.Drawing.Size(100, 23);
            this.chkMCU0016.TabIndex = 6;
            this.chkMCU0016.Text = "MCU-0016";
            this.chkMCU0016.UseCompatibleTextRendering = true;
            this.chkMCU0016.UseVisualStyleBackColor = true;
            this.chkMCU0016.CheckedChanged += new System.EventHandler(this.chkMCU00016_CheckedChanged);
            // 
            // chkMCU0008
            // 
            this.chkMCU0008.AutoSize = true;
            this.chkMCU0008.Location = new System.Drawing.Point(22, 22);
            this.chkMCU0008.Name = "chkMCU0008";
            this.chkMCU0008.Size = new System.Drawing.Size(100, 23);
            this.chkMCU0008.TabIndex = 5;
            this.chkMCU0008.Text = "MCU-0008";
            this.chkMCU0008.UseCompatibleTextRendering = true;
            this.chkMCU0008.UseVisualStyleBackColor = true;
            this.chkMCU0008.CheckedChanged += new System.EventHandler(this.chkMCU00008_CheckedChanged);
            // 
            // frmAddFloorNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 139);
            this.Controls.Add(this.gpbElevatorName);
            this.Controls.Add(this.gpbMCU);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "frmAddFloorNo";
            this.Text = "提示";
            this.gpbElevatorName.ResumeLayout(false);
            this.gpbElevatorName.PerformLayout();
            this.gpbMCU.ResumeLayout(false);
            this.gpbMCU.PerformLayout();
            this.grpDetail16.ResumeLayout(false);
            this.grpDetail16.PerformLayout();
            this.grpDetail8.ResumeLayout(false);
            this.grpDetail8.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
