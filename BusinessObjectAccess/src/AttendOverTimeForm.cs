/*
 * Maps one overtime request to a row of the AttendOverTimeForm table and back. Callers fill the
 * string properties, then call DoInsert or DoUpdate to write them as parameters, or DoDelete and
 * DoSelect to act on rows picked by the inherited BindWhere text. Every method opens its own
 * DBAccessor on the inherited ConnStr, runs one statement held in SqlStr and disposes the accessor
 * before returning. Insert, update and delete return the ExecuteNonQuery count, and select returns
 * a fresh DataSet filled by ExecuteQuery.
 */
using System;
using CommLibrary;
using System.Data;
using System.Data.OleDb;

namespace BusinessObjectAccess
{
    /// <summary>
    /// All ten column values are held as strings, including the date, the times and the hours. The
    /// Decimal type for hours appears only where DoInsert and DoUpdate build their parameters.
    /// </summary>
    public class AttendOverTimeForm : BusinessObjectAccess
    {

        #region * public members *

        private string _emp_id;//员工ID
        private string _ot_code;//加班代码
        private string _otdate; //加班日期
        private string _otstarttime;//开始时间
        private string _otendtime;//结束时间
        private string _othours;//时数

        private string _otstatus;//状态
        private string _modifyman;//修改者
        private string _modifydate;//修改日期
        private string _modifytime;//修改时间

        public string Emp_Id
        {
            get
            {
                return _emp_id;
            }
            set
            {
                _emp_id = value;
            }
        }
        public string OT_Code
        {
            get
            {
                return _ot_code;
            }
            set
            {
                _ot_code = value;
            }
        }
        public string OTDate
        {
            get
            {
                return _otdate;
            }
            set
            {
                _otdate = value;
            }
        }
        public string OTStartTime
        {
            get
            {
                return _otstarttime;
            }
            set
            {
                _otstarttime = value;
            }
        }
        public string OTEndTime
        {
            get
            {
                return _otendtime;
            }
            set
            {
                _otendtime = value;
            }
        }
        public string OTHours
        {
            get
            {
                return _othours;
            }
            set
            {
                _othours = value;
            }
        }
        public string OTStatus
        {
            get
            {
                return _otstatus;
            }
            set
            {
                _otstatus = value;
            }
        }
        public string ModifyMan
        {
            get
            {
                return _modifyman;
            }
            set
            {
                _modifyman = value;
            }
        }
        public string ModifyDate
        {
            get
            {
                return _modifydate;
            }
            set
            {
                _modifydate = value;
            }
        }
        public string ModifyTime
        {
            get
            {
                return _modifytime;
            }
            set
            {
                _modifytime = value;
            }
        }
        #endregion

        #region * public method *

        /// <summary>
        /// Calls the base DoInsert first, then assigns its own statement to SqlStr, so any earlier
        /// SqlStr value is replaced before anything runs.
        /// </summary>
        public override int DoInsert()
        {
            base.DoInsert();

            // The column list, the VALUES placeholders and the parameter array name the ten fields
            // in the same order. OleDb binds parameters of Text commands by position rather than
            // by name, so a new field goes into the same place in all three.
            SqlStr = " insert into " +
                      " AttendOverTimeForm([Emp_Id],[OT_Code],[OTDate],[OTStartTime],[OTEndTime],[OTHours],[OTStatus],[ModifyMan],[ModifyDate],[ModifyTime] ) " +
                      " VALUES(@emp_id,@ot_code,@otdate,@otstarttime,@otendtime,@othours,@otstatus,@modifyman,@modifydate,@modifytime)";

           PersistentAccess.DBAccessor accessor = new PersistentAccess.DBAccessor(ConnStr);
            OleDbParameter[] param ={accessor.MakeInParam("@emp_id", OleDbType.VarChar,10, _emp_id),
                                    accessor.MakeInParam("@ot_code", OleDbType.VarChar, 5, _ot_code),
                                    accessor.MakeInParam("@otdate", OleDbType.VarChar,10, _otdate),
                                    accessor.MakeInParam("@otstarttime", OleDbType.VarChar,5, _otstarttime),
                                   accessor.MakeInParam("@otendtime", OleDbType.VarChar, 5, _otendtime),
                                   accessor.MakeInParam("@othours", OleDbType.Decimal,1, _othours),
                                    accessor.MakeInParam("@otstatus", OleDbType.VarChar,10, _otstatus),
                                   accessor.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
                                   accessor.MakeInParam("@modifydate", OleDbType.VarChar   , 10, _modifydate), 
                                   accessor.MakeInParam("@modifytime", OleDbType.VarChar, 10, _modifytime)
                                  };

            // The count from ExecuteNonQuery is returned unchanged once the accessor is disposed.
            int intRet = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, param);

