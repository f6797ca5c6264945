/*
 * Maps one TimeGroup table row onto private fields and provides insert, update, delete and select
 * operations through a DBAccessor built from the inherited ConnStr. Each operation writes its SQL
 * into the inherited SqlStr, builds OleDb parameters from the fields, runs the statement, disposes
 * the accessor and returns the accessor's result. Update, delete and single-row select find the
 * row by the pair TimeSecGP_Id and Product_Id, so both must be set first. DoSelectOne fills every
 * field from the row it finds, so a caller can load a row, change some properties and write it
 * back with DoUpdate.
 */
using System;
using System.Data;
using PersistentAccess;
using System.Data.OleDb;

namespace BusinessObjectAccess
{
	/// <summary>
	/// Overrides the data operations declared by BusinessObjectAccess. Numeric fields default to 0
	/// and text fields to empty strings, and these defaults go to the database unchanged when a
	/// property is never set.
	/// </summary>
	public class TimeGroup:BusinessObjectAccess
	{
		//timegroup
		//属性
		# region 属性
		private int _timesecgp_id = 0;
		/// <summary>
		/// Together with Product_id this is the key that DoUpdate, DoDelete and DoSelectOne match
		/// on. DoUpdate never writes either key column.
		/// </summary>
		public int Timesecgp_id
		{
			set{_timesecgp_id=value;}
			get{return _timesecgp_id;}
		}
		/// <summary>
		/// Sent as VarChar with size 20 in every statement that uses it.
		/// </summary>
		private string _product_id = string.Empty;
		public string Product_id
		{
			set{_product_id=value;}
			get{return _product_id;}
		}
		private string _timesecgpname = string.Empty;
		public string Timesecgpname
		{
			set{_timesecgpname=value;}
			get{return _timesecgpname;}
		}
		/// <summary>
		/// Tsg1 to Tsg6 and Tsg0 map to columns TSG1 to TSG6 and TSG0, and each is sent as a 4-byte
		/// Integer.
		/// </summary>
		private int _tsg1 = 0;
		public int Tsg1
		{
			set{_tsg1=value;}
			get{return _tsg1;}
		}
		private int _tsg2 = 0;
		public int Tsg2
		{
			set{_tsg2=value;}
			get{return _tsg2;}
		}
		private int _tsg3 = 0;
		public int Tsg3
		{
			set{_tsg3=value;}
			get{return _tsg3;}
		}
		private int _tsg4 = 0;
		public int Tsg4
		{
			set{_tsg4=value;}
			get{return _tsg4;}
		}
		private int _tsg5 = 0;
		public int Tsg5
		{
			set{_tsg5=value;}
			get{return _tsg5;}
		}
		private int _tsg6 = 0;
		public int Tsg6
		{
			set{_tsg6=value;}
			get{return _tsg6;}
		}
		private int _tsg0 = 0;
		public int Tsg0
		{
			set{_tsg0=value;}
			get{return _tsg0;}
		}
		/// <summary>
		/// Moduletype and Isdelete are passed with size 1.
		/// </summary>
		private string _moduletype = string.Empty;
		public string Moduletype
		{
			set{_moduletype=value;}
			get{return _moduletype;}
		}
		private string _isdelete = string.Empty;
		public string Isdelete
		{
			set{_isdelete=value;}
			get{return _isdelete;}
		}
		private string _tstype = string.Empty;
		public string Tstype
		{
			set{_tstype=value;}
			get{return _tstype;}
		}
		private string _modifyman = string.Empty;
		public string Modifyman
		{
			set{_modifyman=value;}
			get{return _modifyman;}
		}
		/// <summary>
		/// Modifydate and Modifytime are kept as plain strings and sent as VarChar size 10, with no
		/// date formatting or checking in this class.
		/// </summary>
		private string _modifydate = string.Empty;
		public string Modifydate
		{
			set{_modifydate=value;}
			get{return _modifydate;}
		}
		private string _modifytime = string.Empty;
		public string Modifytime
		{
			set{_modifytime=value;}
			get{return _modifytime;}
		}
		#endregion


