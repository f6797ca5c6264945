/*
 * Holds one row of the classtype table as plain fields and writes or reads it through a DBAccessor
 * built from the inherited ConnStr. DoInsert and DoUpdate send every field as a typed OLE DB
 * parameter, including the second-segment Class2, Late2, HourMidRest and IsShift2 values, so
 * callers fill all the properties first and then call one of them. DoDelete and DoSelect bind no
 * parameters. Instead they append the text from the inherited BindWhere and BindOrder to a fixed
 * statement. Each method stores its SQL in the inherited SqlStr, so the last statement built stays
 * on the object, and each opens its own accessor and disposes it before returning.
 */
using System;
using System.Data;
using System.Data.OleDb;
using PersistentAccess;
namespace BusinessObjectAccess
{
	/// <summary>
	/// 2009/09/09 - 增加 IsOverNight 欄位
	/// </summary>
	public class ClassType : BusinessObjectAccess
	{

		/// <summary>
		/// Row key. DoInsert writes it as given and DoUpdate uses it in its WHERE clause, so the
		/// value held when DoUpdate runs decides which row is rewritten.
		/// </summary>
		private long _classtypeid;
		public long ClassTypeId{get{return _classtypeid;}set{_classtypeid=value;}}
		private string _classtypeno;
		public string ClassTypeNo{get{return _classtypeno;}set{_classtypeno=value;}}
		private string _classtypename;
		public string ClassTypeName{get{return _classtypename;}set{_classtypename=value;}}
		/// <summary>
		/// The start and end time fields are plain strings, declared with size 5 and type VarChar
		/// in both parameter lists, as are the late and mid times below.
		/// </summary>
		private string _classstarttime15;
		public string ClassStartTime15{get{return _classstarttime15;}set{_classstarttime15=value;}}
		private string _classendtime15;
		public string ClassEndTime15{get{return _classendtime15;}set{_classendtime15=value;}}
		private string _classstarttime6;
		public string ClassStartTime6{get{return _classstarttime6;}set{_classstarttime6=value;}}
		private string _classendtime6;
		public string ClassEndTime6{get{return _classendtime6;}set{_classendtime6=value;}}
		private string _classstarttime7;
		public string ClassStartTime7{get{return _classstarttime7;}set{_classstarttime7=value;}}
		private string _classendtime7;
		public string ClassEndTime7{get{return _classendtime7;}set{_classendtime7=value;}}
		/// <summary>
		/// The property is spelled RangDutyOn while the field, column and parameter are all
		/// rangedutyon, so a search by the property name will not find the SQL side.
		/// </summary>
		private int _rangedutyon;
		public int RangDutyOn{get{return _rangedutyon;}set{_rangedutyon=value;}}
		/// <summary>
		/// EarlyLeave, RuleTime, the three OTSection values and OTInterval are ints sent as
		/// OleDbType.Integer with size 0.
		/// </summary>
		private int _earlyleave;
		public int EarlyLeave{get{return _earlyleave;}set{_earlyleave=value;}}
		private string _latestarttime;
		public string LateStartTime{get{return _latestarttime;}set{_latestarttime=value;}}
		private string _lateendtime;
		public string LateEndTime{get{return _lateendtime;}set{_lateendtime=value;}}
		/// <summary>
		/// Sent as OleDbType.Decimal with size 0, the same way as HourMidRest.
		/// </summary>
		private decimal _hourperday;
		public decimal HourPerDay{get{return _hourperday;}set{_hourperday=value;}}
		/// <summary>
		/// A single-character flag sent as VarChar of size 1. OTType, OTRule, IsDefault,
		/// IsVacation, IsOverNight and IsShift2 are sent the same way.
		/// </summary>
		private string _isflex;
		public string IsFlex{get{return _isflex;}set{_isflex=value;}}
		/// <summary>
		/// Unlike the other flag-like strings, this one is sent as VarChar of size 2.
		/// </summary>
		private string _flexinterval;
		public string FlexInterval{get{return _flexinterval;}set{_flexinterval=value;}}
		private string _flexstoptime;
		public string FlexStopTime{get{return _flexstoptime;}set{_flexstoptime=value;}}
		private string _ottype;
		public string OTType{get{return _ottype;}set{_ottype=value;}}
		private string _otrule;
		public string OTRule{get{return _otrule;}set{_otrule=value;}}
		private int _ruletime;
		public int RuleTime{get{return _ruletime;}set{_ruletime=value;}}
		private int _otsection1;
		public int OTSection1{get{return _otsection1;}set{_otsection1=value;}}
		private int _otsection2;
		public int OTSection2{get{return _otsection2;}set{_otsection2=value;}}
		private int _otsection3;
		public int OTSection3{get{return _otsection3;}set{_otsection3=value;}}
		private int _otinterval;
		public int OTInterval{get{return _otinterval;}set{_otinterval=value;}}
		private string _isdefault;
		public string IsDefault{get{return _isdefault;}set{_isdefault=value;}}
		private string _isvacation;
		public string IsVacation{get{return _isvacation;}set{_isvacation=value;}}
		/// <summary>
		/// ModifyMan, ModifyDate and ModifyTime are set by the caller, since nothing in this class
		/// stamps them. Each goes out as VarChar of size 10.
		/// </summary>
		private string _modifyman;
		public string ModifyMan{get{return _modifyman;}set{_modifyman=value;}}
		private string _modifydate;
		public string ModifyDate{get{return _modifydate;}set{_modifydate=value;}}
		private string _modifytime;
		public string ModifyTime{get{return _modifytime;}set{_modifytime=value;}}
		private string _isovernight;
		public string IsOverNight
		{
			get{ return _isovernight;}
			set{ _isovernight = value;}
		}