            accessor.Dispose();
            return intRet;
        }

       


        /// <summary>
        /// Rewrites every column of the rows whose emp_id and OTDate equal this object's values.
        /// Both key columns are also in the SET list and get the same values the where clause
        /// matches on.
        /// </summary>
        public override int DoUpdate()
        {
            base.DoUpdate();
            SqlStr = " UPDATE " +
                          " AttendOverTimeForm set " +
                          "emp_id=@emp_id," +
                          "OT_Code=@ot_code,"+
                          "OTDate=@otdate,"+
                          "OTStartTime=@otstarttime,"+
                          "OTEndTime=@otendtime,"+
                          "OTHours=@othours,"+
                          "OTStatus=@otstatus,"+
                          "modifyman=@modifyman,"+
                          "modifydate=@modifydate,"+
                          "modifytime=@modifytime"+
                          " where emp_id=@emp_id and OTDate=@otdate";

            PersistentAccess.DBAccessor accessor = new PersistentAccess.DBAccessor(ConnStr);

            OleDbParameter[] param ={accessor.MakeInParam("@emp_id", OleDbType.VarChar, 10, _emp_id),
                                    accessor.MakeInParam("@ot_code", OleDbType.VarChar, 5, _ot_code),
                                    accessor.MakeInParam("@otdate", OleDbType.VarChar,10, _otdate),
                                    accessor.MakeInParam("@otstarttime", OleDbType.VarChar,5, _otstarttime),
                                   accessor.MakeInParam("@otendtime", OleDbType.VarChar, 5, _otendtime),
                                   accessor.MakeInParam("@othours", OleDbType.Decimal,1, _othours),
                                    accessor.MakeInParam("@otstatus", OleDbType.VarChar,10, _otstatus),
                                   accessor.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
                                   accessor.MakeInParam("@modifydate", OleDbType.VarChar   , 10, _modifydate), 
                                   accessor.MakeInParam("@modifytime", OleDbType.VarChar   , 10, _modifytime)};
            

            
            int intRet = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, param);

            accessor.Dispose();
            return intRet;
        }


        /// <summary>
        /// Runs without parameters, so the only filter is the text BindWhere returns, appended
        /// straight after the table name. If that text holds no where clause, the statement removes
        /// every row.
        /// </summary>
        public override int DoDelete()
        {
            SqlStr = "delete from AttendOverTimeForm";
            SqlStr += BindWhere();

            PersistentAccess.DBAccessor accessor = new PersistentAccess.DBAccessor(ConnStr);
            int intRet = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, null);
            accessor.Dispose();
            return intRet;
        }

        /// <summary>
        /// Selects every column, then appends the inherited where and order text. The DataSet made
        /// here goes to ExecuteQuery by ref, and whatever the accessor leaves in it is returned.
        /// </summary>
        public override DataSet DoSelect()
        {
            SqlStr = "select * from AttendOverTimeForm";
            SqlStr += BindWhere();
            SqlStr += BindOrder();

            PersistentAccess.DBAccessor accessor = new PersistentAccess.DBAccessor(ConnStr);
            DataSet ds = new DataSet();

            accessor.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            accessor.Dispose();
            return ds;
        }


        /// <summary>
        /// Accepts every object without checking any field, so empty or badly formed values reach
        /// the database as they are.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }

        #endregion
    }
}
