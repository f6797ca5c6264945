/*
 * Hosts one device-specific authorization download control, chosen by a model string, and before
 * showing it rebuilds the AuthGroupDUMerge table from the authorization groups whose ChkAuthByEmp
 * flag is '1'. The caller builds the form with the model and flags, sets the public fields a model
 * needs (sDLDeviceID, strHDEDevice, strELVTimeModule), then calls doDownloadJob. For most models
 * doDownloadJob first runs an UpdateEMPAuth overload. It then creates the matching control, hooks
 * its finishjobok event to close the form, starts doDirectDL and docks the control into
 * pnlDownload. UpdateEMPAuth works synchronously on the UI thread through the shared Operation
 * instance, showing ucShowMessage1 while it runs and clearing each group's flag once that group is
 * rebuilt.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ClassLibraryGroup;
using ElvaNex;
using LorsaTia;
using WCLAPIDevice;
using CommLibrary;
using B = BusinessObjectAccess;
using AU = ClassLibraryGroup.AuthDownload;

using HDEAAU = LanmeLor;
using HDE200AU = ClassLibraryGroup.AuthDownload.HDE200;
using HDE960AU = ClassLibraryGroup.AuthDownload.HDE960;
using NU = ClassLibraryGroup.DraromexUC.NCUGCU;

namespace SyviDex {
    public partial class frmDirectDownload : MultiLanguage.HDLanguageForm {
        /// <summary>
        /// Fill-docked host for the download control; doDownloadJob makes it the control's Parent.
        /// </summary>
        private Panel pnlDownload;
        /// <summary>
        /// Enabled at design time; its only handler switches it off on the first tick, so it fires
        /// once.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Loading overlay shown during UpdateEMPAuth and re-centred whenever the form is resized.
        /// </summary>
        private ucShowMessage ucShowMessage1;

        /// <summary>
        /// Holds whichever control doDownloadJob created; it stays null until a switch case
        /// matches, and the sizing after the switch dereferences it, so _HamsType must be one of
        /// the listed models.
        /// </summary>
        private Control ucDownload = null;
        /// <summary>
        /// Switch key for doDownloadJob, and the Param1 filter for the two-argument UpdateEMPAuth
        /// in the HDE-200 and HDE-960 cases.
        /// </summary>
        private string _HamsType = string.Empty;
        /// <summary>
        /// Forwarded unchanged as the first argument of every doDirectDL call.
        /// </summary>
        private bool _bIsDiff = false;
        private bool bIsFinishFormLoad = false;
        /// <summary>
        /// Passed to the elevator control's doDirectDL for HDE-100 and HDE-UNI only; set it before
        /// calling doDownloadJob.
        /// </summary>
        public string strHDEDevice = string.Empty;
        /// <summary>
        /// Time module type used to filter TimeGroup in the two-argument UpdateEMPAuth for HDE-200
        /// and HDE-960.
        /// </summary>
        public string strELVTimeModule = string.Empty;  //考慮門禁梯網合一
        /// <summary>
        /// Taken from the constructor's bIsDirectDownload and forwarded as the last doDirectDL
        /// argument.
        /// </summary>
        public bool bIsAuto = false;
        /// <summary>
        /// Each of these typed fields aliases the same object as ucDownload for one model; a single
        /// doDownloadJob call sets at most one of them.
        /// </summary>
        private AU.RAC340.uc340AuthDownload uc340 = null;
        private NU.ucGCUAuthDownload uc2400 = null;
        private LorsaTia.ucRAC2000DownLoad uc960 = null;
        private ElvaNex.ucRAC2000DownLoad uc2000 = null;
        private ucHAC990DownLoad uc990 = null;
        private HDE200AU.ucHDE200AuthDownload ucHDE200 = null;
        private HDE960AU.ucHDE960AuthDownload ucHDE960 = null;
        /// <summary>
        /// Used for both HDE-100 and HDE-UNI.
        /// </summary>
        private HDEAAU.ucElevatorAADownload ucHDE100 = null;
        private HDEAAU.ucElevatorAADownload ucHDEUNI = null;
        /// <summary>
        /// Forwarded to the control only for HAMS-19 and HAC-990; other models ignore it.
        /// </summary>
        public string sDLDeviceID="";
        public string sResult = string.Empty;

        /// <summary>
        /// Every query and statement in both UpdateEMPAuth overloads goes through this one
        /// instance.
        /// </summary>
        private B.Operation op = new B.Operation();

        /// <summary>
        /// Only stores the settings; no work starts until doDownloadJob is called. With ControlBox
        /// off the title bar offers no close button, so the form normally closes when the control
        /// raises finishjobok.
        /// </summary>
        public frmDirectDownload(string sHamsModel, bool bIsDirectDownload, bool bIsDiff) {
            InitializeComponent();

            this._HamsType = sHamsModel;
            this.bIsAuto = bIsDirectDownload;
            this._bIsDiff = bIsDiff;
            this.ControlBox = false;
        }

        /// <summary>
        /// Sets the translated title, then marks loading as done.
        /// </summary>
        private void frmDeviceDownload_Load(object sender, EventArgs e) {
            MultiLanguageTrans();
            this.bIsFinishFormLoad = true;
        }

        /// <summary>
        /// Each case follows the same order: rebuild the merged rights, create the control, attach
        /// the finish handler, call doDirectDL, then parent the control. The handler is attached
        /// before doDirectDL, so a finish event raised during that call is not missed. Setting
        /// ITimer to 0 after the one-argument UpdateEMPAuth replaces the 9999 it sets while
        /// rebuilding.
        /// </summary>
        public void doDownloadJob() {
            switch (_HamsType) {
                // The time module type comes from the XmlINI key Time_ModuleType, defaulting to
                // "". This model also calls ReloadAuthGroupDU before the download starts.
                case "HAMS-10":
                    XmlINI xmlini10 = new XmlINI();
                    UpdateEMPAuth(xmlini10.GetKey("Time_ModuleType", ""));
                    ucShowMessage1.ITimer = 0;
                    ucDownload = new AU.RAC340.uc340AuthDownload();
                    uc340 = (AU.RAC340.uc340AuthDownload)ucDownload;
                    uc340.finishjobok += new AU.RAC340.uc340AuthDownload.finishjob(uc960_finishjobok);
                    uc340.ReloadAuthGroupDU();  //重新載入進來顯示的部份
                    uc340.doDirectDL(_bIsDiff, bIsAuto);
                    ucDownload.Parent = pnlDownload;
                    break;

                // Uses the configured time module type and passes sDLDeviceID to the control.
                case "HAMS-19":
                    UpdateEMPAuth(CommLibrary.clHamsConfig.TimeModuleType);
                    ucShowMessage1.ITimer = 0;
                    ucDownload = new LorsaTia.ucRAC2000DownLoad("DR");
                    uc960 = (LorsaTia.ucRAC2000DownLoad)ucDownload;
                    uc960.finishjobok += new LorsaTia.ucRAC2000DownLoad.finishjob(uc960_finishjobok);
                    uc960.sDLDeviceID = sDLDeviceID;
                    uc960.doDirectDL(_bIsDiff, bIsAuto);
                    ucDownload.Parent = pnlDownload;
                    break;

                // Same flow as HAMS-19 but with the ElvaNex control and no device ID.
                case "HAMS-20":
                    UpdateEMPAuth(CommLibrary.clHamsConfig.TimeModuleType);
                    ucShowMessage1.ITimer = 0;
                    ucDownload = new ElvaNex.ucRAC2000DownLoad("DR");
                    uc2000 = (ElvaNex.ucRAC2000DownLoad)ucDownload;
                    uc2000.finishjobok += new ElvaNex.ucRAC2000DownLoad.finishjob(uc960_finishjobok);
                    uc2000.doDirectDL(_bIsDiff, bIsAuto);
                    ucDownload.Parent = pnlDownload;
                    break;

                // Rebuilds with the fixed module type "4" rather than a configured one.
                case "HAMS-24":
                    UpdateEMPAuth("4");
                    ucShowMessage1.ITimer = 0;
                    ucDownload = new NU.ucGCUAuthDownload();
                    uc2400 = (NU.ucGCUAuthDownload)ucDownload;
                    uc2400.finishjobok += new NU.ucGCUAuthDownload.finishjob(uc960_finishjobok);
                    uc2400.doDirectDL(_bIsDiff, bIsAuto);
                    ucDownload.Parent = pnlDownload;
                    break;

                // Uses the two-argument overload, which selects only groups whose Param1 equals
                // the model string and resets ITimer itself; the ITimer line after it repeats that
                // reset.
                case "HDE-200":
                    UpdateEMPAuth(_HamsType, strELVTimeModule);
                    ucShowMessage1.ITimer = 0;
                    ucDownload = new HDE200AU.ucHDE200AuthDownload();
                    ucHDE200 = (HDE200AU.ucHDE200AuthDownload)ucDownload;
                    ucHDE200.finishjobok += new HDE200AU.ucHDE200AuthDownload.finishjob(uc960_finishjobok);
                    ucHDE200.doDirectDL(_bIsDiff, bIsAuto);
                    ucDownload.Parent = pnlDownload;
                    break;

                case "HDE-960":
                    UpdateEMPAuth(_HamsType, strELVTimeModule);
                    ucShowMessage1.ITimer = 0;
                    ucDownload = new HDE960AU.ucHDE960AuthDownload();
                    ucHDE960 = (HDE960AU.ucHDE960AuthDownload)ucDownload;
                    ucHDE960.finishjobok += new HDE960AU.ucHDE960AuthDownload.finishjob(uc960_finishjobok);
                    ucHDE960.doDirectDL(_bIsDiff, bIsAuto);
                    ucDownload.Parent = pnlDownload;
                    break;

                // Skips the merged-rights rebuild and the overlay reset, and passes strHDEDevice
                // to the control. Both models share ucHDE100 and its own close handler.
                case "HDE-100":
                case "HDE-UNI":
                    ucDownload = new HDEAAU.ucElevatorAADownload();
                    ucHDE100 = (HDEAAU.ucElevatorAADownload)ucDownload;
                    ucHDE100.finishjobok += new HDEAAU.ucElevatorAADownload.finishjob(ucHDE100_finishjobok);
                    ucHDE100.doDirectDL(strHDEDevice, _bIsDiff, bIsAuto);
                    ucDownload.Parent = pnlDownload;
                    break;

                // Uses clHamsInfo.sTimeModuleAPI as the time module type and, like HAMS-19,
                // forwards sDLDeviceID.
                case "HAC-990":
                    UpdateEMPAuth(CommLibrary.clHamsInfo.sTimeModuleAPI);
                    ucShowMessage1.ITimer = 0;
                    ucDownload = ucDownload = new ucHAC990DownLoad();
                    uc990 = (ucHAC990DownLoad)ucDownload;
                    uc990.finishjobok += new ucHAC990DownLoad.finishjob(uc960_finishjobok);
                    uc990.sDLDeviceID = sDLDeviceID;
                    uc990.doDirectDL(_bIsDiff, bIsAuto);
                    ucDownload.Parent = pnlDownload;
                     break;
            }

            // Uses the form's outer Width and Height, which include the borders, so the control
            // can be slightly larger than the fill-docked panel.
            ucDownload.Size = new Size(this.Width, this.Height);
        }

        /// <summary>
        /// Shared finish handler for every model except the elevator models; closing the form is
        /// the only action.
        /// </summary>
        private void uc960_finishjobok() {
            this.Close();
        }

        private void ucHDE100_finishjobok() {
            this.Close();
        }

        /// <summary>
        /// 進行多語系轉換
        /// </summary>
        private void MultiLanguageTrans() {
            // Reuses the label of the RAC2000 download toolbar button as the window title.
            this.Text = CommLibrary.CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "", "tsbDownLoad");
        }

        private void pnlDownload_Resize(object sender, EventArgs e) {
        }

        /// <summary>
        /// Centres the overlay on the form. For example, an outer width of 1008 and an overlay
        /// width of 552 give x = (1008 - 552) / 2 = 228; y is found the same way from the heights.
        /// </summary>
        private void frmDeviceDownload_Resize(object sender, EventArgs e) {
            ucShowMessage1.Location = new Point((this.Size.Width - ucShowMessage1.Width) / 2, (this.Height - ucShowMessage1.Height) / 2);
        }

        /// <summary>
        /// Turns the timer off on its first tick and does nothing else.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
           this.timer1.Enabled = false;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null becomes an empty string, so a missing value is written as ''.
        /// </summary>
        private static string EscapeSql(string sValue) {
            return sValue == null ? string.Empty : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds AuthGroupDUMerge for each group flagged ChkAuthByEmp='1', using sTimeModuleType
        /// to choose the TimeGroup rows that supply time group names. Groups are processed one at a
        /// time, and the overlay is raised again for each flagged group.
        /// </summary>
        public void UpdateEMPAuth(string sTimeModuleType) {
            // Reads every group and filters on the flag in the loop, whereas the other overload
            // filters in SQL.
            DataSet dsAGUD = op.ExecuteQuery("select Pkey,PKeyName,ChkAuthByEmp from AuthGroupDU");
            for (int i = 0; i < dsAGUD.Tables[0].Rows.Count; i++) {
                if (dsAGUD.Tables[0].Rows[i]["ChkAuthByEmp"].ToString().Equals("1")) {
                    ucShowMessage1.SMessage = CommMsg.GetUniqueText("APP_PelreVikV4_Class_ucSendCard_Text_Control_OnLoading");
                    ucShowMessage1.ITimer = 9999;
                    ucShowMessage1.startShow();
                    // Forces a repaint so the overlay shows before the blocking database work that
                    // follows on the same thread.
                    this.Refresh();

                    string sSql;
                    try {
                        string strPkey = dsAGUD.Tables[0].Rows[i]["PKey"].ToString();
                        string strPKeyName = dsAGUD.Tables[0].Rows[i]["PKeyName"].ToString();
                        string sKeyword = "";

                        // TimeGroup rows for the module type, used only to look up TimeSecGpName
                        // by TimeSecGP_Id.
                        DataSet dsTimeGroup = op.ExecuteQuery("SELECT * FROM TimeGroup WHERE ModuleType='" + EscapeSql(sTimeModuleType) + "'");
                        DataSet dsAGUDAll = op.ExecuteQuery("SELECT * FROM AuthGroupDU");

                        // Distinct device and door pairs used by this group, with each device's
                        // type, which later picks the RAC-4600N statement form.
                        DataSet dsDeviceDoor = op.ExecuteQuery("SELECT DISTINCT AuthGroupDoors.DeployDevice_Id, AuthGroupDoors.DoorSerial, DeployDevice.DeviceType_Id FROM AuthGroupDoors INNER JOIN DeployDevice ON AuthGroupDoors.DeployDevice_Id = DeployDevice.DeployDevice_Id WHERE Aut_Pkey='" + EscapeSql(strPkey) + "'");
                        int nDevice = 0;

                        try {
                            // Clears every merged row tagged with this group before the per-door
                            // rebuild; a failure here is ignored and the rebuild still runs.
                            op.ExecuteNoQuery("DELETE FROM AuthGroupDUMerge WHERE PkeyAGUD='" + EscapeSql(strPkey) + "'");
                        } catch { }

                        foreach (DataRow drDevice in dsDeviceDoor.Tables[0].Rows) {
                            nDevice++;

                            string strDeployDeviceID = drDevice["DeployDevice_Id"].ToString();
                            string strDoorSerial = drDevice["DoorSerial"].ToString();
                            ArrayList sqls = new ArrayList();
                            ArrayList sqls2 = new ArrayList();

                            //stipulated by employee
                            sKeyword = "SELECT DISTINCT AuthGroupDoors.DeployDevice_Id, AuthGroupDoors.DoorSerial, AuthGroupDoors.TimeSecGP_Id, AuthGroupUsers.Emp_Id, Emp.Emp_CName, cstr(AuthGroupDoors.TimeSecEx1) +','+ cstr(AuthGroupDoors.TimeSecEx2) +',' + cstr(AuthGroupDoors.TimeSecEx3) +',' + cstr(AuthGroupDoors.TimeSecEx4) +',' + cstr(AuthGroupDoors.TimeSecEx5) +',' + cstr(AuthGroupDoors.TimeSecEx6) +',' + cstr(AuthGroupDoors.TimeSecEx7) +',' + cstr(AuthGroupDoors.TimeSecEx8) as TimeSecEx" + " FROM (AuthGroupDoors INNER JOIN AuthGroupUsers ON AuthGroupDoors.Aut_Pkey = AuthGroupUsers.Aut_Pkey) INNER JOIN Emp ON AuthGroupUsers.Emp_Id = Emp.Emp_Id " + " WHERE (((AuthGroupDoors.Aut_Pkey)='" + EscapeSql(strPkey) + "' AND AuthGroupDoors.DeployDevice_Id='" + EscapeSql(strDeployDeviceID) + "' AND AuthGroupDoors.DoorSerial='" + EscapeSql(strDoorSerial) + "'))";
                            // Target rows: every employee in the group on this device and door,
                            // with the time group and TimeSecEx built from eight columns joined by
                            // commas, e.g. "1,2,-1,-1,-1,-1,-1,-1".
                            DataSet dsDU = op.ExecuteQuery(sKeyword);

                            //originally
                            sKeyword = "SELECT AuthGroupDUMerge.DeployDevice_Id, AuthGroupDUMerge.DoorSerial, AuthGroupDUMerge.TimeSecGP_Id, AuthGroupDUMerge.Emp_Id, AuthGroupDUMerge.Emp_CName, AuthGroupDUMerge.TimeSecEx" + "   FROM AuthGroupDUMerge" + " WHERE (((AuthGroupDUMerge.DeployDevice_Id)='" + EscapeSql(strDeployDeviceID) + "' AND DoorSerial='" + EscapeSql(strDoorSerial) + "'))";
                            // Current merged rows on this device and door from any group; used
                            // below to choose between UPDATE and INSERT.
                            DataSet dsO = op.ExecuteQuery(sKeyword);

                            //really choose
                            sKeyword = "SELECT AuthGroupDUMerge.DeployDevice_Id, AuthGroupDUMerge.DoorSerial, AuthGroupDUMerge.TimeSecGP_Id, AuthGroupDUMerge.Emp_Id, AuthGroupDUMerge.Emp_CName, AuthGroupDUMerge.TimeSecEx" + "   FROM AuthGroupDUMerge" + " WHERE (((AuthGroupDUMerge.DeployDevice_Id)='" + EscapeSql(strDeployDeviceID) + "' AND DoorSerial='" + EscapeSql(strDoorSerial) + "' AND AuthGroupDUMerge.PkeyAGUD='" + EscapeSql(strPkey) + "'))";
                            // Current merged rows on this device and door that this group owns.
                            DataSet dsR = op.ExecuteQuery(sKeyword);

                            DataSetFunction cct = new DataSetFunction();
                            // Rows in ddiff drive the inserts and updates, and rows in dddiff
                            // drive the deletes; both come from DataSetFunction.CompareDataTables.
                            DataTable ddiff = cct.CompareDataTables(dsDU.Tables[0], dsO.Tables[0]);
                            DataTable dddiff = cct.CompareDataTables(dsR.Tables[0], dsDU.Tables[0]);

                            string sDeviceType = drDevice["DeviceType_Id"].ToString();

                            // Any failure while building or running this door's statements is
                            // swallowed. The loop moves to the next door, and the group's flag is
                            // still cleared afterwards.
                            try {
                                sqls.Clear();
                                foreach (DataRow drr in dddiff.Rows) // dsRD-dsR:不同的部份是廠商工號存在，員工卡號不在
                                {
                                    // The delete matches only device and employee, not door, so it
                                    // removes that employee's merged rows on every door of the
                                    // device.
                                    sKeyword = "DELETE FROM AuthGroupDUMerge WHERE DeployDevice_Id='" + EscapeSql(drr["DeployDevice_Id"].ToString()) + "' AND Emp_Id='" + EscapeSql(drr["Emp_Id"].ToString()) + "'";
                                    sqls.Add(sKeyword);
                                }
                                // The deletes run as one batch before any upsert is built, so an
                                // INSERT later in this door's pass is not removed by them.
                                if (sqls.Count > 0) op.ExecuteNoQuery(sqls, true);

                                sqls2.Clear();
                                foreach (DataRow drr in ddiff.Rows) // dsDU-dsRD:不同的部份是員工卡號不存在,假設廠商工號全一樣;dsDU在dsRD不存在，則insert
                                {
                                    // A row whose eight time slots are all -1 is neither inserted
                                    // nor updated.
                                    if (drr["TimeSecEx"].ToString() == "-1,-1,-1,-1,-1,-1,-1,-1") continue;

                                    // Looks up the time group's name for the INSERT; with no match
                                    // the name is written as an empty string.
                                    DataRow[] r1 = dsTimeGroup.Tables[0].Select("TimeSecGP_Id='" + EscapeSql(drr["TimeSecGP_Id"].ToString()) + "'");
                                    string stg = "";
                                    if (r1.Length != 0) {
                                        stg = r1[0]["TimeSecGpName"].ToString();
                                    }

                                    // Existence is checked by device and employee across all
                                    // groups, so an employee already merged on this device is
                                    // updated, and the row's PkeyAGUD passes to this group, rather
                                    // than inserted a second time.
                                    DataRow[] rowsr = dsO.Tables[0].Select("DeployDevice_Id='" + EscapeSql(strDeployDeviceID) + "' AND Emp_Id='" + EscapeSql(drr["Emp_Id"].ToString()) + "'");
                                    if (rowsr.Length != 0)  //有撈到，所以是update
                                    {
                                        // For RAC-4600N devices TimeSecEx stores the time group id
                                        // instead of the eight-slot string, e.g. time group 3 is
                                        // written as '3'.
                                        if (sDeviceType == "RAC-4600N") {
                                            sKeyword = "UPDATE AuthGroupDUMerge SET TimeSecGP_Id=" + drr["TimeSecGP_Id"].ToString() + ",PkeyAGUD='" + EscapeSql(strPkey) + "',PKeyNameAGUD='" + EscapeSql(strPKeyName) + "',TimeSecEx='" + EscapeSql(drr["TimeSecGP_Id"]?.ToString()) + "'" + "  WHERE DeployDevice_Id='" + EscapeSql(strDeployDeviceID) + "' AND DoorSerial='" + EscapeSql(strDoorSerial) + "' AND Emp_Id='" + EscapeSql(drr["Emp_Id"].ToString()) + "'";
                                        } else {
                                            sKeyword = "UPDATE AuthGroupDUMerge SET TimeSecGP_Id=" + drr["TimeSecGP_Id"].ToString() + ",PkeyAGUD='" + EscapeSql(strPkey) + "',PKeyNameAGUD='" + EscapeSql(strPKeyName) + "',TimeSecEx='" + EscapeSql(drr["TimeSecEx"]?.ToString()) + "'" + "  WHERE DeployDevice_Id='" + EscapeSql(strDeployDeviceID) + "' AND DoorSerial='" + EscapeSql(strDoorSerial) + "' AND Emp_Id='" + EscapeSql(drr["Emp_Id"].ToString()) + "'";
                                        }
                                    } else  //沒撈到，所以是insert
                                    {
                                        // 員工 (廠商工號) 新增進來
                                        if (sDeviceType == "RAC-4600N")
                                        {
                                            // Same RAC-4600N rule as the update: the time group id
                                            // goes into TimeSecEx.
                                            sKeyword = "INSERT INTO AuthGroupDUMerge (DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGP_Id,TimeSecGpName, TimeSecEx) VALUES('" + EscapeSql(drr["DeployDevice_Id"].ToString()) + "','" + EscapeSql(drr["DoorSerial"].ToString()) + "','" + EscapeSql(drr["Emp_Id"].ToString()) + "','" + EscapeSql(drr["Emp_CName"].ToString()) + "','" + EscapeSql(strPkey) + "','" + EscapeSql(strPKeyName) + "'," + drr["TimeSecGP_Id"].ToString() + ",'" + EscapeSql(stg) + "','" + EscapeSql(drr["TimeSecGP_Id"]?.ToString()) + "')";
                                        } else {
                                            sKeyword = "INSERT INTO AuthGroupDUMerge (DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGP_Id,TimeSecGpName, TimeSecEx) VALUES('" + EscapeSql(drr["DeployDevice_Id"].ToString()) + "','" + EscapeSql(drr["DoorSerial"].ToString()) + "','" + EscapeSql(drr["Emp_Id"].ToString()) + "','" + EscapeSql(drr["Emp_CName"].ToString()) + "','" + EscapeSql(strPkey) + "','" + EscapeSql(strPKeyName) + "'," + drr["TimeSecGP_Id"].ToString() + ",'" + EscapeSql(stg) + "','" + EscapeSql(drr["TimeSecEx"]?.ToString()) + "')";
                                        }
                                    }

                                    // Each qualifying row adds exactly one statement, either an
                                    // UPDATE or an INSERT.
                                    sqls2.Add(sKeyword);
                                }
                                // Upserts for this door run as one batch after its deletes.
                                if (sqls2.Count > 0) op.ExecuteNoQuery(sqls2, true);
                            } catch {
                            }
                        }

                        //### 檢查和更新指紋卡的使用權限
                        WCLAccessAuthority.clDoFPReaderAuth clFPReaderAuth = new WCLAccessAuthority.clDoFPReaderAuth();
                        // Runs once per flagged group, after all of its doors have been rebuilt.
                        clFPReaderAuth.doSyncAll();

                        // Lists fingerprint readers over their maximum and reports all of their
                        // names in one message, e.g. "(A)(B)".
                        DataTable dtMax = clFPReaderAuth.doGetFPReaderMax("");
                        if (dtMax != null) {
                            DataTable dtOverMax = clFPReaderAuth.doListFPReaderOverMax(dtMax);
                            if (dtOverMax != null) {
                                if (dtOverMax.Rows.Count > 0) {
                                    string sOverDataList = "";
                                    foreach (DataRow dr0 in dtOverMax.Rows)
                                        sOverDataList += "(" + dr0["FPReader_Name"].ToString() + ")";

                                    CommLibrary.CommMsg
                                        .Myinformation(CommLibrary.CommMsg.GetTextSTRINGS("STR_FP_msg_overdel") + "..." + sOverDataList);
                                }
                            }
                        }
                    } catch {
                        continue;
                    }
                    // This runs only when the rebuild finished, so a group whose rebuild threw
                    // keeps its ChkAuthByEmp flag and is picked up again on the next call.
                    sSql = "UPDATE AuthGroupDU SET ChkAuthByEmp='0' where Pkey = '" + EscapeSql(dsAGUD.Tables[0].Rows[i]["Pkey"].ToString()) + "'";
                    op.ExecuteNoQuery(sSql);
                }
            }
        }

        // 考慮門禁梯網合一
        public void UpdateEMPAuth(string sParam, string sTimeType) {
            // Unlike the one-argument overload, this raises the overlay once before querying, even
            // when no group qualifies, and clears its ITimer at the end.
            ucShowMessage1.SMessage = CommMsg.GetUniqueText("APP_PelreVikV4_Class_ucSendCard_Text_Control_OnLoading");
            ucShowMessage1.ITimer = 9999;
            ucShowMessage1.startShow();
            this.Refresh();

            // Only groups whose Param1 equals sParam and whose flag is '1' are returned, so no
            // filtering is needed inside the loop.
            DataSet dsAGUD = op.ExecuteQuery("select Pkey,PKeyName,ChkAuthByEmp from AuthGroupDU where Param1='"+EscapeSql(sParam)+"' and ChkAuthByEmp ='1'"); 

            for (int i = 0; i < dsAGUD.Tables[0].Rows.Count; i++)
            {
                string sSql;
                try
                {
                    string strPkey = dsAGUD.Tables[0].Rows[i]["PKey"].ToString();
                    string strPKeyName = dsAGUD.Tables[0].Rows[i]["PKeyName"].ToString();
                    string sKeyword = "";

                    // sTimeType, not the model string, selects the TimeGroup rows used for names.
                    DataSet dsTimeGroup = op.ExecuteQuery("SELECT * FROM TimeGroup WHERE ModuleType='" + EscapeSql(sTimeType) + "'");
                    DataSet dsAGUDAll = op.ExecuteQuery("SELECT * FROM AuthGroupDU");

                    // Device type is not read here, so every door uses the eight-slot TimeSecEx
                    // form.
                    DataSet dsDeviceDoor = op.ExecuteQuery("SELECT DISTINCT DeployDevice_Id,DoorSerial FROM AuthGroupDoors WHERE Aut_Pkey='" + EscapeSql(strPkey) + "'");
                    int nDevice = 0;

                    try
                    {
                        // Same group-wide clear as the other overload; a failure is ignored.
                        op.ExecuteNoQuery("DELETE FROM AuthGroupDUMerge WHERE PkeyAGUD='" + EscapeSql(strPkey) + "'");
                    }
                    catch { }

                    foreach (DataRow drDevice in dsDeviceDoor.Tables[0].Rows)
                    {
                        nDevice++;

                        string strDeployDeviceID = drDevice["DeployDevice_Id"].ToString();
                        string strDoorSerial = drDevice["DoorSerial"].ToString();
                        ArrayList sqls = new ArrayList();
                        ArrayList sqls2 = new ArrayList();

                        //stipulated by employee
                        sKeyword = "SELECT DISTINCT AuthGroupDoors.DeployDevice_Id, AuthGroupDoors.DoorSerial, AuthGroupDoors.TimeSecGP_Id, AuthGroupUsers.Emp_Id, Emp.Emp_CName, cstr(AuthGroupDoors.TimeSecEx1) +','+ cstr(AuthGroupDoors.TimeSecEx2) +',' + cstr(AuthGroupDoors.TimeSecEx3) +',' + cstr(AuthGroupDoors.TimeSecEx4) +',' + cstr(AuthGroupDoors.TimeSecEx5) +',' + cstr(AuthGroupDoors.TimeSecEx6) +',' + cstr(AuthGroupDoors.TimeSecEx7) +',' + cstr(AuthGroupDoors.TimeSecEx8) as TimeSecEx" + " FROM (AuthGroupDoors INNER JOIN AuthGroupUsers ON AuthGroupDoors.Aut_Pkey = AuthGroupUsers.Aut_Pkey) INNER JOIN Emp ON AuthGroupUsers.Emp_Id = Emp.Emp_Id " + " WHERE (((AuthGroupDoors.Aut_Pkey)='" + EscapeSql(strPkey) + "' AND AuthGroupDoors.DeployDevice_Id='" + EscapeSql(strDeployDeviceID) + "' AND AuthGroupDoors.DoorSerial='" + EscapeSql(strDoorSerial) + "'))";
                        // Target rows for this group on the door, with TimeSecEx built from eight
                        // comma-joined columns.
                        DataSet dsDU = op.ExecuteQuery(sKeyword);

                        //originally
                        sKeyword = "SELECT AuthGroupDUMerge.DeployDevice_Id, AuthGroupDUMerge.DoorSerial, AuthGroupDUMerge.TimeSecGP_Id, AuthGroupDUMerge.Emp_Id, AuthGroupDUMerge.Emp_CName, AuthGroupDUMerge.TimeSecEx" + "   FROM AuthGroupDUMerge" + " WHERE (((AuthGroupDUMerge.DeployDevice_Id)='" + EscapeSql(strDeployDeviceID) + "' AND DoorSerial='" + EscapeSql(strDoorSerial) + "'))";
                        // Merged rows on this device and door from any group.
                        DataSet dsO = op.ExecuteQuery(sKeyword);

                        //really choose
                        sKeyword = "SELECT AuthGroupDUMerge.DeployDevice_Id, AuthGroupDUMerge.DoorSerial, AuthGroupDUMerge.TimeSecGP_Id, AuthGroupDUMerge.Emp_Id, AuthGroupDUMerge.Emp_CName, AuthGroupDUMerge.TimeSecEx" + "   FROM AuthGroupDUMerge" + " WHERE (((AuthGroupDUMerge.DeployDevice_Id)='" + EscapeSql(strDeployDeviceID) + "' AND DoorSerial='" + EscapeSql(strDoorSerial) + "' AND AuthGroupDUMerge.PkeyAGUD='" + EscapeSql(strPkey) + "'))";
                        // Merged rows on this device and door owned by this group.
                        DataSet dsR = op.ExecuteQuery(sKeyword);

                        DataSetFunction cct = new DataSetFunction();
                        // As in the other overload, ddiff drives the upserts and dddiff drives the
                        // deletes.
                        DataTable ddiff = cct.CompareDataTables(dsDU.Tables[0], dsO.Tables[0]);
                        DataTable dddiff = cct.CompareDataTables(dsR.Tables[0], dsDU.Tables[0]);

                        try
                        {
                            sqls.Clear();
                            foreach (DataRow drr in dddiff.Rows) // dsRD-dsR:不同的部份是廠商工號存在，員工卡號不在
                            {
                                // Matches device and employee across every door of the device.
                                sKeyword = "DELETE FROM AuthGroupDUMerge WHERE DeployDevice_Id='" + EscapeSql(drr["DeployDevice_Id"].ToString()) + "' AND Emp_Id='" + EscapeSql(drr["Emp_Id"].ToString()) + "'";
                                sqls.Add(sKeyword);
                            }
                            if (sqls.Count > 0) op.ExecuteNoQuery(sqls, true);

                            sqls2.Clear();
                            foreach (DataRow drr in ddiff.Rows) // dsDU-dsRD:不同的部份是員工卡號不存在,假設廠商工號全一樣;dsDU在dsRD不存在，則insert
                            {
                                // Rows whose eight time slots are all -1 are skipped.
                                if (drr["TimeSecEx"].ToString() == "-1,-1,-1,-1,-1,-1,-1,-1") continue;

                                DataRow[] r1 = dsTimeGroup.Tables[0].Select("TimeSecGP_Id='" + EscapeSql(drr["TimeSecGP_Id"].ToString()) + "'");
                                string stg = "";
                                if (r1.Length != 0)
                                {
                                    stg = r1[0]["TimeSecGpName"].ToString();
                                }

                                // An employee already merged on the device from any group is
                                // updated instead of being inserted.
                                DataRow[] rowsr = dsO.Tables[0].Select("DeployDevice_Id='" + EscapeSql(strDeployDeviceID) + "' AND Emp_Id='" + EscapeSql(drr["Emp_Id"].ToString()) + "'");
                                if (rowsr.Length != 0)  //有撈到，所以是update
                                {
                                    sKeyword = "UPDATE AuthGroupDUMerge SET TimeSecGP_Id=" + drr["TimeSecGP_Id"].ToString() + ",PkeyAGUD='" + EscapeSql(strPkey) + "',PKeyNameAGUD='" + EscapeSql(strPKeyName) + "',TimeSecEx='" + EscapeSql(drr["TimeSecEx"]?.ToString()) + "'" + "  WHERE DeployDevice_Id='" + EscapeSql(strDeployDeviceID) + "' AND DoorSerial='" + EscapeSql(strDoorSerial) + "' AND Emp_Id='" + EscapeSql(drr["Emp_Id"].ToString()) + "'";
                                }
                                else  //沒撈到，所以是insert
                                {
                                    // 員工 (廠商工號) 新增進來                                    
                                    sKeyword = "INSERT INTO AuthGroupDUMerge (DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGP_Id,TimeSecGpName, TimeSecEx) VALUES('" + EscapeSql(drr["DeployDevice_Id"].ToString()) + "','" + EscapeSql(drr["DoorSerial"].ToString()) + "','" + EscapeSql(drr["Emp_Id"].ToString()) + "','" + EscapeSql(drr["Emp_CName"].ToString()) + "','" + EscapeSql(strPkey) + "','" + EscapeSql(strPKeyName) + "'," + drr["TimeSecGP_Id"].ToString() + ",'" + EscapeSql(stg) + "','" + EscapeSql(drr["TimeSecEx"]?.ToString()) + "')";

                                }

                                sqls2.Add(sKeyword);
                            }

                            // Upserts for this door run after its deletes, and failures are
                            // swallowed by the catch below.
                            if (sqls2.Count > 0) op.ExecuteNoQuery(sqls2, true);
                        }
                        catch { }
                    }

                    //### 檢查和更新指紋卡的使用權限
                    WCLAccessAuthority.clDoFPReaderAuth clFPReaderAuth = new WCLAccessAuthority.clDoFPReaderAuth();
                    // Fingerprint reader permissions are synced once per qualifying group.
                    clFPReaderAuth.doSyncAll();

                    DataTable dtMax = clFPReaderAuth.doGetFPReaderMax("");
                    if (dtMax != null)
                    {
                        DataTable dtOverMax = clFPReaderAuth.doListFPReaderOverMax(dtMax);
                        if (dtOverMax != null)
                        {
                            if (dtOverMax.Rows.Count > 0)
                            {
                                string sOverDataList = "";
                                // Reader names are wrapped in parentheses and concatenated, e.g.
                                // "(A)(B)".
                                foreach (DataRow dr0 in dtOverMax.Rows)
                                    sOverDataList += "(" + dr0["FPReader_Name"].ToString() + ")";

                                CommLibrary.CommMsg
                                          .Myinformation(CommLibrary.CommMsg.GetTextSTRINGS("STR_FP_msg_overdel") + "..." + sOverDataList);
                            }
                        }
                    }
                }
                catch
                {
                    continue;
                }
                // This runs only when the rebuild finished, so a group whose rebuild threw keeps
                // its flag and is retried on the next call.
                sSql = "UPDATE AuthGroupDU SET ChkAuthByEmp='0' where Pkey = '" + EscapeSql(dsAGUD.Tables[0].Rows[i]["Pkey"].ToString()) + "'";
                op.ExecuteNoQuery(sSql);
            }
            // Resets the overlay's ITimer, set to 9999 at the start of this method, after every
            // group has been handled.
            ucShowMessage1.ITimer = 0;
        }
    }
}
