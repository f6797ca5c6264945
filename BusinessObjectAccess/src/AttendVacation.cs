/*
 * Maps one row of the AttendVacation table to seven string fields and runs insert, update, delete
 * and select against it through DBAccessor. It uses the connection string and SQL text held in the
 * inherited BusinessObjectAccess state. Insert and update send the field values as OleDb
 * parameters. Delete and select take their conditions from the inherited BindWhere and BindOrder
 * helpers and pass no parameters. Each operation opens its own DBAccessor and disposes it after
 * its statement.
 */
using System.Data;
using System.Data.OleDb;
using PersistentAccess;

namespace BusinessObjectAccess
{
    public class AttendVacation : BusinessObjectAccess
    {
        /// <summary>
        /// Each field backs the column of the same name, and ModifyDate and ModifyTime are held as
        /// text, not as date values.
        /// </summary>
        private string _vacationno;
        private string _vacationcode;
        private string _vacationname;
        private string _vacationtitlename;
        private string _modifyman;
        private string _modifydate;
        private string _modifytime;

        public string VacationNo { get { return _vacationno; } set { _vacationno = value; } }
        public string VacationCode { get { return _vacationcode; } set { _vacationcode = value; } }
        public string VacationName { get { return _vacationname; } set { _vacationname = value; } }
        public string VacationTitleName { get { return _vacationtitlename; } set { _vacationtitlename = value; } }
        public string ModifyMan { get { return _modifyman; } set { _modifyman = value; } }
        public string ModifyDate { get { return _modifydate; } set { _modifydate = value; } }
        public string ModifyTime { get { return _modifytime; } set { _modifytime = value; } }

        public override int DoInsert()
        {
            // The base insert runs first, but its return value is discarded, so the count returned
            // comes only from the statement below.
            base.DoInsert();
            SqlStr = " insert into  AttendVacation([VacationNo],[VacationCode],[VacationName],[VacationTitleName],[ModifyMan],[ModifyDate],[ModifyTime] ) VALUES(@vacationno,@vacationcode,@vacationname,@vacationtitlename,@modifyman,@modifydate,@modifytime)";

            DBAccessor obj = new DBAccessor(ConnStr);
            // The values follow the same order as the placeholders, and the sizes cap VacationName
            // at 20 characters and every other column at 10.
            OleDbParameter[] param = new OleDbParameter[]
            {
                obj.MakeInParam("@vacationno", OleDbType.VarChar, 10, _vacationno),
                obj.MakeInParam("@vacationcode", OleDbType.VarChar, 10, _vacationcode),
                obj.MakeInParam("@vacationname", OleDbType.VarChar, 20, _vacationname),
                obj.MakeInParam("@vacationtitlename", OleDbType.VarChar, 10, _vacationtitlename),
                obj.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
                obj.MakeInParam("@modifydate", OleDbType.VarChar, 10, _modifydate),
                obj.MakeInParam("@modifytime", OleDbType.VarChar, 10, _modifytime)
            };
            int intRet = obj.ExecuteNonQuery(SqlStr, CommandType.Text, param);
            obj.Dispose();
            return intRet;
        }

        public override int DoUpdate()
        {
            base.DoUpdate();
            // Rows are matched by _vacationno, which is also in the SET list, so the key is
            // written back with its own value and only the other six columns change.
            SqlStr = " UPDATE  AttendVacation set VacationNo=@vacationno,VacationCode=@vacationcode,VacationName=@vacationname,VacationTitleName=@vacationtitlename,modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime where VacationNo=@vacationno ";
            DBAccessor obj = new DBAccessor(ConnStr);
            OleDbParameter[] param = new OleDbParameter[]
            {
                obj.MakeInParam("@vacationno", OleDbType.VarChar, 10, _vacationno),
                obj.MakeInParam("@vacationcode", OleDbType.VarChar, 10, _vacationcode),
                obj.MakeInParam("@vacationname", OleDbType.VarChar, 20, _vacationname),
                obj.MakeInParam("@vacationtitlename", OleDbType.VarChar, 10, _vacationtitlename),
                obj.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
                obj.MakeInParam("@modifydate", OleDbType.VarChar, 10, _modifydate),
                obj.MakeInParam("@modifytime", OleDbType.VarChar, 10, _modifytime)
            };
            int intRet = obj.ExecuteNonQuery(SqlStr, CommandType.Text, param);
            obj.Dispose();
            return intRet;
        }

        public override int DoDelete()
        {
            // The condition comes wholly from the inherited BindWhere, so which rows are deleted
            // depends on the filter state set on the object before this call.
            SqlStr = "delete from AttendVacation";
            SqlStr += BindWhere();
            DBAccessor obj = new DBAccessor(ConnStr);
            int intRet = obj.ExecuteNonQuery(SqlStr, CommandType.Text, null);
            obj.Dispose();
            return intRet;
        }

        public override DataSet DoSelect()
        {
            SqlStr = "select * from AttendVacation";
            // The filter is appended before the sort order, so any ORDER BY text follows the WHERE
            // text.
            SqlStr += BindWhere() + BindOrder();
            DBAccessor obj = new DBAccessor(ConnStr);
            DataSet resultDs = new DataSet();
            // The query fills the DataSet passed by ref, and each call returns a new DataSet.
            obj.ExecuteQuery(SqlStr, CommandType.Text, null, ref resultDs);
            obj.Dispose();
            return resultDs;
        }

        /// <summary>
        /// No field is checked, so every object counts as valid whatever its values.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }
    }
}