		//方法
		#region 方法
		//客户端新增
		public override int DoInsert()
		{
			//declare a DBAccessor object
			DBAccessor m_DB = new DBAccessor(ConnStr);
			//sql
			SqlStr = " insert into TimeGroup "
			+ " (TimeSecGP_Id,Product_Id,TimeSecGpName,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,ModuleType,IsDelete,TSType,ModifyMan,ModifyDate,ModifyTime) "
			+  " values(@TimeSecGP_Id,@Product_Id,@TimeSecGpName,@TSG1,@TSG2,@TSG3,@TSG4,@TSG5,@TSG6,@TSG0,@ModuleType,@IsDelete,@TSType,@ModifyMan,@ModifyDate,@ModifyTime) ";

			// OLE DB binds parameters by position, not by name, so this array must follow the
			// placeholder order in the SQL above. The lower-case names here differ from the SQL
			// names and take no part in matching.
			OleDbParameter[] dbParams ={	
				m_DB.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id),
				m_DB.MakeInParam("@product_id",OleDbType.VarChar,20,_product_id),
				m_DB.MakeInParam("@timesecgpname",OleDbType.VarChar,20,_timesecgpname),
				m_DB.MakeInParam("@tsg1",OleDbType.Integer,4,_tsg1),
				m_DB.MakeInParam("@tsg2",OleDbType.Integer,4,_tsg2),
				m_DB.MakeInParam("@tsg3",OleDbType.Integer,4,_tsg3),
				m_DB.MakeInParam("@tsg4",OleDbType.Integer,4,_tsg4),
				m_DB.MakeInParam("@tsg5",OleDbType.Integer,4,_tsg5),
				m_DB.MakeInParam("@tsg6",OleDbType.Integer,4,_tsg6),
				m_DB.MakeInParam("@tsg0",OleDbType.Integer,4,_tsg0),
				m_DB.MakeInParam("@moduletype",OleDbType.VarChar,1,_moduletype),
				m_DB.MakeInParam("@isdelete",OleDbType.VarChar,1,_isdelete),
				m_DB.MakeInParam("@tstype",OleDbType.VarChar,10,_tstype),
				m_DB.MakeInParam("@modifyman",OleDbType.VarChar,10,_modifyman),
				m_DB.MakeInParam("@modifydate",OleDbType.VarChar,10,_modifydate),
				m_DB.MakeInParam("@modifytime",OleDbType.VarChar,10,_modifytime)
			};
			// The value from ExecuteNonQuery is returned to the caller unchanged.
			int iRet = m_DB.ExecuteNonQuery(SqlStr,CommandType.Text,dbParams);
			m_DB.Dispose();

			//return
			return iRet;
		}

