/*
 * Maps one row of the Emp table onto an object with one string property per column and moves it to
 * and from the database through DBAccessor. Because every property is a string, dates, phone
 * numbers and one-character codes all travel as text. Each operation creates a DBAccessor from the
 * inherited ConnStr, writes its statement into the inherited SqlStr, runs it and then disposes the
 * accessor. Insert sends Emp_Id along with the other columns. Update, delete and single-row load
 * find the row by Emp_Id, so Emp_id must be set before calling them. The list queries use the
 * inherited BindWhere and BindOrder and also return rowAutoID, a column this class keeps no
 * property for.
 */
using System.Windows.Forms;
using System.Data;

using System.Data.OleDb;
using PersistentAccess;

namespace BusinessObjectAccess
{
	/// <summary>
	/// Emp 的摘要描述。
	/// </summary>
	public class Emp:BusinessObjectAccess
	{
		public Emp()
		{
		}


/// <summary>
/// Key for DoUpdate, DoDelete and DoSelectOne, and the only column DoUpdate does not set. Unlike
/// the key in DoorDepAuth, it is written by DoInsert, so the caller chooses its value.
/// </summary>
private string  _emp_id=string.Empty;
public string Emp_id
{
 get{ return this._emp_id;}
 set{ this._emp_id = value;}
}


private string  _dep_id=string.Empty;
public string Dep_id
{
 get{ return this._dep_id;}
 set{ this._dep_id = value;}
}


private string  _emp_no=string.Empty;
public string Emp_no
{
 get{ return this._emp_no;}
 set{ this._emp_no = value;}
}


private string  _emp_cname=string.Empty;
public string Emp_cname
{
 get{ return this._emp_cname;}
 set{ this._emp_cname = value;}
}


private string  _emp_ename=string.Empty;
public string Emp_ename
{
 get{ return this._emp_ename;}
 set{ this._emp_ename = value;}
}


private string  _emp_idno=string.Empty;
public string Emp_idno
{
 get{ return this._emp_idno;}
 set{ this._emp_idno = value;}
}


private string  _emp_birth=string.Empty;
public string Emp_birth
{
 get{ return this._emp_birth;}
 set{ this._emp_birth = value;}
}


private string  _emp_tel1=string.Empty;
public string Emp_tel1
{
 get{ return this._emp_tel1;}
 set{ this._emp_tel1 = value;}
}


private string  _emp_tel2=string.Empty;
public string Emp_tel2
{
 get{ return this._emp_tel2;}
 set{ this._emp_tel2 = value;}
}


private string  _emp_addr1=string.Empty;
public string Emp_addr1
{
 get{ return this._emp_addr1;}
 set{ this._emp_addr1 = value;}
}


private string  _emp_addr2=string.Empty;
public string Emp_addr2
{
 get{ return this._emp_addr2;}
 set{ this._emp_addr2 = value;}
}


private string  _emp_email=string.Empty;
public string Emp_email
{
 get{ return this._emp_email;}
 set{ this._emp_email = value;}
}


private string  _emp_sex=string.Empty;
public string Emp_sex
{
 get{ return this._emp_sex;}
 set{ this._emp_sex = value;}
}


private string  _emp_photo=string.Empty;
public string Emp_photo
{
 get{ return this._emp_photo;}
 set{ this._emp_photo = value;}
}


private string  _door_isholiday=string.Empty;
public string Door_isholiday
{
 get{ return this._door_isholiday;}
 set{ this._door_isholiday = value;}
}


private string  _emp_builddate=string.Empty;
public string Emp_builddate
{
 get{ return this._emp_builddate;}
 set{ this._emp_builddate = value;}
}


private string  _emp_leavedate=string.Empty;
public string Emp_leavedate
{
 get{ return this._emp_leavedate;}
 set{ this._emp_leavedate = value;}
}


/// <summary>
/// Written and read like any other column. DoDelete removes the row itself and does not touch this
/// value.
/// </summary>
private string  _isdelete=string.Empty;
public string Isdelete
{
 get{ return this._isdelete;}
 set{ this._isdelete = value;}
}


/// <summary>
/// Sent and read back as plain text like every other column; nothing in this class changes it on
/// the way.
/// </summary>
private string  _emp_password=string.Empty;
public string Emp_password
{
 get{ return this._emp_password;}
 set{ this._emp_password = value;}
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


private string  _msg=string.Empty;
public string Msg
{
 get{ return this._msg;}
 set{ this._msg = value;}
}


private string  _isattend=string.Empty;
public string Isattend
{
 get{ return this._isattend;}
 set{ this._isattend = value;}
}


		public override int DoInsert()
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			// Emp_Id is in the column list, so the row key comes from the caller. rowAutoID is not
			// in the list, so nothing here sets it.
			this.SqlStr=" insert into Emp " 
 +"("
 + "Emp_Id,"
 + "Dep_Id,"
 + "Emp_No,"
 + "Emp_CName,"
 + "Emp_EName,"
 + "Emp_Idno,"
 + "Emp_Birth,"
 + "Emp_Tel1,"
 + "Emp_Tel2,"
 + "Emp_Addr1,"
 + "Emp_Addr2,"
 + "Emp_Email,"
 + "Emp_Sex,"
 + "Emp_Photo,"
 + "Door_IsHoliday,"
 + "Emp_BuildDate,"
 + "Emp_LeaveDate,"
 + "IsDelete,"
 + "Emp_Password,"
 + "ModifyMan,"
 + "ModifyDate,"
 + "ModifyTime,"
 + "MSG,"
 + "IsAttend"
 + ")"
 +" values"
 +"("
 +"@Emp_Id,"
 +"@Dep_Id,"
 +"@Emp_No,"
 +"@Emp_CName,"
 +"@Emp_EName,"
 +"@Emp_Idno,"
 +"@Emp_Birth,"
 +"@Emp_Tel1,"
 +"@Emp_Tel2,"
 +"@Emp_Addr1,"
 +"@Emp_Addr2,"
 +"@Emp_Email,"
 +"@Emp_Sex,"
 +"@Emp_Photo,"
 +"@Door_IsHoliday,"
 +"@Emp_BuildDate,"
 +"@Emp_LeaveDate,"
 +"@IsDelete,"
 +"@Emp_Password,"
 +"@ModifyMan,"
 +"@ModifyDate,"
 +"@ModifyTime,"
 +"@MSG,"
 +"@IsAttend"
 +")";

			// The order must follow the column list above, since OLE DB binds parameters by
			// position and not by name. The sizes given to MakeInParam differ per column, from 1
			// for Emp_Sex, IsDelete and IsAttend to 50 for the addresses, photo, Door_IsHoliday
			// and MSG.
			OleDbParameter[] inPara= new OleDbParameter[]
              {
 dba.MakeInParam("@emp_id",OleDbType.VarChar,10,this._emp_id),
 dba.MakeInParam("@dep_id",OleDbType.VarChar,10,this._dep_id),
 dba.MakeInParam("@emp_no",OleDbType.VarChar,10,this._emp_no),
 dba.MakeInParam("@emp_cname",OleDbType.VarChar,20,this._emp_cname),
 dba.MakeInParam("@emp_ename",OleDbType.VarChar,40,this._emp_ename),
 dba.MakeInParam("@emp_idno",OleDbType.VarChar,15,this._emp_idno),
 dba.MakeInParam("@emp_birth",OleDbType.VarChar,8,this._emp_birth),
 dba.MakeInParam("@emp_tel1",OleDbType.VarChar,15,this._emp_tel1),
 dba.MakeInParam("@emp_tel2",OleDbType.VarChar,15,this._emp_tel2),
 dba.MakeInParam("@emp_addr1",OleDbType.VarChar,50,this._emp_addr1),
 dba.MakeInParam("@emp_addr2",OleDbType.VarChar,50,this._emp_addr2),
 dba.MakeInParam("@emp_email",OleDbType.VarChar,30,this._emp_email),
 dba.MakeInParam("@emp_sex",OleDbType.VarChar,1,this._emp_sex),
 dba.MakeInParam("@emp_photo",OleDbType.VarChar,50,this._emp_photo),
 dba.MakeInParam("@door_isholiday",OleDbType.VarChar,50,this._door_isholiday),
 dba.MakeInParam("@emp_builddate",OleDbType.VarChar,8,this._emp_builddate),
 dba.MakeInParam("@emp_leavedate",OleDbType.VarChar,8,this._emp_leavedate),
 dba.MakeInParam("@isdelete",OleDbType.VarChar,1,this._isdelete),
 dba.MakeInParam("@emp_password",OleDbType.VarChar,10,this._emp_password),
 dba.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
 dba.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
 dba.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime),
 dba.MakeInParam("@msg",OleDbType.VarChar,50,this._msg),
 dba.MakeInParam("@isattend",OleDbType.VarChar,1,this._isattend)
              };
			// ExecuteNonQuery's return value is passed back unchanged, and dba is disposed only
			// after the statement has returned.
			int result =dba.ExecuteNonQuery(this.SqlStr,CommandType.Text,inPara);
			dba.Dispose();
			return result;

		}

