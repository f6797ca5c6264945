/*
 * Reads Dep_No, Dep_Id and Dep_Name from the dep table, filtered and ordered by the base class's
 * WhereList and OrderByList, into a DataSet through a DBAccessor opened and disposed per call.
 */
using System.Data;
using System.Data.SqlClient;
using CommLibrary;

namespace BusinessObjectMssql
{
    public class Garbetix3_Dep:BusinessObjectMssql
    {
        public override DataSet DoSelect()
        {
            this.SqlStr = "SELECT Dep_No, Dep_Id, Dep_Name FROM dep ";
            this.SqlStr = this.SqlStr + this.BindWhere() + this.BindOrder();

            PersistentMSsql.DBAccessor objDBAccessor = new PersistentMSsql.DBAccessor(this.ConnStr);
            DataSet ds = new DataSet();
            objDBAccessor.ExecuteQuery(this.SqlStr, CommandType.Text, null, ref ds);
            objDBAccessor.Dispose();
            return ds;

        }


    }
}