		/// <summary>
		/// The six mid-time fields are declared here end-before-start and 7, 6, 15. Both statements
		/// list them instead as start then end for 15, then 6, then 7, right after modifytime, so
		/// the declaration order is no guide to the parameter order.
		/// </summary>
		private string _classendmidtime7;
		public string ClassEndMidTime7{get{return _classendmidtime7;}set{_classendmidtime7=value;}}
		private string _classendmidtime6;
		public string ClassEndMidTime6	{ get{ return _classendmidtime6;} set{ _classendmidtime6 = value;} 		}
		private string _classendmidtime15;
		public string ClassEndMidTime15	{ get{ return _classendmidtime15;}	set{ _classendmidtime15 = value;}}
		private string _classstartmidtime7;
		public string ClassStartMidTime7	{ get{ return _classstartmidtime7;}	set{ _classstartmidtime7 = value;}}
		private string _classstartmidtime6;
		public string ClassStartMidTime6	{ get{ return _classstartmidtime6;}	set{ _classstartmidtime6 = value;}}
		private string _classstartmidtime15;
		public string ClassStartMidTime15	{ get{ return _classstartmidtime15;}set{ _classstartmidtime15 = value;}}

		/// <summary>
		/// 20110421 增加C++的第二段班欄位
		/// </summary>
		private string _Class2StartTime15;
		/// <summary>
		/// This second set of start, end and late times, together with HourMidRest and IsShift2,
		/// comes last in both column lists and both parameter arrays, after isovernight.
		/// </summary>
		public string Class2StartTime15 {	get { return _Class2StartTime15; }	set { _Class2StartTime15 = value; } }
		private string _Class2EndTime15;
		public string Class2EndTime15 {	get { return _Class2EndTime15; }	set { _Class2EndTime15 = value; }	}
		private string _Class2StartTime6;
		public string Class2StartTime6 {	get { return _Class2StartTime6; }	set { _Class2StartTime6 = value; }	}
		private string _Class2EndTime6;
		public string Class2EndTime6 {	get { return _Class2EndTime6; }	set { _Class2EndTime6 = value; } }
		private string _Class2StartTime7;
		public string Class2StartTime7 {get { return _Class2StartTime7; }	set { _Class2StartTime7 = value; }		}
		private string _Class2EndTime7;
		public string Class2EndTime7 {	get { return _Class2EndTime7; }	set { _Class2EndTime7 = value; }		}
		private string _Late2StartTime;
		public string Late2StartTime {	get { return _Late2StartTime; }	set { _Late2StartTime = value; }		}
		private string _Late2EndTime;
		public string Late2EndTime {	get { return _Late2EndTime; }	set { _Late2EndTime = value; }}
		private decimal _HourMidRest;
		public decimal HourMidRest {	get { return _HourMidRest; }	set { _HourMidRest = value; } }
		private string _IsShift2;
		public string IsShift2 {	get { return _IsShift2; }	set { _IsShift2 = value; }}

