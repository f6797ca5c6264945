/*
 * Maps one row of the DoorDepAuth table onto an object and moves it to and from the database
 * through DBAccessor. Each operation creates a DBAccessor from the inherited ConnStr, writes its
 * SQL into the inherited SqlStr, runs it and then disposes the accessor. Update, delete and
 * single-row load all find the row by RowAutoID, so that property must be set before calling them;
 * insert leaves it out. The list queries take their filter and ordering from the inherited
 * BindWhere and BindOrder.
 */
using System;
using System.Windows.Forms;
using System.Data;

using System.Data.OleDb;
using PersistentAccess;

namespace BusinessObjectAccess
{
	/// <summary>
	/// DoorDepAuth 的摘要描述。
	/// </summary>
	public class DoorDepAuth:BusinessObjectAccess
	{
		public DoorDepAuth()
		{
		}


/// <summary>
/// Row key read by DoUpdate, DoDelete and DoSelectOne. DoInsert never sends it and DoSelectOne
/// never overwrites it, so the value the caller sets is the one that is used.
/// </summary>
private int  _rowAutoID=0;
public int RowAutoID
{
 get{ return this._rowAutoID;}
 set{ this._rowAutoID = value;}
}


private string  _deptid=string.Empty;
public string Deptid
{
 get{ return this._deptid;}
 set{ this._deptid = value;}
}


private string  _doorid=string.Empty;
public string Doorid
{
 get{ return this._doorid;}
 set{ this._doorid = value;}
}


/// <summary>
/// The only integer column besides the key. DoSelectOne converts it from the row's text with
/// Convert.ToInt32, so a null TimeGroup, which reads as an empty string, throws a FormatException
/// there.
/// </summary>
private int  _timegroup=0;
public int Timegroup
{
 get{ return this._timegroup;}
 set{ this._timegroup = value;}
}


private string  _holiday_id=string.Empty;
public string Holiday_id
{
 get{ return this._holiday_id;}
 set{ this._holiday_id = value;}
}


private string  _modifyman=string.Empty;
public string Modifyman
{
 get{ return this._modifyman;}
 set{ this._modifyman = value;}
}


private string  _modifydate=string.Empty;
public string Modifydate
{
 get{ return this._modifydate;}
 set{ this._modifydate = value;}
}


private string  _modifytime=string.Empty;
public string Modifytime
{
 get{ return this._modifytime;}
 set{ this._modifytime = value;}
}


		public override int DoInsert()
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			this.SqlStr=" insert into DoorDepAuth " 
 +"("
 + "deptID,"
 + "doorID,"
 + "TimeGroup,"
 + "Holiday_Id,"
 + "ModifyMan,"
 + "ModifyDate,"
 + "ModifyTime"
 + ")"
 +" values"
 +"("
 +"@deptID,"
 +"@doorID,"
 +"@TimeGroup,"
 +"@Holiday_Id,"
 +"@ModifyMan,"
 +"@ModifyDate,"
 +"@ModifyTime"
 +")";

