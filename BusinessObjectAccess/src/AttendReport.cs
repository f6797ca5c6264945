/*
 * Maps one employee's attendance result for one date to the AttendReport table: identity and
 * department, scheduled shift times, punched on, off, midday and overtime times, status codes,
 * late and early minutes, and hour totals. Callers fill the properties and call DoInsert or
 * DoUpdate, which bind all 43 values as OleDb parameters, or DoDelete and DoSelect, which rely on
 * the inherited BindWhere and BindOrder text. Each method opens its own DBAccessor on ConnStr,
 * runs the statement in SqlStr and disposes the accessor. DoInsert differs from the others by
 * turning any exception into a return value of 0.
 */
using System;
using CommLibrary;
using System.Data;
using System.Data.OleDb;

namespace BusinessObjectAccess
{
    /// <summary>
    /// Property types vary: most times are strings, OTHours, DutyHours and AbNormalHours are
    /// decimal, LateMins and EarlyMins are int, and CalcStart and CalcEnd are DateTime. The value
    /// types start at 0 or DateTime.MinValue, and those defaults are what the write methods send
    /// for any property left unset.
    /// </summary>
    public class AttendReport : BusinessObjectAccess
    {

        #region * public members *

        private string _emp_id;//员工ID
        private string _attenddate;//出勤日期

        private string _emp_no;//员工号
        private string _emp_cname;//员工姓名
        private string _dep_id;//部门ID
        private string _depname;//部门名称

        private string _classtypeno;//班别代码
        private string _status_all;//全天状态
        private string _status_am;//上班状态
        private string _dutyontime;//实际上班时间
        private string _dutyofftime;//实际下班时间

        private string _otstart;//实际加班开始时间
        private string _otend;//实际加班结束时间
        private decimal _othours;//实际加班时数

        private int _latemins;//迟到分钟
        private int _earlymins;//早退分钟

        private string _classstarttime;//班别上班时间
        private string _classendtime;//班别下班时间
        private string _isflex;//是否弹性
        private string _flexinterval;//弹性休息间隔
        private string _flexstoptime;//弹性停止时间

        /// <summary>
        /// These are the only DateTime fields and the only ones bound as OleDbType.Date. Unlike the
        /// string time fields, they carry a full date with a time.
        /// </summary>
        private DateTime _calcstart;//核算开始时间
        private DateTime _calcend;//核算结束时间

        private string _desc;//备注
        private decimal _dutyhours;//实际出勤时数

        private string _modifyman;//修改者
        private string _modifydate;//修改日期
        private string _modifytime;//修改时间

        private string _status_amext;//上班状态
        private string _status_allext;//全天状态

