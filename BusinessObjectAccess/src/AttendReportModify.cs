/*
 * Reads and writes one attendance-report row in the AttendReportModify table. Callers fill the
 * properties, then call DoInsert, DoUpdate, DoDelete or DoSelect. Each of these writes its
 * statement into the inherited SqlStr, opens a new PersistentAccess.DBAccessor on ConnStr, runs
 * the statement and disposes the accessor. Insert and update send every field as an OLE DB
 * parameter, while delete and select bind nothing and take their filter from the inherited
 * BindWhere, plus BindOrder for select. DoUpdate finds the row by Emp_Id and AttendDate and runs
 * two statements in a fixed order on one accessor; the second writes only AbNormalHours.
 */
using System;
using System.Data;
namespace BusinessObjectAccess
{
	/// <summary>
	/// 在此程序中需要事先创建一个和表AttendReport一样的表，表名为AttendReportModify
	/// </summary>
	public class AttendReportModify  : BusinessObjectAccess
	{
		/// <summary>
		/// Each field backs the property of matching name and is sent to the column of the same
		/// name. The strings are stored unchecked, and their lengths are only declared again as
		/// parameter sizes when the SQL is built. Emp_Id and AttendDate together form the row key
		/// that DoUpdate matches on.
		/// </summary>
		private string _emp_id;
		private string _attenddate;
		private string _emp_no;
		private string _emp_cname;
		private string _dep_id;
		private string _depname;
		private string _classtypeno;
		private string _status_all;
		private string _status_am;
		private string _dutyontime;
		private string _dutyofftime;
		private string _otstart;
		private string _otend;
		/// <summary>
		/// OTHours, DutyHours and AbNormalHours are decimals and are sent as OleDbType.Decimal.
		/// LateMins and EarlyMins are ints sent as OleDbType.Integer. All the other time-like
		/// values in this class are plain strings.
		/// </summary>
		private decimal _othours;
		private int _latemins;
		private int _earlymins;
		private string _classstarttime;
		private string _classendtime;
		private string _isflex;
		private string _flexinterval;
		private string _flexstoptime;
		/// <summary>
		/// These are the only DateTime fields and are sent as OleDbType.Date. If the caller never
		/// sets one, it still holds DateTime.MinValue when it is inserted or updated.
		/// </summary>
		private DateTime _calcstart;
		private DateTime _calcend;
		private string _desc;
		private decimal _dutyhours;
		private string _modifyman;
		private string _modifydate;
		private string _modifytime;
		/// <summary>
		/// These two are exposed through the properties Stauts_amext and Stauts_allext but are
		/// written to the columns Status_amext and Status_allext. Search by field name, not
		/// property name, when tracing them.
		/// </summary>
		private string _status_amext;
		private string _status_allext;
		private string _classstartmidtime;
		private string _classendmidtime;
		/// <summary>
		/// This field is named with a capital D, unlike its neighbours. It is used as
		/// _DutyOnMidTime in both parameter lists.
		/// </summary>
		private string _DutyOnMidTime;
		private string _dutyoffmidtime;
		/// <summary>
		/// DoInsert writes this value in the main INSERT, but DoUpdate leaves it out of the main
		/// SET list. It is written there by a separate second UPDATE.
		/// </summary>
		private decimal _abnormalhours;
		/// <summary>
		/// These eight fields carry the suffix 2 and go to the columns with the same suffix. In
		/// both SQL texts they follow the mid-time and AbNormalHours columns.
		/// </summary>
		private string _status_all2;
		private string _status_am2;
		private string _status_amext2;
		private string _status_allext2;
		private string _dutyontime2;
		private string _dutyofftime2;
		private string _classstarttime2;
		private string _classendtime2;

        public string Emp_Id
		{
			get{return _emp_id;}
			set{_emp_id = value;}
		}
		
		public string AttendDate
		{
			get{return _attenddate;}
			set{_attenddate = value;}
		}
		
		public string Emp_No
		{
			get{return _emp_no;}
			set{_emp_no = value;}
		}
		
		public string Emp_CName
		{
			get{return _emp_cname;}
			set{_emp_cname = value;}
		}
		
