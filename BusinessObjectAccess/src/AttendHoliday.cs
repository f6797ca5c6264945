/*
 * Maps a row of the AttendHoliday table, keyed by rowAutoID: a holiday date and description plus
 * modifier details. It writes or reads that row through a DBAccessor made from ConnStr. Each Do
 * method sets SqlStr, runs it and disposes the accessor. Inserts and updates pass five positional
 * parameters, and updates locate the row by rowAutoID. Deletes and selects use the base class
 * BindWhere and BindOrder text.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PersistentAccess;
namespace BusinessObjectAccess
{
    public class AttendHoliday :BusinessObjectAccess 
    {
        /// <summary>
        /// Key that DoUpdate uses to find the row. The insert leaves this column out of its list.
        /// </summary>
        private int _rowautoid;
        private string _holidaydate;
        private string _holidaydesc;
        private string _modifyman;
        private string _modifydate;
        private string _modifytime;
        public int rowAutoID
        {
            get{return _rowautoid ;}
            set{ _rowautoid = value ;}
        }
        public string HolidayDate
        {
            get{return _holidaydate ;}
            set{ _holidaydate = value ;}
        }
        public string HolidayDesc
        {
            get{return _holidaydesc ;}
            set{ _holidaydesc = value ;}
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
        /// The base DoInsert runs first and its result is discarded. Returns the INSERT's affected
        /// count; exceptions pass to the caller.
        /// </summary>
        public override int DoInsert()
        {
            base.DoInsert();

            SqlStr = @" insert into  AttendHoliday([HolidayDate],[HolidayDesc],[ModifyMan],[ModifyDate],[ModifyTime] ) 
                        VALUES(@holidaydate,@holidaydesc,@modifyman,@modifydate,@modifytime)";
            
             

                DBAccessor DBA = new DBAccessor(ConnStr);
                OleDbParameter[] parameters ={   
                                              DBA.MakeInParam("@holidaydate",OleDbType.VarChar,10,this._holidaydate),
                                          DBA.MakeInParam("@holidaydesc",OleDbType.VarChar,20,this._holidaydesc),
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
            // The int key is concatenated into the text; for example, 7 gives "where rowAutoID=7".
            // If no row matches, 0 rows change.
            SqlStr = " UPDATE  AttendHoliday set HolidayDate=@holidaydate,HolidayDesc=@holidaydesc,modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime where rowAutoID=" + _rowautoid.ToString();


             
            DBAccessor DBA = new DBAccessor(ConnStr);
            // The five parameters follow the order of the SET list. The key has no parameter
            // because it is already in the SQL text.
            OleDbParameter[] parameters ={   
                                              DBA.MakeInParam("@holidaydate",OleDbType.VarChar,10,this._holidaydate),
                                          DBA.MakeInParam("@holidaydesc",OleDbType.VarChar,10,this._holidaydesc),
                                          DBA.MakeInParam("@modifyman",OleDbType.VarChar,10,this._modifyman),
                                          DBA.MakeInParam("@modifydate",OleDbType.VarChar,10,this._modifydate),
                                          DBA.MakeInParam("@modifytime",OleDbType.VarChar,10,this._modifytime)
                                          };
                int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text,parameters);

                DBA.Dispose();
                
                return intRetVal;
        }
        /// <summary>
        /// With no WHERE text from BindWhere, this deletes every holiday row. Returns the count
        /// deleted.
        /// </summary>
        public override int DoDelete()
        {
            SqlStr = "delete from AttendHoliday";
            SqlStr+= BindWhere();

            DBAccessor DBA = new DBAccessor(ConnStr);

            int intRetVal = DBA.ExecuteNonQuery(SqlStr,CommandType.Text,null);

            DBA.Dispose();

            return intRetVal;
        }
        /// <summary>
        /// Returns the DataSet filled by reference; the query's integer result is dropped.
        /// </summary>
        public override DataSet DoSelect()
        {
            SqlStr = "select * from AttendHoliday";
            SqlStr = SqlStr +BindWhere()+BindOrder();
             
            DBAccessor DBA = new DBAccessor(ConnStr);

            DataSet dsRetVal = new DataSet();
            int intRetVal = DBA.ExecuteQuery(SqlStr,CommandType.Text,null, ref dsRetVal);

            DBA.Dispose();

            return dsRetVal;
        }
        public override bool IsValid()
        {
            return true;
        }
	}
}