		/// <summary>
		/// The Update Method.
		/// </summary>
		/// <returns>Integer</returns>
		public override int DoUpdate()
		{
			//declare a DBAccessor object
			DBAccessor m_DB = new DBAccessor(ConnStr);
			//sql
			SqlStr = " update  TimeGroup  set "
			+ " TimeSecGpName=@TimeSecGpName,TSG1=@TSG1,TSG2=@TSG2,TSG3=@TSG3,TSG4=@TSG4,TSG5=@TSG5,TSG6=@TSG6,TSG0=@TSG0,ModuleType=@ModuleType,IsDelete=@IsDelete,TSType=@TSType,ModifyMan=@ModifyMan,ModifyDate=@ModifyDate,ModifyTime=@ModifyTime "
			+ " where 1=1 "
			+ " and TimeSecGP_Id=@TimeSecGP_Id and Product_Id=@Product_Id ";

			// The key parameters come last because the WHERE clause follows the SET list. If they
			// were moved to the top, _timesecgp_id would bind to @TimeSecGpName and every
			// following value would shift by two places.
			OleDbParameter[] dbParams ={	

				m_DB.MakeInParam("@timesecgpname",OleDbType.VarChar,20,_timesecgpname),
				m_DB.MakeInParam("@tsg1",OleDbType.Integer,4,_tsg1),
				m_DB.MakeInParam("@tsg2",OleDbType.Integer,4,_tsg2),
				m_DB.MakeInParam("@tsg3",OleDbType.Integer,4,_tsg3),
				m_DB.MakeInParam("@tsg4",OleDbType.Integer,4,_tsg4),
				m_DB.MakeInParam("@tsg5",OleDbType.Integer,4,_tsg5),
				m_DB.MakeInParam("@tsg6",OleDbType.Integer,4,_tsg6),
				m_DB.MakeInParam("@tsg0",OleDbType.Integer,4,_tsg0),
				m_DB.MakeInParam("@moduletype",OleDbType.VarChar,1,_moduletype),
				m_DB.MakeInParam("@isdelete",OleDbType.VarChar,1,_isdelete),
				m_DB.MakeInParam("@tstype",OleDbType.VarChar,10,_tstype),
				m_DB.MakeInParam("@modifyman",OleDbType.VarChar,10,_modifyman),
				m_DB.MakeInParam("@modifydate",OleDbType.VarChar,10,_modifydate),
				m_DB.MakeInParam("@modifytime",OleDbType.VarChar,10,_modifytime),
				m_DB.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id),
				m_DB.MakeInParam("@product_id",OleDbType.VarChar,20,_product_id)
			};
			//execute
			int iRet = m_DB.ExecuteNonQuery(SqlStr,CommandType.Text,dbParams);
			// The accessor is disposed only after the statement has run and its result has been
			// stored in iRet.
			m_DB.Dispose();