		public string Dep_Id
		{
			get{return _dep_id;}
			set{_dep_id = value;}
		}
		
		public string DepName
		{
			get{return _depname;}
			set{_depname = value;}
		}
		
		public string ClassTypeNo
		{
			get{return _classtypeno;}
			set{_classtypeno = value;}
		}
		
		public string Status_all
		{
			get{return _status_all;}
			set{_status_all = value;}
		}
		
		public string Status_am
		{
			get{return _status_am;}
			set{_status_am = value;}
		}
		
		public string DutyOnTime
		{
			get{return _dutyontime;}
			set{_dutyontime = value;}
		}
		
		public string DutyOffTime
		{
			get{return _dutyofftime;}
			set{_dutyofftime = value;}
		}
		
		public string OTStart
		{
			get{return _otstart;}
			set{_otstart = value;}
		}
		
		public string OTEnd
		{
			get{return _otend;}
			set{_otend = value;}
		}
		
		public decimal OTHours
		{
			get{return _othours;}
			set{_othours = value;}
		}
		
		public int LateMins
		{
			get{return _latemins;}
			set{_latemins = value;}
		}
		
		public int EarlyMins
		{
			get{return _earlymins;}
			set{_earlymins = value;}
		}
		
		public string ClassStartTime
		{
			get{return _classstarttime;}
			set{_classstarttime = value;}
		}
		
		public string ClassEndTime
		{
			get{return _classendtime;}
			set{_classendtime = value;}
		}
		
		public string IsFlex
		{
			get{return _isflex;}
			set{_isflex = value;}
		}
		
		public string FlexInterval
		{
			get{return _flexinterval;}
			set{_flexinterval = value;}
		}
		
		public string FlexStopTime
		{
			get{return _flexstoptime;}
			set{_flexstoptime = value;}
		}
		
		public DateTime CalcStart
		{
			get{return _calcstart;}
			set{_calcstart = value;}
		}
		
		public DateTime CalcEnd
		{
			get{return _calcend;}
			set{_calcend = value;}
		}
		
		public string Desc
		{
			get{return _desc;}
			set{_desc = value;}
		}
		
		public decimal DutyHours
		{
			get{return _dutyhours;}
			set{_dutyhours = value;}
		}
		
		public string ModifyMan
		{
			get{return _modifyman;}
			set{_modifyman = value;}
		}
		
		public string ModifyDate
		{
			get{return _modifydate;}
			set{_modifydate = value;}
		}
		
		public string ModifyTime
		{
			get{return _modifytime;}
			set{_modifytime = value;}
		}
		
		public string Stauts_amext
		{
			get{return _status_amext;}
			set{_status_amext = value;}
		}
		
		public string Stauts_allext
		{
			get{return _status_allext;}
			set{_status_allext = value;}
		}
		
		public string ClassStartMidTime
		{
			get{return _classstartmidtime;}
			set{_classstartmidtime = value;}
		}
		
		public string ClassEndMidTime
		{
			get{return _classendmidtime;}
			set{_classendmidtime = value;}
		}

		public string DutyOnMidTime
		{
			get{return _DutyOnMidTime;}
			set{_DutyOnMidTime = value;}
		}
		
		public string DutyOffMidTime
		{
			get{return _dutyoffmidtime;}
			set{_dutyoffmidtime = value;}
		}
		
		/// <summary>
		/// DoUpdate writes this value in its own second statement.
		/// </summary>
		public decimal AbNormalHours
		{
			get{return _abnormalhours;}
			set{_abnormalhours = value;}
		}

		public string Status_all2
		{
			get{return _status_all2;}
			set{_status_all2 = value;}
		}
		
		public string Status_am2
		{
			get{return _status_am2;}
			set{_status_am2 = value;}
		}
		
		public string  Status_amExt2
		{
			get{return _status_amext2;}
			set{ _status_amext2 = value;}
		}
		
		public string  Status_allExt2
		{
			get{return _status_allext2;}
			set{_status_allext2 = value;}
		}
		
		
		public string DutyOnTime2
		{
			get{return _dutyontime2;}
			set{_dutyontime2 = value;}
		}
		
