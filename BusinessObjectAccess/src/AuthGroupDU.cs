/*
 * Maps rows of the AuthGroupDU table to one object's string properties and moves them to and from
 * the database through DBAccessor over OleDb. Callers set Pkey and the other properties, then call
 * insert, update or delete, which bind those fields as parameters. DoSelectOne reads the row for
 * the current Pkey back into the same properties. Each operation opens its own DBAccessor on the
 * inherited ConnStr, writes its statement into the inherited SqlStr, runs it and disposes the
 * accessor. The list queries append BindWhere and BindOrder to a fixed select, and DoCreate builds
 * the table whose column widths the parameter sizes follow.
 */
using PersistentAccess;
using System.Data;
using System.Data.OleDb;

namespace BusinessObjectAccess
{
    /// <summary>
    /// Takes ConnStr, SqlStr, BindWhere and BindOrder from BusinessObjectAccess and overrides its
    /// insert, update, delete and select operations for this one table.
    /// </summary>
    public class AuthGroupDU : BusinessObjectAccess
    {
		/// <summary>
        /// 字符变量
        /// </summary>
        private string _pkey = string.Empty;
        /// <summary>
        /// 字符变量
        /// </summary>
        private string _pkeyname = string.Empty;
        /// <summary>
        /// 字符变量
        /// </summary>
        private string _param4 = string.Empty;
        /// <summary>
        /// 字符变量
        /// </summary>
        private string _param2 = string.Empty;
        /// <summary>
        /// 字符变量
        /// </summary>
        private string _param3 = string.Empty;
        /// <summary>
        /// 字符变量
        /// </summary>
        private string _param1 = string.Empty;
    /// <summary>
        /// 字符变量
        /// </summary>
        private string _ChkHoliday = string.Empty;
        /// <summary>
        /// 字符变量
        /// </summary>
        private string _ChkTime = string.Empty;
		

		
		/// <summary>
        /// 字符变量
        /// </summary>
        public string Pkey
        {
            get { return _pkey; }
            set { _pkey = value; }
        }
        /// <summary>
        /// 字符变量
        /// </summary>
        public string Pkeyname
        {
            get { return _pkeyname; }
            set { _pkeyname = value; }
        }
        /// <summary>
        /// 字符变量
        /// </summary>
        public string Param4
        {
            get { return _param4; }
            set { _param4 = value; }
        }
        /// <summary>
        /// 字符变量
        /// </summary>
        public string Param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }
        /// <summary>
        /// 字符变量
        /// </summary>
        public string Param3
        {
            get { return _param3; }
            set { _param3 = value; }
        }
        /// <summary>
        /// 字符变量
        /// </summary>
        public string Param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }


        /// <summary>
        /// 字符变量
        /// </summary>
        public string ChkHoliday
        {
            // Held in a one-character column; DoSelectNew reports a null or empty value here as
            // '0'.
            get { return _ChkHoliday; }
            set { _ChkHoliday = value; }
        }

        

        /// <summary>
        /// 字符变量
        /// </summary>
        public string ChkTime
        {
            // Also one character wide, and also read as '0' by DoSelectNew when null or empty.
            get { return _ChkTime; }
            set { _ChkTime = value; }
        }
        /// <summary>
        /// DoInSert
        /// </summary>
        /// <returns></returns>	
        public override int DoInsert()
        {
              DBAccessor dba = new DBAccessor(ConnStr);
              // The column list and the @ placeholders follow the same order as sqlParamArray
              // below, because OleDb binds parameters by position and not by name; reordering one
              // without the other puts values into the wrong columns.
              SqlStr = " insert into AuthGroupDU  (Pkey,PkeyName,Param4,Param2,Param3,Param1,ChkHoliday,ChkTime) " +
               " values(@Pkey,@PkeyName,@Param4,@Param2,@Param3,@Param1,@ChkHoliday,@ChkTime) ";
                  // Sizes match the TEXT widths in DoCreate: 20 for Pkey, 100 for PkeyName, 50 for
                  // each Param, 1 for the two check flags.
                  OleDbParameter[] sqlParamArray =  {
				dba.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey),
				dba.MakeInParam("@pkeyname",OleDbType.VarChar,100,_pkeyname),
				dba.MakeInParam("@param4",OleDbType.VarChar,50,_param4),
				dba.MakeInParam("@param2",OleDbType.VarChar,50,_param2),
				dba.MakeInParam("@param3",OleDbType.VarChar,50,_param3),
				dba.MakeInParam("@param1",OleDbType.VarChar,50,_param1),
                    dba.MakeInParam("@ChkHoliday",OleDbType.VarChar,1,_ChkHoliday),
                    dba.MakeInParam("@ChkTime",OleDbType.VarChar,1,_ChkTime) };
                  // The value DBAccessor reports is passed straight back to the caller.
                  int ForeTempInt = dba.ExecuteNonQuery(SqlStr, CommandType.Text, sqlParamArray);
                  dba.Dispose();
                  return ForeTempInt;
		}

        /// <summary>
        /// DoUpdate
        /// </summary>
        /// <returns></returns>	
        public override int DoUpdate()
        {
              DBAccessor dba = new DBAccessor(ConnStr);
              // 1=1 is always true, so the filter is just Pkey=@Pkey, and every row with that Pkey
              // gets the new values, since DoCreate declares no key on the column.
              SqlStr = " update  AuthGroupDU  set" +
               "  PkeyName=@PkeyName,Param4=@Param4,Param2=@Param2,Param3=@Param3,Param1=@Param1,ChkHoliday=@ChkHoliday,ChkTime=@ChkTime " +
               " where 1=1  and Pkey=@Pkey ";
                  // Pkey is bound last because its placeholder comes after the seven SET values;
                  // moving it to the front would, for example, write the Pkey value into PkeyName.
                  OleDbParameter[] sqlParamArray =  {
				dba.MakeInParam("@pkeyname",OleDbType.VarChar,100,_pkeyname),
				dba.MakeInParam("@param4",OleDbType.VarChar,50,_param4),
				dba.MakeInParam("@param2",OleDbType.VarChar,50,_param2),
				dba.MakeInParam("@param3",OleDbType.VarChar,50,_param3),
				dba.MakeInParam("@param1",OleDbType.VarChar,50,_param1),
                    dba.MakeInParam("@ChkHoliday",OleDbType.VarChar,1,_ChkHoliday),
                    dba.MakeInParam("@ChkTime",OleDbType.VarChar,1,_ChkTime),
				dba.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey) };
                  int ForeTempInt = dba.ExecuteNonQuery(SqlStr, CommandType.Text, sqlParamArray);
                  dba.Dispose();
                  return ForeTempInt;
		}
        /// <summary>
        /// DoDelete
        /// </summary>
        /// <returns></returns>	
        public override int DoDelete()
        {
              DBAccessor dba = new DBAccessor(ConnStr);
              // Removes every row whose Pkey equals _pkey; the other properties play no part.
              SqlStr = " delete from  AuthGroupDU " +
               " where 1=1  and Pkey=@Pkey";
                  OleDbParameter[] sqlParamArray =  {
				dba.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey) };
                  int ForeTempInt = dba.ExecuteNonQuery(SqlStr, CommandType.Text, sqlParamArray);
                  dba.Dispose();
                  return ForeTempInt;
		}
        /// <summary>
        /// DoSelect
        /// </summary>
        /// <returns></returns>	
        public override DataSet DoSelect()
        {
              DBAccessor dba = new DBAccessor(ConnStr); 
              // Selects six columns, leaving out ChkHoliday and ChkTime, unlike the ref overload
              // and DoSelectNew.
              SqlStr =" select Pkey,PkeyName,Param4,Param2,Param3,Param1 from AuthGroupDU ";
              // Whatever BindWhere and BindOrder return is appended after the table name, so
              // filtering and ordering come from the base class; no parameters are passed with it.
              SqlStr += BindWhere() + BindOrder();
              DataSet ds = new DataSet();
              // The count ExecuteQuery reports is dropped here; callers get only the filled
              // DataSet.
              dba.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
              dba.Dispose();
              return ds;
		}

        /// <summary>
        /// DoSelect
        /// </summary>
        /// <returns></returns>	
        public override int  DoSelect(ref DataSet  ds)
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            SqlStr = " select Pkey,PkeyName,Param4,Param2,Param3,Param1,ChkHoliday,ChkTime from AuthGroupDU ";
              SqlStr += BindWhere() + BindOrder();
              
              // Fills the caller's DataSet and returns ExecuteQuery's count, so callers can test
              // the result without opening the tables.
              int ilen = dba.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
              dba.Dispose();
              return ilen;
		}
		
		  /// <summary>
        /// DoSelectOne
        /// </summary>
        /// <returns></returns>	
        public override int  DoSelectOne()
        {
              DBAccessor dba = new DBAccessor(ConnStr);
              SqlStr = " select Pkey,PkeyName,Param4,Param2,Param3,Param1,ChkHoliday,ChkTime from AuthGroupDU " +
               " where 1=1  and Pkey=@Pkey ";
                  OleDbParameter[] sqlParamArray =  {
				dba.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey) };
                  DataSet ds = new DataSet();
                  int ilen = dba.ExecuteQuery(SqlStr, CommandType.Text, sqlParamArray, ref ds);
                  dba.Dispose();
                  // Properties are overwritten only when the count is positive; otherwise they
                  // keep the values they had. When several rows share the Pkey, only the first is
                  // copied.
                  if (ilen > 0)
                  {
                      // ToString turns a DBNull column into an empty string, so missing values
                      // load as "".
                      this.Pkey = ds.Tables[0].Rows[0]["pkey"].ToString();
                      this.Pkeyname = ds.Tables[0].Rows[0]["pkeyname"].ToString();
                      this.Param4 = ds.Tables[0].Rows[0]["param4"].ToString();
                      this.Param2 = ds.Tables[0].Rows[0]["param2"].ToString();
                      this.Param3 = ds.Tables[0].Rows[0]["param3"].ToString();
                      this.Param1 = ds.Tables[0].Rows[0]["param1"].ToString();
                      this.ChkHoliday = ds.Tables[0].Rows[0]["ChkHoliday"].ToString();
                      this.ChkTime = ds.Tables[0].Rows[0]["ChkTime"].ToString();
                  }
                  return ilen;
		}

        /// <summary>
        /// DoSelect
        /// </summary>
        /// <returns></returns>	
        public  System.Data.DataSet DoSelectNew()
        {
            DBAccessor dba = new DBAccessor(ConnStr);
            // iif, isnull and len replace a null or zero-length flag with '0': a row holding
            // ChkHoliday null and ChkTime '1' comes back as '0' and '1', while the stored data
            // stays unchanged.
            SqlStr = " select Pkey,PkeyName,Param4,Param2,Param3,Param1,iif(isnull(ChkHoliday) or len(ChkHoliday)=0,'0',ChkHoliday) as ChkHoliday ,iif(isnull(ChkTime) or len(ChkTime)=0,'0',ChkTime) as ChkTime from AuthGroupDU ";
            SqlStr += BindWhere() + BindOrder();
            DataSet ds = new DataSet();
            dba.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            dba.Dispose();
            return ds;
        }

		
        /// <summary>
        /// DoCreate
        /// </summary>
        /// <returns></returns>	
        public int DoCreate()
        {
              DBAccessor dba = new DBAccessor(ConnStr);
              // CREATE TABLE takes no values, so an empty parameter array is passed.
              OleDbParameter[] sqlParamArray =  new OleDbParameter[0] ;
			  // These TEXT widths set the limits that the MakeInParam sizes above follow; no
			  // column is declared as a key.
			  SqlStr =" CREATE TABLE AuthGroupDU (pkey TEXT(20), pkeyname TEXT(100), param4 TEXT(50), param2 TEXT(50), param3 TEXT(50), param1 TEXT(50),ChkHoliday Text(1),ChkTime Text(1) ) ; ";
              int ForeTempInt = dba.ExecuteNonQuery(SqlStr, CommandType.Text, sqlParamArray);
              dba.Dispose();
              return ForeTempInt;
		}
		
     }
}
