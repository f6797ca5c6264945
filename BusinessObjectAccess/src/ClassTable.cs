/*
 * Maps one row of classtable, found by Emp_id and MonthDate, onto an object with 31 numbered text
 * slots and three modification fields. A caller sets the string properties, then calls DoInsert or
 * DoUpdate, which bind every property as a parameter of one SQL statement. DoDelete and DoSelect
 * ignore the properties and take their filter from the inherited BindWhere, and DoSelect also
 * takes its ordering from BindOrder. Each operation overwrites the inherited SqlStr, creates its
 * own DBAccessor on ConnStr, runs one command and disposes the accessor, so no accessor is reused
 * between calls.
 */
using System.Data;
using System.Linq;
namespace BusinessObjectAccess
{
    /// <summary>
    /// Every property below is a plain get/set over its backing field, with no trimming, parsing or
    /// range check, so whatever the caller assigns, null or empty included, is exactly what is
    /// bound later.
    /// </summary>
    public class ClassTable : BusinessObjectAccess
    {
        /// <summary>
        /// Together with _monthdate this forms the pair of values that DoUpdate's WHERE clause
        /// matches a stored row on.
        /// </summary>
        private string _emp_id;

        public string Emp_id
        {
            get
            {
                return _emp_id;
            }
            set
            {
                _emp_id = value;
            }
        }
        /// <summary>
        /// Kept and compared as text with no format imposed here, so an update only finds the row
        /// if the same text form is used as when the row was inserted.
        /// </summary>
        private string _monthdate;

        public string MonthDate
        {
            get
            {
                return _monthdate;
            }
            set
            {
                _monthdate = value;
            }
        }
        /// <summary>
        /// First of 31 slots, Date1 to Date31, each mapping one-to-one to a column of the same name
        /// and each bound as its own parameter.
        /// </summary>
        private string _date1;

        public string Date1
        {
            get
            {
                return _date1;
            }
            set
            {
                _date1 = value;
            }
        }
        private string _date2;

        public string Date2
        {
            get
            {
                return _date2;
            }
            set
            {
                _date2 = value;
            }
        }
        private string _date3;

        public string Date3
        {
            get
            {
                return _date3;
            }
            set
            {
                _date3 = value;
            }
        }
        private string _date4;

        public string Date4
        {
            get
            {
                return _date4;
            }
            set
            {
                _date4 = value;
            }
        }
        private string _date5;

        public string Date5
        {
            get
            {
                return _date5;
            }
            set
            {
                _date5 = value;
            }
        }
        private string _date6;

        public string Date6
        {
            get
            {
                return _date6;
            }
            set
            {
                _date6 = value;
            }
        }
        private string _date7;

        public string Date7
        {
            get
            {
                return _date7;
            }
            set
            {
                _date7 = value;
            }
        }
        private string _date8;

        public string Date8
        {
            get
            {
                return _date8;
            }
            set
            {
                _date8 = value;
            }
        }
        private string _date9;

        public string Date9
        {
            get
            {
                return _date9;
            }
            set
            {
                _date9 = value;
            }
        }
        private string _date10;

        public string Date10
        {
            get
            {
                return _date10;
            }
            set
            {
                _date10 = value;
            }
        }
        private string _date11;

        public string Date11
        {
            get
            {
                return _date11;
            }
            set
            {
                _date11 = value;
            }
        }
        private string _date12;

        public string Date12
        {
            get
            {
                return _date12;
            }
            set
            {
                _date12 = value;
            }
        }
        private string _date13;

        public string Date13
        {
            get
            {
                return _date13;
            }
            set
            {
                _date13 = value;
            }
        }
        private string _date14;

        public string Date14
        {
            get
            {
                return _date14;
            }
            set
            {
                _date14 = value;
            }
        }
        private string _date15;

        public string Date15
        {
            get
            {
                return _date15;
            }
            set
            {
                _date15 = value;
            }
        }
        private string _date16;

        public string Date16
        {
            get
            {
                return _date16;
            }
            set
            {
                _date16 = value;
            }
        }
        private string _date17;

