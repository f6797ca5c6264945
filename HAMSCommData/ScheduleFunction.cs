/*
 * Runs two scheduled jobs and records each run in its ScheduleAuto row. FuncSyncTimeAsync reads
 * the controllers linked to the job through ScheduleSyncTime and, on a background task, sets each
 * one's clock to the current time, counting those whose call returns 0. FuncBackupDB copies
 * HAMS.mdb into a Backup folder under HamsPath, under a name stamped with the time. Both end in
 * Done, which stores today's date and an "HH:mm-->..." result text.
 */
using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using BusinessObjectAccess;
using CommLibrary;
using SDKLibrary.CommunicateTools;

namespace HAMSCommData
{
    /// <summary>
    /// The monitor's scheduled jobs 2 (set the controllers' clocks) and 3 (back up the database);
    /// each notes its run in its ScheduleAuto row.
    /// </summary>
    public class ScheduleFunction
    {
        public string AutoStartTime = "";

        /// <summary>
        /// Job 2: sets the clock of each controller of the job (ScheduleSyncTime) to now.
        /// </summary>
        public Task FuncSyncTimeAsync(string sScheduleAutoId, bool bAuto)
        {
            return Task.Run(() =>
            {
                Operation op = new Operation();
                DataSet ds = op.ExecuteQuery("SELECT d.DeployDevice_Id, d.DeployDevice_IP, d.IP_Port, d.DeployDevice_No FROM ScheduleSyncTime s, DeployDevice d " +
                    "WHERE s.DeployDevice_Id=d.DeployDevice_Id AND s.ScheduleSync_Id=?", Operation.NewParameter("@id", sScheduleAutoId));
                // all counts every linked row, including rows skipped below, so 5 rows with one
                // bad port and 3 replies of 0 give "-->SyncTime 3/5".
                int ok = 0, all = ds.Tables[0].Rows.Count;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    int port, node;
                    // A row whose port or controller number is not an integer is never contacted
                    // and never counted as a success.
                    if (!int.TryParse(dr["IP_Port"].ToString(), out port) || !int.TryParse(dr["DeployDevice_No"].ToString(), out node)) continue;
                    if (CRAC960_DLL.SetDateTime(dr["DeployDevice_IP"].ToString(), port, node, DateTime.Now, clHamsConfig.HAMSTcpTimeout, null) == 0) ok++;
                }
                // Runs on the same background task, only after every controller has been tried.
                Done(op, sScheduleAutoId, "-->SyncTime " + ok.ToString() + "/" + all.ToString());
            });
        }

        /// <summary>
        /// Job 3: copies HAMS.mdb to Backup\HAMS_yyyyMMddHHmmss.mdb beside it.
        /// </summary>
        public void FuncBackupDB(string sScheduleAutoId)
        {
            string sFolder = Path.Combine(clHAMSConnection.HamsPath, "Backup");
            Directory.CreateDirectory(sFolder);
            // The name is exact to the second, so two backups in the same second share a name and
            // the later copy replaces the earlier one.
            string sFile = Path.Combine(sFolder, "HAMS_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".mdb");
            File.Copy(Path.Combine(clHAMSConnection.HamsPath, "HAMS.mdb"), sFile, true);
            Done(new Operation(), sScheduleAutoId, "-->Backup " + Path.GetFileName(sFile));
        }

        private void Done(Operation op, string sScheduleAutoId, string sResult)
        {
            op.ExecuteNoQuery("UPDATE ScheduleAuto SET LastRunDate=?, LastRunResult=? WHERE ScheduleAuto_Id=?",
                Operation.NewParameter("@d", DateTime.Now.ToString("yyyy/MM/dd")), Operation.NewParameter("@r", DateTime.Now.ToString("HH:mm") + sResult),
                Operation.NewParameter("@id", sScheduleAutoId));
        }
    }
}
