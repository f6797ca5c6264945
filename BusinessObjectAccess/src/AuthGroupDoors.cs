/*
 * Maps one row of the AuthGroupDoors table onto private fields and moves it between the object and
 * the database. Callers set the properties and then call DoInsert, DoUpdate or DoDelete, which
 * send the fields as OleDb parameters; DoSelectOne goes the other way and loads the row whose pkey
 * equals Pkey back into the fields. Each method opens its own DBAccessor on the inherited ConnStr,
 * builds its statement in the inherited SqlStr, runs it, and disposes the accessor before it
 * returns the accessor's result. The two DoSelect overloads filter and order rows through the
 * inherited BindWhere and BindOrder rather than through the fields. DoCreate issues DDL whose text
 * widths match the parameter sizes used by the writes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using PersistentAccess;

namespace BusinessObjectAccess
{
	//表類
	public class AuthGroupDoors : BusinessObjectAccess
	{
		//欄位内容
		private string _pkey = string.Empty;
		private string _aut_pkey = string.Empty;
		private string _deploydevice_id = string.Empty;
		private string _doorserial = string.Empty;
		private string _doorname = string.Empty;
		private string _timesecgpname = string.Empty;
		/// <summary>
		/// Integer columns. They hold 0 until they are set or loaded, so an insert or update done
		/// before that writes 0.
		/// </summary>
		private int _timesecgp_id;
		private int _timesecex1;
		private int _timesecex2;
		private int _timesecex3;
		private int _timesecex4;
		private int _timesecex5;
		private int _timesecex6;
		private int _timesecex7;
		private int _timesecex8;	

		/// <summary>
		/// This is the only value DoUpdate, DoDelete and DoSelectOne use to find a row. DoInsert
		/// writes it as an ordinary column and nothing in this class checks for duplicates, so two
		/// rows with the same pkey are both updated or deleted together.
		/// </summary>
		public string Pkey
		{
			get{return _pkey;}
			set{_pkey = value;}
		}

		public string aut_pkey
		{
			get{return _aut_pkey;}
			set{_aut_pkey = value;}
		}

		public string Deploydevice_id
		{
			get{return _deploydevice_id;}
			set{_deploydevice_id = value;}
		}

		public string Doorserial
		{
			get{return _doorserial;}
			set{_doorserial = value;}
		}

		public string Doorname
		{
			get{return _doorname;}
			set{_doorname = value;}
		}

		public string Timesecgpname
		{
			get{return _timesecgpname;}
			set{_timesecgpname = value;}
		}

		public int Timesecgp_id
		{
			get{return _timesecgp_id;}
			set{_timesecgp_id = value;}
		}

		public int TimeSecEx1
		{
			get{return _timesecex1;}
			set{_timesecex1 = value;}
		}

		public int TimeSecEx2
		{
			get{return _timesecex2;}
			set{_timesecex2 = value;}
		}

		public int TimeSecEx3
		{
			get{return _timesecex3;}
			set{_timesecex3 = value;}
		}

		public int TimeSecEx4
		{
			get{return _timesecex4;}
			set{_timesecex4 = value;}
		}

		public int TimeSecEx5
		{
			get{return _timesecex5;}
			set{_timesecex5 = value;}
		}

		public int TimeSecEx6
		{
			get{return _timesecex6;}
			set{_timesecex6 = value;}
		}

		public int TimeSecEx7
		{
			get{return _timesecex7;}
			set{_timesecex7 = value;}
		}

		public int TimeSecEx8
		{
			get{return _timesecex8;}
			set{_timesecex8 = value;}
		}


        public override int DoInsert()
        {
            DBAccessor da = new DBAccessor(ConnStr);
            SqlStr = " insert into AuthGroupDoors ";
            SqlStr += " (pkey ";
            SqlStr += ", aut_pkey";
            SqlStr += ", deploydevice_id";
            SqlStr += ", doorserial";
            SqlStr += ", doorname";
            SqlStr += ", timesecgpname";
            SqlStr += ", timesecgp_id";
            SqlStr += ", timesecex1";
            SqlStr += ", timesecex2";
            SqlStr += ", timesecex3";
            SqlStr += ", timesecex4";
            SqlStr += ", timesecex5";
            SqlStr += ", timesecex6";
            SqlStr += ", timesecex7";
            SqlStr += ", timesecex8";
            SqlStr += ")   values";
            SqlStr += "(@Pkey";
            SqlStr += ",@aut_pkey";
            SqlStr += ",@deploydevice_id";
            SqlStr += ",@doorserial";
            SqlStr += ",@doorname";
            SqlStr += ",@timesecgpname";
            SqlStr += ",@timesecgp_id";
            SqlStr += ",@timesecex1";
            SqlStr += ",@timesecex2";
            SqlStr += ",@timesecex3";
            SqlStr += ",@timesecex4";
            SqlStr += ",@timesecex5";
            SqlStr += ",@timesecex6";
            SqlStr += ",@timesecex7";
            SqlStr += ",@timesecex8";
            SqlStr += ") ";

            // The string sizes match the TEXT widths that DoCreate declares: 10 for
            // deploydevice_id and doorserial, and 20 for the other four text columns.
            OleDbParameter[] Param = new OleDbParameter[]{
				da.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey),
				da.MakeInParam("@aut_pkey",OleDbType.VarChar,20,_aut_pkey),
				da.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
				da.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
				da.MakeInParam("@doorname",OleDbType.VarChar,20,_doorname),
				da.MakeInParam("@timesecgpname",OleDbType.VarChar,20,_timesecgpname),
				da.MakeInParam("@timesecgp_id",OleDbType.Integer,0,_timesecgp_id),
                da.MakeInParam("@timesecex1",OleDbType.Integer,0,_timesecex1),
				da.MakeInParam("@timesecex2",OleDbType.Integer,0,_timesecex2),
				da.MakeInParam("@timesecex3",OleDbType.Integer,0,_timesecex3),
				da.MakeInParam("@timesecex4",OleDbType.Integer,0,_timesecex4),
				da.MakeInParam("@timesecex5",OleDbType.Integer,0,_timesecex5),
				da.MakeInParam("@timesecex6",OleDbType.Integer,0,_timesecex6),
				da.MakeInParam("@timesecex7",OleDbType.Integer,0,_timesecex7),
				da.MakeInParam("@timesecex8",OleDbType.Integer,0,_timesecex8)
			};
            int ret = da.ExecuteNonQuery(SqlStr.ToString(), CommandType.Text, Param);
            da.Dispose();
            return ret;
        }

        /// <summary>
        /// Overwrites every non-key column of the rows whose pkey equals Pkey with the current
        /// field values. Fields that were never loaded, for instance by DoSelectOne, are therefore
        /// written as empty strings or 0.
        /// </summary>
        public override int DoUpdate()
        {
            DBAccessor da = new DBAccessor(ConnStr);
            SqlStr = " update ";
            SqlStr += " AuthGroupDoors ";
            SqlStr += " set ";
            SqlStr += " aut_pkey=@aut_pkey";
            SqlStr += ",deploydevice_id=@deploydevice_id";
            SqlStr += ",doorserial=@doorserial";
            SqlStr += ",doorname=@doorname";
            SqlStr += ",timesecgpname=@timesecgpname";
            SqlStr += ",timesecgp_id=@timesecgp_id";
            SqlStr += ",timesecex1=@timesecex1";
            SqlStr += ",timesecex2=@timesecex2";
            SqlStr += ",timesecex3=@timesecex3";
            SqlStr += ",timesecex4=@timesecex4";
            SqlStr += ",timesecex5=@timesecex5";
            SqlStr += ",timesecex6=@timesecex6";
            SqlStr += ",timesecex7=@timesecex7";
            SqlStr += ",timesecex8=@timesecex8";
            // Starting with 'where 1=1' lets each later condition be joined with 'and' in the same
            // way.
            SqlStr += "  where 1=1 ";
            SqlStr += " and Pkey=@Pkey ";

            // @pkey sits last because Pkey=@Pkey is the last placeholder in the text. Under
            // positional binding, moving it earlier would shift every value onto the wrong column.
            OleDbParameter[] Param = new OleDbParameter[]{
				da.MakeInParam("@aut_pkey",OleDbType.VarChar,20,_aut_pkey),
				da.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
				da.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
				da.MakeInParam("@doorname",OleDbType.VarChar,20,_doorname),
				da.MakeInParam("@timesecgpname",OleDbType.VarChar,20,_timesecgpname),
				da.MakeInParam("@timesecgp_id",OleDbType.Integer,0,_timesecgp_id),
                da.MakeInParam("@timesecex1",OleDbType.Integer,0,_timesecex1),
				da.MakeInParam("@timesecex2",OleDbType.Integer,0,_timesecex2),
				da.MakeInParam("@timesecex3",OleDbType.Integer,0,_timesecex3),
				da.MakeInParam("@timesecex4",OleDbType.Integer,0,_timesecex4),
				da.MakeInParam("@timesecex5",OleDbType.Integer,0,_timesecex5),
				da.MakeInParam("@timesecex6",OleDbType.Integer,0,_timesecex6),
				da.MakeInParam("@timesecex7",OleDbType.Integer,0,_timesecex7),
				da.MakeInParam("@timesecex8",OleDbType.Integer,0,_timesecex8),
				da.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey)
			};
            int ret = da.ExecuteNonQuery(SqlStr.ToString(), CommandType.Text, Param);
            da.Dispose();
            return ret;
        }

        /// <summary>
        /// Removes every row whose pkey equals Pkey; no other field takes part.
        /// </summary>
        public override int DoDelete()
        {
            DBAccessor da = new DBAccessor(ConnStr);
            SqlStr = " delete from ";
            SqlStr += " AuthGroupDoors ";
            SqlStr += " where 1=1 ";
            SqlStr += " and Pkey=@Pkey";
            OleDbParameter[] Param = new OleDbParameter[]{
				da.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey)
			};
            int ret = da.ExecuteNonQuery(SqlStr.ToString(), CommandType.Text, Param);
            da.Dispose();
            return ret;
        }
        /// <summary>
        /// Returns a new DataSet holding all columns of the rows chosen by BindWhere and ordered by
        /// BindOrder. The count from ExecuteQuery is dropped here; the ref overload below returns
        /// it.
        /// </summary>
        public override System.Data.DataSet DoSelect()
        {
            DBAccessor da = new DBAccessor(ConnStr);
            SqlStr = " select * from AuthGroupDoors ";
            SqlStr += BindWhere() + BindOrder();
            DataSet ds = new DataSet();
            da.ExecuteQuery(SqlStr.ToString(), CommandType.Text, null, ref ds);
            da.Dispose();
            return ds;
        }

        /// <summary>
        /// Runs the same query but fills the DataSet the caller passes in, and returns
        /// ExecuteQuery's count instead of the DataSet.
        /// </summary>
        public override int DoSelect(ref System.Data.DataSet ds)
        {
            DBAccessor da = new DBAccessor(ConnStr);
            SqlStr = " select * from AuthGroupDoors ";
            SqlStr += BindWhere() + BindOrder();
            int ret = da.ExecuteQuery(SqlStr.ToString(), CommandType.Text, null, ref ds);
            da.Dispose();
            return ret;
        }

        /// <summary>
        /// Loads the row keyed by Pkey into the fields and returns the count. When the count is 0
        /// nothing is assigned and the fields keep their earlier values, so callers should test the
        /// result before reading the properties. If several rows match, only the first is read.
        /// </summary>
        public override int DoSelectOne()
        {
            DBAccessor da = new DBAccessor(ConnStr);
            SqlStr = " select * from AuthGroupDoors ";
            SqlStr += " where 1=1 ";
            SqlStr += " and Pkey=@Pkey ";
            OleDbParameter[] Param = new OleDbParameter[]{
					da.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey)
			};
            DataSet objds = new DataSet();
            int count = da.ExecuteQuery(SqlStr.ToString(), CommandType.Text, Param, ref objds);
            da.Dispose();
            if (count > 0)
            {
                // Text columns go through ToString, and DBNull.ToString returns an empty string,
                // so a NULL becomes "". timesecgpname reaches the same result through its explicit
                // DBNull check.
                _pkey = objds.Tables[0].Rows[0]["pkey"].ToString();
                _aut_pkey = objds.Tables[0].Rows[0]["aut_pkey"].ToString();
                _deploydevice_id = objds.Tables[0].Rows[0]["deploydevice_id"].ToString();
                _doorserial = objds.Tables[0].Rows[0]["doorserial"].ToString();
                _doorname = objds.Tables[0].Rows[0]["doorname"].ToString();
                _timesecgpname = (DBNull.Value.Equals(objds.Tables[0].Rows[0]["timesecgpname"]) == false) ? objds.Tables[0].Rows[0]["timesecgpname"].ToString() : string.Empty;
                // Integer columns go through ToString and then Convert.ToInt16, so a stored value
                // must fit in -32768..32767; for example, 40000 throws OverflowException. A NULL
                // turns into "" and throws FormatException. The parsed short then widens into the
                // int field.
                _timesecgp_id = Convert.ToInt16(objds.Tables[0].Rows[0]["timesecgp_id"].ToString());
                _timesecex1 = Convert.ToInt16(objds.Tables[0].Rows[0]["timesecex1"].ToString());
                _timesecex2 = Convert.ToInt16(objds.Tables[0].Rows[0]["timesecex2"].ToString());
                _timesecex3 = Convert.ToInt16(objds.Tables[0].Rows[0]["timesecex3"].ToString());
                _timesecex4 = Convert.ToInt16(objds.Tables[0].Rows[0]["timesecex4"].ToString());
                _timesecex5 = Convert.ToInt16(objds.Tables[0].Rows[0]["timesecex5"].ToString());
                _timesecex6 = Convert.ToInt16(objds.Tables[0].Rows[0]["timesecex6"].ToString());
                _timesecex7 = Convert.ToInt16(objds.Tables[0].Rows[0]["timesecex7"].ToString());
                _timesecex8 = Convert.ToInt16(objds.Tables[0].Rows[0]["timesecex8"].ToString());
            }
            return count;
        }

		/// <summary>
		/// Creates the AuthGroupDoors table with no key or constraint and an empty parameter array.
		/// The TEXT widths mirror the parameter sizes above, and the nine INTEGER columns back the
		/// nine int fields.
		/// </summary>
		public int DoCreate()
		{
            DBAccessor da = new DBAccessor(ConnStr);
            OleDbParameter[] Param = new OleDbParameter[]
            {
            };
            SqlStr = " CREATE TABLE AuthGroupDoors";
            SqlStr += " (pkey TEXT(20)";
            SqlStr += ", aut_pkey TEXT(20)";
            SqlStr += ", deploydevice_id TEXT(10)";
            SqlStr += ", doorserial TEXT(10)";
            SqlStr += ", doorname TEXT(20)";
            SqlStr += ", timesecgpname TEXT(20)";
            SqlStr += ", timesecgp_id INTEGER";
            SqlStr += ",timesecex1 INTEGER";
            SqlStr += ",timesecex2 INTEGER";
            SqlStr += ",timesecex3 INTEGER";
            SqlStr += ",timesecex4 INTEGER";
            SqlStr += ",timesecex5 INTEGER";
            SqlStr += ",timesecex6 INTEGER";
            SqlStr += ",timesecex7 INTEGER";
            SqlStr += ",timesecex8 INTEGER";
            SqlStr += ") ; ";
            int ret = da.ExecuteNonQuery(SqlStr.ToString(), CommandType.Text, Param);
            da.Dispose();
            return ret;
 		}
	}
}
