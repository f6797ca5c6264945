/*
 * Maps three database tables to objects, one class per table, with each class keeping one row's
 * columns in private fields behind plain properties. Every data method opens its own DBAccessor on
 * the inherited ConnStr, writes its statement into the inherited SqlStr, passes field values as
 * OLE DB parameters, runs the statement and disposes the accessor before returning. Callers set
 * the key properties before calling DoSelectOne, DoUpdate or DoDelete, while DoInsert writes every
 * field as a new row. DoSelect takes its filter and ordering from BindWhere and BindOrder on the
 * base instead of from the fields. AuthGroupDUMerge and AuthGroupDUMerge3 differ only in the table
 * they name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using PersistentAccess;

namespace BusinessObjectAccess
{
	#region AuthGroupDUMerge

	/// <summary>
	/// Holds one row of the AuthGroupDUMerge table. DeployDevice_Id, DoorSerial and Emp_Id together
	/// form the key that DoUpdate, DoDelete and DoSelectOne match on, and DoUpdate only ever
	/// changes the other five columns.
	/// </summary>
	public class AuthGroupDUMerge:BusinessObjectAccess
	{
		/// <summary>
		/// Fields start as empty strings and zero, and those are the values a property left unset
		/// hands to the statements below.
		/// </summary>
		private string _deploydevice_id = string.Empty;
		private string _doorserial = string.Empty;
		private string _emp_id = string.Empty;
		private string _emp_cname = string.Empty;
		private string _pkeyagud = string.Empty;
		private string _pkeynameagud = string.Empty;
		private string _timesecgpname = string.Empty;
		private int _timesecgp_id = 0;

		public AuthGroupDUMerge() {}

		public string Deploydevice_id
		{
			set { _deploydevice_id = value; }
			get { return _deploydevice_id; }
		}

		public string Doorserial
		{
			set { _doorserial = value; }
			get { return _doorserial; }
		}

		public string Emp_id
		{
			set { _emp_id = value; }
			get { return _emp_id; }
		}

		public string Emp_cname
		{
			set { _emp_cname = value; }
			get { return _emp_cname; }
		}

		public string Pkeyagud
		{
			set { _pkeyagud = value; }
			get { return _pkeyagud; }
		}

		public string Pkeynameagud
		{
			set { _pkeynameagud = value; }
			get { return _pkeynameagud; }
		}

		public string Timesecgpname
		{
			set { _timesecgpname = value; }
			get { return _timesecgpname; }
		}

		public int Timesecgp_id
		{
			set { _timesecgp_id = value; }
			get { return _timesecgp_id; }
		}



		/// <summary>
		/// Inserts all eight fields as one new row, taking the values from the fields as they stand
		/// when the method is called.
		/// </summary>
		public override int DoInsert()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = @" insert into AuthGroupDUMerge 
                         (DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGpName,TimeSecGP_Id)
                        values
                        (@DeployDevice_Id,@DoorSerial,@Emp_Id,@Emp_CName,@PkeyAGUD,@PKeyNameAGUD,@TimeSecGpName,@TimeSecGP_Id)
                    ";
			// OLE DB binds parameters by position, not by name, so this array must follow the
			// order of the placeholders in the column list. The lowercase names here differ from
			// the SQL names without effect. The sizes 10, 10, 10, 20, 20, 100 and 20 match the
			// TEXT widths in DoCreate.
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
				DBAccess.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
				DBAccess.MakeInParam("@emp_id",OleDbType.VarChar,10,_emp_id),
				DBAccess.MakeInParam("@emp_cname",OleDbType.VarChar,20,_emp_cname),
				DBAccess.MakeInParam("@pkeyagud",OleDbType.VarChar,20,_pkeyagud),
				DBAccess.MakeInParam("@pkeynameagud",OleDbType.VarChar,100,_pkeynameagud),
				DBAccess.MakeInParam("@timesecgpname",OleDbType.VarChar,20,_timesecgpname),
				DBAccess.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id)
			};
			// ExecuteNonQuery's result is passed straight back. The accessor is disposed only
			// after the statement has run, so each call opens and releases its own accessor, while
			// SqlStr keeps the last statement text.
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}

		/// <summary>
		/// Writes the five non-key fields onto the rows whose three key columns equal the current
		/// key fields. The key columns are not in the SET list, so giving a row a new key takes
		/// DoDelete followed by DoInsert with the new values.
		/// </summary>
		public override int DoUpdate()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			// The "where 1=1" lets each key condition that follows begin with "and".
			SqlStr = " update  AuthGroupDUMerge  set " + @" 
                        Emp_CName=@Emp_CName,PkeyAGUD=@PkeyAGUD,PKeyNameAGUD=@PKeyNameAGUD,TimeSecGpName=@TimeSecGpName,TimeSecGP_Id=@TimeSecGP_Id 
                    " + @" where 1=1 " + @" 
                        and DeployDevice_Id=@DeployDevice_Id and DoorSerial=@DoorSerial and Emp_Id=@Emp_Id
                    ";
			// SET values come first and the three key values last, because the placeholders appear
			// in that order in the statement. Putting the key parameters first, as in DoInsert,
			// would bind them to the wrong columns.
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@emp_cname",OleDbType.VarChar,20,_emp_cname),
				DBAccess.MakeInParam("@pkeyagud",OleDbType.VarChar,20,_pkeyagud),
				DBAccess.MakeInParam("@pkeynameagud",OleDbType.VarChar,100,_pkeynameagud),
				DBAccess.MakeInParam("@timesecgpname",OleDbType.VarChar,20,_timesecgpname),
				DBAccess.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id),
				DBAccess.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
				DBAccess.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
				DBAccess.MakeInParam("@emp_id",OleDbType.VarChar,10,_emp_id)
			};
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}

		/// <summary>
		/// Deletes the rows matching all three key fields. DoCreate declares no primary key or
		/// unique index, so duplicate key rows can exist, and this removes all of them.
		/// </summary>
		public override int DoDelete()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = " delete from  AuthGroupDUMerge  " + @" where 1=1 " + @" 
                        and DeployDevice_Id=@DeployDevice_Id and DoorSerial=@DoorSerial and Emp_Id=@Emp_Id" + @"
                    ";
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
				DBAccess.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
				DBAccess.MakeInParam("@emp_id",OleDbType.VarChar,10,_emp_id)
			};
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}

		/// <summary>
		/// Returns a new DataSet holding every column of the table. The text from BindWhere and
		/// BindOrder is appended directly after the table name with no keyword added, so it has to
		/// carry its own "where" or "order by".
		/// </summary>
		public override DataSet DoSelect()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = " select DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGpName,TimeSecGP_Id from AuthGroupDUMerge ";
			SqlStr += BindWhere() + BindOrder();
			DataSet ds = new DataSet();
			// No parameters are passed (null), so any filter values must already be inside the
			// appended text. The result of ExecuteQuery is dropped here, and only the DataSet
			// reaches the caller.
			DBAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
			DBAccess.Dispose();
			return ds;
		}

		/// <summary>
		/// Runs the same query as DoSelect(), but fills the DataSet the caller passes in and
		/// returns ExecuteQuery's result instead of a DataSet.
		/// </summary>
		public override int DoSelect(ref DataSet ds)
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = " select DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGpName,TimeSecGP_Id from AuthGroupDUMerge ";
			SqlStr += BindWhere() + BindOrder();
			int result = DBAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
			DBAccess.Dispose();
			return result;
		}

		/// <summary>
		/// Loads one row, found by its three key fields, into this object's fields. When the result
		/// is positive, the first row of the first table is copied back, including the key fields
		/// themselves. If several rows share the key, only the first one returned is kept. When the
		/// result is not positive, every field keeps its earlier value.
		/// </summary>
		public override int DoSelectOne()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = " select DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGpName,TimeSecGP_Id from AuthGroupDUMerge " + @" 
                     where 1=1 " + @" 
                        and DeployDevice_Id=@DeployDevice_Id and DoorSerial=@DoorSerial and Emp_Id=@Emp_Id
                     ";
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
				DBAccess.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
				DBAccess.MakeInParam("@emp_id",OleDbType.VarChar,10,_emp_id)
			};
			DataSet ds = new DataSet();
			int result = DBAccess.ExecuteQuery(SqlStr, CommandType.Text, parms, ref ds);
			DBAccess.Dispose();
			if(result > 0)
			{
				// These columns are looked up in lowercase although the SELECT list is mixed case.
				// DataRow lookup by name falls back to a case-insensitive match, so they resolve.
				// ToString turns a NULL text column into an empty string.
				_deploydevice_id = ds.Tables[0].Rows[0]["deploydevice_id"].ToString();
				_doorserial = ds.Tables[0].Rows[0]["doorserial"].ToString();
				_emp_id = ds.Tables[0].Rows[0]["emp_id"].ToString();
				_emp_cname = ds.Tables[0].Rows[0]["emp_cname"].ToString();
				_pkeyagud = ds.Tables[0].Rows[0]["pkeyagud"].ToString();
				_pkeynameagud = ds.Tables[0].Rows[0]["pkeynameagud"].ToString();
				_timesecgpname = ds.Tables[0].Rows[0]["timesecgpname"].ToString();
				// The integer column goes through ToString and then Convert.ToInt32. A stored 7
				// reads back as "7" and then as 7, while a NULL reads back as an empty string,
				// which Convert.ToInt32 rejects with a FormatException.
				_timesecgp_id = Convert.ToInt32(ds.Tables[0].Rows[0]["timesecgp_id"].ToString());
			}
			return result;
		}

		/// <summary>
		/// Creates the table with TEXT(n) and INTEGER column types, using the same widths as the
		/// parameter sizes elsewhere in the class. It is not an override, declares no key, and
		/// passes an empty parameter array because the statement has no placeholders.
		/// </summary>
		public int DoCreate()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			OleDbParameter[] parms =
			{
			};
			SqlStr = " CREATE TABLE AuthGroupDUMerge (deploydevice_id TEXT(10), doorserial TEXT(10), emp_id TEXT(10), emp_cname TEXT(20), pkeyagud TEXT(20), pkeynameagud TEXT(100), timesecgpname TEXT(20), timesecgp_id INTEGER) ";
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}
	}
	#endregion
}
namespace BusinessObjectAccess
{
	#region AuthGroupDUMerge3

	/// <summary>
	/// Has the same columns, key and behaviour as AuthGroupDUMerge but works on the
	/// AuthGroupDUMerge3 table. Each class carries its own copy of every statement, so a change to
	/// one class's columns or widths does not reach the other.
	/// </summary>
	public class AuthGroupDUMerge3:BusinessObjectAccess
	{
		/// <summary>
		/// Starts from empty strings and zero, like the first class. DoSelectOne replaces these
		/// values only when its query returns a positive result.
		/// </summary>
		private string _deploydevice_id = string.Empty;
		private string _doorserial = string.Empty;
		private string _emp_id = string.Empty;
		private string _emp_cname = string.Empty;
		private string _pkeyagud = string.Empty;
		private string _pkeynameagud = string.Empty;
		private string _timesecgpname = string.Empty;
		private int _timesecgp_id = 0;

		public AuthGroupDUMerge3() {}

		public string Deploydevice_id
		{
			set { _deploydevice_id = value; }
			get { return _deploydevice_id; }
		}

		public string Doorserial
		{
			set { _doorserial = value; }
			get { return _doorserial; }
		}

		public string Emp_id
		{
			set { _emp_id = value; }
			get { return _emp_id; }
		}

		public string Emp_cname
		{
			set { _emp_cname = value; }
			get { return _emp_cname; }
		}

		public string Pkeyagud
		{
			set { _pkeyagud = value; }
			get { return _pkeyagud; }
		}

		public string Pkeynameagud
		{
			set { _pkeynameagud = value; }
			get { return _pkeynameagud; }
		}

		public string Timesecgpname
		{
			set { _timesecgpname = value; }
			get { return _timesecgpname; }
		}

		public int Timesecgp_id
		{
			set { _timesecgp_id = value; }
			get { return _timesecgp_id; }
		}



		public override int DoInsert()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = @" insert into AuthGroupDUMerge3 
                         (DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGpName,TimeSecGP_Id)
                        values
                        (@DeployDevice_Id,@DoorSerial,@Emp_Id,@Emp_CName,@PkeyAGUD,@PKeyNameAGUD,@TimeSecGpName,@TimeSecGP_Id)
                    ";
			// The array follows the insert column order, because binding is positional.
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
				DBAccess.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
				DBAccess.MakeInParam("@emp_id",OleDbType.VarChar,10,_emp_id),
				DBAccess.MakeInParam("@emp_cname",OleDbType.VarChar,20,_emp_cname),
				DBAccess.MakeInParam("@pkeyagud",OleDbType.VarChar,20,_pkeyagud),
				DBAccess.MakeInParam("@pkeynameagud",OleDbType.VarChar,100,_pkeynameagud),
				DBAccess.MakeInParam("@timesecgpname",OleDbType.VarChar,20,_timesecgpname),
				DBAccess.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id)
			};
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}

		public override int DoUpdate()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			// Only the five non-key columns are updated, and only on rows whose three key columns
			// match the current fields.
			SqlStr = " update  AuthGroupDUMerge3  set " + @" 
                        Emp_CName=@Emp_CName,PkeyAGUD=@PkeyAGUD,PKeyNameAGUD=@PKeyNameAGUD,TimeSecGpName=@TimeSecGpName,TimeSecGP_Id=@TimeSecGP_Id 
                    " + @" where 1=1 " + @" 
                        and DeployDevice_Id=@DeployDevice_Id and DoorSerial=@DoorSerial and Emp_Id=@Emp_Id
                    ";
			// The SET values come before the key values, in the same order as the placeholders in
			// the statement.
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@emp_cname",OleDbType.VarChar,20,_emp_cname),
				DBAccess.MakeInParam("@pkeyagud",OleDbType.VarChar,20,_pkeyagud),
				DBAccess.MakeInParam("@pkeynameagud",OleDbType.VarChar,100,_pkeynameagud),
				DBAccess.MakeInParam("@timesecgpname",OleDbType.VarChar,20,_timesecgpname),
				DBAccess.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id),
				DBAccess.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
				DBAccess.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
				DBAccess.MakeInParam("@emp_id",OleDbType.VarChar,10,_emp_id)
			};
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}

		public override int DoDelete()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			// With no key declared in DoCreate, every row carrying the three key values is
			// removed, not just one.
			SqlStr = " delete from  AuthGroupDUMerge3  " + @" where 1=1 " + @" 
                        and DeployDevice_Id=@DeployDevice_Id and DoorSerial=@DoorSerial and Emp_Id=@Emp_Id" + @"
                    ";
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
				DBAccess.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
				DBAccess.MakeInParam("@emp_id",OleDbType.VarChar,10,_emp_id)
			};
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}

		public override DataSet DoSelect()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			// Whatever BindWhere and BindOrder return follows the table name directly, the same as
			// in the first class.
			SqlStr = " select DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGpName,TimeSecGP_Id from AuthGroupDUMerge3 ";
			SqlStr += BindWhere() + BindOrder();
			DataSet ds = new DataSet();
			DBAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
			DBAccess.Dispose();
			return ds;
		}

		/// <summary>
		/// Fills the caller's DataSet and returns ExecuteQuery's result, whereas the parameterless
		/// overload returns the DataSet and drops the result.
		/// </summary>
		public override int DoSelect(ref DataSet ds)
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = " select DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGpName,TimeSecGP_Id from AuthGroupDUMerge3 ";
			SqlStr += BindWhere() + BindOrder();
			int result = DBAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
			DBAccess.Dispose();
			return result;
		}

		public override int DoSelectOne()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			// Matches on the three key fields, whose values are bound in the order
			// DeployDevice_Id, DoorSerial, Emp_Id to follow the placeholders.
			SqlStr = " select DeployDevice_Id,DoorSerial,Emp_Id,Emp_CName,PkeyAGUD,PKeyNameAGUD,TimeSecGpName,TimeSecGP_Id from AuthGroupDUMerge3 " + @" 
                     where 1=1 " + @" 
                        and DeployDevice_Id=@DeployDevice_Id and DoorSerial=@DoorSerial and Emp_Id=@Emp_Id
                     ";
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
				DBAccess.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
				DBAccess.MakeInParam("@emp_id",OleDbType.VarChar,10,_emp_id)
			};
			DataSet ds = new DataSet();
			int result = DBAccess.ExecuteQuery(SqlStr, CommandType.Text, parms, ref ds);
			DBAccess.Dispose();
			// Only a positive result lets the first row overwrite the fields, and a NULL
			// timesecgp_id stops the copy with a FormatException after the seven text fields are
			// already set.
			if(result > 0)
			{
				_deploydevice_id = ds.Tables[0].Rows[0]["deploydevice_id"].ToString();
				_doorserial = ds.Tables[0].Rows[0]["doorserial"].ToString();
				_emp_id = ds.Tables[0].Rows[0]["emp_id"].ToString();
				_emp_cname = ds.Tables[0].Rows[0]["emp_cname"].ToString();
				_pkeyagud = ds.Tables[0].Rows[0]["pkeyagud"].ToString();
				_pkeynameagud = ds.Tables[0].Rows[0]["pkeynameagud"].ToString();
				_timesecgpname = ds.Tables[0].Rows[0]["timesecgpname"].ToString();
				_timesecgp_id = Convert.ToInt32(ds.Tables[0].Rows[0]["timesecgp_id"].ToString());
			}
			return result;
		}

		public int DoCreate()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			OleDbParameter[] parms =
			{
			};
			// Builds the AuthGroupDUMerge3 table with the same column types and widths as the
			// first class's table.
			SqlStr = " CREATE TABLE AuthGroupDUMerge3 (deploydevice_id TEXT(10), doorserial TEXT(10), emp_id TEXT(10), emp_cname TEXT(20), pkeyagud TEXT(20), pkeynameagud TEXT(100), timesecgpname TEXT(20), timesecgp_id INTEGER) ";
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}
	}
	#endregion
}
namespace BusinessObjectAccess
{
	#region AuthGroupDU_publicDoor

	/// <summary>
	/// Holds one row of AuthGroupDU_publicDoor, keyed by the single column Pkey. Unlike the other
	/// two classes it has no DoCreate, and its DoUpdate rewrites every column except Pkey, PkeyName
	/// included.
	/// </summary>
	public class AuthGroupDU_publicDoor:BusinessObjectAccess
	{
		/// <summary>
		/// Chkholiday and Chktime are given a size of 1 in every parameter list that sends them.
		/// </summary>
		private string _chkholiday = string.Empty;
		private string _chktime = string.Empty;
		private string _param1 = string.Empty;
		private string _param2 = string.Empty;
		private string _param3 = string.Empty;
		private string _param4 = string.Empty;
		private string _pkey = string.Empty;
		private string _pkeyname = string.Empty;

		public AuthGroupDU_publicDoor() {}

		public string Chkholiday
		{
			set { _chkholiday = value; }
			get { return _chkholiday; }
		}

		public string Chktime
		{
			set { _chktime = value; }
			get { return _chktime; }
		}

		public string Param1
		{
			set { _param1 = value; }
			get { return _param1; }
		}

		public string Param2
		{
			set { _param2 = value; }
			get { return _param2; }
		}

		public string Param3
		{
			set { _param3 = value; }
			get { return _param3; }
		}

		public string Param4
		{
			set { _param4 = value; }
			get { return _param4; }
		}

		public string Pkey
		{
			set { _pkey = value; }
			get { return _pkey; }
		}

		public string Pkeyname
		{
			set { _pkeyname = value; }
			get { return _pkeyname; }
		}



		/// <summary>
		/// Inserts the eight fields as a new row, and Pkey is written like any other column.
		/// </summary>
		public override int DoInsert()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = @" insert into AuthGroupDU_publicDoor 
                         (ChkHoliday,ChkTime,Param1,Param2,Param3,Param4,Pkey,PkeyName)
                        values
                        (@ChkHoliday,@ChkTime,@Param1,@Param2,@Param3,@Param4,@Pkey,@PkeyName)
                    ";
			// Positional binding again: ChkHoliday, ChkTime, Param1 to Param4, Pkey and PkeyName
			// follow the column list exactly.
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@chkholiday",OleDbType.VarChar,1,_chkholiday),
				DBAccess.MakeInParam("@chktime",OleDbType.VarChar,1,_chktime),
				DBAccess.MakeInParam("@param1",OleDbType.VarChar,50,_param1),
				DBAccess.MakeInParam("@param2",OleDbType.VarChar,50,_param2),
				DBAccess.MakeInParam("@param3",OleDbType.VarChar,50,_param3),
				DBAccess.MakeInParam("@param4",OleDbType.VarChar,50,_param4),
				DBAccess.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey),
				DBAccess.MakeInParam("@pkeyname",OleDbType.VarChar,100,_pkeyname)
			};
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}

		public override int DoUpdate()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			// Pkey is the only condition, so every row sharing the current Pkey receives the same
			// seven values.
			SqlStr = " update  AuthGroupDU_publicDoor  set " + @" 
                        ChkHoliday=@ChkHoliday,ChkTime=@ChkTime,Param1=@Param1,Param2=@Param2,Param3=@Param3,Param4=@Param4,PkeyName=@PkeyName 
                    " + @" where 1=1 " + @" 
                        and Pkey=@Pkey
                    ";
			// PkeyName, which comes before Pkey in the array, fills the last SET placeholder, and
			// Pkey goes last to meet the WHERE placeholder.
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@chkholiday",OleDbType.VarChar,1,_chkholiday),
				DBAccess.MakeInParam("@chktime",OleDbType.VarChar,1,_chktime),
				DBAccess.MakeInParam("@param1",OleDbType.VarChar,50,_param1),
				DBAccess.MakeInParam("@param2",OleDbType.VarChar,50,_param2),
				DBAccess.MakeInParam("@param3",OleDbType.VarChar,50,_param3),
				DBAccess.MakeInParam("@param4",OleDbType.VarChar,50,_param4),
				DBAccess.MakeInParam("@pkeyname",OleDbType.VarChar,100,_pkeyname),
				DBAccess.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey)
			};
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}

		public override int DoDelete()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			// Removes the rows whose Pkey equals the current field, with one parameter for one
			// placeholder.
			SqlStr = " delete from  AuthGroupDU_publicDoor  " + @" where 1=1 " + @" 
                        and Pkey=@Pkey" + @"
                    ";
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey)
			};
			int result = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parms);
			DBAccess.Dispose();
			return result;
		}

		/// <summary>
		/// Returns all eight columns, shaped only by the text that BindWhere and BindOrder return.
		/// </summary>
		public override DataSet DoSelect()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = " select ChkHoliday,ChkTime,Param1,Param2,Param3,Param4,Pkey,PkeyName from AuthGroupDU_publicDoor ";
			SqlStr += BindWhere() + BindOrder();
			DataSet ds = new DataSet();
			DBAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
			DBAccess.Dispose();
			return ds;
		}

		/// <summary>
		/// Returns ExecuteQuery's result and leaves the rows in the DataSet the caller passed in.
		/// </summary>
		public override int DoSelect(ref DataSet ds)
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = " select ChkHoliday,ChkTime,Param1,Param2,Param3,Param4,Pkey,PkeyName from AuthGroupDU_publicDoor ";
			SqlStr += BindWhere() + BindOrder();
			int result = DBAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
			DBAccess.Dispose();
			return result;
		}

		/// <summary>
		/// Loads the row whose Pkey equals the current field into this object.
		/// </summary>
		public override int DoSelectOne()
		{
			DBAccessor DBAccess = new DBAccessor(ConnStr);
			SqlStr = " select ChkHoliday,ChkTime,Param1,Param2,Param3,Param4,Pkey,PkeyName from AuthGroupDU_publicDoor " + @" 
                     where 1=1 " + @" 
                        and Pkey=@Pkey
                     ";
			OleDbParameter[] parms =
			{
				DBAccess.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey)
			};
			DataSet ds = new DataSet();
			int result = DBAccess.ExecuteQuery(SqlStr, CommandType.Text, parms, ref ds);
			DBAccess.Dispose();
			// All eight columns here are text, so every value is copied with ToString, which turns
			// a NULL into an empty string and makes this copy free of conversion errors.
			if(result > 0)
			{
				_chkholiday = ds.Tables[0].Rows[0]["chkholiday"].ToString();
				_chktime = ds.Tables[0].Rows[0]["chktime"].ToString();
				_param1 = ds.Tables[0].Rows[0]["param1"].ToString();
				_param2 = ds.Tables[0].Rows[0]["param2"].ToString();
				_param3 = ds.Tables[0].Rows[0]["param3"].ToString();
				_param4 = ds.Tables[0].Rows[0]["param4"].ToString();
				_pkey = ds.Tables[0].Rows[0]["pkey"].ToString();
				_pkeyname = ds.Tables[0].Rows[0]["pkeyname"].ToString();
			}
			return result;
		}
	}
	#endregion
}
