/*
 * Reads and writes rows of the VG_Param table, each holding thirteen text and number settings
 * keyed by PKey. Each Do method writes its SQL into the inherited SqlStr, opens its own
 * PersistentAccess.DBAccessor on ConnStr, executes and disposes it. Insert and update bind all
 * thirteen fields as OLE DB parameters, update and delete find the row by PKey, and select takes
 * its filter and order from BindWhere and BindOrder. DoCreate issues the table's DDL, whose column
 * lengths equal the sizes passed to MakeInParam.
 */
using System.Data;

namespace BusinessObjectAccess
{
	public class VG_Param  : BusinessObjectAccess
	{
		/// <summary>
		/// Every string starts as string.Empty and the channel as 0. An object saved without
		/// setting a property therefore writes an empty string or zero, never null.
		/// </summary>
		private string _pkey = string.Empty;
		private string _vio_name = string.Empty;
		private string _vio_ip = string.Empty;
		private string _vio_port = string.Empty;
		private string _vio_account = string.Empty;
		private string _vio_password = string.Empty;
		private string _vio_imgfolder = string.Empty;
		private string _vio_picfolder = string.Empty;
		private string _vio_vendor = string.Empty;
		/// <summary>
		/// This field is a short but is bound as OleDbType.Integer, matching the INTEGER column in
		/// DoCreate.
		/// </summary>
		private short _vio_channel = 0;

		private string _vio_deviceid = string.Empty;
        private string _vio_pvcom = string.Empty;
        private string _vio_pvreader = string.Empty;

		public string Pkey
		{
			get{return _pkey;}
			set{_pkey = value;}
		}
		
		public string VIO_Name
		{
			get{return _vio_name;}
			set{_vio_name = value;}
		}
		
		public string VIO_IP
		{
			get{return _vio_ip;}
			set{_vio_ip = value;}
		}
		
		public string VIO_Port
		{
			get{return _vio_port;}
			set{_vio_port = value;}
		}
		
		public string VIO_Account
		{
			get{return _vio_account;}
			set{_vio_account = value;}
		}
		
		public string VIO_Password
		{
			get{return _vio_password;}
			set{_vio_password = value;}
		}
		
		public string VIO_Imgfolder
		{
			get{return _vio_imgfolder;}
			set{_vio_imgfolder = value;}
		}
		
		public string VIO_Picfolder
		{
			get{return _vio_picfolder;}	
			set{_vio_picfolder = value;}
		}
		
		public string VIO_Vendor
		{
			get{return _vio_vendor;}
			set{_vio_vendor = value;}
		}
		
		public short VIO_Channel
		{
			get{return _vio_channel;}
			set{_vio_channel = value;}
		}
		
