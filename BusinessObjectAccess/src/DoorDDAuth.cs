/*
 * Maps one row of the DoorDDAuth table onto a business object: each column has a private field
 * with a public property, and the Do* overrides of the BusinessObjectAccess base move those values
 * to and from the database. Each method opens its own DBAccessor on the inherited ConnStr, writes
 * its SQL into the inherited SqlStr, binds the fields as OleDb parameters, runs the command and
 * disposes the accessor. The rowAutoID field is the key: set it before calling DoUpdate, DoDelete
 * or DoSelectOne. The list queries take their filter and sort from the base's BindWhere and
 * BindOrder.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PersistentAccess;

namespace BusinessObjectAccess
{
    public class DoorDDAuth :BusinessObjectAccess
    {
        public DoorDDAuth() : base() { }

        /// <summary>
        /// The key column. It starts at 0 and is never written by DoInsert or DoSelectOne, so a
        /// caller must assign it before any keyed operation.
        /// </summary>
        private Int32 _rowAutoID = 0;
        /// <summary>
        /// The string fields start empty rather than null, so an unset field is bound as an empty
        /// string, not a database NULL.
        /// </summary>
        private String _doorid = String.Empty;
        private String _depid = String.Empty;
        private Int32 _timegroup = 0;
        private String _holiday_id = String.Empty;
        private String _modifyman = String.Empty;
        private String _modifydate = String.Empty;
        private String _modifytime = String.Empty;
        public Int32 RowAutoID { get { return _rowAutoID; } set { _rowAutoID = value; } }
        public String Doorid { get { return _doorid; } set { _doorid = value; } }
        public String Depid { get { return _depid; } set { _depid = value; } }
        public Int32 Timegroup { get { return _timegroup; } set { _timegroup = value; } }
        public String Holiday_id { get { return _holiday_id; } set { _holiday_id = value; } }
        public String Modifyman { get { return _modifyman; } set { _modifyman = value; } }
        public String Modifydate { get { return _modifydate; } set { _modifydate = value; } }
        public String Modifytime { get { return _modifytime; } set { _modifytime = value; } }
        #region  根据主键操作---增删改查

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <returns>0:失败 >0成功</returns>
        public override Int32 DoInsert()
        {
            DBAccessor accessor = new DBAccessor(ConnStr);
            // rowAutoID is left out of the column list, so the database must fill it. This
            // object's RowAutoID still holds its old value after the insert.
            SqlStr = " insert into DoorDDAuth  (DoorId,DepId,TimeGroup,Holiday_Id,ModifyMan,ModifyDate,ModifyTime)  values(@DoorId,@DepId,@TimeGroup,@Holiday_Id,@ModifyMan,@ModifyDate,@ModifyTime) ";
            // OLE DB binds parameters by position, not by name, so this array must keep the column
            // order of the VALUES list. The lowercase names do not need to match the placeholders'
            // casing. Each string parameter is declared VarChar of size 10.
            OleDbParameter[] parameters = new OleDbParameter[]
            {
                accessor.MakeInParam("@doorid", OleDbType.VarChar, 10, _doorid),
                accessor.MakeInParam("@depid", OleDbType.VarChar, 10, _depid),
                accessor.MakeInParam("@timegroup", OleDbType.Integer, 4, _timegroup),
                accessor.MakeInParam("@holiday_id", OleDbType.VarChar, 10, _holiday_id),
                accessor.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
                accessor.MakeInParam("@modifydate", OleDbType.VarChar, 10, _modifydate),
                accessor.MakeInParam("@modifytime", OleDbType.VarChar, 10, _modifytime)
            };
            // Returns the affected-row count from ExecuteNonQuery, so 1 means the row was
            // inserted.
            Int32 result = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
            accessor.Dispose();
            return result;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <returns>0:失败 >0成功</returns>
        public override Int32 DoUpdate()
        {
            DBAccessor accessor = new DBAccessor(ConnStr);
            // Every column is overwritten from the current fields. A field never loaded or set
            // will therefore blank its column.
            SqlStr = " update  DoorDDAuth  set  DoorId=@DoorId,DepId=@DepId,TimeGroup=@TimeGroup,Holiday_Id=@Holiday_Id,ModifyMan=@ModifyMan,ModifyDate=@ModifyDate,ModifyTime=@ModifyTime  where 1=1  and rowAutoID=@rowAutoID";
            OleDbParameter[] parameters = new OleDbParameter[]
            {
                accessor.MakeInParam("@doorid", OleDbType.VarChar, 10, _doorid),
                accessor.MakeInParam("@depid", OleDbType.VarChar, 10, _depid),
                accessor.MakeInParam("@timegroup", OleDbType.Integer, 4, _timegroup),
                accessor.MakeInParam("@holiday_id", OleDbType.VarChar, 10, _holiday_id),
                accessor.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
                accessor.MakeInParam("@modifydate", OleDbType.VarChar, 10, _modifydate),
                accessor.MakeInParam("@modifytime", OleDbType.VarChar, 10, _modifytime),
                accessor.MakeInParam("@rowAutoID", OleDbType.Integer, 4, _rowAutoID)
            };
            // 0 means no row had this rowAutoID.
            Int32 result = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
            accessor.Dispose();
            return result;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <returns>0:失败 >0成功</returns>
        public override Int32 DoDelete()
        {
            DBAccessor accessor = new DBAccessor(ConnStr);
            // The leading "1=1" lets further "and" conditions be added by plain concatenation.
            SqlStr = " delete from  DoorDDAuth  where 1=1  and rowAutoID=@rowAutoID";
            OleDbParameter[] parameters = new OleDbParameter[]
            {
                accessor.MakeInParam("@rowAutoID", OleDbType.Integer, 4, _rowAutoID)
            };
            Int32 result = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
            accessor.Dispose();
            return result;
        }

        /// <summary>
        /// 检索所有记录
        /// </summary>
        /// <returns>DataSet:表中返回所有记录</returns>
        public override DataSet DoSelect()
        {
            DBAccessor accessor = new DBAccessor(ConnStr);
            SqlStr = " select rowAutoID,DoorId,DepId,TimeGroup,Holiday_Id,ModifyMan,ModifyDate,ModifyTime from DoorDDAuth ";
            // The base class's BindWhere and BindOrder text is appended as-is. No parameters are
            // passed below, so any filter values must already be inside that text.
            SqlStr = SqlStr + BindWhere() + BindOrder();
            DataSet ds = new DataSet();
            // The int result of ExecuteQuery is dropped here. Callers of this overload see only
            // the filled DataSet.
            accessor.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            accessor.Dispose();
            return ds;
        }
        /// <summary>
        /// 检索所有记录
        /// </summary>
        /// <returns>0:失败 >0成功</returns>
        public override Int32 DoSelect(ref DataSet ds)
        {
            DBAccessor accessor = new DBAccessor(ConnStr);
            SqlStr = " select rowAutoID,DoorId,DepId,TimeGroup,Holiday_Id,ModifyMan,ModifyDate,ModifyTime from DoorDDAuth ";
            SqlStr = SqlStr + BindWhere() + BindOrder();
            // This overload fills the caller's DataSet and returns the accessor's result, which is
            // greater than 0 on success.
            Int32 result = accessor.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            accessor.Dispose();
            return result;
        }
        /// <summary>
        /// 检索一条记录
        /// </summary>
        /// <returns></returns> 

        public override Int32 DoSelectOne()
        {
            DBAccessor accessor = new DBAccessor(ConnStr);
            SqlStr = " select rowAutoID,DoorId,DepId,TimeGroup,Holiday_Id,ModifyMan,ModifyDate,ModifyTime from DoorDDAuth  where 1=1  and rowAutoID=@rowAutoID ";
            OleDbParameter[] parameters = new OleDbParameter[]
            {
                accessor.MakeInParam("@rowAutoID", OleDbType.Integer, 4, _rowAutoID)
            };
            DataSet ds = new DataSet();
            // A fresh DataSet is used, so the row read below always comes from Tables[0] of this
            // query.
            Int32 result = accessor.ExecuteQuery(SqlStr, CommandType.Text, parameters, ref ds);
            accessor.Dispose();
            // When nothing matched, the fields keep whatever values they held before the call.
            if (result > 0)
            {
                // Only the first row is read, since rowAutoID identifies at most one record.
                // Column names are looked up in lowercase, which DataRow resolves
                // case-insensitively against DoorId and the other columns.
                DataRow row = ds.Tables[0].Rows[0];
                _doorid = row["doorid"].ToString();
                _depid = row["depid"].ToString();
                // The value passes through ToString, so a DBNull becomes "" and Convert.ToInt32
                // throws a FormatException.
                _timegroup = Convert.ToInt32(row["timegroup"].ToString());
                _holiday_id = row["holiday_id"].ToString();
                _modifyman = row["modifyman"].ToString();
                _modifydate = row["modifydate"].ToString();
                _modifytime = row["modifytime"].ToString();
            }
            return result;
        }
        #endregion
    
    }
}
