/*
 * Runs the day's scheduled automation jobs for the monitor control. It reads ScheduleAuto rows,
 * filtered by the action type mapped from clHamsInfo.strAuto, or all rows when strAuto is "AUTO".
 * It keeps the rows whose column for today's weekday holds "1" and dispatches each by ActionType
 * to export, time sync, database backup, polling or unused-card cleanup. A job failure is written
 * to the row's LastRunResult and inserted as a ScheduleLog entry. Small helpers also report patrol
 * and device state and reload the patrol view.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


using MultiLanguage;

using CommLibrary;
using HAMSCommData;

using SyviDex;
using EvbeVex;
using BusinessObjectAccess;

namespace CaldeVik
{
    public partial class ucAccessMonitorV23 : HDLanguageUserControl
    {
        /// <summary>
        /// An exception inside one job is caught for that row only, so later rows still run; the
        /// method returns "true" whenever it finishes.
        /// </summary>
        private async Task<string> RunSchJob()
        {
            DateTimeFunction dtfun = new DateTimeFunction();
            string stoday = dtfun.getToday();
            string ssqljob = "";
            // An empty strAuto skips the switch and leaves ssqljob as "", as an unknown value
            // does. In that case the query matches ActionType='' only. For example, "AUTO3"
            // becomes "3".
            if (clHamsInfo.strAuto.Length > 0)
                switch (clHamsInfo.strAuto)
                {
                    case "AUTO1":
                        ssqljob = "1";
                        break;
                    case "AUTO2":
                        ssqljob = "2";
                        break;
                    case "AUTO3":
                        ssqljob = "3";
                        break;
                    case "AUTO4":
                        ssqljob = "4";
                        break;
                    case "AUTO5":
                        ssqljob = "5";
                        break;
                    case "AUTO111070038":    //清理多日未使用卡片
                        ssqljob = "111070038";
                        break;
                    default:
                        ssqljob = "";
                        break;
                }

            string sSQL = "SELECT * FROM ScheduleAuto WHERE ActionType='" + ssqljob + "' ORDER BY AutoStartTime ";
            // "AUTO" is not a switch case, so ssqljob is "" at this point. The comparison ignores
            // case, and this branch replaces the filtered query with one that loads every job.
            if (clHamsInfo.strAuto.ToUpper() == "AUTO")
            {
                sSQL = "SELECT * FROM ScheduleAuto  ORDER BY AutoStartTime ";
            }

            DataSet dsSchData = ConnectionData.AccessDB.Query(sSQL);
            // Any failure reading the first table, such as a null result or a missing table,
            // counts as nothing to run.
            try
            {
                if (dsSchData.Tables[0].Rows.Count == 0)
                    return "true";

            }
            catch
            {
                return "true";
            }

            foreach (DataRow drSch in dsSchData.Tables[0].Rows)
            {
                // The number from calcWeekday picks a column such as "W3". A row runs today only
                // when that column holds "1".
                string sweek = dtfun.calcWeekday(stoday).ToString();
                string srunweek = drSch["W" + sweek].ToString();
                if (srunweek != "1") continue;   //今天不執行
                string sruntime = drSch["AutoStartTime"].ToString();
                string sschautoid = drSch["ScheduleAuto_Id"].ToString();
                string sjob = drSch["ActionType"].ToString();
                string strError = "";

                try
                {
                    ScheduleFunction sfun = new ScheduleFunction();
                    sfun.AutoStartTime = drSch["AutoStartTime"].ToString();
                    switch (sjob)
                    {
                        case "1":
                            clExportData.FuncExportPerDay(sschautoid, "1");
                            break;
                        case "2":
                            this.toolStripMenuItem1.Enabled = false;
                            var vWait = sfun.FuncSyncTimeAsync(sschautoid, bAutoFlag);
                            // Waits at most 10 seconds for the sync. If the sync is still running,
                            // the loop moves on without cancelling it, and the WhenAny result is
                            // not checked.
                            var completedTask = await Task.WhenAny(vWait, Task.Delay(10000)).ConfigureAwait(false);
                            break;
                        case "3":
                            sfun.FuncBackupDB(sschautoid);
                            break;
                        case "4":
                            clExportData.FuncExport(sschautoid, "4");
                            break;
                        case "5":
                            {
                                this.toolStripMenuItem1.Enabled = false;
                                // The flags and the new CancellationTokenSource are set before
                                // polling starts, so stop handlers can cancel it through cts. The
                                // await holds the loop until ReadPollingAsync returns.
                                // tsmStopAll_Click then stops everything, and only after that is
                                // the run time recorded.
                                startPolling = true; //啟動	
                                bSchPolling = true;
                                ConnectionData.AccessDB.iOpen = 1;

                                cts = new CancellationTokenSource();
                                await ReadPollingAsync(cts.Token);
                                tsmStopAll_Click(this, EventArgs.Empty);
                                string sJobDate = dtfun.getToday();
                                string sJobStatus = DateTime.Now.ToString("HH:mm:ss") + "-->Polling ";
                                ConnectionData.AccessDB.ExecuteSql("UPDATE  ScheduleAuto set LastRunDate='" + sJobDate + "', LastRunResult='" + sJobStatus + "' WHERE ScheduleAuto_Id='" + sschautoid + "'");
                            }
                            break;
                        case "111070038":    //清理多日未使用卡片
                            {
                                string sJobDate = dtfun.getToday();
                                string sJobStatus = DateTime.Now.ToString("HH:mm") + "-->CheckUnuseCard ";
                                XmlINI xini = new XmlINI();
                                // Defaults to 2 days when the DaySelect key is absent or
                                // unparsable. Int16.Parse throws on non-numeric text or on values
                                // above 32767, and the empty catch keeps 2.
                                int intSelectDay = 2;
                                try { intSelectDay = Int16.Parse(xini.GetKey("DaySelect", "2")); }
                                catch { }

                                // The run is recorded before the cleanup. If SetUnusedCard throws,
                                // the catch below overwrites LastRunResult with the error message.
                                ConnectionData.AccessDB.ExecuteSql("UPDATE  ScheduleAuto set LastRunDate='" + sJobDate + "', LastRunResult='" + sJobStatus + "' WHERE ScheduleAuto_Id='" + sschautoid + "'");
                                clChkUnUseCard clCheck = new clChkUnUseCard();
                                clCheck.SetUnusedCard(intSelectDay);
                            }
                            break;
                    }
                }
                catch (Exception ex1)
                {
                    strError = ex1.Message;
                    AppendTxtLog(string.Format("{0}:{1}", "tsbReceiveStop", ex1.Message.ToString()));
                    // Single quotes in the message are doubled so it fits inside the SQL string
                    // literal.
                    ConnectionData.AccessDB.ExecuteSql("UPDATE  ScheduleAuto set LastRunDate='" + stoday + "', LastRunResult='" + ex1.Message.ToString().Replace("'", "''") + "' WHERE ScheduleAuto_Id='" + sschautoid + "'");
                }

                // The log entry is marked failed with ActionStatus "0". For a job starting at
                // "08:00" that fails with "timeout", JobDesc is "08:00-->timeout".
                if (strError.Length > 0)
                {
                    BusinessObjectAccess.ScheduleLog sl = new BusinessObjectAccess.ScheduleLog();
                    sl.ActionJobCode = sjob;
                    sl.ActionStatus = "0";
                    sl.JobDesc = sruntime + "-->" + strError;
                    sl.LogDate = stoday;
                    sl.LogId = "";
                    sl.LogTime = dtfun.getNow();
                    sl.ModifyDate = "";
                    sl.ModifyMan = "";
                    sl.ModifyTime = "";
                    sl.DoInsert();
                }

                // Cleared after every row, whether that row ran, was skipped or failed.
                bIsSchedulActive = false;

            }
            toolStripMenuItem1.Enabled = true;
            return "true";

        }

        /// <summary>
        /// Always reports the patrol system as active.
        /// </summary>
        bool isPatrolSystemActive()
        {
            return true;
        }

        /// <summary>
        /// Always reports the device status as true.
        /// </summary>
        bool isDeviceStatus()
        {
            return true;
        }

        void reloadPatrolMonitor()
        {
            // In this mode, each row's DoorConnect cell is blanked and the tab caption is reset
            // before the grid reloads. The other mode rebinds the patrol data instead.
            if (b104070021)
            {
                foreach (DataGridViewRow row in uc104070021.dgvPatrol.Rows)
                {
                    row.Cells["DoorConnect"].Value = "";
                }
                tabPage4.Text = "門鎖狀態";
                uc104070021.LoadData();

            }
            else
            {
                ucPatrol.BindPatrolData();
            }
        }
    }
}