        /// <summary>
        /// This property is written to the column spelled VIO_DEIVCEID, as in every statement in
        /// this class.
        /// </summary>
        public string VIO_Deviceid
        {
            get { return _vio_deviceid; }
            set { _vio_deviceid = value; }
        }
        public string Vio_Pvcom
        {
            get { return _vio_pvcom; }
            set { _vio_pvcom = value; }
        }
        public string Vio_Pvreader
        {
            get { return _vio_pvreader; }
            set { _vio_pvreader = value; }
        }
		/// <summary>
		/// Inserts one row from all thirteen fields and returns the affected-row count. Exceptions
		/// from execution are not caught.
		/// </summary>
		public override int DoInsert()
		{
			PersistentAccess.DBAccessor dbaccess = new PersistentAccess.DBAccessor(ConnStr);

			//构造sql
			SqlStr = " insert into VG_Param " 
                + " (PKey,VIO_NAME,VIO_IP,VIO_PORT,VIO_ACCOUNT,VIO_PASSWORD,VIO_IMGFOLDER,VIO_PICFOLDER,VIO_VENDOR,VIO_CHANNEL,VIO_DEIVCEID,VIO_PVCOM,VIO_PVREADER) "
				+ " values(@PKey,@VIO_NAME,@VIO_IP,@VIO_PORT,@VIO_ACCOUNT,@VIO_PASSWORD,@VIO_IMGFOLDER,@VIO_PICFOLDER,@VIO_VENDOR,@VIO_CHANNEL,@VIO_DEIVCEID,@VIO_PVCOM,@VIO_PVREADER) ";

			// Entries follow the column order of the INSERT, since OLE DB binds them by position.
			// Sizes match DoCreate, for example 100 for the two folder columns and 1 for
			// VIO_VENDOR and VIO_PVREADER.
			System.Data.OleDb.OleDbParameter[] parameters =
				{
					dbaccess.MakeInParam("@PKey",System.Data.OleDb.OleDbType.VarChar,10,_pkey),
					dbaccess.MakeInParam("@VIO_NAME",System.Data.OleDb.OleDbType.VarChar,50,_vio_name),
					dbaccess.MakeInParam("@VIO_IP",System.Data.OleDb.OleDbType.VarChar,20,_vio_ip),
					dbaccess.MakeInParam("@VIO_PORT",System.Data.OleDb.OleDbType.VarChar,5,_vio_port),
					dbaccess.MakeInParam("@VIO_ACCOUNT",System.Data.OleDb.OleDbType.VarChar,20,_vio_account),
					dbaccess.MakeInParam("@VIO_PASSWORD",System.Data.OleDb.OleDbType.VarChar,20,_vio_password),
					dbaccess.MakeInParam("@VIO_IMGFOLDER",System.Data.OleDb.OleDbType.VarChar,100,_vio_imgfolder),
					dbaccess.MakeInParam("@VIO_PICFOLDER",System.Data.OleDb.OleDbType.VarChar,100,_vio_picfolder),
					dbaccess.MakeInParam("@VIO_VENDOR",System.Data.OleDb.OleDbType.VarChar,1,_vio_vendor),
					dbaccess.MakeInParam("@VIO_CHANNEL",System.Data.OleDb.OleDbType.Integer,0,_vio_channel),
                    dbaccess.MakeInParam("@VIO_DEIVCEID",System.Data.OleDb.OleDbType.VarChar,10,_vio_deviceid),
                    dbaccess.MakeInParam("@VIO_PVCOM",System.Data.OleDb.OleDbType.VarChar,20,_vio_pvcom),
                    dbaccess.MakeInParam("@VIO_PVREADER",System.Data.OleDb.OleDbType.VarChar,1,_vio_pvreader)
				};
			//执行sql
			int affectedrows = dbaccess.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text, parameters);
			dbaccess.Dispose();
			return affectedrows;
		}
		
