/*
 * Maps one row of the AttendAbsentDetail table to fields and moves it to and from the database
 * through a DBAccessor built from the inherited ConnStr. Each Do method writes its SQL into the
 * inherited SqlStr, opens a new accessor, runs the statement and disposes the accessor before
 * returning. Insert and update bind the six fields as OLE DB parameters in the order their
 * placeholders appear. Delete and select take their filter and ordering text from the base class
 * helpers BindWhere and BindOrder instead. Callers set the properties before DoInsert or DoUpdate,
 * and set the base class criteria before DoDelete or DoSelect.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PersistentAccess;
namespace BusinessObjectAccess
{
    public class AttendAbsentDetail :BusinessObjectAccess 
    {
        private int _parentautoid;
        private string _emp_id;
        private string _absent_code;
        private string _absentdate;
        private string _absentstarttime;
        private string _absentendtime;
        public int parentAutoID
        {
            get{return _parentautoid ;}
            set{ _parentautoid = value ;}
        }
        public string Emp_Id
        {
            get{return _emp_id ;}
            set{ _emp_id = value ;}
        }

        public string Absent_Code
        {
            get{return _absent_code ;}
            set{ _absent_code = value ;}
        }
        public string AbsentDate
        {
            get{return _absentdate ;}
            set{ _absentdate = value ;}
        }
        public string AbsentStartTime
        {
            get{return _absentstarttime ;}
            set{ _absentstarttime = value ;}
        }
        public string AbsentEndTime
        {
            get{return _absentendtime ;}
            set{ _absentendtime = value ;}
        }

        /// <summary>
        /// Runs the base DoInsert first and discards its result. Returns the count from
        /// ExecuteNonQuery, which is 1 for the single inserted row.
        /// </summary>
        public override int DoInsert()
        {
            base.DoInsert();

            SqlStr = @" insert into  AttendAbsentDetail([parentAutoID],[Emp_Id],[Absent_Code],[AbsentDate],
                        [AbsentStartTime],[AbsentEndTime]) 
                        VALUES(@parentautoid,@emp_id,@absent_code,@absentdate,@absentstarttime,@absentendtime)";
            
                DBAccessor DBA = new DBAccessor(ConnStr);
                // OLE DB text commands bind parameters by position, not by name. This array must
                // therefore stay in the same order as the VALUES placeholders, from parentAutoID
                // first to the end time last.
                OleDbParameter[] parameters ={   
										  DBA.MakeInParam("@parentautoid",OleDbType.Integer,0,this._parentautoid),
                                          DBA.MakeInParam("@emp_id",OleDbType.VarChar,10,this._emp_id),
                                          DBA.MakeInParam("@absent_code",OleDbType.VarChar,10,this._absent_code),
                                          DBA.MakeInParam("@absentdate",OleDbType.VarChar,10,this._absentdate),
                                          DBA.MakeInParam("@absentstarttime",OleDbType.VarChar,5,this._absentstarttime),
                                          DBA.MakeInParam("@absentendtime",OleDbType.VarChar,5,this._absentendtime)
                                      };
                int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text, parameters);

                // Exceptions from ExecuteNonQuery are not caught in this method and reach the
                // caller.
                DBA.Dispose();

                return intRetVal;
		}
        /// <summary>
        /// Rewrites all six columns of the rows matched on employee id, absence date and absence
        /// code. Those three fields act as the row key and must hold the values of the row being
        /// changed. Returns the number of rows the statement touched.
        /// </summary>
        public override int DoUpdate()
        {
            base.DoUpdate();
            SqlStr = @" UPDATE  AttendAbsentDetail set parentautoid=@parentautoid,emp_id=@emp_id,absent_code=@absent_code,
                       absentdate=@absentdate,absentstarttime=@absentstarttime,absentendtime=@absentendtime where emp_id=@emp_id 
                             and absentdate=@absentdate and absent_code=@absent_code";

             
            DBAccessor DBA = new DBAccessor(ConnStr);
            OleDbParameter[] parameters ={   
                                              DBA.MakeInParam("@parentautoid",OleDbType.Integer,0,this._parentautoid),
                                          DBA.MakeInParam("@emp_id",OleDbType.VarChar,10,this._emp_id),
                                          DBA.MakeInParam("@absent_code",OleDbType.VarChar,10,this._absent_code),
                                          DBA.MakeInParam("@absentdate",OleDbType.VarChar,10,this._absentdate),
                                          DBA.MakeInParam("@absentstarttime",OleDbType.VarChar,5,this._absentstarttime),
                                          DBA.MakeInParam("@absentendtime",OleDbType.VarChar,5,this._absentendtime)
                                      };

            int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text,parameters);

            DBA.Dispose();

            return intRetVal;
        }
        /// <summary>
        /// Builds the DELETE from the base class BindWhere text and passes no parameters, so any
        /// filter values must already be in that text. With no WHERE text, the statement removes
        /// every row of the table. Returns the count of deleted rows.
        /// </summary>
        public override int DoDelete()
        {
            SqlStr = "delete from AttendAbsentDetail";
            SqlStr+= BindWhere();

            DBAccessor DBA = new DBAccessor(ConnStr);

            int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text,null);

            DBA.Dispose();

            return intRetVal;
        }
        /// <summary>
        /// Appends the BindWhere and BindOrder text to the SELECT. Returns the DataSet that
        /// ExecuteQuery fills through its ref argument; the integer the call returns is not passed
        /// on.
        /// </summary>
        public override DataSet DoSelect()
        {
            SqlStr = "select * from AttendAbsentDetail";
            SqlStr = SqlStr +BindWhere()+BindOrder();
             
            DBAccessor DBA = new DBAccessor(ConnStr);

            DataSet dsRetVal = new DataSet();
            int intRetVal = DBA.ExecuteQuery(SqlStr,CommandType.Text,null, ref dsRetVal);

            DBA.Dispose();

            return dsRetVal;
        }
        /// <summary>
        /// Accepts every field combination; nothing is checked before a save.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }
	}
}