        /// <summary>
        /// Emp_Id and AttendDate are the pair that DoUpdate's where clause matches, so both must
        /// hold the target row's values before an update.
        /// </summary>
        public string Emp_Id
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
        public string AttendDate
        {
            get
            {
                return _attenddate;
            }
            set
            {
                _attenddate = value;
            }
        }
        public string Emp_No
        {
            get
            {
                return _emp_no;
            }
            set
            {
                _emp_no = value;
            }
        }
        public string Emp_CName
        {
            get
            {
                return _emp_cname;
            }
            set
            {
                _emp_cname = value;
            }
        }
        /// <summary>
        /// The department name is stored next to its id rather than looked up from it here. Both
        /// are written as given, with size arguments 10 and 20.
        /// </summary>
        public string Dep_Id
        {
            get
            {
                return _dep_id;
            }
            set
            {
                _dep_id = value;
            }
        }
        public string DepName
        {
            get
            {
                return _depname;
            }
            set
            {
                _depname = value;
            }
        }
        public string ClassTypeNo
        {
            get
            {
                return _classtypeno;
            }
            set
            {
                _classtypeno = value;
            }
        }
        /// <summary>
        /// Status_all and Status_am are bound with size argument 2, while their Ext counterparts
        /// get 20.
        /// </summary>
        public string Status_all
        {
            get
            {
                return _status_all;
            }
            set
            {
                _status_all = value;
            }
        }
        public string Status_am
        {
            get
            {
                return _status_am;
            }
            set
            {
                _status_am = value;
            }
        }
        public string DutyOnTime
        {
            get
            {
                return _dutyontime;
            }
            set
            {
                _dutyontime = value;
            }
        }
        public string DutyOffTime
        {
            get
            {
                return _dutyofftime;
            }
            set
            {
                _dutyofftime = value;
            }
        }
        public string OTStart
        {
            get
            {
                return _otstart;
            }
            set
            {
                _otstart = value;
            }
        }
        public string OTEnd
        {
            get
            {
                return _otend;
            }
            set
            {
                _otend = value;
            }
        }
        /// <summary>
        /// Here the hours are a decimal bound as OleDbType.Decimal, whereas AttendOverTimeForm
        /// keeps a property of the same name as a string.
        /// </summary>
        public decimal OTHours
        {
            get
            {
                return _othours;
            }
            set
            {
                _othours = value;
            }
        }
        /// <summary>
        /// Whole minutes as an int, bound as OleDbType.Integer with size argument 0. If never set,
        /// it is written as 0.
        /// </summary>
        public int LateMins
        {
            get
            {
                return _latemins;
            }
            set
            {
                _latemins = value;
            }
        }
        public int EarlyMins
        {
            get
            {
                return _earlymins;
            }
            set
            {
                _earlymins = value;
            }
        }
        /// <summary>
        /// Scheduled shift times are strings bound with size argument 5, the same as the punched
        /// DutyOnTime and DutyOffTime.
        /// </summary>
        public string ClassStartTime
        {
            get
            {
                return _classstarttime;
            }
            set
            {
                _classstarttime = value;
            }
        }
        public string ClassEndTime
        {
            get
            {
                return _classendtime;
            }
            set
            {
                _classendtime = value;
            }
        }
        /// <summary>
        /// A single-character string bound with size argument 1. This class never reads or
        /// interprets it.
        /// </summary>
        public string IsFlex
        {
            get
            {
                return _isflex;
            }
            set
            {
                _isflex = value;
            }
        }
        public string FlexInterval
        {
            get
            {
                return _flexinterval;
            }
            set
            {
                _flexinterval = value;
            }
        }
        public string FlexStopTime
        {
            get
            {
                return _flexstoptime;
            }
            set
            {
                _flexstoptime = value;
            }
        }
        /// <summary>
        /// If never set, this stays DateTime.MinValue, and DoInsert and DoUpdate send that value
        /// for the CalcStart column; CalcEnd behaves the same way.
        /// </summary>
        public DateTime CalcStart
        {
            get
            {
                return _calcstart;
            }
            set
            {
                _calcstart = value;
            }
        }
        public DateTime CalcEnd
        {
            get
            {
                return _calcend;
            }
            set
            {
                _calcend = value;
            }
        }
        public string Desc
        {
            get
            {
                return _desc;
            }
            set
            {
                _desc = value;
            }
        }
        /// <summary>
        /// A decimal like OTHours, so an unset value is written as 0 rather than left empty.
        /// </summary>
        public decimal DutyHours
        {
            get
            {
                return _dutyhours;
            }
            set
            {
                _dutyhours = value;
            }
        }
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
        /// The property is spelled Stauts_amext, but it backs _status_amext and fills the column
        /// Status_amext. When tracing a value between code and table, look for both spellings.
        /// </summary>
        public string Stauts_amext
        {
            get
            {
                return _status_amext;
            }
            set
            {
                _status_amext = value;
            }
        }
        /// <summary>
        /// Same spelling difference as Stauts_amext: this backs _status_allext and fills column
        /// Status_allext, with size argument 20.
        /// </summary>
        public string Stauts_allext
        {
            get
            {
                return _status_allext;
            }
            set
            {
                _status_allext = value;
            }
        }

        /// <summary>
        /// The four midday times are strings bound with size argument 5, like the other clock
        /// times.
        /// </summary>
        private string _classstartmidtime;//班别中午开始时间
        private string _classendmidtime;//班别中午下班时间
        private string _dutyonmidtime;//实际中午上班时间
        private string _dutyoffmidtime;//实际中午下班时间
        private decimal _abnormalhours;//异常工作时数 20250423

