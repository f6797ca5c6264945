/*
 * Reads and writes CustomDevice rows through a DBAccessor, opening and disposing a new one in each
 * method. Insert, update, delete and DoSelectOne bind typed OLE DB parameters and address a single
 * row by CustomDevice_ID. DoSelect instead takes its filter and order from the inherited BindWhere
 * and BindOrder. DoSelectOne copies the first matching row back into the fields, and it is the
 * only method that gives Rowautoid a value.
 */
using System;
using System.Data;
using System.Data.OleDb;
using PersistentAccess;
namespace BusinessObjectAccess
{
	/// <summary>
	/// Maps one of the vendor's own devices (DraromexDevice) to a customer device code, keyed by
	/// CustomDevice_ID; rowAutoID is read back but never written.
	/// </summary>
	public class CustomDevice : BusinessObjectAccess
	{

		private int _rowautoid;
		public int Rowautoid{get{return _rowautoid;}set{_rowautoid=value;}}
		/// <summary>
		/// This is the business key used in the WHERE clause of update, delete and DoSelectOne.
		/// DoInsert writes it as supplied, so choosing a value is left to the caller.
		/// </summary>
		private int _customdevice_id;
		public int Customdevice_id{get{return _customdevice_id;}set{_customdevice_id=value;}}
		private string _draromexdevice;
		public string Draromexdevice{get{return _draromexdevice;}set{_draromexdevice=value;}}
		private string _customdevice;
		public string Customdevice{get{return _customdevice;}set{_customdevice=value;}}
		private string _devicetype;
		public string Devicetype{get{return _devicetype;}set{_devicetype=value;}}
		private string _modifyman;
		public string Modifyman{get{return _modifyman;}set{_modifyman=value;}}
		private string _modifydate;
		public string Modifydate{get{return _modifydate;}set{_modifydate=value;}}
		private string _modifytime;
		public string Modifytime{get{return _modifytime;}set{_modifytime=value;}}

		public override int DoInsert()
		{
			DBAccessor oDB=new DBAccessor(ConnStr);
			SqlStr=" insert into CustomDevice "+
" (CustomDevice_ID,DraromexDevice,CustomDevice,DeviceType,ModifyMan,ModifyDate,ModifyTime) "+
" values"+
"(@CustomDevice_ID,@DraromexDevice,@CustomDevice,@DeviceType,@ModifyMan,@ModifyDate,@ModifyTime) ";

            // The parameter names here are lower case while the SQL uses mixed case. OLE DB binds
            // by position, so what matters is that this order matches the column list: id, the two
            // device codes, type, then the three modify fields.
            OleDbParameter[] paras = new OleDbParameter[]
			{
				oDB.MakeInParam("@customdevice_id",OleDbType.Integer,4,_customdevice_id),
				oDB.MakeInParam("@draromexdevice",OleDbType.VarChar,20,_draromexdevice),
				oDB.MakeInParam("@customdevice",OleDbType.VarChar,20,_customdevice),
				oDB.MakeInParam("@devicetype",OleDbType.VarChar,1,_devicetype),
				oDB.MakeInParam("@modifyman",OleDbType.VarChar,10,_modifyman),
				oDB.MakeInParam("@modifydate",OleDbType.VarChar,10,_modifydate),
				oDB.MakeInParam("@modifytime",OleDbType.VarChar,10,_modifytime)
			};
			
			int result = oDB.ExecuteNonQuery(SqlStr,CommandType.Text,paras);
			oDB.Dispose();
			return result;			
		}

