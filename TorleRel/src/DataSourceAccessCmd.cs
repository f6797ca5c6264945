/*
 * Collects SQL text templates for departments, employees, time actions, reader parameters,
 * deployed devices, doors and their authorizations, time sections, time groups and holidays.
 * Callers fill the numbered placeholders with string.Format and pass the result to a data source.
 * Values inside quotes are text keys, while an unquoted placeholder takes a number.
 */
namespace TorleRel
{
    public class DataSourceAccessCmd
    {
        public string sDept = "select * from dept";
        public string sEmp = "select * from emp";

        public string sTimeAction = " select PKey,PKeyName from TimeAction ";
        /// <summary>
        /// {0} is the PKey value; the quotes are already in the template, so pass the bare key.
        /// </summary>
        public string sTimeActionByKey = " select * from TimeAction where PKEY='{0}'";
        /// <summary>
        /// Lists reader parameters grouped by DeviceType, with the highest PKey first inside each
        /// type.
        /// </summary>
        public string sReaderParam = "SELECT ReaderParameter.PKey, ReaderParameter.PKeyName, ReaderParameter.DeviceType FROM ReaderParameter order by DeviceType, pkey desc ";
        public string sReaderParamByPkey = "SELECT * FROM ReaderParameter where PKEY='{0}'";
        public string sReaderParameterSelect = " select PKey,PKeyName,DeviceType,CardDuplex,CaseSensor,"
                                             + "CommLost,DigitalKey,Display_card,DoorS_Time,Dr_Mode,"
                                             + "Duress,Emergency_mode,FunctionKey,KeyLight,KeySound,"
                                             + "LanguageID,LCDLight,Reader,Relay_Pulse,Relay_PulseA,"
                                             + "ReleaseCode from ReaderParameter where PKey='{0}'";
        /// <summary>
        /// where 1=1 lets further "and" conditions be appended without checking whether one of them
        /// is the first.
        /// </summary>
        public string sTimeActionByPkey = " select PKey,PKeyName,ReaderAllPass,ReaderPin,ReaderMDCard,ReaderKeyLock,ReaderAnti,DoorAllPass,DoorHolidayOff"
                                        + " from TimeAction  where 1=1 " 
                                        + " and PKey='{0}' ";

        public string sDoorDeletebyDoorId = " delete from  Door  where 1=1 " 
                                          + " and DoorId='{0}'";

        public string sReaderDeleteAll = "delete from DeployDevice where Dep_DeployDevice_Id='{0}'";
        /// <summary>
        /// Pairs each device of deployment {0} whose IsDelete is '1' with its door, matching
        /// Door_ID to DoorID and the deployment id to Door.Holiday_ID. Rows are ordered by device
        /// id, then by device number.
        /// </summary>
        public string sReaderSelectAll =  " select DeployDevice.DeployDevice_No,DeployDevice.Param1,DeployDevice.IsDefault,Door.DoorName,Door.Holiday_ID" 
                                        + " from DeployDevice,Door where DeployDevice.Dep_DeployDevice_Id='{0}'"
                                        + " and DeployDevice.IsDelete='1'"
                                        + " and DeployDevice.Dep_DeployDevice_Id=Door.Holiday_ID "
                                        + " and DeployDevice.Door_ID=Door.DoorID"
                                        + " order by  DeployDevice.DeployDevice_Id ,DeployDevice.DeployDevice_No  ";

        /// <summary>
        /// Removes the doors referenced by the deployment's devices, ignoring devices whose door_id
        /// is empty.
        /// </summary>
        public string sDoorDeleteAll = "delete from door where doorid in ( select  distinct  door_id from DeployDevice where Dep_DeployDevice_Id='{0}' and door_id<>'' )" ;
        /// <summary>
        /// This and the next statement find their doors through the Door table, so run them before
        /// sDoorDeleteAll, or their subqueries match no doors.
        /// </summary>
        public string sDoorPersonAuthDelete = "delete from DoorPersonAuth where DoorId in ( select  door_id  from door where doorid in ( select  distinct   door_id from DeployDevice where Dep_DeployDevice_Id='{0}' and door_id<>'' ))";
        public string sDoorDepAuthDelete ="delete from DoorDepAuth where DoorId in ( select  door_id  from door where doorid in ( select  distinct   door_id from DeployDevice where Dep_DeployDevice_Id='{0}' and door_id<>'' ))";

