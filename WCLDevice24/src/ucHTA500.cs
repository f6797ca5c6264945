/*
 * A WinForms editor control, derived from ucHTA, that shows one device's stored settings.
 * BytesDataInput stores the profile and pulls five byte buffers through _IAddToDatabase; it
 * replaces a buffer only when the lookup returns non-null. It then reads the UniShift and UniBell
 * rows for the device into obj510's dictionaries. InitializeUI hands each buffer to an obj510
 * doGET_ method and copies the resulting dictionary or struct values into the tab controls.
 * Finally both list indexes are reset to 0 and the first bell and shift are shown. Each buffer is
 * handled in its own try block, so a failure in one leaves the others working.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using System.Data;

using CommLibrary;
using XProtocol;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using EvbeVex;
using ClassLibraryGroup;
using ClassLibraryGroup.TreeNodes;
using ClassLibraryGroup.DraromexUC;
using BusinessObjectAccess;
using TorleRel;

namespace WCLDevice24 {
    public partial class ucHTA500 : ucHTA
    {
        public TabControl tabControl1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private GroupBox groupBox3;
        private RadioButton rbFpGetall;
        private Button btnFPGet;
        private RadioButton rbFpGetOne;
        private Button btnSetOtherParam_1;
        private Button btnGetOtherParam_1;
        private Label lblTDateTime;
        private Label lbCtrlName;
        public Button btnPcDateTime;
        public Button btnMyDateTime;
        public DateTimePicker dateTimePicker1;
        private Button btnVersion;
        private TabPage tabPage7;
        private ClassLibraryGroup.DraromexUC.HTA860.uc86MifareReader uc86MifareReader1;
        private Button btnSetMifare;
        private ClassLibraryGroup.DraromexUC.HTA860.uc86MifareBack uc86MifareBack1;
        private Button btnSetOtherParam_2;
        private Button btnGetOtherParam_2;
        private Button btnSetOtherParam_3;
        private Button btnGetOtherParam_3;
        private Panel pnlData;
        private GroupBox groupBox10;
        private ComboBox uni2509_0003;
        private Label RecordIllegal_Lab;
        private ComboBox uni2509_0002;
        private Label MotherCard_Lab;
        private TextBox uni2509_0001;
        private Label RelieveCode_Lab;
        private Label CoerceCode_Lab;
        private GroupBox groupBox9;
        private NumericUpDown uni2103_0001;
        private Label DoorRelayTime_Lab;
        private Label DoorOpneBtn_Lab;
        private ComboBox uni2103_0004;
        private ComboBox uni2103_0006;
        private Label DoorOpenSensor_Lab;
        private GroupBox gb2007;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbGetOtherParam;
        private ToolStripButton tsbSetOtherParam;
        private GroupBox gb0002;
        private RadioButton uni2007_0002_2;
        private RadioButton uni2007_0002_1;
        private RadioButton uni2007_0002_0;
        private GroupBox gb0003;
        private RadioButton uni2007_0003_5;
        private RadioButton uni2007_0003_4;
        private RadioButton uni2007_0003_3;
        private RadioButton uni2007_0003_2;
        private RadioButton uni2007_0003_1;
        private RadioButton uni2007_0003_0;
        private GroupBox groupBox4;
        private RadioButton uni2007_0004_1;
        private RadioButton uni2007_0004_0;
        private Label label1;
        private GroupBox groupBox5;
        public CheckBox uni2007_0008;
        private CheckBox uni2007_0007;
        private ComboBox uni2509_0004;
        private GroupBox groupBox6;
        private Panel panel2;
        private GroupBox uni2504;
        private ClassLibraryGroup.DraromexUC.HTA860.ucTimeOfDay uni2504_000a;
        private Label label16;
        private ClassLibraryGroup.DraromexUC.HTA860.ucTimeOfDay uni2504_0006_2;
        private ClassLibraryGroup.DraromexUC.HTA860.ucDateOfYear uni2504_0006_1;
        private Label lb_uni2504_0006;
        private ClassLibraryGroup.DraromexUC.HTA860.ucTimeOfDay uni2504_0002_2;
        private ClassLibraryGroup.DraromexUC.HTA860.ucDateOfYear uni2504_0002_1;
        private Label lb_uni2504_0002;
        private ComboBox uni2504_0001;
        private Label lb_uni2504_0001_1;
        private ComboBox uni2504_0001_1;
        private Label lb_uni2504_0001_2;
        private ToolStrip toolStrip2;
        private ToolStripButton tsbSetShift;
        private ToolStripButton tsbGetShift;
        private GroupBox groupBox11;
        public Button btnBell_4;
        public Button btnBell_3;
        public Button btnBell_2;
        public Button btnBell_1;
        private Panel pbell4;
        private CheckBox cbbell47;
        private CheckBox cbbell46;
        private CheckBox cbbell45;
        private CheckBox cbbell44;
        private CheckBox cbbell43;
        private CheckBox cbbell42;
        private CheckBox cbbell41;
        private NumericUpDown nBell4;
        private MaskedTextBox mBell4;
        private CheckBox cbBell4;
        private Panel pbell3;
        private CheckBox cbbell37;
        private CheckBox cbbell36;
        private CheckBox cbbell35;
        private CheckBox cbbell34;
        private CheckBox cbbell33;
        private CheckBox cbbell32;
        private CheckBox cbbell31;
        private NumericUpDown nBell3;
        private MaskedTextBox mBell3;
        private CheckBox cbBell3;
        private Panel pbell2;
        private CheckBox cbbell27;
        private CheckBox cbbell26;
        private CheckBox cbbell25;
        private CheckBox cbbell24;
        private CheckBox cbbell23;
        private CheckBox cbbell22;
        private CheckBox cbbell21;
        private NumericUpDown nBell2;
        private MaskedTextBox mBell2;
        private CheckBox cbBell2;
        private Label lbweek6;
        private Label lbweek5;
        private Label lbweek4;
        private Label lbweek3;
        private Label lbweek2;
        private Label lbweek1;
        private Label lbweek7;
        private Panel pbell1;
        private CheckBox cbbell17;
        private CheckBox cbbell16;
        private CheckBox cbbell15;
        private CheckBox cbbell14;
        private CheckBox cbbell13;
        private CheckBox cbbell12;
        private CheckBox cbbell11;
        private NumericUpDown nBell1;
        private MaskedTextBox mBell1;
        private Label label28;
        private Label label29;
        private CheckBox cbBell1;
        private Timer timer1;
        private ListBox listBox1;
        public Button button9;
        private Label label7;
        private NumericUpDown uni2007_0006;
        private ProgressBar progressBar1;
        private Panel pbell8;
        private CheckBox cbbell87;
        private CheckBox cbbell86;
        private CheckBox cbbell85;
        private CheckBox cbbell84;
        private CheckBox cbbell83;
        private CheckBox cbbell82;
        private CheckBox cbbell81;
        private NumericUpDown nBell8;
        private MaskedTextBox mBell8;
        private CheckBox cbBell8;
        private Panel pbell7;
        private CheckBox cbbell77;
        private CheckBox cbbell76;
        private CheckBox cbbell75;
        private CheckBox cbbell74;
        private CheckBox cbbell73;
        private CheckBox cbbell72;
        private CheckBox cbbell71;
        private NumericUpDown nBell7;
        private MaskedTextBox mBell7;
        private CheckBox cbBell7;
        private Panel pbell6;
        private CheckBox cbbell67;
        private CheckBox cbbell66;
        private CheckBox cbbell65;
        private CheckBox cbbell64;
        private CheckBox cbbell63;
        private CheckBox cbbell62;
        private CheckBox cbbell61;
        private NumericUpDown nBell6;
        private MaskedTextBox mBell6;
        private CheckBox cbBell6;
        private Panel pbell5;
        private CheckBox cbbell57;
        private CheckBox cbbell56;
        private CheckBox cbbell55;
        private CheckBox cbbell54;
        private CheckBox cbbell53;
        private CheckBox cbbell52;
        private CheckBox cbbell51;
        private NumericUpDown nBell5;
        private MaskedTextBox mBell5;
        private CheckBox cbBell5;
        public Button btnShift_4;
        public Button btnShift_3;
        public Button btnShift_2;
        public Button btnShift_1;
        public CheckBox cbShift7;
        public CheckBox cbShift8;
        private Panel pshift8;
        public TextBox txtShift8;
        public MaskedTextBox mShift8;
        public CheckBox cbShift6;
        private Panel pshift7;
        public TextBox txtShift7;
        public MaskedTextBox mShift7;
        public CheckBox cbShift5;
        private Panel pshift6;
        public MaskedTextBox mShift6;
        public TextBox txtShift6;
        private Panel pshift5;
        public MaskedTextBox mShift5;
        public TextBox txtShift5;
        private Label label12;
        private Label label11;
        public CheckBox cbShift2;
        private Panel pshift4;
        public MaskedTextBox mShift4;
        public TextBox txtShift4;
        private Panel pshift3;
        public MaskedTextBox mShift3;
        public TextBox txtShift3;
        private Panel pshift2;
        public MaskedTextBox mShift2;
        public TextBox txtShift2;
        private Panel pshift1;
        public MaskedTextBox mShift1;
        public TextBox txtShift1;
        public CheckBox cbShift4;
        public CheckBox cbShift3;
        public CheckBox cbShift1;
        private ToolStripProgressBar toolStripProgressBar1;
        private FolderBrowserDialog folderBrowserDialog1;
        private ProgressBar progressBar2;
        private GroupBox gb2005;
        private NumericUpDown uni2005_0001;
        private ComboBox uni2005_0002;
        private Label uni2005_1;
        public TextBox txtCardNum;
        private TabPage tabPage8;
        private Panel panel1;
        private GroupBox groupBox2;
        private RadioButton rbUSB1;
        private TextBox txtFile1;
        private Button btnUSB1;
        private Button btnUSB3;
        private RadioButton rbUSB3;
        private TextBox txtFile2;
        private GroupBox groupBox1;
        private RadioButton rbUSB4;
        private TextBox txtFile3;
        private Button btnUSB2;
        private Button btnUSB4;
        private TextBox txtFile4;
        private RadioButton rbUSB2;
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButton1;
        private OpenFileDialog openFileDialog1;

        /// <summary>
        /// Shared store between loading and display: BytesDataInput fills dicHTABell and
        /// dicHTAShift, and InitializeUI fills dicTaParam, dicUI05, stUniDoorIO, dicDaySave and
        /// stUniTimeCal through the doGET_ calls.
        /// </summary>
        clUniHTA500 obj510 = new clUniHTA500();
        LinkDeviceCommand lnkComm = new LinkDeviceCommand();
        clDeviceCommunicationInfo clDeviceInfo = new clDeviceCommunicationInfo();

        /// <summary>
        /// Supplies the per-profile byte buffers (_eeBell, _eeShift, _eeDaySave, _eeData,
        /// _eeTimeCal) that InitializeUI turns into control values.
        /// </summary>
        ClassLibraryGroup.DeviceProfiles.CAdd2Db_HTA _IAddToDatabase = new ClassLibraryGroup.DeviceProfiles.CAdd2Db_HTA();
        /// <summary>
        /// Runs the UniShift and UniBell SELECT statements built in BytesDataInput and returns
        /// their results as DataSets.
        /// </summary>
        Operation op = new Operation();

        private bool bParamkey=false;
        /// <summary>
        /// Current positions in the shift and bell lists; BytesDataInput sets both to 0 before
        /// passing them to doShowShift and doShowBell.
        /// </summary>
        private int idxshift = 0; 
        private int idxbell = 0;
        private System.ComponentModel.IContainer components = null;
        #region Components

        /// <summary>
        /// Callback signature that takes a CDev_AppShowMnCfg; appshowmsg is declared with it but is
        /// not raised in this code.
        /// </summary>
        public delegate void AppShowMsgCallback(CDev_AppShowMnCfg callit);
        public event AppShowMsgCallback appshowmsg;

        /// <summary>
        /// Builds the controls, applies language text when EnableLang is set, then hides one tab
        /// and makes every remaining tab scrollable.
        /// </summary>
        public ucHTA500()
        {
            this.InitializeComponent();

            if (this.EnableLang)
                this.MultiLang(this.XmlHashtable);
            // Removes the fourth page, index 3. This must follow InitializeComponent because the
            // pages exist only after it runs, and it throws ArgumentOutOfRangeException if fewer
            // than four pages were created.
            tabControl1.TabPages.RemoveAt(3);

            foreach (TabPage tp in tabControl1.TabPages)
            {
                tp.AutoScroll = true;
                tp.AutoScrollMargin = new Size(20, 20);
                // The minimum scroll size equals the page's size at construction, so a page shrunk
                // later shows scroll bars instead of clipping its controls.
                tp.AutoScrollMinSize = new Size(tp.Width, tp.Height);
            }
        }
        #endregion

        /// <summary>
        /// Loads one device profile into the control: buffers first, then database rows for shifts
        /// and bells, then the UI values, then the first bell and shift entries.
        /// </summary>
        public override void BytesDataInput(TreeNodeDeviceProfile inTN_DP)
        {
            // Called before the null check, so the progress display is reset even when no profile
            // is given.
            resetProgress();
             
            // A null profile leaves the previous profile, buffers, dictionaries and controls
            // unchanged.
            if (inTN_DP == null)
                return;

            this._DeviceProfile = inTN_DP;
            // The ?? keeps the previously held buffer when the lookup returns null, so the
            // controls can show the last loaded values for that block.
            this._eeBell = this._IAddToDatabase.GetEE_Bell(this._DeviceProfile.DeviceProfile) ?? this._eeBell;
            this._eeShift = this._IAddToDatabase.GetEE_Shift(this._DeviceProfile.DeviceProfile) ?? this._eeShift;
            this._eeDaySave = this._IAddToDatabase.GetEE_DaySave(this._DeviceProfile.DeviceProfile) ?? this._eeDaySave;
            this._eeData = this._IAddToDatabase.GetEE_Data(this._DeviceProfile.DeviceProfile) ?? this._eeData;
            this._eeTimeCal = this._IAddToDatabase.GetEE_TimeCal(this._DeviceProfile.DeviceProfile) ?? this._eeTimeCal;

            // Builds the header label as name(address:ext@number); for example name "Gate",
            // address "1", ext "2" and number 5 give "Gate(1:2@5)".
            string strCtrlName = this._DeviceProfile.DeviceProfile.Deploydevicename + "(" +
                                                      this._DeviceProfile.DeviceProfile.Address + ":" +
                                                      this._DeviceProfile.DeviceProfile.AddressExt + "@" +
                                                      this._DeviceProfile.DeviceProfile.Deploydevice_no.ToString() + ")";
            this.lbCtrlName.Text = strCtrlName;

            this.lblTDateTime.Text = string.Empty;

            // Convert.ToString of a null object yields an empty string, and the ?? covers a null
            // result. Each single quote is doubled so the id stays inside the quoted SQL literal,
            // e.g. O'B becomes O''B.
            string strObjId = (Convert.ToString(this._DeviceProfile.DeviceProfile.Objid) ?? string.Empty).Replace("'", "''");

            string strSQL = "SELECT * FROM UniShift WHERE DeployDevice_Id='" + strObjId + "'";
            DataSet dsShift = op.ExecuteQuery(strSQL);

            string strSQL1 = "SELECT * FROM UniBell WHERE DeployDevice_Id='" + strObjId + "'";
            DataSet dsBell = op.ExecuteQuery(strSQL1);

            // Cleared before refilling so rows from a previously loaded device do not remain.
            // Dictionary.Add also throws on a key that is already present, and this clearing
            // prevents that between loads.
            obj510.dicHTABell.Clear();
            obj510.dicHTAShift.Clear();

            // Each row is keyed by Shift_No. Two rows with the same number make Add throw
            // ArgumentException, and non-numeric text makes Convert.ToInt32 throw FormatException;
            // neither is caught here.
            foreach (DataRow dr in dsShift.Tables[0].Rows)
            {
                strUniShift stUniShift;
                stUniShift = new strUniShift();
                stUniShift.sActionTime = dr["shift_time"].ToString();
                stUniShift.sDisplay = dr["shift_message"].ToString();

                obj510.dicHTAShift.Add(Convert.ToInt32(dr["Shift_No"].ToString()), stUniShift);
            }

            foreach (DataRow dr in dsBell.Tables[0].Rows)
            {
                strUniBell stUniBell;
                stUniBell = new strUniBell();
                stUniBell.sActionTime = dr["bell_time"].ToString();
                // The seconds value is converted to int and back to text, so a numeric column
                // becomes plain integer text. A DBNull value throws InvalidCastException.
                stUniBell.sActionMS = Convert.ToInt32(dr["bell_second"]).ToString();
                // The seven w columns are copied as Int16 values, one per field iW1 to iW7.
                stUniBell.iW1 = Convert.ToInt16(dr["bell_w1"]);
                stUniBell.iW2 = Convert.ToInt16(dr["bell_w2"]);
                stUniBell.iW3 = Convert.ToInt16(dr["bell_w3"]);
                stUniBell.iW4 = Convert.ToInt16(dr["bell_w4"]);
                stUniBell.iW5 = Convert.ToInt16(dr["bell_w5"]);
                stUniBell.iW6 = Convert.ToInt16(dr["bell_w6"]);
                stUniBell.iW7 = Convert.ToInt16(dr["bell_w7"]);

                // Keyed by Bell_No; a duplicate number throws in the same way as the shift rows.
                obj510.dicHTABell.Add(Convert.ToInt32(dr["Bell_No"].ToString()), stUniBell);
            }

            // Runs after the dictionaries are filled. It decodes only the _ee buffers; the bell
            // and shift rows are left for doShowBell and doShowShift.
            InitializeUI();

            // Both indexes return to 0, so a newly loaded device always opens at its first bell
            // and first shift entry.
            idxshift = 0;
            idxbell = 0;
            doShowBell(idxbell);
            doShowShift(idxshift);
        }

        /// <summary>
        /// Fills each tab from its buffer. Each block runs only when its buffer is non-null and
        /// sits in its own try/catch. An exception from a missing key, bad text or an out-of-range
        /// value stops the rest of that block only: controls set before the failure keep their new
        /// values and the rest keep their old ones. iLen is passed by ref to every doGET_ call.
        /// </summary>
        private void InitializeUI() 
        {
            int iLen=0;

            #region tabpage
            if (this._eeData != null)
                {
                try
                {
                    // This call passes the buffer's full length explicitly, as does the day-save
                    // call.
                    obj510.doGET_TAPARAM2509(this._eeData, this._eeData.Length, ref iLen);

                    // Field "0001-16" holds hex text that is turned into bytes and then into a
                    // string. NUL characters become spaces, and then every space is removed,
                    // including any the value itself contained.
                    uni2509_0001.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510.dicTaParam["0001-16"])).Replace('\0', ' ').Replace(" ", "");
                    // Stored values are used directly as list indexes. A value outside a combo's
                    // item range throws ArgumentOutOfRangeException, the catch swallows it, and
                    // the later combos in this block are skipped.
                    uni2509_0002.SelectedIndex = Convert.ToInt16(obj510.dicTaParam["0011-1"]);
                    uni2509_0003.SelectedIndex = Convert.ToInt16(obj510.dicTaParam["0012-1"]);
                    uni2509_0004.SelectedIndex = Convert.ToInt16(obj510.dicTaParam["0013-1"]);
                }
                catch
                {
                }
            }          

            // UI 参数
            if (this._eeBell != null)
            {
                try
                {
                    obj510.doGET_UIFORMAT2007(this._eeBell, ref iLen);

                    // Each radio button is compared with two-digit hex text. A value that matches
                    // none of them, such as "07", leaves the whole group unchecked.
                    uni2007_0002_0.Checked = obj510.dicUI05["0002"] == "00";
                    uni2007_0002_1.Checked = obj510.dicUI05["0002"] == "01";
                    uni2007_0002_2.Checked = obj510.dicUI05["0002"] == "02";


                    uni2007_0003_0.Checked = obj510.dicUI05["0003"] == "00";
                    uni2007_0003_1.Checked = obj510.dicUI05["0003"] == "01";
                    uni2007_0003_2.Checked = obj510.dicUI05["0003"] == "02";
                    uni2007_0003_3.Checked = obj510.dicUI05["0003"] == "03";
                    uni2007_0003_4.Checked = obj510.dicUI05["0003"] == "04";
                    uni2007_0003_5.Checked = obj510.dicUI05["0003"] == "05";

                    // "0006" is parsed as base 16 and anything below 5 is shown as 10. For example
                    // "03" gives 3, shown as 10; "1E" gives 30; and "FFFF" parses as -1 and is
                    // also shown as 10. A value above the control's Maximum throws and is caught.
                    int ibackLedtime=Convert.ToInt16(obj510.dicUI05["0006"], 16);
                    uni2007_0006.Value = ibackLedtime < 5 ? 10 : ibackLedtime;


                    uni2007_0004_0.Checked = obj510.dicUI05["0004"] == "00";
                    uni2007_0004_1.Checked = obj510.dicUI05["0004"] == "01";
                    // These check boxes are ticked only for exactly "01"; any other text clears
                    // them.
                    uni2007_0007.Checked = (obj510.dicUI05["0007"] == "01");
                    uni2007_0008.Checked = (obj510.dicUI05["0008"] == "01");
                }
                catch
                {
                }
            }

            if (this._eeShift != null)
            {
                try
                {
                    // The door values are read from the _eeShift buffer, and only the first
                    // stUniDoorIO entry is shown.
                    obj510.doGET_DOORIO2104(this._eeShift, ref iLen);
                    // The relay value is divided by 10 as a decimal, so a stored 35 displays as
                    // 3.5.
                    uni2103_0001.Value = Convert.ToDecimal(obj510.stUniDoorIO[0].iDoorRelay)/10;
                    // Any value of 2 or more selects index 2, e.g. 5 gives 2, which keeps the
                    // index inside the three items the code assumes. A negative value is not
                    // clamped and would throw.
                    uni2103_0004.SelectedIndex = (obj510.stUniDoorIO[0].iDoorPush < 2 ? obj510.stUniDoorIO[0].iDoorPush : 2);
                    uni2103_0006.SelectedIndex = (obj510.stUniDoorIO[0].iDoorSensor < 2 ? obj510.stUniDoorIO[0].iDoorSensor : 2);
                }
                catch
                {
                }
            }


            // HT-A510 夏令时 参数
            if (this._eeDaySave != null)
            {
                try
                {
                    obj510.doGETDAYSAVE2504(this._eeDaySave, this._eeDaySave.Length, ref iLen);

                    // The single value "0001-1" drives two combos. 0 gives indexes (0, 1), 1 gives
                    // (1, 0), and any other number gives (1, 1).
                    uni2504_0001.SelectedIndex = (Convert.ToInt16(obj510.dicDaySave["0001-1"]) == 0 ? 0 : 1);
                    uni2504_0001_1.SelectedIndex = (Convert.ToInt16(obj510.dicDaySave["0001-1"]) == 1 ? 0 : 1);

                    // "0002-4" is eight digits read as two-digit month, day, hour and minute; for
                    // example "03281430" gives month 3, day 28, 14:30. A shorter string makes
                    // Substring throw, and the catch ends the block.
                    uni2504_0002_1.UI_Month = Convert.ToInt16(obj510.dicDaySave["0002-4"].Substring(0, 2));
                    uni2504_0002_1.UI_Day = Convert.ToInt16(obj510.dicDaySave["0002-4"].Substring(2, 2));
                    uni2504_0002_2.UI_Hour = Convert.ToInt16(obj510.dicDaySave["0002-4"].Substring(4, 2));
                    uni2504_0002_2.UI_Minute = Convert.ToInt16(obj510.dicDaySave["0002-4"].Substring(6, 2));

                    // "0006-4" uses the same eight-digit layout for the second date and time pair.
                    uni2504_0006_1.UI_Month = Convert.ToInt16(obj510.dicDaySave["0006-4"].Substring(0, 2));
                    uni2504_0006_1.UI_Day = Convert.ToInt16(obj510.dicDaySave["0006-4"].Substring(2, 2));
                    uni2504_0006_2.UI_Hour = Convert.ToInt16(obj510.dicDaySave["0006-4"].Substring(4, 2));
                    uni2504_0006_2.UI_Minute = Convert.ToInt16(obj510.dicDaySave["0006-4"].Substring(6, 2));

                    // "0010-2" is four digits split into hour and minute; for example "0100" gives
                    // 1:00.
                    uni2504_000a.UI_Hour = Convert.ToInt16(obj510.dicDaySave["0010-2"].Substring(0, 2));
                    uni2504_000a.UI_Minute = Convert.ToInt16(obj510.dicDaySave["0010-2"].Substring(2, 2));
                }
                catch
                {
                }
            }

            if (this._eeTimeCal != null)
            {
                try
                {
                    // Reads the time calibration from _eeTimeCal into stUniTimeCal; the doubled
                    // semicolon is only an empty statement.
                    obj510.doGET_TIMECAL2005(this._eeTimeCal, ref iLen); ;

                    // The hour value goes straight into the NumericUpDown, and the seconds value
                    // is used as a combo index, so either can throw when out of range.
                    this.uni2005_0001.Value = obj510.stUniTimeCal.iTimeHour;
                    this.uni2005_0002.SelectedIndex = obj510.stUniTimeCal.iTimeAdjustSecond;
                }
                catch
                {
                }
            }
            #endregion tabpage
    }
    }
}
