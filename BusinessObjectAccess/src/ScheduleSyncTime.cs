/*
 * Maps one ScheduleSyncTime row, a generated ScheduleSync_Id linked to a DeployDevice_Id, and runs
 * insert, update, delete and select on that table through a DBAccessor made per call. DoInsert
 * creates the key and leaves it on the object, so a later DoUpdate on the same instance targets
 * the row just written. Delete and select depend only on the inherited clause builders.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using CommLibrary;
using PersistentAccess;


namespace BusinessObjectAccess
{
    public class ScheduleSyncTime:BusinessObjectAccess
    {
        private string _ScheduleSync_Id;
        public string ScheduleSync_Id
        {
        get {return _ScheduleSync_Id;}
        set {_ScheduleSync_Id=value;}
        }

        private string _DeployDevice_Id;
        public string DeployDevice_Id
        {
        get {return _DeployDevice_Id;}
        set {_DeployDevice_Id=value;}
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
        /// 往ScheduleSyncTime表中插入一条记录
        /// </summary>
        public override int DoInsert()
        {
            // Runs the inherited insert step; its return value is discarded.
            base.DoInsert();

            SqlStr = " insert into  ScheduleSyncTime([ScheduleSync_Id],[DeployDevice_Id],[ModifyMan],[ModifyDate],[ModifyTime] ) VALUES(@ScheduleSync_Id,@DeployDevice_Id,@modifyman,@modifydate,@modifytime)";

            //生成ScheduleSync_Id记录号
            Operation Df = new Operation();
            // Any id already set is replaced with a new one generated for ScheduleSync_Id in this
            // table, before the parameters read it.
            this._ScheduleSync_Id = Df.NewGen10("ScheduleSync_Id", "ScheduleSyncTime");

            
            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            // Five VarChar 10 values in column-list order, since OleDb binds by position. The
            // modify fields are whatever the caller set.
            OleDbParameter[] objParam=   {
objAccess.MakeInParam("@ScheduleSync_Id",System.Data.OleDb.OleDbType.VarChar, 10, _ScheduleSync_Id),
objAccess.MakeInParam("@DeployDevice_Id",System.Data.OleDb.OleDbType.VarChar, 10, _DeployDevice_Id),
objAccess.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar, 10, _modifyman),
objAccess.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar, 10, _modifydate),
objAccess.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar, 10, _modifytime)
                              };

            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,objParam);
            objAccess.Dispose();
            return (iReturn);
        }

        /// <summary>
        /// 表ScheduleSyncTime中修改一条记录
        /// </summary>
        public override int DoUpdate()
        {
            base.DoUpdate();

            // Changes DeployDevice_Id and the modify columns only. ScheduleSync_Id selects the row
            // and must already exist.
            SqlStr = " UPDATE  ScheduleSyncTime set DeployDevice_Id=@DeployDevice_Id,modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime where ScheduleSync_Id=@ScheduleSync_Id";
            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            // The key is listed last, matching its placeholder in the trailing WHERE clause.
            OleDbParameter[] objParam=   {
objAccess.MakeInParam("@DeployDevice_Id",System.Data.OleDb.OleDbType.VarChar, 10, _DeployDevice_Id),
objAccess.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar, 10, _modifyman),
objAccess.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar, 10, _modifydate),
objAccess.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar, 10, _modifytime),
objAccess.MakeInParam("@ScheduleSync_Id",System.Data.OleDb.OleDbType.VarChar, 10, _ScheduleSync_Id)
                              };
            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,objParam);
            objAccess.Dispose();
            return (iReturn);
        }

        /// <summary>
        /// 删除ScheduleSyncTime表中匹配的纪录
        /// </summary>
        public override int DoDelete()
        {

            // No parameters are passed; BindWhere alone decides which rows are deleted.
            SqlStr = "delete from ScheduleSyncTime";
            SqlStr = SqlStr + BindWhere();

            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,null);
            objAccess.Dispose();
            return (iReturn);
        }


        /// <summary>
        /// ScheduleSyncTime
        /// </summary>
        public override DataSet DoSelect()
        {

            // All columns of the table come back, filtered and ordered by the inherited clause
            // text.
            SqlStr = "select * from ScheduleSyncTime";
            SqlStr = SqlStr  + BindWhere() + BindOrder();

            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            DataSet oDs = new DataSet();
            objAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref oDs);
            objAccess.Dispose();

            return oDs;
        }


       /// <summary>
       /// Always returns true, so no field is checked.
       /// </summary>
       public override bool IsValid()
        {
            bool IsValid = true;
            return IsValid;
        }
}
}
