/*
 * Maps one row of the DeployDevice table onto private fields exposed through get/set properties,
 * and moves it to and from the database through overrides of the base class's insert, update,
 * delete and select methods. Callers fill the properties and then call DoInsert or DoUpdate, or
 * set Deploydevice_id and call DoSelectOne to load a stored row back into the fields. Each of the
 * six data methods opens its own DBAccessor on the inherited ConnStr, writes its SQL into the
 * inherited SqlStr, runs it and disposes the accessor before returning. The two list queries
 * append whatever BindWhere and BindOrder return to the select text.
 */
using PersistentAccess;
using System;
using System.Data;
using System.Data.OleDb;

namespace BusinessObjectAccess
{
    /// <summary>
    /// Deploydevice_id is the key: DoUpdate, DoDelete and DoSelectOne all bind it into their WHERE
    /// clause, so it must be set before calling any of them.
    /// </summary>
    public class DeployDevice : BusinessObjectAccess
	{
		///
		/// 成员属性定义
		///
		string _deploydevice_id=string.Empty;
		/// <summary>
		/// Every string field starts as an empty string and every int as 0, except _sortno, which
		/// starts at 1. An insert on a fresh instance sends these values for any property that was
		/// not set.
		/// </summary>
		string _dep_id=string.Empty;
		string _dep_deploydevice_id=string.Empty;
		string _devicetype_id=string.Empty;
		string _customdevice=string.Empty;
		string _door_id=string.Empty;
		/// <summary>
		/// DoSelectOne reads _deploydevice_no back with Convert.ToInt32 and no fallback. A null
		/// DeployDevice_No becomes an empty string through ToString, which Convert cannot parse.
		/// </summary>
		int _deploydevice_no=0;
		string _deploydevicename=string.Empty;
		/// <summary>
		/// Both DoInsert and DoUpdate bind this field as VarChar of size 15, the length of the
		/// longest dotted IPv4 text, 255.255.255.255.
		/// </summary>
		string _deploydevice_ip=string.Empty;
		string _deploydevice_version=string.Empty;
		string _deploydevice_startdate=string.Empty;
		/// <summary>
		/// _isdelete, _deployconntype, _deviceonline, _holidaycontrol, the Is… flags other than
		/// _isdefault, _r0inout and _r1inout are all declared with size 1 in every parameter list,
		/// so a longer value does not fit the declared size.
		/// </summary>
		string _isdelete=string.Empty;
		string _deployconntype=string.Empty;
		string _ip_port=string.Empty;
		string _baudrate=string.Empty;
		/// <summary>
		/// DoSelectOne reads _diagup inside a try/catch, unlike the other ints. Any value that
		/// fails to convert, including a null column, leaves it at 0.
		/// </summary>
		int _diagup=0;
		string _deviceonline=string.Empty;
		string _holidaycontrol=string.Empty;
		string _isaccess=string.Empty;
		string _isattendance=string.Empty;
		string _isparking=string.Empty;
		string _ispatrol=string.Empty;
		string _iselevator=string.Empty;
		string _isholiday=string.Empty;
		/// <summary>
		/// The EE… fields are the only string parameters declared with size 0, in both DoInsert and
		/// DoUpdate. Any change to their size has to be made in both lists.
		/// </summary>
		string _eedata=string.Empty;
		string _eecontinue=string.Empty;
		string _eetimezone=string.Empty;
		string _eetimetable=string.Empty;
		string _eeholiday=string.Empty;
		string _eebell=string.Empty;
		string _eeanti=string.Empty;
		string _eeshift=string.Empty;
		string _eemessage=string.Empty;
		string _eealarmtime=string.Empty;
		string _eepintime=string.Empty;
		string _isdefault=string.Empty;
		string _param1=string.Empty;
		string _r0inout=string.Empty;
		string _r1inout=string.Empty;
		string _modifyman=string.Empty;
		string _modifydate=string.Empty;
		string _modifytime=string.Empty;
		/// <summary>
		/// _sortno starts at 1 rather than 0. This matches the fallback DoSelectOne uses for an
		/// empty SortNo, so a fresh instance and a loaded row with no SortNo agree.
		/// </summary>
		int _sortno=1;
		/// <summary>
		/// DoInsert writes _mblparam, and DoSelect(ref DataSet) and DoSelectOne read it. DoUpdate
		/// does not set it, and the no-argument DoSelect does not return it.
		/// </summary>
		string _mblparam=string.Empty;
		
		
		/// <summary>
		/// The properties are plain pass-throughs with no validation. DoSelectOne writes the
		/// backing fields directly, so values set here are replaced whenever it finds a row.
		/// </summary>
		public string Deploydevice_id
		{
			get{return _deploydevice_id;}
			set{_deploydevice_id=value;}
		}
		public string Dep_id
		{
			get{return _dep_id;}
			set{_dep_id=value;}
		}
		public string Dep_deploydevice_id
		{
			get{return _dep_deploydevice_id;}
			set{_dep_deploydevice_id=value;}
		}
		public string Devicetype_id
		{
			get{return _devicetype_id;}
			set{_devicetype_id=value;}
		}
		public string Customdevice
		{
			get{return _customdevice;}
			set{_customdevice=value;}
		}
		public string Door_id
		{
			get{return _door_id;}
			set{_door_id=value;}
		}
		public int Deploydevice_no
		{
			get{return _deploydevice_no;}
			set{_deploydevice_no=value;}
		}
		public string Deploydevicename
		{
			get{return _deploydevicename;}
			set{_deploydevicename=value;}
		}
		public string Deploydevice_ip
		{
			get{return _deploydevice_ip;}
			set{_deploydevice_ip=value;}
		}
		public string Deploydevice_version
		{
			get{return _deploydevice_version;}
			set{_deploydevice_version=value;}
		}
		public string Deploydevice_startdate
		{
			get{return _deploydevice_startdate;}
			set{_deploydevice_startdate=value;}
		}
		public string Isdelete
		{
			get{return _isdelete;}
			set{_isdelete=value;}
		}
		public string Deployconntype
		{
			get{return _deployconntype;}
			set{_deployconntype=value;}
		}
		public string Ip_port
		{
			get{return _ip_port;}
			set{_ip_port=value;}
		}
		public string Baudrate
		{
			get{return _baudrate;}
			set{_baudrate=value;}
		}
		public int Diagup
		{
			get{return _diagup;}
			set{_diagup=value;}
		}
		public string Deviceonline
		{
			get{return _deviceonline;}
			set{_deviceonline=value;}
		}
		public string Holidaycontrol
		{
			get{return _holidaycontrol;}
			set{_holidaycontrol=value;}
		}
		public string Isaccess
		{
			get{return _isaccess;}
			set{_isaccess=value;}
		}
		public string Isattendance
		{
			get{return _isattendance;}
			set{_isattendance=value;}
		}
		public string Isparking
		{
			get{return _isparking;}
			set{_isparking=value;}
		}
		public string Ispatrol
		{
			get{return _ispatrol;}
			set{_ispatrol=value;}
		}
		public string Iselevator
		{
			get{return _iselevator;}
			set{_iselevator=value;}
		}
		public string Isholiday
		{
			get{return _isholiday;}
			set{_isholiday=value;}
		}
		public string Eedata
		{
			get{return _eedata;}
			set{_eedata=value;}
		}
		public string Eecontinue
		{
			get{return _eecontinue;}
			set{_eecontinue=value;}
		}
		public string Eetimezone
		{
			get{return _eetimezone;}
			set{_eetimezone=value;}
		}
		public string Eetimetable
		{
			get{return _eetimetable;}
			set{_eetimetable=value;}
		}
		public string Eeholiday
		{
			get{return _eeholiday;}
			set{_eeholiday=value;}
		}
		public string Eebell
		{
			get{return _eebell;}
			set{_eebell=value;}
		}
		public string Eeanti
		{
			get{return _eeanti;}
			set{_eeanti=value;}
		}
		public string Eeshift
		{
			get{return _eeshift;}
			set{_eeshift=value;}
		}
		public string Eemessage
		{
			get{return _eemessage;}
			set{_eemessage=value;}
		}
		public string Eealarmtime
		{
			get{return _eealarmtime;}
			set{_eealarmtime=value;}
		}
		public string Eepintime
		{
			get{return _eepintime;}
			set{_eepintime=value;}
		}
		public string Isdefault
		{
			get{return _isdefault;}
			set{_isdefault=value;}
		}
		public string Param1
		{
			get{return _param1;}
			set{_param1=value;}
		}
		public string R0inout
		{
			get{return _r0inout;}
			set{_r0inout=value;}
		}
		public string R1inout
		{
			get{return _r1inout;}
			set{_r1inout=value;}
		}
		public string Modifyman
		{
			get{return _modifyman;}
			set{_modifyman=value;}
		}
		public string Modifydate
		{
			get{return _modifydate;}
			set{_modifydate=value;}
		}
		public string Modifytime
		{
			get{return _modifytime;}
			set{_modifytime=value;}
		}
		/// <summary>
		/// DoUpdate leaves SortNo out of its SET list, so a changed Sortno reaches the database
		/// only through DoInsert.
		/// </summary>
		public int Sortno
		{
			get{return _sortno;}
			set{_sortno=value;}
		}
		public string MBLParam
		{
			get{return _mblparam;}
			set{_mblparam=value;}
		}
		///
		/// 成员方法
		///
		public override int DoInsert()
		{
			// The accessor is created for this call alone and disposed right after ExecuteNonQuery
			// returns, so no connection state is carried between calls.
			DBAccessor DBAccess = new DBAccessor( ConnStr );
			// The columns, the placeholders and the parameter array below are in the same order.
			// OleDb binds parameters by position rather than by name, which is why the lower-case
			// names in the array still line up with the mixed-case placeholders. Adding a column
			// means inserting it at the same position in all three.
			SqlStr = " insert into DeployDevice  (DeployDevice_Id,Dep_Id,Dep_DeployDevice_Id,DeviceType_Id,CustomDevice,Door_ID,DeployDevice_No,DeployDeviceName,DeployDevice_IP,DeployDevice_Version,DeployDevice_StartDate,IsDelete,DeployConnType,IP_Port,BaudRate,DiagUp,DeviceOnLine,HolidayControl,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,IsHoliday,EEData,EEContinue,EETimeZone,EETimeTable,EEHoliday,EEBell,EEAnti,EEShift,EEMessage,EEAlarmTime,EEPinTime,IsDefault,Param1,R0INOUT,R1INOUT,ModifyMan,ModifyDate,ModifyTime,SortNo,MBLParam)  values(@DeployDevice_Id,@Dep_Id,@Dep_DeployDevice_Id,@DeviceType_Id,@CustomDevice,@Door_ID,@DeployDevice_No,@DeployDeviceName,@DeployDevice_IP,@DeployDevice_Version,@DeployDevice_StartDate,@IsDelete,@DeployConnType,@IP_Port,@BaudRate,@DiagUp,@DeviceOnLine,@HolidayControl,@IsAccess,@IsAttendance,@IsParking,@IsPatrol,@IsElevator,@IsHoliday,@EEData,@EEContinue,@EETimeZone,@EETimeTable,@EEHoliday,@EEBell,@EEAnti,@EEShift,@EEMessage,@EEAlarmTime,@EEPinTime,@IsDefault,@Param1,@R0INOUT,@R1INOUT,@ModifyMan,@ModifyDate,@ModifyTime,@SortNo,@MBLParam) ";
			// Each MakeInParam call fixes the OleDb type and size for one column: 10 for most ids,
			// 20 for DeviceType_Id, 50 for the name and 1 for the flag columns. DeployDevice_No,
			// DiagUp and SortNo are the only Integer parameters.
			OleDbParameter[] parameters = {
				 DBAccess.MakeInParam( "@deploydevice_id", OleDbType.VarChar, 10, this._deploydevice_id ),
DBAccess.MakeInParam( "@dep_id", OleDbType.VarChar, 10, this._dep_id ),
DBAccess.MakeInParam( "@dep_deploydevice_id", OleDbType.VarChar, 10, this._dep_deploydevice_id ),
DBAccess.MakeInParam( "@devicetype_id", OleDbType.VarChar, 20, this._devicetype_id ),
DBAccess.MakeInParam( "@customdevice", OleDbType.VarChar, 20, this._customdevice ),
DBAccess.MakeInParam( "@door_id", OleDbType.VarChar, 10, this._door_id ),
DBAccess.MakeInParam( "@deploydevice_no", OleDbType.Integer, 4, this._deploydevice_no ),
DBAccess.MakeInParam( "@deploydevicename", OleDbType.VarChar, 50, this._deploydevicename ),
DBAccess.MakeInParam( "@deploydevice_ip", OleDbType.VarChar, 15, this._deploydevice_ip ),
DBAccess.MakeInParam( "@deploydevice_version", OleDbType.VarChar, 6, this._deploydevice_version ),
DBAccess.MakeInParam( "@deploydevice_startdate", OleDbType.VarChar, 20, this._deploydevice_startdate ),
DBAccess.MakeInParam( "@isdelete", OleDbType.VarChar, 1, this._isdelete ),
DBAccess.MakeInParam( "@deployconntype", OleDbType.VarChar, 1, this._deployconntype ),
DBAccess.MakeInParam( "@ip_port", OleDbType.VarChar, 6, this._ip_port ),
DBAccess.MakeInParam( "@baudrate", OleDbType.VarChar, 50, this._baudrate ),
DBAccess.MakeInParam( "@diagup", OleDbType.Integer, 4, this._diagup ),
DBAccess.MakeInParam( "@deviceonline", OleDbType.VarChar, 1, this._deviceonline ),
DBAccess.MakeInParam( "@holidaycontrol", OleDbType.VarChar, 1, this._holidaycontrol ),
DBAccess.MakeInParam( "@isaccess", OleDbType.VarChar, 1, this._isaccess ),
DBAccess.MakeInParam( "@isattendance", OleDbType.VarChar, 1, this._isattendance ),
DBAccess.MakeInParam( "@isparking", OleDbType.VarChar, 1, this._isparking ),
DBAccess.MakeInParam( "@ispatrol", OleDbType.VarChar, 1, this._ispatrol ),
DBAccess.MakeInParam( "@iselevator", OleDbType.VarChar, 1, this._iselevator ),
DBAccess.MakeInParam( "@isholiday", OleDbType.VarChar, 1, this._isholiday ),
DBAccess.MakeInParam( "@eedata", OleDbType.VarChar, 0, this._eedata ),
DBAccess.MakeInParam( "@eecontinue", OleDbType.VarChar, 0, this._eecontinue ),
DBAccess.MakeInParam( "@eetimezone", OleDbType.VarChar, 0, this._eetimezone ),
DBAccess.MakeInParam( "@eetimetable", OleDbType.VarChar, 0, this._eetimetable ),
DBAccess.MakeInParam( "@eeholiday", OleDbType.VarChar, 0, this._eeholiday ),
DBAccess.MakeInParam( "@eebell", OleDbType.VarChar, 0, this._eebell ),
DBAccess.MakeInParam( "@eeanti", OleDbType.VarChar, 0, this._eeanti ),
DBAccess.MakeInParam( "@eeshift", OleDbType.VarChar, 0, this._eeshift ),
DBAccess.MakeInParam( "@eemessage", OleDbType.VarChar, 0, this._eemessage ),
DBAccess.MakeInParam( "@eealarmtime", OleDbType.VarChar, 0, this._eealarmtime ),
DBAccess.MakeInParam( "@eepintime", OleDbType.VarChar, 0, this._eepintime ),
DBAccess.MakeInParam( "@isdefault", OleDbType.VarChar, 50, this._isdefault ),
DBAccess.MakeInParam( "@param1", OleDbType.VarChar, 20, this._param1 ),
DBAccess.MakeInParam( "@r0inout", OleDbType.VarChar, 1, this._r0inout ),
DBAccess.MakeInParam( "@r1inout", OleDbType.VarChar, 1, this._r1inout ),
DBAccess.MakeInParam( "@modifyman", OleDbType.VarChar, 12, this._modifyman ),
DBAccess.MakeInParam( "@modifydate", OleDbType.VarChar, 10, this._modifydate ),
DBAccess.MakeInParam( "@modifytime", OleDbType.VarChar, 10, this._modifytime ),
DBAccess.MakeInParam( "@sortno", OleDbType.Integer, 4, this._sortno ),
DBAccess.MakeInParam( "@mblparam", OleDbType.VarChar, 100, this._mblparam )
			};
			// The accessor's result is returned unchanged.
			int iTemp = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parameters );
			DBAccess.Dispose();
			return iTemp;
		}

