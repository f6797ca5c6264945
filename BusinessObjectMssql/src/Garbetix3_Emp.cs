/*
 * Reads employees from Emp through the shared WHERE and ORDER BY builders, and separately fetches
 * one employee's PicData from Emp_ext by id. The photo query ignores WhereList and OrderByList and
 * binds the id as a parameter instead.
 */
using System.Data;
using System.Data.SqlClient;

namespace BusinessObjectMssql
{
    public class Garbetix3_Emp:BusinessObjectMssql
    {
        public override DataSet DoSelect()
        {
            this.SqlStr = "SELECT Emp_Id, Dep_Id, Emp_No, Emp_CName, Emp_EName FROM Emp";
            this.SqlStr = this.SqlStr + this.BindWhere() + this.BindOrder();

            PersistentMSsql.DBAccessor objDBAccessor = new PersistentMSsql.DBAccessor(this.ConnStr);
            DataSet ds = new DataSet();
            objDBAccessor.ExecuteQuery(this.SqlStr, CommandType.Text, null, ref ds);
            objDBAccessor.Dispose();
            return ds;
        }

        //添加人员选择照片
        public DataSet DoSelectEmpPIC(string sEmpId )
        {
            this.SqlStr = "SELECT Emp_Id,PicData from Emp_ext  where 1=1  and Emp_Id=@EmpId ";
            // A null id is bound as an empty string, so the query still runs and only matches an
            // empty Emp_Id.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@EmpId", sEmpId ?? string.Empty) };
            PersistentMSsql.DBAccessor objDBAccessor = new PersistentMSsql.DBAccessor(this.ConnStr);
            DataSet ds = new DataSet();
            objDBAccessor.ExecuteQuery(this.SqlStr, CommandType.Text, parameters, ref ds);
            objDBAccessor.Dispose();
            return ds;
        }

    }
}