        public string Date17
        {
            get
            {
                return _date17;
            }
            set
            {
                _date17 = value;
            }
        }
        private string _date18;

        public string Date18
        {
            get
            {
                return _date18;
            }
            set
            {
                _date18 = value;
            }
        }
        private string _date19;

        public string Date19
        {
            get
            {
                return _date19;
            }
            set
            {
                _date19 = value;
            }
        }
        private string _date20;

        public string Date20
        {
            get
            {
                return _date20;
            }
            set
            {
                _date20 = value;
            }
        }
        private string _date21;

        public string Date21
        {
            get
            {
                return _date21;
            }
            set
            {
                _date21 = value;
            }
        }
        private string _date22;

        public string Date22
        {
            get
            {
                return _date22;
            }
            set
            {
                _date22 = value;
            }
        }
        private string _date23;

        public string Date23
        {
            get
            {
                return _date23;
            }
            set
            {
                _date23 = value;
            }
        }
        private string _date24;

        public string Date24
        {
            get
            {
                return _date24;
            }
            set
            {
                _date24 = value;
            }
        }
        private string _date25;

        public string Date25
        {
            get
            {
                return _date25;
            }
            set
            {
                _date25 = value;
            }
        }
        private string _date26;

        public string Date26
        {
            get
            {
                return _date26;
            }
            set
            {
                _date26 = value;
            }
        }
        private string _date27;

        public string Date27
        {
            get
            {
                return _date27;
            }
            set
            {
                _date27 = value;
            }
        }
        private string _date28;

        public string Date28
        {
            get
            {
                return _date28;
            }
            set
            {
                _date28 = value;
            }
        }
        private string _date29;

        public string Date29
        {
            get
            {
                return _date29;
            }
            set
            {
                _date29 = value;
            }
        }
        private string _date30;

        public string Date30
        {
            get
            {
                return _date30;
            }
            set
            {
                _date30 = value;
            }
        }
        /// <summary>
        /// No slot is optional: all 31 are written on every insert and update with whatever they
        /// currently hold, so clearing a stored value means assigning it before the call.
        /// </summary>
        private string _date31;

        public string Date31
        {
            get
            {
                return _date31;
            }
            set
            {
                _date31 = value;
            }
        }
        /// <summary>
        /// ModifyMan, ModifyDate and ModifyTime are never filled in by this class; the caller must
        /// set them before DoInsert or DoUpdate, and they are stored exactly as given.
        /// </summary>
        private string _modifyman;

        public string ModifyMan
        {
            get
            {
                return _modifyman;
            }
            set
            {
                _modifyman = value;
            }
        }
        private string _modifydate;

        public string ModifyDate
        {
            get
            {
                return _modifydate;
            }
            set
            {
                _modifydate = value;
            }
        }
        private string _modifytime;

        public string ModifyTime
        {
            get
            {
                return _modifytime;
            }
            set
            {
                _modifytime = value;
            }
        }