		public override int DoUpdate()
		{
			DBAccessor oDB=new DBAccessor(ConnStr);
			// The " where 1=1 " prefix lets the key condition be added with a plain " and ".
			SqlStr=" update "+
" CustomDevice "+
" set "+
"DraromexDevice=@DraromexDevice,CustomDevice=@CustomDevice,DeviceType=@DeviceType,ModifyMan=@ModifyMan,ModifyDate=@ModifyDate,ModifyTime=@ModifyTime "+
" where 1=1 "+
" and CustomDevice_ID=@CustomDevice_ID ";

            // The key moves to the end because its placeholder is the last one, in the WHERE
            // clause. With positional binding, putting it first as in DoInsert would shift every
            // value one column over.
            OleDbParameter[] paras = new OleDbParameter[]
			{
				oDB.MakeInParam("@draromexdevice",OleDbType.VarChar,20,_draromexdevice),
				oDB.MakeInParam("@customdevice",OleDbType.VarChar,20,_customdevice),
				oDB.MakeInParam("@devicetype",OleDbType.VarChar,1,_devicetype),
				oDB.MakeInParam("@modifyman",OleDbType.VarChar,10,_modifyman),
				oDB.MakeInParam("@modifydate",OleDbType.VarChar,10,_modifydate),
				oDB.MakeInParam("@modifytime",OleDbType.VarChar,10,_modifytime),
				oDB.MakeInParam("@customdevice_id",OleDbType.Integer,4,_customdevice_id)
			};
			
			int result = oDB.ExecuteNonQuery(SqlStr,CommandType.Text,paras);
			oDB.Dispose();
			return result;			
		}

		public override int DoDelete()
		{
			DBAccessor oDB=new DBAccessor(ConnStr);
			SqlStr=" delete from "+
" CustomDevice "+
" where 1=1 "+
" and CustomDevice_ID=@CustomDevice_ID";
            OleDbParameter[] paras = new OleDbParameter[]
			{
				oDB.MakeInParam("@customdevice_id",OleDbType.Integer,4,_customdevice_id)
			};
			
			int result = oDB.ExecuteNonQuery(SqlStr,CommandType.Text,paras);
			oDB.Dispose();
			return result;			
		}

		/// <summary>
		/// Uses the same column list as DoSelectOne but filters with BindWhere rather than the key.
		/// Returns the filled DataSet and discards the row count.
		/// </summary>
		public override DataSet DoSelect()
		{
			DBAccessor oDB = new DBAccessor(ConnStr);
			SqlStr = " select rowAutoID,CustomDevice_ID,DraromexDevice,CustomDevice,DeviceType,ModifyMan,ModifyDate,ModifyTime from CustomDevice ";
			SqlStr += this.BindWhere();
			SqlStr += BindOrder();
			DataSet oDs = new DataSet();
			int result = oDB.ExecuteQuery(SqlStr,CommandType.Text,null,ref oDs);
			oDB.Dispose();
			return oDs;			
		}

		/// <summary>
		/// Loads the row matching the current _customdevice_id into this object and returns the
		/// ExecuteQuery result. When that result is not positive, every field keeps its earlier
		/// value.
		/// </summary>
		public override int DoSelectOne()
		{
			DBAccessor oDB=new DBAccessor(ConnStr);
			SqlStr=" select rowAutoID,CustomDevice_ID,DraromexDevice,CustomDevice,DeviceType,ModifyMan,ModifyDate,ModifyTime from"+
" CustomDevice "+
" where 1=1 "+
" and CustomDevice_ID=@CustomDevice_ID ";

            DataSet ds=new DataSet();
			OleDbParameter[] paras = new OleDbParameter[]
			{
				oDB.MakeInParam("@customdevice_id",OleDbType.Integer,4,_customdevice_id)
			};
			int result=oDB.ExecuteQuery(SqlStr,CommandType.Text,paras,ref ds);
			oDB.Dispose();
			if(result>0)
				{
					// Only the first row is read. The lower-case column names still resolve
					// because DataTable column lookup falls back to a case-insensitive match.
					// Integer columns go through ToString and then Convert.ToInt32.
					_rowautoid=System.Convert.ToInt32(ds.Tables[0].Rows[0]["rowautoid"].ToString());
					_customdevice_id=System.Convert.ToInt32(ds.Tables[0].Rows[0]["customdevice_id"].ToString());
					_draromexdevice=ds.Tables[0].Rows[0]["draromexdevice"].ToString();
					_customdevice=ds.Tables[0].Rows[0]["customdevice"].ToString();
					_devicetype=ds.Tables[0].Rows[0]["devicetype"].ToString();
					_modifyman=ds.Tables[0].Rows[0]["modifyman"].ToString();
					_modifydate=ds.Tables[0].Rows[0]["modifydate"].ToString();
					_modifytime=ds.Tables[0].Rows[0]["modifytime"].ToString();
				}
			return result;
		}
	}
}