			//return
			return iRet;
		}

		/// <summary>
		/// The Delete Method.
		/// </summary>
		/// <returns>Integer</returns>
		public override int DoDelete()
		{
			//declare a DBAccessor object
			DBAccessor m_DB = new DBAccessor(ConnStr);
			//sql
			SqlStr = " delete from  TimeGroup "
			+ " where 1=1 "
			+ " and TimeSecGP_Id=@TimeSecGP_Id and Product_Id=@Product_Id";

			// Only the two key values are bound, so the other fields, Isdelete among them, have no
			// effect here. The row is removed with a delete statement.
			OleDbParameter[] dbParams ={	

				m_DB.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id),
				m_DB.MakeInParam("@product_id",OleDbType.VarChar,20,_product_id)
			};
			//execute
			int iRet = m_DB.ExecuteNonQuery(SqlStr,CommandType.Text,dbParams);
			m_DB.Dispose();

			//return
			return iRet;
		}

		/// <summary>
		/// DoSelect
		/// </summary>
		/// <returns>DataSet</returns>
		public override DataSet DoSelect()
		{
			//declare a DBAccessor object
			DBAccessor m_DB = new DBAccessor(ConnStr);
			//sql
			SqlStr = " select rowAutoID,TimeSecGP_Id,Product_Id,TimeSecGpName,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,ModuleType,IsDelete,TSType,ModifyMan,ModifyDate,ModifyTime from TimeGroup"
			 + BindWhere() +  BindOrder();

			//execute
			DataSet ds = new DataSet();
			// The WHERE and ORDER BY text comes from BindWhere and BindOrder and is joined as
			// plain text with no parameters (null). The SQL string has no space after "TimeGroup",
			// so BindWhere's output must begin with whitespace.
			m_DB.ExecuteQuery( SqlStr,CommandType.Text, null,  ref  ds );
			m_DB.Dispose();

			//return
			return ds;

		}

		/// <summary>
		/// DoSelect Method with DataSet.
		/// </summary>
		/// <param name="ds">DataSet</param>
		/// <returns>Integer</returns>
		public override int DoSelect(ref DataSet ds)
		{
			//declare a DBAccessor object
			DBAccessor m_DB = new DBAccessor(ConnStr);
			//sql
			SqlStr = " select rowAutoID,TimeSecGP_Id,Product_Id,TimeSecGpName,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,ModuleType,IsDelete,TSType,ModifyMan,ModifyDate,ModifyTime from TimeGroup "
+ BindWhere() +  BindOrder();

			//execute
			int iRet = m_DB.ExecuteQuery( SqlStr,CommandType.Text, null, ref ds );
			// Runs the same query as DoSelect() but fills the caller's DataSet and returns the
			// accessor's result instead of the DataSet.
			m_DB.Dispose();

			//return
			return iRet;
		}

		/// <summary>
		/// SelectOne
		/// </summary>
		/// <returns>Integer</returns>
		public override int DoSelectOne()
		{
			//declare a DBAccessor object
			DBAccessor m_DB = new DBAccessor(ConnStr);
			//sql
			SqlStr = " select rowAutoID,TimeSecGP_Id,Product_Id,TimeSecGpName,TSG1,TSG2,TSG3,TSG4,TSG5,TSG6,TSG0,ModuleType,IsDelete,TSType,ModifyMan,ModifyDate,ModifyTime from TimeGroup "
			+ " where 1=1 "
			+ " and  TimeSecGP_Id=@TimeSecGP_Id and Product_Id=@Product_Id ";
			//param
			OleDbParameter[] sqlParams = { 
				m_DB.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id),
				m_DB.MakeInParam("@product_id",OleDbType.VarChar,20,_product_id)
								 };
		//execute
			DataSet ds = new DataSet();
			// A result greater than 0 is treated as a row found. The fields are copied only in
			// that case.
			int iRet = m_DB.ExecuteQuery( SqlStr,CommandType.Text, sqlParams, ref ds );
			m_DB.Dispose();

           //return
			if(iRet>0)
			{
				 // Only the first row of the first table is read, and rowAutoID is selected but
				 // never stored. Integer columns go through ToString and Convert.ToInt32. A NULL
				 // there gives an empty string, which Convert.ToInt32 rejects with a
				 // FormatException, so these columns must hold values for the load to finish.
				 _timesecgp_id=System.Convert.ToInt32(ds.Tables[0].Rows[0]["timesecgp_id"].ToString());
				 _product_id=ds.Tables[0].Rows[0]["product_id"].ToString();
				 _timesecgpname=ds.Tables[0].Rows[0]["timesecgpname"].ToString();
				 _tsg1=System.Convert.ToInt32(ds.Tables[0].Rows[0]["tsg1"].ToString());
				 _tsg2=System.Convert.ToInt32(ds.Tables[0].Rows[0]["tsg2"].ToString());
				 _tsg3=System.Convert.ToInt32(ds.Tables[0].Rows[0]["tsg3"].ToString());
				 _tsg4=System.Convert.ToInt32(ds.Tables[0].Rows[0]["tsg4"].ToString());
				 _tsg5=System.Convert.ToInt32(ds.Tables[0].Rows[0]["tsg5"].ToString());
				 _tsg6=System.Convert.ToInt32(ds.Tables[0].Rows[0]["tsg6"].ToString());
				 _tsg0=System.Convert.ToInt32(ds.Tables[0].Rows[0]["tsg0"].ToString());
				 // Text columns are copied as they are. A NULL becomes an empty string, the same
				 // as the field's default.
				 _moduletype=ds.Tables[0].Rows[0]["moduletype"].ToString();
				 _isdelete=ds.Tables[0].Rows[0]["isdelete"].ToString();
				 _tstype=ds.Tables[0].Rows[0]["tstype"].ToString();
				 _modifyman=ds.Tables[0].Rows[0]["modifyman"].ToString();
				 _modifydate=ds.Tables[0].Rows[0]["modifydate"].ToString();
				 _modifytime=ds.Tables[0].Rows[0]["modifytime"].ToString();
			}
			// When no row matched, every field keeps its previous value, so the caller should
			// check this result before trusting the properties.
			return iRet;
		}
		#endregion
	}
}