        /// <summary>
        /// Writes one new row from the current property values and returns the int that
        /// ExecuteNonQuery gives back.
        /// </summary>
        public override int DoInsert()
        {
            // The column list and the values list name the same 36 columns in the same order;
            // adding a column needs a new property, an entry in both lists here and a matching
            // parameter below.
            SqlStr = " insert into  classtable([emp_id],[monthdate],[date1],[date2],[date3],[date4],[date5],[date6],[date7],[date8],[date9],[date10],[date11],[date12],[date13],[date14],[date15],[date16],[date17],[date18],[date19],[date20],[date21],[date22],[date23],[date24],[date25],[date26],[date27],[date28],[date29],[date30],[date31],[modifyman],[modifydate],[modifytime]) values (@emp_id,@monthdate,@date1,@date2,@date3,@date4,@date5,@date6,@date7,@date8,@date9,@date10,@date11,@date12,@date13,@date14,@date15,@date16,@date17,@date18,@date19,@date20,@date21,@date22,@date23,@date24,@date25,@date26,@date27,@date28,@date29,@date30,@date31,@modifyman,@modifydate,@modifytime)";
            PersistentAccess.DBAccessor DB = new PersistentAccess.DBAccessor(ConnStr);
            // Keep this array in the same order as the placeholders above: OleDb binds parameters
            // of text commands by position rather than by name, so swapping two entries would
            // store each value in the other's column. All 36 are declared VarChar with size 10.
            System.Data.OleDb.OleDbParameter[] parameter = new System.Data.OleDb.OleDbParameter[]{DB.MakeInParam("@emp_id",System.Data.OleDb.OleDbType.VarChar,10,_emp_id),DB.MakeInParam("@monthdate",System.Data.OleDb.OleDbType.VarChar,10,_monthdate),DB.MakeInParam("@date1",System.Data.OleDb.OleDbType.VarChar,10,_date1),DB.MakeInParam("@date2",System.Data.OleDb.OleDbType.VarChar,10,_date2),DB.MakeInParam("@date3",System.Data.OleDb.OleDbType.VarChar,10,_date3),DB.MakeInParam("@date4",System.Data.OleDb.OleDbType.VarChar,10,_date4),DB.MakeInParam("@date5",System.Data.OleDb.OleDbType.VarChar,10,_date5),DB.MakeInParam("@date6",System.Data.OleDb.OleDbType.VarChar,10,_date6),DB.MakeInParam("@date7",System.Data.OleDb.OleDbType.VarChar,10,_date7),DB.MakeInParam("@date8",System.Data.OleDb.OleDbType.VarChar,10,_date8),DB.MakeInParam("@date9",System.Data.OleDb.OleDbType.VarChar,10,_date9),DB.MakeInParam("@date10",System.Data.OleDb.OleDbType.VarChar,10,_date10),DB.MakeInParam("@date11",System.Data.OleDb.OleDbType.VarChar,10,_date11),DB.MakeInParam("@date12",System.Data.OleDb.OleDbType.VarChar,10,_date12),DB.MakeInParam("@date13",System.Data.OleDb.OleDbType.VarChar,10,_date13),DB.MakeInParam("@date14",System.Data.OleDb.OleDbType.VarChar,10,_date14),DB.MakeInParam("@date15",System.Data.OleDb.OleDbType.VarChar,10,_date15),DB.MakeInParam("@date16",System.Data.OleDb.OleDbType.VarChar,10,_date16),DB.MakeInParam("@date17",System.Data.OleDb.OleDbType.VarChar,10,_date17),DB.MakeInParam("@date18",System.Data.OleDb.OleDbType.VarChar,10,_date18),DB.MakeInParam("@date19",System.Data.OleDb.OleDbType.VarChar,10,_date19),DB.MakeInParam("@date20",System.Data.OleDb.OleDbType.VarChar,10,_date20),DB.MakeInParam("@date21",System.Data.OleDb.OleDbType.VarChar,10,_date21),DB.MakeInParam("@date22",System.Data.OleDb.OleDbType.VarChar,10,_date22),DB.MakeInParam("@date23",System.Data.OleDb.OleDbType.VarChar,10,_date23),DB.MakeInParam("@date24",System.Data.OleDb.OleDbType.VarChar,10,_date24),DB.MakeInParam("@date25",System.Data.OleDb.OleDbType.VarChar,10,_date25),DB.MakeInParam("@date26",System.Data.OleDb.OleDbType.VarChar,10,_date26),DB.MakeInParam("@date27",System.Data.OleDb.OleDbType.VarChar,10,_date27),DB.MakeInParam("@date28",System.Data.OleDb.OleDbType.VarChar,10,_date28),DB.MakeInParam("@date29",System.Data.OleDb.OleDbType.VarChar,10,_date29),DB.MakeInParam("@date30",System.Data.OleDb.OleDbType.VarChar,10,_date30),DB.MakeInParam("@date31",System.Data.OleDb.OleDbType.VarChar,10,_date31),DB.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar,10,_modifyman),DB.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar,10,_modifydate),DB.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar,10,_modifytime)};
            // CommandType.Text makes the accessor run SqlStr as literal SQL rather than as the
            // name of a stored procedure.
            int ret = DB.ExecuteNonQuery(SqlStr, CommandType.Text, parameter);
            // Disposed right after the single command, so no accessor outlives the call that
            // created it.
            DB.Dispose();
            return ret;
        }
        /// <summary>
        /// Rewrites the stored row whose key columns equal the current Emp_id and MonthDate with
        /// all the other property values, returning what ExecuteNonQuery returns.
        /// </summary>
        public override int DoUpdate()
        {
            // The key columns are assigned in SET from the same properties the WHERE clause
            // matches on, so this cannot move a record to another Emp_id or MonthDate; that takes
            // a delete and a new insert. If no row has that key, nothing is changed and no row is
            // added.
            SqlStr = " UPDATE  classtable set emp_id=@emp_id,monthdate=@monthdate,date1=@date1,date2=@date2,date3=@date3,date4=@date4,date5=@date5,date6=@date6,date7=@date7,date8=@date8,date9=@date9,date10=@date10,date11=@date11,date12=@date12,date13=@date13,date14=@date14,date15=@date15,date16=@date16,date17=@date17,date18=@date18,date19=@date19,date20=@date20,date21=@date21,date22=@date22,date23=@date23,date24=@date24,date25=@date25,date26=@date26,date27=@date27,date28=@date28,date29=@date29,date30=@date30,date31=@date31,modifyman=@modifyman,modifydate=@modifydate,modifytime=@modifytime where emp_id=@emp_id and monthdate=@monthdate";
            PersistentAccess.DBAccessor DB = new PersistentAccess.DBAccessor(ConnStr);
            // Same 36 parameters, in the same order and with the same VarChar size 10 as in
            // DoInsert.
            System.Data.OleDb.OleDbParameter[] parameter = new System.Data.OleDb.OleDbParameter[]{DB.MakeInParam("@emp_id",System.Data.OleDb.OleDbType.VarChar,10,_emp_id),DB.MakeInParam("@monthdate",System.Data.OleDb.OleDbType.VarChar,10,_monthdate),DB.MakeInParam("@date1",System.Data.OleDb.OleDbType.VarChar,10,_date1),DB.MakeInParam("@date2",System.Data.OleDb.OleDbType.VarChar,10,_date2),DB.MakeInParam("@date3",System.Data.OleDb.OleDbType.VarChar,10,_date3),DB.MakeInParam("@date4",System.Data.OleDb.OleDbType.VarChar,10,_date4),DB.MakeInParam("@date5",System.Data.OleDb.OleDbType.VarChar,10,_date5),DB.MakeInParam("@date6",System.Data.OleDb.OleDbType.VarChar,10,_date6),DB.MakeInParam("@date7",System.Data.OleDb.OleDbType.VarChar,10,_date7),DB.MakeInParam("@date8",System.Data.OleDb.OleDbType.VarChar,10,_date8),DB.MakeInParam("@date9",System.Data.OleDb.OleDbType.VarChar,10,_date9),DB.MakeInParam("@date10",System.Data.OleDb.OleDbType.VarChar,10,_date10),DB.MakeInParam("@date11",System.Data.OleDb.OleDbType.VarChar,10,_date11),DB.MakeInParam("@date12",System.Data.OleDb.OleDbType.VarChar,10,_date12),DB.MakeInParam("@date13",System.Data.OleDb.OleDbType.VarChar,10,_date13),DB.MakeInParam("@date14",System.Data.OleDb.OleDbType.VarChar,10,_date14),DB.MakeInParam("@date15",System.Data.OleDb.OleDbType.VarChar,10,_date15),DB.MakeInParam("@date16",System.Data.OleDb.OleDbType.VarChar,10,_date16),DB.MakeInParam("@date17",System.Data.OleDb.OleDbType.VarChar,10,_date17),DB.MakeInParam("@date18",System.Data.OleDb.OleDbType.VarChar,10,_date18),DB.MakeInParam("@date19",System.Data.OleDb.OleDbType.VarChar,10,_date19),DB.MakeInParam("@date20",System.Data.OleDb.OleDbType.VarChar,10,_date20),DB.MakeInParam("@date21",System.Data.OleDb.OleDbType.VarChar,10,_date21),DB.MakeInParam("@date22",System.Data.OleDb.OleDbType.VarChar,10,_date22),DB.MakeInParam("@date23",System.Data.OleDb.OleDbType.VarChar,10,_date23),DB.MakeInParam("@date24",System.Data.OleDb.OleDbType.VarChar,10,_date24),DB.MakeInParam("@date25",System.Data.OleDb.OleDbType.VarChar,10,_date25),DB.MakeInParam("@date26",System.Data.OleDb.OleDbType.VarChar,10,_date26),DB.MakeInParam("@date27",System.Data.OleDb.OleDbType.VarChar,10,_date27),DB.MakeInParam("@date28",System.Data.OleDb.OleDbType.VarChar,10,_date28),DB.MakeInParam("@date29",System.Data.OleDb.OleDbType.VarChar,10,_date29),DB.MakeInParam("@date30",System.Data.OleDb.OleDbType.VarChar,10,_date30),DB.MakeInParam("@date31",System.Data.OleDb.OleDbType.VarChar,10,_date31),DB.MakeInParam("@modifyman",System.Data.OleDb.OleDbType.VarChar,10,_modifyman),DB.MakeInParam("@modifydate",System.Data.OleDb.OleDbType.VarChar,10,_modifydate),DB.MakeInParam("@modifytime",System.Data.OleDb.OleDbType.VarChar,10,_modifytime)};
            int ret = DB.ExecuteNonQuery(SqlStr, CommandType.Text, parameter);
            DB.Dispose();
            return ret;
        }
        /// <summary>
        /// Removes rows of classtable chosen only by the text from the inherited BindWhere; none of
        /// this object's properties take part.
        /// </summary>
        public override int DoDelete()
        {
            SqlStr = "delete from classtable";
            // The condition text is appended with no separator, so it has to carry its own leading
            // space; with nothing appended the statement has no WHERE clause and applies to every
            // row in the table.
            SqlStr = SqlStr + BindWhere();
            PersistentAccess.DBAccessor DB = new PersistentAccess.DBAccessor(ConnStr);
            // No parameters are passed, so any value in the condition must already be written into
            // the text BindWhere produced.
            int ret = DB.ExecuteNonQuery(SqlStr, CommandType.Text, null);
            DB.Dispose();
            return ret;
        }
        /// <summary>
        /// Reads rows of classtable into a new DataSet, filtered by BindWhere and sorted by
        /// BindOrder, without using any property of this object.
        /// </summary>
        public override System.Data.DataSet DoSelect()//多条Select
        {
            // Select star returns whatever columns classtable has, so the DataSet's columns follow
            // the table and not the properties declared in this class.
            SqlStr = "select * from classtable";
            // The WHERE part is appended before the ordering part because SQL requires a WHERE
            // clause to come before ORDER BY; swapping these two lines yields invalid SQL whenever
            // both add text.
            SqlStr = SqlStr + BindWhere();
            SqlStr = SqlStr + BindOrder();
            PersistentAccess.DBAccessor DB = new PersistentAccess.DBAccessor(ConnStr);
            // Created here and passed by ref so ExecuteQuery can fill it; this same object is what
            // the caller receives.
            System.Data.DataSet ds = new DataSet();
            DB.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            DB.Dispose();
            // A DataSet holds its rows in memory, so the returned result stays readable after the
            // accessor above has been disposed.
            return ds;
        }
        /// <summary>
        /// Returns true whatever the properties hold; nothing in this class checks a value before
        /// it is bound or sent to the database.
        /// </summary>
        public override bool IsValid()
        {
            return true;
            
        }
    }
}