		public string DutyOffTime2
		{
			get{return _dutyofftime2;}
			set{_dutyofftime2 = value;}
		}
		
		public string ClassStartTime2
		{
			get{return _classstarttime2;}
			set{_classstarttime2= value;}
		}
		
		public string ClassEndTime2
		{
			get{return _classendtime2;}
			set{_classendtime2= value;}
		}
		
		/// <summary>
		/// Adds one row built from all 43 fields. It returns the affected-row count from
		/// ExecuteNonQuery, or 0 if executing the statement throws.
		/// </summary>
		public override int DoInsert()
		{
			base.DoInsert();
			// The column list and the VALUES list name the 43 fields in the same order. Desc is
			// bracketed because DESC is a SQL keyword.
			SqlStr=@" insert into  AttendReportModify(
			[Emp_Id]
			,[AttendDate]
			,[Emp_No]
			,[Emp_CName]
			,[Dep_Id]
			,[DepName]
			,[ClassTypeNo]
			,[Status_all]
			,[Status_am]
			,[DutyOnTime]
			,[DutyOffTime]
			,[OTStart]
			,[OTEnd]
			,[OTHours]
			,[LateMins]
			,[EarlyMins]
			,[ClassStartTime]
			,[ClassEndTime]
			,[IsFlex]
			,[FlexInterval]
			,[FlexStopTime]
			,[CalcStart]
			,[CalcEnd]
			,[Desc]
			,[DutyHours]
			,[ModifyMan]
			,[ModifyDate]
			,[ModifyTime]
			,[Status_amext]
			,[Status_allext]
			,[DutyOnMidTime]
			,[DutyOffMidTime]
			,[ClassStartMidTime]
			,[ClassEndMidTime]
			,[AbNormalHours]
			, [Status_all2]
			, [Status_am2]
			, [Status_amExt2]
			,[Status_allExt2]
			, [DutyOnTime2]
			,[DutyOffTime2]
			, [ClassStartTime2]
			, [ClassEndTime2] 
			 ) VALUES(@emp_id,@attenddate,@emp_no,@emp_cname,@dep_id,@depname,
						@classtypeno,@status_all,@status_am,@dutyontime,@dutyofftime,@otstart,@otend,@othours,
						@latemins,@earlymins,@classstarttime,@classendtime,@isflex,@flexinterval,@flexstoptime,
						@calcstart,@calcend,@desc,@dutyhours,@modifyman,@modifydate,@modifytime,@status_amext,@status_allext,
						@dutyonmidtime,@dutyoffmidtime,@classstartmidtime,@classendmidtime,@abnormalhours, @status_all2, @status_am2,
						@status_amext2,@status_allext2, @dutyontime2,@dutyofftime2, @classstarttime2, @classendtime2)";
			// A new accessor is made for each call and disposed before return, so no connection
			// object is shared between calls.
			PersistentAccess.DBAccessor dbaccess = new PersistentAccess.DBAccessor(ConnStr);