		/// <summary>
		/// Rewrites every column of the row whose DeployDevice_Id equals _deploydevice_id, except
		/// the key itself, SortNo and MBLParam. If no row matches, the statement changes nothing,
		/// and the accessor's result is still returned as is.
		/// </summary>
		public override int DoUpdate()
		{
			DBAccessor DBAccess = new DBAccessor( ConnStr );
			// The key placeholder sits last, in the WHERE clause, so @deploydevice_id is also the
			// last entry of the parameter array. Because OleDb matches by position, moving it
			// earlier would shift every value onto the wrong column. The 1=1 lets each real
			// condition start with and.
			SqlStr = " update  DeployDevice  set  Dep_Id=@Dep_Id,Dep_DeployDevice_Id=@Dep_DeployDevice_Id,DeviceType_Id=@DeviceType_Id,CustomDevice=@CustomDevice,Door_ID=@Door_ID,DeployDevice_No=@DeployDevice_No,DeployDeviceName=@DeployDeviceName,DeployDevice_IP=@DeployDevice_IP,DeployDevice_Version=@DeployDevice_Version,DeployDevice_StartDate=@DeployDevice_StartDate,IsDelete=@IsDelete,DeployConnType=@DeployConnType,IP_Port=@IP_Port,BaudRate=@BaudRate,DiagUp=@DiagUp,DeviceOnLine=@DeviceOnLine,HolidayControl=@HolidayControl,IsAccess=@IsAccess,IsAttendance=@IsAttendance,IsParking=@IsParking,IsPatrol=@IsPatrol,IsElevator=@IsElevator,IsHoliday=@IsHoliday,EEData=@EEData,EEContinue=@EEContinue,EETimeZone=@EETimeZone,EETimeTable=@EETimeTable,EEHoliday=@EEHoliday,EEBell=@EEBell,EEAnti=@EEAnti,EEShift=@EEShift,EEMessage=@EEMessage,EEAlarmTime=@EEAlarmTime,EEPinTime=@EEPinTime,IsDefault=@IsDefault,Param1=@Param1,R0INOUT=@R0INOUT,R1INOUT=@R1INOUT,ModifyMan=@ModifyMan,ModifyDate=@ModifyDate,ModifyTime=@ModifyTime  where 1=1  and DeployDevice_Id=@DeployDevice_Id ";
			OleDbParameter[] parameters = {
				 DBAccess.MakeInParam( "@dep_id", OleDbType.VarChar, 10, this._dep_id ),
DBAccess.MakeInParam( "@dep_deploydevice_id", OleDbType.VarChar, 10, this._dep_deploydevice_id ),
DBAccess.MakeInParam( "@devicetype_id", OleDbType.VarChar, 20, this._devicetype_id ),
DBAccess.MakeInParam( "@customdevice", OleDbType.VarChar, 20, this._customdevice ),
DBAccess.MakeInParam( "@door_id", OleDbType.VarChar, 10, this._door_id ),
DBAccess.MakeInParam( "@deploydevice_no", OleDbType.Integer, 4, this._deploydevice_no ),
DBAccess.MakeInParam( "@deploydevicename", OleDbType.VarChar, 50, this._deploydevicename ),
DBAccess.MakeInParam( "@deploydevice_ip", OleDbType.VarChar, 15, this._deploydevice_ip ),
DBAccess.MakeInParam( "@deploydevice_version", OleDbType.VarChar, 6, this._deploydevice_version ),
DBAccess.MakeInParam( "@deploydevice_startdate", OleDbType.VarChar, 20, this._deploydevice_startdate ),
DBAccess.MakeInParam( "@isdelete", OleDbType.VarChar, 1, this._isdelete ),
DBAccess.MakeInParam( "@deployconntype", OleDbType.VarChar, 1, this._deployconntype ),
DBAccess.MakeInParam( "@ip_port", OleDbType.VarChar, 6, this._ip_port ),
DBAccess.MakeInParam( "@baudrate", OleDbType.VarChar, 50, this._baudrate ),
DBAccess.MakeInParam( "@diagup", OleDbType.Integer, 4, this._diagup ),
DBAccess.MakeInParam( "@deviceonline", OleDbType.VarChar, 1, this._deviceonline ),
DBAccess.MakeInParam( "@holidaycontrol", OleDbType.VarChar, 1, this._holidaycontrol ),
DBAccess.MakeInParam( "@isaccess", OleDbType.VarChar, 1, this._isaccess ),
DBAccess.MakeInParam( "@isattendance", OleDbType.VarChar, 1, this._isattendance ),
DBAccess.MakeInParam( "@isparking", OleDbType.VarChar, 1, this._isparking ),
DBAccess.MakeInParam( "@ispatrol", OleDbType.VarChar, 1, this._ispatrol ),
DBAccess.MakeInParam( "@iselevator", OleDbType.VarChar, 1, this._iselevator ),
DBAccess.MakeInParam( "@isholiday", OleDbType.VarChar, 1, this._isholiday ),
DBAccess.MakeInParam( "@eedata", OleDbType.VarChar, 0, this._eedata ),
DBAccess.MakeInParam( "@eecontinue", OleDbType.VarChar, 0, this._eecontinue ),
DBAccess.MakeInParam( "@eetimezone", OleDbType.VarChar, 0, this._eetimezone ),
DBAccess.MakeInParam( "@eetimetable", OleDbType.VarChar, 0, this._eetimetable ),
DBAccess.MakeInParam( "@eeholiday", OleDbType.VarChar, 0, this._eeholiday ),
DBAccess.MakeInParam( "@eebell", OleDbType.VarChar, 0, this._eebell ),
DBAccess.MakeInParam( "@eeanti", OleDbType.VarChar, 0, this._eeanti ),
DBAccess.MakeInParam( "@eeshift", OleDbType.VarChar, 0, this._eeshift ),
DBAccess.MakeInParam( "@eemessage", OleDbType.VarChar, 0, this._eemessage ),
DBAccess.MakeInParam( "@eealarmtime", OleDbType.VarChar, 0, this._eealarmtime ),
DBAccess.MakeInParam( "@eepintime", OleDbType.VarChar, 0, this._eepintime ),
DBAccess.MakeInParam( "@isdefault", OleDbType.VarChar, 50, this._isdefault ),
DBAccess.MakeInParam( "@param1", OleDbType.VarChar, 120, this._param1 ),
DBAccess.MakeInParam( "@r0inout", OleDbType.VarChar, 1, this._r0inout ),
DBAccess.MakeInParam( "@r1inout", OleDbType.VarChar, 1, this._r1inout ),
DBAccess.MakeInParam( "@modifyman", OleDbType.VarChar, 12, this._modifyman ),
DBAccess.MakeInParam( "@modifydate", OleDbType.VarChar, 10, this._modifydate ),
DBAccess.MakeInParam( "@modifytime", OleDbType.VarChar, 10, this._modifytime ),
DBAccess.MakeInParam( "@deploydevice_id", OleDbType.VarChar, 10, this._deploydevice_id )
			};
			int iTemp = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parameters );
			DBAccess.Dispose();
			return iTemp;
		}

		public override int DoDelete()
		{
			DBAccessor DBAccess = new DBAccessor( ConnStr );
			// Uses only _deploydevice_id, so the key is the only field that has to be set before
			// deleting. Every row whose DeployDevice_Id equals it is removed.
			SqlStr = " delete from  DeployDevice  where 1=1  and DeployDevice_Id=@DeployDevice_Id";
			OleDbParameter[] parameters = {
				 DBAccess.MakeInParam( "@deploydevice_id", OleDbType.VarChar, 10, this._deploydevice_id )
			};
			int iTemp = DBAccess.ExecuteNonQuery(SqlStr, CommandType.Text, parameters );
			DBAccess.Dispose();
			return iTemp;
		}

		/// <summary>
		/// Returns a new DataSet filled by the query, dropping ExecuteQuery's own return value.
		/// Unlike the other two selects, its column list leaves out MBLParam.
		/// </summary>
		public override DataSet DoSelect()
		{
			DBAccessor DBAccess = new DBAccessor( ConnStr );
			SqlStr = " select rowAutoID,DeployDevice_Id,Dep_Id,Dep_DeployDevice_Id,DeviceType_Id,CustomDevice,Door_ID,DeployDevice_No,DeployDeviceName,DeployDevice_IP,DeployDevice_Version,DeployDevice_StartDate,IsDelete,DeployConnType,IP_Port,BaudRate,DiagUp,DeviceOnLine,HolidayControl,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,IsHoliday,EEData,EEContinue,EETimeZone,EETimeTable,EEHoliday,EEBell,EEAnti,EEShift,EEMessage,EEAlarmTime,EEPinTime,IsDefault,Param1,R0INOUT,R1INOUT,ModifyMan,ModifyDate,ModifyTime,SortNo from DeployDevice ";
			// Whatever BindWhere and BindOrder return is concatenated right after the table name,
			// with only the trailing space as a separator, so their text has to form valid SQL at
			// that point.
			SqlStr += BindWhere() + BindOrder();
			DataSet ds = new DataSet();
			// A null parameter list is passed because any filter text is already part of SqlStr.
			DBAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds );
			DBAccess.Dispose();
			return ds;
		}

		/// <summary>
		/// Fills the caller's DataSet instead of creating one and returns ExecuteQuery's result.
		/// Its column list includes MBLParam.
		/// </summary>
		public override int DoSelect(ref DataSet ds)
		{
			DBAccessor DBAccess = new DBAccessor( ConnStr );
			SqlStr = " select rowAutoID,DeployDevice_Id,Dep_Id,Dep_DeployDevice_Id,DeviceType_Id,CustomDevice,Door_ID,DeployDevice_No,DeployDeviceName,DeployDevice_IP,DeployDevice_Version,DeployDevice_StartDate,IsDelete,DeployConnType,IP_Port,BaudRate,DiagUp,DeviceOnLine,HolidayControl,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,IsHoliday,EEData,EEContinue,EETimeZone,EETimeTable,EEHoliday,EEBell,EEAnti,EEShift,EEMessage,EEAlarmTime,EEPinTime,IsDefault,Param1,R0INOUT,R1INOUT,ModifyMan,ModifyDate,ModifyTime,SortNo,MBLParam from DeployDevice ";
			SqlStr += BindWhere() + BindOrder();
			int iTemp = DBAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds );
			DBAccess.Dispose();
			return iTemp;
		}

		/// <summary>
		/// Loads one row by key into this object. It queries on _deploydevice_id and, when
		/// ExecuteQuery reports more than zero, copies the first row's columns into the fields;
		/// otherwise every field keeps its prior value.
		/// </summary>
		public override int DoSelectOne()
		{
			DBAccessor DBAccess = new DBAccessor( ConnStr );
			SqlStr = " select rowAutoID,DeployDevice_Id,Dep_Id,Dep_DeployDevice_Id,DeviceType_Id,CustomDevice,Door_ID,DeployDevice_No,DeployDeviceName,DeployDevice_IP,DeployDevice_Version,DeployDevice_StartDate,IsDelete,DeployConnType,IP_Port,BaudRate,DiagUp,DeviceOnLine,HolidayControl,IsAccess,IsAttendance,IsParking,IsPatrol,IsElevator,IsHoliday,EEData,EEContinue,EETimeZone,EETimeTable,EEHoliday,EEBell,EEAnti,EEShift,EEMessage,EEAlarmTime,EEPinTime,IsDefault,Param1,R0INOUT,R1INOUT,ModifyMan,ModifyDate,ModifyTime,SortNo,MBLParam from DeployDevice  where 1=1  and DeployDevice_Id=@DeployDevice_Id ";
			OleDbParameter[] parameters = {
				 DBAccess.MakeInParam( "@deploydevice_id", OleDbType.VarChar, 10, this._deploydevice_id )
			};
			DataSet ds = new DataSet();
			int iTemp = DBAccess.ExecuteQuery(SqlStr, CommandType.Text, parameters, ref ds );
			DBAccess.Dispose();
			// If the key matched several rows, only Rows[0] is read.
			if( iTemp > 0 )
			{
				// The columns are looked up by lower-case names. DataColumnCollection falls back
				// to a case-insensitive match, so these find DeployDevice_Id and the rest.
				// ToString turns a null column into an empty string.
				this._deploydevice_id= ds.Tables[0].Rows[0][ "deploydevice_id" ].ToString();
				this._dep_id= ds.Tables[0].Rows[0][ "dep_id" ].ToString();
				this._dep_deploydevice_id= ds.Tables[0].Rows[0][ "dep_deploydevice_id" ].ToString();
				this._devicetype_id= ds.Tables[0].Rows[0][ "devicetype_id" ].ToString();
				this._customdevice= ds.Tables[0].Rows[0][ "customdevice" ].ToString();
				this._door_id= ds.Tables[0].Rows[0][ "door_id" ].ToString();
				// Convert.ToInt32 throws FormatException on an empty string, so a null
				// DeployDevice_No stops the load partway, with the fields above already
				// overwritten.
				this._deploydevice_no= Convert.ToInt32(ds.Tables[0].Rows[0][ "deploydevice_no" ].ToString());
				this._deploydevicename= ds.Tables[0].Rows[0][ "deploydevicename" ].ToString();
				this._deploydevice_ip= ds.Tables[0].Rows[0][ "deploydevice_ip" ].ToString();
				this._deploydevice_version= ds.Tables[0].Rows[0][ "deploydevice_version" ].ToString();
				this._deploydevice_startdate= ds.Tables[0].Rows[0][ "deploydevice_startdate" ].ToString();
				this._isdelete= ds.Tables[0].Rows[0][ "isdelete" ].ToString();
				this._deployconntype= ds.Tables[0].Rows[0][ "deployconntype" ].ToString();
				this._ip_port= ds.Tables[0].Rows[0][ "ip_port" ].ToString();
				this._baudrate= ds.Tables[0].Rows[0][ "baudrate" ].ToString();
                // DiagUp has its own try/catch: a null, non-numeric or out-of-range value sets
                // _diagup to 0 instead of throwing.
                try
                {
                    this._diagup = Convert.ToInt32(ds.Tables[0].Rows[0]["diagup"].ToString());
                }
                catch
                {
                    this._diagup = 0;
                }
                this._deviceonline= ds.Tables[0].Rows[0][ "deviceonline" ].ToString();
				this._holidaycontrol= ds.Tables[0].Rows[0][ "holidaycontrol" ].ToString();
				this._isaccess= ds.Tables[0].Rows[0][ "isaccess" ].ToString();
				this._isattendance= ds.Tables[0].Rows[0][ "isattendance" ].ToString();
				this._isparking= ds.Tables[0].Rows[0][ "isparking" ].ToString();
				this._ispatrol= ds.Tables[0].Rows[0][ "ispatrol" ].ToString();
				this._iselevator= ds.Tables[0].Rows[0][ "iselevator" ].ToString();
				this._isholiday= ds.Tables[0].Rows[0][ "isholiday" ].ToString();
				this._eedata= ds.Tables[0].Rows[0][ "eedata" ].ToString();
				this._eecontinue= ds.Tables[0].Rows[0][ "eecontinue" ].ToString();
				this._eetimezone= ds.Tables[0].Rows[0][ "eetimezone" ].ToString();
				this._eetimetable= ds.Tables[0].Rows[0][ "eetimetable" ].ToString();
				this._eeholiday= ds.Tables[0].Rows[0][ "eeholiday" ].ToString();
				this._eebell= ds.Tables[0].Rows[0][ "eebell" ].ToString();
				this._eeanti= ds.Tables[0].Rows[0][ "eeanti" ].ToString();
				this._eeshift= ds.Tables[0].Rows[0][ "eeshift" ].ToString();
				this._eemessage= ds.Tables[0].Rows[0][ "eemessage" ].ToString();
				this._eealarmtime= ds.Tables[0].Rows[0][ "eealarmtime" ].ToString();
				this._eepintime= ds.Tables[0].Rows[0][ "eepintime" ].ToString();
				this._isdefault= ds.Tables[0].Rows[0][ "isdefault" ].ToString();
				this._param1= ds.Tables[0].Rows[0][ "param1" ].ToString();
				this._r0inout= ds.Tables[0].Rows[0][ "r0inout" ].ToString();
				this._r1inout= ds.Tables[0].Rows[0][ "r1inout" ].ToString();
				this._modifyman= ds.Tables[0].Rows[0][ "modifyman" ].ToString();
				this._modifydate= ds.Tables[0].Rows[0][ "modifydate" ].ToString();
				this._modifytime= ds.Tables[0].Rows[0][ "modifytime" ].ToString();
                // An empty SortNo gives 1; otherwise Convert.ToInt16 parses it. For example "7"
                // gives 7, while a value above 32767 throws OverflowException even though the
                // field is an int.
                this._sortno = ds.Tables[0].Rows[0]["SortNo"].ToString().Length <= 0 ? 1 : Convert.ToInt16(ds.Tables[0].Rows[0]["SortNo"].ToString());
                // MBLParam is looked up with its stored spelling; it is in this query's column
                // list, so the lookup succeeds.
                this._mblparam= ds.Tables[0].Rows[0][ "MBLParam" ].ToString();
			}
			// Any value above zero means the fields now hold the first matching row.
			return iTemp;
		}
	}
}
