/*
 * Maps one row of the DeployDeviceConfig table onto an object and runs insert, update, delete and
 * select statements for it through DBAccessor over OleDb. Callers set the properties first.
 * DoInsert, DoUpdate and DoDelete turn those values into in-parameters, while DoSelectOne works
 * the other way and copies the first matching row back into the backing fields. The two DoSelect
 * overloads pass no parameters and take their filter and ordering from the inherited BindWhere and
 * BindOrder. Every method creates its own DBAccessor from the inherited ConnStr, overwrites the
 * inherited SqlStr, executes one statement and disposes the accessor, so no accessor outlives a
 * call.
 */
using System;
using System.Data;
using PersistentAccess;
using System.Data.OleDb;

namespace BusinessObjectAccess
{
	/// <summary>
	/// Description:  DeployDeviceConfig表数据层操作类
	/// </summary>
	public class DeployDeviceConfig : BusinessObjectAccess
	{
		#region 构造函数
		/// <summary>
		/// Sets nothing itself: every string field starts as string.Empty and both integer fields
		/// as 0. A property never assigned before DoInsert or DoUpdate therefore reaches
		/// MakeInParam as an empty string or 0, not as null.
		/// </summary>
		public DeployDeviceConfig()
		{
		}
		#endregion
		#region 私有变量
		/// <summary>
		/// Backing fields, one per table column except rowAutoID, declared in the same order as the
		/// SQL column lists. DoSelectOne assigns these fields directly instead of going through the
		/// property setters.
		/// </summary>
		private string _deviceconfig_id = string.Empty;		
		private string _deploydevice_id = string.Empty;		
		private string _twodoorlock = string.Empty;		
		private string _relasecode1 = string.Empty;		
		private string _dataoverwrite = string.Empty;		
		private string _sduresscode = string.Empty;		
		private string _overflowalarm = string.Empty;		
		private string _mastercard = string.Empty;		
		private string _duresscard = string.Empty;		
		private string _duresscode = string.Empty;		
		private string _maxwrongno = string.Empty;		
		private string _maxnormalcardno = string.Empty;		
		private string _takeeffectcodestart = string.Empty;		
		private string _takeeffectcodeno = string.Empty;		
		private string _compareeffectcodestart = string.Empty;		
		private string _compareeffectcodeno = string.Empty;		
		private string _overerrno = string.Empty;		
		/// <summary>
		/// The per-door settings repeat in four groups of six fields, Door1 to Door4, each group in
		/// the same internal order. Every statement binds the groups in that order, so the groups
		/// can be compared line by line between the methods.
		/// </summary>
		private string _door1relayalarm = string.Empty;		
		private string _door1relay = string.Empty;		
		private string _door1swippass = string.Empty;		
		private string _door1startcasesensor = string.Empty;		
		private string _door1detecttime = string.Empty;		
		private string _door1readerkeypad = string.Empty;		
		private string _door2relayalarm = string.Empty;		
		private string _door2relay = string.Empty;		
		private string _door2swippass = string.Empty;		
		private string _door2startcasesensor = string.Empty;		
		private string _door2detecttime = string.Empty;		
		private string _door2readerkeypad = string.Empty;		
		private string _door3relayalarm = string.Empty;		
		private string _door3relay = string.Empty;		
		private string _door3swippass = string.Empty;		
		private string _door3startcasesensor = string.Empty;		
		private string _door3detecttime = string.Empty;		
		private string _door3readerkeypad = string.Empty;		
		private string _door4relayalarm = string.Empty;		
		private string _door4relay = string.Empty;		
		private string _door4swippass = string.Empty;		
		private string _door4startcasesensor = string.Empty;		
		private string _door4detecttime = string.Empty;		
		private string _door4readerkeypad = string.Empty;		
		/// <summary>
		/// These two are the only integer fields. They are sent as OleDbType.Integer with size 4
		/// and read back through Convert.ToInt32, while every other column is sent as VarChar and
		/// read back with ToString.
		/// </summary>
		private int _readerreadmode = 0;		
		private int _readerreadblock = 0;		
		private string _antimode = string.Empty;		
		private string _devicekeypad = string.Empty;		
		private string _param12 = string.Empty;		
		private string _param13 = string.Empty;		
		private string _param14 = string.Empty;		
		private string _param15 = string.Empty;		
		private string _param16 = string.Empty;		
		private string _param17 = string.Empty;		
		private string _param18 = string.Empty;		
		private string _param19 = string.Empty;		
		private string _param20 = string.Empty;		
		/// <summary>
		/// Stored and sent as plain text with a declared parameter size of 10, like the other
		/// strings. Nothing in this class fills these three fields, so DoInsert and DoUpdate write
		/// whatever the caller put there, or an empty string if it was never set.
		/// </summary>
		private string _modifyman = string.Empty;		
		private string _modifydate = string.Empty;		
		private string _modifytime = string.Empty;		
		#endregion
		#region    属性定义               
		/// <summary>
		/// Part of the match condition of DoDelete and DoSelectOne, and written by DoInsert.
		/// DoUpdate neither sets nor checks it, so changing this property and calling DoUpdate has
		/// no effect on the stored DeviceConfig_Id.
		/// </summary>
		public string Deviceconfig_id 
		{
			get{return _deviceconfig_id;}
			set{_deviceconfig_id = value;}
		}
		/// <summary>
		/// The only column DoUpdate matches on. Together with Deviceconfig_id it also forms the
		/// two-part condition of DoDelete and DoSelectOne.
		/// </summary>
		public string Deploydevice_id 
		{
			get{return _deploydevice_id;}
			set{_deploydevice_id = value;}
		}
		public string Twodoorlock 
		{
			get{return _twodoorlock;}
			set{_twodoorlock = value;}
		}
		public string Relasecode1 
		{
			get{return _relasecode1;}
			set{_relasecode1 = value;}
		}
		public string Dataoverwrite 
		{
			get{return _dataoverwrite;}
			set{_dataoverwrite = value;}
		}
		public string Sduresscode 
		{
			get{return _sduresscode;}
			set{_sduresscode = value;}
		}
		public string Overflowalarm 
		{
			get{return _overflowalarm;}
			set{_overflowalarm = value;}
		}
		public string Mastercard 
		{
			get{return _mastercard;}
			set{_mastercard = value;}
		}
		public string Duresscard 
		{
			get{return _duresscard;}
			set{_duresscard = value;}
		}
		public string Duresscode 
		{
			get{return _duresscode;}
			set{_duresscode = value;}
		}
		public string Maxwrongno 
		{
			get{return _maxwrongno;}
			set{_maxwrongno = value;}
		}
		public string Maxnormalcardno 
		{
			get{return _maxnormalcardno;}
			set{_maxnormalcardno = value;}
		}
		public string Takeeffectcodestart 
		{
			get{return _takeeffectcodestart;}
			set{_takeeffectcodestart = value;}
		}
		public string Takeeffectcodeno 
		{
			get{return _takeeffectcodeno;}
			set{_takeeffectcodeno = value;}
		}
		public string Compareeffectcodestart 
		{
			get{return _compareeffectcodestart;}
			set{_compareeffectcodestart = value;}
		}
		public string Compareeffectcodeno 
		{
			get{return _compareeffectcodeno;}
			set{_compareeffectcodeno = value;}
		}
		public string Overerrno 
		{
			get{return _overerrno;}
			set{_overerrno = value;}
		}
		public string Door1relayalarm 
		{
			get{return _door1relayalarm;}
			set{_door1relayalarm = value;}
		}
		public string Door1relay 
		{
			get{return _door1relay;}
			set{_door1relay = value;}
		}
		public string Door1swippass 
		{
			get{return _door1swippass;}
			set{_door1swippass = value;}
		}
		public string Door1startcasesensor 
		{
			get{return _door1startcasesensor;}
			set{_door1startcasesensor = value;}
		}
		public string Door1detecttime 
		{
			get{return _door1detecttime;}
			set{_door1detecttime = value;}
		}
		public string Door1readerkeypad 
		{
			get{return _door1readerkeypad;}
			set{_door1readerkeypad = value;}
		}
		public string Door2relayalarm 
		{
			get{return _door2relayalarm;}
			set{_door2relayalarm = value;}
		}
		public string Door2relay 
		{
			get{return _door2relay;}
			set{_door2relay = value;}
		}
		public string Door2swippass 
		{
			get{return _door2swippass;}
			set{_door2swippass = value;}
		}
		public string Door2startcasesensor 
		{
			get{return _door2startcasesensor;}
			set{_door2startcasesensor = value;}
		}
		public string Door2detecttime 
		{
			get{return _door2detecttime;}
			set{_door2detecttime = value;}
		}
		public string Door2readerkeypad 
		{
			get{return _door2readerkeypad;}
			set{_door2readerkeypad = value;}
		}
		public string Door3relayalarm 
		{
			get{return _door3relayalarm;}
			set{_door3relayalarm = value;}
		}
		public string Door3relay 
		{
			get{return _door3relay;}
			set{_door3relay = value;}
		}
		public string Door3swippass 
		{
			get{return _door3swippass;}
			set{_door3swippass = value;}
		}
		public string Door3startcasesensor 
		{
			get{return _door3startcasesensor;}
			set{_door3startcasesensor = value;}
		}
		public string Door3detecttime 
		{
			get{return _door3detecttime;}
			set{_door3detecttime = value;}
		}
		public string Door3readerkeypad 
		{
			get{return _door3readerkeypad;}
			set{_door3readerkeypad = value;}
		}
		public string Door4relayalarm 
		{
			get{return _door4relayalarm;}
			set{_door4relayalarm = value;}
		}
		public string Door4relay 
		{
			get{return _door4relay;}
			set{_door4relay = value;}
		}
		public string Door4swippass 
		{
			get{return _door4swippass;}
			set{_door4swippass = value;}
		}
		public string Door4startcasesensor 
		{
			get{return _door4startcasesensor;}
			set{_door4startcasesensor = value;}
		}
		public string Door4detecttime 
		{
			get{return _door4detecttime;}
			set{_door4detecttime = value;}
		}
		public string Door4readerkeypad 
		{
			get{return _door4readerkeypad;}
			set{_door4readerkeypad = value;}
		}
		/// <summary>
		/// One of the two integer properties. A value such as 2 is bound as an OleDb integer rather
		/// than as the text "2".
		/// </summary>
		public int Readerreadmode 
		{
			get{return _readerreadmode;}
			set{_readerreadmode = value;}
		}
		public int Readerreadblock 
		{
			get{return _readerreadblock;}
			set{_readerreadblock = value;}
		}
		public string Antimode 
		{
			get{return _antimode;}
			set{_antimode = value;}
		}
		public string Devicekeypad 
		{
			get{return _devicekeypad;}
			set{_devicekeypad = value;}
		}
		/// <summary>
		/// Param12 to Param20 are stored and loaded like the other text columns. Their declared
		/// parameter sizes, as given in DoInsert and DoUpdate, are 20 for Param12 and Param16 to
		/// Param20, and 10 for Param13 to Param15.
		/// </summary>
		public string Param12 
		{
			get{return _param12;}
			set{_param12 = value;}
		}
		public string Param13 
		{
			get{return _param13;}
			set{_param13 = value;}
		}
		public string Param14 
		{
			get{return _param14;}
			set{_param14 = value;}
		}
		public string Param15 
		{
			get{return _param15;}
			set{_param15 = value;}
		}
		public string Param16 
		{
			get{return _param16;}
			set{_param16 = value;}
		}
		public string Param17 
		{
			get{return _param17;}
			set{_param17 = value;}
		}
		public string Param18 
		{
			get{return _param18;}
			set{_param18 = value;}
		}
		public string Param19 
		{
			get{return _param19;}
			set{_param19 = value;}
		}
		public string Param20 
		{
			get{return _param20;}
			set{_param20 = value;}
		}
		public string Modifyman 
		{
			get{return _modifyman;}
			set{_modifyman = value;}
		}
		public string Modifydate 
		{
			get{return _modifydate;}
			set{_modifydate = value;}
		}
		public string Modifytime 
		{
			get{return _modifytime;}
			set{_modifytime = value;}
		}
		#endregion
		#region 数据操作类
		
