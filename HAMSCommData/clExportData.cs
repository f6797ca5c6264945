using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using BusinessObjectAccess;
using CommLibrary;

namespace HAMSCommData
{
    /// <summary>
    /// The monitor's scheduled exports (ScheduleAuto jobs 1 and 4): the swipes of PubEvent to a
    /// text file, one line per swipe, in the fields that ScheduleExport sets out.
    /// </summary>
    public static class clExportData
    {
        private static readonly string[] DefaultFields = { "eventDate", "eventTime", "eventCard", "personID", "personName", "deviceL1ID", "readerNo", "eventCode", "InOut" };

        /// <summary>
        /// Job 1: today's swipes to the day's file (ScheduleExportFolder + the date in
        /// ScheduleExportByDateFmt + ScheduleExportFileExt when ScheduleExportByDate is "Y", else
        /// ScheduleExportFile).
        /// </summary>
        public static string FuncExportPerDay(string sScheduleAutoId, string sJob)
        {
            string sToday = DateTime.Now.ToString("yyyy/MM/dd");
            string sFile = clHamsConfig.ScheduleExportByDate == "Y"
                ? Path.Combine(clHamsConfig.ScheduleExportFolder, DateTime.Now.ToString(clHamsConfig.ScheduleExportByDateFmt) + clHamsConfig.ScheduleExportFileExt)
                : clHamsConfig.ScheduleExportFile;
            return Export(sScheduleAutoId, sJob, sToday, sToday, sFile);
        }

        /// <summary>
        /// Job 4: the swipes after the last export day (ScheduleLastExportDate) up to today, to
        /// ScheduleExportFile; today becomes the last export day.
        /// </summary>
        public static string FuncExport(string sScheduleAutoId, string sJob)
        {
            string sToday = DateTime.Now.ToString("yyyy/MM/dd");
            DateTime dLast;
            string sFrom = DateTime.TryParse(clHamsConfig.ScheduleLastExportDate, out dLast) ? dLast.AddDays(1).ToString("yyyy/MM/dd") : "0000/00/00";
            string sResult = Export(sScheduleAutoId, sJob, sFrom, sToday, clHamsConfig.ScheduleExportFile);
            clHamsConfig.ScheduleLastExportDate = sToday;
            new XmlINI().SaveKey("ScheduleLastExportDate", sToday);
            return sResult;
        }

        private static string Export(string sScheduleAutoId, string sJob, string sFrom, string sTo, string sFile)
        {
            Operation op = new Operation();
            // The fields: ScheduleExport rows in order (a PubEvent column, or a fixed value; a
            // length pads or cuts the field to that width, and then the fields join with no separator).
            DataSet dsFields = op.ExecuteQuery("SELECT ExportFieldColumn, ExportFieldValue, ExportFieldLen FROM ScheduleExport ORDER BY ScheduleExport_Id");
            List<string[]> fields = new List<string[]>();
            foreach (DataRow dr in dsFields.Tables[0].Rows)
                fields.Add(new[] { dr["ExportFieldColumn"].ToString(), dr["ExportFieldValue"].ToString(), dr["ExportFieldLen"].ToString() });
            if (fields.Count == 0)
                foreach (string f in DefaultFields) fields.Add(new[] { f, "", "" });
            bool bFixed = fields.TrueForAll(f => f[2].Trim().Length > 0);

            // The controllers of the job (ScheduleExportDevice), all when it lists none.
            DataSet dsDevices = op.ExecuteQuery("SELECT ExportDevice_Id FROM ScheduleExportDevice WHERE ScheduleDevice_Id=?", Operation.NewParameter("@id", sScheduleAutoId));
            List<string> devices = new List<string>();
            foreach (DataRow dr in dsDevices.Tables[0].Rows) devices.Add(dr["ExportDevice_Id"].ToString());

            string sErr = "";
            DataSet dsEvents = ConnectionData.AccessDB.Query_Monitor("SELECT * FROM PubEvent WHERE eventCard<>'' AND eventDate BETWEEN '" + sFrom.Replace("'", "''") + "' AND '" + sTo.Replace("'", "''") + "' ORDER BY eventDate, eventTime", ref sErr);
            DataTable dtOut = new DataTable();
            for (int i = 0; i < fields.Count; i++) dtOut.Columns.Add("F" + i);
            if (dsEvents.Tables.Count > 0)
            {
                foreach (DataRow ev in dsEvents.Tables[0].Rows)
                {
                    if (devices.Count > 0 && !devices.Contains(ev["deviceL1ID"].ToString())) continue;
                    object[] line = new object[fields.Count];
                    for (int i = 0; i < fields.Count; i++)
                    {
                        string v = fields[i][0].Length > 0 && ev.Table.Columns.Contains(fields[i][0]) ? ev[fields[i][0]].ToString() : fields[i][1];
                        int len;
                        if (int.TryParse(fields[i][2], out len) && len > 0) v = v.Length > len ? v.Substring(0, len) : v.PadRight(len);
                        line[i] = v;
                    }
                    dtOut.Rows.Add(line);
                }
            }
            DataSet dsOut = new DataSet();
            dsOut.Tables.Add(dtOut);
            string sResult = DateTime.Now.ToString("HH:mm") + "-->Export " + dtOut.Rows.Count.ToString();
            if (dtOut.Rows.Count > 0 && !new DataSetFunction().SaveToTextEx(dsOut, sFile, bFixed ? "" : ",", "", false, ref sErr))
                sResult = DateTime.Now.ToString("HH:mm") + "-->Export " + sErr;
            op.ExecuteNoQuery("UPDATE ScheduleAuto SET LastRunDate=?, LastRunResult=? WHERE ScheduleAuto_Id=?",
                Operation.NewParameter("@d", DateTime.Now.ToString("yyyy/MM/dd")), Operation.NewParameter("@r", sResult), Operation.NewParameter("@id", sScheduleAutoId));
            return sResult;
        }
    }
}
