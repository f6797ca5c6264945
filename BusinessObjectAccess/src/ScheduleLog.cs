/*
 * Maps one ScheduleLog entry: date, time, a one-character job code and status, and a free-text
 * description. It writes, rewrites, deletes and reads these entries through a DBAccessor created
 * for each call. DoInsert generates LogId and keeps it on the object, and DoUpdate finds the row
 * by it. DoSelect returns display rows rather than raw rows, showing the job's ScheduleClassify
 * name in place of its code.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using CommLibrary;
using PersistentAccess;


namespace BusinessObjectAccess
{
    public class ScheduleLog:BusinessObjectAccess
    {
        private string _LogId;
        public string LogId
        {
        get {return _LogId;}
        set {_LogId=value;}
        }

        private string _LogDate;
        public string LogDate
        {
        get {return _LogDate;}
        set {_LogDate=value;}
        }

        private string _LogTime;
        public string LogTime
        {
        get {return _LogTime;}
        set {_LogTime=value;}
        }

        private string _ActionJobCode;
        public string ActionJobCode
        {
        get {return _ActionJobCode;}
        set {_ActionJobCode=value;}
        }

        private string _ActionStatus;
        public string ActionStatus
        {
        get {return _ActionStatus;}
        set {_ActionStatus=value;}
        }

        private string _JobDesc;
        public string JobDesc
        {
        get {return _JobDesc;}
        set {_JobDesc=value;}
        }

        private string _modifyman;
        public string ModifyMan
        {
        get {return _modifyman;}
        set {_modifyman=value;}
        }

        private string _modifydate;
        public string ModifyDate
        {
        get {return _modifydate;}
        set {_modifydate=value;}
        }

        private string _modifytime;
        public string ModifyTime
        {
        get {return _modifytime;}
        set {_modifytime=value;}
        }


        /// <summary>
        /// 往ScheduleLog表中插入一条记录
        /// </summary>
        public override int DoInsert()
        {
            // Runs the inherited insert step; its result is not used.
            base.DoInsert();

            SqlStr = " insert into  ScheduleLog([LogId],[LogDate],[LogTime],[ActionJobCode],[ActionStatus],[JobDesc],[ModifyMan],[ModifyDate],[ModifyTime] ) VALUES(@LogId,@LogDate,@LogTime,@ActionJobCode,@ActionStatus,@JobDesc,@modifyman,@modifydate,@modifytime)";

            // Here the accessor is created before the id is generated, and both orders work. What
            // matters is only that LogId is assigned before the parameter array below reads it.
            DBAccessor objAccess = new DBAccessor(this.ConnStr);

            //生成LogId记录号
            Operation Df = new Operation();
            // Overwrites any LogId the caller set with a freshly generated one for ScheduleLog.
            this._LogId=Df.NewGen10("LogId","ScheduleLog");
                    

            // Same order as the insert column list, for positional binding. LogDate is sent as
            // VarChar 10 and LogTime as VarChar 20. ActionJobCode and ActionStatus are each sent
            // as a single character.
            OleDbParameter[] objParam=   {
objAccess.MakeInParam("@LogId",System.Data.OleDb.OleDbType.VarChar, 10, _LogId),
objAccess.MakeInParam("@LogDate",System.Data.OleDb.OleDbType.VarChar, 10, _LogDate),
objAccess.MakeInParam("@LogTime",System.Data.OleDb.OleDbType.VarChar, 20, _LogTime),
objAccess.MakeInParam("@ActionJobCode",System.Data.OleDb.OleDbType.VarChar, 1, _ActionJobCode),
objAccess.MakeInParam("@ActionStatus",System.Data.OleDb.OleDbType.VarChar, 1, _ActionStatus),
objAccess.MakeInParam("@JobDesc",System.Data.OleDb.OleDbType.VarChar, 0, _JobDesc),
objAccess.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar, 10, _modifyman),
objAccess.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar, 10, _modifydate),
objAccess.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar, 10, _modifytime)
                              };

            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,objParam);
            objAccess.Dispose();
            return (iReturn);
        }

        /// <summary>
        /// 表ScheduleLog中修改一条记录
        /// </summary>
        public override int DoUpdate()
        {
            // Runs the inherited update step first and ignores its result.
            base.DoUpdate();

            // Rewrites all eight non-key columns from the current properties. LogId must already
            // match an entry, or nothing changes.
            SqlStr = " UPDATE  ScheduleLog set LogDate=@LogDate,LogTime=@LogTime,ActionJobCode=@ActionJobCode,ActionStatus=@ActionStatus,JobDesc=@JobDesc,modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime where LogId=@LogId";
            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            // LogId comes last to match the position of its placeholder in the WHERE clause.
            OleDbParameter[] objParam=   {
objAccess.MakeInParam("@LogDate",System.Data.OleDb.OleDbType.VarChar, 10, _LogDate),
objAccess.MakeInParam("@LogTime",System.Data.OleDb.OleDbType.VarChar, 20, _LogTime),
objAccess.MakeInParam("@ActionJobCode",System.Data.OleDb.OleDbType.VarChar, 1, _ActionJobCode),
objAccess.MakeInParam("@ActionStatus",System.Data.OleDb.OleDbType.VarChar, 1, _ActionStatus),
objAccess.MakeInParam("@JobDesc",System.Data.OleDb.OleDbType.VarChar, 0, _JobDesc),
objAccess.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar, 10, _modifyman),
objAccess.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar, 10, _modifydate),
objAccess.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar, 10, _modifytime),
objAccess.MakeInParam("@LogId",System.Data.OleDb.OleDbType.VarChar, 10, _LogId)
                              };
            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,objParam);
            objAccess.Dispose();
            return (iReturn);
        }

        /// <summary>
        /// 删除ScheduleLog表中匹配的纪录
        /// </summary>
        public override int DoDelete()
        {

            // The condition comes only from BindWhere; no parameters are passed.
            SqlStr = "delete from ScheduleLog";
            SqlStr = SqlStr + BindWhere();

            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,null);
            objAccess.Dispose();
            return (iReturn);
        }


        /// <summary>
        /// ScheduleLog
        /// </summary>
        public override DataSet DoSelect()
        {

            // The inner join keeps only log rows whose ActionJobCode matches a
            // ScheduleClassify.ClassifyNo, so an entry with an unknown code is left out. The
            // classify name is returned under the column name ActionJobCode. LogId and the modify
            // columns are not selected. Any BindWhere or BindOrder text is appended after this
            // join and is applied to the joined rows.
            SqlStr ="select ScheduleLog.LogDate,ScheduleLog.LogTime,ScheduleClassify.ClassifyName as ActionJobCode,ScheduleLog.ActionStatus,ScheduleLog.JobDesc FROM ScheduleLog INNER JOIN ScheduleClassify ON ScheduleLog.ActionJobCode = ScheduleClassify.ClassifyNo ";
            SqlStr = SqlStr  + BindWhere() + BindOrder();

            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            DataSet oDs = new DataSet();
            objAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref oDs);
            objAccess.Dispose();

            return oDs;
        }


       /// <summary>
       /// Accepts every object state, so nothing is checked before a write.
       /// </summary>
       public override bool IsValid()
        {
            bool IsValid = true;
            return IsValid;
        }
}
}