        /// <summary>
        /// 班别中午上班时间
        /// </summary>
        public string ClassStartMidTime
        {
            get
            {
                return _classstartmidtime;
            }
            set
            {
                _classstartmidtime = value;
            }
        }

        /// <summary>
        /// 班别中午下班时间
        /// </summary>
        public string ClassEndMidTime
        {
            get
            {
                return _classendmidtime;
            }
            set
            {
                _classendmidtime = value;
            }
        }

        /// <summary>
        /// 实际中午上班时间
        /// </summary>
        public string DutyOnMidTime
        {
            get
            {
                return _dutyonmidtime;
            }
            set
            {
                _dutyonmidtime = value;
            }
        }

        /// <summary>
        /// 实际中午下班时间
        /// </summary>
        public string DutyOffMidTime
        {
            get
            {
                return _dutyoffmidtime;
            }
            set
            {
                _dutyoffmidtime = value;
            }
        }

        /// <summary>
        /// Bound as Decimal like OTHours and DutyHours. In each write method it sits between the
        /// midday times and the second status set, in the column list and the parameter array
        /// alike.
        /// </summary>
        public decimal AbNormalHours
        {
            get
            {
                return _abnormalhours;
            }
            set
            {
                _abnormalhours = value;
            }
        }




        /// <summary>
        /// This second set of status, punch and shift-time fields mirrors the first. Within this
        /// class each is only stored and written to its own column with a 2 suffix; nothing here
        /// derives it from the first set.
        /// </summary>
        private string _status_all2;//全天状态2 仅记录
        private string _status_am2;//上班状态2 仅记录
        private string _status_amext2;//上班状态2 ---弹性领用出入缺卡状态
        private string _status_allext2;//全天状态2 ---弹性领用出入缺卡状态

        private string _dutyontime2;//实际上班时间2
        private string _dutyofftime2;//实际下班时间2

        private string _classstarttime2;//班别上班时间2
        private string _classendtime2;//班别下班时间2

        /// <summary>
        /// 全天状态2
        /// </summary>
        public string Status_all2
        {
            get
            {
                return _status_all2;
            }
            set
            {
                _status_all2 = value;
            }
        }

        /// <summary>
        /// 上班状态2
        /// </summary>
        public string Status_am2
        {
            get
            {
                return _status_am2;
            }
            set
            {
                _status_am2 = value;
            }
        }
        /// <summary>
        /// 上班状态2
        /// </summary>
        public string Status_amExt2
        {
            // The summary above matches Status_am2, but this property backs _status_amext2 and
            // fills column Status_amExt2 with size argument 20, not 2.
            get
            {
                return _status_amext2;
            }
            set
            {
                _status_amext2 = value;
            }
        }
        /// <summary>
        /// 全天状态2
        /// </summary>
        public string Status_allExt2
        {
            // The summary matches Status_all2, but this property backs _status_allext2 and fills
            // column Status_allExt2 with size argument 20.
            get
            {
                return _status_allext2;
            }
            set
            {
                _status_allext2 = value;
            }
        }
        /// <summary>
        /// A second punched on-time written to DutyOnTime2 with size argument 5. Nothing in this
        /// class compares it with DutyOnTime.
        /// </summary>
        public string DutyOnTime2
        {
            get
            {
                return _dutyontime2;
            }
            set
            {
                _dutyontime2 = value;
            }
        }
        public string DutyOffTime2
        {
            get
            {
                return _dutyofftime2;
            }
            set
            {
                _dutyofftime2 = value;
            }
        }
        /// <summary>
        /// 班别上班时间
        /// </summary>
        public string ClassStartTime2
        {
            // The summary matches ClassStartTime, but this property backs _classstarttime2 and the
            // ClassStartTime2 column.
            get
            {
                return _classstarttime2;
            }
            set
            {
                _classstarttime2 = value;
            }
        }
        /// <summary>
        /// 班别下班时间
        /// </summary>
        public string ClassEndTime2
        {
            get
            {
                return _classendtime2;
            }
            set
            {
                _classendtime2 = value;
            }
        }


        #endregion

        #region * public method *

