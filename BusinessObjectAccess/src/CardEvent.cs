/*
 * Maps one row of the CardEvent table onto string properties and writes it back with insert,
 * update and delete statements keyed on six columns, or reads rows using a filter and order
 * supplied by the base class. Each of the four operations opens its own
 * PersistentAccess.DBAccessor from the inherited ConnStr, builds OleDb parameters from the current
 * backing fields, runs the statement and disposes the accessor. Callers set the properties first
 * and then call an operation; update and delete only reach a row whose key columns equal the key
 * properties. Every statement is written into the shared SqlStr member, so SqlStr holds the text
 * of the most recent call.
 */
using System.Data;
using System.Linq;
namespace BusinessObjectAccess
{
    /// <summary>
    /// Extends BusinessObjectAccess, which supplies the ConnStr, SqlStr, BindWhere and BindOrder
    /// used below and declares the four members overridden here. Every column is held as a string,
    /// including dates, times and flags, and each one is sent to the database as a VarChar
    /// parameter of size 50.
    /// </summary>
    public class CardEvent : BusinessObjectAccess
    {
        /// <summary>
        /// First of six key fields, along with _event_time, _eventcode_id, _deploydevice_id,
        /// _doorid and _card_id. Together they select the row in the WHERE clause of both DoUpdate
        /// and DoDelete.
        /// </summary>
        private string _event_date;

        public string Event_date
        {
            get
            {
                return _event_date;
            }
            set
            {
                _event_date = value;
            }
        }
        private string _event_time;

        public string Event_time
        {
            get
            {
                return _event_time;
            }
            set
            {
                _event_time = value;
            }
        }
        private string _eventcode_id;

        public string Eventcode_id
        {
            get
            {
                return _eventcode_id;
            }
            set
            {
                _eventcode_id = value;
            }
        }
        private string _deploydevice_id;

        public string Deploydevice_id
        {
            get
            {
                return _deploydevice_id;
            }
            set
            {
                _deploydevice_id = value;
            }
        }
        private string _doorid;

        public string Doorid
        {
            get
            {
                return _doorid;
            }
            set
            {
                _doorid = value;
            }
        }
        /// <summary>
        /// Unlike the key fields around it, _userid sits in DoUpdate's SET list, so an existing
        /// row's UserId can be changed by an update.
        /// </summary>
        private string _userid;

        public string Userid
        {
            get
            {
                return _userid;
            }
            set
            {
                _userid = value;
            }
        }
        /// <summary>
        /// A key field even though it comes after _userid in the insert column list; DoUpdate and
        /// DoDelete match on it and never change it.
        /// </summary>
        private string _card_id;

        public string Card_id
        {
            get
            {
                return _card_id;
            }
            set
            {
                _card_id = value;
            }
        }
        private string _devicetype_id;

        public string Devicetype_id
        {
            get
            {
                return _devicetype_id;
            }
            set
            {
                _devicetype_id = value;
            }
        }
        private string _hascard;

        public string Hascard
        {
            get
            {
                return _hascard;
            }
            set
            {
                _hascard = value;
            }
        }
        private string _hasdata;

        public string Hasdata
        {
            get
            {
                return _hasdata;
            }
            set
            {
                _hasdata = value;
            }
        }
        private string _emp_cname;

        public string Emp_cname
        {
            get
            {
                return _emp_cname;
            }
            set
            {
                _emp_cname = value;
            }
        }
        private string _dep_id;

        public string Dep_id
        {
            get
            {
                return _dep_id;
            }
            set
            {
                _dep_id = value;
            }
        }
        private string _dep_name;

        public string Dep_name
        {
            get
            {
                return _dep_name;
            }
            set
            {
                _dep_name = value;
            }
        }
        private string _deploydevicename1;

        public string Deploydevicename1
        {
            get
            {
                return _deploydevicename1;
            }
            set
            {
                _deploydevicename1 = value;
            }
        }
        private string _deploydevicename2;

        public string Deploydevicename2
        {
            get
            {
                return _deploydevicename2;
            }
            set
            {
                _deploydevicename2 = value;
            }
        }
        private string _deploydevicename3;

        public string Deploydevicename3
        {
            get
            {
                return _deploydevicename3;
            }
            set
            {
                _deploydevicename3 = value;
            }
        }
        private string _keydata;

        public string Keydata
        {
            get
            {
                return _keydata;
            }
            set
            {
                _keydata = value;
            }
        }
        private string _companyid;

