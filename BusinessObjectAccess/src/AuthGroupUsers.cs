/*
 * Maps one row of the AuthGroupUsers table onto four string fields and runs insert, update,
 * delete, list, single-row and table-creation statements against it. Each method opens its own
 * DBAccessor on the inherited ConnStr, stores the SQL it builds in the inherited SqlStr, executes
 * it, disposes the accessor and returns a count or a DataSet. Callers set the properties first:
 * insert and update send all four fields, while delete and DoSelectOne use only _pkey. DoSelectOne
 * writes the fetched row back into the fields, so a later DoUpdate sends those values unless they
 * are changed in between.
 */
using System.Data;
using System.Data.OleDb;
using PersistentAccess;

namespace BusinessObjectAccess
{
    /// <summary>
    /// AuthGroupUsers 的摘要描述
    /// </summary>
    public class AuthGroupUsers : BusinessObjectAccess
    {
        #region "Class properties"
        private string _pkey = string.Empty;
        private string _aut_pkey = string.Empty;
        private string _emp_id = string.Empty;
        private string _emp_cname = string.Empty;
        #endregion

        #region "Class Constructors"
        public AuthGroupUsers()
        {
        }
        #endregion

        #region "get&set"

        /// <summary>
        /// pkey的存取
        /// </summary>
        public string Pkey
        {
            set { _pkey = value; }
            get { return _pkey; }
        }

        /// <summary>
        /// aut_pkey的存取
        /// </summary>
        public string Aut_pkey
        {
            set { _aut_pkey = value; }
            get { return _aut_pkey; }
        }

        /// <summary>
        /// emp_id的存取
        /// </summary>
        public string Emp_id
        {
            set { _emp_id = value; }
            get { return _emp_id; }
        }

        /// <summary>
        /// emp_cname的存取
        /// </summary>
        public string Emp_cname
        {
            set { _emp_cname = value; }
            get { return _emp_cname; }
        }
        #endregion

        #region "Class Methods"


        public override int DoInsert()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            SqlStr = " insert into AuthGroupUsers " +
                     " (PKey,Aut_Pkey,Emp_Id,Emp_CName) " +
                     " values(@PKey,@Aut_Pkey,@Emp_Id,@Emp_CName) ";
            // The OLE DB provider binds parameters by position rather than by name, so this array
            // must follow the placeholder order in VALUES; the lowercase names need not match the
            // SQL spelling.
            OleDbParameter[] parameters = new OleDbParameter[]{
				dba.MakeInParam("@pkey",OleDbType.VarChar,10,_pkey),
				dba.MakeInParam("@aut_pkey",OleDbType.VarChar,20,_aut_pkey),
				dba.MakeInParam("@emp_id",OleDbType.VarChar,10,_emp_id),
				dba.MakeInParam("@emp_cname",OleDbType.VarChar,20,_emp_cname)   };
            int rowCount = dba.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
            dba.Dispose();
            return rowCount;
        }

        public override int DoUpdate()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            // The "where 1=1" lets the key test be appended as an "and" clause; all rows whose
            // PKey equals _pkey are changed, and the accessor's count is returned.
            SqlStr = " update  AuthGroupUsers set " +
                     " Aut_Pkey=@Aut_Pkey,Emp_Id=@Emp_Id,Emp_CName=@Emp_CName " +
                     " where 1=1 " +
                     " and PKey=@PKey ";
            // Because binding is positional, the key goes last to line up with the WHERE
            // placeholder after the three SET placeholders; putting it first would write _pkey
            // into Aut_Pkey and match PKey against _emp_cname.
            OleDbParameter[] parameters = new OleDbParameter[]{
				dba.MakeInParam("@aut_pkey",OleDbType.VarChar,20,_aut_pkey),
				dba.MakeInParam("@emp_id",OleDbType.VarChar,10,_emp_id),
				dba.MakeInParam("@emp_cname",OleDbType.VarChar,20,_emp_cname),
				dba.MakeInParam("@pkey",OleDbType.VarChar,10,_pkey)   };
            int rowCount = dba.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
            dba.Dispose();
            return rowCount;
        }

        public override int DoDelete()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            SqlStr = " delete from " +
                     "  AuthGroupUsers " +
                     " where 1=1 " +
                     " and PKey=@PKey";
            OleDbParameter[] parameters = new OleDbParameter[] { dba.MakeInParam("@pkey", OleDbType.VarChar, 10, _pkey) };
            int rowCount = dba.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
            dba.Dispose();
            return rowCount;
        }


        /// <summary>
        /// BindWhere and BindOrder text is appended straight after FROM with no parameters; this
        /// overload returns a new DataSet and drops the row count.
        /// </summary>
        public override DataSet DoSelect()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            SqlStr = " select  PKey,Aut_Pkey,Emp_Id,Emp_CName " +
                     " from AuthGroupUsers " +
                     " ";
            SqlStr = SqlStr + BindWhere() + BindOrder();
            DataSet ds = new DataSet();
            dba.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            dba.Dispose();
            return ds;
        }


        /// <summary>
        /// Same query as DoSelect(), but fills the caller's DataSet and returns the accessor's row
        /// count.
        /// </summary>
        public override int DoSelect(ref DataSet ds)
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            SqlStr = " select  PKey,Aut_Pkey,Emp_Id,Emp_CName " +
                     " from AuthGroupUsers " +
                     " ";
            SqlStr = SqlStr + BindWhere() + BindOrder();
            int rowCount = dba.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            dba.Dispose();
            return rowCount;
        }

        /// <summary>
        /// 取回單筆物件資料集
        /// </summary>
        /// <returns>傳回影響的資料筆數</returns>
        public override int DoSelectOne()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            SqlStr = " select PKey,Aut_Pkey,Emp_Id,Emp_CName " +
                     " from AuthGroupUsers " +
                     " where 1=1 " +
                     " and PKey=@PKey ";
            OleDbParameter[] parameters = new OleDbParameter[] { dba.MakeInParam("@pkey", OleDbType.VarChar, 10, _pkey) };
            DataSet ds = new DataSet();
            int rowCount = dba.ExecuteQuery(SqlStr, CommandType.Text, parameters, ref ds);
            dba.Dispose();
            // When no row matches, the fields keep their earlier values, so callers should check
            // the returned count rather than the properties.
            if (rowCount > 0)
            {
                // DataTable column lookup ignores case when no two columns differ only by case, so
                // "pkey" finds PKey; ToString turns a database null into an empty string.
                _pkey = ds.Tables[0].Rows[0]["pkey"].ToString();
                _aut_pkey = ds.Tables[0].Rows[0]["aut_pkey"].ToString();
                _emp_id = ds.Tables[0].Rows[0]["emp_id"].ToString();
                _emp_cname = ds.Tables[0].Rows[0]["emp_cname"].ToString();
            }
            return rowCount;
        }


        #region "Get DB Broker & ParameterList"

        /// <summary>
        /// Sends DDL with an empty parameter array; the TEXT sizes 10, 20, 10, 20 match the VarChar
        /// sizes used when binding each field above.
        /// </summary>
        public int DoCreate()
        {
            DBAccessor dba = new DBAccessor(
                ConnStr
                );
            OleDbParameter[] parameters = new OleDbParameter[] { };
            SqlStr = " CREATE TABLE authgroupusers (pkey TEXT(10), aut_pkey TEXT(20), emp_id TEXT(10), emp_cname TEXT(20)) " +
                     " ";
            int rowCount = dba.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
            dba.Dispose();
            return rowCount;
        }
        #endregion

        #endregion
    }
}