        /// <summary>
        /// Calls the base DoInsert before building its statement, then writes one row covering all
        /// 43 columns.
        /// </summary>
        public override int DoInsert()
        {
            base.DoInsert();

            // Every column name is bracketed, which lets Desc, an SQL keyword, serve as a column.
            // The columns, the VALUES placeholders and the parameter array list the fields in the
            // same order. OleDb binds parameters of Text commands by position, so a field added to
            // one list goes in the same place in the other two.
            SqlStr = " insert into " +
                      " AttendReport([Emp_Id],[AttendDate],[Emp_No],[Emp_CName],[Dep_Id]," +
                      "[DepName],[ClassTypeNo],[Status_all],[Status_am],[DutyOnTime]," +
                      "[DutyOffTime],[OTStart],[OTEnd],[OTHours],[LateMins]," +
                      "[EarlyMins],[ClassStartTime],[ClassEndTime],[IsFlex],[FlexInterval]," +
                      "[FlexStopTime],[CalcStart],[CalcEnd],[Desc],[DutyHours]," +

                      "[ModifyMan],[ModifyDate],[ModifyTime],[Status_amext],[Status_allext]," +
                      
                      "[DutyOnMidTime],[DutyOffMidTime],[ClassStartMidTime],[ClassEndMidTime]," +
                      "[AbNormalHours]," +

                      "[Status_all2],[Status_am2],[Status_amExt2],[Status_allExt2]," +
                      "[DutyOnTime2],[DutyOffTime2]," +
                      "[ClassStartTime2],[ClassEndTime2]" +


                      " ) " +
                      " VALUES(@emp_id,@attenddate,@emp_no,@emp_cname,@dep_id,@depname,@classtypeno," +
                      "@status_all,@status_am,@dutyontime,@dutyofftime,@otstart,@otend,@othours,@latemins," +
                      "@earlymins,@classstarttime,@classendtime,@isflex,@flexinterval,@flexstoptime," +
                      "@calcstart,@calcend,@desc,@dutyhours,@modifyman,@modifydate,@modifytime,@status_amext,@status_allext," +
                      "@dutyonmidtime,@dutyoffmidtime,@classstartmidtime,@classendmidtime,@abnormalhours,"+
                      "@status_all2,@status_am2,@status_amext2,@status_allext2,@dutyontime2,@dutyofftime2,@classstarttime2,@classendtime2)";

            PersistentAccess.DBAccessor accessor = new PersistentAccess.DBAccessor(ConnStr);
            // Size arguments follow the kind of field: 5 for clock times, and 10 for ids, the
            // date, the shift code and the modify fields. Names and Ext statuses get 20, plain
            // statuses and FlexInterval 2, and IsFlex and the Decimal parameters 1. Desc gets 50,
            // and the Integer and Date parameters get 0.
            OleDbParameter[] param ={accessor.MakeInParam("@emp_id", OleDbType.VarChar, 10, _emp_id),
                                    accessor.MakeInParam("@attenddate", OleDbType.VarChar, 10, _attenddate),
                                    accessor.MakeInParam("@emp_no", OleDbType.VarChar, 10, _emp_no),
                                    accessor.MakeInParam("@emp_cname", OleDbType.VarChar, 20, _emp_cname),
                                   accessor.MakeInParam("@dep_id", OleDbType.VarChar, 10, _dep_id),
                                   accessor.MakeInParam("@depname", OleDbType.VarChar, 20, _depname),
                                    accessor.MakeInParam("@classtypeno", OleDbType.VarChar, 10, _classtypeno),
                                    accessor.MakeInParam("@status_all", OleDbType.VarChar, 2, _status_all),
                                    accessor.MakeInParam("@status_am", OleDbType.VarChar, 2, _status_am),
                                    accessor.MakeInParam("@dutyontime", OleDbType.VarChar,5, _dutyontime),
                                    accessor.MakeInParam("@dutyofftime", OleDbType.VarChar,5, _dutyofftime),
                                    accessor.MakeInParam("@otstart", OleDbType.VarChar, 5, _otstart),
                                    accessor.MakeInParam("@otend", OleDbType.VarChar, 5, _otend),
                                    accessor.MakeInParam("@othours", OleDbType.Decimal, 1, _othours),
                                    accessor.MakeInParam("@latemins", OleDbType.Integer, 0, _latemins),
                                    accessor.MakeInParam("@earlymins", OleDbType.Integer, 0, _earlymins),
                                    accessor.MakeInParam("@classstarttime", OleDbType.VarChar, 5, _classstarttime),
                                    accessor.MakeInParam("@classendtime", OleDbType.VarChar, 5, _classendtime), 
                                    accessor.MakeInParam("@isflex", OleDbType.VarChar, 1, _isflex),
                                    accessor.MakeInParam("@flexinterval", OleDbType.VarChar, 2, _flexinterval),
                                    accessor.MakeInParam("@flexstoptime", OleDbType.VarChar, 5, _flexstoptime),
                                    accessor.MakeInParam("@calcstart", OleDbType.Date, 0, _calcstart),
                                    accessor.MakeInParam("@calcend", OleDbType.Date, 0, _calcend), 
                                    accessor.MakeInParam("@desc", OleDbType.VarChar, 50, _desc),
                                    accessor.MakeInParam("@dutyhours", OleDbType.Decimal, 1, _dutyhours),
                                    
                                    accessor.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
                                    accessor.MakeInParam("@modifydate", OleDbType.VarChar, 10, _modifydate), 
                                    accessor.MakeInParam("@modifytime", OleDbType.VarChar, 10, _modifytime),
                                    accessor.MakeInParam("@status_amext", OleDbType.VarChar, 20, _status_amext),
                                    accessor.MakeInParam("@status_allext", OleDbType.VarChar, 20, _status_allext),
                                    
                                    accessor.MakeInParam("@dutyonmidtime", OleDbType.VarChar, 5, _dutyonmidtime),
                                    accessor.MakeInParam("@dutyoffmidtime", OleDbType.VarChar,5, _dutyoffmidtime),
                                    accessor.MakeInParam("@classstartmidtime", OleDbType.VarChar, 5, _classstartmidtime),
                                    accessor.MakeInParam("@classendmidtime", OleDbType.VarChar, 5, _classendmidtime),
                                    accessor.MakeInParam("@abnormalhours", OleDbType.Decimal, 1, _abnormalhours),//20250423

                                    accessor.MakeInParam("@status_all2", OleDbType.VarChar, 2, _status_all2),
                                    accessor.MakeInParam("@status_am2", OleDbType.VarChar, 2, _status_am2),
                                    accessor.MakeInParam("@status_amext2", OleDbType.VarChar, 20, _status_amext2),
                                    accessor.MakeInParam("@status_allext2", OleDbType.VarChar, 20, _status_allext2),

                                    accessor.MakeInParam("@dutyontime2", OleDbType.VarChar, 5, _dutyontime2),
                                    accessor.MakeInParam("@dutyofftime2", OleDbType.VarChar, 5, _dutyofftime2),

                                    accessor.MakeInParam("@classstarttime2", OleDbType.VarChar, 5, _classstarttime2),
                                    accessor.MakeInParam("@classendtime2", OleDbType.VarChar, 5, _classendtime2)

            };

            // intRet starts at 0 and is set back to 0 in the catch, so a caller sees 0 whether the
            // insert affects no rows or ExecuteNonQuery throws. The exception itself is dropped.
            int intRet = 0;
            try
            {
                intRet = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, param);
            }
            catch (Exception)
            {
                intRet = 0;
            }
            

