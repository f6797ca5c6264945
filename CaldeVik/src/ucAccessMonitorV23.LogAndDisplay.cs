/*
 * Display and logging helpers of the access monitor, some of them called from the polling thread:
 * the log write serializes on objlock, and the controller-name update moves onto the UI thread
 * with BeginInvoke.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using MultiLanguage;

namespace CaldeVik
{
    public partial class ucAccessMonitorV23 : HDLanguageUserControl
    {
        /// <summary>
        /// 事件表格的欄位 (doRefreshScreen 填入): 讀卡機所屬控制器, 地點, 人名, 卡號, 時間, 事件.
        /// </summary>
        private void AddColumns(DataTable table)
        {
            // These names must match the DataPropertyName values that SetEventColumns gives the
            // grids, because those grids do not auto-generate columns.
            table.Columns.Add("deviceL1Name");
            table.Columns.Add("address");
            table.Columns.Add("personName");
            table.Columns.Add("Card");
            table.Columns.Add("Date");
            table.Columns.Add("Event");
        }

        /// <summary>
        /// 監控記錄寫入 EventLogs\yyyyMMdd.log (建構時清除 30 天前的檔案).
        /// </summary>
        private void AppendTxtLog(string sLog)
        {
            // The lock keeps appends from different threads from interleaving within the file.
            lock (objlock)
            {
                try
                {
                    string sPath = Application.StartupPath + @"\EventLogs";
                    if (!Directory.Exists(sPath)) Directory.CreateDirectory(sPath);
                    // The file name uses the current date, so a write just after midnight starts a
                    // new day's file.
                    File.AppendAllText(sPath + @"\" + DateTime.Now.ToString("yyyyMMdd") + ".log",
                        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", cultinfo) + "," + sLog + Environment.NewLine);
                }
                catch (IOException) { }
            }
        }

        /// <summary>
        /// 停止接收: 結束輪詢, 恢復接收按鈕.
        /// </summary>
        private async void tsmStopAll_Click(object sender, EventArgs e)
        {
            // Disabled before the await so that another click cannot start a second stop while
            // polling winds down.
            tsmStopAll.Enabled = false;
            await StopPollingAsync();
            status(true);
        }

        /// <summary>
        /// 顯示目前輪詢中的控制器名稱.
        /// </summary>
        public void RefresgDeployDeviceName(string sDeployDeviceName)
        {
            // A ToolStripTextBox is not a Control, so the check uses its hosted Control;
            // BeginInvoke returns without waiting for the UI thread.
            if (tstbDeployDeviceName.Control.InvokeRequired)
                tstbDeployDeviceName.Control.BeginInvoke((MethodInvoker)(() => tstbDeployDeviceName.Text = sDeployDeviceName));
            else
                tstbDeployDeviceName.Text = sDeployDeviceName;
        }

        /// <summary>
        /// RAC-2200 回傳的讀卡機編號由 0 起算 (16 進位), 轉為由 1 起算的讀卡機編號 (DeployDevice_NO).
        /// </summary>
        private string ConvertRAC2200ReaderID(string sReaderID)
        {
            int iReader;
            // Example: " 0A" trims and parses as 10, giving "11"; text that is not hex is returned
            // unchanged.
            if (!int.TryParse(sReaderID.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out iReader))
                return sReaderID;
            return (iReader + 1).ToString();
        }
    }
}