		public override int DoUpdate()
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			// Overwrites all 23 non-key columns. An object that was not first filled by
			// DoSelectOne replaces them with empty strings.
			this.SqlStr=" update " + " Emp "
				  +" set " 
		 +"Dep_Id=@Dep_Id,"
  		 +"Emp_No=@Emp_No,"
  		 +"Emp_CName=@Emp_CName,"
  		 +"Emp_EName=@Emp_EName,"
  		 +"Emp_Idno=@Emp_Idno,"
  		 +"Emp_Birth=@Emp_Birth,"
  		 +"Emp_Tel1=@Emp_Tel1,"
  		 +"Emp_Tel2=@Emp_Tel2,"
  		 +"Emp_Addr1=@Emp_Addr1,"
  		 +"Emp_Addr2=@Emp_Addr2,"
  		 +"Emp_Email=@Emp_Email,"
  		 +"Emp_Sex=@Emp_Sex,"
  		 +"Emp_Photo=@Emp_Photo,"
  		 +"Door_IsHoliday=@Door_IsHoliday,"
  		 +"Emp_BuildDate=@Emp_BuildDate,"
  		 +"Emp_LeaveDate=@Emp_LeaveDate,"
  		 +"IsDelete=@IsDelete,"
  		 +"Emp_Password=@Emp_Password,"
  		 +"ModifyMan=@ModifyMan,"
  		 +"ModifyDate=@ModifyDate,"
  		 +"ModifyTime=@ModifyTime,"
  		 +"MSG=@MSG,"
  		 +"IsAttend=@IsAttend"
 			 +" where " 
 			 +" 1=1 "
 			 +" and "
		 +"Emp_Id=@Emp_Id";

