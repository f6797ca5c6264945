/*
 * Reads card events from CardEvent with duplicate rows removed, filtered and sorted by the base
 * class's WhereList and OrderByList. DeployDeviceName is DeployDeviceName3, or DeployDeviceName1
 * when that is NULL. Each call opens and disposes its own DBAccessor.
 */
using System.Data;

namespace BusinessObjectMssql
{
    public class Garbetix3_CardEvent : BusinessObjectMssql
    {
        public override DataSet  DoSelect()
        {
            this.SqlStr = "SELECT DISTINCT Event_Date, Event_Time, EventCode_Id, DeployDevice_Id, DoorId, Card_Id, UserId, Emp_CName, Dep_Id, Dep_Name, NODEID, DeployDeviceName1, DeployDeviceName2, DeployDeviceName3, isnull(DeployDeviceName3, DeployDeviceName1) as DeployDeviceName";
            this.SqlStr = this.SqlStr + " FROM             CardEvent ";
            this.SqlStr = this.SqlStr + this.BindWhere() + this.BindOrder();

            PersistentMSsql.DBAccessor objDBAccessor = new PersistentMSsql.DBAccessor(this.ConnStr);
            DataSet ds = new DataSet();
            objDBAccessor.ExecuteQuery(this.SqlStr, CommandType.Text, null, ref ds);
            objDBAccessor.Dispose();
            return ds;

        }


    }
}