        public string Companyid
        {
            get
            {
                return _companyid;
            }
            set
            {
                _companyid = value;
            }
        }
        /// <summary>
        /// The create and modify audit fields are not filled in by this class. Insert and update
        /// both send whatever the caller set, so an update rewrites the CREATE columns as well as
        /// the MODIFY columns.
        /// </summary>
        private string _createman;

        public string Createman
        {
            get
            {
                return _createman;
            }
            set
            {
                _createman = value;
            }
        }
        private string _createdate;

        public string Createdate
        {
            get
            {
                return _createdate;
            }
            set
            {
                _createdate = value;
            }
        }
        private string _createtime;

        public string Createtime
        {
            get
            {
                return _createtime;
            }
            set
            {
                _createtime = value;
            }
        }
        private string _modifyman;

        public string Modifyman
        {
            get
            {
                return _modifyman;
            }
            set
            {
                _modifyman = value;
            }
        }
        private string _modifydate;

        public string Modifydate
        {
            get
            {
                return _modifydate;
            }
            set
            {
                _modifydate = value;
            }
        }
        private string _modifytime;

        public string Modifytime
        {
            get
            {
                return _modifytime;
            }
            set
            {
                _modifytime = value;
            }
        }

        /// <summary>
        /// Inserts all 24 columns from the current field values and returns the count reported by
        /// DBAccessor.ExecuteNonQuery. OleDb binds parameters by position rather than by name, so
        /// the array below must follow the column list exactly. The lower-case parameter names are
        /// not what links a value to its placeholder.
        /// </summary>
        public override int DoInsert()
        {
            // A new accessor is created for each call, so no connection object is kept open
            // between operations.
            PersistentAccess.DBAccessor DB = new PersistentAccess.DBAccessor(ConnStr);
            SqlStr = " insert into CardEvent  (Event_Date,Event_Time,EventCode_Id,DeployDevice_Id,DoorId,UserId,Card_Id,DeviceType_Id,HasCard,HasData,Emp_CName,Dep_Id,Dep_Name,DeployDeviceName1,DeployDeviceName2,DeployDeviceName3,KeyData,COMPANYID,CREATEMAN,CREATEDATE,CREATETIME,MODIFYMAN,MODIFYDATE,MODIFYTIME)  values(@Event_Date,@Event_Time,@EventCode_Id,@DeployDevice_Id,@DoorId,@UserId,@Card_Id,@DeviceType_Id,@HasCard,@HasData,@Emp_CName,@Dep_Id,@Dep_Name,@DeployDeviceName1,@DeployDeviceName2,@DeployDeviceName3,@KeyData,@COMPANYID,@CREATEMAN,@CREATEDATE,@CREATETIME,@MODIFYMAN,@MODIFYDATE,@MODIFYTIME) ";
            // The 24 entries follow the insert column list one for one; for example, the seventh
            // is _card_id for Card_Id and the eighth is _devicetype_id for DeviceType_Id. A new
            // column has to be added at the same position in both the SQL text and this array.
            System.Data.OleDb.OleDbParameter[] parameter = new System.Data.OleDb.OleDbParameter[]{DB.MakeInParam("@event_date",System.Data.OleDb.OleDbType.VarChar,50,_event_date),DB.MakeInParam("@event_time",System.Data.OleDb.OleDbType.VarChar,50,_event_time),DB.MakeInParam("@eventcode_id",System.Data.OleDb.OleDbType.VarChar,50,_eventcode_id),DB.MakeInParam("@deploydevice_id",System.Data.OleDb.OleDbType.VarChar,50,_deploydevice_id),DB.MakeInParam("@doorid",System.Data.OleDb.OleDbType.VarChar,50,_doorid),DB.MakeInParam("@userid",System.Data.OleDb.OleDbType.VarChar,50,_userid),DB.MakeInParam("@card_id",System.Data.OleDb.OleDbType.VarChar,50,_card_id),DB.MakeInParam("@devicetype_id",System.Data.OleDb.OleDbType.VarChar,50,_devicetype_id),DB.MakeInParam("@hascard",System.Data.OleDb.OleDbType.VarChar,50,_hascard),DB.MakeInParam("@hasdata",System.Data.OleDb.OleDbType.VarChar,50,_hasdata),DB.MakeInParam("@emp_cname",System.Data.OleDb.OleDbType.VarChar,50,_emp_cname),DB.MakeInParam("@dep_id",System.Data.OleDb.OleDbType.VarChar,50,_dep_id),DB.MakeInParam("@dep_name",System.Data.OleDb.OleDbType.VarChar,50,_dep_name),DB.MakeInParam("@deploydevicename1",System.Data.OleDb.OleDbType.VarChar,50,_deploydevicename1),DB.MakeInParam("@deploydevicename2",System.Data.OleDb.OleDbType.VarChar,50,_deploydevicename2),DB.MakeInParam("@deploydevicename3",System.Data.OleDb.OleDbType.VarChar,50,_deploydevicename3),DB.MakeInParam("@keydata",System.Data.OleDb.OleDbType.VarChar,50,_keydata),DB.MakeInParam("@companyid",System.Data.OleDb.OleDbType.VarChar,50,_companyid),DB.MakeInParam("@createman",System.Data.OleDb.OleDbType.VarChar,50,_createman),DB.MakeInParam("@createdate",System.Data.OleDb.OleDbType.VarChar,50,_createdate),DB.MakeInParam("@createtime",System.Data.OleDb.OleDbType.VarChar,50,_createtime),DB.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar,50,_modifyman),DB.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar,50,_modifydate),DB.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar,50,_modifytime)};
            int ret = DB.ExecuteNonQuery(SqlStr, CommandType.Text, parameter);
            // Disposed right after the statement runs and before the count is returned.
            DB.Dispose();
            return ret;
        }
        /// <summary>
        /// Rewrites the 18 non-key columns of the row whose six key columns equal the current key
        /// fields. Key columns cannot be changed this way. Setting Card_id to a new value, for
        /// instance, makes the WHERE clause look for a row with the new card, not the stored one.
        /// </summary>
        public override int DoUpdate()
        {
            PersistentAccess.DBAccessor DB = new PersistentAccess.DBAccessor(ConnStr);
            // "where 1=1" lets every key condition begin with "and". The SET placeholders come
            // first and the key placeholders last, and the parameter array below must keep that
            // order.
            SqlStr = " update  CardEvent  set  UserId=@UserId,DeviceType_Id=@DeviceType_Id,HasCard=@HasCard,HasData=@HasData,Emp_CName=@Emp_CName,Dep_Id=@Dep_Id,Dep_Name=@Dep_Name,DeployDeviceName1=@DeployDeviceName1,DeployDeviceName2=@DeployDeviceName2,DeployDeviceName3=@DeployDeviceName3,KeyData=@KeyData,COMPANYID=@COMPANYID,CREATEMAN=@CREATEMAN,CREATEDATE=@CREATEDATE,CREATETIME=@CREATETIME,MODIFYMAN=@MODIFYMAN,MODIFYDATE=@MODIFYDATE,MODIFYTIME=@MODIFYTIME  where 1=1  and Event_Date=@Event_Date and Event_Time=@Event_Time and EventCode_Id=@EventCode_Id and DeployDevice_Id=@DeployDevice_Id and DoorId=@DoorId and Card_Id=@Card_Id ";
            // Positional binding again: the first 18 entries match the SET list from UserId
            // through MODIFYTIME, and the last six match Event_Date through Card_Id in the WHERE
            // clause. This order differs from DoInsert's, where _userid sits between _doorid and
            // _card_id, so the insert array cannot be reused here.
            System.Data.OleDb.OleDbParameter[] parameter = new System.Data.OleDb.OleDbParameter[]{DB.MakeInParam("@userid",System.Data.OleDb.OleDbType.VarChar,50,_userid),DB.MakeInParam("@devicetype_id",System.Data.OleDb.OleDbType.VarChar,50,_devicetype_id),DB.MakeInParam("@hascard",System.Data.OleDb.OleDbType.VarChar,50,_hascard),DB.MakeInParam("@hasdata",System.Data.OleDb.OleDbType.VarChar,50,_hasdata),DB.MakeInParam("@emp_cname",System.Data.OleDb.OleDbType.VarChar,50,_emp_cname),DB.MakeInParam("@dep_id",System.Data.OleDb.OleDbType.VarChar,50,_dep_id),DB.MakeInParam("@dep_name",System.Data.OleDb.OleDbType.VarChar,50,_dep_name),DB.MakeInParam("@deploydevicename1",System.Data.OleDb.OleDbType.VarChar,50,_deploydevicename1),DB.MakeInParam("@deploydevicename2",System.Data.OleDb.OleDbType.VarChar,50,_deploydevicename2),DB.MakeInParam("@deploydevicename3",System.Data.OleDb.OleDbType.VarChar,50,_deploydevicename3),DB.MakeInParam("@keydata",System.Data.OleDb.OleDbType.VarChar,50,_keydata),DB.MakeInParam("@companyid",System.Data.OleDb.OleDbType.VarChar,50,_companyid),DB.MakeInParam("@createman",System.Data.OleDb.OleDbType.VarChar,50,_createman),DB.MakeInParam("@createdate",System.Data.OleDb.OleDbType.VarChar,50,_createdate),DB.MakeInParam("@createtime",System.Data.OleDb.OleDbType.VarChar,50,_createtime),DB.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar,50,_modifyman),DB.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar,50,_modifydate),DB.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar,50,_modifytime),DB.MakeInParam("@event_date",System.Data.OleDb.OleDbType.VarChar,50,_event_date),DB.MakeInParam("@event_time",System.Data.OleDb.OleDbType.VarChar,50,_event_time),DB.MakeInParam("@eventcode_id",System.Data.OleDb.OleDbType.VarChar,50,_eventcode_id),DB.MakeInParam("@deploydevice_id",System.Data.OleDb.OleDbType.VarChar,50,_deploydevice_id),DB.MakeInParam("@doorid",System.Data.OleDb.OleDbType.VarChar,50,_doorid),DB.MakeInParam("@card_id",System.Data.OleDb.OleDbType.VarChar,50,_card_id)};
            int ret = DB.ExecuteNonQuery(SqlStr, CommandType.Text, parameter);
            DB.Dispose();
            return ret;
        }
        /// <summary>
        /// Deletes every row whose six key columns equal the current key fields. Non-key fields
        /// play no part, so only the key properties need setting before the call. If several rows
        /// share the same key values, all of them are removed.
        /// </summary>
        public override int DoDelete()
        {
            PersistentAccess.DBAccessor DB = new PersistentAccess.DBAccessor(ConnStr);
            SqlStr = " delete from  CardEvent  where 1=1  and Event_Date=@Event_Date and Event_Time=@Event_Time and EventCode_Id=@EventCode_Id and DeployDevice_Id=@DeployDevice_Id and DoorId=@DoorId and Card_Id=@Card_Id";
            // The six entries follow the WHERE order: event date, event time, event code, deploy
            // device, door, card.
            System.Data.OleDb.OleDbParameter[] parameter = new System.Data.OleDb.OleDbParameter[]{DB.MakeInParam("@event_date",System.Data.OleDb.OleDbType.VarChar,50,_event_date),DB.MakeInParam("@event_time",System.Data.OleDb.OleDbType.VarChar,50,_event_time),DB.MakeInParam("@eventcode_id",System.Data.OleDb.OleDbType.VarChar,50,_eventcode_id),DB.MakeInParam("@deploydevice_id",System.Data.OleDb.OleDbType.VarChar,50,_deploydevice_id),DB.MakeInParam("@doorid",System.Data.OleDb.OleDbType.VarChar,50,_doorid),DB.MakeInParam("@card_id",System.Data.OleDb.OleDbType.VarChar,50,_card_id)};
            int ret = DB.ExecuteNonQuery(SqlStr, CommandType.Text, parameter);
            DB.Dispose();
            return ret;
        }
        /// <summary>
        /// Reads rows from CardEvent into a new DataSet. The filter and sort come from the
        /// inherited BindWhere and BindOrder, and none of this object's field values are used.
        /// </summary>
        public override System.Data.DataSet DoSelect()
        {
            PersistentAccess.DBAccessor DB = new PersistentAccess.DBAccessor(ConnStr);
            // The trailing space keeps the table name apart from whatever text BindWhere appends.
            SqlStr = " select * from CardEvent ";
            // No parameters go to ExecuteQuery below, so any condition BindWhere produces has to
            // appear as plain SQL text in the string it returns.
            SqlStr = SqlStr + BindWhere();
            // The ordering text is appended after the filter, the order SQL requires for a WHERE
            // clause followed by ORDER BY.
            SqlStr = SqlStr + BindOrder();
            System.Data.DataSet ds = new DataSet();
            // ds is passed by ref, so the accessor may fill it or replace it; the method returns
            // whatever ds refers to after the call.
            DB.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            DB.Dispose();
            return ds;
        }
    }
}