		/// <summary>
		/// Inserts all 46 columns, classtypeid included, so the caller must supply the key; nothing
		/// here generates one. Returns the count reported by ExecuteNonQuery unchanged.
		/// </summary>
		public override int DoInsert()
		{
			SqlStr = " insert into  classtype([classtypeid],[classtypeno],[classtypename],[classstarttime15],[classendtime15],[classstarttime6],[classendtime6],[classstarttime7],[classendtime7],[rangedutyon],[earlyleave],[latestarttime],[lateendtime],[hourperday],[isflex],[flexinterval],[flexstoptime],[ottype],[otrule],[ruletime],[otsection1],[otsection2],[otsection3],[otinterval],[IsDefault],[IsVacation], [modifyman],[modifydate],[modifytime],[classstartmidtime15],[classendmidtime15],[classstartmidtime6],[classendmidtime6],[classstartmidtime7],[classendmidtime7],[isovernight],[Class2StartTime15],[Class2EndTime15],[Class2StartTime6],[Class2EndTime6],[Class2StartTime7],[Class2EndTime7],[Late2StartTime],[Late2EndTime],[HourMidRest],[IsShift2] )  values (@classtypeid,@classtypeno,@classtypename,@classstarttime15,@classendtime15,@classstarttime6,@classendtime6,@classstarttime7,@classendtime7,@rangedutyon,@earlyleave,@latestarttime,@lateendtime,@hourperday,@isflex,@flexinterval,@flexstoptime,@ottype,@otrule,@ruletime,@otsection1,@otsection2,@otsection3,@otinterval,@isdefault,@isvacation,@modifyman,@modifydate,@modifytime,@classstartmidtime15,@classendmidtime15,@classstartmidtime6,@classendmidtime6,@classstartmidtime7,@classendmidtime7,@isovernight,@Class2StartTime15,@Class2EndTime15,@Class2StartTime6,@Class2EndTime6,@Class2StartTime7,@Class2EndTime7,@Late2StartTime,@Late2EndTime,@HourMidRest,@IsShift2)";
			// A fresh accessor is built from ConnStr on every call and disposed after the
			// statement runs, so the object holds no accessor between calls.
			DBAccessor oDB = new DBAccessor(ConnStr);
			// OLE DB binds command parameters by position, not by name. This array must therefore
			// list its 46 entries in exactly the order of the VALUES placeholders, and a new
			// column needs its parameter added at the matching spot in both.
			OleDbParameter[] paras = new OleDbParameter[]
			{
				oDB.MakeInParam("@classtypeid",OleDbType.Integer,0,_classtypeid),
				oDB.MakeInParam("@classtypeno",OleDbType.VarChar,10,_classtypeno),
				oDB.MakeInParam("@classtypename",OleDbType.VarChar,20,_classtypename),
				oDB.MakeInParam("@classstarttime15",OleDbType.VarChar,5,_classstarttime15),
				oDB.MakeInParam("@classendtime15",OleDbType.VarChar,5,_classendtime15),
				oDB.MakeInParam("@classstarttime6",OleDbType.VarChar,5,_classstarttime6),
				oDB.MakeInParam("@classendtime6",OleDbType.VarChar,5,_classendtime6),
				oDB.MakeInParam("@classstarttime7",OleDbType.VarChar,5,_classstarttime7),
				oDB.MakeInParam("@classendtime7",OleDbType.VarChar,5,_classendtime7),
				oDB.MakeInParam("@rangedutyon",OleDbType.Integer,0,_rangedutyon),
				oDB.MakeInParam("@earlyleave",OleDbType.Integer,0,_earlyleave),
				oDB.MakeInParam("@latestarttime",OleDbType.VarChar,5,_latestarttime),
				oDB.MakeInParam("@lateendtime",OleDbType.VarChar,5,_lateendtime),
				oDB.MakeInParam("@hourperday",OleDbType.Decimal,0,_hourperday),
				oDB.MakeInParam("@isflex",OleDbType.VarChar,1,_isflex),
				oDB.MakeInParam("@flexinterval",OleDbType.VarChar,2,_flexinterval),
				oDB.MakeInParam("@flexstoptime",OleDbType.VarChar,5,_flexstoptime),
				oDB.MakeInParam("@ottype",OleDbType.VarChar,1,_ottype),
				oDB.MakeInParam("@otrule",OleDbType.VarChar,1,_otrule),
				oDB.MakeInParam("@ruletime",OleDbType.Integer,0,_ruletime),
				oDB.MakeInParam("@otsection1",OleDbType.Integer,0,_otsection1),
				oDB.MakeInParam("@otsection2",OleDbType.Integer,0,_otsection2),
				oDB.MakeInParam("@otsection3",OleDbType.Integer,0,_otsection3),
				oDB.MakeInParam("@otinterval",OleDbType.Integer,0,_otinterval),
				oDB.MakeInParam("@isdefault",OleDbType.VarChar,1,_isdefault),
				oDB.MakeInParam("@isvacation",OleDbType.VarChar,1,_isvacation),
				oDB.MakeInParam("@modifyman",OleDbType.VarChar,10,_modifyman),
				oDB.MakeInParam("@modifydate",OleDbType.VarChar,10,_modifydate),
				oDB.MakeInParam("@modifytime",OleDbType.VarChar,10,_modifytime),
				oDB.MakeInParam("@classstartmidtime15",OleDbType.VarChar,5,_classstartmidtime15),
				oDB.MakeInParam("@classendmidtime15",OleDbType.VarChar,5,_classendmidtime15),
				oDB.MakeInParam("@classstartmidtime6",OleDbType.VarChar,5,_classstartmidtime6),
				oDB.MakeInParam("@classendmidtime6",OleDbType.VarChar,5,_classendmidtime6),
				oDB.MakeInParam("@classstartmidtime7",OleDbType.VarChar,5,_classstartmidtime7),
				oDB.MakeInParam("@classendmidtime7",OleDbType.VarChar,5,_classendmidtime7),
				oDB.MakeInParam("@isovernight",OleDbType.VarChar,1,_isovernight),
				oDB.MakeInParam("@Class2StartTime15",OleDbType.VarChar,5,_Class2StartTime15),
				oDB.MakeInParam("@Class2EndTime15",OleDbType.VarChar,5,_Class2EndTime15),
				oDB.MakeInParam("@Class2StartTime6",OleDbType.VarChar,5,_Class2StartTime6),
				oDB.MakeInParam("@Class2EndTime6",OleDbType.VarChar,5,_Class2EndTime6),
				oDB.MakeInParam("@Class2StartTime7",OleDbType.VarChar,5,_Class2StartTime7),
				oDB.MakeInParam("@Class2EndTime7",OleDbType.VarChar,5,_Class2EndTime7),
				oDB.MakeInParam("@Late2StartTime",OleDbType.VarChar,5,_Late2StartTime),
				oDB.MakeInParam("@Late2EndTime",OleDbType.VarChar,5,_Late2EndTime),
				oDB.MakeInParam("@HourMidRest",OleDbType.Decimal,0,_HourMidRest),
				oDB.MakeInParam("@IsShift2",OleDbType.VarChar,1,_IsShift2)
			};
			// The affected-row count is handed back to the caller without being checked here.
			int result = oDB.ExecuteNonQuery(SqlStr,CommandType.Text,paras);
			oDB.Dispose();
			return result;
		}

