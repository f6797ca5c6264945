using System;
using System.Data;
using System.Windows.Forms;

namespace WCLPatrol
{
    /// <summary>
    /// Patrol watch of the monitor: today's patrol schedule (PatrolSchedul) with the last
    /// patrol swipe of each patrol card.
    /// </summary>
    public class ucPatrolWatch : UserControl
    {
        public DataGridView dgvPatrol = new DataGridView();
        private readonly DataTable dtPatrol = new DataTable();

        public ucPatrolWatch()
        {
            Name = "ucPatrolWatch";
            foreach (string col in new[] { "PatrolPeople", "PatrolCard_Id", "StartPatrolTime", "EndPatrolTime", "EmpName", "SwipeTime", "DeviceId" })
                dtPatrol.Columns.Add(col);
            dgvPatrol.Name = "dgvPatrol";
            dgvPatrol.Dock = DockStyle.Fill;
            dgvPatrol.ReadOnly = true;
            dgvPatrol.AllowUserToAddRows = false;
            dgvPatrol.DataSource = dtPatrol;
            Controls.Add(dgvPatrol);
        }

        /// <summary>
        /// Loads today's schedule: the PatrolSchedul rows of this weekday (1 = Monday ... 7 =
        /// Sunday) that are not deleted.
        /// </summary>
        public void BindPatrolData()
        {
            int week = (int)DateTime.Now.DayOfWeek;
            DataSet ds = ConnectionData.AccessDB.Query("SELECT PatrolPeople, PatrolCard_Id, StartPatrolTime, EndPatrolTime FROM PatrolSchedul WHERE IsDelete='1' AND SchedulWeek='"
                + (week == 0 ? 7 : week).ToString() + "' ORDER BY StartPatrolTime");
            dtPatrol.Rows.Clear();
            if (ds == null || ds.Tables.Count == 0) return;
            foreach (DataRow dr in ds.Tables[0].Rows)
                dtPatrol.Rows.Add(dr["PatrolPeople"], dr["PatrolCard_Id"], dr["StartPatrolTime"], dr["EndPatrolTime"], "", "", "");
        }

        /// <summary>
        /// A patrol swipe: fills the schedule rows of its card, or adds a row when the card has
        /// none. Called from the polling thread.
        /// </summary>
        public void AddPollingData(classPatrolMonitor patrol)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => AddPollingData(patrol)));
                return;
            }
            bool found = false;
            foreach (DataRow dr in dtPatrol.Rows)
            {
                if (dr["PatrolCard_Id"].ToString() != patrol.CardId) continue;
                dr["EmpName"] = patrol.EmpName;
                dr["SwipeTime"] = patrol.SwipeTime;
                dr["DeviceId"] = patrol.DeviceId;
                found = true;
            }
            if (!found)
                dtPatrol.Rows.Add("", patrol.CardId, "", "", patrol.EmpName, patrol.SwipeTime, patrol.DeviceId);
        }
    }
}
