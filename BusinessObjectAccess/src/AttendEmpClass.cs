/*
 * Maps one row of the AttendEmpClass table: an employee's class date, start and end dates and
 * times, an approval date and modifier details. It saves or reads that row with a DBAccessor
 * opened from ConnStr. Each Do method fills SqlStr, runs it, disposes the accessor and returns
 * either the affected count or a DataSet. Inserts and updates pass the ten fields as positional
 * OLE DB parameters, and an update finds its row by employee id and class date. Deletes and
 * selects use the base class BindWhere and BindOrder text.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PersistentAccess;
namespace BusinessObjectAccess
{
    public class AttendEmpClass :BusinessObjectAccess 
    {
        private string _emp_id;
        private string _classdate;
        private string _classstartdate;
        private string _classstarttime;
        private string _classenddate;
        private string _classendtime;
        private string _approvedate;
        private string _modifyman;
        private string _modifydate;
        private string _modifytime;
        public string Emp_Id
        {
            get{return _emp_id ;}
            set{ _emp_id = value ;}
        }
        public string ClassDate
        {
            get{return _classdate ;}
            set{ _classdate = value ;}
        }
        public string ClassStartDate
        {
            get{return _classstartdate ;}
            set{ _classstartdate = value ;}
        }
        public string ClassStartTime
        {
            get{return _classstarttime ;}
            set{ _classstarttime = value ;}
        }
        public string ClassEndDate
        {
            get{return _classenddate ;}
            set{ _classenddate = value ;}
        }
        public string ClassEndTime
        {
            get{return _classendtime ;}
            set{ _classendtime = value ;}
        }
        public string ApproveDate
        {
            get{return _approvedate ;}
            set{ _approvedate = value ;}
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
        /// Runs the base DoInsert first and discards its result. Returns the row count from the
        /// INSERT; exceptions from the accessor reach the caller.
        /// </summary>
        public override int DoInsert()
        {
            base.DoInsert();

            SqlStr = @" insert into  AttendEmpClass([Emp_Id],[ClassDate],[ClassStartDate],[ClassStartTime],[ClassEndDate],
                                         [ClassEndTime],[ApproveDate],[ModifyMan],[ModifyDate],[ModifyTime] ) 
                                VALUES(@emp_id,@classdate,@classstartdate,@classstarttime,@classenddate,@classendtime,@apprivedate,@modifyman,@modifydate,@modifytime)";
            
             

                DBAccessor DBA = new DBAccessor(ConnStr);
                // OLE DB binds text-command parameters by position. This array is matched to the
                // VALUES placeholders in order, not by the names given here.
                OleDbParameter[] parameters ={   
                                              DBA.MakeInParam("@emp_id",OleDbType.VarChar,10,this._emp_id),
                                          DBA.MakeInParam("@classdate",OleDbType.VarChar,10,this._classdate),
                                          DBA.MakeInParam("@classstartdate",OleDbType.VarChar,10,this._classstartdate),
                                          DBA.MakeInParam("@classstarttime",OleDbType.VarChar,2,this._classstarttime),
                                          DBA.MakeInParam("@classenddate",OleDbType.VarChar,5,this._classenddate),
                                          DBA.MakeInParam("@classendtime",OleDbType.VarChar,2,this._classendtime),
                                          DBA.MakeInParam("@approvedate",OleDbType.VarChar,5,this._approvedate),
                                          DBA.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
                                          DBA.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
                                          DBA.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime)
                                          };

                int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text, parameters);

                DBA.Dispose();

                return intRetVal;

		}
        /// <summary>
        /// Matches the row on employee id and class date and rewrites all ten columns, including
        /// those two. The key values come from the same fields as the new values, so this update
        /// cannot move a row to a different employee or date.
        /// </summary>
        public override int DoUpdate()
        {
            base.DoUpdate();
            SqlStr = @" UPDATE  AttendEmpClass set emp_id=@emp_id,ClassDate=@classdate,ClassStartDate=@classstartdate,ClassStartTime=@classstarttime,
                                           ClassEndDate=@classenddate,ClassEndTime=@classendtime,ApproveDate=@apprivedate,modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime
                                           where emp_id=@key_emp_id and ClassDate=@key_classdate";


             
            DBAccessor DBA = new DBAccessor(ConnStr);
            // There are twelve parameters for twelve placeholders: the ten SET values in order,
            // then the two WHERE key values. The key values repeat _emp_id and _classdate because
            // positional binding needs a separate entry for each placeholder.
            OleDbParameter[] parameters ={   
                                              DBA.MakeInParam("@emp_id",OleDbType.VarChar,10,this._emp_id),
                                          DBA.MakeInParam("@classdate",OleDbType.VarChar,10,this._classdate),
                                          DBA.MakeInParam("@classstartdate",OleDbType.VarChar,10,this._classstartdate),
                                          DBA.MakeInParam("@classstarttime",OleDbType.VarChar,2,this._classstarttime),
                                          DBA.MakeInParam("@classenddate",OleDbType.VarChar,5,this._classenddate),
                                          DBA.MakeInParam("@classendtime",OleDbType.VarChar,2,this._classendtime),
                                          DBA.MakeInParam("@approvedate",OleDbType.VarChar,5,this._approvedate),
                                          DBA.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
                                          DBA.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
                                          DBA.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime),
                                          DBA.MakeInParam("@key_emp_id",OleDbType.VarChar,10,this._emp_id),
                                          DBA.MakeInParam("@key_classdate",OleDbType.VarChar,10,this._classdate)
                                          };
                int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text,parameters);

                DBA.Dispose();
                
                return intRetVal;
        }
        /// <summary>
        /// Removes the rows chosen by BindWhere and passes no parameters. Without WHERE text, the
        /// whole table is cleared.
        /// </summary>
        public override int DoDelete()
        {
            SqlStr = "delete from AttendEmpClass";
            SqlStr+= BindWhere();

            DBAccessor DBA = new DBAccessor(ConnStr);

            int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text,null);

            DBA.Dispose();

            return intRetVal;
        }
        /// <summary>
        /// Filters and orders through BindWhere and BindOrder, then returns the DataSet that
        /// ExecuteQuery fills by reference.
        /// </summary>
        public override DataSet DoSelect()
        {
            SqlStr = "select * from AttendEmpClass";
            SqlStr = SqlStr +BindWhere()+BindOrder();
             
            DBAccessor DBA = new DBAccessor(ConnStr);

            DataSet dsRetVal = new DataSet();
            int intRetVal = DBA.ExecuteQuery(SqlStr,CommandType.Text,null, ref dsRetVal);

            DBA.Dispose();

            return dsRetVal;
        }
        /// <summary>
        /// Always returns true; nothing is validated before a save.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }
	}
}