		#region 插入
		/// <summary>
		/// Inserts one row built from all 57 properties, both ids included, and returns the integer
		/// that DBAccessor.ExecuteNonQuery reports. Deviceconfig_id and Deploydevice_id must be set
		/// before the call, since they go into the row like any other value. rowAutoID is not part
		/// of the column list, so its value is left to the table.
		/// </summary>
		public override int DoInsert()
		{
			// A new accessor for this call only, built from the inherited connection string. It is
			// disposed just before the method returns.
			DBAccessor acc = new DBAccessor(ConnStr);
			
			// Assigned with = rather than +=, which throws away any statement text left in the
			// inherited SqlStr by an earlier call. Only after this reset do the following lines
			// append the column and value lists.
			SqlStr = " insert into DeployDeviceConfig  ";
			// This column order fixes the order of the placeholders in the values list below, and
			// the parameter array must follow the placeholders in turn.
			SqlStr += " (DeviceConfig_Id,DeployDevice_Id,TwoDoorLock,RelaseCode1,DataOverWrite,SDuressCode,OverFlowAlarm,MasterCard,DuressCard,DuressCode,MaxWrongNo,MaxNormalCardNo,TakeEffectCodeStart,TakeEffectCodeNo,CompareEffectCodeStart,CompareEffectCodeNo,OverErrNo,Door1RelayAlarm,Door1Relay,Door1SwipPass,Door1StartCaseSensor,Door1DetectTime,Door1ReaderKeypad,Door2RelayAlarm,Door2Relay,Door2SwipPass,Door2StartCaseSensor,Door2DetectTime,Door2ReaderKeypad,Door3RelayAlarm,Door3Relay,Door3SwipPass,Door3StartCaseSensor,Door3DetectTime,Door3ReaderKeypad,Door4RelayAlarm,Door4Relay,Door4SwipPass,Door4StartCaseSensor,Door4DetectTime,Door4ReaderKeypad,ReaderReadMode,ReaderReadBlock,AntiMode,DeviceKeyPad,Param12,Param13,Param14,Param15,Param16,Param17,Param18,Param19,Param20,ModifyMan,ModifyDate,ModifyTime) ";
			SqlStr += " values(@DeviceConfig_Id,@DeployDevice_Id,@TwoDoorLock,@RelaseCode1,@DataOverWrite,@SDuressCode,@OverFlowAlarm,@MasterCard,@DuressCard,@DuressCode,@MaxWrongNo,@MaxNormalCardNo,@TakeEffectCodeStart,@TakeEffectCodeNo,@CompareEffectCodeStart,@CompareEffectCodeNo,@OverErrNo,@Door1RelayAlarm,@Door1Relay,@Door1SwipPass,@Door1StartCaseSensor,@Door1DetectTime,@Door1ReaderKeypad,@Door2RelayAlarm,@Door2Relay,@Door2SwipPass,@Door2StartCaseSensor,@Door2DetectTime,@Door2ReaderKeypad,@Door3RelayAlarm,@Door3Relay,@Door3SwipPass,@Door3StartCaseSensor,@Door3DetectTime,@Door3ReaderKeypad,@Door4RelayAlarm,@Door4Relay,@Door4SwipPass,@Door4StartCaseSensor,@Door4DetectTime,@Door4ReaderKeypad,@ReaderReadMode,@ReaderReadBlock,@AntiMode,@DeviceKeyPad,@Param12,@Param13,@Param14,@Param15,@Param16,@Param17,@Param18,@Param19,@Param20,@ModifyMan,@ModifyDate,@ModifyTime) ";
			
			// The entries use lower-case names while the SQL uses mixed case. OleDb binds command
			// parameters by position, so it is the order of this array, matching the placeholder
			// order above, that decides which value lands in which column. Adding, removing or
			// moving a column means changing the column list, the values list and this array
			// together.
			OleDbParameter[] parameters = {
					acc.MakeInParam("@deviceconfig_id",OleDbType.VarChar,10,Deviceconfig_id),
					acc.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,Deploydevice_id),
					acc.MakeInParam("@twodoorlock",OleDbType.VarChar,1,Twodoorlock),
					acc.MakeInParam("@relasecode1",OleDbType.VarChar,20,Relasecode1),
					acc.MakeInParam("@dataoverwrite",OleDbType.VarChar,1,Dataoverwrite),
					acc.MakeInParam("@sduresscode",OleDbType.VarChar,1,Sduresscode),
					acc.MakeInParam("@overflowalarm",OleDbType.VarChar,1,Overflowalarm),
					acc.MakeInParam("@mastercard",OleDbType.VarChar,20,Mastercard),
					acc.MakeInParam("@duresscard",OleDbType.VarChar,20,Duresscard),
					acc.MakeInParam("@duresscode",OleDbType.VarChar,20,Duresscode),
					acc.MakeInParam("@maxwrongno",OleDbType.VarChar,2,Maxwrongno),
					acc.MakeInParam("@maxnormalcardno",OleDbType.VarChar,50,Maxnormalcardno),
					acc.MakeInParam("@takeeffectcodestart",OleDbType.VarChar,2,Takeeffectcodestart),
					acc.MakeInParam("@takeeffectcodeno",OleDbType.VarChar,10,Takeeffectcodeno),
					acc.MakeInParam("@compareeffectcodestart",OleDbType.VarChar,2,Compareeffectcodestart),
					acc.MakeInParam("@compareeffectcodeno",OleDbType.VarChar,10,Compareeffectcodeno),
					acc.MakeInParam("@overerrno",OleDbType.VarChar,2,Overerrno),
					acc.MakeInParam("@door1relayalarm",OleDbType.VarChar,1,Door1relayalarm),
					acc.MakeInParam("@door1relay",OleDbType.VarChar,1,Door1relay),
					acc.MakeInParam("@door1swippass",OleDbType.VarChar,1,Door1swippass),
					acc.MakeInParam("@door1startcasesensor",OleDbType.VarChar,1,Door1startcasesensor),
					acc.MakeInParam("@door1detecttime",OleDbType.VarChar,3,Door1detecttime),
					acc.MakeInParam("@door1readerkeypad",OleDbType.VarChar,2,Door1readerkeypad),
					acc.MakeInParam("@door2relayalarm",OleDbType.VarChar,1,Door2relayalarm),
					acc.MakeInParam("@door2relay",OleDbType.VarChar,1,Door2relay),
					acc.MakeInParam("@door2swippass",OleDbType.VarChar,1,Door2swippass),
					acc.MakeInParam("@door2startcasesensor",OleDbType.VarChar,1,Door2startcasesensor),
					acc.MakeInParam("@door2detecttime",OleDbType.VarChar,3,Door2detecttime),
					acc.MakeInParam("@door2readerkeypad",OleDbType.VarChar,2,Door2readerkeypad),
					acc.MakeInParam("@door3relayalarm",OleDbType.VarChar,1,Door3relayalarm),
					acc.MakeInParam("@door3relay",OleDbType.VarChar,1,Door3relay),
					acc.MakeInParam("@door3swippass",OleDbType.VarChar,1,Door3swippass),
					acc.MakeInParam("@door3startcasesensor",OleDbType.VarChar,1,Door3startcasesensor),
					acc.MakeInParam("@door3detecttime",OleDbType.VarChar,3,Door3detecttime),
					acc.MakeInParam("@door3readerkeypad",OleDbType.VarChar,2,Door3readerkeypad),
					acc.MakeInParam("@door4relayalarm",OleDbType.VarChar,1,Door4relayalarm),
					acc.MakeInParam("@door4relay",OleDbType.VarChar,1,Door4relay),
					acc.MakeInParam("@door4swippass",OleDbType.VarChar,1,Door4swippass),
					acc.MakeInParam("@door4startcasesensor",OleDbType.VarChar,10,Door4startcasesensor),
					acc.MakeInParam("@door4detecttime",OleDbType.VarChar,3,Door4detecttime),
					acc.MakeInParam("@door4readerkeypad",OleDbType.VarChar,2,Door4readerkeypad),
					acc.MakeInParam("@readerreadmode",OleDbType.Integer,4,Readerreadmode),
					acc.MakeInParam("@readerreadblock",OleDbType.Integer,4,Readerreadblock),
					acc.MakeInParam("@antimode",OleDbType.VarChar,1,Antimode),
					acc.MakeInParam("@devicekeypad",OleDbType.VarChar,1,Devicekeypad),
					acc.MakeInParam("@param12",OleDbType.VarChar,20,Param12),
					acc.MakeInParam("@param13",OleDbType.VarChar,10,Param13),
					acc.MakeInParam("@param14",OleDbType.VarChar,10,Param14),
					acc.MakeInParam("@param15",OleDbType.VarChar,10,Param15),
					acc.MakeInParam("@param16",OleDbType.VarChar,20,Param16),
					acc.MakeInParam("@param17",OleDbType.VarChar,20,Param17),
					acc.MakeInParam("@param18",OleDbType.VarChar,20,Param18),
					acc.MakeInParam("@param19",OleDbType.VarChar,20,Param19),
					acc.MakeInParam("@param20",OleDbType.VarChar,20,Param20),
					acc.MakeInParam("@modifyman",OleDbType.VarChar,10,Modifyman),
					acc.MakeInParam("@modifydate",OleDbType.VarChar,10,Modifydate),
					acc.MakeInParam("@modifytime",OleDbType.VarChar,10,Modifytime)};