		/// <summary>
		/// Rewrites every column of the row whose classtypeid matches the key, and sets classtypeid
		/// to its own value along the way. The parameter array repeats DoInsert's, in the same
		/// order as the SET list.
		/// </summary>
		public override int DoUpdate()
		{
			// Every column is written. A field never assigned, still null for strings or zero for
			// numbers, therefore overwrites what the row held instead of leaving it alone.
			SqlStr = " UPDATE  classtype  SET [classtypeid]=@classtypeid,[classtypeno]=@classtypeno,[classtypename]=@classtypename,[classstarttime15]=@classstarttime15, [classendtime15]=@classendtime15,[classstarttime6]=@classstarttime6,[classendtime6]=@classendtime6,[classstarttime7]=@classstarttime7,[classendtime7]=@classendtime7,[rangedutyon]=@rangedutyon,[earlyleave]=@earlyleave,[latestarttime]=@latestarttime,[lateendtime]=@lateendtime,[hourperday]=@hourperday,[isflex]=@isflex,[flexinterval]=@flexinterval,[flexstoptime]=@flexstoptime,[ottype]=@ottype,[otrule]=@otrule,[ruletime]=@ruletime,[otsection1]=@otsection1,[otsection2]=@otsection2,[otsection3]=@otsection3,[otinterval]=@otinterval, [isdefault]=@isdefault,[isvacation]=@isvacation,[modifyman]=@modifyman,[modifydate]=@modifydate,[modifytime]=@modifytime ,[classstartmidtime15]=@classstartmidtime15,[classendmidtime15]=@classendmidtime15,[classstartmidtime6]=@classstartmidtime6,[classendmidtime6]=@classendmidtime6,[classstartmidtime7]=@classstartmidtime7,[classendmidtime7]=@classendmidtime7,[isovernight]=@isovernight, [Class2StartTime15]=@Class2StartTime15,[Class2EndTime15]=@Class2EndTime15,[Class2StartTime6]=@Class2StartTime6,[Class2EndTime6]=@Class2EndTime6,[Class2StartTime7]=@Class2StartTime7,[Class2EndTime7]=@Class2EndTime7,[Late2StartTime]=@Late2StartTime,[Late2EndTime]=@Late2EndTime,[HourMidRest]=@HourMidRest,[IsShift2]=@IsShift2 where [classtypeid]=@classtypeid";
			DBAccessor oDB = new DBAccessor(ConnStr);
			OleDbParameter[] paras = new OleDbParameter[]
			{
				oDB.MakeInParam("@classtypeid",OleDbType.Integer,0,_classtypeid),
				oDB.MakeInParam("@classtypeno",OleDbType.VarChar,10,_classtypeno),
				oDB.MakeInParam("@classtypename",OleDbType.VarChar,20,_classtypename),
				oDB.MakeInParam("@classstarttime15",OleDbType.VarChar,5,_classstarttime15),
				oDB.MakeInParam("@classendtime15",OleDbType.VarChar,5,_classendtime15),
				oDB.MakeInParam("@classstarttime6",OleDbType.VarChar,5,_classstarttime6),
				oDB.MakeInParam("@classendtime6",OleDbType.VarChar,5,_classendtime6),
				oDB.MakeInParam("@classstarttime7",OleDbType.VarChar,5,_classstarttime7),
				oDB.MakeInParam("@classendtime7",OleDbType.VarChar,5,_classendtime7),
				oDB.MakeInParam("@rangedutyon",OleDbType.Integer,0,_rangedutyon),
				oDB.MakeInParam("@earlyleave",OleDbType.Integer,0,_earlyleave),
				oDB.MakeInParam("@latestarttime",OleDbType.VarChar,5,_latestarttime),
				oDB.MakeInParam("@lateendtime",OleDbType.VarChar,5,_lateendtime),
				oDB.MakeInParam("@hourperday",OleDbType.Decimal,0,_hourperday),
				oDB.MakeInParam("@isflex",OleDbType.VarChar,1,_isflex),
				oDB.MakeInParam("@flexinterval",OleDbType.VarChar,2,_flexinterval),
				oDB.MakeInParam("@flexstoptime",OleDbType.VarChar,5,_flexstoptime),
				oDB.MakeInParam("@ottype",OleDbType.VarChar,1,_ottype),
				oDB.MakeInParam("@otrule",OleDbType.VarChar,1,_otrule),
				oDB.MakeInParam("@ruletime",OleDbType.Integer,0,_ruletime),
				oDB.MakeInParam("@otsection1",OleDbType.Integer,0,_otsection1),
				oDB.MakeInParam("@otsection2",OleDbType.Integer,0,_otsection2),
				oDB.MakeInParam("@otsection3",OleDbType.Integer,0,_otsection3),
				oDB.MakeInParam("@otinterval",OleDbType.Integer,0,_otinterval),
				oDB.MakeInParam("@isdefault",OleDbType.VarChar,1,_isdefault),
				oDB.MakeInParam("@isvacation",OleDbType.VarChar,1,_isvacation),
				oDB.MakeInParam("@modifyman",OleDbType.VarChar,10,_modifyman),
				oDB.MakeInParam("@modifydate",OleDbType.VarChar,10,_modifydate),
				oDB.MakeInParam("@modifytime",OleDbType.VarChar,10,_modifytime),
				oDB.MakeInParam("@classstartmidtime15",OleDbType.VarChar,5,_classstartmidtime15),
				oDB.MakeInParam("@classendmidtime15",OleDbType.VarChar,5,_classendmidtime15),
				oDB.MakeInParam("@classstartmidtime6",OleDbType.VarChar,5,_classstartmidtime6),
				oDB.MakeInParam("@classendmidtime6",OleDbType.VarChar,5,_classendmidtime6),
				oDB.MakeInParam("@classstartmidtime7",OleDbType.VarChar,5,_classstartmidtime7),
				oDB.MakeInParam("@classendmidtime7",OleDbType.VarChar,5,_classendmidtime7),
				oDB.MakeInParam("@isovernight",OleDbType.VarChar,1,_isovernight),
				oDB.MakeInParam("@Class2StartTime15",OleDbType.VarChar,5,_Class2StartTime15),
				oDB.MakeInParam("@Class2EndTime15",OleDbType.VarChar,5,_Class2EndTime15),
				oDB.MakeInParam("@Class2StartTime6",OleDbType.VarChar,5,_Class2StartTime6),
				oDB.MakeInParam("@Class2EndTime6",OleDbType.VarChar,5,_Class2EndTime6),
				oDB.MakeInParam("@Class2StartTime7",OleDbType.VarChar,5,_Class2StartTime7),
				oDB.MakeInParam("@Class2EndTime7",OleDbType.VarChar,5,_Class2EndTime7),
				oDB.MakeInParam("@Late2StartTime",OleDbType.VarChar,5,_Late2StartTime),
				oDB.MakeInParam("@Late2EndTime",OleDbType.VarChar,5,_Late2EndTime),
				oDB.MakeInParam("@HourMidRest",OleDbType.Decimal,0,_HourMidRest),
				oDB.MakeInParam("@IsShift2",OleDbType.VarChar,1,_IsShift2)
			};
			int result = oDB.ExecuteNonQuery(SqlStr,CommandType.Text,paras);
			oDB.Dispose();
			return result;
		}