			// The entries follow the VALUES order exactly, because OLE DB binds text-command
			// parameters by position rather than by name. Inserting or moving one entry without
			// doing the same in the SQL shifts every later value into the wrong column. Unlike
			// DoUpdate, the string fields are passed as they are, with no null-to-empty mapping.
			System.Data.OleDb.OleDbParameter[] parameters =
				{
					dbaccess.MakeInParam("@emp_id",System.Data.OleDb.OleDbType.VarChar,10, _emp_id),
					dbaccess.MakeInParam("@attenddate",System.Data.OleDb.OleDbType.VarChar,10, _attenddate),
					dbaccess.MakeInParam("@emp_no",System.Data.OleDb.OleDbType.VarChar,10, _emp_no),
					dbaccess.MakeInParam("@emp_cname",System.Data.OleDb.OleDbType.VarChar,20, _emp_cname),
					dbaccess.MakeInParam("@dep_id",System.Data.OleDb.OleDbType.VarChar,10, _dep_id),
					dbaccess.MakeInParam("@depname",System.Data.OleDb.OleDbType.VarChar,20, _depname),
					dbaccess.MakeInParam("@classtypeno",System.Data.OleDb.OleDbType.VarChar,10, _classtypeno),
					dbaccess.MakeInParam("@status_all",System.Data.OleDb.OleDbType.VarChar,2, _status_all),
					dbaccess.MakeInParam("@status_am",System.Data.OleDb.OleDbType.VarChar,2,_status_am),
					dbaccess.MakeInParam("@dutyontime",System.Data.OleDb.OleDbType.VarChar,5,_dutyontime),
					dbaccess.MakeInParam("@dutyofftime",System.Data.OleDb.OleDbType.VarChar,5,_dutyofftime),
					dbaccess.MakeInParam("@otstart",System.Data.OleDb.OleDbType.VarChar,5,_otstart),
					dbaccess.MakeInParam("@otend",System.Data.OleDb.OleDbType.VarChar,5,_otend),
					dbaccess.MakeInParam("@othours",System.Data.OleDb.OleDbType.Decimal,1, _othours),
					dbaccess.MakeInParam("@latemins",System.Data.OleDb.OleDbType.Integer,0, _latemins),
					dbaccess.MakeInParam("@earlymins",System.Data.OleDb.OleDbType.Integer,0, _earlymins),
					dbaccess.MakeInParam("@classstarttime",System.Data.OleDb.OleDbType.VarChar,5,_classstarttime),
					dbaccess.MakeInParam("@classendtime",System.Data.OleDb.OleDbType.VarChar,5,_classendtime),
					dbaccess.MakeInParam("@isflex",System.Data.OleDb.OleDbType.VarChar,1,_isflex),
					dbaccess.MakeInParam("@flexinterval",System.Data.OleDb.OleDbType.VarChar,2,_flexinterval),
					dbaccess.MakeInParam("@flexstoptime",System.Data.OleDb.OleDbType.VarChar,5,_flexstoptime),
					dbaccess.MakeInParam("@calcstart",System.Data.OleDb.OleDbType.Date,0, _calcstart),
					dbaccess.MakeInParam("@calcend",System.Data.OleDb.OleDbType.Date,0, _calcend),
					dbaccess.MakeInParam("@desc",System.Data.OleDb.OleDbType.VarChar,50,_desc),
					dbaccess.MakeInParam("@dutyhours",System.Data.OleDb.OleDbType.Decimal,1,_dutyhours),
					dbaccess.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar,10,_modifyman),
					dbaccess.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar,10,_modifydate),
					dbaccess.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar,10,_modifytime),
					dbaccess.MakeInParam("@status_amext",System.Data.OleDb.OleDbType.VarChar,20,_status_amext),
					dbaccess.MakeInParam("@status_allext",System.Data.OleDb.OleDbType.VarChar,20,_status_allext),
					dbaccess.MakeInParam("@dutyonmidtime",System.Data.OleDb.OleDbType.VarChar,5,_DutyOnMidTime),
					dbaccess.MakeInParam("@dutyoffmidtime",System.Data.OleDb.OleDbType.VarChar,5,_dutyoffmidtime),
					dbaccess.MakeInParam("@classstartmidtime",System.Data.OleDb.OleDbType.VarChar,5,_classstartmidtime),
					dbaccess.MakeInParam("@classendmidtime",System.Data.OleDb.OleDbType.VarChar,5,_classendmidtime),
					dbaccess.MakeInParam("@abnormalhours",System.Data.OleDb.OleDbType.Decimal,1,_abnormalhours),
					dbaccess.MakeInParam("@status_all2",System.Data.OleDb.OleDbType.VarChar,2, _status_all2),
					dbaccess.MakeInParam("@status_am2",System.Data.OleDb.OleDbType.VarChar,2,_status_am2),
					dbaccess.MakeInParam("@status_amext2",System.Data.OleDb.OleDbType.VarChar,20,_status_amext2),
					dbaccess.MakeInParam("@status_allext2",System.Data.OleDb.OleDbType.VarChar,20,_status_allext2),
					dbaccess.MakeInParam("@dutyontime2",System.Data.OleDb.OleDbType.VarChar,5,_dutyontime2),
					dbaccess.MakeInParam("@dutyofftime2",System.Data.OleDb.OleDbType.VarChar,5,_dutyofftime2),
					dbaccess.MakeInParam("@classstarttime2",System.Data.OleDb.OleDbType.VarChar,5,_classstarttime2),
					dbaccess.MakeInParam("@classendtime2",System.Data.OleDb.OleDbType.VarChar,5,_classendtime2)
				};
			int affectedrows = 0;
			// Only the execution is guarded. Building the parameters happens before the try, so an
			// exception there still reaches the caller.
			try
			{
				affectedrows = dbaccess.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text, parameters);
			}
			catch (Exception)
			{
                // Any failure here, such as a duplicate key or a value too long for its column, is
                // turned into 0. A caller therefore cannot tell a failed insert from one that
                // affected no rows.
                affectedrows = 0;
			}
			// This runs after both the success path and the catch, so the accessor is disposed
			// whenever execution itself fails.
			dbaccess.Dispose();
			return affectedrows;
		}
		
		/// <summary>
		/// Overwrites the non-key columns of the row whose Emp_Id and AttendDate match the current
		/// fields, then writes AbNormalHours in a second statement. It returns the count from the
		/// first statement only. Exceptions are not caught here and reach the caller.
		/// </summary>
		public override int DoUpdate()
		{
			base.DoUpdate();
			// The two key columns appear only in the WHERE clause, so this method cannot change a
			// row's key. AbNormalHours is left out of this SET list and handled by the next
			// statement.
			SqlStr = @" UPDATE  AttendReportModify set Emp_No=@emp_no,Emp_CName=@emp_cname,Dep_Id=@dep_id,DepName=@depname,
 ClassTypeNo=@classtypeno,Status_all=@status_all,Status_am=@status_am,DutyOnTime=@dutyontime,DutyOffTime=@dutyofftime,OTStart=@otstart,OTEnd=@otend,OTHours=@othours,
 LateMins=@latemins,EarlyMins=@earlymins,ClassStartTime=@classstarttime,ClassEndTime=@classendtime,
 IsFlex=@isflex,FlexInterval=@flexinterval,FlexStopTime=@flexstoptime,CalcStart=@calcstart,CalcEnd=@calcend,[Desc]=@desc,DutyHours=@dutyhours,
 modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime,status_amext=@status_amext,status_allext=@status_allext,
 DutyOnMidTime=@dutyonmidtime,DutyOffMidTime=@dutyoffmidtime,
 ClassStartMidTime=@classstartmidtime,ClassEndMidTime=@classendmidtime,
 Status_all2=@status_all2,Status_am2=@status_am2,Status_amExt2=@status_amext2,Status_allExt2=@status_allext2,
 DutyOnTime2=@dutyontime2,DutyOffTime2=@dutyofftime2,ClassStartTime2=@classstarttime2,ClassEndTime2=@classendtime2
  where emp_id=@emp_id and AttendDate=@attenddate";

			PersistentAccess.DBAccessor dbaccess = new PersistentAccess.DBAccessor(ConnStr);

			// The order matches the placeholders in the SQL text, with @emp_id and @attenddate
			// last because they occur only in the WHERE clause; OLE DB binds these by position.
			// Each string field is mapped null to string.Empty. For example, an unset Desc stores
			// an empty string in [Desc] rather than leaving a DBNull there.
			System.Data.OleDb.OleDbParameter[] parameters =
				{
					dbaccess.MakeInParam("@emp_no",System.Data.OleDb.OleDbType.VarChar,10, _emp_no ?? string.Empty),
					dbaccess.MakeInParam("@emp_cname",System.Data.OleDb.OleDbType.VarChar,20, _emp_cname ?? string.Empty),
					dbaccess.MakeInParam("@dep_id",System.Data.OleDb.OleDbType.VarChar,10, _dep_id ?? string.Empty),
					dbaccess.MakeInParam("@depname",System.Data.OleDb.OleDbType.VarChar,20, _depname ?? string.Empty),
					dbaccess.MakeInParam("@classtypeno",System.Data.OleDb.OleDbType.VarChar,10, _classtypeno ?? string.Empty),
					dbaccess.MakeInParam("@status_all",System.Data.OleDb.OleDbType.VarChar,2, _status_all ?? string.Empty),
					dbaccess.MakeInParam("@status_am",System.Data.OleDb.OleDbType.VarChar,2, _status_am ?? string.Empty),
					dbaccess.MakeInParam("@dutyontime",System.Data.OleDb.OleDbType.VarChar,5, _dutyontime ?? string.Empty),
					dbaccess.MakeInParam("@dutyofftime",System.Data.OleDb.OleDbType.VarChar,5, _dutyofftime ?? string.Empty),
					dbaccess.MakeInParam("@otstart",System.Data.OleDb.OleDbType.VarChar,5, _otstart ?? string.Empty),
					dbaccess.MakeInParam("@otend",System.Data.OleDb.OleDbType.VarChar,5, _otend ?? string.Empty),
					dbaccess.MakeInParam("@othours",System.Data.OleDb.OleDbType.Decimal,1, _othours),
					dbaccess.MakeInParam("@latemins",System.Data.OleDb.OleDbType.Integer,0, _latemins),
					dbaccess.MakeInParam("@earlymins",System.Data.OleDb.OleDbType.Integer,0, _earlymins),
					dbaccess.MakeInParam("@classstarttime",System.Data.OleDb.OleDbType.VarChar,5, _classstarttime ?? string.Empty),
					dbaccess.MakeInParam("@classendtime",System.Data.OleDb.OleDbType.VarChar,5, _classendtime ?? string.Empty),
					dbaccess.MakeInParam("@isflex",System.Data.OleDb.OleDbType.VarChar,1, _isflex ?? string.Empty),
					dbaccess.MakeInParam("@flexinterval",System.Data.OleDb.OleDbType.VarChar,2, _flexinterval ?? string.Empty),
					dbaccess.MakeInParam("@flexstoptime",System.Data.OleDb.OleDbType.VarChar,5, _flexstoptime ?? string.Empty),
					dbaccess.MakeInParam("@calcstart",System.Data.OleDb.OleDbType.Date,0, _calcstart),
					dbaccess.MakeInParam("@calcend",System.Data.OleDb.OleDbType.Date,0, _calcend),
					dbaccess.MakeInParam("@desc",System.Data.OleDb.OleDbType.VarChar,50, _desc ?? string.Empty),
					dbaccess.MakeInParam("@dutyhours",System.Data.OleDb.OleDbType.Decimal,1, _dutyhours),
					dbaccess.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar,10, _modifyman ?? string.Empty),
					dbaccess.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar,10, _modifydate ?? string.Empty),
					dbaccess.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar,10, _modifytime ?? string.Empty),
					dbaccess.MakeInParam("@status_amext",System.Data.OleDb.OleDbType.VarChar,20, _status_amext ?? string.Empty),
					dbaccess.MakeInParam("@status_allext",System.Data.OleDb.OleDbType.VarChar,20, _status_allext ?? string.Empty),
					dbaccess.MakeInParam("@dutyonmidtime",System.Data.OleDb.OleDbType.VarChar,5, _DutyOnMidTime ?? string.Empty),
					dbaccess.MakeInParam("@dutyoffmidtime",System.Data.OleDb.OleDbType.VarChar,5, _dutyoffmidtime ?? string.Empty),
					dbaccess.MakeInParam("@classstartmidtime",System.Data.OleDb.OleDbType.VarChar,5, _classstartmidtime ?? string.Empty),
					dbaccess.MakeInParam("@classendmidtime",System.Data.OleDb.OleDbType.VarChar,5, _classendmidtime ?? string.Empty),
					dbaccess.MakeInParam("@status_all2",System.Data.OleDb.OleDbType.VarChar,2, _status_all2 ?? string.Empty),
					dbaccess.MakeInParam("@status_am2",System.Data.OleDb.OleDbType.VarChar,2, _status_am2 ?? string.Empty),
					dbaccess.MakeInParam("@status_amext2",System.Data.OleDb.OleDbType.VarChar,20, _status_amext2 ?? string.Empty),
					dbaccess.MakeInParam("@status_allext2",System.Data.OleDb.OleDbType.VarChar,20, _status_allext2 ?? string.Empty),
					dbaccess.MakeInParam("@dutyontime2",System.Data.OleDb.OleDbType.VarChar,5, _dutyontime2 ?? string.Empty),
					dbaccess.MakeInParam("@dutyofftime2",System.Data.OleDb.OleDbType.VarChar,5, _dutyofftime2 ?? string.Empty),
					dbaccess.MakeInParam("@classstarttime2",System.Data.OleDb.OleDbType.VarChar,5, _classstarttime2 ?? string.Empty),
					dbaccess.MakeInParam("@classendtime2",System.Data.OleDb.OleDbType.VarChar,5, _classendtime2 ?? string.Empty),
					dbaccess.MakeInParam("@emp_id",System.Data.OleDb.OleDbType.VarChar,10, _emp_id ?? string.Empty),
					dbaccess.MakeInParam("@attenddate",System.Data.OleDb.OleDbType.VarChar,10, _attenddate ?? string.Empty)
				};

			// This count is the method's result. If it is 0 because no row matched, the second
			// statement below matches nothing either.
			int affectedrow = dbaccess.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text, parameters);
			
			// This is a separate, three-parameter list in the order of the second statement's
			// placeholders: the new value first, then the two key values.
			System.Data.OleDb.OleDbParameter[] para =
				{
					dbaccess.MakeInParam("@abnormalhours",System.Data.OleDb.OleDbType.Decimal,1, _abnormalhours),
					dbaccess.MakeInParam("@emp_id",System.Data.OleDb.OleDbType.VarChar,10, _emp_id ?? string.Empty),
					dbaccess.MakeInParam("@attenddate",System.Data.OleDb.OleDbType.VarChar,10, _attenddate ?? string.Empty)
				};

			// This overwrites the shared SqlStr. After DoUpdate returns, SqlStr holds this
			// statement, not the main UPDATE.
			SqlStr = " UPDATE  AttendReportModify set AbNormalHours=@abnormalhours where emp_id=@emp_id and AttendDate=@attenddate ";
			// The row count of this statement is discarded and does not affect the return value.
			dbaccess.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text,para);


			dbaccess.Dispose();
			return affectedrow;
		}
		
		/// <summary>
		/// Removes every row matched by the clause that BindWhere returns. No fields or parameters
		/// of this object are used, so the filter must be prepared on the base before calling.
		/// </summary>
		public override int DoDelete()
		{
			SqlStr = "delete from AttendReportModify";
			SqlStr = SqlStr + BindWhere();

			PersistentAccess.DBAccessor dbaccess = new PersistentAccess.DBAccessor(ConnStr);
			// Passes null instead of a parameter array because the WHERE text is appended to the
			// SQL directly.
			int affectedrows = dbaccess.ExecuteNonQuery(SqlStr, System.Data.CommandType.Text, null);
			dbaccess.Dispose();
			return affectedrows;
		}
		
		/// <summary>
		/// Returns the rows matched by BindWhere, ordered by BindOrder, in a new DataSet. Only the
		/// column list is fixed here.
		/// </summary>
		public override DataSet DoSelect()
		{
			SqlStr = "select * from AttendReportModify";
			SqlStr = SqlStr + BindWhere() + BindOrder();

			PersistentAccess.DBAccessor dbaccess = new PersistentAccess.DBAccessor(ConnStr);
			DataSet ds = new DataSet();
			// The accessor fills ds through the ref argument, and that same DataSet is returned to
			// the caller.
			dbaccess.ExecuteQuery(SqlStr, System.Data.CommandType.Text, null, ref ds);
			dbaccess.Dispose();
			return ds;
		}
		/// <summary>
		/// Performs no checks. Nothing in this class calls it before the Do methods run.
		/// </summary>
		public override bool IsValid()
		{
			return true;
		}
		
	}
}
