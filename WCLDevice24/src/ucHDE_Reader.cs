/*
 * Lets the user edit one elevator reader object (CELV_Reader): its name, eleven comma-separated
 * settings kept in EE_Message, its floors, and which of its MCUs are in use. Changes are saved
 * through database update statements, and Set_Btn_Click also pushes settings to the device through
 * the CHDE200_DLL or CHDE200N_DLL SetSlaveDevice calls. The constructor builds the grid columns
 * and combo lists once. BytesDataInput then binds a controller and a reader, and InitializeUI
 * fills the controls from them. The handlers share mELV_Reader, the CELV_Floor objects kept in the
 * grid's row header cells, and mModifyTimeList, which runs parallel to the grid rows. Nothing acts
 * until BytesDataInput has supplied a reader.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.DraromexUC;
using CommLibrary;
using MultiLanguage;
using SDKLibrary.CommunicateTools;
using System.Collections;
using BusinessObjectAccess;
using System.Data;

namespace WCLDevice24
{
    // 多功能讀卡機設定
    public partial class ucHDE_Reader : ucTemplate
    {
        /// <summary>
        /// Supplies the address, port, node number and device type used by every SetSlaveDevice and
        /// GetSlaveDevice call. Only BytesDataInput sets it.
        /// </summary>
        private CELV_Controller mController;
        /// <summary>
        /// The reader being edited. It stays null until BytesDataInput runs, and each handler that
        /// checks it returns without doing anything before then.
        /// </summary>
        private CELV_Reader mELV_Reader;
        /// <summary>
        /// Database access used for the time-group query and for every update statement in this
        /// control.
        /// </summary>
        private Operation mOP = new Operation();
        /// <summary>
        /// Defaults for the eleven EE_Message fields, in the order SaveUI_Setting writes them:
        /// slave reader 1, key open time 10, card repeat time 0, then 1 each for LCD backlight, key
        /// backlight, number keys, function keys, reader, sound, display and case sensor.
        /// </summary>
        private static readonly int[] DEFAULT_VALUE_LIST = new int[] { 1, 10, 0, 1, 1, 1, 1, 1, 1, 1, 1 };
        /// <summary>
        /// Holds one counter per grid row, in row order. InitializeUI rebuilds it together with the
        /// rows, and Floor_DGV_CellBeginEdit increments it.
        /// </summary>
        private List<int> mModifyTimeList = new List<int>();
        /// <summary>
        /// SaveUI_Setting raises this with the reader object, and only after the reader's name has
        /// actually changed.
        /// </summary>
        public event ElevatorNameChange NameChange;

        public ucHDE_Reader()
        {
            // MultiLang rewrites controls the designer created, so it must run after
            // InitializeComponent. It is also the only place that gives SlaveReader_CBox its two
            // items, and InitializeUI later selects that combo by index.
            this.InitializeComponent();
            if (this.EnableLang) this.MultiLang(base.XmlHashtable);
            // Columns, holiday modes and time groups are built once here, including the database
            // query. InitializeUI only refills the rows.
            this.InitializeFloor_DGV();
            this.mModifyTimeList.Clear();
        }

        /// <summary>
        /// 初始樓層列表方格
        /// </summary>
        private void InitializeFloor_DGV()
        {
            // 初始表格
            this.Floor_DGV.AllowUserToAddRows = false;
            this.Floor_DGV.AllowUserToDeleteRows = false;
            this.Floor_DGV.AllowUserToResizeRows = false;
            this.Floor_DGV.RowHeadersVisible = false;
            // Other handlers look up cells by the column names "IsUse", "IO_Name" and "AllPass",
            // so those names must stay in step with this list.
            this.Floor_DGV.Columns.Clear();
            // The literal false selects the bool overload, which hides the three id columns. The
            // int widths further down convert to float and select the Fill overload instead. The
            // last argument picks the column kind: 0 is read-only text, 2 is editable text and 1
            // is a check box.
            this.Floor_DGV.Columns.Add(GetCommonTextBoxColumn("Dep_DD_ID", "HDE-200", false, 0));
            this.Floor_DGV.Columns.Add(GetCommonTextBoxColumn("MCU_NO", "MUC NO", false, 0));
            this.Floor_DGV.Columns.Add(GetCommonTextBoxColumn("IO_ID", "IO ID", false, 0));
            this.Floor_DGV.Columns.Add(GetCommonTextBoxColumn("NO", HDLanguageResource.GetControlText(this.Name, "HTA054", "序號"), 10, 2));
            this.Floor_DGV.Columns.Add(GetCommonTextBoxColumn("IsUse", HDLanguageResource.GetControlText(this.Name, "HDE026", "使用"), 10, 1));
            this.Floor_DGV.Columns.Add(GetCommonTextBoxColumn("IO_Name", HDLanguageResource.GetControlText(this.Name, "HDE028", "名稱"), 30, 2));
            // AllPass is hidden, but FloorEditSave_Btn_Click still writes its cell after an edit.
            this.Floor_DGV.Columns.Add(GetCommonTextBoxColumn("AllPass", HDLanguageResource.GetControlText(this.Name, "HDE030", "不管制時段"), false, 2));
            // 初始樓層編輯項目
            this.FloorHoliday_CBox.Items.Clear();
            // Each entry's position is the holiday mode stored in the top two bits of
            // AllPassValue, so the order of these four entries must match the values 0 to 3.
            this.FloorHoliday_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "HDE037", "不管制優先"));
            this.FloorHoliday_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "HDE038", "假日關閉"));
            this.FloorHoliday_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "HDE039", "假日時段"));
            this.FloorHoliday_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "HDE040", "永不管制"));
            this.FloorHoliday_CBox.SelectedIndex = 0;
            this.FloorTimeGroup_CBox.Items.Clear();
            // Index 0 stands for no time group. The query rows follow in TimeSecGP_Id order after
            // it, so a combo index is the same number as the low six bits of AllPassValue.
            this.FloorTimeGroup_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "HDE044", "沒有不管制"));
            string tQUERY = "select TimeSecGP_Id, TimeSecGpName from TimeGroup where ModuleType='4' order by TimeSecGP_Id";
            DataSet tDS = this.mOP.ExecuteQuery(tQUERY);
            // i holds the row count and j walks the rows. At most 63 groups are added, so the
            // highest combo index is 63, which still fits the six-bit mask 0x3F.
            for (int i = tDS.Tables[0].Rows.Count, j = 0; j < i && j < 63; j++)
            {
                string tString = string.Format("{0}.{1}", tDS.Tables[0].Rows[j]["TimeSecGP_Id"], tDS.Tables[0].Rows[j]["TimeSecGpName"]);
                this.FloorTimeGroup_CBox.Items.Add(tString);
            }
            this.FloorTimeGroup_CBox.SelectedIndex = 0;
        }

        /// <summary>
        /// 輸入控制器與電梯讀卡機參數
        /// </summary>
        /// <param name="inController"></param>
        /// <param name="inELV_Reader"></param>
        public void BytesDataInput(CELV_Controller inController, CELV_Reader inELV_Reader)
        {
            // A null reader is ignored, and whatever was shown before stays on screen.
            if (inELV_Reader == null) return;
            // Passing the same ObjectID again returns early. The grid and any unsaved control
            // values are kept rather than reloaded from the object.
            if (this.mELV_Reader != null && this.mELV_Reader.ObjectID == inELV_Reader.ObjectID) return;
            this.mController = inController;
            this.mELV_Reader = inELV_Reader;
            this.InitializeUI();
        }

        /// <summary>
        /// 初始化畫面
        /// </summary>
        private void InitializeUI()
        {
            if (this.mELV_Reader == null) return;
            // Shows the main node, plus the node 16 higher when the slave reader is on. For
            // example, DeployDevice_NO 5 shows "5" or "5 , 21". Setting
            // SlaveReader_CBox.SelectedIndex below raises its change handler, which recomputes
            // this text for the new index.
            if (this.SlaveReader_CBox.SelectedIndex == 0)
                this.ReaderID_TBox.Text = string.Format("{0}", this.mELV_Reader.DeployDevice_NO);
            else
                this.ReaderID_TBox.Text = string.Format("{0} , {1}", this.mELV_Reader.DeployDevice_NO, this.mELV_Reader.DeployDevice_NO + 16);

            this.Name_TBox.Text = this.mELV_Reader.DeployDeviceName;
            // Works on a clone so that parsing never overwrites the shared static defaults.
            int[] tDataList = (int[])DEFAULT_VALUE_LIST.Clone();
            if (!string.IsNullOrEmpty(this.mELV_Reader.EE_Message))
            {
                // For example, "0,20,3" replaces fields 0 to 2 and the other fields keep their
                // defaults. Fields past the eleventh are ignored.
                string[] tDatas = this.mELV_Reader.EE_Message.Split(',');
                int tLength0 = tDatas.Length;
                int tLength1 = tDataList.Length;
                for (int i = 0; i < tLength0 && i < tLength1; i++)
                {
                    string tData = tDatas[i];
                    // An empty field keeps its default; in "1,,5" the key open time stays 10.
                    if (string.IsNullOrEmpty(tData)) continue;
                    try
                    {
                        tDataList[i] = Convert.ToInt32(tData);
                    }
                    catch
                    {
                        // A field that does not convert to an integer falls back to the default
                        // for its own position.
                        tDataList[i] = Convert.ToInt32(DEFAULT_VALUE_LIST[i]);
                    }
                }
            }
            // Fields 0 to 8 drive the visible controls. Fields 9 and 10 are parsed, but display
            // and case sensor are reset to the first item, and the designer hides both of those
            // controls.
            this.SlaveReader_CBox.SelectedIndex = tDataList[0];
            this.KeyOpen_NUD.Value = tDataList[1];
            this.CardReapte_NUD.Value = tDataList[2];
            this.LCD_Backligth_CBox.SelectedIndex = tDataList[3];
            this.KeyBacklight_CBox.SelectedIndex = tDataList[4];
            this.NumKey_CBox.SelectedIndex = tDataList[5];
            this.FunKey_CBox.SelectedIndex = tDataList[6];
            this.Reader_CBox.SelectedIndex = tDataList[7];
            this.Sound_CBox.SelectedIndex = tDataList[8];
            this.Display_CBox.SelectedIndex = 0;
            this.CaseSensor_CBox.SelectedIndex = 0;

            // Rows and counters are cleared together so that counter i always belongs to row i.
            this.Floor_DGV.Rows.Clear();
            this.mModifyTimeList.Clear();

            // 顯示樓層
            ArrayList tArrayList;
            // Numbering continues across MCUs. Two MCUs with 8 floors each are numbered 1 to 16,
            // not 1 to 8 twice.
            int tCount = 1;
            foreach (CELV_MCU tMCU in this.mELV_Reader.MCU_List)
            {
                foreach (CELV_Floor tFloor in tMCU.FloorList)
                {
                    tArrayList = new ArrayList();
                    // The values must follow the column order built in InitializeFloor_DGV: three
                    // hidden ids, the number, IsUse, the name, then AllPassTime.
                    tArrayList.Add(tFloor.DepDeployDevice_ID);
                    tArrayList.Add(tFloor.NodeID);
                    tArrayList.Add(tFloor.IO_ID);
                    tArrayList.Add(tCount++);
                    tArrayList.Add(tFloor.IsUse);
                    tArrayList.Add(tFloor.IO_Name);
                    tArrayList.Add(tFloor.AllPassTime);
                    int tRowIndex = this.Floor_DGV.Rows.Add(tArrayList.ToArray());
                    // Row headers are hidden, so the header cell is used to carry the CELV_Floor
                    // reference itself. Later handlers cast it back and change the same object
                    // that sits in the MCU's FloorList.
                    this.Floor_DGV.Rows[tRowIndex].HeaderCell.Value = tFloor;
                    this.mModifyTimeList.Add(0);
                }
            }

            // 顯示被管制的MCU
            this.MCU_ChkListBox.Items.Clear();
            // Only the first MCU_Amount entries of MCU_List are listed, each checked according to
            // IsExisted. Checking or unchecking one later goes through
            // MCU_ChkListBox_SelectedIndexChanged.
            int tRank = this.mELV_Reader.MCU_Amount;
            for (int i = 0; i < tRank; i++) this.MCU_ChkListBox.Items.Add(this.mELV_Reader.MCU_List[i], this.mELV_Reader.MCU_List[i].IsExisted);
        }

        /// <summary>
        /// 儲存畫面上的未寫入的設定
        /// </summary>
        public void SaveUI_Setting()
        {
            if (this.mELV_Reader == null) return;
            // With an empty name, the user gets a message and focus moves to the name box, and
            // nothing is stored or sent to the database. Set_Btn_Click still goes on to write the
            // device after this returns.
            if (string.IsNullOrEmpty(this.Name_TBox.Text))
            {
                CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "HDE001", "Name is Empty"));
                this.Name_TBox.Focus();
            }
            else
            {
                // The name and the NameChange event are touched only when the text really differs
                // from the stored name.
                if (this.mELV_Reader.DeployDeviceName != this.Name_TBox.Text)
                {
                    this.mELV_Reader.DeployDeviceName = this.Name_TBox.Text;
                    if (this.NameChange != null) this.NameChange(this.mELV_Reader);
                }
                // Builds the eleven fields in DEFAULT_VALUE_LIST order, for example
                // "1,10,0,1,1,0,0,1,1,0,0". InitializeUI parses the same order, so both places
                // must change together.
                StringBuilder tEE_MessageBuilder = new StringBuilder();
                tEE_MessageBuilder.Append(this.SlaveReader_CBox.SelectedIndex.ToString()).Append(",");
                tEE_MessageBuilder.Append(this.KeyOpen_NUD.Value.ToString()).Append(",");
                tEE_MessageBuilder.Append(this.CardReapte_NUD.Value.ToString()).Append(",");
                tEE_MessageBuilder.Append(this.LCD_Backligth_CBox.SelectedIndex.ToString()).Append(",");
                tEE_MessageBuilder.Append(this.KeyBacklight_CBox.SelectedIndex.ToString()).Append(",");
                tEE_MessageBuilder.Append(this.NumKey_CBox.SelectedIndex.ToString()).Append(",");
                tEE_MessageBuilder.Append(this.FunKey_CBox.SelectedIndex.ToString()).Append(",");
                tEE_MessageBuilder.Append(this.Reader_CBox.SelectedIndex.ToString()).Append(",");
                tEE_MessageBuilder.Append(this.Sound_CBox.SelectedIndex.ToString()).Append(",");
                tEE_MessageBuilder.Append(this.Display_CBox.SelectedIndex.ToString()).Append(",");
                tEE_MessageBuilder.Append(this.CaseSensor_CBox.SelectedIndex.ToString());
                this.mELV_Reader.EE_Message = tEE_MessageBuilder.ToString();
                // Single quotes are doubled so the name can sit inside a quoted SQL literal. The
                // same escaped name is used in both updates.
                string tSafeName = (this.mELV_Reader.DeployDeviceName ?? string.Empty).Replace("'", "''");
                // The placeholders are {0} EE_Message, {1} the reader's ObjectID and {2} the
                // escaped name.
                string tSQLCmd = " update DeployDevice set DeployDeviceName='{2}' , EEMessage='{0}' where 1=1 and DeployDevice_Id='{1}' ";
                tSQLCmd = string.Format(tSQLCmd, this.mELV_Reader.EE_Message, this.mELV_Reader.ObjectID, tSafeName);
                this.mOP.ExecuteNoQuery(tSQLCmd);

                // 若存在HDE200_ReaderMifare的資訊, 則更改名稱
                string tSQLCmd2 = " update HDE200_ReaderMifare set ReaderName='{0}' where 1=1 and DeployDevice_Id='{1}' and ReaderID={2} ";
                // This row is keyed by the parent device id and the reader number. When no such
                // row exists, the update changes nothing.
                tSQLCmd2 = string.Format(tSQLCmd2, tSafeName, this.mELV_Reader.DepDeployDevice_ID, this.mELV_Reader.DeployDevice_NO);
                this.mOP.ExecuteNoQuery(tSQLCmd2);
            }
        }

        /// <summary>
        /// UI多國語言化
        /// </summary>
        /// <param name="xmlLang"></param>
        public void MultiLang(Hashtable xmlLang)
        {
            // Reloads the shared HDLanguageResource table from the "Forms"/"UI" resource before
            // any lookup. Each label passes its current text as the fallback.
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
            this.tabPage1.Text = HDLanguageResource.GetControlText(this.Name, "HDE010", this.tabPage1.Text);
            this.tabPage3.Text = HDLanguageResource.GetControlText(this.Name, "HDE012", this.tabPage3.Text);
            this.Name_Lab.Text = HDLanguageResource.GetControlText(this.Name, "HDE020", this.Name_Lab.Text);
            this.KeyOpen_Lab.Text = HDLanguageResource.GetControlText(this.Name, "HDE022", this.KeyOpen_Lab.Text);
            this.SlaveReader_Lab.Text = HDLanguageResource.GetControlText(this.Name, "f96018", this.SlaveReader_Lab.Text);
            // The designer's "Disable/Enable" and "OFF/ON" items are replaced by localized off/on
            // pairs. Index 0 still means off and 1 means on, which both EE_Message and the flag
            // bits in Set_Btn_Click rely on.
            this.SlaveReader_CBox.Items.Clear();
            this.SlaveReader_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0023H5", "關"));
            this.SlaveReader_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0023H4", "開"));
            // The slave reader defaults to on, while every other on/off combo below defaults to
            // off.
            this.SlaveReader_CBox.SelectedIndex = 1;
            this.Set_Btn.Text = HDLanguageResource.GetControlText(this.Name, "fds011", this.Set_Btn.Text);
            this.Read_Btn.Text = HDLanguageResource.GetControlText(this.Name, "fds010", this.Read_Btn.Text);
            this.Floor_GBox.Text = HDLanguageResource.GetControlText(this.Name, "HDE024", this.Floor_GBox.Text);
            this.CardReapte_Lab.Text = HDLanguageResource.GetControlText(this.Name, "NG0006", this.CardReapte_Lab.Text);
            this.LCD_Backligth_Lab.Text = HDLanguageResource.GetControlText(this.Name, "0022H1", this.LCD_Backligth_Lab.Text);
            this.LCD_Backligth_CBox.Items.Clear();
            this.LCD_Backligth_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0023H5", "關"));
            this.LCD_Backligth_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0023H4", "開"));
            this.LCD_Backligth_CBox.SelectedIndex = 0;
            this.KeyBacklight_Lab.Text = HDLanguageResource.GetControlText(this.Name, "0023H2", this.KeyBacklight_Lab.Text);
            this.KeyBacklight_CBox.Items.Clear();
            this.KeyBacklight_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0023H5", "關"));
            this.KeyBacklight_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0023H4", "開"));
            this.KeyBacklight_CBox.SelectedIndex = 0;
            this.NumKey_Lab.Text = HDLanguageResource.GetControlText(this.Name, "NG0013", this.NumKey_Lab.Text);
            this.NumKey_CBox.Items.Clear();
            this.NumKey_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H1", "關"));
            this.NumKey_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H2", "開"));
            this.NumKey_CBox.SelectedIndex = 0;
            this.FunKey_Lab.Text = HDLanguageResource.GetControlText(this.Name, "0023H6_2", this.FunKey_Lab.Text);
            this.FunKey_CBox.Items.Clear();
            this.FunKey_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H1", "關"));
            this.FunKey_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H2", "開"));
            this.FunKey_CBox.SelectedIndex = 0;
            this.Reader_Lab.Text = HDLanguageResource.GetControlText(this.Name, "RAC124", this.Reader_Lab.Text);
            this.Reader_CBox.Items.Clear();
            this.Reader_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H1", "關"));
            this.Reader_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H2", "開"));
            this.Reader_CBox.SelectedIndex = 0;
            this.Sound_Lab.Text = HDLanguageResource.GetControlText(this.Name, "NG0010", this.Sound_Lab.Text);
            this.Sound_CBox.Items.Clear();
            this.Sound_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H1", "關"));
            this.Sound_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H2", "開"));
            this.Sound_CBox.SelectedIndex = 0;
            this.Display_Lab.Text = HDLanguageResource.GetControlText(this.Name, "HDE032", this.Display_Lab.Text);
            this.Display_CBox.Items.Clear();
            this.Display_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H1", "關"));
            this.Display_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H2", "開"));
            this.Display_CBox.SelectedIndex = 0;
            this.CaseSensor_Lab.Text = HDLanguageResource.GetControlText(this.Name, "ucppCrustResponse_ChkBox", this.CaseSensor_Lab.Text);
            this.CaseSensor_CBox.Items.Clear();
            this.CaseSensor_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H1", "關"));
            this.CaseSensor_CBox.Items.Add(HDLanguageResource.GetControlText(this.Name, "0028H2", "開"));
            this.CaseSensor_CBox.SelectedIndex = 0;
            this.FloorEdit_Btn.Text = HDLanguageResource.GetControlText(this.Name, "N00006", this.FloorEdit_Btn.Text);
            this.FloorEdit_GBox.Text = HDLanguageResource.GetControlText(this.Name, "HDE048", this.FloorEdit_GBox.Text);
            this.FloorEnable_ChkBox.Text = HDLanguageResource.GetControlText(this.Name, "HDE026", this.FloorEnable_ChkBox.Text);
            this.FloorName_Lab.Text = HDLanguageResource.GetControlText(this.Name, "HDE028", this.FloorName_Lab.Text);
            this.FloorHoliday_Lab.Text = HDLanguageResource.GetControlText(this.Name, "HDE036", this.FloorHoliday_Lab.Text);
            this.FloorTimeGroup_Lab.Text = HDLanguageResource.GetControlText(this.Name, "NG0045", this.FloorTimeGroup_Lab.Text);
            this.FloorEditSave_Btn.Text = HDLanguageResource.GetControlText(this.Name, "uctpSubmit_Btn", this.FloorEditSave_Btn.Text);
        }

        /// <summary>
        /// 寫入讀卡機參數
        /// </summary>
        private void Set_Btn_Click(object sender, EventArgs e)
        {
            if (this.mELV_Reader == null) return;
            // 儲存畫面上存在的參數
            this.SaveUI_Setting();
            string tIP = string.Empty;
            int tPort = -1;
            int tNode = -1;
            int tNodeID = this.mELV_Reader.DeployDevice_NO;
            // The controller's own connection values come back here. The reader's node number
            // travels separately as tNodeID.
            this.TryGetParameters(out tIP, out tPort, out tNode);

            // 寫入刷卡重複時間
            byte[] tSlaveReaderData = new byte[1];
            // CardReapte_NUD allows at most 255, so the value fits the single byte sent under
            // sub-command 51.
            tSlaveReaderData[0] = decimal.ToByte(this.CardReapte_NUD.Value);
            int tResult = -1;
            int tHDE200_SN = 51;
            // The controller's device type decides which library is called. If neither accepts it,
            // tResult stays -1 and the failure message is shown.
            if (CHDE200_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                tResult = CHDE200_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID, tHDE200_SN, tSlaveReaderData, tSlaveReaderData.Length, 5000);
            else if (CHDE200N_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                tResult = CHDE200N_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID, tHDE200_SN, tSlaveReaderData, tSlaveReaderData.Length, 5000);
            // Each failed write shows the error code and the node number, then stops, so later
            // blocks are not sent. Writes that already succeeded are not undone.
            if (tResult != 0)
            {
                CommMsg.Myinformation(string.Format("{0}, {1}\rNode: {2}", HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), tResult, tNodeID));
                return;
            }
            // Whether node +16 is also written depends on the reader's UseSlaveReader property,
            // not on the combo box directly. SaveUI_Setting only stored the combo's value into
            // EE_Message.
            if (this.mELV_Reader.UseSlaveReader)
            {
                if (CHDE200_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                    tResult = CHDE200_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID + 16, tHDE200_SN, tSlaveReaderData, tSlaveReaderData.Length, 5000);
                else if (CHDE200N_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                    tResult = CHDE200N_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID + 16, tHDE200_SN, tSlaveReaderData, tSlaveReaderData.Length, 5000);
                if (tResult != 0)
                {
                    CommMsg.Myinformation(string.Format("{0}, {1}\rNode: {2}", HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), tResult, tNodeID + 16));
                    return;
                }
            }

            // 寫入系統旗標
            byte[] tFlag = new byte[2];
            // Each "on" selection sets one bit, from LCD backlight (0x01) up to case sensor
            // (0x80). For example, LCD backlight on plus sound on gives 0x01 | 0x20 = 0x21.
            int tParam = 0;
            tParam |= this.LCD_Backligth_CBox.SelectedIndex == 1 ? 0x01 : 0x00;
            tParam |= this.KeyBacklight_CBox.SelectedIndex == 1 ? 0x02 : 0x00;
            tParam |= this.NumKey_CBox.SelectedIndex == 1 ? 0x04 : 0x00;
            tParam |= this.FunKey_CBox.SelectedIndex == 1 ? 0x08 : 0x00;
            tParam |= this.Reader_CBox.SelectedIndex == 1 ? 0x10 : 0x00;
            tParam |= this.Sound_CBox.SelectedIndex == 1 ? 0x20 : 0x00;
            tParam |= this.Display_CBox.SelectedIndex == 1 ? 0x40 : 0x00;
            tParam |= this.CaseSensor_CBox.SelectedIndex == 1 ? 0x80 : 0x00;
            tFlag[0] = (byte)tParam;
            // The second byte is always 0xFF, whatever the settings.
            tFlag[1] = 0xFF;

            tHDE200_SN = 50;
            if (CHDE200_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                tResult = CHDE200_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID, tHDE200_SN, tFlag, tFlag.Length, 5000);
            else if (CHDE200N_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                tResult = CHDE200N_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID, tHDE200_SN, tFlag, tFlag.Length, 5000);
            if (tResult != 0)
            {
                CommMsg.Myinformation(string.Format("{0}, {1}\rNode: {2}", HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), tResult, tNodeID));
                return;
            }
            if (this.mELV_Reader.UseSlaveReader)
            {
                if (CHDE200_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                    tResult = CHDE200_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID + 16, tHDE200_SN, tFlag, tFlag.Length, 5000);
                else if (CHDE200N_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                    tResult = CHDE200N_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID + 16, tHDE200_SN, tFlag, tFlag.Length, 5000);
                if (tResult != 0)
                {
                    CommMsg.Myinformation(string.Format("{0}, {1}\rNode: {2}", HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), tResult, tNodeID + 16));
                    return;
                }
            }

            // 寫入MIFARE讀卡資訊
            byte[] tMifareReaderInfo = this.ucMifare1.DataOutput();
            if (CHDE200_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                tResult = CHDE200_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID, 54, tMifareReaderInfo, tMifareReaderInfo.Length, 5000);
            else if (CHDE200N_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                tResult = CHDE200N_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID, 54, tMifareReaderInfo, tMifareReaderInfo.Length, 5000);
            if (tResult != 0)
            {
                CommMsg.Myinformation(string.Format("{0}, {1}\rNode: {2}", HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), tResult, tNodeID));
                return;
            }
            if (this.mELV_Reader.UseSlaveReader)
            {
                if (CHDE200_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                    tResult = CHDE200_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID + 16, 54, tMifareReaderInfo, tMifareReaderInfo.Length, 5000);
                else if (CHDE200N_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                    tResult = CHDE200N_DLL.SetSlaveDevice(tIP, tPort, tNode, tNodeID + 16, 54, tMifareReaderInfo, tMifareReaderInfo.Length, 5000);
                if (tResult != 0)
                {
                    CommMsg.Myinformation(string.Format("{0}, {1}\rNode: {2}", HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), tResult, tNodeID + 16));
                    return;
                }
            }

            // The OK message appears only when every write above returned 0.
            CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
        }

        /// <summary>
        /// 嘗試取得參數
        /// </summary>
        /// <param name="outIP"></param>
        /// <param name="outPort"></param>
        /// <param name="outNode"></param>
        private void TryGetParameters(out string outIP, out int outPort, out int outNode)
        {
            outIP = this.mController.Address;
            try
            {
                // Uses AddressExt as the port. If the conversion throws, the port falls back by
                // connection type: DeployConnType "0" gives 4660, and anything else gives 19200.
                outPort = Convert.ToInt32(this.mController.AddressExt);
            }
            catch
            {
                if (this.mController.DeployConnType == "0") outPort = 4660;
                else outPort = 19200;
            }
            // This is the controller's node number, not the reader's.
            outNode = this.mController.DeployDevice_NO;
        }

        /// <summary>
        /// 讀取讀卡機參數
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Read_Btn_Click(object sender, EventArgs e)
        {
            // The designer hides the button wired to this handler.
            if (this.mELV_Reader == null) return;
            string tIP = string.Empty;
            int tPort = -1;
            int tNode = -1;
            int tNodeID = this.mELV_Reader.DeployDevice_NO;
            this.TryGetParameters(out tIP, out tPort, out tNode);

            // 讀取卡片重複時間
            int tDataLength = 64;
            // tDataLength is passed by ref: it goes in as the buffer capacity (64) and comes back
            // as the number of bytes received.
            byte[] tCardReaderTime = new byte[tDataLength];
            int tResult = -1;
            if (CHDE200_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                tResult = CHDE200_DLL.GetSlaveDevice(tIP, tPort, tNode, tNodeID, 100, tCardReaderTime, ref tDataLength, 3000);
            else if (CHDE200N_DLL.IsAllowDevice(this.mController.DeviceType_ID))
                tResult = CHDE200N_DLL.GetSlaveDevice(tIP, tPort, tNode, tNodeID, 100, tCardReaderTime, ref tDataLength, 3000);
            // At least 28 bytes are required because byte 27 is read below.
            if (tResult != 0 || tDataLength < 28)
            {
                CommMsg.Myinformation(string.Format("{0}, {1}", HDLanguageResource.GetControlText(this.Name, "uc68E003", "Failure"), tResult));
                return;
            }
            // A single byte is at most 255, which fits CardReapte_NUD's maximum.
            this.CardReapte_NUD.Value = tCardReaderTime[27];
            this.Display_CBox.SelectedIndex = 0;
            this.CaseSensor_CBox.SelectedIndex = 0;
            CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));
        }

        /// <summary>
        /// 開始編輯樓層資料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"> </param>
        private void Floor_DGV_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The bounds check skips the header row (-1) and any row that has no counter.
            if (0 <= e.RowIndex && e.RowIndex < this.mModifyTimeList.Count) this.mModifyTimeList[e.RowIndex]++;
        }

        /// <summary>
        /// 開始修改樓層資訊
        /// </summary>
        private void Floor_DGV_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a cell only fills the editor fields. The edit group stays disabled unless
            // FloorEdit_Btn is used.
            this.ShowFloorEdit(e.RowIndex);
        }

        /// <summary>
        /// 選取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FloorEdit_Btn_Click(object sender, EventArgs e)
        {
            if (this.Floor_DGV.CurrentRow == null) return;
            ShowFloorEdit(this.Floor_DGV.CurrentRow.Index);
            // Enters edit mode. The grid and the edit button stay disabled until
            // FloorEditSave_Btn_Click finishes a save. A rejected name, or a row whose header
            // holds no floor, leaves edit mode on.
            this.FloorEdit_GBox.Enabled = true;
            this.Floor_DGV.Enabled = false;
            this.FloorEdit_Btn.Enabled = false;
        }

        /// <summary>
        /// 顯示樓層編輯畫面
        /// </summary>
        /// <param name="inRowIndex"></param>
        private void ShowFloorEdit(int inRowIndex)
        {
            // Ignores negative indexes and indexes past the last row.
            if (inRowIndex < 0 || !(this.Floor_DGV.Rows.Count > inRowIndex)) return;
            CELV_Floor tFloor = this.Floor_DGV.Rows[inRowIndex].HeaderCell.Value as CELV_Floor;
            if (tFloor == null) return;
            CELV_MCU tMCU = null;
            // The scan runs backward without a break, so the match that remains is the
            // lowest-index MCU whose DeployDevice_NO equals the floor's NodeID.
            for (int i = this.mELV_Reader.MCU_List.Count - 1; 0 <= i; i--)
            {
                if (this.mELV_Reader.MCU_List[i].DeployDevice_NO == tFloor.NodeID) tMCU = this.mELV_Reader.MCU_List[i];
            }
            if (tMCU != null)
            {
                // A floor whose MCU is not in use, or is not found, cannot be enabled. It shows
                // unchecked even when IsUse is true.
                this.FloorEnable_ChkBox.Enabled = tMCU.IsExisted;
                this.FloorEnable_ChkBox.Checked = tMCU.IsExisted && tFloor.IsUse;
            }
            else
            {
                this.FloorEnable_ChkBox.Enabled = false;
                this.FloorEnable_ChkBox.Checked = false;
            }
            this.FloorName_TBox.Text = tFloor.IO_Name;
            // Worked example: AllPassValue 0x85 (133) gives holiday mode (0x80 >> 6) = 2, the
            // third entry, and time group 0x05 = 5.
            this.FloorHoliday_CBox.SelectedIndex = (tFloor.AllPassValue & 0xC0) >> 6;
            this.FloorTimeGroup_CBox.SelectedIndex = tFloor.AllPassValue & 0x3F;

            // This hidden control carries the row index over to FloorEditSave_Btn_Click.
            this.FloorRowIndex_NUD.Value = inRowIndex;
        }

        /// <summary>
        /// 設定樓層參數
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FloorEditSave_Btn_Click(object sender, EventArgs e)
        {
            int tRowIndex = decimal.ToInt32(this.FloorRowIndex_NUD.Value);
            // Reads back the row index stored by ShowFloorEdit and rechecks it, because the grid
            // may have been refilled since.
            if (!(0 <= tRowIndex && this.Floor_DGV.Rows.Count > tRowIndex)) return;
            CELV_Floor tFloor = this.Floor_DGV.Rows[tRowIndex].HeaderCell.Value as CELV_Floor;
            if (tFloor == null) return;
            // Sanity Check
            string tText = string.Empty;
            // CheckParam returns false, with its message in tText, when it rejects the name. In
            // that case nothing is changed and the editor stays open.
            bool tUpdate = ClChkSQL.CheckParam(this.FloorName_TBox.Text, ref tText);
            if (!tUpdate)
            {
                MessageBox.Show(tText);
                return;
            }
            // Retrieve UI
            tFloor.IsUse = this.FloorEnable_ChkBox.Checked;
            tFloor.IO_Name = this.FloorName_TBox.Text;
            // This packs the value the way ShowFloorEdit unpacks it: holiday mode 2 and group 5
            // give (2 << 6) + 5 = 133.
            int tFloorValue = this.FloorHoliday_CBox.SelectedIndex & 0x03;
            tFloorValue = (tFloorValue << 6) + (this.FloorTimeGroup_CBox.SelectedIndex & 0x3F);
            tFloor.AllPassValue = tFloorValue;
            // Update UI
            this.Floor_DGV.Rows[tRowIndex].Cells["IsUse"].Value = tFloor.IsUse;
            this.Floor_DGV.Rows[tRowIndex].Cells["IO_Name"].Value = tFloor.IO_Name;
            this.Floor_DGV.Rows[tRowIndex].Cells["AllPass"].Value = tFloor.AllPassTime;
            // Update DB
            string tSafeIO_Name = (tFloor.IO_Name ?? string.Empty).Replace("'", "''");
            StringBuilder tSQLCmdBuilder = new StringBuilder();
            // The row to update is identified by the parent device id, the MCU node number and the
            // IO id.
            tSQLCmdBuilder.Append(" update HDE200_MCU0016 set IOName='");
            tSQLCmdBuilder.Append(tSafeIO_Name);
            tSQLCmdBuilder.Append("' , ReaderAllPass='");
            tSQLCmdBuilder.Append(tFloor.AllPassTime);
            tSQLCmdBuilder.Append("' , IsUse=");
            tSQLCmdBuilder.Append(tFloor.IsUse ? "1" : "0");
            tSQLCmdBuilder.Append(" where 1=1 and DeployDevice_Id='");
            tSQLCmdBuilder.Append(tFloor.DepDeployDevice_ID);
            tSQLCmdBuilder.Append("' and DeployDevice_No=");
            tSQLCmdBuilder.Append(tFloor.NodeID.ToString());
            tSQLCmdBuilder.Append(" and IOID=");
            tSQLCmdBuilder.Append(tFloor.IO_ID.ToString());
            this.mOP.ExecuteNoQuery(tSQLCmdBuilder.ToString());

            // 修改樓層名稱
            try
            {
                // Renames the matching door, found by the floor's URID. Any exception is
                // swallowed, so a failure here still leaves edit mode below.
                string tSQLCmdV3 = " update AuthGroupDoors set DoorName='" + tSafeIO_Name + "' where 1=1 and DeployDevice_Id='" + tFloor.DepDeployDevice_ID + "' and DoorSerial='" + tFloor.URID + "' ";
                this.mOP.ExecuteNoQuery(tSQLCmdV3);
            }
            catch
            {
            }
            // Leaves edit mode and gives control back to the grid and the edit button.
            this.FloorEdit_GBox.Enabled = false;
            this.Floor_DGV.Enabled = true;
            this.FloorEdit_Btn.Enabled = true;
        }

        /// <summary>
        /// 隱藏未啟用的樓層
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UnvisibleUnableFloor_ChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // The designer hides the check box that raises this.
            if (this.UnvisibleUnableFloor_ChkBox.Checked)
            {
                for (int i = this.Floor_DGV.Rows.Count - 1; 0 <= i; i--)
                {
                    // Parses the IsUse cell's text as a boolean and hides the rows where it is
                    // false. Unchecking the box makes every row visible again.
                    if (!Convert.ToBoolean(this.Floor_DGV.Rows[i].Cells["IsUse"].Value.ToString())) this.Floor_DGV.Rows[i].Visible = false;
                }
            }
            else
            {
                for (int i = this.Floor_DGV.Rows.Count - 1; 0 <= i; i--) this.Floor_DGV.Rows[i].Visible = true;
            }
        }

        /// <summary>
        /// 使用副讀頭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SlaveReader_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.mELV_Reader == null) return;
            // Same display rule as in InitializeUI. For example, DeployDevice_NO 5 with the slave
            // reader on shows "5 , 21".
            if (this.SlaveReader_CBox.SelectedIndex == 0)
                this.ReaderID_TBox.Text = string.Format("{0}", this.mELV_Reader.DeployDevice_NO);
            else
                this.ReaderID_TBox.Text = string.Format("{0} , {1}", this.mELV_Reader.DeployDevice_NO, this.mELV_Reader.DeployDevice_NO + 16);
        }

        /// <summary>
        /// 管制端MCU切換
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MCU_ChkListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when the list is empty or nothing is selected.
            if (MCU_ChkListBox.Items.Count <= 0 || MCU_ChkListBox.SelectedIndex < 0) return;
            CELV_MCU tMCU = MCU_ChkListBox.Items[MCU_ChkListBox.SelectedIndex] as CELV_MCU;
            if (tMCU == null) return;
            List<string> tList = new List<string>();
            tList.Clear();
            tMCU.IsExisted = MCU_ChkListBox.GetItemChecked(MCU_ChkListBox.SelectedIndex);
            // Queues an update of this MCU's DeployDevice row, writing IsDelete as '1' when the
            // item is checked and '0' when it is not.
            string tSQLCmd = " update DeployDevice set IsDelete='{0}' where 1=1 and DeployDevice_Id='{1}' ";
            tSQLCmd = string.Format(tSQLCmd, tMCU.IsExisted ? "1" : "0", tMCU.ObjectID);
            tList.Add(tSQLCmd);
            // The grid is disabled while its rows are rewritten and enabled again afterwards.
            this.Floor_DGV.Enabled = false;
            for (int i = this.Floor_DGV.Rows.Count - 1; 0 <= i; i--)
            {
                CELV_Floor tFloor = this.Floor_DGV.Rows[i].HeaderCell.Value as CELV_Floor;
                if (tFloor == null) continue;
                // Every floor of this MCU takes its IsUse from the checked state in three places:
                // the grid cell, the CELV_Floor object and a queued update statement.
                if (tFloor.NodeID == tMCU.DeployDevice_NO)
                {
                    this.Floor_DGV.Rows[i].Cells["IsUse"].Value = tMCU.IsExisted;
                    tFloor.IsUse = tMCU.IsExisted;
                    StringBuilder tBuilder = new StringBuilder();
                    tBuilder.Append(" update HDE200_MCU0016 set IsUse=");
                    tBuilder.Append(tFloor.IsUse ? "1" : "0");
                    tBuilder.Append(" where 1=1 and DeployDevice_Id='");
                    tBuilder.Append(tFloor.DepDeployDevice_ID);
                    tBuilder.Append("' and DeployDevice_No=");
                    tBuilder.Append(tFloor.NodeID.ToString());
                    tBuilder.Append(" and IOID=");
                    tBuilder.Append(tFloor.IO_ID.ToString());
                    tList.Add(tBuilder.ToString());
                }
            }
            this.Floor_DGV.Enabled = true;
            try
            {
                // All queued statements go in one call. Any exception is swallowed, so the grid
                // and object changes stay even if the database update fails.
                this.mOP.ExecuteNoQuery(tList, true);
            }
            catch
            {
            }
        }

        #region 屬性建立

        /// <summary>
        /// Builds a visible Fill column. Widths are shared by weight: NO 10, IsUse 10 and IO_Name
        /// 30 give the name 30/50, or 60% of the filled width.
        /// </summary>
        private static DataGridViewColumn GetCommonTextBoxColumn(string inName, string inText, float inFillWeight, int inType)
        {
            DataGridViewColumn tColumn = GetCommonTextBoxColumn(inName, inText, true, inType);
            tColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            tColumn.FillWeight = inFillWeight;
            return tColumn;
        }

        private static DataGridViewColumn GetCommonTextBoxColumn(string inName, string inText, bool inVisible, int inType)
        {
            // Types 0 and 2 produce text columns, and any other value, such as 1, produces a check
            // box column.
            DataGridViewColumn tColumn = null;
            if (inType == 0 || inType == 2)
                tColumn = new DataGridViewTextBoxColumn();
            else
                tColumn = new DataGridViewCheckBoxColumn();
            tColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // Only type 0 marks the column read-only; types 1 and 2 are left editable at column
            // level.
            tColumn.ReadOnly = inType == 0;
            tColumn.Name = inName;
            tColumn.HeaderText = inText;
            tColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            tColumn.Visible = inVisible;
            return tColumn;
        }

        #endregion 屬性建立
    }
}
