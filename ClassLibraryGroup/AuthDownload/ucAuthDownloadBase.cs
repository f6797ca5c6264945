/*
 * Shows a family's top-level controllers in a checked grid and downloads cards to each checked
 * one. A run opens the device's channel, erases its cards when downloading in full, and asks
 * GetCards for the records. It then adds or deletes each card, writes the result into AuthDevice
 * and logs it, closing the channel on every path. The stop button sets a flag that is read between
 * devices and between cards. Application.DoEvents in the card loop lets that click be handled
 * mid-run. Derived classes supply the filter and the device commands.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BusinessObjectAccess;
using CommLibrary;
using MultiLanguage;
using SDKLibrary;

namespace ClassLibraryGroup.AuthDownload
{
    /// <summary>
    /// 權限下載: downloads the granted cards (clGetDeviceAuthInfo) to the checked controllers of
    /// one family, in full (the device's cards erased first) or only the changes, and records each
    /// card's result in AuthDevice: OK, X (failed), or the row removed once a delete is done
    /// (DELOK). doDirectDL presets the mode and, for an automatic run, starts it at once;
    /// finishjobok is raised when a run ends. The family classes supply the device commands.
    /// </summary>
    public abstract partial class ucAuthDownloadBase : HDLanguageUserControl
    {
        public delegate void finishjob();
        /// <summary>
        /// Raised from DoDownload's finally block, so it fires after every run that found the
        /// grid's table, even one ended by an exception.
        /// </summary>
        public event finishjob finishjobok;

        protected Operation op = new Operation();
        protected const int TIMEOUT = 3000;
        private bool _stopDownload = false;
        /// <summary>
        /// Only decides whether doDirectDL starts the timer.
        /// </summary>
        private bool bIsAutoDL = false;

        protected ucAuthDownloadBase()
        {
            InitializeComponent();
            // the download button's text of the download controls' language entries, else its name
            string sText = CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "", "tsbDownLoad");
            tsbDownLoad.Text = string.IsNullOrEmpty(sText) ? tsbDownLoad.Name : sText;
            // LoadDevices calls the abstract DeviceTypeWhere before the derived constructor's body
            // has run, so that property must not depend on state set there.
            LoadDevices();
        }

        /// <summary>The WHERE condition on DeviceType_Id that picks the family's controllers.</summary>
        protected abstract string DeviceTypeWhere { get; }
        /// <summary>
        /// 0 means the channel opened. The handle it returns is passed to every later call and to
        /// CloseDevice.
        /// </summary>
        protected abstract int OpenDevice(string sAddress, int iPort, ref uint ioHandle);
        protected abstract void CloseDevice(uint inHandle);
        /// <summary>Erases every card of the device; 0 when done.</summary>
        protected abstract int DeleteAllCards(uint inHandle, int iNode);
        protected abstract int DeleteCard(uint inHandle, int iNode, NormalCard inCard);
        protected abstract int AddCard(uint inHandle, int iNode, NormalCard inCard);

        /// <summary>The cards to send to one device.</summary>
        protected virtual NormalCard[] GetCards(DataRow drDevice, bool bAll)
        {
            clGetDeviceAuthInfo authInfo = new clGetDeviceAuthInfo();
            authInfo.SDeviceType = drDevice["DeviceType_Id"].ToString();
            // Both door PIN flags are 0, so no card carries a password. The model is set first
            // because RAC-2000 models get one record per time slot.
            return authInfo.doGetDeviceAuth(drDevice["DeployDevice_Id"].ToString(), bAll, 0, 0);
        }

        /// <summary>Lists the family's top-level controllers, all checked.</summary>
        protected void LoadDevices()
        {
            DataSet ds = op.ExecuteQuery("SELECT DeployDevice_Id, DeployDeviceName, DeviceType_Id, DeployDevice_No, DeployDevice_IP, DeployConnType, IP_Port, BaudRate FROM DeployDevice " +
                "WHERE " + DeviceTypeWhere + " AND (Dep_DeployDevice_Id IS NULL OR Dep_DeployDevice_Id='') AND IsDelete='1' ORDER BY SortNo");
            // A query that returns no table still gives an empty grid.
            DataTable dt = ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
            // The check column is added only once and placed first, and every row starts checked.
            if (!dt.Columns.Contains("chk")) dt.Columns.Add("chk", typeof(bool)).SetOrdinal(0);
            foreach (DataRow dr in dt.Rows) dr["chk"] = true;
            dgvDevice.DataSource = dt;
        }

        public void doDirectDL(bool bIsDiff, bool bAutoDL)
        {
            bIsAutoDL = bAutoDL;
            rdbDiffDownLoad.Checked = bIsDiff;
            rdbAllDownLoad.Checked = !bIsDiff;
            // The timer (Interval 500) starts the run later, from the message loop.
            if (bIsAutoDL)
                timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off before the run because DoEvents in the card loop could otherwise let
            // another tick start a second run.
            timer1.Enabled = false;
            DoDownload();
        }

        private void tsbDownLoad_Click(object sender, EventArgs e)
        {
            DoDownload();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            _stopDownload = true;
        }

        public void DoDownload()
        {
            DataTable dt = dgvDevice.DataSource as DataTable;
            if (dt == null) return;
            // Commits a check box still being edited, so that Select below sees its value.
            dgvDevice.EndEdit();
            bool bAll = rdbAllDownLoad.Checked;
            _stopDownload = false;
            tsbDownLoad.Enabled = false;
            btnStop.Enabled = true;
            try
            {
                DataRow[] devices = dt.Select("chk = true");
                for (int i = 0; i < devices.Length && !_stopDownload; i++)
                {
                    DownloadDevice(devices[i], bAll);
                    // With 3 devices the bar reads 33, 66, then 100.
                    progressBarDownload.Value = 100 * (i + 1) / devices.Length;
                }
            }
            finally
            {
                tsbDownLoad.Enabled = true;
                btnStop.Enabled = false;
                progressBarDownload.Value = 0;
                if (finishjobok != null) finishjobok();
            }
        }

        private void DownloadDevice(DataRow drDevice, bool bAll)
        {
            string sTag = drDevice["DeployDeviceName"].ToString() + "(" + drDevice["DeployDevice_IP"].ToString() + ")";
            int iPort = 0;
            // Connection type "1" passes the baud rate in the port argument, and other types pass
            // the IP port. Text that is not a number leaves 0.
            int.TryParse(drDevice[drDevice["DeployConnType"].ToString().Trim() == "1" ? "BaudRate" : "IP_Port"].ToString(), out iPort);
            int iNode = Convert.ToInt32(drDevice["DeployDevice_No"]);
            uint hChannel = 0;
            int iRet = OpenDevice(drDevice["DeployDevice_IP"].ToString(), iPort, ref hChannel);
            // A device that does not open is logged and skipped, and its AuthDevice rows stay as
            // they were.
            if (iRet != 0)
            {
                AppLog(sTag + " " + CommMsg.GetText("LorsaTiaV4", "ucRAC2000DownLoad", "STRING", "STR_Rac2000Download_016") + ":" + iRet.ToString());
                return;
            }
            try
            {
                if (bAll)
                {
                    iRet = DeleteAllCards(hChannel, iNode);
                    AppLog(sTag + " " + CommMsg.GetTextSTRINGS("STR_Rac2000ELDownload_030") + ":" + iRet.ToString());
                    // A failed erase ends this device before GetCards runs, so its AuthDevice rows
                    // are not replaced.
                    if (iRet != 0) return;
                }
                // Called after the erase. In full mode the default GetCards also replaces the
                // device's stored AuthDevice rows.
                NormalCard[] cards = GetCards(drDevice, bAll);
                foreach (NormalCard card in cards)
                {
                    if (_stopDownload) break;
                    Application.DoEvents();
                    NormalCard nc = card;
                    // After a full erase the delete records have nothing left to remove.
                    iRet = nc.DeleteOnly ? (bAll ? 0 : DeleteCard(hChannel, iNode, nc)) : AddCard(hChannel, iNode, nc);
                    // DLStatus becomes DELOK or ADD on success, or else the error number as text,
                    // which UpdateAuthDevice stores.
                    if (iRet == 0)
                        nc.DLStatus = nc.DeleteOnly ? "DELOK" : "ADD";
                    else
                        nc.DLStatus = iRet.ToString();
                    UpdateAuthDevice(nc, iRet == 0);
                    AppLog(sTag + " " + nc.CardID + " " + nc.DLStatus);
                }
            }
            finally
            {
                // Runs on early returns and on exceptions as well, so the channel opened above is
                // closed on every path out of the try.
                CloseDevice(hChannel);
            }
        }

        /// <summary>Writes one card's result into AuthDevice.</summary>
        private void UpdateAuthDevice(NormalCard nCard, bool bOK)
        {
            string sWhere = " WHERE Emp_Id=? AND Card_Id=? AND DeployDevice_Id=?";
            System.Data.OleDb.OleDbParameter[] ps = new System.Data.OleDb.OleDbParameter[]
            {
                Operation.NewParameter("@Emp_Id", nCard.EmpID), Operation.NewParameter("@Card_Id", nCard.CardID), Operation.NewParameter("@DeployDevice_Id", nCard.DeviceID)
            };
            // A completed delete removes the card's row instead of flagging it.
            if (bOK && nCard.DLStatus == "DELOK")
            {
                op.ExecuteNoQuery("DELETE FROM AuthDevice" + sWhere, ps);
                return;
            }
            // OleDb parameters bind by position to the ? marks, so the four SET values come first
            // and the three key values are copied after them.
            System.Data.OleDb.OleDbParameter[] all = new System.Data.OleDb.OleDbParameter[ps.Length + 4];
            // Time and date are stored as text in HH:mm:ss and yyyy-MM-dd form.
            all[0] = Operation.NewParameter("@LastSuccessTime", DateTime.Now.ToString("HH:mm:ss"));
            all[1] = Operation.NewParameter("@LastSuccessDate", DateTime.Now.ToString("yyyy-MM-dd"));
            // DLFlag is OK or X; a failed delete also ends up here and is flagged X.
            all[2] = Operation.NewParameter("@DLFlag", bOK ? "OK" : "X");
            all[3] = Operation.NewParameter("@DLStatus", nCard.DLStatus);
            Array.Copy(ps, 0, all, 4, ps.Length);
            op.ExecuteNoQuery("UPDATE AuthDevice SET LastSuccessTime=?, LastSuccessDate=?, DLFlag=?, DLStatus=?" + sWhere, all);
        }

        private void AppLog(string loginfo)
        {
            // The newest entry goes on top, and past 1000 entries the oldest one is dropped.
            lbInfo.Items.Insert(0, DateTime.Now.ToString("HH:mm:ss") + " " + loginfo);
            if (lbInfo.Items.Count > 1000) lbInfo.Items.RemoveAt(1000);
        }
    }
}
