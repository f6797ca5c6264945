/*
 * Holds one row of the AttendAbsentForm table: start and end dates with two times each, day and
 * hour totals, a status and the last modifier. It moves that row to and from the database through
 * a DBAccessor built from ConnStr. Each Do method writes its SQL into the inherited SqlStr,
 * creates an accessor, runs the statement and disposes the accessor. DoInsert and DoUpdate bind
 * the same fifteen data fields in placeholder order, and DoUpdate picks its row by rowAutoID.
 * DoDelete and DoSelect rely on the base class BindWhere and BindOrder text. Unlike the other
 * write methods, DoInsert turns any exception into a return value of -1.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PersistentAccess;
namespace BusinessObjectAccess
{
    public class AttendAbsentForm :BusinessObjectAccess 
    {
        /// <summary>
        /// Row key used by DoUpdate. DoInsert does not write it, so it must be set from a loaded
        /// row before an update.
        /// </summary>
        private int _rowautoid;
        private string _emp_id;
        private string _absent_code;
        private string _absentmonth;
        private string _absentstartdate;
        private string _absentstarttime;
        private string _absentstarttime2;
        private string _absentenddate;
        private string _absentendtime;
        private string _absentendtime2;
        /// <summary>
        /// The day and hour totals are the only numeric fields. They are bound as Decimal and
        /// Numeric, while every other field is sent as VarChar text.
        /// </summary>
        private decimal _absentdays;
        private decimal _absenthours;
        private string _absentstatus;
        private string _modifyman;
        private string _modifydate;
        private string _modifytime;
        public int rowAutoID
        {
            get{return _rowautoid ;}
            set{ _rowautoid = value ;}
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
        public string AbsentMonth
        {
            get{return _absentmonth ;}
            set{ _absentmonth = value ;}
        }
        public string AbsentStartDate
        {
            get{return _absentstartdate ;}
            set{ _absentstartdate = value ;}
        }
        public string AbsentStartTime
        {
            get{return _absentstarttime ;}
            set{ _absentstarttime = value ;}
        }
        public string AbsentStartTime2
        {
            get{return _absentstarttime2 ;}
            set{ _absentstarttime2 = value ;}
        }
        public string AbsentEndDate
        {
            get{return _absentenddate ;}
            set{ _absentenddate = value ;}
        }
        public string AbsentEndTime
        {
            get{return _absentendtime ;}
            set{ _absentendtime = value ;}
        }
        public string AbsentEndTime2
        {
            get{return _absentendtime2 ;}
            set{ _absentendtime2 = value ;}
        }
        public decimal AbsentDays
        {
            get{return _absentdays ;}
            set{ _absentdays = value ;}
        }
        public decimal AbsentHours
        {
            get{return _absenthours ;}
            set{ _absenthours = value ;}
        }
        public string AbsentStatus
        {
            get{return _absentstatus ;}
            set{ _absentstatus = value ;}
        }
        public string ModifyMan
        {
            get{return _modifyman ;}
            set{ _modifyman = value ;}
        }
        public string ModifyDate
        {
            get{return _modifydate ;}
            set{ _modifydate = value ;}
        }
        public string ModifyTime
        {
            get{return _modifytime ;}
            set{ _modifytime = value ;}
        }
        /// <summary>
        /// Skips the base DoInsert call that the other write methods make. Returns the affected row
        /// count, or -1 if anything in the try block throws, so callers must test for -1 instead of
        /// catching an exception.
        /// </summary>
        public override int DoInsert()
        {

            // rowAutoID is not in the column list, so the value held in _rowautoid is never
            // written by an insert.
            SqlStr = @" insert into  AttendAbsentForm([Emp_Id],[Absent_Code],[AbsentMonth],[AbsentStartDate],
                        [AbsentStartTime],[AbsentStartTime2],[AbsentEndDate],[AbsentEndTime],[AbsentEndTime2],
                        [AbsentDays],[AbsentHours],[AbsentStatus],[ModifyMan],[ModifyDate],[ModifyTime] ) 
                        VALUES(@emp_id,@absent_code,@absentmonth,@absentstartdate,@absentstarttime,@absentstarttime2,
                        @absentenddate,@absentendtime,@absentendtime2,@absentdays,@absenthours,@absentstatus,@modifyman,
                        @modifydate,@modifytime)";
            
            try
            {
                DBAccessor DBA = new DBAccessor(ConnStr);
                // The fifteen parameters follow the VALUES placeholders one for one. OLE DB binds
                // by position, so reordering either list would write values into the wrong
                // columns.
                OleDbParameter[] parameters ={   
                                              DBA.MakeInParam("@emp_id",OleDbType.VarChar,10,this._emp_id),
                                          DBA.MakeInParam("@absent_code",OleDbType.VarChar,10,this._absent_code),
                                          DBA.MakeInParam("@absentmonth",OleDbType.VarChar,10,this._absentmonth),
                                          DBA.MakeInParam("@absentstartdate",OleDbType.VarChar,2,this._absentstartdate),
                                          DBA.MakeInParam("@absentstarttime",OleDbType.VarChar,5,this._absentstarttime),
                                          DBA.MakeInParam("@absentstarttime2",OleDbType.VarChar,5,this._absentstarttime2),
                                          DBA.MakeInParam("@absentenddate",OleDbType.VarChar,2,this._absentenddate),
                                          DBA.MakeInParam("@absentendtime",OleDbType.VarChar,5,this._absentendtime),
                                          DBA.MakeInParam("@absentendtime2",OleDbType.VarChar,5,this._absentendtime2),
                                          DBA.MakeInParam("@absentdays",OleDbType.Decimal,1,this._absentdays),
                                          DBA.MakeInParam("@absenthours",OleDbType.Numeric,1,this._absenthours),
                                          DBA.MakeInParam("@absentstatus",OleDbType.VarChar,2,this._absentstatus),
                                          DBA.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
                                          DBA.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
                                          DBA.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime)
                                          };

                int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text, parameters);

                DBA.Dispose();

                return intRetVal;
            }
            catch
            {
                return -1;
            }
		}
        /// <summary>
        /// Exceptions here are not caught, unlike in DoInsert, so a failed update reaches the
        /// caller instead of returning -1.
        /// </summary>
        public override int DoUpdate()
        {
            base.DoUpdate();
            
            // The key is appended as text from the int; for example, rowAutoID 42 gives "where
            // rowAutoID=42". An int formats to digits only, with a leading minus sign if negative.
            // If no row has that id, nothing changes and the count is 0.
            SqlStr = @" UPDATE  AttendAbsentForm set emp_id=@emp_id,absent_code=@absent_code,absentmonth=@absentmonth,
                        absentstartdate=@absentstartdate,absentstarttime=@absentstarttime,absentstarttime2=@absentstarttime2,absentenddate=@absentenddate,
                        absentendtime=@absentendtime,absentendtime2=@absentendtime2,absentdays=@absentdays,absenthours=@absenthours,
                        absentstatus=@absentstatus,modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime where rowAutoID=" + _rowautoid.ToString();

       
             
            DBAccessor DBA = new DBAccessor(ConnStr);
            // The parameters follow the order of the SET list, which is the same order the insert
            // uses. The key has no parameter because it is already in the SQL text.
            OleDbParameter[] parameters ={   
                                              DBA.MakeInParam("@emp_id",OleDbType.VarChar,10,this._emp_id),
                                          DBA.MakeInParam("@absent_code",OleDbType.VarChar,10,this._absent_code),
                                          DBA.MakeInParam("@absentmonth",OleDbType.VarChar,10,this._absentmonth),
                                          DBA.MakeInParam("@absentstartdate",OleDbType.VarChar,2,this._absentstartdate),
                                          DBA.MakeInParam("@absentstarttime",OleDbType.VarChar,5,this._absentstarttime),
                                          DBA.MakeInParam("@absentstarttime2",OleDbType.VarChar,5,this._absentstarttime2),
                                          DBA.MakeInParam("@absentenddate",OleDbType.VarChar,2,this._absentenddate),
                                          DBA.MakeInParam("@absentendtime",OleDbType.VarChar,5,this._absentendtime),
                                          DBA.MakeInParam("@absentendtime2",OleDbType.VarChar,5,this._absentendtime2),
                                          DBA.MakeInParam("@absentdays",OleDbType.Decimal,1,this._absentdays),
                                          DBA.MakeInParam("@absenthours",OleDbType.Numeric,1,this._absenthours),
                                          DBA.MakeInParam("@absentstatus",OleDbType.VarChar,2,this._absentstatus),
                                          DBA.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
                                          DBA.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
                                          DBA.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime)
                                          };
                int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text,parameters);

                DBA.Dispose();
                
                return intRetVal;
        }
        /// <summary>
        /// Deletes whatever BindWhere selects and passes no parameters. With empty WHERE text,
        /// every row in the table is removed. Returns the deleted count.
        /// </summary>
        public override int DoDelete()
        {
            SqlStr = "delete from AttendAbsentForm";
            SqlStr+= BindWhere();

            DBAccessor DBA = new DBAccessor(ConnStr);

            int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text,null);

            DBA.Dispose();

            return intRetVal;
        }
        /// <summary>
        /// Returns the DataSet filled through ExecuteQuery's ref argument; the integer result of
        /// that call is not returned.
        /// </summary>
        public override DataSet DoSelect()
        {
            SqlStr = "select * from AttendAbsentForm";
            SqlStr = SqlStr +BindWhere()+BindOrder();
             
            DBAccessor DBA = new DBAccessor(ConnStr);

            DataSet dsRetVal = new DataSet();
            int intRetVal = DBA.ExecuteQuery(SqlStr,CommandType.Text,null, ref dsRetVal);

            DBA.Dispose();

            return dsRetVal;
        }
        /// <summary>
        /// Always returns true; no field is checked.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }
	}
}