		/// <summary>
		/// Rewrites every column of the row whose PKey matches _pkey and returns the affected-row
		/// count.
		/// </summary>
		public override int DoUpdate()
		{
			PersistentAccess.DBAccessor dbaccess = new PersistentAccess.DBAccessor(ConnStr);
			
							
			// The 1=1 lets each condition start with "and" uniformly. SET also assigns PKey, so
			// the key column is written as well as matched.
			SqlStr = " update  VG_Param " 
					+ " set  PKey=@PKey,VIO_NAME=@VIO_NAME,VIO_IP=@VIO_IP,VIO_PORT=@VIO_PORT,VIO_ACCOUNT=@VIO_ACCOUNT,VIO_PASSWORD=@VIO_PASSWORD,VIO_IMGFOLDER=@VIO_IMGFOLDER,VIO_PICFOLDER=@VIO_PICFOLDER,VIO_VENDOR=@VIO_VENDOR,VIO_CHANNEL=@VIO_CHANNEL,VIO_DEIVCEID=@VIO_DEIVCEID,VIO_PVCOM=@VIO_PVCOM,VIO_PVREADER=@VIO_PVREADER " 
					+ " where 1=1 "
					+ " and PKey=@PKey ";

			System.Data.OleDb.OleDbParameter[] parameters =
				{
					dbaccess.MakeInParam("@PKey",System.Data.OleDb.OleDbType.VarChar,10,_pkey),
					dbaccess.MakeInParam("@VIO_NAME",System.Data.OleDb.OleDbType.VarChar,50,_vio_name),
					dbaccess.MakeInParam("@VIO_IP",System.Data.OleDb.OleDbType.VarChar,20,_vio_ip),
					dbaccess.MakeInParam("@VIO_PORT",System.Data.OleDb.OleDbType.VarChar,5,_vio_port),
					dbaccess.MakeInParam("@VIO_ACCOUNT",System.Data.OleDb.OleDbType.VarChar,20,_vio_account),
					dbaccess.MakeInParam("@VIO_PASSWORD",System.Data.OleDb.OleDbType.VarChar,20,_vio_password),
					dbaccess.MakeInParam("@VIO_IMGFOLDER",System.Data.OleDb.OleDbType.VarChar,100,_vio_imgfolder),
					dbaccess.MakeInParam("@VIO_PICFOLDER",System.Data.OleDb.OleDbType.VarChar,100,_vio_picfolder),
					dbaccess.MakeInParam("@VIO_VENDOR",System.Data.OleDb.OleDbType.VarChar,1,_vio_vendor),
					dbaccess.MakeInParam("@VIO_CHANNEL",System.Data.OleDb.OleDbType.Integer,0,_vio_channel),
                    dbaccess.MakeInParam("@VIO_DEIVCEID",System.Data.OleDb.OleDbType.VarChar,10,_vio_deviceid),
                    dbaccess.MakeInParam("@VIO_PVCOM",System.Data.OleDb.OleDbType.VarChar,20,_vio_pvcom),
                    dbaccess.MakeInParam("@VIO_PVREADER",System.Data.OleDb.OleDbType.VarChar,1,_vio_pvreader)
				};

			int affectedrows = dbaccess.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text, parameters);
			dbaccess.Dispose();
			return affectedrows;			
		}
		
		//字段：pkey
		public override int DoDelete()
		{
			// Removes the rows whose PKey equals _pkey. The other fields are not used.
			PersistentAccess.DBAccessor dbaccess = new PersistentAccess.DBAccessor(ConnStr);
			SqlStr = " delete from  VG_Param "
					+ " where 1=1 "
					+ " and PKey=@PKey";
			System.Data.OleDb.OleDbParameter[] parameters =
				{//字段：pkey
					dbaccess.MakeInParam("@pkey",System.Data.OleDb.OleDbType.VarChar,10,_pkey)
				};
			int affectedrows = dbaccess.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text, parameters);
			dbaccess.Dispose();
			return affectedrows;
		}
		
		/// <summary>
		/// Returns a new DataSet holding all columns of the rows picked by BindWhere, sorted by
		/// BindOrder, with no parameters bound.
		/// </summary>
		public override DataSet DoSelect()
		{
			PersistentAccess.DBAccessor dbaccess = new PersistentAccess.DBAccessor(ConnStr);
			SqlStr = " select * from VG_Param ";
					
			SqlStr = SqlStr + BindWhere() + BindOrder();
			DataSet ds = new DataSet();
			dbaccess.ExecuteQuery(SqlStr, System.Data.CommandType.Text, null, ref ds);
			dbaccess.Dispose();
			return ds;
		}

		//创建表
		public int DoCreate()
		{
			// Creates the VG_Param table and returns the value ExecuteNonQuery reports for the
			// statement.
			PersistentAccess.DBAccessor dbaccess = new PersistentAccess.DBAccessor(ConnStr);

			// An empty array is passed because the DDL has no placeholders.
			System.Data.OleDb.OleDbParameter[] parameters =
				{
				};
			// COUNTER and TEXT(n) are Access/Jet DDL types. rowAutoID is an auto-numbered column
			// that none of the other statements read or write. Each TEXT length equals the
			// parameter size used for that column in DoInsert and DoUpdate.
			SqlStr = " CREATE TABLE VG_Param " 
               + "(rowAutoID COUNTER,pkey TEXT(10), VIO_NAME TEXT(50), VIO_IP TEXT(20), VIO_PORT TEXT(5), VIO_ACCOUNT TEXT(20), VIO_PASSWORD TEXT(20), VIO_IMGFOLDER TEXT(100), VIO_PICFOLDER TEXT(100), VIO_VENDOR TEXT(1), VIO_CHANNEL INTEGER, VIO_DEIVCEID TEXT(10),VIO_PVCOM TEXT(20),VIO_PVREADER TEXT(1)) " ;

			int affectedrows = dbaccess.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text, parameters);
			dbaccess.Dispose();
			return affectedrows;
		}
	}
}
