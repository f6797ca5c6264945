/*
 * Maps one row of AuthGroupDoors_PublicDoor, which has the same fifteen columns as AuthGroupDoors,
 * onto private fields and moves it to and from the database. Callers set properties before
 * DoInsert, DoUpdate or DoDelete, or set Pkey and call DoSelectOne to load the rest. Each method
 * opens a DBAccessor on the inherited ConnStr, builds SQL in the inherited SqlStr, runs it, and
 * disposes the accessor before it returns the result. The selects name their columns explicitly,
 * and the two DoSelect overloads take their filter and order from BindWhere and BindOrder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using PersistentAccess;

namespace BusinessObjectAccess
{
//组授权下公共属性
public class AuthGroupDoors_PublicDoor : BusinessObjectAccess
		{
		//欄位内容
		private  string _aut_pkey =string.Empty;
		private  string _deploydevice_id =string.Empty;
		private  string _doorname =string.Empty;
		private  string _doorserial =string.Empty;
		private  string _pkey =string.Empty;
		/// <summary>
		/// Integer columns start at 0. DoSelectOne reads them back with Convert.ToInt32, so any int
		/// value survives a write followed by a load.
		/// </summary>
		private  int _timesecex1 =0;
		private  int _timesecex2 =0;
		private  int _timesecex3 =0;
		private  int _timesecex4 =0;
		private  int _timesecex5 =0;
		private  int _timesecex6 =0;
		private  int _timesecex7 =0;
		private  int _timesecex8 =0;
		private  int _timesecgp_id =0;
		private  string _timesecgpname =string.Empty;	

		public string Aut_pkey
		{
			get{return _aut_pkey;}
			set{_aut_pkey = value;}
		}
		public string Deploydevice_id
		{
			get{return _deploydevice_id;}
			set{_deploydevice_id = value;}
		}
		public string Doorname
		{
			get{return _doorname;}
			set{_doorname = value;}
		}
		public string Doorserial
		{
			get{return _doorserial;}
			set{_doorserial = value;}
		}
		/// <summary>
		/// DoUpdate, DoDelete and DoSelectOne use only this value to find a row, and DoUpdate never
		/// changes it.
		/// </summary>
		public string Pkey
		{
			get{return _pkey;}
			set{_pkey = value;}
		}
		public int Timesecex1
		{
			get{return _timesecex1;}
			set{_timesecex1 = value;}
		}
		public int Timesecex2
		{
			get{return _timesecex2;}
			set{_timesecex2 = value;}
		}
		public int Timesecex3
		{
			get{return _timesecex3;}
			set{_timesecex3 = value;}
		}
		public int Timesecex4
		{
			get{return _timesecex4;}
			set{_timesecex4 = value;}
		}
		public int Timesecex5
		{
			get{return _timesecex5;}
			set{_timesecex5 = value;}
		}
		public int Timesecex6
		{
			get{return _timesecex6;}
			set{_timesecex6 = value;}
		}
		public int Timesecex7
		{
			get{return _timesecex7;}
			set{_timesecex7 = value;}
		}
		public int Timesecex8
		{
			get{return _timesecex8;}
			set{_timesecex8 = value;}
		}
		public int Timesecgp_id
		{
			get{return _timesecgp_id;}
			set{_timesecgp_id = value;}
		}
		public string Timesecgpname
		{
			get{return _timesecgpname;}
			set{_timesecgpname = value;}
		}

	
		public override int DoInsert()
		{
            DBAccessor db = new DBAccessor(ConnStr);

			   	SqlStr = " insert into AuthGroupDoors_PublicDoor ";
		 	 	SqlStr += " (Aut_Pkey" ;
		 	 	SqlStr += ",DeployDevice_Id" ;
		 	 	SqlStr += ",DoorName" ;
		 	 	SqlStr += ",DoorSerial" ;
		 	 	SqlStr += ",Pkey" ;
		 	 	SqlStr += ",TimeSecEx1" ;
		 	 	SqlStr += ",TimeSecEx2" ;
		 	 	SqlStr += ",TimeSecEx3" ;
		 	 	SqlStr += ",TimeSecEx4" ;
		 	 	SqlStr += ",TimeSecEx5" ;
		 	 	SqlStr += ",TimeSecEx6" ;
		 	 	SqlStr += ",TimeSecEx7" ;
		 	 	SqlStr += ",TimeSecEx8" ;
		 	 	SqlStr += ",TimeSecGP_Id" ;
		 	 	SqlStr += ",TimeSecGpName" ;
          		SqlStr += ")  values";
          		SqlStr += "(@Aut_Pkey" ;
          		SqlStr += ",@DeployDevice_Id" ;
          		SqlStr += ",@DoorName" ;
          		SqlStr += ",@DoorSerial" ;
          		SqlStr += ",@Pkey" ;
          		SqlStr += ",@TimeSecEx1" ;
          		SqlStr += ",@TimeSecEx2" ;
          		SqlStr += ",@TimeSecEx3" ;
          		SqlStr += ",@TimeSecEx4" ;
          		SqlStr += ",@TimeSecEx5" ;
          		SqlStr += ",@TimeSecEx6" ;
          		SqlStr += ",@TimeSecEx7" ;
          		SqlStr += ",@TimeSecEx8" ;
          		SqlStr += ",@TimeSecGP_Id" ;
          		SqlStr += ",@TimeSecGpName" ;
          		SqlStr += ") ";
			   // The array mirrors the placeholders one for one; for example, the fifth entry,
			   // @pkey, feeds the fifth placeholder, @Pkey. doorname is sized 128 here, and the
			   // integer entries are sized 4.
			   OleDbParameter[] Param = new OleDbParameter[]{
					db.MakeInParam("@aut_pkey",OleDbType.VarChar,20,_aut_pkey),
					db.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
					db.MakeInParam("@doorname",OleDbType.VarChar,128,_doorname),
					db.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
					db.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey),
					db.MakeInParam("@timesecex1",OleDbType.Integer,4,_timesecex1),
					db.MakeInParam("@timesecex2",OleDbType.Integer,4,_timesecex2),
					db.MakeInParam("@timesecex3",OleDbType.Integer,4,_timesecex3),
					db.MakeInParam("@timesecex4",OleDbType.Integer,4,_timesecex4),
					db.MakeInParam("@timesecex5",OleDbType.Integer,4,_timesecex5),
					db.MakeInParam("@timesecex6",OleDbType.Integer,4,_timesecex6),
					db.MakeInParam("@timesecex7",OleDbType.Integer,4,_timesecex7),
					db.MakeInParam("@timesecex8",OleDbType.Integer,4,_timesecex8),
					db.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id),
					db.MakeInParam("@timesecgpname",OleDbType.VarChar,20,_timesecgpname)
			};
			int ret = db.ExecuteNonQuery(SqlStr.ToString(), CommandType.Text, Param);
            db.Dispose();
			return ret;
		}

		/// <summary>
		/// Writes every non-key field to the rows whose Pkey matches. Fields that were never loaded
		/// overwrite the stored values with "" or 0.
		/// </summary>
		public override int DoUpdate()
		{
            DBAccessor db = new DBAccessor(ConnStr);
			SqlStr = " update  AuthGroupDoors_PublicDoor  set " ;
			SqlStr += " Aut_Pkey=@Aut_Pkey" ;
			SqlStr += ",DeployDevice_Id=@DeployDevice_Id" ;
			SqlStr += ",DoorName=@DoorName" ;
			SqlStr += ",DoorSerial=@DoorSerial" ;
			SqlStr += ",TimeSecEx1=@TimeSecEx1" ;
			SqlStr += ",TimeSecEx2=@TimeSecEx2" ;
			SqlStr += ",TimeSecEx3=@TimeSecEx3" ;
			SqlStr += ",TimeSecEx4=@TimeSecEx4" ;
			SqlStr += ",TimeSecEx5=@TimeSecEx5" ;
			SqlStr += ",TimeSecEx6=@TimeSecEx6" ;
			SqlStr += ",TimeSecEx7=@TimeSecEx7" ;
			SqlStr += ",TimeSecEx8=@TimeSecEx8" ;
			SqlStr += ",TimeSecGP_Id=@TimeSecGP_Id" ;
			SqlStr += ",TimeSecGpName=@TimeSecGpName" ;
 			SqlStr += "  where 1=1" ;
  			SqlStr += "  and Pkey=@Pkey " ;
			   // @pkey comes last to line up with the trailing Pkey=@Pkey; the other fourteen
			   // follow the SET order.
			   OleDbParameter[] Param = new OleDbParameter[]{
					db.MakeInParam("@aut_pkey",OleDbType.VarChar,20,_aut_pkey),
					db.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,_deploydevice_id),
					db.MakeInParam("@doorname",OleDbType.VarChar,128,_doorname),
					db.MakeInParam("@doorserial",OleDbType.VarChar,10,_doorserial),
					db.MakeInParam("@timesecex1",OleDbType.Integer,4,_timesecex1),
					db.MakeInParam("@timesecex2",OleDbType.Integer,4,_timesecex2),
					db.MakeInParam("@timesecex3",OleDbType.Integer,4,_timesecex3),
					db.MakeInParam("@timesecex4",OleDbType.Integer,4,_timesecex4),
					db.MakeInParam("@timesecex5",OleDbType.Integer,4,_timesecex5),
					db.MakeInParam("@timesecex6",OleDbType.Integer,4,_timesecex6),
					db.MakeInParam("@timesecex7",OleDbType.Integer,4,_timesecex7),
					db.MakeInParam("@timesecex8",OleDbType.Integer,4,_timesecex8),
					db.MakeInParam("@timesecgp_id",OleDbType.Integer,4,_timesecgp_id),
					db.MakeInParam("@timesecgpname",OleDbType.VarChar,20,_timesecgpname),
					db.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey)
			};
			int ret = db.ExecuteNonQuery(SqlStr.ToString(), CommandType.Text, Param);
            db.Dispose();
			return ret;
		}

		/// <summary>
		/// Deletes every row with the given Pkey and returns the value ExecuteNonQuery gives back.
		/// </summary>
		public override int DoDelete()
		{
            DBAccessor db = new DBAccessor(ConnStr);
			SqlStr = " delete from  AuthGroupDoors_PublicDoor " ;
			SqlStr += " where 1=1" ;
  			SqlStr += "  and Pkey=@Pkey" ;
			   OleDbParameter[] Param = new OleDbParameter[]{
					db.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey)
			};
			int ret = db.ExecuteNonQuery(SqlStr.ToString(), CommandType.Text, Param);
            db.Dispose();
			return ret;
		}
			
		/// <summary>
		/// Returns a new DataSet with the rows picked by BindWhere and BindOrder, and discards the
		/// count. The overload below fills a DataSet supplied by the caller and returns the count
		/// instead.
		/// </summary>
		public override System.Data.DataSet DoSelect()
		{
            DBAccessor db = new DBAccessor(ConnStr);
			SqlStr = " select Aut_Pkey,DeployDevice_Id,DoorName,DoorSerial,Pkey,TimeSecEx1,TimeSecEx2,TimeSecEx3,TimeSecEx4,TimeSecEx5,TimeSecEx6,TimeSecEx7,TimeSecEx8,TimeSecGP_Id,TimeSecGpName" ;
			SqlStr +=" from AuthGroupDoors_PublicDoor " ;
            SqlStr += BindWhere() + BindOrder();
			DataSet objds = new DataSet();
			db.ExecuteQuery(SqlStr.ToString(), CommandType.Text, null, ref objds);
            db.Dispose();
			return objds;
		}

		public override int DoSelect(ref System.Data.DataSet ds)
		{
            DBAccessor db = new DBAccessor(ConnStr);
			SqlStr = " select Aut_Pkey,DeployDevice_Id,DoorName,DoorSerial,Pkey,TimeSecEx1,TimeSecEx2,TimeSecEx3,TimeSecEx4,TimeSecEx5,TimeSecEx6,TimeSecEx7,TimeSecEx8,TimeSecGP_Id,TimeSecGpName" ;
			SqlStr +=" from AuthGroupDoors_PublicDoor " ;
            SqlStr += BindWhere() + BindOrder();
			int count =db.ExecuteQuery(SqlStr.ToString(), CommandType.Text, null, ref ds);
            db.Dispose();
            return count;
		}
			
		/// <summary>
		/// Loads the first row keyed by Pkey into the fields and returns the count. With a count of
		/// 0 nothing is assigned and the old values stay.
		/// </summary>
		public override int DoSelectOne()
		{
            DBAccessor db = new DBAccessor(ConnStr);
			SqlStr = " select Aut_Pkey,DeployDevice_Id,DoorName,DoorSerial,Pkey,TimeSecEx1,TimeSecEx2,TimeSecEx3,TimeSecEx4,TimeSecEx5,TimeSecEx6,TimeSecEx7,TimeSecEx8,TimeSecGP_Id,TimeSecGpName" ;
			SqlStr +=" from AuthGroupDoors_PublicDoor " ;
			SqlStr += " where 1=1" ;
  			SqlStr += "  and Pkey=@Pkey " ;
			OleDbParameter[] Param = new OleDbParameter[]{
					db.MakeInParam("@pkey",OleDbType.VarChar,20,_pkey)
			};
			DataSet objds = new DataSet();
			int count =db.ExecuteQuery(SqlStr.ToString(), CommandType.Text, Param, ref objds);
            db.Dispose();
			if (count>0)
			{
              // The SQL names the columns in mixed case but the row is read with lowercase names.
              // DataTable column lookup falls back to a case-insensitive match, so the two agree.
              _aut_pkey = objds.Tables[0].Rows[0]["aut_pkey"].ToString();
              _deploydevice_id = objds.Tables[0].Rows[0]["deploydevice_id"].ToString();
              _doorname = objds.Tables[0].Rows[0]["doorname"].ToString();
              _doorserial = objds.Tables[0].Rows[0]["doorserial"].ToString();
              _pkey = objds.Tables[0].Rows[0]["pkey"].ToString();
              // Convert.ToInt32 on the string form accepts the full int range. A NULL becomes ""
              // through ToString and throws FormatException.
              _timesecex1 = Convert.ToInt32(objds.Tables[0].Rows[0]["timesecex1"].ToString());
              _timesecex2 = Convert.ToInt32(objds.Tables[0].Rows[0]["timesecex2"].ToString());
              _timesecex3 = Convert.ToInt32(objds.Tables[0].Rows[0]["timesecex3"].ToString());
              _timesecex4 = Convert.ToInt32(objds.Tables[0].Rows[0]["timesecex4"].ToString());
              _timesecex5 = Convert.ToInt32(objds.Tables[0].Rows[0]["timesecex5"].ToString());
              _timesecex6 = Convert.ToInt32(objds.Tables[0].Rows[0]["timesecex6"].ToString());
              _timesecex7 = Convert.ToInt32(objds.Tables[0].Rows[0]["timesecex7"].ToString());
              _timesecex8 = Convert.ToInt32(objds.Tables[0].Rows[0]["timesecex8"].ToString());
              _timesecgp_id = Convert.ToInt32(objds.Tables[0].Rows[0]["timesecgp_id"].ToString());
              // There is no DBNull check here, but DBNull.ToString already yields an empty string,
              // so a NULL timesecgpname loads as "" just as it does in AuthGroupDoors.DoSelectOne.
              _timesecgpname = objds.Tables[0].Rows[0]["timesecgpname"].ToString();
            }
			return count;
 		}
	}
}