			// The statement runs with CommandType.Text and the 57 parameters. Its integer result
			// is kept only to be returned after the accessor is disposed.
			int retVal = acc.ExecuteNonQuery(SqlStr,System.Data.CommandType.Text,parameters);

			// Disposed after the result has been read into retVal, so the return value does not
			// depend on the accessor any more.
			acc.Dispose();

			return retVal;
		}
		#endregion
		
		#region 更改
		/// <summary>
		/// Overwrites the 55 non-key columns of each row whose DeployDevice_Id equals
		/// Deploydevice_id with the current property values. Because DeviceConfig_Id is not in the
		/// WHERE clause, two rows sharing one DeployDevice_Id would both receive the same values. A
		/// Deploydevice_id that matches no row changes nothing.
		/// </summary>
		public override int DoUpdate()
		{
			DBAccessor acc = new DBAccessor(ConnStr);
			
			// Resets the inherited SqlStr before building the update, for the same reason as in
			// DoInsert.
			SqlStr = " update  DeployDeviceConfig  set ";
			// The SET list names every column except the two ids, in the same relative order as
			// the insert, so the parameter array below can reuse the insert order with the id
			// entries taken out.
			SqlStr += " TwoDoorLock=@TwoDoorLock,RelaseCode1=@RelaseCode1,DataOverWrite=@DataOverWrite,SDuressCode=@SDuressCode,OverFlowAlarm=@OverFlowAlarm,MasterCard=@MasterCard,DuressCard=@DuressCard,DuressCode=@DuressCode,MaxWrongNo=@MaxWrongNo,MaxNormalCardNo=@MaxNormalCardNo,TakeEffectCodeStart=@TakeEffectCodeStart,TakeEffectCodeNo=@TakeEffectCodeNo,CompareEffectCodeStart=@CompareEffectCodeStart,CompareEffectCodeNo=@CompareEffectCodeNo,OverErrNo=@OverErrNo,Door1RelayAlarm=@Door1RelayAlarm,Door1Relay=@Door1Relay,Door1SwipPass=@Door1SwipPass,Door1StartCaseSensor=@Door1StartCaseSensor,Door1DetectTime=@Door1DetectTime,Door1ReaderKeypad=@Door1ReaderKeypad,Door2RelayAlarm=@Door2RelayAlarm,Door2Relay=@Door2Relay,Door2SwipPass=@Door2SwipPass,Door2StartCaseSensor=@Door2StartCaseSensor,Door2DetectTime=@Door2DetectTime,Door2ReaderKeypad=@Door2ReaderKeypad,Door3RelayAlarm=@Door3RelayAlarm,Door3Relay=@Door3Relay,Door3SwipPass=@Door3SwipPass,Door3StartCaseSensor=@Door3StartCaseSensor,Door3DetectTime=@Door3DetectTime,Door3ReaderKeypad=@Door3ReaderKeypad,Door4RelayAlarm=@Door4RelayAlarm,Door4Relay=@Door4Relay,Door4SwipPass=@Door4SwipPass,Door4StartCaseSensor=@Door4StartCaseSensor,Door4DetectTime=@Door4DetectTime,Door4ReaderKeypad=@Door4ReaderKeypad,ReaderReadMode=@ReaderReadMode,ReaderReadBlock=@ReaderReadBlock,AntiMode=@AntiMode,DeviceKeyPad=@DeviceKeyPad,Param12=@Param12,Param13=@Param13,Param14=@Param14,Param15=@Param15,Param16=@Param16,Param17=@Param17,Param18=@Param18,Param19=@Param19,Param20=@Param20,ModifyMan=@ModifyMan,ModifyDate=@ModifyDate,ModifyTime=@ModifyTime";
			// 1=1 is always true and only lets every following condition start with "and", so
			// conditions can be added or removed one line at a time.
			SqlStr += " where 1=1 ";
			SqlStr +=" and DeployDevice_Id=@DeployDevice_Id ";

			// The parameters follow the SET list in order and end with deploydevice_id, because
			// its placeholder is the last one in the statement, in the WHERE clause. With
			// positional binding, moving this entry to the front would shift every value one
			// column over and match on the wrong value.
			OleDbParameter[] parameters = {
					acc.MakeInParam("@twodoorlock",OleDbType.VarChar,1,Twodoorlock),
					acc.MakeInParam("@relasecode1",OleDbType.VarChar,20,Relasecode1),
					acc.MakeInParam("@dataoverwrite",OleDbType.VarChar,1,Dataoverwrite),
					acc.MakeInParam("@sduresscode",OleDbType.VarChar,1,Sduresscode),
					acc.MakeInParam("@overflowalarm",OleDbType.VarChar,1,Overflowalarm),
					acc.MakeInParam("@mastercard",OleDbType.VarChar,20,Mastercard),
					acc.MakeInParam("@duresscard",OleDbType.VarChar,20,Duresscard),
					acc.MakeInParam("@duresscode",OleDbType.VarChar,20,Duresscode),
					acc.MakeInParam("@maxwrongno",OleDbType.VarChar,2,Maxwrongno),
					acc.MakeInParam("@maxnormalcardno",OleDbType.VarChar,50,Maxnormalcardno),
					acc.MakeInParam("@takeeffectcodestart",OleDbType.VarChar,2,Takeeffectcodestart),
					acc.MakeInParam("@takeeffectcodeno",OleDbType.VarChar,10,Takeeffectcodeno),
					acc.MakeInParam("@compareeffectcodestart",OleDbType.VarChar,2,Compareeffectcodestart),
					acc.MakeInParam("@compareeffectcodeno",OleDbType.VarChar,10,Compareeffectcodeno),
					acc.MakeInParam("@overerrno",OleDbType.VarChar,2,Overerrno),
					acc.MakeInParam("@door1relayalarm",OleDbType.VarChar,1,Door1relayalarm),
					acc.MakeInParam("@door1relay",OleDbType.VarChar,1,Door1relay),
					acc.MakeInParam("@door1swippass",OleDbType.VarChar,1,Door1swippass),
					acc.MakeInParam("@door1startcasesensor",OleDbType.VarChar,1,Door1startcasesensor),
					acc.MakeInParam("@door1detecttime",OleDbType.VarChar,3,Door1detecttime),
					acc.MakeInParam("@door1readerkeypad",OleDbType.VarChar,2,Door1readerkeypad),
					acc.MakeInParam("@door2relayalarm",OleDbType.VarChar,1,Door2relayalarm),
					acc.MakeInParam("@door2relay",OleDbType.VarChar,1,Door2relay),
					acc.MakeInParam("@door2swippass",OleDbType.VarChar,1,Door2swippass),
					acc.MakeInParam("@door2startcasesensor",OleDbType.VarChar,1,Door2startcasesensor),
					acc.MakeInParam("@door2detecttime",OleDbType.VarChar,3,Door2detecttime),
					acc.MakeInParam("@door2readerkeypad",OleDbType.VarChar,2,Door2readerkeypad),
					acc.MakeInParam("@door3relayalarm",OleDbType.VarChar,1,Door3relayalarm),
					acc.MakeInParam("@door3relay",OleDbType.VarChar,1,Door3relay),
					acc.MakeInParam("@door3swippass",OleDbType.VarChar,1,Door3swippass),
					acc.MakeInParam("@door3startcasesensor",OleDbType.VarChar,1,Door3startcasesensor),
					acc.MakeInParam("@door3detecttime",OleDbType.VarChar,3,Door3detecttime),
					acc.MakeInParam("@door3readerkeypad",OleDbType.VarChar,2,Door3readerkeypad),
					acc.MakeInParam("@door4relayalarm",OleDbType.VarChar,1,Door4relayalarm),
					acc.MakeInParam("@door4relay",OleDbType.VarChar,1,Door4relay),
					acc.MakeInParam("@door4swippass",OleDbType.VarChar,1,Door4swippass),
					acc.MakeInParam("@door4startcasesensor",OleDbType.VarChar,10,Door4startcasesensor),
					acc.MakeInParam("@door4detecttime",OleDbType.VarChar,3,Door4detecttime),
					acc.MakeInParam("@door4readerkeypad",OleDbType.VarChar,2,Door4readerkeypad),
					acc.MakeInParam("@readerreadmode",OleDbType.Integer,4,Readerreadmode),
					acc.MakeInParam("@readerreadblock",OleDbType.Integer,4,Readerreadblock),
					acc.MakeInParam("@antimode",OleDbType.VarChar,1,Antimode),
					acc.MakeInParam("@devicekeypad",OleDbType.VarChar,1,Devicekeypad),
					acc.MakeInParam("@param12",OleDbType.VarChar,20,Param12),
					acc.MakeInParam("@param13",OleDbType.VarChar,10,Param13),
					acc.MakeInParam("@param14",OleDbType.VarChar,10,Param14),
					acc.MakeInParam("@param15",OleDbType.VarChar,10,Param15),
					acc.MakeInParam("@param16",OleDbType.VarChar,20,Param16),
					acc.MakeInParam("@param17",OleDbType.VarChar,20,Param17),
					acc.MakeInParam("@param18",OleDbType.VarChar,20,Param18),
					acc.MakeInParam("@param19",OleDbType.VarChar,20,Param19),
					acc.MakeInParam("@param20",OleDbType.VarChar,20,Param20),
					acc.MakeInParam("@modifyman",OleDbType.VarChar,10,Modifyman),
					acc.MakeInParam("@modifydate",OleDbType.VarChar,10,Modifydate),
					acc.MakeInParam("@modifytime",OleDbType.VarChar,10,Modifytime),
					acc.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,Deploydevice_id)};