        /// <summary>
        /// Takes three values: {0} is the device number unquoted, {1} is the deployment id and {2}
        /// is the parameter key. LanguageID comes back under the column name Language.
        /// </summary>
        public string sReaderParamByReader = " SELECT DeployDevice.DeployDevice_No, DeployDevice.Dep_DeployDevice_Id, DeployDevice.Param1, ReaderParameter.DeviceType, ReaderParameter.CardDuplex, ReaderParameter.CaseSensor, ReaderParameter.CommLost, ReaderParameter.DigitalKey, ReaderParameter.Display_card, ReaderParameter.DoorS_Time, ReaderParameter.Dr_Mode, ReaderParameter.Duress, ReaderParameter.Emergency_mode, ReaderParameter.FunctionKey, ReaderParameter.KeyLight, ReaderParameter.KeySound, ReaderParameter.LanguageID as [Language], ReaderParameter.LCDLight, ReaderParameter.Reader, ReaderParameter.Relay_Pulse, ReaderParameter.Relay_PulseA, ReaderParameter.ReleaseCode,ReaderParameter.RSSI_low,ReaderParameter.RSSI_high,PowerDelay,WarnTime  FROM DeployDevice INNER JOIN ReaderParameter ON DeployDevice.Param1 = ReaderParameter.PKey  WHERE ( ((DeployDevice.DeployDevice_No)={0}) AND  ((DeployDevice.Dep_DeployDevice_Id)='{1}') AND ((DeployDevice.Param1)='{2}') )";

        /// <summary>
        /// {0} picks the ModuleType; each row carries eight start and end pairs, and rows come back
        /// in TimeSec_Id order.
        /// </summary>
        public string sTimeSec = " select rowAutoID,TimeSec_Id,ModuleType,TimeSecName,TimeSecStart1,"
                               + "timeSecEnd1,TimeSecStart2,timeSecEnd2,TimeSecStart3,timeSecEnd3,"
                               + "TimeSecStart4,timeSecEnd4,TimeSecStart5,timeSecEnd5,TimeSecStart6,"
                               + "timeSecEnd6,TimeSecStart7,timeSecEnd7,TimeSecStart8,timeSecEnd8,"
                               + "IsDelete,ModifyMan,ModifyDate,ModifyTime from TimeSec "
                               + " where 1=1 "
                               + " and  ModuleType='{0}' order by TimeSec_Id";

        public string sTimeGroup =  " select rowAutoID,TimeSecGP_Id,Product_Id,TimeSecGpName,TSG1,"
                                 +  "TSG2,TSG3,TSG4,TSG5,TSG6,"
                                 +  "TSG0,ModuleType,IsDelete,TSType,ModifyMan,"
                                 +  "ModifyDate,ModifyTime from TimeGroup "
                                 +  " where 1=1"
                                 +  " and  ModuleType='{0}' order by TimeSecGP_Id ";

        /// <summary>
        /// {1} is compared with the first four characters of Holiday_Date, taken with mid.
        /// </summary>
        public string sHoliday =    " select rowAutoID,Holiday_Id,Holiday_Name,Holiday_Date,Holiday_TimeSec,"
                                +   "ModuleType,Product_Id,ModifyMan,ModifyDate,ModifyTime from Holiday "
                                +   " where 1=1 "
                                +   " and  ModuleType='{0}' and mid(Holiday_Date,1,4)='{1}' order by Holiday_Id";

        /// <summary>
        /// Instead of a prefix match, this keeps only rows whose Holiday_Date is exactly four
        /// characters long.
        /// </summary>
        public string sHolidayFix = " select rowAutoID,Holiday_Id,Holiday_Name,Holiday_Date,Holiday_TimeSec,"
                                +   "ModuleType,Product_Id,ModifyMan,ModifyDate,ModifyTime from Holiday "
                                +   " where 1=1 "
                                +   " and  ModuleType='{0}' and len(Holiday_Date)=4 order by Holiday_Id";
    }
}