			// The array order matches the placeholder order in the statement because OLE DB binds
			// parameters by position. That is why the lower-case names here still line up with the
			// mixed-case ones in the SQL, and why a new column needs its parameter at the same
			// place.
			OleDbParameter[] inPara= new OleDbParameter[]
              {
 dba.MakeInParam("@deptid",OleDbType.VarChar,10,this._deptid),
 dba.MakeInParam("@doorid",OleDbType.VarChar,10,this._doorid),
 dba.MakeInParam("@timegroup",OleDbType.Integer,4,this._timegroup),
 dba.MakeInParam("@holiday_id",OleDbType.VarChar,10,this._holiday_id),
 dba.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
 dba.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
 dba.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime)
              };
			int result =dba.ExecuteNonQuery(this.SqlStr,CommandType.Text,inPara);
			dba.Dispose();
			return result;

		}

		public override int DoUpdate()
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			// Every column except rowAutoID is overwritten. Properties not loaded first, for
			// example through DoSelectOne, write their defaults: empty strings and a TimeGroup of
			// 0.
			this.SqlStr=" update " + " DoorDepAuth "
				  +" set " 
		 +"deptID=@deptID,"
  		 +"doorID=@doorID,"
  		 +"TimeGroup=@TimeGroup,"
  		 +"Holiday_Id=@Holiday_Id,"
  		 +"ModifyMan=@ModifyMan,"
  		 +"ModifyDate=@ModifyDate,"
  		 +"ModifyTime=@ModifyTime"
 			 +" where " 
 			 +" 1=1 "
 			 +" and "
		 +"rowAutoID=@rowAutoID";

			// rowAutoID comes last because it fills the placeholder in the where clause, after the
			// seven set values.
			OleDbParameter[] inPara= new OleDbParameter[]
              {
 dba.MakeInParam("@deptid",OleDbType.VarChar,10,this._deptid),
 dba.MakeInParam("@doorid",OleDbType.VarChar,10,this._doorid),
 dba.MakeInParam("@timegroup",OleDbType.Integer,4,this._timegroup),
 dba.MakeInParam("@holiday_id",OleDbType.VarChar,10,this._holiday_id),
 dba.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
 dba.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
 dba.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime),
 dba.MakeInParam("@rowAutoID",OleDbType.Integer,4,this._rowAutoID)
              };
			int result =dba.ExecuteNonQuery(this.SqlStr,CommandType.Text,inPara);
			dba.Dispose();
			return result;

		}

		public override int DoDelete()
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			// Removes the rows whose rowAutoID equals RowAutoID. Every other property is ignored.
			this.SqlStr=" delete from " + " DoorDepAuth " + " where " 
 		 +" 1=1 "
 		 +" and "
		 +"rowAutoID=@rowAutoID";

			OleDbParameter[] inPara= new OleDbParameter[]
              {
 dba.MakeInParam("@rowAutoID",OleDbType.Integer,4,this._rowAutoID)
              };
			int result =dba.ExecuteNonQuery(this.SqlStr,CommandType.Text,inPara);
			dba.Dispose();
			return result;
		}

		public override DataSet DoSelect()
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			this.SqlStr=" select " 
 + "rowAutoID,"
 + "deptID,"
 + "doorID,"
 + "TimeGroup,"
 + "Holiday_Id,"
 + "ModifyMan,"
 + "ModifyDate,"
 + "ModifyTime"
 + " from " + " DoorDepAuth ";
			// The filter is appended before the ordering. Because no parameters are passed, any
			// values the filter holds must already be in its text.
			this.SqlStr+=this.BindWhere();
			this.SqlStr+=this.BindOrder();
			DataSet ds = new DataSet();
			// The value ExecuteQuery returns is dropped here, so callers get only the filled
			// DataSet.
			dba.ExecuteQuery(this.SqlStr,CommandType.Text,null,ref ds);
			dba.Dispose();
			return ds;
		}

		public override int DoSelect(ref DataSet ds)
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			this.SqlStr=" select " 
 + "rowAutoID,"
 + "deptID,"
 + "doorID,"
 + "TimeGroup,"
 + "Holiday_Id,"
 + "ModifyMan,"
 + "ModifyDate,"
 + "ModifyTime"
 + " from " + " DoorDepAuth ";
			this.SqlStr+=this.BindWhere();
			this.SqlStr+=this.BindOrder();
			// Fills the DataSet the caller passed in and returns ExecuteQuery's result instead of
			// a new set.
			int result=dba.ExecuteQuery(this.SqlStr,CommandType.Text,null,ref ds);
			dba.Dispose();
			return result;
		}
		public override int DoSelectOne()
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			this.SqlStr=" select " 
 + "rowAutoID,"
 + "deptID,"
 + "doorID,"
 + "TimeGroup,"
 + "Holiday_Id,"
 + "ModifyMan,"
 + "ModifyDate,"
 + "ModifyTime"
 + " from " + " DoorDepAuth " + " where " 
 		 +" 1=1 "
 		 +" and "
		 +"rowAutoID=@rowAutoID";

			OleDbParameter[] inPara= new OleDbParameter[]
              {
 dba.MakeInParam("@rowAutoID",OleDbType.Integer,4,this._rowAutoID)
              };
			DataSet ds=new DataSet();
			int result =dba.ExecuteQuery(this.SqlStr,CommandType.Text,inPara,ref ds);
			dba.Dispose();
			// Properties are copied only when ExecuteQuery returns more than zero, and only from
			// the first row of the first table; otherwise they keep their earlier values. Null
			// columns other than TimeGroup become empty strings through ToString.
			if (result>0)
			{
 this.Deptid=ds.Tables[0].Rows[0]["deptid"].ToString();
 this.Doorid=ds.Tables[0].Rows[0]["doorid"].ToString();
 this.Timegroup=Convert.ToInt32(ds.Tables[0].Rows[0]["timegroup"].ToString());
 this.Holiday_id=ds.Tables[0].Rows[0]["holiday_id"].ToString();
 this.Modifyman=ds.Tables[0].Rows[0]["modifyman"].ToString();
 this.Modifydate=ds.Tables[0].Rows[0]["modifydate"].ToString();
 this.Modifytime=ds.Tables[0].Rows[0]["modifytime"].ToString();
			}
			return result;
		}

	}
}