			// Same order as the set list, with emp_id moved to the end to fill the where
			// placeholder. Putting it first, as in DoInsert, would shift every value by one:
			// Dep_Id would receive the employee id, and the where clause would compare Emp_Id with
			// IsAttend.
			OleDbParameter[] inPara= new OleDbParameter[]
              {
 dba.MakeInParam("@dep_id",OleDbType.VarChar,10,this._dep_id),
 dba.MakeInParam("@emp_no",OleDbType.VarChar,10,this._emp_no),
 dba.MakeInParam("@emp_cname",OleDbType.VarChar,20,this._emp_cname),
 dba.MakeInParam("@emp_ename",OleDbType.VarChar,40,this._emp_ename),
 dba.MakeInParam("@emp_idno",OleDbType.VarChar,15,this._emp_idno),
 dba.MakeInParam("@emp_birth",OleDbType.VarChar,8,this._emp_birth),
 dba.MakeInParam("@emp_tel1",OleDbType.VarChar,15,this._emp_tel1),
 dba.MakeInParam("@emp_tel2",OleDbType.VarChar,15,this._emp_tel2),
 dba.MakeInParam("@emp_addr1",OleDbType.VarChar,50,this._emp_addr1),
 dba.MakeInParam("@emp_addr2",OleDbType.VarChar,50,this._emp_addr2),
 dba.MakeInParam("@emp_email",OleDbType.VarChar,30,this._emp_email),
 dba.MakeInParam("@emp_sex",OleDbType.VarChar,1,this._emp_sex),
 dba.MakeInParam("@emp_photo",OleDbType.VarChar,50,this._emp_photo),
 dba.MakeInParam("@door_isholiday",OleDbType.VarChar,50,this._door_isholiday),
 dba.MakeInParam("@emp_builddate",OleDbType.VarChar,8,this._emp_builddate),
 dba.MakeInParam("@emp_leavedate",OleDbType.VarChar,8,this._emp_leavedate),
 dba.MakeInParam("@isdelete",OleDbType.VarChar,1,this._isdelete),
 dba.MakeInParam("@emp_password",OleDbType.VarChar,10,this._emp_password),
 dba.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
 dba.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
 dba.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime),
 dba.MakeInParam("@msg",OleDbType.VarChar,50,this._msg),
 dba.MakeInParam("@isattend",OleDbType.VarChar,1,this._isattend),
 dba.MakeInParam("@emp_id",OleDbType.VarChar,10,this._emp_id)
              };
			int result =dba.ExecuteNonQuery(this.SqlStr,CommandType.Text,inPara);
			dba.Dispose();
			return result;

		}

		public override int DoDelete()
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			// Uses only Emp_id; every other property is ignored.
			this.SqlStr=" delete from " + " Emp " + " where " 
 		 +" 1=1 "
 		 +" and "
		 +"Emp_Id=@Emp_Id";

			OleDbParameter[] inPara= new OleDbParameter[]
              {
 dba.MakeInParam("@emp_id",OleDbType.VarChar,10,this._emp_id)
              };
			int result =dba.ExecuteNonQuery(this.SqlStr,CommandType.Text,inPara);
			dba.Dispose();
			return result;
		}

		public override DataSet DoSelect()
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			// rowAutoID heads the column list even though Emp has no matching property, so only
			// callers reading the DataSet can see it.
			this.SqlStr=" select " 
 + "rowAutoID,"
 + "Emp_Id,"
 + "Dep_Id,"
 + "Emp_No,"
 + "Emp_CName,"
 + "Emp_EName,"
 + "Emp_Idno,"
 + "Emp_Birth,"
 + "Emp_Tel1,"
 + "Emp_Tel2,"
 + "Emp_Addr1,"
 + "Emp_Addr2,"
 + "Emp_Email,"
 + "Emp_Sex,"
 + "Emp_Photo,"
 + "Door_IsHoliday,"
 + "Emp_BuildDate,"
 + "Emp_LeaveDate,"
 + "IsDelete,"
 + "Emp_Password,"
 + "ModifyMan,"
 + "ModifyDate,"
 + "ModifyTime,"
 + "MSG,"
 + "IsAttend"
 + " from " + " Emp ";
			// The filter and ordering from the inherited BindWhere and BindOrder are appended
			// after the table name, filter first. Since no parameters are passed, their text runs
			// as it stands.
			this.SqlStr+=this.BindWhere();
			this.SqlStr+=this.BindOrder();
			DataSet ds = new DataSet();
			// ExecuteQuery's return value is dropped, so callers see only the DataSet.
			dba.ExecuteQuery(this.SqlStr,CommandType.Text,null,ref ds);
			dba.Dispose();
			return ds;
		}

		public override int DoSelect(ref DataSet ds)
		{
			DBAccessor dba = new DBAccessor(this.ConnStr);
			this.SqlStr=" select " 
 + "rowAutoID,"
 + "Emp_Id,"
 + "Dep_Id,"
 + "Emp_No,"
 + "Emp_CName,"
 + "Emp_EName,"
 + "Emp_Idno,"
 + "Emp_Birth,"
 + "Emp_Tel1,"
 + "Emp_Tel2,"
 + "Emp_Addr1,"
 + "Emp_Addr2,"
 + "Emp_Email,"
 + "Emp_Sex,"
 + "Emp_Photo,"
 + "Door_IsHoliday,"
 + "Emp_BuildDate,"
 + "Emp_LeaveDate,"
 + "IsDelete,"
 + "Emp_Password,"
 + "ModifyMan,"
 + "ModifyDate,"
 + "ModifyTime,"
 + "MSG,"
 + "IsAttend"
 + " from " + " Emp ";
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
 + "Emp_Id,"
 + "Dep_Id,"
 + "Emp_No,"
 + "Emp_CName,"
 + "Emp_EName,"
 + "Emp_Idno,"
 + "Emp_Birth,"
 + "Emp_Tel1,"
 + "Emp_Tel2,"
 + "Emp_Addr1,"
 + "Emp_Addr2,"
 + "Emp_Email,"
 + "Emp_Sex,"
 + "Emp_Photo,"
 + "Door_IsHoliday,"
 + "Emp_BuildDate,"
 + "Emp_LeaveDate,"
 + "IsDelete,"
 + "Emp_Password,"
 + "ModifyMan,"
 + "ModifyDate,"
 + "ModifyTime,"
 + "MSG,"
 + "IsAttend"
 + " from " + " Emp " + " where " 
 		 +" 1=1 "
 		 +" and "
		 +"Emp_Id=@Emp_Id";

			// This single parameter fills the only placeholder, Emp_Id in the where clause.
			OleDbParameter[] inPara= new OleDbParameter[]
              {
 dba.MakeInParam("@emp_id",OleDbType.VarChar,10,this._emp_id)
              };
			DataSet ds=new DataSet();
			int result =dba.ExecuteQuery(this.SqlStr,CommandType.Text,inPara,ref ds);
			dba.Dispose();
			// Properties change only when ExecuteQuery returns more than zero, and then only from
			// the first row of the first table. When no row matches, they keep their earlier
			// values, so callers should check the result before using them. DBNull columns come
			// back as empty strings through ToString.
			if (result>0)
			{
 // Emp_id is also rewritten, from the row's Emp_Id column.
 this.Emp_id=ds.Tables[0].Rows[0]["emp_id"].ToString();
 this.Dep_id=ds.Tables[0].Rows[0]["dep_id"].ToString();
 this.Emp_no=ds.Tables[0].Rows[0]["emp_no"].ToString();
 this.Emp_cname=ds.Tables[0].Rows[0]["emp_cname"].ToString();
 this.Emp_ename=ds.Tables[0].Rows[0]["emp_ename"].ToString();
 this.Emp_idno=ds.Tables[0].Rows[0]["emp_idno"].ToString();
 this.Emp_birth=ds.Tables[0].Rows[0]["emp_birth"].ToString();
 this.Emp_tel1=ds.Tables[0].Rows[0]["emp_tel1"].ToString();
 this.Emp_tel2=ds.Tables[0].Rows[0]["emp_tel2"].ToString();
 this.Emp_addr1=ds.Tables[0].Rows[0]["emp_addr1"].ToString();
 this.Emp_addr2=ds.Tables[0].Rows[0]["emp_addr2"].ToString();
 this.Emp_email=ds.Tables[0].Rows[0]["emp_email"].ToString();
 this.Emp_sex=ds.Tables[0].Rows[0]["emp_sex"].ToString();
 this.Emp_photo=ds.Tables[0].Rows[0]["emp_photo"].ToString();
 this.Door_isholiday=ds.Tables[0].Rows[0]["door_isholiday"].ToString();
 this.Emp_builddate=ds.Tables[0].Rows[0]["emp_builddate"].ToString();
 this.Emp_leavedate=ds.Tables[0].Rows[0]["emp_leavedate"].ToString();
 this.Isdelete=ds.Tables[0].Rows[0]["isdelete"].ToString();
 this.Emp_password=ds.Tables[0].Rows[0]["emp_password"].ToString();
 this.Modifyman=ds.Tables[0].Rows[0]["modifyman"].ToString();
 this.Modifydate=ds.Tables[0].Rows[0]["modifydate"].ToString();
 this.Modifytime=ds.Tables[0].Rows[0]["modifytime"].ToString();
 this.Msg=ds.Tables[0].Rows[0]["msg"].ToString();
 this.Isattend=ds.Tables[0].Rows[0]["isattend"].ToString();
			}
			return result;
		}

	}
}
