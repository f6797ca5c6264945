/*
 * Stores what the HAC-4200N/2100 settings screen edits. The byte block goes as hex text into the
 * controller row's EEData. Each reader door's text goes into EEMessage of a child row numbered 1,
 * 3, 5, and so on. SaveParameterToDB and LoadParameterFromDB both start with SelectDevice, which
 * reloads the shared _DD with the controller row, so the child-row queries use that row's id.
 * StringList carries data between the screen and these methods: Save reads it and Load replaces
 * it. The EEContinue block goes through the base class's GetEE and SetEE.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using BusinessObjectAccess;
using CommLibrary;
using ClassLibraryGroup.TreeNodes;

namespace ClassLibraryGroup.DeviceProfiles
{
    /// <summary>
    /// IAddToDatabase of the HAC-4200N / HAC-2100 controllers. The parameter block goes to the
    /// controller row's EEData; StringList holds one text per reader door (ucReaderDoor4200's
    /// DataOutput, in door order), kept in EEMessage of the door's reader row: the child row of
    /// DeployDevice_No 1, 3, 5, 7, ... (the numbers ucHAC4200N reads its doors from).
    /// </summary>
    public class AddToDatabase4200N : CAdd2DbDevice
    {
        /// <summary>
        /// Matches DeviceType_Id by prefix, so every 4200 or 2100 variant belongs to this family in
        /// the base class's controller query.
        /// </summary>
        protected override string DeviceTypeWhere
        {
            get { return " (DeviceType_Id like 'HAC-4200%' or DeviceType_Id like 'HAC-2100%') "; }
        }

        public void SaveParameterToDB(TreeNodeDeviceProfile inTN_DP, byte[] inData)
        {
            // An empty block returns before anything is written, so the reader texts are not saved
            // either.
            if (null == inTN_DP || null == inData || inData.Length == 0) return;
            try
            {
                if (!SelectDevice(inTN_DP.DeviceProfile)) return;
                _DD.Eedata = CommMsg.Bytes2HexStr(inData, false);
                _DD.DoUpdate();
                // A local name for the controller row; the loop reads its id, type and name while
                // writing each reader row through its own DeployDevice object.
                DeployDevice controller = _DD;

                for (int i = 0; StringList != null && i < StringList.Count; i++)
                {
                    DeployDevice reader = new DeployDevice();
                    // Door index i maps to child number i*2+1, so door 0 is row 1 and door 2 is
                    // row 5.
                    DataSet ds = _op.ExecuteQuery("SELECT DeployDevice_Id FROM DeployDevice WHERE Dep_DeployDevice_Id=? AND DeployDevice_No=?",
                        Operation.NewParameter("@Dep_DeployDevice_Id", controller.Deploydevice_id), new OleDbParameter("@DeployDevice_No", i * 2 + 1));
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        reader.Deploydevice_id = ds.Tables[0].Rows[0]["DeployDevice_Id"].ToString();
                        reader.DoSelectOne();
                        reader.Eemessage = StringList[i];
                        reader.DoUpdate();
                    }
                    else
                    {
                        // This door has no reader row yet, so one is created under the controller
                        // with the controller's device type and name and the door's text.
                        reader.Deploydevice_id = _op.NewGen10("DeployDevice_Id", "DeployDevice");
                        reader.Dep_deploydevice_id = controller.Deploydevice_id;
                        reader.Devicetype_id = controller.Devicetype_id;
                        reader.Deploydevice_no = i * 2 + 1;
                        reader.Deploydevicename = controller.Deploydevicename;
                        reader.Isdelete = "1";
                        reader.Eemessage = StringList[i];
                        reader.DoInsert();
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is shown as a message and ends the save at that step.
                CommMsg.Myinformation(e.Message);
            }
        }

        public void LoadParameterFromDB(TreeNodeDeviceProfile inTN_DP, ref byte[] outData)
        {
            if (null == inTN_DP) return;
            try
            {
                if (!SelectDevice(inTN_DP.DeviceProfile)) return;
                // outData keeps the caller's value when nothing is stored.
                if (!string.IsNullOrEmpty(_DD.Eedata))
                    outData = CommMsg.HexStrToBytes(_DD.Eedata.Replace(" ", ""));

                // Sorting by number makes the texts come out in door order.
                DataSet ds = _op.ExecuteQuery("SELECT DeployDevice_No, EEMessage FROM DeployDevice WHERE Dep_DeployDevice_Id=? ORDER BY DeployDevice_No",
                    Operation.NewParameter("@Dep_DeployDevice_Id", _DD.Deploydevice_id));
                List<string> list = new List<string>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Only odd numbers are reader rows; even-numbered children are skipped. For
                    // example, children 1, 2 and 3 give [text of 1, text of 3], which is padded
                    // below to four entries.
                    if (Convert.ToInt32(dr["DeployDevice_No"]) % 2 == 1)
                        list.Add(dr["EEMessage"].ToString());
                }
                // one text per door of the screen's four; a door with no reader row yet is not in use
                while (list.Count < 4)
                    list.Add(string.Empty);
                // StringList is replaced only when the whole read succeeds; after an exception it
                // keeps its old value.
                StringList = list;
            }
            catch (Exception e)
            {
                CommMsg.Myinformation(e.Message);
            }
        }

        public byte[] GetEE_Continue(DeviceProfile inDeviceProfile)
        {
            // Returns null when the controller has no row or its EEContinue is empty.
            return GetEE(inDeviceProfile, d => d.Eecontinue);
        }

        public void SetEE_Continue(DeviceProfile inDeviceProfile, byte[] inEE_C)
        {
            // SetEE ignores a null block.
            SetEE(inDeviceProfile, inEE_C, (d, s) => d.Eecontinue = s);
        }
    }
}
