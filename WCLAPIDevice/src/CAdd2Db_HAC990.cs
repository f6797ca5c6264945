/*
 * Stores and reads database records for one family of controllers, selected by the device type
 * prefix in the LIKE filters, and maps a few error texts for English users. CAdd2Db_HAC990 works
 * through three shared objects: _DD for DeployDevice rows, _op for raw SQL and id generation, and
 * _dr for Door rows. Loading fills a TreeView with top-level controllers. Saving reads the
 * selected node's TreeAction and inserts, updates or deletes the controller, together with its
 * child reader row, its door and its default shift and bell rows. The Get/Set pairs each reselect
 * one DeployDevice row by the profile's Objid and read or write a single column.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using CommLibrary;
using MultiLanguage;
using ClassLibraryGroup;
using ClassLibraryGroup.DeviceProfiles;
using ClassLibraryGroup.TreeNodes;

namespace WCLAPIDevice
{
    public class CAdd2Db_HAC990 : ClassLibraryGroup.DeviceProfiles.IAddToDatabase
    {
        /// <summary>
        /// One DeployDevice object is reused by every method, and each method first sets
        /// Deploydevice_id or clears the Where and OrderBy lists. Calls therefore must not overlap,
        /// and a later call sees whatever an earlier one left in it. The Insert branch of
        /// SaveControllerToDB replaces it with a fresh instance.
        /// </summary>
        private DeployDevice _DD = new DeployDevice();
        private Operation _op = new Operation();
        private Door _dr = new Door();
        public CAdd2Db_HAC990()
        {
        }

        private List<string> _StringList;

        public List<string> StringList
        {
            get { return _StringList; }
            set { _StringList = value; }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal, for example a'b
        /// becomes a''b. A null value is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        public void LoadControllerFromDB(TreeView ioTreeView)
        {
            // A null tree is ignored. The rows found are added to ioTreeView without removing any
            // nodes it already has.
            if (null == ioTreeView) return;

            _DD.WhereList.Clear();
            _DD.OrderByList.Clear();
            _DD.WhereList.Add("DeviceType_Id like 'HAC-990%'");
            // The empty parent id keeps only top-level controllers. The reader rows that
            // InserMasterReader creates carry the controller's id as Dep_DeployDevice_Id, so they
            // are left out here.
            _DD.WhereList.Add(" Dep_DeployDevice_Id='' ");
            _DD.OrderByList.Add(" sortno ASC");
            DataSet ds = _DD.DoSelect();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                DeviceProfile myDeviceProfile = new DeviceProfile();
                myDeviceProfile.Deploydevice_ip = dr["Deploydevice_ip"].ToString().Trim();
                myDeviceProfile.Deployconntype = dr["Deployconntype"].ToString().Trim();
                // Connection type "1" fills only Baudrate; any other value fills only Ip_port, so
                // the profile carries just one of the two settings.
                if (myDeviceProfile.Deployconntype == "1")
                    myDeviceProfile.Baudrate = dr["Baudrate"].ToString().Trim();
                else
                    myDeviceProfile.Ip_port = dr["Ip_port"].ToString().Trim();
                myDeviceProfile.Deploydevicename = dr["Deploydevicename"].ToString().Trim();
                // Convert.ToInt32 throws on an empty or non-numeric Deploydevice_no, which stops
                // the loop and leaves the tree partly filled.
                myDeviceProfile.Deploydevice_no = Convert.ToInt32(dr["Deploydevice_no"].ToString().Trim());
                myDeviceProfile.Devicetype_id = dr["Devicetype_id"].ToString().Trim();
                myDeviceProfile.Objid = dr["DeployDevice_Id"].ToString().Trim();
                // Nodes start as NoAction, so SaveControllerToDB does nothing for them until their
                // action is changed to Insert, Modify or Delete.
                myDeviceProfile.Action = TreeAction.NoAction;
                AddToTreeNode.AddDeviceProfile2TreeNode(ioTreeView, myDeviceProfile);
            }
        }

        /// <summary>
        /// Runs the same query as LoadControllerFromDB on the shared _DD and returns the SortNo of
        /// the last row plus one, as text.
        /// </summary>
        private string getNextDeviceSortNo()
        {
            string nextSortnum = "";

            _DD.WhereList.Clear();
            _DD.OrderByList.Clear();
            _DD.WhereList.Add("DeviceType_Id like 'HAC-990%'");
            _DD.WhereList.Add(" Dep_DeployDevice_Id='' ");
            _DD.OrderByList.Add(" sortno ASC");
            DataSet ds = _DD.DoSelect();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Rows come back sorted by sortno ascending, so the last row holds the largest
                // value. Example: sortno values 1, 2 and 7 give "8". No rows, or an empty SortNo,
                // gives "1".
                nextSortnum = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["SortNo"].ToString();
                //讀取區域管理器數量的sortno+1
                if (nextSortnum.Length > 0)
                    nextSortnum = (Convert.ToInt16(nextSortnum) + 1).ToString();
                else
                    nextSortnum = "1";
            }
            else
                nextSortnum = "1";

            return nextSortnum;
        }

        public void SaveControllerToDB(TreeView ioTreeView)
        {
            // Only the selected node is saved, and only when it is a TreeNodeDeviceProfile; any
            // other selection returns without changes.
            if (null == ioTreeView || null == ioTreeView.SelectedNode) return;
            TreeNodeDeviceProfile myProfileTN = ioTreeView.SelectedNode as TreeNodeDeviceProfile;
            if (null == myProfileTN) return;

            //Insert
            if (myProfileTN.DeviceProfile.Action == TreeAction.Insert)
            {
                //1.更新資料庫
                _DD = new DeployDevice();
                // The new key comes from _op.NewGen10 before anything is written. It is reused for
                // the shift and bell rows below and is copied back to the node's Objid after the
                // insert.
                _DD.Deploydevice_id = _op.NewGen10("DeployDevice_Id", "DeployDevice");
                _DD.Deploydevice_ip = myProfileTN.DeviceProfile.Deploydevice_ip;
                _DD.Deploydevice_no = Convert.ToInt32(myProfileTN.DeviceProfile.Deploydevice_no);
                _DD.Deploydevicename = myProfileTN.DeviceProfile.Deploydevicename;
                _DD.Devicetype_id = myProfileTN.DeviceProfile.Devicetype_id;
                _DD.Ip_port = myProfileTN.DeviceProfile.Ip_port;
                _DD.Baudrate = myProfileTN.DeviceProfile.Baudrate;
                _DD.Deployconntype = myProfileTN.DeviceProfile.Deployconntype;
                // Both Insert and Modify store Isdelete as "1".
                _DD.Isdelete = "1";
                // getNextDeviceSortNo runs its query on this same fresh _DD instance, after the
                // fields above have been set.
                _DD.Sortno = Convert.ToInt16(getNextDeviceSortNo());
                _DD.R0inout = "0";   //R0狀態
                _DD.R1inout = "1";   //R1狀態

                //控制器、管理器
                string controllerTypes = "HAC-100PE,HAC-100PM,HAC-710PE,HAC-710PM,HAC-710PEF,HAC-710PMF,HAC-A12PE-BE,HAC-A12PM-BE";
                // This is a substring search in the comma-separated text, not an exact match per
                // entry. An id that is part of a longer entry also passes, and so does an empty
                // id, because IndexOf of an empty string returns 0. Matching types get default EE
                // blocks plus 32 shift rows and 32 bell rows.
                if (controllerTypes.IndexOf(myProfileTN.DeviceProfile.Devicetype_id) >= 0)
                {
                    //預設響鈴表
                    string EEBell = "000000000100000101000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
                    //預設版型表
                    string EEShift = "0001002800000000FFFF000001000000";
                    //部分參數、功能設定
                    string EEData = "000000000000010100000000000000003330313931303030000000000000000030303030000000000000000000000000313139300000000000000000000000000101000200000000";

                    //防疫隔離參數
                    string EEAnti = "0000000000000000000000000000000000000100";

                    // These default hex strings are stored as given. The Get/Set EE methods below
                    // read and replace them later.
                    _DD.Eeshift = EEShift;
                    _DD.Eedata = EEData;
                    _DD.Eebell = EEBell;
                    _DD.Eeanti = EEAnti;
                    _DD.Eeholiday = "0100002800";   //00 28 
                    // Twenty zero characters; GetUPWParam_Data and SetUPWParam_Data read and write
                    // this column.
                    _DD.Param1 = "00000000000000000000";   //20位

                    #region 新增32個班次事件與響鈴作業
                    // Collects all 64 INSERT statements so that they go to _op.ExecuteNoQuery as
                    // one list.
                    ArrayList _SL1 = new ArrayList();
                    string sb1 = "";
                    string sb2 = "";

                    //班次事件
                    string shift1 = " insert into UniShift( DeployDevice_Id,Shift_No,shift_time,shift_message ) values ( '{0}',{1},'{2}','{3}' )";

                    //響鈴計畫
                    string bell1 = " insert into UniBell( DeployDevice_Id,Bell_No,bell_time,bell_second,bell_w1,bell_w2,bell_w3,bell_w4,bell_w5,bell_w6,bell_w7 ) values ( '{0}',{1},'{2}',{3},'{4}','{5}','{6}','{7}','{8}','{9}','{10}' )";

                    // Each pass adds one UniShift row and one UniBell row for slot number ix.
                    // Every slot gets time "FFFF", an empty message, zero bell seconds and all
                    // seven weekday flags "0".
                    for (int ix = 1; ix <= 32; ix++)
                    {
                        sb1 = String.Format(shift1, new object[] { _DD.Deploydevice_id, ix.ToString(), "FFFF", "" });		//新增 班次事件
                        if (ix == 1)
                            sb1 = String.Format(shift1, new object[] { _DD.Deploydevice_id, ix.ToString(), "FFFF", "" });		//新增 班次事件
                        if (ix == 2)
                            sb1 = String.Format(shift1, new object[] { _DD.Deploydevice_id, ix.ToString(), "FFFF", "" });		//新增 班次事件
                        if (ix == 3)
                            sb1 = String.Format(shift1, new object[] { _DD.Deploydevice_id, ix.ToString(), "FFFF", "" });		//新增 班次事件
                        if (ix == 4)
                            sb1 = String.Format(shift1, new object[] { _DD.Deploydevice_id, ix.ToString(), "FFFF", "" });		//新增 班次事件
                        if (ix == 5)
                            sb1 = String.Format(shift1, new object[] { _DD.Deploydevice_id, ix.ToString(), "FFFF", "" });		//新增 班次事件
                        if (ix == 6)
                            sb1 = String.Format(shift1, new object[] { _DD.Deploydevice_id, ix.ToString(), "FFFF", "" });		//新增 班次事件

                        _SL1.Add(sb1);


                        sb2 = String.Format(bell1, new object[] { _DD.Deploydevice_id, ix.ToString(), "FFFF", "0", "0", "0", "0", "0", "0", "0", "0" });		//新增 響鈴計畫
                        _SL1.Add(sb2);
                    }
                    // The shift and bell rows are written before the DeployDevice row itself. They
                    // reference an id whose DoInsert has not yet run.
                    _op.ExecuteNoQuery(_SL1, true);
                    #endregion
                }
                // The controller row is written here. The non-controller types skip the block
                // above and reach this line with only the common fields set.
                _DD.DoInsert();

                // Objid must hold the new id before InserMasterReader runs, because that method
                // reads it as the parent and door link id.
                myProfileTN.DeviceProfile.Objid = _DD.Deploydevice_id;
                // Adds the controller's door and its child reader row.
                InserMasterReader(myProfileTN);
            }
            //Modify
            else if (myProfileTN.DeviceProfile.Action == TreeAction.Modify)
            {
                //1.更新資料庫
                _DD.Deploydevice_id = myProfileTN.DeviceProfile.Objid;
                // Reads the stored row before the profile fields are copied over it, so the update
                // starts from the current values. Deploydevice_id is set again afterwards with the
                // same id.
                _DD.DoSelectOne();
                _DD.Deploydevice_id = myProfileTN.DeviceProfile.Objid;
                _DD.Deploydevice_ip = myProfileTN.DeviceProfile.Deploydevice_ip;
                _DD.Deploydevice_no = Convert.ToInt32(myProfileTN.DeviceProfile.Deploydevice_no);
                _DD.Deploydevicename = myProfileTN.DeviceProfile.Deploydevicename;
                _DD.Devicetype_id = myProfileTN.DeviceProfile.Devicetype_id;
                _DD.Ip_port = myProfileTN.DeviceProfile.Ip_port;
                _DD.Baudrate = myProfileTN.DeviceProfile.Baudrate;
                _DD.Deployconntype = myProfileTN.DeviceProfile.Deployconntype;
                _DD.Isdelete = "1";
                _DD.DoUpdate();
                // After the controller row is saved, its door, auth-group entries and child reader
                // rows are renamed to match.
                UpdateMasterReader(myProfileTN);

                myProfileTN.DeviceProfile.Objid = _DD.Deploydevice_id;
            }
            //Delete
            else if (myProfileTN.DeviceProfile.Action == TreeAction.Delete)
            {
                //1.更新資料庫
                _DD.Deploydevice_id = myProfileTN.DeviceProfile.Objid;
                // Removes the controller row, then its ScheduleSyncTime rows. An error in the
                // AuthGroupDoors delete is swallowed so that it does not undo or stop the earlier
                // steps.
                _DD.DoDelete();   //DeployDevice
                _op.ExecuteNoQuery("DELETE From ScheduleSyncTime WHERE DeployDevice_Id='" + SqlText(myProfileTN.DeviceProfile.Objid) + "'");
                //刪除AuthGroupDoors
                try
                {
                    string strsql = " delete from AuthGroupDoors where 1=1 and DeployDevice_Id='" + SqlText(myProfileTN.DeviceProfile.Objid) + "' ";
                    _op.ExecuteNoQuery(strsql);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Runs three independent UPDATE statements, each in its own try/catch, so one failure does
        /// not stop the other two and nothing is reported to the caller.
        /// </summary>
        protected void UpdateMasterReader(TreeNodeDeviceProfile profileTN)
        {
            //Modify in Door
            try
            {
                // The door is found through Holiday_id, because InserMasterReader stores the
                // controller id in that column.
                string sbdoor = " update Door set DoorName='" + SqlText(profileTN.DeviceProfile.Deploydevicename) + "' where 1=1 and Holiday_id='" + SqlText(profileTN.DeviceProfile.Objid) + "' ";
                _op.ExecuteNoQuery(sbdoor);
            }
            catch
            { }

            //Modify in AuthGroupDoors
            try
            {
                string spm2 = " update AuthGroupDoors set DoorName='" + SqlText(profileTN.DeviceProfile.Deploydevicename) + "' where 1=1 and DeployDevice_Id='" + SqlText(profileTN.DeviceProfile.Objid) + "' ";
                _op.ExecuteNoQuery(spm2);
            }
            catch
            { }

            //Modify in DeployDevice
            try
            {
                // Renames and retypes the child reader rows, which point to the controller through
                // Dep_DeployDevice_Id.
                string ss1 = " update DeployDevice set DeployDeviceName='" + SqlText(profileTN.DeviceProfile.Deploydevicename) + "' , DeviceType_Id='" + SqlText(profileTN.DeviceProfile.Devicetype_id) + "' where 1=1 and Dep_DeployDevice_Id='" + SqlText(profileTN.DeviceProfile.Objid) + "' ";
                _op.ExecuteNoQuery(ss1);
            }
            catch
            { }
        }

        /// <summary>
        /// Creates one Door row and one child DeployDevice reader row under the controller given by
        /// profileTN, whose Objid must already hold the saved controller id.
        /// </summary>
        protected void InserMasterReader(TreeNodeDeviceProfile profileTN)
        {
            string controllerId, deviceTypeId;
            string sin = string.Empty;
            string sout = string.Empty;
            controllerId = profileTN.DeviceProfile.Objid;
            deviceTypeId = profileTN.DeviceProfile.Devicetype_id;
            string ss1 = null;
            sin = null;

            ArrayList dbarray = new ArrayList();
            // i stays 0, so both the door serial and the reader number come out as 1.
            int i = 0;


            sin = _op.NewGen10("DeployDevice_Id", "DeployDevice");
            // The outbound reader id is the inbound id plus one, padded to ten digits. Example:
            // sin "0000000041" gives 41 + 1 = 42, which becomes "0000000042". Convert.ToInt32
            // throws if sin is not numeric. Only sin gets a DeployDevice row below; sout is stored
            // only on the door.
            sout = string.Format("{0:0000000000}", Convert.ToInt32(sin) + 1);

            // The same generated value is used for both Door_id and Doorid, and the reader row
            // below links back to it through Door_ID.
            string sdoor = _op.NewGen10("Door_Id", "door");
            _dr.Door_id = sdoor;
            _dr.Doorid = sdoor;
            _dr.Doorname = profileTN.DeviceProfile.Deploydevicename;
            _dr.Readerin_id = sin;
            _dr.Readerout_id = sout;
            _dr.Doorserial = (i + 1).ToString();
            // Storing the controller id in Holiday_id is what lets UpdateMasterReader find this
            // door later.
            _dr.Holiday_id = controllerId;       //以controlid當doorid
            _dr.DoInsert();

            // The reader row takes the controller as its parent and the new door as its Door_ID.
            // It stores IsDelete '1', the following five flags '0' and DiagUp 0.
            ss1 = " insert into DeployDevice "
                + " (DeployDevice_Id,Dep_DeployDevice_Id,DeviceType_Id,Door_ID,DeployDevice_No,DeployDeviceName,IsDelete,IsAccess,IsAttendance,IsParking,IsPatrol,Iselevator,DiagUp) "
                + " values('" + sin
                + "','" + SqlText(controllerId)
                + "','" + SqlText(deviceTypeId)
                + "','" + sdoor
                + "'," + (i + 1).ToString()
                + ",'" + SqlText(profileTN.DeviceProfile.Deploydevicename)
                + "','1','0','0','0','0','0',0) "
                ;
            dbarray.Add(ss1);

            // The door is already inserted through _dr.DoInsert before this batch runs, so the two
            // writes are separate.
            _op.ExecuteNoQuery(dbarray, true);
        }

        /// <summary>
        /// Stores the bytes in the Eedata column as hex text with any spaces removed from what
        /// CommMsg.Bytes2HexStr returns. Null or empty data is ignored, and errors are shown
        /// through CommMsg.Myinformation rather than thrown.
        /// </summary>
        public void SaveParameterToDB(TreeNodeDeviceProfile inTN_DP, byte[] inData)
        {
            if (null == inTN_DP || null == inData || inData.Length == 0) return;

            try
            {
                _DD.Deploydevice_id = inTN_DP.DeviceProfile.Objid;
                _DD.DoSelectOne();
                _DD.Eedata = CommMsg.Bytes2HexStr(inData).Replace(" ", "");
                _DD.DoUpdate();
            }
            catch (Exception e)
            {
                CommMsg.Myinformation(e.Message);
            }
        }

        /// <summary>
        /// Same as the byte overload, but stores the given text unchanged. Null or empty text
        /// leaves the column as it is.
        /// </summary>
        public void SaveParameterToDB(TreeNodeDeviceProfile inTN_DP, string sEEData)
        {
            if (null == inTN_DP || null == sEEData || sEEData.Length == 0) return;
            try
            {
                _DD.Deploydevice_id = inTN_DP.DeviceProfile.Objid;
                _DD.DoSelectOne();
                _DD.Eedata = sEEData;
                _DD.DoUpdate();
            }
            catch (Exception e)
            {
                CommMsg.Myinformation(e.Message);
            }
        }

        /// <summary>
        /// outData keeps its incoming value when the node is null, when Eedata is empty, or when
        /// the lookup fails. Otherwise it holds the bytes from CommMsg.HexStrToBytes.
        /// </summary>
        public void LoadParameterFromDB(TreeNodeDeviceProfile inTN_DP, ref byte[] outData)
        {
            if (null == inTN_DP) return;

            try
            {
                _DD.Deploydevice_id = inTN_DP.DeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Eedata))
                    outData = CommMsg.HexStrToBytes(_DD.Eedata.ToString());
            }
            catch (Exception e)
            {
                CommMsg.Myinformation(e.Message);
            }
        }

        /// <summary>
        /// Text form of the loader above: outData is replaced only when Eedata is non-empty.
        /// </summary>
        public void LoadParameterFromDB(TreeNodeDeviceProfile inTN_DP, ref string outData)
        {
            if (null == inTN_DP) return;

            try
            {
                _DD.Deploydevice_id = inTN_DP.DeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Eedata))
                    outData = _DD.Eedata;
            }
            catch (Exception e)
            {
                CommMsg.Myinformation(e.Message);
            }
        }

        /// <summary>
        /// Returns null when the profile is null, when Eebell is empty, or when any exception is
        /// thrown, so callers cannot tell a missing value from a failure. The other Get methods
        /// below follow the same pattern.
        /// </summary>
        public string GetEE_Bell(DeviceProfile inDeviceProfile)
        {
            string outData = null;
            if (null == inDeviceProfile) return outData;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Eebell))
                    outData = _DD.Eebell;
            }
            catch
            {

            }
            return outData;
        }

        public string GetEE_Shift(DeviceProfile inDeviceProfile)
        {
            string outData = null;
            if (null == inDeviceProfile) return outData;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Eeshift))
                    outData = _DD.Eeshift;
            }
            catch
            {

            }
            return outData;
        }

        /// <summary>
        /// A null value is ignored, while an empty string clears the column. Exceptions are
        /// swallowed, so the caller gets no sign that the save failed. The Set methods below follow
        /// the same pattern.
        /// </summary>
        public void SetEE_Bell(DeviceProfile inDeviceProfile, string inEE_B)
        {
            if (null == inDeviceProfile || null == inEE_B) return;
            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;	//5_4_1;
                _DD.DoSelectOne();
                if (inEE_B.Length == 0)
                    _DD.Eebell = string.Empty;
                else
                    _DD.Eebell = inEE_B;
                _DD.DoUpdate();
            }
            catch
            {

            }
        }

        public void SetEE_Shift(DeviceProfile inDeviceProfile, string inEE_B)
        {
            if (null == inDeviceProfile || null == inEE_B) return;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;	//5_4_1;
                _DD.DoSelectOne();
                if (inEE_B.Length == 0)
                    _DD.Eeshift = string.Empty;
                else
                    _DD.Eeshift = inEE_B;
                _DD.DoUpdate();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Unlike the other getters, this one returns string.Empty instead of null when there is no
        /// value or the lookup fails.
        /// </summary>
        public string GetEE_PingTime(DeviceProfile inDeviceProfile)
        {
            string outData = string.Empty;
            if (null == inDeviceProfile) return outData;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Eepintime))
                    outData = _DD.Eepintime;
            }
            catch
            {

            }
            return outData;
        }

        /// <summary>
        /// This setter has no null check on inEE_P, so null is assigned to Eepintime as it is.
        /// </summary>
        public void SetEE_PingTime(DeviceProfile inDeviceProfile, string inEE_P)
        {
            if (null == inDeviceProfile) return;
            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                _DD.Eepintime = inEE_P;
                _DD.DoUpdate();
            }
            catch
            {

            }
        }

        public string GetEE_Continue(DeviceProfile inDeviceProfile)
        {
            string outData = null;
            if (null == inDeviceProfile) return outData;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Eecontinue))
                    outData = _DD.Eecontinue;
            }
            catch
            {

            }
            return outData;
        }

        /// <summary>
        /// The value is stored as given, with no separate branch for an empty string.
        /// </summary>
        public void SetEE_Continue(DeviceProfile inDeviceProfile, string inEE_B)
        {
            if (null == inDeviceProfile || null == inEE_B) return;
            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                _DD.Eecontinue = inEE_B;
                _DD.DoUpdate();
            }
            catch
            {

            }
        }

        public string GetEE_Anti(DeviceProfile inDeviceProfile)
        {
            string outData = null;
            if (null == inDeviceProfile) return outData;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Eeanti))
                    outData = _DD.Eeanti;
            }
            catch
            {

            }
            return outData;
        }

        public void SetEE_Anti(DeviceProfile inDeviceProfile, string inEE_B)
        {
            if (null == inDeviceProfile || null == inEE_B) return;
            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;	//5_4_1;
                _DD.DoSelectOne();
                if (inEE_B.Length == 0)
                    _DD.Eeanti = string.Empty;
                else
                    _DD.Eeanti = inEE_B;
                _DD.DoUpdate();
            }
            catch
            {

            }
        }

        public void SetEE_Data(DeviceProfile inDeviceProfile, string inEE_B)
        {
            if (null == inDeviceProfile || null == inEE_B) return;
            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;	//5_4_1;
                _DD.DoSelectOne();
                if (inEE_B.Length == 0)
                    _DD.Eedata = string.Empty;
                else
                    _DD.Eedata = inEE_B;
                _DD.DoUpdate();
            }
            catch
            {

            }
        }

        public string GetEE_Data(DeviceProfile inDeviceProfile)
        {
            string outData = null;
            if (null == inDeviceProfile) return outData;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Eedata))
                    outData = _DD.Eedata;
            }
            catch
            {

            }
            return outData;
        }

        public string GetEE_Holiday(DeviceProfile inDeviceProfile)
        {
            string outData = null;
            if (null == inDeviceProfile) return outData;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Eeholiday))
                    outData = _DD.Eeholiday;
            }
            catch
            {

            }
            return outData;
        }

        public void SetEE_Holiday(DeviceProfile inDeviceProfile, string inEE_B)
        {
            if (null == inDeviceProfile || null == inEE_B) return;
            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (inEE_B.Length == 0)
                    _DD.Eeholiday = string.Empty;
                else
                    _DD.Eeholiday = inEE_B;
                _DD.DoUpdate();
            }
            catch
            {

            }
        }

        /// <summary>
        /// The value comes from the Eealarmtime column.
        /// </summary>
        public string GetEE_DaySave(DeviceProfile inDeviceProfile)
        {
            string outData = null;
            if (null == inDeviceProfile) return outData;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Eealarmtime))
                    outData = _DD.Eealarmtime;
            }
            catch
            {

            }
            return outData;
        }

        /// <summary>
        /// Writes the MBLParam column. Null is ignored and an empty string clears it.
        /// </summary>
        public void SetMBLParam_Data(DeviceProfile inDeviceProfile, string inMBLParam)
        {
            if (null == inDeviceProfile || null == inMBLParam) return;
            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;	//5_4_1;
                _DD.DoSelectOne();
                if (inMBLParam.Length == 0)
                    _DD.MBLParam = string.Empty;
                else
                    _DD.MBLParam = inMBLParam;
                _DD.DoUpdate();
            }
            catch
            {

            }
        }

        public string GetMBLParam_Data(DeviceProfile inDeviceProfile)
        {
            string outData = null;
            if (null == inDeviceProfile) return outData;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.MBLParam))
                    outData = _DD.MBLParam;
            }
            catch
            {

            }
            return outData;
        }

        /// <summary>
        /// Writes Param1, the column that the Insert branch seeds with twenty zeros.
        /// </summary>
        public void SetUPWParam_Data(DeviceProfile inDeviceProfile, string inParam)
        {
            if (null == inDeviceProfile || null == inParam) return;
            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;	//5_4_1;
                _DD.DoSelectOne();
                if (inParam.Length == 0)
                    _DD.Param1 = string.Empty;
                else
                    _DD.Param1 = inParam;
                _DD.DoUpdate();
            }
            catch
            {

            }
        }

        public string GetUPWParam_Data(DeviceProfile inDeviceProfile)
        {
            string outData = null;
            if (null == inDeviceProfile) return outData;

            try
            {
                _DD.Deploydevice_id = inDeviceProfile.Objid;
                _DD.DoSelectOne();
                if (!string.IsNullOrEmpty(_DD.Param1))
                    outData = _DD.Param1;
            }
            catch
            {

            }
            return outData;
        }
    }

    /// <summary>
    /// Maps known error messages to localized resource texts, and only when the current language is
    /// "en" in any letter case. Any other language, and any message that matches no case, comes
    /// back unchanged.
    /// </summary>
    public static class clHAC990Msg
    {
        public static string GetHAC990ErrMsg(string sMsg)
        {
            string sRT = sMsg;
            if (HDLanguageResource.GetCurrentLanguage().ToLower() == "en")
            {
                // The guards are checked from top to bottom, so a message containing both
                // fragments takes the first resource. "low" must match exactly. A null message
                // matches none of the cases and comes back as null.
                switch (sMsg)
                {
                    case String msg when msg.Contains("傳送要求時發生錯誤"):
                        sRT = CommMsg.GetUniqueText("APP_CaldeVikV4_StringResource_String_STR_ucAccessMonitor_017");
                        break;

                    case String msg when msg.Contains("授權"):
                        sRT = CommMsg.GetUniqueText("APP_HAMS_StringResource_String_STR_HDMS20_022");
                        break;
                    case "low":
                        sRT = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_028");
                        break;
                }
            }
            return sRT;
        }
    }


}
