using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using BusinessObjectAccess;
using ClassLibraryGroup.DeviceProfiles;
using CommLibrary;
using MultiLanguage;
using SDKLibrary.CommunicateTools;

namespace WCLDevice24
{
    /// <summary>
    /// What the Universal-command screens (ucHAC4200N, ucRAC510, ucRAC512) do alike: the readers'
    /// in/out choices and stored values, the stored blocks of a reader, a connection test.
    /// </summary>
    internal static class clUniReaderSetting
    {
        /// <summary>主/副讀頭 進出: the choices (once) and the stored R0INOUT/R1INOUT; reader 0 in, 1 out when unset.</summary>
        public static void LoadInOut(string inName, string inObjid, ComboBox ioReader0, ComboBox ioReader1)
        {
            foreach (ComboBox cb in new ComboBox[] { ioReader0, ioReader1 })
            {
                if (cb.Items.Count > 0) continue;
                cb.Items.Add(HDLanguageResource.GetControlText(inName, "f96019", "INOUT"));
                cb.Items.Add(HDLanguageResource.GetControlText(inName, "f96020", "INOUT"));
            }
            if (inObjid == null)
                return;
            DataSet ds = new Operation().ExecuteQuery("select R0INOUT,R1INOUT from DeployDevice where DeployDevice_Id=?",
                new OleDbParameter("@DeployDevice_Id", inObjid));
            try
            {
                ioReader0.SelectedIndex = Convert.ToInt16(ds.Tables[0].Rows[0]["R0INOUT"].ToString());
                ioReader1.SelectedIndex = Convert.ToInt16(ds.Tables[0].Rows[0]["R1INOUT"].ToString());
            }
            catch
            {
                ioReader0.SelectedIndex = 0;
                ioReader1.SelectedIndex = 1;
            }
        }

        /// <summary>主/副讀頭 進出 stored as LoadInOut reads them.</summary>
        public static void SaveInOut(string inObjid, ComboBox inReader0, ComboBox inReader1)
        {
            new Operation().ExecuteNoQuery("update DeployDevice set R0INOUT=?, R1INOUT=? where DeployDevice_Id=?",
                Operation.NewParameter("@R0INOUT", inReader0.SelectedIndex.ToString()),
                Operation.NewParameter("@R1INOUT", inReader1.SelectedIndex.ToString()), Operation.NewParameter("@DeployDevice_Id", inObjid));
        }

        /// <summary>
        /// A reader's stored blocks (door IO, MCODE, UI format) and its user password switch into
        /// ioUserPW; the door IO block is parsed into inObj for the next save.
        /// </summary>
        public static void LoadBlocks(CAdd2Db_HTA inDB, DeviceProfile inDP, EvbeVex.clUniRAC510 inObj,
            ref byte[] ioShift, ref byte[] ioData, ref byte[] ioBell, ref int ioPingTime, ComboBox ioUserPW)
        {
            int iError = 0;
            ioShift = inDB.GetEE_Shift(inDP) ?? ioShift;
            ioData = inDB.GetEE_Data(inDP) ?? ioData;
            ioBell = inDB.GetEE_Bell(inDP) ?? ioBell;
            ioPingTime = inDB.GetEE_PingTime(inDP);
            inObj.stUniDoorIO = null;
            if (ioShift.Length >= 15 && ioShift[0] == 0)
                inObj.doGET_DOORIO2104(ioShift, ref iError);
            if (ioPingTime >= 0 && ioPingTime < ioUserPW.Items.Count)
                ioUserPW.SelectedIndex = ioPingTime;
        }

        /// <summary>連線測試: whether the address answers.</summary>
        public static void Ping(string inName, string inAddress)
        {
            int Timeout = 0x64;
            if (CPingUtil.IsIP_Alive(inAddress, ref Timeout))
                CommMsg.Myinformation(HDLanguageResource.GetControlText(inName, "uc68E004", "OK"));
            else
                CommMsg.Myinformation(String.Format("{0}, {1}", HDLanguageResource.GetControlText(inName, "uc68E003", "Failure"), inAddress));
        }
    }
}
