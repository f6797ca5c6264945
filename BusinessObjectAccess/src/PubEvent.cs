/*
 * Maps one row of the PubEvent table in a per-year .mdb database to string fields and runs insert,
 * update, delete and select against it through DBAccessor. The constructor picks the current
 * year's database and leaves ConnStr empty when that file is absent. Every method checks ConnStr
 * first and, when it is empty, does no database work. Callers fill the fields and call DoInsert,
 * or set RowAutoID and call DoUpdate, DoDelete or DoSelectOne, while DoSelect takes its filter and
 * order from BindWhere and BindOrder. Each method opens its own DBAccessor and disposes it before
 * returning normally.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using CommLibrary;
using PersistentAccess;

namespace BusinessObjectAccess
{
	/// <summary>
	///事件触发
	/// </summary>
    public class PubEvent : BusinessObjectAccess
	{
		///<summary>
		///构造函数
		///</summary>
		public PubEvent()
		{
			// The database is chosen from the clock at construction: HamsPath plus HAMS_, the
			// current year as text and .mdb. An object built in one year therefore keeps using
			// that year's file for as long as it lives.
			string FilePath = clHAMSConnection.HamsPath + "HAMS_" + System.DateTime.Now.Year.ToString() + ".mdb";
			// A missing file leaves ConnStr empty, which is the signal every method below tests.
			// Otherwise the same year text is substituted into HAMSYearString by string.Format.
			if (System.IO.File.Exists(FilePath))
				this.ConnStr = string.Format(clHAMSConnection.HAMSYearString,System.DateTime.Now.Year.ToString());
			else
				this.ConnStr = String.Empty ;
		}
		#region 自定义函数
		#region 自定义属性
		/// <summary>
		/// Every text field starts as String.Empty, so a field the caller never sets reaches
		/// MakeInParam as an empty string, never as null.
		/// </summary>
		private string _eventtype=String.Empty;
		public string Eventtype
		{  
			set{ _eventtype = value;}
			get{return _eventtype;}
		}
		private string _eventdate=String.Empty;
		public string Eventdate
		{  
			set{ _eventdate = value;}
			get{return _eventdate;}
		}
		private string _eventtime=String.Empty;
		public string Eventtime
		{  
			set{ _eventtime = value;}
			get{return _eventtime;}
		}
		private string _eventname=String.Empty;
		public string Eventname
		{  
			set{ _eventname = value;}
			get{return _eventname;}
		}
		private string _eventcode=String.Empty;
		public string Eventcode
		{  
			set{ _eventcode = value;}
			get{return _eventcode;}
		}
		private string _eventcard=String.Empty;
		public string Eventcard
		{  
			set{ _eventcard = value;}
			get{return _eventcard;}
		}
		private string _personid=String.Empty;
		public string Personid
		{  
			set{ _personid = value;}
			get{return _personid;}
		}
		private string _personname=String.Empty;
		public string Personname
		{  
			set{ _personname = value;}
			get{return _personname;}
		}
		private string _deptid=String.Empty;
		public string Deptid
		{  
			set{ _deptid = value;}
			get{return _deptid;}
		}
		private string _deptname=String.Empty;
		public string Deptname
		{  
			set{ _deptname = value;}
			get{return _deptname;}
		}
		private string _deptcode=String.Empty;
		public string Deptcode
		{  
			set{ _deptcode = value;}
			get{return _deptcode;}
		}
		private string _deviceid=String.Empty;
		public string Deviceid
		{  
			set{ _deviceid = value;}
			get{return _deviceid;}
		}
		private string _devicename=String.Empty;
		public string Devicename
		{  
			set{ _devicename = value;}
			get{return _devicename;}
		}
		private string _devicetype=String.Empty;
		public string Devicetype
		{  
			set{ _devicetype = value;}
			get{return _devicetype;}
		}
		private string _doorname=String.Empty;
		public string Doorname
		{  
			set{ _doorname = value;}
			get{return _doorname;}
		}
		private string _devicel1id=String.Empty;
		public string Devicel1id
		{  
			set{ _devicel1id = value;}
			get{return _devicel1id;}
		}
		private string _devicel1name=String.Empty;
		public string Devicel1name
		{  
			set{ _devicel1name = value;}
			get{return _devicel1name;}
		}
		private string _readerno=String.Empty;
		public string Readerno
		{  
			set{ _readerno = value;}
			get{return _readerno;}
		}
		private string _iskey=String.Empty;
		public string Iskey
		{  
			set{ _iskey = value;}
			get{return _iskey;}
		}
		private string _inout=String.Empty;
		public string InOut
		{  
			set{ _inout = value;}
			get{return _inout;}
		}
		private string _transmark=String.Empty;
		public string TransMark
		{  
			set{ _transmark = value;}
			get{return _transmark;}
		}
		private string _eventshift=String.Empty;
		public string eventShift
		{  
			set{ _eventshift = value;}
			get{return _eventshift;}
		}

		/// <summary>
		/// 卡类型
		/// </summary>
		private string _card_type = String.Empty;
		/// <summary>
		/// 卡类型
		/// </summary>
		public string Card_Type
		{
			set { _card_type = value; }
			get { return _card_type; }
		}

		/// <summary>
		/// _rowautoid is the row key used by DoUpdate, DoDelete and DoSelectOne and defaults to 0.
		/// DoInsert neither writes it nor reads back the key of the new row.
		/// </summary>
		private int _rowautoid;
		public int RowAutoID
		{  
			set{ _rowautoid = value;}
			get{return _rowautoid;}
		}

		#endregion
		#region 自定义方法
		/// <summary>
		///添加一条数据
		/// </summary>
		public override int DoInsert()
		{
			// Without a connection string the insert is skipped and 0 is returned, the same value
			// a call that affects no row would give.
			if(this.ConnStr == String.Empty )
				return 0;
			DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
			// rowAutoID is not in the column list, so this object supplies no value for it.
			this.SqlStr  =  " insert into PubEvent  (eventType,eventDate,eventTime,eventName,eventCode,eventCard,personID,personName,deptID,deptName,deptCode,deviceID,deviceName,deviceType,doorName,deviceL1ID,deviceL1Name,readerNo,IsKey,InOut,TransMark,eventShift,Card_Type) " +
				" values(@eventType,@eventDate,@eventTime,@eventName,@eventCode,@eventCard,@personID,@personName,@deptID,@deptName,@deptCode,@deviceID,@deviceName,@deviceType,@doorName,@deviceL1ID,@deviceL1Name,@readerNo,@IsKey,@InOut,@TransMark,@eventShift,@Card_Type) ";
			// OleDb binds these by position, not by name, so the lower-case names still line up
			// with the mixed-case placeholders. The 23 entries must stay in the same order as the
			// VALUES list. The declared sizes include 2 for readerNo and 1 each for IsKey, InOut,
			// TransMark and Card_Type.
			OleDbParameter[] parameters ={
											 dbAccesser.MakeInParam("@eventtype", OleDbType.VarChar,50,this._eventtype),
											 dbAccesser.MakeInParam("@eventdate", OleDbType.VarChar,10,this._eventdate),
											 dbAccesser.MakeInParam("@eventtime", OleDbType.VarChar,10,this._eventtime),
											 dbAccesser.MakeInParam("@eventname", OleDbType.VarChar,20,this._eventname),
											 dbAccesser.MakeInParam("@eventcode", OleDbType.VarChar,10,this._eventcode),
											 dbAccesser.MakeInParam("@eventcard", OleDbType.VarChar,15,this._eventcard),
											 dbAccesser.MakeInParam("@personid", OleDbType.VarChar,20,this._personid),
											 dbAccesser.MakeInParam("@personname", OleDbType.VarChar,20,this._personname),
											 dbAccesser.MakeInParam("@deptid", OleDbType.VarChar,10,this._deptid),
											 dbAccesser.MakeInParam("@deptname", OleDbType.VarChar,10,this._deptname),
											 dbAccesser.MakeInParam("@deptcode", OleDbType.VarChar,10,this._deptcode),
											 dbAccesser.MakeInParam("@deviceid", OleDbType.VarChar,10,this._deviceid),
											 dbAccesser.MakeInParam("@devicename", OleDbType.VarChar,20,this._devicename),
											 dbAccesser.MakeInParam("@devicetype", OleDbType.VarChar,10,this._devicetype),
											 dbAccesser.MakeInParam("@doorname", OleDbType.VarChar,20,this._doorname),
											 dbAccesser.MakeInParam("@devicel1id", OleDbType.VarChar,20,this._devicel1id),
											 dbAccesser.MakeInParam("@devicel1name", OleDbType.VarChar,20,this._devicel1name),
											 dbAccesser.MakeInParam("@readerno", OleDbType.VarChar,2,this._readerno),
											 dbAccesser.MakeInParam("@iskey", OleDbType.VarChar,1,this._iskey),
											 dbAccesser.MakeInParam("@inout", OleDbType.VarChar,1,this._inout),
											 dbAccesser.MakeInParam("@transmark", OleDbType.VarChar,1,this._transmark),
											 dbAccesser.MakeInParam("@eventShift", OleDbType.VarChar,5,this._eventshift),
											 dbAccesser.MakeInParam("@Card_Type",OleDbType.VarChar,1,this._card_type)
										 };
			// The value from DBAccessor.ExecuteNonQuery is passed straight back to the caller.
			int iCount = dbAccesser.ExecuteNonQuery(this.SqlStr,CommandType.Text,parameters);
			dbAccesser.Dispose();
			return iCount;
		}//end method

		/// <summary>
		///修改一条数据
		/// </summary>
		public override int DoUpdate()
		{
			if(this.ConnStr == String.Empty )
				return 0;
			DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
			// The same positional rule applies: parameter order must follow the SET list, then the key.
			this.SqlStr  =  " update  PubEvent  set  eventType=@eventType,eventDate=@eventDate,eventTime=@eventTime,eventName=@eventName,eventCode=@eventCode,eventCard=@eventCard,personID=@personID,personName=@personName,deptID=@deptID,deptName=@deptName,deptCode=@deptCode,deviceID=@deviceID,deviceName=@deviceName,deviceType=@deviceType,doorName=@doorName,deviceL1ID=@deviceL1ID,deviceL1Name=@deviceL1Name,readerNo=@readerNo,IsKey=@IsKey,InOut=@InOut,TransMark=@TransMark,eventShift=@eventShift,Card_Type=@Card_Type " +
				" where 1=1  and rowAutoID=@rowAutoID ";
			// There are 24 entries: the 23 SET values in SET-list order, then rowAutoID as a
			// 4-byte Integer for the where clause. Every column is rewritten from the fields. An
			// object whose fields were not first loaded, for example by DoSelectOne, replaces the
			// stored values with empty strings.
			OleDbParameter[] parameters ={
											 dbAccesser.MakeInParam("@eventtype", OleDbType.VarChar,50,this._eventtype),
											 dbAccesser.MakeInParam("@eventdate", OleDbType.VarChar,10,this._eventdate),
											 dbAccesser.MakeInParam("@eventtime", OleDbType.VarChar,10,this._eventtime),
											 dbAccesser.MakeInParam("@eventname", OleDbType.VarChar,20,this._eventname),
											 dbAccesser.MakeInParam("@eventcode", OleDbType.VarChar,10,this._eventcode),
											 dbAccesser.MakeInParam("@eventcard", OleDbType.VarChar,15,this._eventcard),
											 dbAccesser.MakeInParam("@personid", OleDbType.VarChar,20,this._personid),
											 dbAccesser.MakeInParam("@personname", OleDbType.VarChar,20,this._personname),
											 dbAccesser.MakeInParam("@deptid", OleDbType.VarChar,10,this._deptid),
											 dbAccesser.MakeInParam("@deptname", OleDbType.VarChar,10,this._deptname),
											 dbAccesser.MakeInParam("@deptcode", OleDbType.VarChar,10,this._deptcode),
											 dbAccesser.MakeInParam("@deviceid", OleDbType.VarChar,10,this._deviceid),
											 dbAccesser.MakeInParam("@devicename", OleDbType.VarChar,20,this._devicename),
											 dbAccesser.MakeInParam("@devicetype", OleDbType.VarChar,10,this._devicetype),
											 dbAccesser.MakeInParam("@doorname", OleDbType.VarChar,20,this._doorname),
											 dbAccesser.MakeInParam("@devicel1id", OleDbType.VarChar,20,this._devicel1id),
											 dbAccesser.MakeInParam("@devicel1name", OleDbType.VarChar,20,this._devicel1name),
											 dbAccesser.MakeInParam("@readerno", OleDbType.VarChar,2,this._readerno),
											 dbAccesser.MakeInParam("@iskey", OleDbType.VarChar,1,this._iskey),
											 dbAccesser.MakeInParam("@inout", OleDbType.VarChar,1,this._inout),
											 dbAccesser.MakeInParam("@transmark", OleDbType.VarChar,1,this._transmark),
											 dbAccesser.MakeInParam("@eventShift", OleDbType.VarChar,5,this._eventshift),
											 dbAccesser.MakeInParam("@Card_Type",OleDbType.VarChar,1,this._card_type),
											 dbAccesser.MakeInParam("@rowAutoID", OleDbType.Integer,4,this._rowautoid)
										 };
			// The -1 is overwritten on the next line. An exception from ExecuteNonQuery propagates
			// to the caller instead of producing -1.
			int iCount = - 1;
			iCount = dbAccesser.ExecuteNonQuery(this.SqlStr,CommandType.Text,parameters);
			dbAccesser.Dispose();
			return iCount;
		}//end method
		/// <summary>
		///删除一条数据
		/// </summary>
		public override int DoDelete()
		{
			if(this.ConnStr == String.Empty )
				return 0;
			DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
			// Only RowAutoID decides which row is removed, and the other fields are ignored. The
			// 1=1 lets the key condition start with and. A key that matches no row deletes
			// nothing.
			this.SqlStr  =  " delete from  PubEvent  where 1=1  and rowAutoID=@rowAutoID";
			OleDbParameter[] parameters ={
											 dbAccesser.MakeInParam("@rowAutoID", OleDbType.Integer,4,this._rowautoid)
										 };
			int iCount = -1;
			iCount = dbAccesser.ExecuteNonQuery(this.SqlStr,CommandType.Text,parameters);
			dbAccesser.Dispose();
			return iCount;
		}//end method

		/// <summary>
		/// A missing connection yields an empty DataSet with no tables rather than 0. A failing
		/// query yields null after a message box. Callers must therefore check for null as well as
		/// for an empty table list.
		/// </summary>
		public override DataSet DoSelect()
		{
			DataSet ds = new DataSet();
			if(this.ConnStr != String.Empty )
			{
				DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
				this.SqlStr  = " select rowAutoID,eventType,eventDate,eventTime,eventName,eventCode,eventCard,personID,personName,deptID,deptName,deptCode,deviceID,deviceName,deviceType,doorName,deviceL1ID,deviceL1Name,readerNo,IsKey,InOut,TransMark,eventShift,Card_Type from PubEvent ";
				// The filter and sort come only from the inherited BindWhere and BindOrder. The
				// field values of this object play no part here.
				this.SqlStr  =  this.SqlStr + this.BindWhere ()+ this.BindOrder ();
				try
				{
					// No parameters are passed, so any values in the where clause must already be
					// inside the text BindWhere returns.
					dbAccesser.ExecuteQuery(this.SqlStr,CommandType.Text,null,ref ds);
				}
				catch(Exception Err)
				{
					string sErrInfo = Err.Message;
					// MessageBox.Show is modal and blocks the calling thread until the user closes
					// it.
					MessageBox.Show (Err.Message );
					ds = null;
				}
				//OK! Now disconnected from datasource, do local data processing
				dbAccesser.Dispose(); //All is done.. release the connection to datasource
			}
			return(ds);
		}//end method

		/// <summary>
		/// Fills the DataSet the caller passes by reference. It returns 0 without a connection, -1
		/// after an error (also shown in a message box), and otherwise whatever ExecuteQuery
		/// returns.
		/// </summary>
		public override int DoSelect(ref DataSet ds)
		{
			int iResult  = 0;
			if(this.ConnStr != String.Empty )
			{
				DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
				this.SqlStr  = " select rowAutoID,eventType,eventDate,eventTime,eventName,eventCode,eventCard,personID,personName,deptID,deptName,deptCode,deviceID,deviceName,deviceType,doorName,deviceL1ID,deviceL1Name,readerNo,IsKey,InOut,TransMark,eventShift,Card_Type from PubEvent ";
				this.SqlStr  =  this.SqlStr + this.BindWhere()+ this.BindOrder (); 
				try
				{
					iResult = dbAccesser.ExecuteQuery(this.SqlStr,CommandType.Text,null,ref ds);
				}
				catch(Exception Err)
				{
					iResult =  -1;
					string sErrInfo = Err.Message;
					MessageBox.Show (Err.Message );
				}
				//OK! Now disconnected from datasource, do local data processing
				dbAccesser.Dispose(); //All is done.. release the connection to datasource
			}
			return(iResult);
		}//end method

		/// <summary>
		/// Loads the row whose rowAutoID equals RowAutoID into the fields. It returns 0 without a
		/// connection, -1 when the query throws (with no message box), and otherwise ExecuteQuery's
		/// value. Only a positive result copies data, so on 0 or -1 the fields keep what they held
		/// before.
		/// </summary>
		public override int DoSelectOne()
		{
			if(this.ConnStr == String.Empty )
				return 0;
			DataSet ds = new DataSet();
			DBAccessor dbAccesser = new DBAccessor(this.ConnStr);
			this.SqlStr  = " select rowAutoID,eventType,eventDate,eventTime,eventName,eventCode,eventCard,personID,personName,deptID,deptName,deptCode,deviceID,deviceName,deviceType,doorName,deviceL1ID,deviceL1Name,readerNo,IsKey,InOut,TransMark,eventShift,Card_Type from PubEvent " +
				" where 1=1  and rowAutoID=@rowAutoID ";
			OleDbParameter[] parameters ={
											 dbAccesser.MakeInParam("@rowAutoID", OleDbType.Integer,4,this._rowautoid)
										 };
			int iResult = 0;
			try
			{
				iResult = dbAccesser.ExecuteQuery(this.SqlStr,CommandType.Text,parameters,ref ds);
			}
			catch(Exception Err)
			{
				iResult =  -1;
				string sErrInfo = Err.Message;
			}
			//OK! Now disconnected from datasource, do local data processing
			dbAccesser.Dispose(); //All is done.. release the connection to datasource
			// A positive result is taken to mean at least one row, and only the first row of the
			// first table is copied. Lower-case column names work because DataRow lookup falls
			// back to a case-insensitive match. ToString turns a database null into an empty
			// string. RowAutoID itself is not reassigned.
			if(iResult > 0)
			{
				_eventtype = ds.Tables[0].Rows[0]["eventtype"].ToString ();
				_eventdate = ds.Tables[0].Rows[0]["eventdate"].ToString ();
				_eventtime = ds.Tables[0].Rows[0]["eventtime"].ToString ();
				_eventname = ds.Tables[0].Rows[0]["eventname"].ToString ();
				_eventcode = ds.Tables[0].Rows[0]["eventcode"].ToString ();
				_eventcard = ds.Tables[0].Rows[0]["eventcard"].ToString ();
				_personid = ds.Tables[0].Rows[0]["personid"].ToString ();
				_personname = ds.Tables[0].Rows[0]["personname"].ToString ();
				_deptid = ds.Tables[0].Rows[0]["deptid"].ToString ();
				_deptname = ds.Tables[0].Rows[0]["deptname"].ToString ();
				_deptcode = ds.Tables[0].Rows[0]["deptcode"].ToString ();
				_deviceid = ds.Tables[0].Rows[0]["deviceid"].ToString ();
				_devicename = ds.Tables[0].Rows[0]["devicename"].ToString ();
				_devicetype = ds.Tables[0].Rows[0]["devicetype"].ToString ();
				_doorname = ds.Tables[0].Rows[0]["doorname"].ToString ();
				_devicel1id = ds.Tables[0].Rows[0]["devicel1id"].ToString ();
				_devicel1name = ds.Tables[0].Rows[0]["devicel1name"].ToString ();
				_readerno = ds.Tables[0].Rows[0]["readerno"].ToString ();
				_iskey = ds.Tables[0].Rows[0]["iskey"].ToString ();
				_inout = ds.Tables[0].Rows[0]["inout"].ToString ();
				_transmark = ds.Tables[0].Rows[0]["transmark"].ToString ();
				_eventshift = ds.Tables[0].Rows[0]["eventshift"].ToString ();
				_card_type = ds.Tables[0].Rows[0]["card_type"].ToString();
			}
			return(iResult);
		}//end method

	
		#endregion
		#endregion
	}
}
