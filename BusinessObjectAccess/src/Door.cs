/*
 * Maps one row of the Door table onto an integer Rowautoid and eleven string properties, and moves
 * it to and from the database through DBAccessor. DoInsert writes the eleven string fields,
 * DoUpdate rewrites ten of them on the row whose Door_Id matches, and DoDelete and DoSelectOne
 * find their row by Door_Id. The DoSelect overloads use the inherited BindWhere and BindOrder
 * clauses instead of fields. Each method opens and disposes its own DBAccessor on ConnStr and
 * overwrites the shared SqlStr. Only DoSelectOne copies database values back into the fields.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CommLibrary;
using PersistentAccess;

namespace BusinessObjectAccess
{
    /// <summary>
    /// Class 对象数据访问类Door
    /// </summary>
    public class Door: BusinessObjectAccess
    {
        #region 成员对象属性
        /// <summary>
        /// Rowautoid is the only non-string field. DoInsert and DoUpdate never write it, and only
        /// DoSelectOne fills it from the rowAutoID column. The string fields start empty, so unset
        /// values reach MakeInParam as empty strings rather than null.
        /// </summary>
        private int _rowautoid=0;
        private string _door_id = string.Empty;
        private string _doorname = string.Empty;
        private string _doorid = string.Empty;
        private string _doorserial = string.Empty;
        private string _readerin_id = string.Empty;
        private string _readerout_id = string.Empty;
        private string _holidayoff = string.Empty;
        private string _holiday_id = string.Empty;
        private string _modifyman = string.Empty;
        private string _modifydate = string.Empty;
        private string _modifytime = string.Empty;
        /// <summary>
        /// The properties pass values through with no checks. The sizes given to MakeInParam are 20
        /// for Doorname and 10 for every other string field.
        /// </summary>
        public int Rowautoid
		{
			get { return _rowautoid; }
			set {_rowautoid=value; }
		}
        public string Door_id
		{
			get { return _door_id; }
			set {_door_id=value; }
		}
        public string Doorname
		{
			get { return _doorname; }
			set {_doorname=value; }
		}
        public string Doorid
		{
			get { return _doorid; }
			set {_doorid=value; }
		}
        public string Doorserial
		{
			get { return _doorserial; }
			set {_doorserial=value; }
		}
        public string Readerin_id
		{
			get { return _readerin_id; }
			set {_readerin_id=value; }
		}
        public string Readerout_id
		{
			get { return _readerout_id; }
			set {_readerout_id=value; }
		}
        public string Holidayoff
		{
			get { return _holidayoff; }
			set {_holidayoff=value; }
		}
        public string Holiday_id
		{
			get { return _holiday_id; }
			set {_holiday_id=value; }
		}
        public string Modifyman
		{
			get { return _modifyman; }
			set {_modifyman=value; }
		}
        public string Modifydate
		{
			get { return _modifydate; }
			set {_modifydate=value; }
		}
        public string Modifytime
		{
			get { return _modifytime; }
			set {_modifytime=value; }
		}
        #endregion

        #region 系统默认方法
        /// <summary>
        /// 根据成员对象的属性值，插入数据库记录
        /// 插入表Door
        /// </summary>
        /// <returns>0不成功 >0成功</returns>
        public override int DoInsert()
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    // The rowAutoID column is left out of the column list, so the insert supplies no value
		    // for it. The eleven placeholders follow the column list in order.
		    SqlStr = " insert into Door " +
		                " (Door_Id,DoorName,DoorID,DoorSerial,ReaderIn_ID,ReaderOut_ID,HolidayOff,Holiday_ID,ModifyMan,ModifyDate,ModifyTime) " +
		                " values" +
		                "(@Door_Id,@DoorName,@DoorID,@DoorSerial,@ReaderIn_ID,@ReaderOut_ID,@HolidayOff,@Holiday_ID,@ModifyMan,@ModifyDate,@ModifyTime) ";
            // OleDb binds by position, so this array must stay in the same order as the
            // placeholders; the lowercase names do not have to match the SQL text.
            OleDbParameter[] parameters =
		    {
			    odb.MakeInParam("@door_id", OleDbType.VarChar, 10, _door_id),
			    odb.MakeInParam("@doorname", OleDbType.VarChar, 20, _doorname),
			    odb.MakeInParam("@doorid", OleDbType.VarChar, 10, _doorid),
			    odb.MakeInParam("@doorserial", OleDbType.VarChar, 10, _doorserial),
			    odb.MakeInParam("@readerin_id", OleDbType.VarChar, 10, _readerin_id),
			    odb.MakeInParam("@readerout_id", OleDbType.VarChar, 10, _readerout_id),
			    odb.MakeInParam("@holidayoff", OleDbType.VarChar, 10, _holidayoff),
			    odb.MakeInParam("@holiday_id", OleDbType.VarChar, 10, _holiday_id),
			    odb.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
			    odb.MakeInParam("@modifydate", OleDbType.VarChar, 10, _modifydate),
			    odb.MakeInParam("@modifytime", OleDbType.VarChar, 10, _modifytime)
		    };
		    // ExecuteNonQuery's result goes back unchanged. The summary gives 0 as failure.
		    int retVal = odb.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
		    odb.Dispose();
		    return retVal;
		}
		/// <summary>
		/// 根据成员对象的参数和属性值，修改符合where条件数据库记录
		/// 更新表Door
		/// </summary>
		/// <returns>0不成功 >0成功</returns>
		public override int DoUpdate()
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    // Door_Id is the key. It is left out of SET and only chooses the row, so changing
		    // Door_Id before DoUpdate updates a different row rather than renaming this one.
		    SqlStr = " update " + " Door " + " set " +
		                " DoorName=@DoorName,DoorID=@DoorID,DoorSerial=@DoorSerial,ReaderIn_ID=@ReaderIn_ID,ReaderOut_ID=@ReaderOut_ID,HolidayOff=@HolidayOff,Holiday_ID=@Holiday_ID,ModifyMan=@ModifyMan,ModifyDate=@ModifyDate,ModifyTime=@ModifyTime " +
		                " where 1=1 " +
		                " and Door_Id=@Door_Id ";
            // @door_id is last because positional binding must match its place in the WHERE clause
            // after the ten SET values; moving it up would shift each value into the neighbouring
            // column.
            OleDbParameter[] parameters =
		    {
			    odb.MakeInParam("@doorname", OleDbType.VarChar, 20, _doorname),
			    odb.MakeInParam("@doorid", OleDbType.VarChar, 10, _doorid),
			    odb.MakeInParam("@doorserial", OleDbType.VarChar, 10, _doorserial),
			    odb.MakeInParam("@readerin_id", OleDbType.VarChar, 10, _readerin_id),
			    odb.MakeInParam("@readerout_id", OleDbType.VarChar, 10, _readerout_id),
			    odb.MakeInParam("@holidayoff", OleDbType.VarChar, 10, _holidayoff),
			    odb.MakeInParam("@holiday_id", OleDbType.VarChar, 10, _holiday_id),
			    odb.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
			    odb.MakeInParam("@modifydate", OleDbType.VarChar, 10, _modifydate),
			    odb.MakeInParam("@modifytime", OleDbType.VarChar, 10, _modifytime),
			    odb.MakeInParam("@door_id", OleDbType.VarChar, 10, _door_id)
		    };
		    int retVal = odb.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
		    odb.Dispose();
		    return retVal;
		}
		/// <summary>
		/// 根据成员对象的参数值，删除符合where条件数据库记录
		/// 删除表Door
		/// </summary>
		/// <returns>0不成功 >0成功</returns>
		public override int DoDelete()
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    // Deletes every row whose Door_Id equals the current Door_id value, with that one
		    // value bound as the only parameter.
		    SqlStr = " delete from " + " Door " + " where 1=1 " + " and Door_Id=@Door_Id";
            OleDbParameter[] parameters =
		    {
			    odb.MakeInParam("@door_id", OleDbType.VarChar, 10, _door_id)
		    };
		    int retVal = odb.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
		    odb.Dispose();
		    return retVal;
		}
		/// <summary>
		/// 根据成员对象的参数值，查询符合where条件的数据库记录
		/// 查询表Door
		/// </summary>
		/// <returns>DataSet对象</returns>
		public override DataSet DoSelect()
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    // The query carries no parameters. The filter and sort text comes wholly from
		    // BindWhere and BindOrder, appended after FROM Door in that order.
		    SqlStr = " select rowAutoID,Door_Id,DoorName,DoorID,DoorSerial,ReaderIn_ID,ReaderOut_ID,HolidayOff,Holiday_ID,ModifyMan,ModifyDate,ModifyTime" + " from Door ";
            SqlStr = SqlStr + BindWhere() + BindOrder();
            DataSet ds = new DataSet();
            // The row count from ExecuteQuery is discarded, so an empty result and a failed one
            // look alike except for what the DataSet holds.
            odb.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            odb.Dispose();
		    return ds;
		}

		/// <summary>
		/// 根据成员对象的参数值，查询符合where条件的数据库记录
		/// 查询表Door
		/// </summary>
		/// <param name="ds">输出DataSet类型 格式:ref DataSet声明的DataSet变量</param>
		/// <returns>>0成功 =0没有数据或不成功</returns>
		public override int DoSelect(ref DataSet ds)
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    SqlStr = " select rowAutoID,Door_Id,DoorName,DoorID,DoorSerial,ReaderIn_ID,ReaderOut_ID,HolidayOff,Holiday_ID,ModifyMan,ModifyDate,ModifyTime" + " from Door ";
            SqlStr = SqlStr + BindWhere() + BindOrder();
            // The same query as DoSelect, but the caller's DataSet is filled and the count is
            // returned, with 0 meaning no data or failure.
            int retVal = odb.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
		    odb.Dispose();
		    return retVal;
		}
		/// <summary>
		/// 根据成员对象的参数值，查询符合where条件数据库记录。
		/// 查询表Door
		/// </summary>
		/// <returns>>0成功 =0没有数据或不成功</returns>
		public override int DoSelectOne()
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    // Fetches by Door_Id alone, so Door_id must be set before calling. The other
		    // properties do not narrow the search.
		    SqlStr = " select rowAutoID,Door_Id,DoorName,DoorID,DoorSerial,ReaderIn_ID,ReaderOut_ID,HolidayOff,Holiday_ID,ModifyMan,ModifyDate,ModifyTime" + " from Door " +
		                " where 1=1 " +
		                " and Door_Id=@Door_Id ";
            OleDbParameter[] parameters =
		    {
			    odb.MakeInParam("@door_id", OleDbType.VarChar, 10, _door_id)
		    };
		    DataSet ds = new DataSet();
            int retVal = odb.ExecuteQuery(SqlStr, CommandType.Text, parameters, ref ds);
		    odb.Dispose();
		    // The fields are replaced only when the count is positive. Otherwise they keep their
		    // previous values.
		    if (retVal > 0)
            {
                // rowAutoID is read as text and parsed, so a value of 42 comes back as "42" and
                // becomes 42. An empty string, which is what a DBNull gives, would make
                // Convert.ToInt32 throw.
                _rowautoid = Convert.ToInt32(ds.Tables[0].Rows[0]["rowautoid"].ToString());
                // Only the first row is used. Column names such as "door_id" match Door_Id because
                // a DataTable resolves names without regard to case, and DBNull values become
                // empty strings.
                _door_id = ds.Tables[0].Rows[0]["door_id"].ToString();
                _doorname = ds.Tables[0].Rows[0]["doorname"].ToString();
                _doorid = ds.Tables[0].Rows[0]["doorid"].ToString();
                _doorserial = ds.Tables[0].Rows[0]["doorserial"].ToString();
                _readerin_id = ds.Tables[0].Rows[0]["readerin_id"].ToString();
                _readerout_id = ds.Tables[0].Rows[0]["readerout_id"].ToString();
                _holidayoff = ds.Tables[0].Rows[0]["holidayoff"].ToString();
                _holiday_id = ds.Tables[0].Rows[0]["holiday_id"].ToString();
                _modifyman = ds.Tables[0].Rows[0]["modifyman"].ToString();
                _modifydate = ds.Tables[0].Rows[0]["modifydate"].ToString();
                _modifytime = ds.Tables[0].Rows[0]["modifytime"].ToString();
            }
		    return retVal;
                
		}
		#endregion		
    }
}