            // Because the exception is caught above, Dispose is reached on both the success and
            // the failure path.
            accessor.Dispose();
            return intRet;
        }




        /// <summary>
        /// After calling the base DoUpdate, overwrites all 43 columns of the rows whose emp_id and
        /// AttendDate equal this object's values. Both key columns also appear in the SET list and
        /// get the same values the where clause matches on.
        /// </summary>
        public override int DoUpdate()
        {
            base.DoUpdate();
            // Only [Desc] is bracketed here, because DESC is an SQL keyword. The other column
            // names stay bare.
            SqlStr = " UPDATE " +
                          " AttendReport set " +
                          "emp_id=@emp_id," +
                          "AttendDate=@attenddate," +
                          "Emp_No=@emp_no," +
                          "Emp_CName=@emp_cname," +
                          "Dep_Id=@dep_id," +
                          "DepName=@depname," +
                          "ClassTypeNo=@classtypeno," +
                          "Status_all=@status_all," +
                          "Status_am=@status_am," +
                          "DutyOnTime=@dutyontime," +
                          "DutyOffTime=@dutyofftime," +
                          "OTStart=@otstart," +
                          "OTEnd=@otend," +
                          "OTHours=@othours," +
                          "LateMins=@latemins," +
                          "EarlyMins=@earlymins," +
                          "ClassStartTime=@classstarttime," +
                          "ClassEndTime=@classendtime," +
                          "IsFlex=@isflex," +
                          "FlexInterval=@flexinterval," +
                          "FlexStopTime=@flexstoptime," +
                          "CalcStart=@calcstart," +
                          "CalcEnd=@calcend," +
                          "[Desc]=@desc," +
                          "DutyHours=@dutyhours," +
                          
                          "modifyman=@modifyman," +
                          "modifydate=@modifydate," +
                          "modifytime=@modifytime," +
                          "status_amext=@status_amext," +
                          "status_allext=@status_allext," +

                          "DutyOnMidTime=@dutyonmidtime," +
                          "DutyOffMidTime=@dutyoffmidtime," +
                          "ClassStartMidTime=@classstartmidtime," +
                          "ClassEndMidTime=@classendmidtime," +
                          "AbNormalHours=@abnormalhours," +

                          "Status_all2=@status_all2," +
                          "Status_am2=@status_am2," +
                          "Status_amExt2=@status_amext2," +
                          "Status_allExt2=@status_allext2," +
                          "DutyOnTime2=@dutyontime2," +
                          "DutyOffTime2=@dutyofftime2," +
                          "ClassStartTime2=@classstarttime2," +
                          "ClassEndTime2=@classendtime2" +
                          
                         

                          " where emp_id=@emp_id " +
                          " and AttendDate=@attenddate";

            // This parameter array matches DoInsert's field for field and size for size. A field
            // added to the table needs a SET entry here and a parameter in both arrays.
            PersistentAccess.DBAccessor accessor = new PersistentAccess.DBAccessor(ConnStr);
            OleDbParameter[] param ={accessor.MakeInParam("@emp_id", OleDbType.VarChar, 10, _emp_id),
                                    accessor.MakeInParam("@attenddate", OleDbType.VarChar, 10, _attenddate),
                                    accessor.MakeInParam("@emp_no", OleDbType.VarChar, 10, _emp_no),
                                    accessor.MakeInParam("@emp_cname", OleDbType.VarChar, 20, _emp_cname),
                                   accessor.MakeInParam("@dep_id", OleDbType.VarChar, 10, _dep_id),
                                   accessor.MakeInParam("@depname", OleDbType.VarChar, 20, _depname),
                                    accessor.MakeInParam("@classtypeno", OleDbType.VarChar, 10, _classtypeno),
                                    accessor.MakeInParam("@status_all", OleDbType.VarChar, 2, _status_all),
                                    accessor.MakeInParam("@status_am", OleDbType.VarChar, 2, _status_am),
                                    accessor.MakeInParam("@dutyontime", OleDbType.VarChar,5, _dutyontime),
                                    accessor.MakeInParam("@dutyofftime", OleDbType.VarChar,5, _dutyofftime),
                                    accessor.MakeInParam("@otstart", OleDbType.VarChar, 5, _otstart),
                                    accessor.MakeInParam("@otend", OleDbType.VarChar, 5, _otend),
                                    accessor.MakeInParam("@othours", OleDbType.Decimal, 1, _othours),
                                    accessor.MakeInParam("@latemins", OleDbType.Integer, 0, _latemins),
                                    accessor.MakeInParam("@earlymins", OleDbType.Integer, 0, _earlymins),
                                    accessor.MakeInParam("@classstarttime", OleDbType.VarChar, 5, _classstarttime),
                                    accessor.MakeInParam("@classendtime", OleDbType.VarChar, 5, _classendtime), 
                                    accessor.MakeInParam("@isflex", OleDbType.VarChar, 1, _isflex),
                                    accessor.MakeInParam("@flexinterval", OleDbType.VarChar, 2, _flexinterval),
                                    accessor.MakeInParam("@flexstoptime", OleDbType.VarChar, 5, _flexstoptime),
                                    accessor.MakeInParam("@calcstart", OleDbType.Date, 0, _calcstart),
                                    accessor.MakeInParam("@calcend", OleDbType.Date, 0, _calcend), 
                                    accessor.MakeInParam("@desc", OleDbType.VarChar, 50, _desc),
                                    accessor.MakeInParam("@dutyhours", OleDbType.Decimal, 1, _dutyhours),

                                    
                                    accessor.MakeInParam("@modifyman", OleDbType.VarChar, 10, _modifyman),
                                    accessor.MakeInParam("@modifydate", OleDbType.VarChar   , 10, _modifydate), 
                                    accessor.MakeInParam("@modifytime", OleDbType.VarChar   , 10, _modifytime),
                                   accessor.MakeInParam("@status_amext", OleDbType.VarChar, 20, _status_amext),
                                    accessor.MakeInParam("@status_allext", OleDbType.VarChar, 20, _status_allext),
                                    
                                    accessor.MakeInParam("@dutyonmidtime", OleDbType.VarChar, 5, _dutyonmidtime),
                                    accessor.MakeInParam("@dutyoffmidtime", OleDbType.VarChar,5, _dutyoffmidtime),
                                    accessor.MakeInParam("@classstartmidtime", OleDbType.VarChar, 5, _classstartmidtime),
                                    accessor.MakeInParam("@classendmidtime", OleDbType.VarChar, 5, _classendmidtime),
                                    accessor.MakeInParam("@abnormalhours", OleDbType.Decimal, 1, _abnormalhours),//20250423

                                    accessor.MakeInParam("@status_all2", OleDbType.VarChar, 2, _status_all2),
                                    accessor.MakeInParam("@status_am2", OleDbType.VarChar, 2, _status_am2),
                                    accessor.MakeInParam("@status_amext2", OleDbType.VarChar, 20, _status_amext2),
                                    accessor.MakeInParam("@status_allext2", OleDbType.VarChar, 20, _status_allext2),

                                    accessor.MakeInParam("@dutyontime2", OleDbType.VarChar, 5, _dutyontime2),
                                    accessor.MakeInParam("@dutyofftime2", OleDbType.VarChar, 5, _dutyofftime2),

                                    accessor.MakeInParam("@classstarttime2", OleDbType.VarChar, 5, _classstarttime2),
                                    accessor.MakeInParam("@classendtime2", OleDbType.VarChar, 5, _classendtime2)
                                 
                                                                        
        
            };
            
            // Unlike DoInsert, this call is not wrapped in a try, so an exception from the update
            // reaches the caller.
            int intRet = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, param);

