/*
 * Maps a row of the AttendOTReason table: a number, a code and a name, plus who last modified it
 * and when. DoInsert and DoUpdate build SqlStr and pass the six fields as positional OLE DB
 * parameters to a DBAccessor made from ConnStr. Both return the affected row count. DoDelete and
 * DoSelect append the base class BindWhere and BindOrder text instead of using parameters. Every
 * method disposes its accessor once the statement returns.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PersistentAccess;
namespace BusinessObjectAccess
{
    public class AttendOTReason :BusinessObjectAccess 
    {
        /// <summary>
        /// OTReasonNo is the value that DoUpdate uses to find the row.
        /// </summary>
        private string _otreasonno;
        private string _otreasoncode;
        private string _otreasonname;
        private string _modifyman;
        private string _modifydate;
        private string _modifytime;

        public string OTReasonNo
        {
            get{return _otreasonno ;}
            set{ _otreasonno = value ;}
        }
        public string OTReasonCode
        {
            get{return _otreasoncode ;}
            set{ _otreasoncode = value ;}
        }
        public string OTReasonName
        {
            get{return _otreasonname ;}
            set{ _otreasonname = value ;}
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
        /// The base DoInsert runs first and its result is discarded. Exceptions from the accessor
        /// are not caught here.
        /// </summary>
        public override int DoInsert()
        {
            base.DoInsert();

            SqlStr = @" insert into  AttendOTReason([OTReasonNo],[OTReasonCode],[OTReasonName],
                                         [ModifyMan],[ModifyDate],[ModifyTime] ) 
                                VALUES(@otreasonno,@otreasoncode,@otreasonname,@modifyman,
                                @modifydate,@modifytime)";
            
             

                DBAccessor DBA = new DBAccessor(ConnStr);
                // Parameter order must follow the VALUES list, because OLE DB binds by position.
                OleDbParameter[] parameters ={   
                                              DBA.MakeInParam("@otreasonno",OleDbType.VarChar,10,this._otreasonno),
                                          DBA.MakeInParam("@otreasoncode",OleDbType.VarChar,10,this._otreasoncode),
                                          DBA.MakeInParam("@otreasonname",OleDbType.VarChar,20,this._otreasonname),
                                          DBA.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
                                          DBA.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
                                          DBA.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime)
                                          };

                int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text, parameters);

                DBA.Dispose();

                return intRetVal;

		}
        public override int DoUpdate()
        {
            base.DoUpdate();
            SqlStr = @" UPDATE  AttendOTReason set OTReasonNo=@otreasonno,OTReasonCode=@otreasoncode,OTReasonName=@otreasonname,
                                           modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime 
                                           where OTReasonNo=@otreasonno ";


             
            DBAccessor DBA = new DBAccessor(ConnStr);
            OleDbParameter[] parameters ={   
                                              DBA.MakeInParam("@otreasonno",OleDbType.VarChar,10,this._otreasonno),
                                          DBA.MakeInParam("@otreasoncode",OleDbType.VarChar,10,this._otreasoncode),
                                          DBA.MakeInParam("@otreasonname",OleDbType.VarChar,20,this._otreasonname),
                                          DBA.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
                                          DBA.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
                                          DBA.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime)
                                          };
                int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text,parameters);

                DBA.Dispose();
                
                return intRetVal;
        }
        /// <summary>
        /// Deletes by the BindWhere text alone; without that text, the whole table is emptied.
        /// Returns the deleted count.
        /// </summary>
        public override int DoDelete()
        {
            SqlStr = "delete from AttendOTReason";
            SqlStr+= BindWhere();

            DBAccessor DBA = new DBAccessor(ConnStr);

            int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text,null);

            DBA.Dispose();

            return intRetVal;
        }
        /// <summary>
        /// Returns the DataSet that ExecuteQuery fills by reference, filtered and ordered by the
        /// base class text.
        /// </summary>
        public override DataSet DoSelect()
        {
            SqlStr = "select * from AttendOTReason";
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
