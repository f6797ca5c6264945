/*
 * Maps one row of the ScheduleExport table onto string properties and moves it to and from the
 * database, using the inherited SqlStr, BindWhere and BindOrder members and a new DBAccessor for
 * each call. DoInsert sets a fresh ScheduleExport_Id before writing, so afterwards the object's id
 * names the stored row and can drive a later DoUpdate. DoDelete and DoSelect pass no parameters.
 * They take their filter, and DoSelect its ordering, only from the inherited clause builders.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using CommLibrary;
using PersistentAccess;


namespace BusinessObjectAccess
{
    /// <summary>
    /// Every column is held as a string, including the length and type codes, and nothing here
    /// converts them. The parameter sizes below set the widths sent: ExportFieldValue 200,
    /// ExportFieldLen 5, ExportFieldType 1, and 20 or 10 for the rest.
    /// </summary>
    public class ScheduleExport:BusinessObjectAccess
    {
        private string _ScheduleExport_Id;
        public string ScheduleExport_Id
        {
        get {return _ScheduleExport_Id;}
        set {_ScheduleExport_Id=value;}
        }

        private string _ExportFieldColumn;
        public string ExportFieldColumn
        {
        get {return _ExportFieldColumn;}
        set {_ExportFieldColumn=value;}
        }

        private string _ExportFunction;
        public string ExportFunction
        {
        get {return _ExportFunction;}
        set {_ExportFunction=value;}
        }

        private string _ExportFunctionPara;
        public string ExportFunctionPara
        {
        get {return _ExportFunctionPara;}
        set {_ExportFunctionPara=value;}
        }

        private string _ExportFieldValue;
        public string ExportFieldValue
        {
        get {return _ExportFieldValue;}
        set {_ExportFieldValue=value;}
        }

        private string _ExportFieldName;
        public string ExportFieldName
        {
        get {return _ExportFieldName;}
        set {_ExportFieldName=value;}
        }

        private string _ExportFieldLen;
        public string ExportFieldLen
        {
        get {return _ExportFieldLen;}
        set {_ExportFieldLen=value;}
        }

        private string _ExportFieldType;
        public string ExportFieldType
        {
        get {return _ExportFieldType;}
        set {_ExportFieldType=value;}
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
        /// 往ScheduleExport表中插入一条记录
        /// </summary>
        public override int DoInsert()
        {
            // Runs the inherited insert step first. Its return value is dropped, so the count
            // returned here comes only from the statement below.
            base.DoInsert();

            SqlStr = " insert into  ScheduleExport([ScheduleExport_Id],[ExportFieldColumn],[ExportFunction],[ExportFunctionPara],[ExportFieldValue],[ExportFieldName],[ExportFieldLen],[ExportFieldType],[ModifyMan],[ModifyDate],[ModifyTime] ) VALUES(@ScheduleExport_Id,@ExportFieldColumn,@ExportFunction,@ExportFunctionPara,@ExportFieldValue,@ExportFieldName,@ExportFieldLen,@ExportFieldType,@modifyman,@modifydate,@modifytime)";

            //生成ScheduleExport_Id记录号
            Operation Df = new Operation();
            // Overwrites any id the caller set, so the property afterwards holds the generated key
            // that was written. This must come before the parameter array is built, because the
            // array reads the field's value at that moment.
            this._ScheduleExport_Id=Df.NewGen10("ScheduleExport_Id","ScheduleExport");
            
                    
            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            // The array follows the placeholder order of the column list. OleDb matches parameters
            // by position, so a column added or moved means changing the SQL and this array
            // together. ModifyMan, ModifyDate and ModifyTime go out as the caller left them.
            OleDbParameter[] objParam=   {
objAccess.MakeInParam("@ScheduleExport_Id",System.Data.OleDb.OleDbType.VarChar, 10, _ScheduleExport_Id),
objAccess.MakeInParam("@ExportFieldColumn",System.Data.OleDb.OleDbType.VarChar, 20, _ExportFieldColumn),
objAccess.MakeInParam("@ExportFunction",System.Data.OleDb.OleDbType.VarChar, 20, _ExportFunction),
objAccess.MakeInParam("@ExportFunctionPara",System.Data.OleDb.OleDbType.VarChar, 20, _ExportFunctionPara),
objAccess.MakeInParam("@ExportFieldValue",System.Data.OleDb.OleDbType.VarChar, 200, _ExportFieldValue),
objAccess.MakeInParam("@ExportFieldName",System.Data.OleDb.OleDbType.VarChar, 20, _ExportFieldName),
objAccess.MakeInParam("@ExportFieldLen",System.Data.OleDb.OleDbType.VarChar, 5, _ExportFieldLen),
objAccess.MakeInParam("@ExportFieldType",System.Data.OleDb.OleDbType.VarChar, 1, _ExportFieldType),
objAccess.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar, 10, _modifyman),
objAccess.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar, 10, _modifydate),
objAccess.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar, 10, _modifytime)
                              };

            // The count is held in a local so the accessor can be disposed before it is returned.
            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,objParam);
            objAccess.Dispose();
            return (iReturn);
        }

        /// <summary>
        /// 表ScheduleExport中修改一条记录
        /// </summary>
        public override int DoUpdate()
        {
            base.DoUpdate();

            // Writes all ten non-key columns from the current properties, so an unset property
            // replaces the stored value. The id is not changed and must already match a row, or no
            // row is updated.
            SqlStr = " UPDATE  ScheduleExport set ExportFieldColumn=@ExportFieldColumn,ExportFunction=@ExportFunction,ExportFunctionPara=@ExportFunctionPara,ExportFieldValue=@ExportFieldValue,ExportFieldName=@ExportFieldName,ExportFieldLen=@ExportFieldLen,ExportFieldType=@ExportFieldType,modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime where ScheduleExport_Id=@ScheduleExport_Id ";
            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            // The id comes last because its placeholder sits in the WHERE clause after the ten SET
            // placeholders. Positional binding means this order must track the SQL text.
            OleDbParameter[] objParam=   {
objAccess.MakeInParam("@ExportFieldColumn",System.Data.OleDb.OleDbType.VarChar, 20, _ExportFieldColumn),
objAccess.MakeInParam("@ExportFunction",System.Data.OleDb.OleDbType.VarChar, 20, _ExportFunction),
objAccess.MakeInParam("@ExportFunctionPara",System.Data.OleDb.OleDbType.VarChar, 20, _ExportFunctionPara),
objAccess.MakeInParam("@ExportFieldValue",System.Data.OleDb.OleDbType.VarChar, 200, _ExportFieldValue),
objAccess.MakeInParam("@ExportFieldName",System.Data.OleDb.OleDbType.VarChar, 20, _ExportFieldName),
objAccess.MakeInParam("@ExportFieldLen",System.Data.OleDb.OleDbType.VarChar, 5, _ExportFieldLen),
objAccess.MakeInParam("@ExportFieldType",System.Data.OleDb.OleDbType.VarChar, 1, _ExportFieldType),
objAccess.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar, 10, _modifyman),
objAccess.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar, 10, _modifydate),
objAccess.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar, 10, _modifytime),
objAccess.MakeInParam("@ScheduleExport_Id",System.Data.OleDb.OleDbType.VarChar, 10, _ScheduleExport_Id)
                              };
            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,objParam);
            objAccess.Dispose();
            return (iReturn);
        }

        /// <summary>
        /// 删除ScheduleExport表中匹配的纪录
        /// </summary>
        public override int DoDelete()
        {

            // There is no base call and no parameter here. Which rows go depends entirely on the
            // text BindWhere appends.
            SqlStr = "delete from ScheduleExport";
            SqlStr = SqlStr + BindWhere();

            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            int iReturn = objAccess.ExecuteNonQuery(SqlStr, CommandType.Text,null);
            objAccess.Dispose();
            return (iReturn);
        }


        /// <summary>
        /// ScheduleExport
        /// </summary>
        public override DataSet DoSelect()
        {

            // Returns every table column. ExecuteQuery fills the DataSet through the ref argument.
            SqlStr = "select * from ScheduleExport";
            SqlStr = SqlStr  + BindWhere() + BindOrder();

            DBAccessor objAccess = new DBAccessor(this.ConnStr);
            DataSet oDs = new DataSet();
            objAccess.ExecuteQuery(SqlStr, CommandType.Text, null, ref oDs);
            objAccess.Dispose();

            return oDs;
        }


       /// <summary>
       /// Accepts every state of the object, so nothing is checked before an insert or update.
       /// </summary>
       public override bool IsValid()
        {
            bool IsValid = true;
            return IsValid;
        }
}
}