			// Runs the update with all 56 parameters and keeps the accessor's integer result to
			// return.
			int retVal = acc.ExecuteNonQuery(SqlStr,System.Data.CommandType.Text,parameters);

			// Disposed before the result is returned, as in the other methods.
			acc.Dispose();

			return retVal;
		}
		#endregion
		
		#region 刪除
		/// <summary>
		/// Deletes the rows matching both Deviceconfig_id and Deploydevice_id. Unlike DoUpdate it
		/// needs both ids set, and all other properties are ignored. The object's fields are left
		/// as they are after the delete.
		/// </summary>
		public override int DoDelete()
		{
			DBAccessor acc = new DBAccessor(ConnStr);
			
			// Starts with the always-true 1=1 so that both key conditions below can be appended in
			// the same "and" form.
			SqlStr = " delete from  DeployDeviceConfig  where 1=1 ";
			SqlStr +=" and DeviceConfig_Id=@DeviceConfig_Id";
			SqlStr +=" and DeployDevice_Id=@DeployDevice_Id";

			// Same order as the two conditions in the statement: deviceconfig_id first, then
			// deploydevice_id. Swapping them would bind each id to the other column.
			OleDbParameter[] parameters = {
					acc.MakeInParam("@deviceconfig_id",OleDbType.VarChar,10,Deviceconfig_id),
					acc.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,Deploydevice_id)};

			// The delete runs as plain text with just the two key parameters, and the accessor's
			// integer result is returned unchanged.
			int retVal = acc.ExecuteNonQuery(SqlStr,System.Data.CommandType.Text,parameters);

			acc.Dispose();

			return retVal;
		}
		#endregion
		
		#region 查询
		/// <summary>
		/// Returns a new DataSet holding rowAutoID plus all 57 mapped columns for whatever rows the
		/// inherited BindWhere and BindOrder select. No parameters are passed, so any filter values
		/// must already be inside the text those methods return. The instance's fields are not
		/// changed.
		/// </summary>
		public override DataSet DoSelect()
		{
			DBAccessor acc = new DBAccessor(ConnStr);
		    
			// rowAutoID is fetched here but has no backing field, so it can only be read from the
			// returned DataSet.
			SqlStr = " select rowAutoID,DeviceConfig_Id,DeployDevice_Id,TwoDoorLock,RelaseCode1,DataOverWrite,SDuressCode,OverFlowAlarm,MasterCard,DuressCard,DuressCode,MaxWrongNo,MaxNormalCardNo,TakeEffectCodeStart,TakeEffectCodeNo,CompareEffectCodeStart,CompareEffectCodeNo,OverErrNo,Door1RelayAlarm,Door1Relay,Door1SwipPass,Door1StartCaseSensor,Door1DetectTime,Door1ReaderKeypad,Door2RelayAlarm,Door2Relay,Door2SwipPass,Door2StartCaseSensor,Door2DetectTime,Door2ReaderKeypad,Door3RelayAlarm,Door3Relay,Door3SwipPass,Door3StartCaseSensor,Door3DetectTime,Door3ReaderKeypad,Door4RelayAlarm,Door4Relay,Door4SwipPass,Door4StartCaseSensor,Door4DetectTime,Door4ReaderKeypad,ReaderReadMode,ReaderReadBlock,AntiMode,DeviceKeyPad,Param12,Param13,Param14,Param15,Param16,Param17,Param18,Param19,Param20,ModifyMan,ModifyDate,ModifyTime from DeployDeviceConfig ";
		    
			// The BindWhere text is appended directly after the table name and the BindOrder text
			// after that, so the WHERE part always comes before the ordering.
			SqlStr += BindWhere() + BindOrder() ;
			
			// Created here and passed by reference, so ExecuteQuery may fill it or replace it. The
			// method returns whatever ds refers to afterwards.
			DataSet ds = new DataSet();

			// The null argument means no parameters are sent. ExecuteQuery's integer result is
			// discarded here; callers that need it use the ref overload.
			acc.ExecuteQuery(SqlStr,System.Data.CommandType.Text,null,ref ds);

			acc.Dispose();

			return ds;
		}

		/// <summary>
		/// Runs the same query as the overload above, but fills the DataSet the caller passes in
		/// and returns ExecuteQuery's integer result instead of the DataSet. The caller provides
		/// ds; this method does not create one.
		/// </summary>
		public override int DoSelect(ref DataSet ds)
		{
			DBAccessor acc = new DBAccessor(ConnStr);
		    
			// Identical column list to the other two select strings. A column change must be made
			// in all three strings and in the reads of DoSelectOne.
			SqlStr = " select rowAutoID,DeviceConfig_Id,DeployDevice_Id,TwoDoorLock,RelaseCode1,DataOverWrite,SDuressCode,OverFlowAlarm,MasterCard,DuressCard,DuressCode,MaxWrongNo,MaxNormalCardNo,TakeEffectCodeStart,TakeEffectCodeNo,CompareEffectCodeStart,CompareEffectCodeNo,OverErrNo,Door1RelayAlarm,Door1Relay,Door1SwipPass,Door1StartCaseSensor,Door1DetectTime,Door1ReaderKeypad,Door2RelayAlarm,Door2Relay,Door2SwipPass,Door2StartCaseSensor,Door2DetectTime,Door2ReaderKeypad,Door3RelayAlarm,Door3Relay,Door3SwipPass,Door3StartCaseSensor,Door3DetectTime,Door3ReaderKeypad,Door4RelayAlarm,Door4Relay,Door4SwipPass,Door4StartCaseSensor,Door4DetectTime,Door4ReaderKeypad,ReaderReadMode,ReaderReadBlock,AntiMode,DeviceKeyPad,Param12,Param13,Param14,Param15,Param16,Param17,Param18,Param19,Param20,ModifyMan,ModifyDate,ModifyTime from DeployDeviceConfig ";
		    
			// The same BindWhere and BindOrder suffixes as the first overload, so both overloads
			// select the same rows in the same order.
			SqlStr += BindWhere() + BindOrder() ;

			// The caller's DataSet goes through by reference. Whatever ExecuteQuery returns
			// becomes this method's result without being checked.
			int retVal = acc.ExecuteQuery(SqlStr,System.Data.CommandType.Text,null,ref ds);

			acc.Dispose();

			return retVal;
		}

		/// <summary>
		/// Loads one record into this instance by both ids. Deviceconfig_id and Deploydevice_id
		/// must be set first. On success every field, the two ids included, is overwritten from the
		/// first returned row. When nothing is found, the fields keep their previous values and
		/// only the return value tells the caller.
		/// </summary>
		public override int DoSelectOne()
		{
			DBAccessor acc = new DBAccessor(ConnStr);
			
			// Same column list as DoSelect, but the filter is built here from the two ids instead
			// of coming from BindWhere, and no BindOrder is added.
			SqlStr = " select rowAutoID,DeviceConfig_Id,DeployDevice_Id,TwoDoorLock,RelaseCode1,DataOverWrite,SDuressCode,OverFlowAlarm,MasterCard,DuressCard,DuressCode,MaxWrongNo,MaxNormalCardNo,TakeEffectCodeStart,TakeEffectCodeNo,CompareEffectCodeStart,CompareEffectCodeNo,OverErrNo,Door1RelayAlarm,Door1Relay,Door1SwipPass,Door1StartCaseSensor,Door1DetectTime,Door1ReaderKeypad,Door2RelayAlarm,Door2Relay,Door2SwipPass,Door2StartCaseSensor,Door2DetectTime,Door2ReaderKeypad,Door3RelayAlarm,Door3Relay,Door3SwipPass,Door3StartCaseSensor,Door3DetectTime,Door3ReaderKeypad,Door4RelayAlarm,Door4Relay,Door4SwipPass,Door4StartCaseSensor,Door4DetectTime,Door4ReaderKeypad,ReaderReadMode,ReaderReadBlock,AntiMode,DeviceKeyPad,Param12,Param13,Param14,Param15,Param16,Param17,Param18,Param19,Param20,ModifyMan,ModifyDate,ModifyTime from DeployDeviceConfig ";
			SqlStr += " where 1=1 ";
			SqlStr +=" and DeviceConfig_Id=@DeviceConfig_Id";
			SqlStr +=" and DeployDevice_Id=@DeployDevice_Id";

			// Bound in the order of the two conditions above, deviceconfig_id before
			// deploydevice_id.
			OleDbParameter[] parameters = {
					acc.MakeInParam("@deviceconfig_id",OleDbType.VarChar,10,Deviceconfig_id),
					acc.MakeInParam("@deploydevice_id",OleDbType.VarChar,10,Deploydevice_id)};
			
			// A local DataSet that is used only to read the first row back into the fields. It is
			// not returned to the caller.
			DataSet ds = new DataSet();
			
			// Unlike DoSelect, ExecuteQuery's integer result is kept, because it decides below
			// whether any field is read.
			int ret = acc.ExecuteQuery(SqlStr,CommandType.Text,parameters,ref ds);

			// Disposed before the row is read. From here on only the DataSet is used, not the
			// accessor.
			acc.Dispose();

			// ret is treated as a row count: only a positive value leads to reading Rows[0], and
			// with 0 the whole block is skipped. With no order clause, if several rows matched,
			// the first row returned by the database is the one loaded.
			if(ret>0)
			{
				// Column names are looked up in lower case while the SELECT names them in mixed
				// case. A DataRow lookup by name falls back to a case-insensitive match, so these
				// names still resolve. For every string field, a DBNull column comes back from
				// ToString as an empty string.
				_deviceconfig_id = ds.Tables[0].Rows[0]["deviceconfig_id"].ToString();
				_deploydevice_id = ds.Tables[0].Rows[0]["deploydevice_id"].ToString();
				_twodoorlock = ds.Tables[0].Rows[0]["twodoorlock"].ToString();
				_relasecode1 = ds.Tables[0].Rows[0]["relasecode1"].ToString();
				_dataoverwrite = ds.Tables[0].Rows[0]["dataoverwrite"].ToString();
				_sduresscode = ds.Tables[0].Rows[0]["sduresscode"].ToString();
				_overflowalarm = ds.Tables[0].Rows[0]["overflowalarm"].ToString();
				_mastercard = ds.Tables[0].Rows[0]["mastercard"].ToString();
				_duresscard = ds.Tables[0].Rows[0]["duresscard"].ToString();
				_duresscode = ds.Tables[0].Rows[0]["duresscode"].ToString();
				_maxwrongno = ds.Tables[0].Rows[0]["maxwrongno"].ToString();
				_maxnormalcardno = ds.Tables[0].Rows[0]["maxnormalcardno"].ToString();
				_takeeffectcodestart = ds.Tables[0].Rows[0]["takeeffectcodestart"].ToString();
				_takeeffectcodeno = ds.Tables[0].Rows[0]["takeeffectcodeno"].ToString();
				_compareeffectcodestart = ds.Tables[0].Rows[0]["compareeffectcodestart"].ToString();
				_compareeffectcodeno = ds.Tables[0].Rows[0]["compareeffectcodeno"].ToString();
				_overerrno = ds.Tables[0].Rows[0]["overerrno"].ToString();
				_door1relayalarm = ds.Tables[0].Rows[0]["door1relayalarm"].ToString();
				_door1relay = ds.Tables[0].Rows[0]["door1relay"].ToString();
				_door1swippass = ds.Tables[0].Rows[0]["door1swippass"].ToString();
				_door1startcasesensor = ds.Tables[0].Rows[0]["door1startcasesensor"].ToString();
				_door1detecttime = ds.Tables[0].Rows[0]["door1detecttime"].ToString();
				_door1readerkeypad = ds.Tables[0].Rows[0]["door1readerkeypad"].ToString();
				_door2relayalarm = ds.Tables[0].Rows[0]["door2relayalarm"].ToString();
				_door2relay = ds.Tables[0].Rows[0]["door2relay"].ToString();
				_door2swippass = ds.Tables[0].Rows[0]["door2swippass"].ToString();
				_door2startcasesensor = ds.Tables[0].Rows[0]["door2startcasesensor"].ToString();
				_door2detecttime = ds.Tables[0].Rows[0]["door2detecttime"].ToString();
				_door2readerkeypad = ds.Tables[0].Rows[0]["door2readerkeypad"].ToString();
				_door3relayalarm = ds.Tables[0].Rows[0]["door3relayalarm"].ToString();
				_door3relay = ds.Tables[0].Rows[0]["door3relay"].ToString();
				_door3swippass = ds.Tables[0].Rows[0]["door3swippass"].ToString();
				_door3startcasesensor = ds.Tables[0].Rows[0]["door3startcasesensor"].ToString();
				_door3detecttime = ds.Tables[0].Rows[0]["door3detecttime"].ToString();
				_door3readerkeypad = ds.Tables[0].Rows[0]["door3readerkeypad"].ToString();
				_door4relayalarm = ds.Tables[0].Rows[0]["door4relayalarm"].ToString();
				_door4relay = ds.Tables[0].Rows[0]["door4relay"].ToString();
				_door4swippass = ds.Tables[0].Rows[0]["door4swippass"].ToString();
				_door4startcasesensor = ds.Tables[0].Rows[0]["door4startcasesensor"].ToString();
				_door4detecttime = ds.Tables[0].Rows[0]["door4detecttime"].ToString();
				_door4readerkeypad = ds.Tables[0].Rows[0]["door4readerkeypad"].ToString();
				// A stored value such as 3 arrives as the text "3" and converts back to 3. A NULL
				// column becomes an empty string, which Convert.ToInt32 rejects with a
				// FormatException; by then the string fields above have already been overwritten
				// and the fields below have not.
				_readerreadmode = Convert.ToInt32(ds.Tables[0].Rows[0]["readerreadmode"].ToString());
				// Same conversion as the line above. Reaching this line means _readerreadmode has
				// already been assigned.
				_readerreadblock = Convert.ToInt32(ds.Tables[0].Rows[0]["readerreadblock"].ToString());
				// The remaining columns are read back as strings in declaration order, through to
				// the three modification fields.
				_antimode = ds.Tables[0].Rows[0]["antimode"].ToString();
				_devicekeypad = ds.Tables[0].Rows[0]["devicekeypad"].ToString();
				_param12 = ds.Tables[0].Rows[0]["param12"].ToString();
				_param13 = ds.Tables[0].Rows[0]["param13"].ToString();
				_param14 = ds.Tables[0].Rows[0]["param14"].ToString();
				_param15 = ds.Tables[0].Rows[0]["param15"].ToString();
				_param16 = ds.Tables[0].Rows[0]["param16"].ToString();
				_param17 = ds.Tables[0].Rows[0]["param17"].ToString();
				_param18 = ds.Tables[0].Rows[0]["param18"].ToString();
				_param19 = ds.Tables[0].Rows[0]["param19"].ToString();
				_param20 = ds.Tables[0].Rows[0]["param20"].ToString();
				_modifyman = ds.Tables[0].Rows[0]["modifyman"].ToString();
				_modifydate = ds.Tables[0].Rows[0]["modifydate"].ToString();
				_modifytime = ds.Tables[0].Rows[0]["modifytime"].ToString();
			}
			// Returned unchanged whether or not the fields were loaded. A caller has to check for
			// a value greater than 0 before trusting the properties.
			return ret;
		}
		#endregion
		#endregion
	}
}
