/*
 * Maps one row of the ScheduleExportDevice table, a generated ScheduleDevice_Id paired with an
 * ExportDevice_Id, and runs insert, update, delete and select for it through a DBAccessor opened
 * per call. DoInsert generates the key and keeps it on the object, and DoUpdate locates the row by
 * that key. Delete and select build their conditions only from the inherited BindWhere and
 * BindOrder text.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using CommLibrary;
using PersistentAccess;


namespace BusinessObjectAccess
{
    public class ScheduleExportDevice:BusinessObjectAccess
    {
        private string _ScheduleDevice_Id;
        public string ScheduleDevice_Id
        {
        get {return _ScheduleDevice_Id;}
        set {_ScheduleDevice_Id=value;}
        }

        private string _ExportDevice_Id;
        public string ExportDevice_Id
        {
        get {return _ExportDevice_Id;}
        set {_ExportDevice_Id=value;}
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
        /// 往ScheduleExportDevice表中插入一条记录
        /// </summary>
        public override int DoInsert()
        {
            base.DoInsert();

            SqlStr = " insert into  ScheduleExportDevice([ScheduleDevice_Id],[ExportDevice_Id],[ModifyMan],[ModifyDate],[ModifyTime] ) VALUES(@ScheduleDevice_Id,@ExportDevice_Id,@modifyman,@modifydate,@modifytime)";

            //生成ScheduleDevice_Id记录号
            Operation Df = new Operation();
            // Replaces any ScheduleDevice_Id the caller set with a newly generated one for this
            // table. After the insert, the property names the stored row. It has to be set before
            // the parameter array reads it.
            this._ScheduleDevice_Id=Df.NewGen10("ScheduleDevice_Id","ScheduleExportDevice");
            
                    
            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            // Each of the five values goes as VarChar 10, in the same order as the column list,
            // because OleDb binds by position. The modify fields come only from what the caller
            // set.
            OleDbParameter[] objParam=   {
objAccess.MakeInParam("@ScheduleDevice_Id",System.Data.OleDb.OleDbType.VarChar, 10, _ScheduleDevice_Id),
objAccess.MakeInParam("@ExportDevice_Id",System.Data.OleDb.OleDbType.VarChar, 10, _ExportDevice_Id),
objAccess.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar, 10, _modifyman),
objAccess.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar, 10, _modifydate),
objAccess.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar, 10, _modifytime)
                              };

            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,objParam);
            objAccess.Dispose();
            return (iReturn);
        }

        /// <summary>
        /// 表ScheduleExportDevice中修改一条记录
        /// </summary>
        public override int DoUpdate()
        {
            // Runs the inherited update step first and ignores its result.
            base.DoUpdate();

            // Only ExportDevice_Id and the three modify columns change. ScheduleDevice_Id must
            // already name an existing row, since it is used only to find the row.
            SqlStr = " UPDATE  ScheduleExportDevice set ExportDevice_Id=@ExportDevice_Id,modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime where ScheduleDevice_Id=@ScheduleDevice_Id ";
            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            // The key is the last entry because its placeholder is last in the statement, after
            // the SET list.
            OleDbParameter[] objParam=   {
objAccess.MakeInParam("@ExportDevice_Id",System.Data.OleDb.OleDbType.VarChar, 10, _ExportDevice_Id),
objAccess.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar, 10, _modifyman),
objAccess.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar, 10, _modifydate),
objAccess.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar, 10, _modifytime),
objAccess.MakeInParam("@ScheduleDevice_Id",System.Data.OleDb.OleDbType.VarChar, 10, _ScheduleDevice_Id)
                              };
            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,objParam);
            objAccess.Dispose();
            return (iReturn);
        }

        /// <summary>
        /// 删除ScheduleExportDevice表中匹配的纪录
        /// </summary>
        public override int DoDelete()
        {

            // With no parameters, the rows removed are exactly those matched by whatever BindWhere
            // appends.
            SqlStr = "delete from ScheduleExportDevice";
            SqlStr = SqlStr + BindWhere();

            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,null);
            objAccess.Dispose();
            return (iReturn);
        }


        /// <summary>
        /// ScheduleExportDevice
        /// </summary>
        public override DataSet DoSelect()
        {

            // The returned DataSet holds every column of the table, filtered and sorted by the
            // inherited clause text.
            SqlStr = "select * from ScheduleExportDevice";
            SqlStr = SqlStr  + BindWhere() + BindOrder();

            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            DataSet oDs = new DataSet();
            objAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref oDs);
            objAccess.Dispose();

            return oDs;
        }


       public override bool IsValid()
        {
            bool IsValid = true;
            return IsValid;
        }
}
}