		/// <summary>
		/// No parameters are bound, so which rows go depends entirely on the text BindWhere
		/// returns. If that text is empty, the statement deletes every row in classtype.
		/// </summary>
		public override int DoDelete()
		{
			SqlStr = "delete from classtype";
			// Appended straight after "classtype" with no separating space, so the BindWhere text
			// has to bring its own leading space.
			SqlStr += BindWhere();
			DBAccessor oDB = new DBAccessor(ConnStr);
			int result = oDB.ExecuteNonQuery(SqlStr,CommandType.Text,null);
			oDB.Dispose();
			return result;
		}

		/// <summary>
		/// Returns the DataSet filled by ExecuteQuery. The row count is dropped, so callers must
		/// look at the DataSet's tables and rows to see whether anything matched.
		/// </summary>
		public override DataSet DoSelect()
		{
			SqlStr = "select * from classtype ";
			SqlStr += BindWhere();
			// BindOrder comes after the filter text, so any ordering clause follows the WHERE part
			// in the final statement.
			SqlStr += BindOrder();
			DBAccessor oDB = new DBAccessor(ConnStr);
			DataSet oDS = new DataSet();
			// The DataSet is passed by ref for the accessor to fill, and the returned count goes
			// unused.
			int result = oDB.ExecuteQuery(SqlStr,CommandType.Text,null,ref oDS);
			oDB.Dispose();
			return oDS;
		}
	}
}