            accessor.Dispose();
            return intRet;
        }


        /// <summary>
        /// Runs without parameters, so the only filter is the text BindWhere returns, appended
        /// straight after the table name. If that text holds no where clause, the statement empties
        /// AttendReport.
        /// </summary>
        public override int DoDelete()
        {
            SqlStr = "delete from AttendReport";
            SqlStr += BindWhere();

            PersistentAccess.DBAccessor accessor = new PersistentAccess.DBAccessor(ConnStr);
            int intRet = accessor.ExecuteNonQuery(SqlStr, CommandType.Text, null);
            accessor.Dispose();
            return intRet;
        }

        /// <summary>
        /// Selects every column, then appends the inherited where and order text in that order,
        /// since an order clause has to follow the where clause.
        /// </summary>
        public override DataSet DoSelect()
        {
            SqlStr = "select * from AttendReport";
            SqlStr += BindWhere();
            SqlStr += BindOrder();

            PersistentAccess.DBAccessor accessor = new PersistentAccess.DBAccessor(ConnStr);
            // A new DataSet is made on every call and passed by ref to ExecuteQuery. Whatever the
            // accessor leaves in it is returned.
            DataSet ds = new DataSet();

            accessor.ExecuteQuery(SqlStr, CommandType.Text, null, ref ds);
            accessor.Dispose();
            return ds;
        }


        /// <summary>
        /// Accepts every object without checking required fields, time formats or that CalcEnd
        /// follows CalcStart. Any such check has to happen before DoInsert or DoUpdate is called.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }

        #endregion
    }
}
