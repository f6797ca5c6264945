/*
 * Maps one row of the Dept table onto fourteen string properties and moves it to and from the
 * database through DBAccessor. DoInsert writes all fourteen fields, DoUpdate rewrites the other
 * thirteen on the row whose code matches Code, and DoDelete and DoSelectOne find their row by
 * code. The two DoSelect overloads return rows filtered and sorted by the BindWhere and BindOrder
 * clauses inherited from BusinessObjectAccess. Each method opens its own DBAccessor on ConnStr,
 * overwrites the shared SqlStr field with its statement, runs it and disposes the accessor.
 * DoSelectOne is the only method that writes back into the fields.
 */
using System.Data;
using System.Data.OleDb;
using CommLibrary;
using PersistentAccess;

namespace BusinessObjectAccess
{
    /// <summary>
    /// Class 对象数据访问类Dept
    /// </summary>
    public class Dept : BusinessObjectAccess
    {
        #region 成员对象属性
        /// <summary>
        /// Every field starts as an empty string, so a property that was never set reaches
        /// MakeInParam as an empty string rather than null.
        /// </summary>
        private string _code = string.Empty;
        private string _parentcode = string.Empty;
        private string _deptid = string.Empty;
        private string _name = string.Empty;
        private string _inid = string.Empty;
        private string _inname = string.Empty;
        private string _director = string.Empty;
        private string _phone = string.Empty;
        private string _fax = string.Empty;
        private string _address = string.Empty;
        private string _zip = string.Empty;
        private string _modifyman = string.Empty;
        private string _modifydate = string.Empty;
        private string _modifytime = string.Empty;
        /// <summary>
        /// The properties pass values straight through with no checks; the only length limits in
        /// this class are the sizes given to MakeInParam, such as 10 for Code and 50 for Address.
        /// </summary>
        public string Code
		{
			get { return _code; }
			set {_code=value; }
		}
        public string Parentcode
		{
			get { return _parentcode; }
			set {_parentcode=value; }
		}
        public string Deptid
		{
			get { return _deptid; }
			set {_deptid=value; }
		}
        public string Name
		{
			get { return _name; }
			set {_name=value; }
		}
        public string Inid
		{
			get { return _inid; }
			set {_inid=value; }
		}
        public string Inname
		{
			get { return _inname; }
			set {_inname=value; }
		}
        public string Director
		{
			get { return _director; }
			set {_director=value; }
		}
        public string Phone
		{
			get { return _phone; }
			set {_phone=value; }
		}
        public string Fax
		{
			get { return _fax; }
			set {_fax=value; }
		}
        public string Address
		{
			get { return _address; }
			set {_address=value; }
		}
        public string Zip
		{
			get { return _zip; }
			set {_zip=value; }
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
        /// 插入表Dept
        /// </summary>
        /// <returns>0不成功 >0成功</returns>
        public override int DoInsert()
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    // The placeholders follow the column list one for one, and the parameter array below
		    // has to keep that same order.
		    SqlStr = " insert into Dept " +
		                " (code,parentCode,deptID,name,inID,inName,director,phone,fax,address,zip,ModifyMan,ModifyDate,ModifyTime) " +
		                " values" +
		                "(@code,@parentCode,@deptID,@name,@inID,@inName,@director,@phone,@fax,@address,@zip,@ModifyMan,@ModifyDate,@ModifyTime) ";
            // OleDb binds parameters by position, not by name, so the lowercase names here need
            // not match the mixed-case placeholders, but the order must: the first value fills
            // @code, the second @parentCode, and so on through @ModifyTime.
            OleDbParameter[] parameters =
		    {
			    odb.MakeInParam("@code", OleDbType.VarChar, 10, _code),
			    odb.MakeInParam("@parentcode", OleDbType.VarChar, 10, _parentcode),
			    odb.MakeInParam("@deptid", OleDbType.VarChar, 10, _deptid),
			    odb.MakeInParam("@name", OleDbType.VarChar, 20, _name),
			    odb.MakeInParam("@inid", OleDbType.VarChar, 10, _inid),
			    odb.MakeInParam("@inname", OleDbType.VarChar, 20, _inname),
			    odb.MakeInParam("@director", OleDbType.VarChar, 10, _director),
			    odb.MakeInParam("@phone", OleDbType.VarChar, 15, _phone),
			    odb.MakeInParam("@fax", OleDbType.VarChar, 15, _fax),
			    odb.MakeInParam("@address", OleDbType.VarChar, 50, _address),
			    odb.MakeInParam("@zip", OleDbType.VarChar, 5, _zip),
			    odb.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
			    odb.MakeInParam("@modifydate", OleDbType.VarChar, 10, _modifydate),
			    odb.MakeInParam("@modifytime", OleDbType.VarChar, 10, _modifytime)
		    };
		    // Whatever ExecuteNonQuery returns is passed back unchanged; the summary above gives 0
		    // as failure and greater than 0 as success.
		    int retVal = odb.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
		    // The accessor is disposed as soon as the statement has run, so no connection state
		    // stays on this object between calls.
		    odb.Dispose();
		    return retVal;
		}
		/// <summary>
		/// 根据成员对象的参数和属性值，修改符合where条件数据库记录
		/// 更新表Dept
		/// </summary>
		/// <returns>0不成功 >0成功</returns>
		public override int DoUpdate()
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    // code is the key. It is not in the SET list and only picks the row, so changing Code
		    // before DoUpdate targets a different row instead of renaming one. The where 1=1 lets
		    // every real condition start with and.
		    SqlStr = " update " + " Dept " + " set " +
		                " parentCode=@parentCode,deptID=@deptID,name=@name,inID=@inID,inName=@inName,director=@director,phone=@phone,fax=@fax,address=@address,zip=@zip,ModifyMan=@ModifyMan,ModifyDate=@ModifyDate,ModifyTime=@ModifyTime " +
		                " where 1=1 " +
		                " and code=@code ";
            // Because binding is positional, @code is last here to match its place in the WHERE
            // clause after the thirteen SET values. Putting it first, as in DoInsert, would shift
            // every value into the wrong column.
            OleDbParameter[] parameters =
		    {
			    odb.MakeInParam("@parentcode", OleDbType.VarChar, 10, _parentcode),
			    odb.MakeInParam("@deptid", OleDbType.VarChar, 10, _deptid),
			    odb.MakeInParam("@name", OleDbType.VarChar, 20, _name),
			    odb.MakeInParam("@inid", OleDbType.VarChar, 10, _inid),
			    odb.MakeInParam("@inname", OleDbType.VarChar, 20, _inname),
			    odb.MakeInParam("@director", OleDbType.VarChar, 10, _director),
			    odb.MakeInParam("@phone", OleDbType.VarChar, 15, _phone),
			    odb.MakeInParam("@fax", OleDbType.VarChar, 15, _fax),
			    odb.MakeInParam("@address", OleDbType.VarChar, 50, _address),
			    odb.MakeInParam("@zip", OleDbType.VarChar, 5, _zip),
			    odb.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
			    odb.MakeInParam("@modifydate", OleDbType.VarChar, 10, _modifydate),
			    odb.MakeInParam("@modifytime", OleDbType.VarChar, 10, _modifytime),
			    odb.MakeInParam("@code", OleDbType.VarChar, 10, _code)
		    };
		    int retVal = odb.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
		    odb.Dispose();
		    return retVal;
		}
		/// <summary>
		/// 根据成员对象的参数值，删除符合where条件数据库记录
		/// 删除表Dept
		/// </summary>
		/// <returns>0不成功 >0成功</returns>
		public override int DoDelete()
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    // Removes every row whose code equals Code. If Code is still the default empty string,
		    // only rows with an empty code match.
		    SqlStr = " delete from " + " Dept " + " where 1=1 " + " and code=@code";
            OleDbParameter[] parameters =
		    {
			    odb.MakeInParam("@code", OleDbType.VarChar, 10, _code),
			    odb.MakeInParam("@name", OleDbType.VarChar, 20, _name)
		    };
		    int retVal = odb.ExecuteNonQuery(SqlStr, CommandType.Text, parameters);
		    odb.Dispose();
		    return retVal;
		}
		/// <summary>
		/// 根据成员对象的参数值，查询符合where条件的数据库记录
		/// 查询表Dept
		/// </summary>
		/// <returns>DataSet对象</returns>
		public override DataSet DoSelect()
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    // This query takes no parameters. Its filter and ordering come only from the BindWhere
		    // and BindOrder text, appended in that order after the FROM clause.
		    SqlStr = " select rowAutoID,code,parentCode,deptID,name,inID,inName,director,phone,fax,address,zip,ModifyMan,ModifyDate,ModifyTime" + " from Dept ";
            SqlStr = SqlStr + BindWhere() + BindOrder();
            DataSet ds = new DataSet();
            // The count returned by ExecuteQuery is dropped here, so a caller can tell an empty or
            // failed query only by looking inside the returned DataSet.
            odb.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            odb.Dispose();
		    return ds;
		}

		/// <summary>
		/// 根据成员对象的参数值，查询符合where条件的数据库记录
		/// 查询表Dept
		/// </summary>
		/// <param name="ds">输出DataSet类型 格式:ref DataSet声明的DataSet变量</param>
		/// <returns>>0成功 =0没有数据或不成功</returns>
		public override int DoSelect(ref DataSet ds)
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    SqlStr = " select rowAutoID,code,parentCode,deptID,name,inID,inName,director,phone,fax,address,zip,ModifyMan,ModifyDate,ModifyTime" + " from Dept ";
            SqlStr = SqlStr + BindWhere() + BindOrder();
            // Runs the same query as DoSelect but fills the caller's DataSet and returns
            // ExecuteQuery's count, where 0 means no data or failure.
            int retVal = odb.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
		    odb.Dispose();
		    return retVal;
		}
		/// <summary>
		/// 根据成员对象的参数值，查询符合where条件数据库记录。
		/// 查询表Dept
		/// </summary>
		/// <returns>>0成功 =0没有数据或不成功</returns>
		public override int DoSelectOne()
		{
		    DBAccessor odb = new DBAccessor(ConnStr);
		    // Looks up one row by code, so Code must be set before the call. The other fields are
		    // ignored by the query.
		    SqlStr = " select rowAutoID,code,parentCode,deptID,name,inID,inName,director,phone,fax,address,zip,ModifyMan,ModifyDate,ModifyTime" + " from Dept " +
		                " where 1=1 " +
		                " and code=@code ";
            OleDbParameter[] parameters =
		    {
			    odb.MakeInParam("@code", OleDbType.VarChar, 10, _code),
			    odb.MakeInParam("@name", OleDbType.VarChar, 20, _name)
		    };
		    DataSet ds = new DataSet();
            int retVal = odb.ExecuteQuery(SqlStr, CommandType.Text, parameters, ref ds);
		    odb.Dispose();
		    // The fields are overwritten only when a row came back. When the count is 0 they keep
		    // their old values, so a failed lookup leaves the object as it was.
		    if (retVal > 0)
            {
                // Only the first row is read. A DataTable finds column names without regard to
                // case, so "parentcode" finds parentCode. A DBNull column becomes an empty string
                // through ToString. rowAutoID is selected but not stored, because this class has
                // no field for it.
                _code = ds.Tables[0].Rows[0]["code"].ToString();
                _parentcode = ds.Tables[0].Rows[0]["parentcode"].ToString();
                _deptid = ds.Tables[0].Rows[0]["deptid"].ToString();
                _name = ds.Tables[0].Rows[0]["name"].ToString();
                _inid = ds.Tables[0].Rows[0]["inid"].ToString();
                _inname = ds.Tables[0].Rows[0]["inname"].ToString();
                _director = ds.Tables[0].Rows[0]["director"].ToString();
                _phone = ds.Tables[0].Rows[0]["phone"].ToString();
                _fax = ds.Tables[0].Rows[0]["fax"].ToString();
                _address = ds.Tables[0].Rows[0]["address"].ToString();
                _zip = ds.Tables[0].Rows[0]["zip"].ToString();
                _modifyman = ds.Tables[0].Rows[0]["modifyman"].ToString();
                _modifydate = ds.Tables[0].Rows[0]["modifydate"].ToString();
                _modifytime = ds.Tables[0].Rows[0]["modifytime"].ToString();
            }
		    return retVal;
                
		}
		#endregion		
    }
}
