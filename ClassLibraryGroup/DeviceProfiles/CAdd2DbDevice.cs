/*
 * Links a device family's tree nodes to the DeployDevice table. It loads the family's top-level
 * controllers into a TreeView, writes the selected node's pending insert, modify or delete back to
 * the table, and reads or writes EE columns as hex text. A derived class supplies DeviceTypeWhere,
 * the filter that picks its controllers, and adds accessors for more columns through GetEE and
 * SetEE. All methods share the _DD row object: SelectDevice and the Insert branch replace it, and
 * SelectControllers reuses it for a query. A derived method must therefore call SelectDevice
 * before it touches _DD.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using CommLibrary;
using ClassLibraryGroup.TreeNodes;

namespace ClassLibraryGroup.DeviceProfiles
{
    /// <summary>
    /// IAddToDatabase of the controller families whose settings screens keep their EEPROM blocks
    /// as bytes (HTA, HAC-4200N): the blocks are stored as hex text in the controller's
    /// DeployDevice row. One DeployDevice object (_DD) serves every call, as in CAdd2Db_HAC990.
    /// </summary>
    public abstract class CAdd2DbDevice : IAddToDatabase
    {
        /// <summary>
        /// This row object is shared by every method; what it holds depends on the last call that
        /// loaded or replaced it.
        /// </summary>
        protected DeployDevice _DD = new DeployDevice();
        protected Operation _op = new Operation();
        private List<string> _StringList = new List<string>();

        /// <summary>
        /// Callers and derived classes set and read this list; the base class's own methods never
        /// read it.
        /// </summary>
        public List<string> StringList
        {
            get { return _StringList; }
            set { _StringList = value; }
        }

        /// <summary>The WhereList condition that picks this family's device types.</summary>
        protected abstract string DeviceTypeWhere { get; }

        public void LoadControllerFromDB(TreeView ioTreeView)
        {
            if (null == ioTreeView) return;

            // Each returned row becomes one top-level node with Action NoAction, so a later save
            // leaves it untouched until the user changes it.
            DataSet ds = SelectControllers();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                DeviceProfile myDeviceProfile = new DeviceProfile();
                myDeviceProfile.Deploydevice_ip = dr["Deploydevice_ip"].ToString().Trim();
                myDeviceProfile.Deployconntype = dr["Deployconntype"].ToString().Trim();
                // A COM connection keeps only its baud rate and a TCP one only its port; the other
                // field stays empty.
                if (myDeviceProfile.Deployconntype == "1")
                    myDeviceProfile.Baudrate = dr["Baudrate"].ToString().Trim();
                else
                    myDeviceProfile.Ip_port = dr["Ip_port"].ToString().Trim();
                myDeviceProfile.Deploydevicename = dr["Deploydevicename"].ToString().Trim();
                // An empty or non-numeric number throws here, and nothing in this method catches
                // it.
                myDeviceProfile.Deploydevice_no = Convert.ToInt32(dr["Deploydevice_no"].ToString().Trim());
                myDeviceProfile.Devicetype_id = dr["Devicetype_id"].ToString().Trim();
                myDeviceProfile.Objid = dr["DeployDevice_Id"].ToString().Trim();
                myDeviceProfile.Action = TreeAction.NoAction;
                AddToTreeNode.AddDeviceProfile2TreeNode(ioTreeView, myDeviceProfile);
            }
        }

        /// <summary>Top-level controllers of the family, in SortNo order.</summary>
        private DataSet SelectControllers()
        {
            // The lists are cleared first because _DD may still carry conditions from an earlier
            // query.
            _DD.WhereList.Clear();
            _DD.OrderByList.Clear();
            _DD.WhereList.Add(DeviceTypeWhere);
            // Only rows without a parent are controllers; reader rows point to their controller
            // through Dep_DeployDevice_Id.
            _DD.WhereList.Add(" (Dep_DeployDevice_Id='' or Dep_DeployDevice_Id is null) ");
            _DD.OrderByList.Add(" sortno ASC");
            return _DD.DoSelect();
        }

        private int getNextDeviceSortNo()
        {
            DataSet ds = SelectControllers();
            //讀取控制器數量的sortno+1
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Rows come in ascending SortNo, so the last row has the highest value. For
                // example, SortNo 1, 2 and 5 give 6; no rows, or an empty SortNo on the last row,
                // give 1.
                string lastSortNo = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["SortNo"].ToString();
                if (lastSortNo.Length > 0)
                    return Convert.ToInt32(lastSortNo) + 1;
            }
            return 1;
        }

        public void SaveControllerToDB(TreeView ioTreeView)
        {
            // Only the selected node is saved, and only when it is a device node.
            if (null == ioTreeView || null == ioTreeView.SelectedNode) return;
            TreeNodeDeviceProfile myProfileTN = ioTreeView.SelectedNode as TreeNodeDeviceProfile;
            if (null == myProfileTN) return;
            DeviceProfile dp = myProfileTN.DeviceProfile;

            if (dp.Action == TreeAction.Insert)
            {
                _DD = new DeployDevice();
                // A new id is generated before the insert and written back to Objid afterwards, so
                // a later Modify or Delete reaches this row.
                _DD.Deploydevice_id = _op.NewGen10("DeployDevice_Id", "DeployDevice");
                SetConnection(dp);
                _DD.Isdelete = "1";
                // Places the new controller after every existing controller of the family.
                _DD.Sortno = getNextDeviceSortNo();
                _DD.R0inout = "0";   //R0狀態
                _DD.R1inout = "1";   //R1狀態
                _DD.DoInsert();
                dp.Objid = _DD.Deploydevice_id;
            }
            else if (dp.Action == TreeAction.Modify)
            {
                // The stored row is read first so that the EE blocks keep their values.
                _DD.Deploydevice_id = dp.Objid;
                _DD.DoSelectOne();
                SetConnection(dp);
                _DD.Isdelete = "1";
                _DD.DoUpdate();
            }
            else if (dp.Action == TreeAction.Delete)
            {
                _DD.Deploydevice_id = dp.Objid;
                // The controller row is deleted first, then everything keyed to its id.
                _DD.DoDelete();
                // readers of the controller, its time sync and door authority go with it
                _op.ExecuteNoQuery("DELETE FROM DeployDevice WHERE Dep_DeployDevice_Id=?", Operation.NewParameter("@DeployDevice_Id", dp.Objid));
                _op.ExecuteNoQuery("DELETE FROM ScheduleSyncTime WHERE DeployDevice_Id=?", Operation.NewParameter("@DeployDevice_Id", dp.Objid));
                _op.ExecuteNoQuery("DELETE FROM AuthGroupDoors WHERE DeployDevice_Id=?", Operation.NewParameter("@DeployDevice_Id", dp.Objid));
            }
            // Every path that ends without an exception resets Action, NoAction included, so the
            // same node is not saved twice; an exception leaves Action as it was.
            dp.Action = TreeAction.NoAction;
        }

        private void SetConnection(DeviceProfile dp)
        {
            _DD.Deploydevice_ip = dp.Deploydevice_ip;
            _DD.Deploydevice_no = dp.Deploydevice_no;
            _DD.Deploydevicename = dp.Deploydevicename;
            _DD.Devicetype_id = dp.Devicetype_id;
            _DD.Ip_port = dp.Ip_port;
            // Both the port and the baud rate are copied whatever the connection type, while the
            // load path reads only one of them.
            _DD.Baudrate = dp.Baudrate;
            _DD.Deployconntype = dp.Deployconntype;
        }

        /// <summary>Reads the controller's row; false when the device has no row.</summary>
        protected bool SelectDevice(DeviceProfile inDeviceProfile)
        {
            if (null == inDeviceProfile) return false;
            // A fresh object is used so that no field of the previous device carries over when
            // this id has no row.
            _DD = new DeployDevice();
            _DD.Deploydevice_id = inDeviceProfile.Objid;
            return _DD.DoSelectOne() > 0;
        }

        /// <summary>The hex text of one EE column as bytes; null when the column is empty.</summary>
        protected byte[] GetEE(DeviceProfile inDeviceProfile, Func<DeployDevice, string> column)
        {
            try
            {
                if (!SelectDevice(inDeviceProfile)) return null;
                string sHex = column(_DD);
                if (string.IsNullOrEmpty(sHex)) return null;
                // Spaces are removed before conversion, so text stored with spaces between bytes
                // is also read.
                return CommMsg.HexStrToBytes(sHex.Replace(" ", ""));
            }
            catch (Exception e)
            {
                // Errors are only logged; the caller gets null, the same result as for an empty
                // column.
                clHamsDebug.doOutConsole(e.Message, DebugTag.Error);
                return null;
            }
        }

        /// <summary>Stores the bytes as hex text in one EE column; null is ignored.</summary>
        protected void SetEE(DeviceProfile inDeviceProfile, byte[] inData, Action<DeployDevice, string> column)
        {
            // A null block returns before the row is read, so the stored value stays as it is.
            if (null == inData) return;
            try
            {
                if (!SelectDevice(inDeviceProfile)) return;
                // The setter writes into the row just selected, so the row's other columns keep
                // the values just read.
                column(_DD, CommMsg.Bytes2HexStr(inData, false));
                _DD.DoUpdate();
            }
            catch (Exception e)
            {
                clHamsDebug.doOutConsole(e.Message, DebugTag.Error);
            }
        }

        public byte[] GetEE_Shift(DeviceProfile inDeviceProfile)
        {
            return GetEE(inDeviceProfile, d => d.Eeshift);
        }

        public byte[] GetEE_Data(DeviceProfile inDeviceProfile)
        {
            return GetEE(inDeviceProfile, d => d.Eedata);
        }

        public void SetEE_Shift(DeviceProfile inDeviceProfile, byte[] inData)
        {
            SetEE(inDeviceProfile, inData, (d, v) => d.Eeshift = v);
        }
    }
}
