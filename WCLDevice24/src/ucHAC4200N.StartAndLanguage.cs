/*
 * Builds the 4200N device control. MultiLang puts translated captions and choice lists on its
 * controls, and the constructor links the door controls to reader numbers and shared handlers.
 * BytesDataInput loads the stored parameter blocks for the current device profile, then
 * InitializeUI adapts the layout to the device type and parses each door's blocks from its
 * database row. Byte-buffer fields carry data between these steps: _eeContinue feeds the function
 * grid, _eeShift and _eeData are refilled per door row, and obj510s keeps one parsed door per
 * element.
 */
using BusinessObjectAccess;
using ClassLibraryGroup;
using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.DraromexUC;
using ClassLibraryGroup.DraromexUC.NCUGCU;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace WCLDevice24
{
    public partial class ucHAC4200N : ucTemplate24
    {
        /// <summary>
        /// Filled by reference in BytesDataInput through LoadParameterFromDB. It is a separate
        /// field from _eeData, which differs only by case and is refilled for each door row in
        /// InitializeUI.
        /// </summary>
        byte[] _eedata = new byte[512];
        SDKLibrary.LinkDevice4600 LD24 = new SDKLibrary.LinkDevice4600();

        TorleRel.DataSourceAccessCmd _AccessCmd = new TorleRel.DataSourceAccessCmd();
        TorleRel.IBusinessObjectII _IDBSource = TorleRel.FactoryDataBase.GetDatabase();

        /// <summary>
        /// Supplies the stored parameter blocks: the main buffer and the shift and continue blocks
        /// that BytesDataInput reads for the device profile.
        /// </summary>
        AddToDatabase4200N _IAddToDatabase = new AddToDatabase4200N();

        CGcuMakeDeviceAuthFile[] gcudn = null;

        string s006 = CommLibrary.CommMsg.GetTextSTRINGS("006");

        SDKLibrary.CommunicateTools.LinkDeviceCommand lnkComm = new SDKLibrary.CommunicateTools.LinkDeviceCommand();
        SDKLibrary.clDeviceCommunicationInfo clDeviceInfo = new SDKLibrary.clDeviceCommunicationInfo();
        /// <summary>
        /// Parses the bell block in InitializeUI, but only while _eeBell is not null.
        /// </summary>
        EvbeVex.clUniRAC510 obj510 = new EvbeVex.clUniRAC510();
        /// <summary>
        /// Holds one parser per door, index 0 to 3. These line up with the DeployDevice_No values
        /// 1, 3, 5 and 7 that InitializeUI queries, so index k stands for reader number 2k+1.
        /// </summary>
        EvbeVex.clUniRAC510[] obj510s = new EvbeVex.clUniRAC510[4] { new EvbeVex.clUniRAC510(), new EvbeVex.clUniRAC510(), new EvbeVex.clUniRAC510(), new EvbeVex.clUniRAC510() };
        /// <summary>
        /// Parses the continue block into its dicSYS01 dictionary, which InitializeUI turns into
        /// the rows of the uni2001 grid.
        /// </summary>
        EvbeVex.clUniDevice objUni = new EvbeVex.clUniDevice();
        Dictionary<string, string> DicParam46 = new Dictionary<string, string>();
        EvbeVex.clUniDeviceCommand cUniDeviceCommand = new EvbeVex.clUniDeviceCommand();

        /// <summary>
        /// These sizes only hold until BytesDataInput replaces _eeContinue and _eeShift with stored
        /// blocks and InitializeUI replaces _eeShift and _eeData for each matched door row.
        /// </summary>
        byte[] _eeContinue = new byte[72];
        byte[] _eeData = new byte[128];
        byte[] _eeBell = new byte[72];
        byte[] _eeShift = new byte[72];
        protected byte[] _eeDaySave = new byte[64];
        byte[] _eeAnti = new byte[72];
        BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();

        #region Multi-Lang

        /// <summary>
        /// Sets captions from resource lookups and rebuilds the item lists of the choice boxes.
        /// Each list is cleared before its items are added, so running this again replaces the
        /// entries instead of adding duplicates. Several controls are assigned more than once, and
        /// the last assignment is the caption that stays.
        /// </summary>
        public void MultiLang(Hashtable xmlLang)
        {
            btnPcDateTime.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96009", btnPcDateTime.Text);

            uni2001.Columns[0].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA054");
            uni2001.Columns[1].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_ezACS_Class_ucUserEZ_Text_Control_Column3");
            uni2001.Columns[2].HeaderText = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uctlColumn8", "1");

            // The item order sets the index each choice gets. InitializeUI hides this box for
            // HAC-2100 types.
            uni2104_04.Items.Clear();
            uni2104_04.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_010"));
            uni2104_04.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_011"));
            uni2104_04.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_012"));


            //202107,双控选择模式
            uni2104_05.Items.Clear();
            uni2104_05.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucRac4600_rb0005_0_1"));//否
            uni2104_05.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucRac4600_rb0005_0_0"));//是

            // InitializeUI replaces these three items with five different ones for HAC-2100 types,
            // so the list here only stands for other types.
            uni2104_06.Items.Clear();
            uni2104_06.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_010"));
            uni2104_06.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_011"));
            uni2104_06.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_012"));

            uni2104_08.Items.Clear();
            // These three items are fixed English text and are not passed through the resource
            // lookup.
            uni2104_08.Items.Add("Buzzer");
            uni2104_08.Items.Add("AlarmRelay");
            uni2104_08.Items.Add("Buzzer and AlarmRelay");

            uni2104_09.Items.Clear();
            uni2104_09.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "004FH1", "1"));
            uni2104_09.Items.Add(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "004FH2", "1"));

            uni2107_03.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_03", "1");
            uni2107_04.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC072", "1");
            uni2107_05.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_05", "1");
            uni2107_14.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_14", "1");
            uni2107_15.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_15", "1");
            uni2107_16.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC083", "1");
            txt2107_02.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "08D8H0", "1");
            txt2107_06.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_06", "1");
            txt2107_18.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_18", "1");
            txt2107_09.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_09", "1");
            txt2107_10.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_10", "1");
            txt2107_11.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "0030H1", "1");
            txt2107_12.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "0030H2", "1");
            txt2107_13.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "0030H3", "1");
            // The caption is two resource texts joined end to end. The same suffix resource is
            // appended to several time captions below.
            txt2107_19.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC089", "1")
                + MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2007_06_1", "1");
            uni2107_23.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni2107_0022");
            groupCardMode.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_17", "1");
            uni2107_17_0.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_17_0", "1");
            uni2107_17_1.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC103", "1");
            uni2107_17_2.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2107_17_1", "1");

            groupSlaveReader.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96018", "1");
            uni2107_20_0.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "UniWiegand_1", "1");
            uni2107_20_1.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "UniWiegand_2", "1");
            uni2107_20_2.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "UniWiegand_3", "1");
            uni2107_20_3.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "UniWiegand_4", "1");

            uni2107_24.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni2107_0024");
            txt2107_25.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni2107_0026");
            txt2107_26.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni2107_0027");


            // For HAC-2100 types, InitializeUI later overwrites this caption with a fixed
            // "Door(0-1)".
            tabDoor14.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "frmDS_STR_007", this.Text) + "(1-4)";
            tabPage1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_Tab1");
            tabPage3.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_Tab2");
            tabPage5.Text = CommLibrary.CommMsg.GetUniqueText("APP_LanmeLorV4_Class_ucElevatorDeviceSetUp_Text_Control_tbpReaderSetUp");
            ucReaderW4_017.Text = CommLibrary.CommMsg.GetUniqueText("APP_IxleLixV4_Class_ucParkingDeviceSetup_Text_Control_checkBox1");
            ucReaderW4_015.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucppSoundEffects_ChkBox");
            ucReaderW4_015.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucppEnableReader_ChkBox");//啟用讀卡機
            ucReaderW4_013.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucppFunKeyboard_ChkBox");//啟用功能鍵盤
            ucReaderW4_012.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucppNumKeyboard_ChkBox");//啟用數字鍵盤
            ucReaderW4_011.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucppKeyboardBackLight_ChkBox");//鍵盤背光
            ucReaderW4_010.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucppLED_BackLight_ChkBox");//螢光燈號

            tsbReaderSetAll.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_NG0044");
            tsbReaderGet.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_btnRead");
            tsbSetDoor.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_btnSet");
            tsbReaderSetOne.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_btnSet");

            tsbGetDoor.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_btnRead");
            tsbGetInfo.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds010");
            toolStripButton1.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni_022");
            toolStripButton3.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_btnSet");

            ucReaderW4_014.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_ucReaderW4_014");//鍵盤燈號
            ucReaderW4_015.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_ucReaderW4_015");

            toolStripLabel1.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_combDoorNumber");

            cbWiegandEnable.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucRac4600_rb0005_0_1");
            cbWiegandSpeical.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucRac4600_WiegandSpeical");
            btnSaveWiegand.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUnknowReport_002");

            tabPage1.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_Tab1");

            btnMyDateTime.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "f96010", btnMyDateTime.Text);
            btnDateTime.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC009", btnDateTime.Text);

            toolStripButton6.Text = CommLibrary.CommMsg.GetUniqueText("APP_PelreVikV4_Class_frmDepartment_Text_Control_toolStripButton11");
            toolStripButton7.Text = CommLibrary.CommMsg.GetUniqueText("APP_GalviVioV4_Class_ucRAC2000_Text_Control_btnSetUp");
            toolStripButton8.Text = CommLibrary.CommMsg.GetUniqueText("APP_HAMS_Class_frmTimeGroup_Text_Control_tsbcontinuesave");

            groupDoorIOParam.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni_002");
            groupDoorAction.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2104_02");
            txtDoorActionMode.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucHAC100_2104_02_0");

            tsbGetDoor.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "fds010", "1");
            tsbSetDoor.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "fds011", "1");
            tsbGetDoorIOStatus.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2104_00_1", "1");
            groupDoorIOParam.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni_014");

            groupDoorControl.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2104_00_2", "1");
            groupDoorAction.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2104_02", "1");

            txtDoorActionMode.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2104_02_0", "1");
            txtDoorActionTime.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "NG0003", "1")
                + MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2007_06_1", "1");

            groupAlarmAction.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2104_03", "1");
            txtAlarmActionMode.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2104_03_0", "1");
            txtAlarmActionTime.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "NG0007", "1")
                + MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2007_06_1", "1");

            groupOpenButton.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC030", "1");
            groupCaseSenor.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucppCrustResponse_ChkBox", "1");
            DoorOpenSensor_Lab.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC034", "1");
            DoorDetectTime_Lab.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC046", "1")
                + MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2007_06_1", "1");
            DoorAlarmMode_Lab.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "NG0005", "1");

            groupRelayAction.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2104_09", "1");
            txtRelayActionMode.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2104_09_1", "1");
            txtRelayActionTime.Text = MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2104_09_2", "1")
                + MultiLanguage.HDLanguageResource.GetControlText(this.Name, "ucHAC100_2007_06_1", "1");

            //20121228
            groupBox2.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_f96016");
            label4.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_f96017");
            label3.Text = CommLibrary.CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_f96018");

            lblReaderW22.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_lblReaderW22");
            lblReaderW24.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_lblReaderW24");
            lblReaderW25.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_lblReaderW25");


            tabPage4.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucReaderDoor4200_eventdisarming");
            toolStripButton10.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucReaderDoor4200_addeventdisarming");
            toolStripButton9.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucReaderDoor4200_removeeventdisarming");
            toolStripLabel2.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucReaderDoor4200_eventsetdoordata");

            dataGridView1.Columns["Column6"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_Class_ucAlarmEventReport_Text_Control_dataGridViewTextBoxColumn1");
            dataGridView1.Columns["Column4"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_Class_ucAlarmEventReport_Text_Control_dataGridViewTextBoxColumn2");
            dataGridView1.Columns["Column5"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucReaderDoor4200_eventsetdoordata");

            dgvEventSet.Columns["Column7"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_ZenviRexV4_Class_ucAlarmEventReport_Text_Control_dataGridViewTextBoxColumn1");
            dgvEventSet.Columns["EventSetName"].HeaderText = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucReaderDoor4200_dgveventeventsetname");

            txt2107_08.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_2107_08");

            uni2107_08.Items.Clear();
            uni2107_08.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_2107_08_00"));
            uni2107_08.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_2107_08_01"));

            toolStripButton4.Text = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_uc4200N_CopyToAllDoor");

            // Index 0 holds the resource text and indices 1 to 4 the door numbers, so for a door
            // the selected index equals its number. For example, index 3 is "3".
            tsbDoorSelect.Items.Clear();
            tsbDoorSelect.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_StringResource_String_STR_ucRAC2000DownLoad_001"));
            for (int i = 1; i <= 4; i++)
            {
                tsbDoorSelect.Items.Add(i.ToString());
            }

            // Built the same way as the door list, with one leading resource item and then 1 to 8,
            // so the selected index 8 is "8".
            tsbDataSelect.Items.Clear();
            tsbDataSelect.Items.Add(CommLibrary.CommMsg.GetUniqueText("APP_LorsaTiaV4_StringResource_String_STR_ucRAC2000DownLoad_001"));
            for (int i = 1; i <= 8; i++)
            {
                tsbDataSelect.Items.Add(i.ToString());
            }

            // The captions for tabPage4 and its grids are set above, yet the page is taken off the
            // tab control, so it is not shown.
            tabControl1.TabPages.Remove(tabPage4);
        }
        #endregion


        #region iAMCUDevice Members
        /// <summary>
        /// Stays -1 until InitializeUI sets it to 0, which is the first door passed to the display
        /// steps.
        /// </summary>
        int icurrentdoorindex = -1;
        /// <summary>
        /// InitializeComponent has to run first, because MultiLang and the handler wiring below
        /// need the designer controls to exist already.
        /// </summary>
        public ucHAC4200N()
        {
            InitializeComponent();
            //add 20121225
            if (this.EnableLang)
            {
                MultiLang(this.XmlHashtable);
            }
            // Each door control gets the odd reader index 1, 3, 5, ... 31 in door order: the
            // DeployDevice_No of the reader row its text is saved to and loaded from (doors 1-4:
            // the numbers queried in InitializeUI).
            for (int i = 1; i <= 16; i++)
                Door(i).Readerindex = i * 2 - 1;

            // Only doors 1 to 4 are wired here. When any of them raises onRefreshJob, the combo
            // lists of all four are reloaded together.
            ucReaderDoor1.onRefreshJob += new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200.doRefreshJob(ucReaderDoor_onRefreshJob);
            ucReaderDoor2.onRefreshJob += new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200.doRefreshJob(ucReaderDoor_onRefreshJob);
            ucReaderDoor3.onRefreshJob += new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200.doRefreshJob(ucReaderDoor_onRefreshJob);
            ucReaderDoor4.onRefreshJob += new ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200.doRefreshJob(ucReaderDoor_onRefreshJob);
            dgvEventSet.AutoGenerateColumns = false;

            // Builds the 72 two-digit strings "01" to "72" and passes them to showweigand72
            // together with their count, which is 72.
            List<string> results = new List<string>();
            for (int i = 1; i < 73; i++)
            {
                results.Add(i.ToString("00"));
            }
            showweigand72(results.Count, results);

            // Searches only two levels: the tab pages, then their direct children. A door control
            // placed deeper inside a page is not reached and does not get its bell and set clicks
            // routed to btnSave_Click.
            foreach (Control ctrl in tabControl1.Controls)
            {
                foreach (Control ctrl2 in ctrl.Controls)
                {
                    if (ctrl2 is UserControl)
                    {
                        if (ctrl2 is ucReaderDoor4200)
                        {
                            ((ucReaderDoor4200)ctrl2).btnBell.Click += new System.EventHandler(this.btnSave_Click);
                            ((ucReaderDoor4200)ctrl2).btnSet.Click += new System.EventHandler(this.btnSave_Click);
                        }
                    }
                }
            }
        }

        /// <summary>The door control ucReaderDoor1 ... ucReaderDoor16 of the number.</summary>
        private ucReaderDoor4200 Door(int i) { return (ucReaderDoor4200)Controls.Find("ucReaderDoor" + i, true)[0]; }

        /// <summary>
        /// Reloads the combo lists of doors 1 to 4 one after another. Doors above 4 are not
        /// touched.
        /// </summary>
        void ucReaderDoor_onRefreshJob()
        {
            ucReaderDoor1.doLoadComBoxAll();
            ucReaderDoor2.doLoadComBoxAll();
            ucReaderDoor3.doLoadComBoxAll();
            ucReaderDoor4.doLoadComBoxAll();
        }




        //20120802 add From ucRAC510
        int _MaxFieldCount = 29;
        DataTable tbMain = null;
        int iCurrentRow = -1;
        bool bflagset = false;
        IContainer components = null;

        /// <summary>
        /// Reads the field _DeviceProfile rather than the inDeviceProfile argument. The order of
        /// steps matters: the stored buffers must be loaded before InitializeUI parses them, and
        /// InitializeUI then replaces _eeShift with each door's row data.
        /// </summary>
        public override void BytesDataInput(ClassLibraryGroup.TreeNodes.TreeNodeDeviceProfile inDeviceProfile)
        {
            string stemp = _DeviceProfile.DeviceProfile.Deploydevicename + "(" + _DeviceProfile.DeviceProfile.Address + ":" + _DeviceProfile.DeviceProfile.AddressExt + "@" + _DeviceProfile.DeviceProfile.Deploydevice_no.ToString() + ")";
            // Fills _eedata in place through the ref argument. The shift and continue blocks are
            // fetched separately and replace the field contents.
            _IAddToDatabase.LoadParameterFromDB(this._DeviceProfile, ref this._eedata);
            _eeShift = _IAddToDatabase.GetEE_Shift(_DeviceProfile.DeviceProfile);   //add1113
            _eeContinue = _IAddToDatabase.GetEE_Continue(_DeviceProfile.DeviceProfile);   //add1113

            updatelogindata();
            InitializeUI();
            doReloadWiegnad();
            doloadcomb();
            doloadInOut();
            eventdata();

            doRefreshdgvEventSet();
        }
        /// <summary>
        /// Sets the layout for the device type, fills the function grid from _eeContinue, and
        /// parses the shift and data blocks of doors 1 to 4 from their DeployDevice rows. Any
        /// exception inside the try is caught and dropped without a message, so the steps after the
        /// failing one are skipped.
        /// </summary>
        private void InitializeUI()
        {
            int iResult = 0;
            icurrentdoorindex = 0;

            // This is a substring match, so any type id that contains "HAC-2100" takes this
            // branch. It shows only two doors, replaces the uni2104_06 items, removes tabPage2,
            // and hides the controls this type does not use.
            if (DeviceProfile.DeviceProfile.Devicetype_id.Contains("HAC-2100"))
            {
                this.tabDoor14.Text = "Door(0-1)";

                this.ucReaderDoor3.Visible = false;
                this.ucReaderDoor4.Visible = false;

                uni2104_06.Items.Clear();
                uni2104_06.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_017"));
                uni2104_06.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_018"));
                uni2104_06.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_019"));
                uni2104_06.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_020"));
                uni2104_06.Items.Add(CommLibrary.CommMsg.GetTextSTRINGS("STR_ucUni_021"));

                // The door selector offers 1 to 2 and the reader selector 1 to 4. Both start on
                // their first item.
                tsbSelectDoorNumber.Items.Clear();
                for (int i = 1; i <= 2; i++)
                    tsbSelectDoorNumber.Items.Add(i.ToString());
                tsbSelectDoorNumber.SelectedIndex = 0;

                tsbCombReader.Items.Clear();
                for (int i = 1; i <= 4; i++)
                    tsbCombReader.Items.Add(i.ToString());
                tsbCombReader.SelectedIndex = 0;

                tabControl1.TabPages.Remove(tabPage2);
                //202107,雙控模式不支持
                groupOpenButton.Visible = false;
                uni2104_04.Visible = false;
                //202107,indicator mode
                groupRelayAction.Visible = false;


                //202107,共鍵盤
                uni2107_06.Visible = false;

                //202107,台灣投保
                txt2107_08.Visible = false;
                uni2107_08.Visible = false;

                //202107,card mode
                groupCardMode.Visible = false;

                uni2107_23.Visible = false;

                //202107,共用
                uni2107_20_2.Visible = true;
                uni2107_20_3.Visible = true;

                //202107,可否首卡常開
                uni2107_24.Visible = true;
                txt2107_25.Visible = true;
                uni2107_25.Visible = true;

                //202107,常閉模式
                txt2107_26.Visible = true;
                uni2107_26.Visible = true;

                //202107
                txt2107_09.Visible = true;
                uni2107_09.Visible = true;
                txt2107_10.Visible = true;
                uni2107_10.Visible = true;
                txt2107_18.Visible = true;
                uni2107_18.Visible = true;

            }
            else
            {
                //202107
                uni2107_24.Visible = false;
                txt2107_25.Visible = false;
                txt2107_26.Visible = false;
                uni2107_25.Visible = false;
                uni2107_26.Visible = false;
            }

            try
            {
                if (_eeContinue != null)
                {
                    objUni.doGET_INFO2001(_eeContinue, ref iResult);
					// Copies the parsed entries into a new dictionary in key order, so the grid
					// rows are added sorted by key.
					Dictionary<string, string> lstdata = objUni.dicSYS01
						.OrderBy(o => o.Key)
						.ToDictionary(p => p.Key, p => p.Value);
					DataTable tbData = GetFunCollectTable();
					foreach (KeyValuePair<string, string> o in lstdata)
					{
						DataRow newdr = tbData.NewRow();
						// Reads the first four characters of the key as hexadecimal. For example,
						// a key starting "0012" gives ID 18.
						newdr["ID"] = Convert.ToInt16(o.Key.Substring(0, 4), 16);
						// The resource name ends with the key from its third character on. For
						// example, a key "0012AB" looks up a name ending in "12AB".
						newdr["FunText"] = CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucUni_FunC2001_" + o.Key.Substring(2));
						newdr["FunData"] = o.Value;
						tbData.Rows.Add(newdr);
					}
					uni2001.DataSource = tbData;
				}
                else
                {
                    //add FunCollect
                    uni2001.DataSource = GetFunCollectTable();
                }
                //eeBell
                if (_eeBell != null)
                {
                    obj510.doGET_UIFORMAT2007(_eeBell, ref iResult);
                }

                // Single quotes in the object id are doubled so the id stays inside the SQL string
                // literal. The IN list limits the result to reader numbers 1, 3, 5 and 7, one row
                // per door 1 to 4.
                string strSQLdevice = " select EEData,EEBell,EEAnti,EEShift,EEMessage,EEContinue,EEPinTime,EEAlarmTime,Param1,R0INOUT,R1INOUT,DeployDevice_No from DeployDevice " +
					" where Dep_DeployDevice_Id='" + Convert.ToString(_DeviceProfile.DeviceProfile.Objid).Replace("'", "''") + "' and DeployDevice_No in(1,3,5,7)";

                DataTable dtdevice = op.ExecuteQueryDataTable(strSQLdevice);
                // Counts every row, matched or not. A row is parsed only when its DeployDevice_No
                // equals twice its position plus one. With rows 1, 3, 5 and 7 in that order, they
                // fill obj510s[0] to obj510s[3]. With rows 1, 5 and 7, the row 5 comes second and
                // is expected to be 3, so it and every row after it are skipped.
                int icurrentIndex = 0;
                foreach (DataRow dr in dtdevice.Rows)
                {
                    if (dr["DeployDevice_No"].ToString() == (icurrentIndex * 2 + 1).ToString())
                    {
                        // A stored hex string of 10 characters or fewer (5 bytes or fewer) is not
                        // used, and the built-in default block is parsed instead.
                        if (dr["EEShift"].ToString().Length > 10)  //202107
                        {
                            _eeShift = CommLibrary.CommMsg.HexStrToBytes(dr["EEShift"].ToString());
						}
                        else
                        {
                            _eeShift = CommLibrary.CommMsg.HexStrToBytes("0009012800000000FFFF0000010000");
                        }
                        obj510s[icurrentIndex].doGET_DOORIO2104(_eeShift, ref iResult);
                        if (dr["EEData"].ToString().Length > 10)  //202107
                        {
                            //202107
                            _eeData = CommLibrary.CommMsg.HexStrToBytes(dr["EEData"].ToString());
                        }
                        else
                        {
                            //202107
                            _eeData = CommLibrary.CommMsg.HexStrToBytes("00140300000001010000000000000000000000000000000000000000000000003030303000000000000000000000000031313930000000000000000000000000010100020000000001020000");
                        }

                        //将202103与202107放一起解析
                        byte[] tempData = new byte[_eeData.Length - 2];
                        Array.Copy(_eeData, 2, tempData, 0, _eeData.Length - 2);
                        // An empty property dictionary on this door's parser is replaced with a
                        // new one before doGET_MCODE2107 runs.
                        if (obj510s[icurrentIndex].dicDoorPorperty.Count == 0) obj510s[icurrentIndex].dicDoorPorperty = new Dictionary<string, string>();
                        obj510s[icurrentIndex].doGET_MCODE2107(tempData, tempData.Length, ref iResult);
                    }
                    icurrentIndex++;
                }

                // Both display steps receive index 0, the value set at the top of this method.
                doShow2104(icurrentdoorindex);
                doShow2107(icurrentdoorindex);

                // On the BytesDataInput path, doloadInOut runs here and then again right after
                // doReloadWiegnad and doloadcomb.
                doloadInOut();
            }
            catch { }
        }
        #endregion
    }
}
