/*
 * Builds one employee's daily attendance rows for a date range and inserts them into the
 * AttendReport table. doGenAttend runs the steps in a fixed order. First, lookup tables and the
 * employee row are gathered into the shared dsAttend DataSet. Next, one default row per day is
 * made from the shift schedule, and leave records overwrite its statuses. Then the day's card
 * swipes, read from a per-year database, set clock times, late or early minutes and worked hours.
 * Finally every row is written as an INSERT. The steps share data only through dsAttend's named
 * tables and the Empid, Startdate and Enddate fields, which must be set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BusinessObjectAccess;

namespace SydeLia
{
    /// <summary>
    /// Holds the state for one run. doCollectData adds tables with fixed names to dsAttend, and
    /// DataSet rejects a second table with the same name. A second doGenAttend call on the same
    /// instance would therefore fail, so each employee and range needs a fresh instance.
    /// </summary>
    public class clAttendCalcV21
    {
        /// <summary>
        /// This data-access object is shared by the steps. genEmpRecord points its ConnStr at the
        /// yearly swipe database for each day. doWriteData then sets ConnStr back to HAMSString
        /// before inserting, so that reset must stay ahead of the inserts.
        /// </summary>
        private BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
        /// <summary>
        /// Helper used for weekday numbers, stepping to the next date, minute differences, table
        /// lookups and rounding. The behaviour of these methods lives outside this class, so the
        /// comments below describe only how their results are used here.
        /// </summary>
        private  CommLibrary.ATTUtility attuty = new CommLibrary.ATTUtility();

        /// <summary>
        /// Working store shared by every step. Later code finds tables by the names doCollectData
        /// gives them: AttStatusCode, AttEmp, AttClassType, AttClassTable, AttReport, AttDevice,
        /// AttVac and AttAbs. Renaming one means changing every Select that uses it.
        /// </summary>
        private DataSet dsAttend = new DataSet();

        /// <summary>
        /// The employee id is used in SQL filters, escaped with sqlStr, and in DataTable.Select
        /// filters, unescaped. It must be set before doGenAttend runs.
        /// </summary>
        private string _empid;
        /// <summary>
        /// Only the date part of Startdate and Enddate is used. doGenAttend formats them as
        /// yyyy/MM/dd text before passing them on. The day loops are do-while, so the start day is
        /// processed once even when it falls after the end day.
        /// </summary>
        private DateTime _startdate;
        private DateTime _enddate;

        public string Empid
        {
            set { _empid = value; }
            get { return _empid; }
        }

        public DateTime Startdate
        {
            set { _startdate = value; }
            get { return _startdate; }
        }

        public DateTime Enddate
        {
            set { _enddate = value; }
            get { return _enddate; }
        }
        /// <summary>
        /// The five steps must run in this order. Rows must exist before genEmpVacation and
        /// genEmpRecord can find them by Emp_Id and AttendDate. A half that leave has already
        /// marked 03 later only records clock times. doWriteData inserts whatever AttReport holds
        /// at the end. genEmpAttendEmpty and genEmpRecord log and swallow errors day by day. Errors
        /// in doCollectData, genEmpVacation and the insert propagate to the caller.
        /// </summary>
        public void doGenAttend(DataTable dtAttStatus, DataTable dtAttDevice,
            DataTable dtClassTable, DataTable dtClassType, DataTable dtVacation)
        {
            //Part 1. 先將出勤所需要的DataTable收到DataSet中
            doCollectData(dtAttStatus, dtAttDevice, dtClassTable, dtClassType,  dtVacation);

            //Part 2. 開始去建立出勤記錄的原型
            genEmpAttendEmpty(String.Format("{0:yyyy\\/MM\\/dd}", _startdate), String.Format("{0:yyyy\\/MM\\/dd}", _enddate), _empid);

            //Part 3. 將員工假別丟進去
            genEmpVacation(String.Format("{0:yyyy\\/MM\\/dd}", _startdate), String.Format("{0:yyyy\\/MM\\/dd}", _enddate), _empid);

            //Part 4. 根據打卡記錄, 將每天出勤資料記錄下來
            genEmpRecord(String.Format("{0:yyyy\\/MM\\/dd}", _startdate), String.Format("{0:yyyy\\/MM\\/dd}", _enddate), _empid);

            //Part 5. 最後將結果寫入出勤記錄檔
            doWriteData();

        }

        /// <summary>
        /// SQL 字串值中的單引號加倍
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private static string sqlStr(string sValue)
        {
            // Doubling each single quote keeps a value inside its quoted SQL literal: it's becomes
            // it''s. A null value becomes an empty string instead of throwing. Every SQL statement
            // in this class that embeds text wraps it with this method.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 將整理好的出勤記錄寫到DB中(AttendReport)
        /// </summary>
        private void doWriteData()
        {

            string hamsMDataPath = CommLibrary.clHAMSConnection.HamsPath + "HAMS.mdb";
            // genEmpRecord leaves op pointing at the last yearly swipe database it opened. The
            // connection must therefore be reset to HAMSString here, or the inserts would go to
            // that yearly file.
            op.ConnStr = CommLibrary.clHAMSConnection.HAMSString;


            // Collects one INSERT statement per AttReport row so they can be sent to
            // ExecuteNoQuery as one batch.
            ArrayList alSQL = new ArrayList();

            // Every row in AttReport is written, including days whose default status was never
            // changed by leave or swipes. The working columns EarlyMins1, EarlyMins2 and FlexMins
            // are not in the column list, so only their effects reach the database.
            foreach (DataRow dr in dsAttend.Tables["AttReport"].Rows)
            {
                // Text values are quoted and passed through sqlStr. OTHours, LateMins, EarlyMins,
                // DutyHours, ClassHourPreDay and AbNormalHours go in unquoted, so they depend on
                // the row holding numeric values. CalcStart and CalcEnd are converted back to
                // DateTime and rewritten as yyyy/MM/dd HH:mm:ss. genEmpAttendEmpty wrote
                // status_amext in lower case. DataColumnCollection lookups fall back to
                // case-insensitive matching, so Status_amExt here reads that same column.
                string strsql = "INSERT INTO  AttendReport(" +
                    "[Emp_Id]," +
                    "[AttendDate]," +
                    "[Emp_No]," +
                    "[Emp_CName]," +
                    "[Dep_Id]," +
                    "[DepName]," +
                    "[ClassTypeNo]," +
                    "[Status_all]," +
                    "[Status_am]," +
                    "[DutyOnTime]," +
                    "[DutyOffTime]," +
                    "[OTStart]," +
                    "[OTEnd]," +
                    "[OTHours]," +
                    "[LateMins]," +
                    "[EarlyMins]," +
                    "[ClassStartTime]," +
                    "[ClassEndTime]," +
                    "[IsFlex]," +
                    "[FlexInterval]," +
                    "[FlexStopTime]," +
                    "[CalcStart]," +
                    "[CalcEnd]," +
                    "[Desc]," +
                    "[DutyHours]," +
                    "[ModifyMan]," +
                    "[ModifyDate]," +
                    "[ModifyTime]," +
                    "[status_amext]," +
                    "[status_allext]," +
                    "[ClassStartMidTime]," +
                    "[ClassEndMidTime]," +
                    "[DutyOnMidTime]," +
                    "[DutyOffMidTime]," +
                    "[ClassHourPreDay]," +
                    "[Status_all2]," +
                    "[Status_am2]," +
                    "[Status_amExt2]," +
                    "[Status_allExt2]," +
                    "[DutyOnTime2]," +
                    "[DutyOffTime2]," +
                    "[ClassStartTime2]," +
                    "[ClassEndTime2]," +
                    "[AbNormalHours]" +
                    " ) VALUES('" +
                    sqlStr(dr["Emp_Id"].ToString()) + "','" +
                    sqlStr(dr["AttendDate"].ToString()) + "','" +
                    sqlStr(dr["Emp_No"].ToString()) + "','" +
                    sqlStr(dr["Emp_CName"].ToString()) + "','" +
                    sqlStr(dr["Dep_Id"].ToString()) + "','" +
                    sqlStr(dr["DepName"].ToString()) + "','" +
                    sqlStr(dr["ClassTypeNo"].ToString()) + "','" +
                    sqlStr(dr["Status_all"].ToString()) + "','" +
                    sqlStr(dr["Status_am"].ToString()) + "','" +
                    sqlStr(dr["DutyOnTime"].ToString()) + "','" +
                    sqlStr(dr["DutyOffTime"].ToString()) + "','" +
                    sqlStr(dr["OTStart"].ToString()) + "','" +
                    sqlStr(dr["OTEnd"].ToString()) + "'," +
                    dr["OTHours"].ToString() + "," +
                    dr["LateMins"].ToString() + "," +
                    dr["EarlyMins"].ToString() + ",'" +
                    sqlStr(dr["ClassStartTime"].ToString()) + "','" +
                    sqlStr(dr["ClassEndTime"].ToString()) + "','" +
                    sqlStr(dr["IsFlex"].ToString()) + "','" +
                    sqlStr(dr["FlexInterval"].ToString()) + "','" +
                    sqlStr(dr["FlexStopTime"].ToString()) + "','" +
                    String.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", Convert.ToDateTime(dr["CalcStart"])) + "','" +
                    String.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", Convert.ToDateTime(dr["CalcEnd"])) + "','" +
                    sqlStr(dr["Desc"].ToString()) + "'," +
                    dr["DutyHours"].ToString() + ",'" +
                    sqlStr(dr["ModifyMan"].ToString()) + "','" +
                    sqlStr(dr["ModifyDate"].ToString()) + "','" +
                    sqlStr(dr["ModifyTime"].ToString()) + "','" +
                    sqlStr(dr["Status_amExt"].ToString()) + "','" +
                    sqlStr(dr["Status_allExt"].ToString()) + "','" +
                    sqlStr(dr["ClassStartMidTime"].ToString()) + "','" +
                    sqlStr(dr["ClassEndMidTime"].ToString()) + "','" +
                    sqlStr(dr["DutyOnMidTime"].ToString()) + "','" +
                    sqlStr(dr["DutyOffMidTime"].ToString()) + "'," +
                    dr["ClassHourPreDay"].ToString() + ",'" +
                    sqlStr(dr["Status_all2"].ToString()) + "','" +
                    sqlStr(dr["Status_am2"].ToString()) + "','" +
                    sqlStr(dr["Status_amExt2"].ToString()) + "','" +
                    sqlStr(dr["Status_allExt2"].ToString()) + "','" +
                    sqlStr(dr["DutyOnTime2"].ToString()) + "','" +
                    sqlStr(dr["DutyOffTime2"].ToString()) + "','" +
                    sqlStr(dr["ClassStartTime2"].ToString()) + "','" +
                    sqlStr(dr["ClassEndTime2"].ToString()) + "'," +
                    dr["AbNormalHours"].ToString() + ")";
                alSQL.Add(strsql);
            }

            // An empty AttReport, for example when the employee was not found, sends nothing and
            // raises nothing. doGenAttend then returns normally with nothing saved.
            if (alSQL.Count > 0)
            {
                try
                {
                    // An exception from the batch is logged and then passed on, so doGenAttend
                    // does not return normally when nothing was saved.
                    op.ExecuteNoQuery(alSQL,true);
                }
                catch (Exception err)
                {
                    // The message goes to the monthly AttLog text file through attErrLog, prefixed
                    // with the method name so the failing step can be told apart in the log.
                    attErrLog("doWriteData:" + err.Message);
                    // A bare throw keeps the original exception and its stack trace for the
                    // caller.
                    throw;
                }

            }
        }

        /// <summary>
        /// 其他參考 Table 改為 DataTable
        /// </summary>
        /// <param name="dtAttStatus"></param>
        /// <param name="dtAttDevice"></param>
        /// <param name="dtClassTable"></param>
        /// <param name="dtClassType"></param>
        /// <param name="dtVacation"></param>
        private void doCollectData(DataTable dtAttStatus, DataTable dtAttDevice,
            DataTable dtClassTable, DataTable dtClassType, DataTable dtVacation)
        {
            // Copy() gives dsAttend its own table, so renaming it and adding it here leaves the
            // caller's DataTable untouched and still usable. The TableName set after the copy is
            // what every later Select relies on. The name passed to the constructor is discarded
            // along with that first instance.
            DataTable dt = new DataTable("AttStatusCode");
            dt = dtAttStatus.Copy();
            dt.TableName = "AttStatusCode";
            dsAttend.Tables.Add(dt);



            //Step2. 將員工的資料收到AttEmp中
            //--Part 1. 取得所有的員工資料清單

            string strsql = "SELECT  Emp.Emp_Id, Emp.Dep_Id, Emp.Emp_No, Emp.Emp_CName,Emp.IsAttend, Dept.name,Emp.ClassTypeNo " +
                " FROM Emp INNER JOIN Dept ON Emp.Dep_Id = Dept.code "
                + "WHERE Emp.IsDelete='1' ";

            // Restricts AttEmp to the employee being processed. Only rows whose IsDelete column is
            // '1' are returned. Because of the INNER JOIN, an employee whose Dep_Id has no
            // matching Dept.code yields no row, and genEmpAttendEmpty then creates no days.
            strsql = strsql + "and Emp.Emp_Id='" + sqlStr(_empid) + "'";


            // This query runs on op's starting connection, before genEmpRecord repoints it at a
            // yearly swipe database.
            DataSet ds = op.ExecuteQuery(strsql);
            ds.Tables[0].TableName = "AttEmp";
            DataTable dt1 = new DataTable("AttEmp");
            dt1 = ds.Tables[0];
            // A DataTable can belong to only one DataSet. It must be removed from the DataSet
            // returned by the query before it can be added to dsAttend, or Tables.Add throws.
            ds.Tables.Remove(dt1);
            dsAttend.Tables.Add(dt1);

            // ********************** 班別 **********************
            DataTable dtClassType1 = new DataTable("AttClassType");
            dtClassType1 = dtClassType.Copy();
            dtClassType1.TableName = "AttClassType";
            dsAttend.Tables.Add(dtClassType1);

            // ********************** 輪班表 **********************
            DataTable dt3 = new DataTable("AttClassTable");
            dt3 = dtClassTable.Copy();
            dt3.TableName = "AttClassTable";
            dsAttend.Tables.Add(dt3);


            // WHERE 1=0 returns no rows but does return AttendReport's column layout. AttReport
            // therefore starts empty with exactly the database's columns, and genEmpAttendEmpty
            // can fill rows that doWriteData later inserts column for column.
            DataSet dsOrg = op.ExecuteQuery("SELECT * FROM AttendReport  WHERE 1=0");

            dsOrg.Tables[0].TableName = "AttReport";
            // EarlyMins1 and EarlyMins2 keep first-shift and second-shift early-leave minutes
            // apart. Every place in genEmpRecord that updates one of them recomputes EarlyMins as
            // their sum.
            DataColumn dc = new DataColumn("EarlyMins1", typeof(Int32));
            DataColumn dc2 = new DataColumn("EarlyMins2", typeof(Int32));

            DataTable dt4 = new DataTable("AttReport");
            dt4 = dsOrg.Tables[0];
            dsOrg.Tables.Remove(dt4);

            // The two extra Int32 columns exist only in memory. genEmpAttendEmpty fills them with
            // 0 so the sums in genEmpRecord never convert a DBNull.
            dt4.Columns.Add(dc);
            dt4.Columns.Add(dc2);

            dsAttend.Tables.Add(dt4);


            //Step4. 將出勤打卡設定檔收到 AttDevice 中
            DataTable dt5 = new DataTable("AttDevice");
            // genEmpRecord reads AttDevice through DeployDevice_Id and IsAttendance to classify
            // swipes. When this table has no rows, every swipe is classified by its time alone.
            dt5 = dtAttDevice.Copy();
            dt5.TableName = "AttDevice";
            dsAttend.Tables.Add(dt5);

            //Step5. 將假別檔收到 AttVac 中
            DataTable dt6 = new DataTable("AttVac");
            // AttVac maps a leave's VacationNo to the VacationTitleName that genEmpVacation writes
            // as the status description.
            dt6 = dtVacation.Copy();
            dt6.TableName = "AttVac";
            dsAttend.Tables.Add(dt6);

            AttendAbsentForm absform = new AttendAbsentForm();

            // The absence query is filtered by employee only. genEmpVacation later keeps just the
            // records whose AbsentMonth equals the start month.
            absform.WhereList.Add("Emp_Id='" + sqlStr(_empid) + "'");
            DataSet dsAbsent = absform.DoSelect();

            DataTable dtAbsent = new DataTable("AttAbs");
            // The selected table is moved out of its own DataSet, renamed AttAbs and added to
            // dsAttend, following the same one-owner rule as AttEmp.
            dtAbsent = dsAbsent.Tables[0];
            dtAbsent.TableName = "AttAbs";
            dsAbsent.Tables.Remove(dtAbsent);
            dsAttend.Tables.Add(dtAbsent);

        }

        /// <summary>
        /// 產生出勤記錄原型, 若有假別, 直接將假別帶入
        /// </summary>
        /// <param name="strStartD"></param>
        /// <param name="strEndD"></param>
        /// <param name="sInEmpId"></param>
        private void genEmpAttendEmpty(string strStartD, string strEndD, string sInEmpId)
        {
            ArrayList alSQL = new ArrayList();

            string sEmpID, sCurrD, sClassTypeNo, sClassStart, sClassEnd,
                sIsflex, sFlexStopTime, sClassStart2, sClassEnd2,
                sClassStartMid, sClassEndMid, sDep_Id, sDepName, sFlexInterval,
                sEmpNo, sEmpName, sIsAttend, sClassType, sdefClassType;
            // These defaults apply only until the first class type is found. The variables are
            // declared outside both loops, so after that first match a value carries over to later
            // days and employees unless a branch assigns it again.
            string sClassHourIsVacation = "", sOverNight = "0", sHourPerDay = "8.0";



            // One AttendReport object is reused for every day. Each field that is later copied
            // into the row is assigned on every pass before the copy, so the object is only a
            // staging area for the values.
            BusinessObjectAccess.AttendReport attend = new AttendReport();


            // AttEmp holds the employee rows found by doCollectData. With no match, nothing is
            // created and the later steps find no AttReport rows to work on.
            if (dsAttend.Tables["AttEmp"].Rows.Count > 0)
            {
                for (int i = 0; i < dsAttend.Tables["AttEmp"].Rows.Count; i++)
                {
                    // 員工號碼/部門代碼/員工姓名/是否打卡
                    sEmpID = dsAttend.Tables["AttEmp"].Rows[i]["Emp_Id"].ToString();
                    sEmpNo = dsAttend.Tables["AttEmp"].Rows[i]["Emp_No"].ToString();
                    sDep_Id = dsAttend.Tables["AttEmp"].Rows[i]["Dep_Id"].ToString();
                    sEmpName = dsAttend.Tables["AttEmp"].Rows[i]["Emp_CName"].ToString();
                    sDepName = dsAttend.Tables["AttEmp"].Rows[i]["name"].ToString();
                    sIsAttend = dsAttend.Tables["AttEmp"].Rows[i]["IsAttend"].ToString();

                    // The employee's own ClassTypeNo is the second choice when the rotation entry
                    // for the day names no existing class type.
                    sdefClassType = dsAttend.Tables["AttEmp"].Rows[i]["ClassTypeNo"].ToString();


                    // Day loop. getNextDate moves sCurrD forward one day. The fixed-width
                    // yyyy/MM/dd text lets string.Compare order the dates, so the loop stops after
                    // strEndD. As a do-while it always runs at least once.
                    sCurrD = strStartD;
                    do
                    {
                        // 找出班別, 先找輪班表, 再找設定表, 再找預設班別
                        DataRow[] drsToClassTable = dsAttend.Tables["AttClassTable"].Select("Emp_Id='" + sEmpID + "' and MonthDate='" + sCurrD.Substring(0, 7) + "'");
                        // The rotation table has one row per employee and month, keyed by
                        // MonthDate in yyyy/MM form (the first seven characters of the date). It
                        // has one column per day, named date1 to date31.
                        if (drsToClassTable.Length > 0)
                        {
                            // The day of the month without its leading zero picks the column. A
                            // date ending in 05 gives Convert.ToInt16 a value of 5 and the column
                            // name date5.
                            string sDay = sCurrD.Substring(8, 2);
                            string sColName = "date" + Convert.ToInt16(sDay).ToString();
                            sClassTypeNo = drsToClassTable[0][sColName].ToString();

                        }
                        else
                        {
                            // With no rotation row for this month the class type is blank. Blank
                            // matches no ClassTypeNo, so the lookup falls through to the employee
                            // default below.
                            sClassTypeNo = "";
                        }

                        sClassType = sClassTypeNo;

                        DataRow[] drsToClassType;
                        drsToClassType = dsAttend.Tables["AttClassType"].Select("ClassTypeNo='" + sClassTypeNo + "'");

                        sClassStart = "";
                        sClassEnd = "";
                        sClassStart2 = "";
                        sClassEnd2 = "";
                        sClassStartMid = "";
                        sClassEndMid = "";

                        // Default window of 240 minutes before class start during which swipes
                        // count for the day. It is replaced by the class type's RangeDutyOn
                        // whenever a class type is found.
                        int iRangeDutyOn = 240;

                        // Fallback order: the rotation table entry, then the employee's own
                        // ClassTypeNo, then the class type flagged IsDefault='1', then blank
                        // values.
                        if (sdefClassType != "" && drsToClassType.Length == 0)
                        {
                            drsToClassType = dsAttend.Tables["AttClassType"].Select("ClassTypeNo='" + sdefClassType + "'");
                        }

                        if (drsToClassType.Length > 0)
                        {
                            // sClassType takes the matched row's number. A day that fell back to
                            // the employee default is therefore stored with that default's
                            // ClassTypeNo, and genEmpRecord later finds the same settings again.
                            sClassType = drsToClassType[0]["ClassTypeNo"].ToString();
                            sOverNight = drsToClassType[0]["IsOverNight"].ToString();
                            sHourPerDay = drsToClassType[0]["HourPerDay"].ToString();
                            sClassHourIsVacation = drsToClassType[0]["IsVacation"].ToString();


                            // The column suffix depends on the weekday number from calcWeekday: 15
                            // for values 1 to 5, and 6 or 7 for those two values. Case 1 has no
                            // body and falls through, so it shares the 15 columns. Any other value
                            // leaves all six times blank.
                            switch (attuty.calcWeekday(sCurrD))
                            {
                                case 1: // Sunday

                                case 2: // MON
                                case 3: // TUE
                                case 4: // Wed
                                case 5: // Thu
                                    sClassStart = drsToClassType[0]["ClassStartTime15"].ToString();
                                    sClassEnd = drsToClassType[0]["ClassEndTime15"].ToString();
                                    sClassStartMid = drsToClassType[0]["ClassStartMidTime15"].ToString();
                                    sClassEndMid = drsToClassType[0]["ClassEndMidTime15"].ToString();
                                    sClassStart2 = drsToClassType[0]["Class2StartTime15"].ToString();
                                    sClassEnd2 = drsToClassType[0]["Class2EndTime15"].ToString();
                                    break;
                                case 6: // FRI
                                    sClassStart = drsToClassType[0]["ClassStartTime6"].ToString();
                                    sClassEnd = drsToClassType[0]["ClassEndTime6"].ToString();
                                    sClassStartMid = drsToClassType[0]["ClassStartMidTime6"].ToString();
                                    sClassEndMid = drsToClassType[0]["ClassEndMidTime6"].ToString();
                                    sClassStart2 = drsToClassType[0]["Class2StartTime6"].ToString();
                                    sClassEnd2 = drsToClassType[0]["Class2EndTime6"].ToString();
                                    break;
                                case 7: // SAT
                                    sClassStart = drsToClassType[0]["ClassStartTime7"].ToString();
                                    sClassEnd = drsToClassType[0]["ClassEndTime7"].ToString();
                                    sClassStartMid = drsToClassType[0]["ClassStartMidTime7"].ToString();
                                    sClassEndMid = drsToClassType[0]["ClassEndMidTime7"].ToString();
                                    sClassStart2 = drsToClassType[0]["Class2StartTime7"].ToString();
                                    sClassEnd2 = drsToClassType[0]["Class2EndTime7"].ToString();
                                    break;
                            }
                            sIsflex = drsToClassType[0]["IsFlex"].ToString();
                            sFlexStopTime = drsToClassType[0]["FlexStopTime"].ToString();
                            sFlexInterval = drsToClassType[0]["FlexInterval"].ToString();
                            // RangeDutyOn must be integer text within the Int16 range. This
                            // conversion sits outside the try block below, so a bad value ends
                            // genEmpAttendEmpty and doGenAttend with an exception instead of
                            // skipping one day.
                            iRangeDutyOn = Convert.ToInt16(drsToClassType[0]["RangeDutyOn"].ToString());

                        }
                        else
                        {
                            // Reached only when neither the rotation entry nor the employee
                            // default names an existing class type. The class type flagged
                            // IsDefault='1' is then used for this day.
                            DataRow[] drDefClassType = dsAttend.Tables["AttClassType"].Select("IsDefault='1'");
                            if (drDefClassType.Length > 0)
                            {
                                sClassType = drDefClassType[0]["ClassTypeNo"].ToString();
                                sClassHourIsVacation = drDefClassType[0]["IsVacation"].ToString();
                                sOverNight = drDefClassType[0]["IsOverNight"].ToString();
                                sHourPerDay = drDefClassType[0]["HourPerDay"].ToString();



                                // This uses the same weekday-to-column mapping as above, including
                                // the fall-through of case 1 to the 15 columns.
                                switch (attuty.calcWeekday(sCurrD))
                                {
                                    case 1: // Sunday

                                    case 2: // MON
                                    case 3: // TUE
                                    case 4: // Wed
                                    case 5: // Thu
                                        sClassStart = drDefClassType[0]["ClassStartTime15"].ToString();
                                        sClassEnd = drDefClassType[0]["ClassEndTime15"].ToString();
                                        sClassStartMid = drDefClassType[0]["ClassStartMidTime15"].ToString();
                                        sClassEndMid = drDefClassType[0]["ClassEndMidTime15"].ToString();
                                        sClassStart2 = drDefClassType[0]["Class2StartTime15"].ToString();
                                        sClassEnd2 = drDefClassType[0]["Class2EndTime15"].ToString();
                                        break;
                                    case 6: // FRI
                                        sClassStart = drDefClassType[0]["ClassStartTime6"].ToString();
                                        sClassEnd = drDefClassType[0]["ClassEndTime6"].ToString();
                                        sClassStartMid = drDefClassType[0]["ClassStartMidTime6"].ToString();
                                        sClassEndMid = drDefClassType[0]["ClassEndMidTime6"].ToString();
                                        sClassStart2 = drDefClassType[0]["Class2StartTime6"].ToString();
                                        sClassEnd2 = drDefClassType[0]["Class2EndTime6"].ToString();
                                        break;
                                    case 7: // SAT
                                        sClassStart = drDefClassType[0]["ClassStartTime7"].ToString();
                                        sClassEnd = drDefClassType[0]["ClassEndTime7"].ToString();
                                        sClassStartMid = drDefClassType[0]["ClassStartMidTime7"].ToString();
                                        sClassEndMid = drDefClassType[0]["ClassEndMidTime7"].ToString();
                                        sClassStart2 = drDefClassType[0]["Class2StartTime7"].ToString();
                                        sClassEnd2 = drDefClassType[0]["Class2EndTime7"].ToString();
                                        break;
                                }
                                sIsflex = drDefClassType[0]["IsFlex"].ToString();
                                sFlexStopTime = drDefClassType[0]["FlexStopTime"].ToString();
                                sFlexInterval = drDefClassType[0]["FlexInterval"].ToString();
                                // Same Int16 rule as above. A non-numeric RangeDutyOn on the
                                // default class type also ends the run with an exception.
                                iRangeDutyOn = Convert.ToInt16(drDefClassType[0]["RangeDutyOn"].ToString());

                            }
                            else
                            {
                                // With no class type at all, every class time is blank, HourPerDay
                                // is 0 and the class number is empty. The start time is then blank
                                // for the date conversion inside the try block.
                                sClassStart = "";
                                sClassEnd = "";
                                sClassStart2 = "";
                                sClassEnd2 = "";
                                sIsflex = "";
                                sFlexInterval = "0";
                                sFlexStopTime = "";
                                sClassType = "";
                                sClassHourIsVacation = "";
                                sHourPerDay = "0";
                            }
                        }

                        // Any failure while building this day's row is caught below and logged.
                        // Only that day is lost, and the loop moves on to the next date.
                        try
                        {
                            //---------------------计算出勤区间
                            string describe = "";


                            // CalcStart is the class start minus the duty range. A start of 08:00
                            // with RangeDutyOn 240 gives 04:00 the same day. A start time that is
                            // blank or not in HH:mm form leaves text that Convert.ToDateTime
                            // cannot parse, so that day gets no AttReport row.
                            DateTime dtBegin = Convert.ToDateTime(sCurrD + " " + sClassStart + ":00");
                            dtBegin = dtBegin.AddMinutes(0 - iRangeDutyOn);

                            DateTime dtEnd;
                            // The calculation window normally ends at 23:59:59 on the same day.
                            // For an overnight class it ends exactly one day after CalcStart. A
                            // 20:00 start with 240 minutes runs from 16:00 to 16:00 the next day.
                            dtEnd = Convert.ToDateTime(sCurrD + " 23:59:59");
                            if (sOverNight == "1")
                            {
                                dtEnd = dtBegin.AddDays(1);
                            }

                            // The business object is filled in full and then copied column by
                            // column into a new AttReport row below.
                            attend.AttendDate = sCurrD;
                            attend.ClassTypeNo = sClassType;
                            attend.Dep_Id = sDep_Id;
                            attend.DepName = sDepName;
                            attend.Desc = "";
                            attend.DutyOffTime = "";
                            attend.DutyOnTime = "";
                            attend.EarlyMins = 0;

                            attend.Emp_CName = sEmpName;
                            attend.Emp_Id = sEmpID;
                            attend.Emp_No = sEmpNo;

                            attend.LateMins = 0;
                            attend.ModifyDate = "";
                            attend.ModifyMan = "";
                            attend.ModifyTime = "";
                            attend.OTEnd = "";
                            attend.OTHours = 0;
                            attend.OTStart = "";
                            attend.DutyOnMidTime = "";
                            attend.DutyOffMidTime = "";
                            attend.DutyOnTime2 = "";
                            attend.DutyOffTime2 = "";
                            attend.ClassStartTime2 = sClassStart2;
                            attend.ClassEndTime2 = sClassEnd2;

                            if (sClassHourIsVacation == "1")
                            {
                                //休假日
                                //status_all=99 and status_am=99

                                DataRow[] drsStatus = dsAttend.Tables["AttStatusCode"].Select("statuscode='99'");
                                // The description comes from AttStatusCode. If code 99 is missing
                                // there, the status is still set and the description stays empty.
                                // genEmpRecord skips any half already at 99, so swipes never
                                // change this day.
                                if (drsStatus.Length > 0)
                                    describe = drsStatus[0]["statusname"].ToString();
                                attend.Status_all = "99";
                                attend.Status_am = "99";
                                attend.Stauts_allext = describe;
                                attend.Stauts_amext = describe;

                                attend.AbNormalHours = 0;
                                // The second-shift status columns are filled only when the class
                                // type defines a second start time. Otherwise they stay blank, and
                                // genEmpRecord sees that the day has no second shift.
                                if (attend.ClassStartTime2.Length > 0)
                                {
                                    attend.Status_all2 = "99";
                                    attend.Status_am2 = "99";
                                    attend.Status_allExt2 = describe;
                                    attend.Status_amExt2 = describe;
                                }
                                else
                                {
                                    attend.Status_all2 = "";
                                    attend.Status_am2 = "";
                                    attend.Status_allExt2 = "";
                                    attend.Status_amExt2 = "";
                                }


                            }
                            else
                            {
                                // For employees marked IsAttend '0', AbNormalHours starts at 0.
                                // calcdutyhours runs only after clock-out swipes, so such rows
                                // keep DutyHours 0 unless a swipe arrives.
                                if (sIsAttend == "0")
                                {
                                    //当天为工作日,且该员工不打卡
                                    //status_all=00 and status_am=00
                                    DataRow[] drsStatus = dsAttend.Tables["AttStatusCode"].Select("statuscode='00'");
                                    if (drsStatus.Length > 0)
                                        describe = drsStatus[0]["statusname"].ToString();

                                    attend.Status_all = "00";
                                    attend.Status_am = "00";
                                    attend.Stauts_allext = describe;
                                    attend.Stauts_amext = describe;
                                    attend.AbNormalHours = 0;
                                    if (attend.ClassStartTime2.Length > 0)
                                    {
                                        attend.Status_all2 = "00";
                                        attend.Status_am2 = "00";
                                        attend.Status_allExt2 = describe;
                                        attend.Status_amExt2 = describe;
                                    }
                                    else
                                    {
                                        attend.Status_all2 = "";
                                        attend.Status_am2 = "";
                                        attend.Status_allExt2 = "";
                                        attend.Status_amExt2 = "";
                                    }
                                }
                                else
                                {
                                    //该员工是打卡, 预设为异常
                                    //status_all=05 and status_am=05
                                    DataRow[] drsStatus = dsAttend.Tables["AttStatusCode"].Select("statuscode='05'");
                                    if (drsStatus.Length > 0)
                                        describe = drsStatus[0]["statusname"].ToString();
                                    attend.Status_all = "05";
                                    attend.Status_am = "05";
                                    attend.Stauts_allext = describe;
                                    attend.Stauts_amext = describe;

                                    // A swiping employee starts with the whole day counted as
                                    // abnormal: HourPerDay 8.0 gives 8 abnormal hours until
                                    // calcdutyhours recomputes them from swipes. HourPerDay must
                                    // parse as a decimal, or the day is logged and skipped.
                                    attend.AbNormalHours = Convert.ToDecimal(sHourPerDay);

                                    if (attend.ClassStartTime2.Length > 0)
                                    {
                                        attend.Status_all2 = "05";
                                        attend.Status_am2 = "05";
                                        attend.Status_allExt2 = describe;
                                        attend.Status_amExt2 = describe;
                                    }
                                    else
                                    {
                                        attend.Status_all2 = "";
                                        attend.Status_am2 = "";
                                        attend.Status_allExt2 = "";
                                        attend.Status_amExt2 = "";
                                    }
                                }
                            }


                            attend.CalcEnd = dtEnd;
                            attend.CalcStart = dtBegin;
                            attend.ClassEndTime = sClassEnd;
                            attend.ClassStartTime = sClassStart;
                            attend.ClassStartMidTime = sClassStartMid;
                            attend.ClassEndMidTime = sClassEndMid;
                            attend.FlexInterval = sFlexInterval;
                            attend.FlexStopTime = sFlexStopTime;
                            attend.IsFlex = sIsflex;
                            // DutyHours starts at 0. Only calcdutyhours sets it, after a clock-out
                            // swipe.
                            attend.DutyHours = 0;

                            // Rows.Add() with no arguments appends an empty row at once. If an
                            // assignment below fails, a partly filled row stays in AttReport and
                            // is still inserted by doWriteData.
                            DataRow dr = dsAttend.Tables["AttReport"].Rows.Add();

                            dr["Emp_Id"] = sEmpID;
                            dr["AttendDate"] = sCurrD;
                            dr["Emp_No"] = sEmpNo;
                            dr["Emp_CName"] = sEmpName;
                            dr["Dep_Id"] = sDep_Id;
                            dr["DepName"] = sDepName;
                            dr["ClassTypeNo"] = sClassType;
                            dr["Status_all"] = attend.Status_all;
                            dr["Status_am"] = attend.Status_am;
                            dr["DutyOnTime"] = attend.DutyOnTime;
                            dr["DutyOffTime"] = attend.DutyOffTime;
                            dr["OTStart"] = attend.OTStart;
                            dr["OTEnd"] = attend.OTEnd;
                            dr["OTHours"] = attend.OTHours;
                            dr["LateMins"] = attend.LateMins;
                            dr["EarlyMins"] = attend.EarlyMins;
                            dr["ClassStartTime"] = attend.ClassStartTime;
                            dr["ClassEndTime"] = attend.ClassEndTime;
                            dr["IsFlex"] = attend.IsFlex;
                            dr["FlexInterval"] = attend.FlexInterval;
                            dr["FlexStopTime"] = attend.FlexStopTime;
                            // CalcStart and CalcEnd are stored as formatted text. genEmpRecord and
                            // doWriteData convert them back with Convert.ToDateTime, so the format
                            // must stay parseable.
                            dr["CalcStart"] = String.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", attend.CalcStart);
                            dr["CalcEnd"] = String.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", attend.CalcEnd);
                            dr["Desc"] = attend.Desc;
                            dr["DutyHours"] = attend.DutyHours;
                            dr["ModifyMan"] = attend.ModifyMan;
                            dr["ModifyDate"] = attend.ModifyDate;
                            dr["ModifyTime"] = attend.ModifyTime;
                            dr["status_amext"] = attend.Stauts_amext;
                            dr["status_allext"] = attend.Stauts_allext;
                            dr["ClassStartMidTime"] = attend.ClassStartMidTime;
                            dr["ClassEndMidTime"] = attend.ClassEndMidTime;
                            dr["DutyOnMidTime"] = attend.DutyOnMidTime;
                            dr["DutyOffMidTime"] = attend.DutyOffMidTime;
                            // ClassHourPreDay stores the class hours per day. calcdutyhours uses
                            // it for the full-day case and as the cap on worked hours.
                            dr["ClassHourPreDay"] = sHourPerDay;
                            dr["AbNormalHours"] = attend.AbNormalHours;
                            // Both early-leave parts start at 0, because genEmpRecord adds them
                            // with Convert.ToInt32, which throws on DBNull.
                            dr["EarlyMins1"] = 0;
                            dr["EarlyMins2"] = 0;

                            // genEmpRecord tests ClassStartTime2 to decide whether to compute
                            // second-shift boundaries. Blanking all second-shift columns here
                            // keeps that test false for single-shift days.
                            if (attend.ClassStartTime2.Length > 0)
                            {
                                dr["Status_all2"] = attend.Status_all2;
                                dr["Status_am2"] = attend.Status_am2;
                                dr["Status_allExt2"] = attend.Status_allExt2;
                                dr["Status_amExt2"] = attend.Status_amExt2;
                                dr["DutyOnTime2"] = attend.DutyOnTime2;
                                dr["DutyOffTime2"] = attend.DutyOffTime2;
                                dr["ClassStartTime2"] = attend.ClassStartTime2;
                                dr["ClassEndTime2"] = attend.ClassEndTime2;
                            }
                            else
                            {
                                dr["Status_all2"] = "";
                                dr["Status_am2"] = "";
                                dr["Status_allExt2"] = "";
                                dr["Status_amExt2"] = "";
                                dr["DutyOnTime2"] = "";
                                dr["DutyOffTime2"] = "";
                                dr["ClassStartTime2"] = "";
                                dr["ClassEndTime2"] = "";
                            }
                        }
                        catch (Exception ex)
                        {
                            // The log line carries only the exception message, not the date or
                            // employee, so a failing day is recognised by its missing row.
                            attErrLog("genEmpAttendEmpty:" + ex.Message);
                        }
                        // getNextDate is expected to return the next day in the same yyyy/MM/dd
                        // form, since the while condition compares the text with strEndD.
                        sCurrD = attuty.getNextDate(sCurrD, 1); //日期推下一天
                    }
                    while (string.Compare(sCurrD, strEndD) <= 0);

                }

            }

        }

        /// <summary>
        /// 檢查假別的功能
        /// </summary>
        /// <param name="strStartD"></param>
        /// <param name="strEndD"></param>
        /// <param name="sInEmpId"></param>
        public void genEmpVacation(string strStartD, string strEndD, string sInEmpId)
        {
            // 先找出該月的所有請假記錄
            string strStartMonth = strStartD.Substring(0, 7);
            // Only leave records whose AbsentMonth equals the start month, as yyyy/MM text, are
            // used. For a range that spans two months, no leave is applied to days in the later
            // month.
            DataRow[] drsAbsent = dsAttend.Tables["AttAbs"].Select("AbsentMonth='" + strStartMonth + "'");

            if (drsAbsent.Length > 0)
            {
                // 先以每一請假單來做處理
                foreach (DataRow drAbsent in drsAbsent)
                {
                    string sEmpID, sAbsentMonth, sAbsent_BegDate, sAbsent_EndDate, sAbsentStatus, sAbsentVacationCode;
                    string sAbsentVacationName = "";
                    sEmpID = drAbsent["Emp_Id"].ToString();
                    sAbsentMonth = drAbsent["AbsentMonth"].ToString();
                    sAbsent_BegDate = drAbsent["AbsentStartDate"].ToString();
                    sAbsent_EndDate = drAbsent["AbsentEndDate"].ToString();
                    sAbsentStatus = drAbsent["AbsentStatus"].ToString();
                    sAbsentVacationCode = drAbsent["Absent_Code"].ToString();



                    // The leave name from AttVac becomes the status description. With no matching
                    // VacationNo the description stays blank, but the status is still changed.
                    DataRow[] drsVacType = dsAttend.Tables["AttVac"].Select("VacationNo='" + sAbsentVacationCode + "'");
                    if (drsVacType.Length > 0)
                        sAbsentVacationName = drsVacType[0]["VacationTitleName"].ToString();

                    // Equal start and end mean a single day of leave. AbsentStartDate and
                    // AbsentEndDate hold only the day of the month, which is joined to AbsentMonth
                    // below.
                    if (string.Compare(sAbsent_BegDate, sAbsent_EndDate) == 0)
                    {   //單日假別
                        // Month yyyy/MM and day 05 give yyyy/MM/05, the same form AttendDate uses.
                        // A day stored without its leading zero would match no row.
                        string sAbsMonthDate = sAbsentMonth + "/" + sAbsent_BegDate;
                        string strMsg = "";
                        // Single-day leave that falls on a rest day in the rotation table is
                        // switched to status 8. No case below handles 8, so the row keeps its
                        // rest-day status. IsOffDay reads the database itself, not dsAttend.
                        if (IsOffDay(sAbsMonthDate, sInEmpId))
                        {
                            sAbsentStatus = "8";

                        }

                        // Rows are matched on employee and exact AttendDate text. A day that
                        // genEmpAttendEmpty failed to create is silently skipped.
                        DataRow[] drsAttend = dsAttend.Tables["AttReport"].Select("emp_id='" + sEmpID + "' and AttendDate='" + sAbsMonthDate + "'");
                        if (drsAttend.Length > 0)
                        {
                            // AbsentStatus selects which status pairs are set to 03 with the leave
                            // name: 1 sets the am pair, 2 the all pair, and 3 and 4 both
                            // first-shift pairs. 5 sets both second-shift pairs and 6 all four
                            // pairs. Any other value changes nothing.
                            switch (sAbsentStatus)
                            {
                                case "1":


                                    if (drsAttend.Length > 0)
                                    {
                                        drsAttend[0]["Status_amExt"] = sAbsentVacationName;
                                        drsAttend[0]["Status_am"] = "03";
                                    }
                                    break;
                                case "2":

                                    if (drsAttend.Length > 0)
                                    {
                                        drsAttend[0]["Status_allExt"] = sAbsentVacationName;
                                        drsAttend[0]["Status_all"] = "03";
                                    }
                                    break;
                                case "3":
                                case "4": // 全天假別
                                    if (drsAttend.Length > 0)
                                    {
                                        drsAttend[0]["Status_allExt"] = sAbsentVacationName;
                                        drsAttend[0]["Status_all"] = "03";
                                        drsAttend[0]["Status_amExt"] = sAbsentVacationName;
                                        drsAttend[0]["Status_am"] = "03";
                                    }

                                    break;
                                case "5":
                                    if (drsAttend.Length > 0)
                                    {
                                        drsAttend[0]["Status_allExt2"] = sAbsentVacationName;
                                        drsAttend[0]["Status_all2"] = "03";
                                        drsAttend[0]["Status_amExt2"] = sAbsentVacationName;
                                        drsAttend[0]["Status_am2"] = "03";
                                    }
                                    break;
                                case "6":

                                    if (drsAttend.Length > 0)
                                    {
                                        drsAttend[0]["Status_allExt"] = sAbsentVacationName;
                                        drsAttend[0]["Status_all"] = "03";
                                        drsAttend[0]["Status_amExt"] = sAbsentVacationName;
                                        drsAttend[0]["Status_am"] = "03";
                                        drsAttend[0]["Status_allExt2"] = sAbsentVacationName;
                                        drsAttend[0]["Status_all2"] = "03";
                                        drsAttend[0]["Status_amExt2"] = sAbsentVacationName;
                                        drsAttend[0]["Status_am2"] = "03";
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {   // 一次請數日
                        // Multi-day leave walks day by day from the start day to the end day
                        // within AbsentMonth. Each day found gets the same marking. Only statuses
                        // 1, 2 and 3 are handled here, and rest days are not checked.
                        do
                        {
                            // The date is rebuilt for each day from AbsentMonth and the current
                            // two-digit day, in the same form as AttendDate.
                            string sAbsMonthDate = sAbsentMonth + "/" + sAbsent_BegDate;
                            string strMsg = "";
                            DataRow[] drsAttend = dsAttend.Tables["AttReport"].Select("emp_id='" + sEmpID + "' and AttendDate='" + sAbsMonthDate + "'");
                            if (drsAttend.Length > 0)
                            {
                                switch (sAbsentStatus)
                                {
                                    case "1":

                                        if (drsAttend.Length > 0)
                                        {
                                            drsAttend[0]["Status_amExt"] = sAbsentVacationName;
                                            drsAttend[0]["Status_am"] = "03";
                                        }
                                        break;
                                    case "2":

                                        if (drsAttend.Length > 0)
                                        {
                                            drsAttend[0]["Status_allExt"] = sAbsentVacationName;
                                            drsAttend[0]["Status_all"] = "03";
                                        }
                                        break;
                                    case "3":
                                        if (drsAttend.Length > 0)
                                        {
                                            drsAttend[0]["Status_allExt"] = sAbsentVacationName;
                                            drsAttend[0]["Status_all"] = "03";
                                            drsAttend[0]["Status_amExt"] = sAbsentVacationName;
                                            drsAttend[0]["Status_am"] = "03";
                                        }
                                        break;

                                    default:
                                        break;

                                }
                            }
                            // The next day is formatted as two-digit text, so 09 becomes 10 and
                            // string.Compare keeps working. Non-numeric day text throws here, and
                            // genEmpVacation has no catch. As a do-while, the loop handles the
                            // start day even if the end day is earlier.
                            sAbsent_BegDate = string.Format("{0:00}", Convert.ToInt16(sAbsent_BegDate) + 1);
                        }
                        while (string.Compare(sAbsent_BegDate, sAbsent_EndDate) <= 0);

                    }


                }
            }
        }

        /// <summary>
        /// 依據人事考勤主檔的出入記錄來核對
        /// </summary>
        /// <param name="strStartD"></param>
        /// <param name="strEndD"></param>
        /// <param name="sInEmpId"></param>
        public void genEmpRecord(string strStartD, string strEndD, string sInEmpId)
        {
            // sDate walks from the start to the end date. Each swipe is matched to the AttReport
            // row whose AttendDate equals sDate, so a swipe is only considered for the day being
            // processed.
            string sDate = strStartD;
            string strsql = "";
            string strEmpCtl = "";
            string sIsflex = "";

            string sEmp_ID, sSwipTime, sSwipTimeHour, sShift, sScattend;
            string sDutyon, sDutyoff;

            int iFlexminsAdd = 0;

            do
            {  // 跑起始日期到終結日期


                try
                {
                    // 採用每一年一個DB
                    string strPubEvent = CommLibrary.clHAMSConnection.HamsPath + "HAMS_" + sDate.Substring(0, 4) + ".mdb";
                    // The swipe database is chosen by the year of sDate: HAMS_ plus the four-digit
                    // year plus .mdb, under HamsPath. op is repointed every day, which is why
                    // doWriteData resets it.
                    string srcSql = "";
                    op.ConnStr = string.Format(CommLibrary.clHAMSConnection.HAMSFileString, strPubEvent);

                    // 請假記錄的處理由 SQL 發揮, 因此這邊就不再處理請假記錄
                    // 由於iStar 會有 99 發生, 因此這邊加上 LEN(personID) > 0,  因為 99 的人員編號是 空白
                    srcSql = "SELECT * FROM PubEvent WHERE eventDate BETWEEN '" + sqlStr(sDate) + "' AND '" +
                        sqlStr(attuty.getNextDate(sDate, 1)) + "' AND LEN(personID) > 0 AND personID='" + sqlStr(sInEmpId) + "' " +
                        "ORDER BY personID ASC, eventdate+eventTime ASC";
                    // The query covers sDate through the next day, so an overnight class also sees
                    // early-morning swipes. Rows come sorted by date and time. The handlers rely
                    // on that order: the first qualifying clock-in is kept and later clock-outs
                    // overwrite earlier ones.
                    DataSet ds = op.ExecuteQuery(srcSql);

                    if (ds.Tables[0].Rows.Count > 0) // 讀取打卡紀錄
                    {
                        // One clAttendInfo per day carries the computed boundaries between swipes.
                        // Its time fields are reloaded from the row for each swipe, but optional
                        // ones are assigned only when the row holds a value.
                        clAttendInfo clattinfo = new clAttendInfo();
                        string strTmpID = "";

                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            string deviceID = ds.Tables[0].Rows[i]["deviceID"].ToString();
                            // Looks up IsAttendance for the swipe's device. Value 1 counts as
                            // clock-in, 2 as clock-out and 3 is decided by time. An empty result
                            // skips the swipe, but only when AttDevice has rows.
                            string sScattflag = attuty.dataTableFind(dsAttend.Tables["AttDevice"], "DeployDevice_Id", "IsAttendance", deviceID);

                            //---------------------
                            sEmp_ID = ds.Tables[0].Rows[i]["personID"].ToString(); //讀取員工編號
                            if (sEmp_ID == "" || sEmp_ID == null) // 員工編號是空的
                            {
                                // 考虑人员资料异动, 因此只能采用读取时再行判别
                                continue;
                            }
                            // Only the HH:mm part of eventTime is kept. DtSwip always falls on a
                            // whole minute, and times stored on the row are HH:mm text.
                            sSwipTime = ds.Tables[0].Rows[i]["eventTime"].ToString().Substring(0, 5);
                            DateTime DtSwip = Convert.ToDateTime(ds.Tables[0].Rows[i]["eventDate"].ToString() + " " + sSwipTime + ":00");


                            //----------------------------------
                            BusinessObjectAccess.Operation OP = new BusinessObjectAccess.Operation();


                            //----------------
                            // 取出設定檔資料
                            DataRow[] drsAttend = dsAttend.Tables["AttReport"].Select("Emp_Id='" + sEmp_ID + "' and AttendDate='" + sDate + "'");

                            sDutyon = "";
                            sDutyoff = "";


                            // Without a row for this day, for example when genEmpAttendEmpty
                            // logged an error for it, the swipe is ignored.
                            if (drsAttend.Length > 0)
                            {
                                DataRow[] classset = dsAttend.Tables["AttClassType"].Select("ClassTypeNo='" + drsAttend[0]["ClassTypeNo"].ToString() + "'");
                                // The row's ClassTypeNo must exist in AttClassType. Rows stored
                                // with a blank class type never get any swipe processing.
                                if (classset.Length > 0) //設定不為空
                                {
                                    //上下班時間判斷
                                    clattinfo.Dtbegintime = Convert.ToDateTime(drsAttend[0]["CalcStart"]);
                                    // Class start is placed on sDate, while the off time below
                                    // takes CalcEnd's date. For an overnight class this puts the
                                    // off time on the next day, after the start.
                                    clattinfo.Dtclass1dutyon = Convert.ToDateTime(sDate + " " + drsAttend[0]["ClassStartTime"].ToString() + ":00");

                                    // Seconds are set to :00 for starts and :59 for ends, so an
                                    // end bound includes its whole minute: a 17:00 off time
                                    // compares as 17:00:59.
                                    clattinfo.Dtclass1flexstop = Convert.ToDateTime(sDate + " " + drsAttend[0]["FlexStopTime"].ToString() + ":59");
                                    clattinfo.Dtclass1latestart = Convert.ToDateTime(sDate + " " + classset[0]["LateStartTime"].ToString() + ":00");



                                    // Times already recorded on the row are loaded back. The
                                    // first-swipe and last-swipe tests then see the earlier swipes
                                    // of the same day.
                                    if (drsAttend[0]["DutyOnTime"].ToString().Length > 0) clattinfo.Dtclass1swipon = Convert.ToDateTime(sDate + " " + drsAttend[0]["DutyOnTime"].ToString() + ":00");
                                    if (drsAttend[0]["DutyOffTime"].ToString().Length > 0) clattinfo.Dtclass1swipoff = Convert.ToDateTime(sDate + " " + drsAttend[0]["DutyOffTime"].ToString() + ":59");
                                    if (drsAttend[0]["DutyOnTime2"].ToString().Length > 0) clattinfo.Dtclass2swipon = Convert.ToDateTime(sDate + " " + drsAttend[0]["DutyOnTime2"].ToString() + ":00");
                                    if (drsAttend[0]["DutyOffTime2"].ToString().Length > 0) clattinfo.Dtclass2swipoff = Convert.ToDateTime(sDate + " " + drsAttend[0]["DutyOffTime2"].ToString() + ":59");
                                    if (drsAttend[0]["DutyOnMidTime"].ToString().Length > 0) clattinfo.Dtclass1midswipon = Convert.ToDateTime(sDate + " " + drsAttend[0]["DutyOnMidTime"].ToString() + ":00");
                                    if (drsAttend[0]["DutyOffMidTime"].ToString().Length > 0) clattinfo.Dtclass1midswipoff = Convert.ToDateTime(sDate + " " + drsAttend[0]["DutyOffMidTime"].ToString() + ":59");

                                    if (drsAttend[0]["OTStart"].ToString().Length > 0) clattinfo.DtOTstarttime = Convert.ToDateTime(sDate + " " + drsAttend[0]["OTStart"].ToString() + ":00");
                                    if (drsAttend[0]["OTEnd"].ToString().Length > 0)
                                    {
                                        clattinfo.DtOTendtime = Convert.ToDateTime(sDate + " " + drsAttend[0]["OTEnd"].ToString() + ":59");
                                        // An overtime end earlier than its start is taken to cross
                                        // midnight and is moved one day forward.
                                        if (drsAttend[0]["OTStart"].ToString().Length > 0 && clattinfo.DtOTendtime < clattinfo.DtOTstarttime)
                                        {
                                            clattinfo.DtOTendtime = clattinfo.DtOTendtime.AddDays(1);
                                        }
                                    }
                                    // The late-window end is first placed on CalcStart's date. If
                                    // that is before the late start, it is moved to CalcEnd's
                                    // date, which handles a late window that crosses midnight on
                                    // an overnight class.
                                    clattinfo.Dtclass1lateend = Convert.ToDateTime(String.Format("{0:yyyy\\/MM\\/dd}",
                                        Convert.ToDateTime(drsAttend[0]["CalcStart"])) + " " + classset[0]["LateEndTime"].ToString() + ":59");
                                    if (clattinfo.Dtclass1lateend < clattinfo.Dtclass1latestart)
                                    {
                                        clattinfo.Dtclass1lateend = Convert.ToDateTime(String.Format("{0:yyyy\\/MM\\/dd}", Convert.ToDateTime(drsAttend[0]["CalcEnd"])) + " " + classset[0]["LateEndTime"].ToString() + ":59");
                                    }

                                    // The off time is recomputed on every swipe. This also undoes
                                    // the FlexMins shift that calcdutyhours applies to this same
                                    // object.
                                    clattinfo.Dtclass1dutyoff = Convert.ToDateTime(String.Format("{0:yyyy\\/MM\\/dd}", Convert.ToDateTime(drsAttend[0]["CalcEnd"])) + " " + drsAttend[0]["ClassEndTime"].ToString() + ":59");
                                    try
                                    {
                                        // A mid time that sorts at or after the class start as
                                        // HH:mm text stays on sDate, otherwise it moves to
                                        // CalcEnd's date. A blank or bad value throws, and the
                                        // empty catch leaves the property with whatever it held
                                        // before.
                                        if (drsAttend[0]["ClassStartMidTime"].ToString().CompareTo(drsAttend[0]["ClassStartTime"].ToString()) >= 0)
                                            clattinfo.Dtclass1midon = Convert.ToDateTime(sDate + " " + drsAttend[0]["ClassStartMidTime"].ToString() + ":00");
                                        else
                                            clattinfo.Dtclass1midon = Convert.ToDateTime(String.Format("{0:yyyy\\/MM\\/dd}", Convert.ToDateTime(drsAttend[0]["CalcEnd"])) + " " + drsAttend[0]["ClassStartMidTime"].ToString() + ":00");
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        // The end of the midday break is placed the same way, with
                                        // :59 seconds so the whole last minute belongs to the
                                        // break.
                                        if (drsAttend[0]["ClassEndMidTime"].ToString().CompareTo(drsAttend[0]["ClassStartTime"].ToString()) >= 0)
                                            clattinfo.Dtclass1midoff = Convert.ToDateTime(sDate + " " + drsAttend[0]["ClassEndMidTime"].ToString() + ":59");
                                        else
                                            clattinfo.Dtclass1midoff = Convert.ToDateTime(String.Format("{0:yyyy\\/MM\\/dd}", Convert.ToDateTime(drsAttend[0]["CalcEnd"])) + " " + drsAttend[0]["ClassEndMidTime"].ToString() + ":59");

                                    }
                                    catch
                                    {
                                    }
                                    int iBeginmins = 0;
                                    int iEarlymins = 0;
                                    double dEarlymins = 0;

                                    // RangeDutyOn, EarlyLeave and FlexInterval must be integer
                                    // text within the Int16 range. Otherwise the exception reaches
                                    // the outer catch and ends processing of this day's remaining
                                    // swipes.
                                    iBeginmins = Convert.ToInt16(classset[0]["RangeDutyOn"].ToString());
                                    clattinfo.Ibeginmins = iBeginmins;

                                    iEarlymins = Convert.ToInt16(classset[0]["EarlyLeave"].ToString());
                                    clattinfo.Iearlymins = iEarlymins;


                                    iFlexminsAdd = Convert.ToInt16(classset[0]["FlexInterval"].ToString());
                                    clattinfo.Iflexmins = iFlexminsAdd;

                                    sIsflex = classset[0]["IsFlex"].ToString();

                                    // docheckclass2 runs here, before Bisclass2active is read two
                                    // lines below.
                                    clattinfo.docheckclass2();
                                    // Dtclass1midtime separates clock-in from clock-out for
                                    // time-based classification. It is the class start moved by
                                    // half of what calcTimeDiff reports for start and off time.
                                    // For an 08:00–17:00 class with a 540-minute span it lands at
                                    // 12:30.
                                    clattinfo.Dtclass1midtime = clattinfo.Dtclass1dutyon.AddMinutes(attuty.calcTimeDiff(clattinfo.Dtclass1dutyon, clattinfo.Dtclass1dutyoff) / 2);
                                    if (!clattinfo.Bisclass2active)
                                    {

                                        // With no active second shift and a real midday break, the
                                        // split point moves to one minute after the break ends
                                        // once the recorded clock-out is not earlier than it.
                                        // Swipes up to the end of the break then fall before the
                                        // split.
                                        if (clattinfo.Dtclass1midoff > clattinfo.Dtclass1midon
                                            && clattinfo.Dtclass1midtime <= clattinfo.Dtclass1swipoff)
                                        {
                                            clattinfo.Dtclass1midtime = clattinfo.Dtclass1midoff.AddMinutes(1);
                                        }
                                    }


                                    // Flexible classes allow leaving later by the flex interval.
                                    // Off time 17:00:59 with EarlyLeave 30 and FlexInterval 15
                                    // gives 16:45:59. Without flex it gives 16:30:59.
                                    if (sIsflex == "1")
                                    {
                                        clattinfo.Bisflex = true;
                                        clattinfo.Dtclass1early = clattinfo.Dtclass1dutyoff.AddMinutes(0 - clattinfo.Iearlymins + clattinfo.Iflexmins);
                                    }
                                    else
                                    {
                                        clattinfo.Bisflex = false;
                                        clattinfo.Dtclass1early = clattinfo.Dtclass1dutyoff.AddMinutes(0 - clattinfo.Iearlymins);
                                    }

                                    clattinfo.Dtendtime = Convert.ToDateTime(drsAttend[0]["CalcEnd"]);





                                    strTmpID = drsAttend[0]["Emp_ID"].ToString();
                                    sDutyon = drsAttend[0]["DutyOnTime"].ToString();
                                    sDutyoff = drsAttend[0]["DutyOffTime"].ToString();
                                    sSwipTimeHour = DtSwip.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                                    sShift = "";
                                    sScattend = "";

                                    // Swipes outside CalcStart to CalcEnd are ignored for this
                                    // day. Because the query also covers the next day, they may
                                    // still fall inside the following day's window when that day
                                    // is processed.
                                    if (DtSwip >= clattinfo.Dtbegintime && DtSwip <= clattinfo.Dtendtime) // 打卡時間在計算區間內
                                    {
                                        if (ds.Tables[0].Rows[i]["eventshift"].ToString() == "04" || ds.Tables[0].Rows[i]["eventshift"].ToString() == "4")    //加班
                                        {
                                            // An eventshift of 04 or 4 marks an overtime start.
                                            // The earliest such swipe is kept, and OTStart is
                                            // rewritten as HH:mm.
                                            if (DtSwip < clattinfo.DtOTstarttime || clattinfo.DtOTstarttime == DateTime.MinValue)
                                                clattinfo.DtOTstarttime = DtSwip;
                                            drsAttend[0]["OTStart"] = clattinfo.DtOTstarttime.ToString("HH:mm");
                                        }
                                        if (ds.Tables[0].Rows[i]["eventshift"].ToString() == "05" || ds.Tables[0].Rows[i]["eventshift"].ToString() == "5")    //加班離開
                                        {
                                            // An overtime end keeps the latest swipe. Hours are
                                            // computed only once a start exists: a 90-minute gap
                                            // gives 1.5, written with one decimal.
                                            if (DtSwip > clattinfo.DtOTendtime || clattinfo.DtOTendtime == DateTime.MinValue)
                                                clattinfo.DtOTendtime = DtSwip;
                                            drsAttend[0]["OTEnd"] = clattinfo.DtOTendtime.ToString("HH:mm");
                                            if (clattinfo.DtOTstarttime != DateTime.MinValue)
                                            {


                                                // An overtime start earlier than the class start is
                                                // moved one day forward before the difference is
                                                // taken.
                                                if (clattinfo.DtOTstarttime < clattinfo.Dtclass1dutyon)
                                                {
                                                    clattinfo.DtOTstarttime = clattinfo.DtOTstarttime.AddDays(1);
                                                }
                                                double dOTmin = attuty.calcTimeDiff(clattinfo.DtOTendtime, clattinfo.DtOTstarttime);
                                                clattinfo.dOTHours = Convert.ToDecimal(dOTmin / 60);
                                                drsAttend[0]["OTHours"] = clattinfo.dOTHours.ToString("0.0");
                                            }
                                        }

                                        //--转判断第一二班次

                                        if (drsAttend[0]["ClassStartTime2"].ToString().Length > 0)
                                        {
                                            // Second-shift boundaries are set only when the row
                                            // has a second start. Otherwise the Dtclass2 fields
                                            // keep earlier values, and the time rules compare
                                            // against them only when IsShift2 is 1.
                                            clattinfo.Dtclass2dutyon = Convert.ToDateTime(sDate + " " + drsAttend[0]["ClassStartTime2"].ToString() + ":00");
                                            clattinfo.Dtclass2dutyoff = Convert.ToDateTime(sDate + " " + drsAttend[0]["ClassEndTime2"].ToString() + ":00");
                                            // Dtclass2begintime lies between the first-shift off
                                            // time and the second-shift start, moved from the
                                            // first off time by half the gap calcTimeDiff reports.
                                            // Swipes from there up to Dtclass2midtime count as
                                            // second-shift clock-in.
                                            clattinfo.Dtclass2begintime = clattinfo.Dtclass1dutyoff.AddMinutes(attuty.calcTimeDiff(clattinfo.Dtclass2dutyon, clattinfo.Dtclass1dutyoff) / 2);

                                            clattinfo.Dtclass2midtime = clattinfo.Dtclass2dutyon.AddMinutes(attuty.calcTimeDiff(clattinfo.Dtclass2dutyon, clattinfo.Dtclass2dutyoff) / 2);

                                            // The second shift's early-leave bound uses EarlyLeave
                                            // only, without the flex interval used for the first
                                            // shift.
                                            clattinfo.Dtclass2early = clattinfo.Dtclass2dutyoff.AddMinutes(0 - clattinfo.Iearlymins);
                                            clattinfo.Dtclass2latestart = Convert.ToDateTime(sDate + " " + classset[0]["Late2StartTime"].ToString() + ":00");
                                            clattinfo.Dtclass2lateend = Convert.ToDateTime(sDate + " " + classset[0]["Late2EndTime"].ToString() + ":59");


                                        }

                                        string strClass2isshift = classset[0]["IsShift2"].ToString();
                                        // With IsShift2 set, the time rules can produce
                                        // second-shift clock-in or clock-out, and calcdutyhours
                                        // adds second-shift time. Otherwise every afternoon swipe
                                        // counts as a first-shift clock-out.
                                        if (strClass2isshift == "1")
                                        {
                                            clattinfo.Isshift2 = true;
                                        }
                                        else
                                        {
                                            clattinfo.Isshift2 = false;
                                        }
                                        //--

                                        clattinfo.HourMidReset = Convert.ToInt16(Convert.ToDecimal((classset[0]["HourMidRest"].ToString().Length > 0 ? classset[0]["HourMidRest"].ToString() : "0")));

                                        int i1 = 0;
                                        BusinessObjectAccess.Operation opr = new BusinessObjectAccess.Operation();

                                        // 判斷打卡時間係為上班還是下班

                                        if (dsAttend.Tables["AttDevice"].Rows.Count > 0)
                                        {
                                            // Device flags decide first. An unknown device skips
                                            // the swipe through continue, so nothing later runs
                                            // for it, including calcdutyhours.
                                            if (sScattflag == "1")
                                            {
                                                sScattend = "上班";

                                            }
                                            else if (sScattflag == "2")
                                            {
                                                sScattend = "下班";

                                            }
                                            else if (sScattflag == "")//代表查无此打卡机
                                            {
                                                continue;
                                            }
                                            else if (sScattflag == "3")
                                            {   // Check-IN/Check-OUT?是任何人皆可以的設定, 因此須考慮空窗的問題

                                                // Flag 3 with a clock-out already on the row:
                                                // without a second shift every swipe is a clock-out.
                                                // With one, swipes before Dtclass1midtime are
                                                // clock-in and swipes up to Dtclass2begintime are
                                                // clock-out. Swipes up to Dtclass2midtime are second
                                                // clock-in, and later ones second clock-out.
                                                if (clattinfo.Dtclass1swipoff != DateTime.MinValue)
                                                {
                                                    if (clattinfo.Isshift2)
                                                    {//下半班有輪班
                                                        if (DtSwip < clattinfo.Dtclass2midtime && DtSwip >= clattinfo.Dtclass2begintime)
                                                        {
                                                            sScattend = "上班2";
                                                        }
                                                        else
                                                        {
                                                            sScattend = "下班2";
                                                            if (DtSwip < clattinfo.Dtclass1midtime)
                                                            {
                                                                sScattend = "上班";
                                                            }
                                                            if (DtSwip < clattinfo.Dtclass2begintime && DtSwip >= clattinfo.Dtclass1midtime)
                                                            {
                                                                sScattend = "下班";
                                                            }

                                                        }
                                                    }
                                                    else
                                                    {
                                                        sScattend = "下班";
                                                    }
                                                }
                                                else
                                                {
                                                    // With no clock-out recorded yet, anything before
                                                    // Dtclass1midtime is a clock-in. Later swipes follow
                                                    // the same second-shift split, or count as clock-out
                                                    // when there is no second shift.
                                                    if (DtSwip < clattinfo.Dtclass1midtime)
                                                    {
                                                        sScattend = "上班";
                                                    }
                                                    else
                                                    {
                                                        if (clattinfo.Isshift2)
                                                        {
                                                            if (DtSwip >= clattinfo.Dtclass2begintime && DtSwip < clattinfo.Dtclass2midtime && DtSwip >= clattinfo.Dtclass2begintime)
                                                            {
                                                                sScattend = "上班2";
                                                            }
                                                            else
                                                            {
                                                                sScattend = "下班2";
                                                                if (DtSwip < clattinfo.Dtclass2begintime && DtSwip >= clattinfo.Dtclass1midtime)
                                                                {
                                                                    sScattend = "下班";
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            sScattend = "下班";
                                                        }
                                                    }
                                                }
                                            }
                                        } // 打卡機的設定
                                        else
                                        {
                                            // Check-IN/Check-OUT?是任何人皆可以的設定, 因此須考慮空窗的問題

                                            sScattend = "下班";
                                            // Without device settings the same time rules apply,
                                            // starting from clock-out as the default. The split
                                            // points are Dtclass1midtime, Dtclass2begintime and
                                            // Dtclass2midtime.
                                            if (clattinfo.Dtclass1swipoff == DateTime.MinValue)
                                            {
                                                if (DtSwip < clattinfo.Dtclass1midtime)
                                                {
                                                    sScattend = "上班";
                                                }
                                                else
                                                {//在中午休息之後
                                                    if (clattinfo.Isshift2)
                                                    {//下半班有輪班
                                                        if (DtSwip < clattinfo.Dtclass2midtime && DtSwip >= clattinfo.Dtclass2begintime)
                                                        {
                                                            sScattend = "上班2";
                                                        }
                                                        else
                                                        {
                                                            if (DtSwip < clattinfo.Dtclass2begintime)
                                                            {
                                                                sScattend = "下班";
                                                            }
                                                            else
                                                            {
                                                                sScattend = "下班2";
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sScattend = "下班";
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (DtSwip < clattinfo.Dtclass1midtime)
                                                {
                                                    sScattend = "上班";
                                                }
                                                else
                                                {
                                                    if (clattinfo.Isshift2)
                                                    {
                                                        if (DtSwip >= clattinfo.Dtclass2begintime && DtSwip < clattinfo.Dtclass2midtime && DtSwip >= clattinfo.Dtclass2begintime)
                                                        {
                                                            sScattend = "上班2";
                                                        }
                                                        else
                                                        {
                                                            if (DtSwip < clattinfo.Dtclass2begintime)
                                                            {
                                                                sScattend = "下班";
                                                            }
                                                            else
                                                            {
                                                                sScattend = "下班2";
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sScattend = "下班";
                                                    }
                                                }
                                            }
                                        }

                                        //-----中午时间再判断---
                                        if (DtSwip >= clattinfo.Dtclass1midon && DtSwip <= clattinfo.Dtclass1midoff && (sScattend == "下班" || sScattend == "上班2" || sScattend == "下班2"))
                                        {
                                            // A swipe inside the midday break that was classed as
                                            // any clock-out or as a second clock-in becomes a
                                            // clock-in. The exception is a first-shift clock-out
                                            // at or after the recorded clock-out while a second
                                            // shift is active.
                                            if (clattinfo.Bisclass2active && DtSwip >= clattinfo.Dtclass1swipoff && sScattend == "下班")
                                            {
                                                sScattend = "下班";
                                            }
                                            else
                                            {
                                                sScattend = "上班";
                                            }
                                        }

                                        //重新設定出勤判斷
                                        //*********************************************************************

                                        if (sScattend == "上班2")
                                        {
                                            // Dtclass2swipon is loaded from DutyOnTime2, which the
                                            // next line writes at once. Only the day's first
                                            // second-shift clock-in is evaluated, and later ones
                                            // are skipped.
                                            if (clattinfo.Dtclass2swipon == DateTime.MinValue)
                                            {   // 是首次打卡
                                                drsAttend[0]["DutyOnTime2"] = sSwipTime;
                                                // A second clock-in between Dtclass2begintime and
                                                // the second start counts as on time, status 00.
                                                if (DtSwip >= clattinfo.Dtclass2begintime && DtSwip <= clattinfo.Dtclass2dutyon)
                                                {
                                                    drsAttend[0]["DutyOnTime2"] = sSwipTime;
                                                    drsAttend[0]["Status_am2"] = "00";
                                                    drsAttend[0]["Status_amext2"] = getStatusCode("00");
                                                    continue;
                                                }
                                                else if (DtSwip >= clattinfo.Dtclass2latestart && DtSwip <= clattinfo.Dtclass2lateend)//遲到
                                                {
                                                    // A half already late (01) or on leave (03) is left
                                                    // unchanged. The late minutes are added to LateMins,
                                                    // which may already hold first-shift late minutes.
                                                    if (drsAttend[0]["Status_am2"].ToString() != "01" && drsAttend[0]["Status_am2"].ToString() != "03")
                                                    {
                                                        drsAttend[0]["Status_am2"] = "01";
                                                        drsAttend[0]["Status_amext2"] = getStatusCode("01");

                                                        // The second start is truncated to whole minutes
                                                        // before the difference is taken. A nonzero result
                                                        // below 1 has 1 added, so 0.5 becomes 1.5. Any other
                                                        // value is kept as it is.
                                                        double llateintervaltime = attuty.calcTimeDiff(DtSwip, Convert.ToDateTime(clattinfo.Dtclass2dutyon.ToString("yyyy-MM-dd HH:mm") + ":00"));
                                                        llateintervaltime = (llateintervaltime == 0) ? 0 : ((llateintervaltime < 1) ? ++llateintervaltime : llateintervaltime);

                                                        drsAttend[0]["LateMins"] = Convert.ToInt16(drsAttend[0]["LateMins"]) + llateintervaltime;
                                                    }
                                                    continue;
                                                }
                                                else if (drsAttend[0]["Status_am2"].ToString() == "05" && DtSwip > clattinfo.Dtclass2dutyon && DtSwip < clattinfo.Dtclass2midtime)
                                                {
                                                    // A half still at the default 05 that clocks in
                                                    // between the second start and Dtclass2midtime
                                                    // becomes 07.
                                                    drsAttend[0]["DutyOnTime2"] = sSwipTime;
                                                    drsAttend[0]["Status_am2"] = "07";
                                                    drsAttend[0]["Status_amext2"] = getStatusCode("07");
                                                    continue;
                                                }

                                            }
                                            else
                                            {   // 第2次以上打卡
                                                continue;


                                            }
                                        } // 	End---上班2
                                        //-----------------------------------下班2刷卡
                                        if (sScattend == "下班2")
                                        {
                                            // A second half marked 99 for a rest day ignores
                                            // clock-out swipes.
                                            if (drsAttend[0]["Status_all2"].ToString() == "99")
                                            {
                                                continue;
                                            }


                                            decimal dWorkHour = 0;

                                            // A half already on time only moves DutyOffTime2 on
                                            // each later clock-out. Because swipes arrive in time
                                            // order, the last one stays. Hours are not recomputed
                                            // on this path.
                                            if (drsAttend[0]["Status_all2"].ToString() == "00")
                                            {

                                                drsAttend[0]["DutyOffTime2"] = sSwipTime;

                                            }
                                            else if (DtSwip >= clattinfo.Dtclass2dutyoff && DtSwip <= clattinfo.Dtendtime)
                                            {
                                                //正常班

                                                    drsAttend[0]["DutyOffTime2"] = sSwipTime;
                                                    // A second clock-out at or after the second off time
                                                    // and within CalcEnd sets status 00 and clears the
                                                    // second-shift early minutes. Hours are then
                                                    // recomputed.
                                                    drsAttend[0]["Status_all2"] = "00";
                                                    drsAttend[0]["Status_allext2"] = getStatusCode("00");
                                                    drsAttend[0]["EarlyMins2"] = 0;
                                                    drsAttend[0]["EarlyMins"] = Convert.ToInt32(drsAttend[0]["EarlyMins1"]) + Convert.ToInt32(drsAttend[0]["EarlyMins2"]);
                                                calcdutyhours(sEmp_ID, sDate, clattinfo);

                                            }
                                            else
                                            {
                                                // Early leave applies between Dtclass2early and one
                                                // minute before the second off time. The minutes
                                                // counted are the gap up to the off time, stored in
                                                // EarlyMins2 and added into EarlyMins.
                                                if (attuty.calcTimeDiff(DtSwip, clattinfo.Dtclass2early) >= 0 && DtSwip <= clattinfo.Dtclass2dutyoff.AddMinutes(-1) && DtSwip > clattinfo.Dtclass2early.AddMinutes(-1))
                                                {
                                                    //判断早退
                                                    dEarlymins = attuty.calcTimeDiff(clattinfo.Dtclass2dutyoff, DtSwip);

                                                    drsAttend[0]["DutyOffTime2"] = sSwipTime;
                                                    drsAttend[0]["Status_all2"] = "02";
                                                    drsAttend[0]["Status_allext2"] = getStatusCode("02");
                                                    drsAttend[0]["EarlyMins2"] = dEarlymins;

                                                    drsAttend[0]["EarlyMins"] = Convert.ToInt32(drsAttend[0]["EarlyMins1"]) + Convert.ToInt32(drsAttend[0]["EarlyMins2"]);
                                                }

                                                // A half at 07 keeps taking the latest clock-out.
                                                // HH:mm text compares in time order, so CompareTo
                                                // below 0 means the new swipe is later.
                                                if (drsAttend[0]["DutyOffTime2"].ToString().CompareTo(sSwipTime) < 0 && drsAttend[0]["Status_all2"].ToString() == "07")//上次最后刷卡时间早于这次刷卡时间

                                                {
                                                    drsAttend[0]["DutyOffTime2"] = sSwipTime;
                                                    drsAttend[0]["Status_all2"] = "07";
                                                    drsAttend[0]["Status_allext2"] = getStatusCode("07");
                                                }
                                                else if (drsAttend[0]["Status_all2"].ToString() == "05" && (DtSwip >= clattinfo.Dtclass2midtime && DtSwip < clattinfo.Dtclass2early))
                                                {
                                                    // A second half still at 05 that clocks out between
                                                    // Dtclass2midtime and Dtclass2early becomes 07.
                                                    drsAttend[0]["DutyOffTime2"] = sSwipTime;
                                                    drsAttend[0]["Status_all2"] = "07";
                                                    drsAttend[0]["Status_allext2"] = getStatusCode("07");
                                                }

                                                // Hours are recomputed after every second-shift
                                                // clock-out that is not on the 00 path, even if
                                                // nothing on the row changed.
                                                calcdutyhours(sEmp_ID, sDate, clattinfo);

                                            }

                                        } //End----下班2

                                        //----------------------------------------上班刷卡
                                        else if (sScattend == "上班")
                                        {
                                            // A first half marked 99 for a rest day ignores
                                            // clock-in swipes.
                                            if (drsAttend[0]["Status_am"].ToString() == "99")
                                            {
                                                continue;
                                            }

                                            //打卡为上班
                                            if (DtSwip >= clattinfo.Dtclass1midon && DtSwip <= clattinfo.Dtclass1midoff)
                                            {
                                                // Within the midday break, the first clock-in is
                                                // stored as DutyOnMidTime and any later one as
                                                // DutyOffMidTime. The status rules below still run
                                                // after that.
                                                if (clattinfo.Dtclass1midswipon == DateTime.MinValue)

                                                {
                                                    drsAttend[0]["DutyOnMidTime"] = sSwipTime;
                                                }
                                                else
                                                {
                                                    drsAttend[0]["DutyOffMidTime"] = sSwipTime;
                                                }
                                            }

                                            // A first half already on time or on leave only
                                            // records the first clock-in time and never changes
                                            // status. Later clock-ins hit continue.
                                            if (drsAttend[0]["Status_am"].ToString() == "00" || drsAttend[0]["Status_am"].ToString() == "03")
                                            {
                                                if (drsAttend[0]["DutyOnTime"].ToString().Length > 0)
                                                {
                                                    continue;
                                                }
                                                else
                                                {
                                                    drsAttend[0]["DutyOnTime"] = sSwipTime;
                                                    continue;
                                                }
                                            }



                                            //需判断是否为弹性上下班

                                            sIsflex = classset[0]["IsFlex"].ToString();

                                            if (sIsflex == "1")
                                            {
                                                // In a flexible class, arriving between CalcStart
                                                // and the class start is on time, with no flex
                                                // minutes.
                                                if (DtSwip >= clattinfo.Dtbegintime && DtSwip <= clattinfo.Dtclass1dutyon)
                                                {
                                                    drsAttend[0]["DutyOnTime"] = sSwipTime;
                                                    drsAttend[0]["Status_am"] = "00";
                                                    drsAttend[0]["Status_amext"] = getStatusCode("00");
                                                    drsAttend[0]["FlexMins"] = "0";
                                                    continue;
                                                }
                                                else if (DtSwip > clattinfo.Dtclass1dutyon && DtSwip <= clattinfo.Dtclass1flexstop)
                                                {
                                                    // Arriving after the start but by flex stop is still
                                                    // on time. The delay is rounded up to the next whole
                                                    // flex step and stored in FlexMins, which later
                                                    // extends the leave time. With a 15-minute interval,
                                                    // 7 minutes gives 15 and exactly 15 gives 30.
                                                    dEarlymins = attuty.calcTimeDiff(DtSwip, clattinfo.Dtclass1dutyon);
                                                    i1 = Convert.ToInt16(classset[0]["FlexInterval"].ToString());
                                                    if (i1 > 0)
                                                    {
                                                        dEarlymins = ((int)(dEarlymins / i1) + 1) * i1;
                                                    }

                                                    drsAttend[0]["DutyOnTime"] = sSwipTime;
                                                    drsAttend[0]["Status_am"] = "00";
                                                    drsAttend[0]["Status_amext"] = getStatusCode("00");
                                                    drsAttend[0]["FlexMins"] = String.Format("{0:0}", dEarlymins);
                                                    continue;
                                                }
                                                else if (DtSwip >= clattinfo.Dtclass1latestart && DtSwip <= clattinfo.Dtclass1lateend)
                                                {
                                                    // Late in a flexible class: LateMins is counted from
                                                    // flex stop truncated to the minute, with the same
                                                    // below-1 adjustment as the second shift. FlexMins
                                                    // is cleared when the swipe is at or after flex
                                                    // stop.
                                                    if (drsAttend[0]["Status_am"].ToString() != "01")
                                                    {
                                                        double llateintervaltime = attuty.calcTimeDiff(DtSwip, Convert.ToDateTime(clattinfo.Dtclass1flexstop.ToString("yyyy-MM-dd HH:mm") + ":00"));
                                                        llateintervaltime = (llateintervaltime == 0) ? 0 : ((llateintervaltime < 1) ? ++llateintervaltime : llateintervaltime);
                                                        i1 = Convert.ToInt16(classset[0]["FlexInterval"].ToString());
                                                        if (i1 > 0)
                                                        {
                                                            dEarlymins = ((int)(dEarlymins / i1) + 1) * i1;
                                                        }
                                                        if (DtSwip >= clattinfo.Dtclass1flexstop) dEarlymins = 0;
                                                        drsAttend[0]["DutyOnTime"] = sSwipTime;
                                                        drsAttend[0]["Status_am"] = "01";
                                                        drsAttend[0]["Status_amext"] = getStatusCode("01");
                                                        drsAttend[0]["FlexMins"] = String.Format("{0:0}", dEarlymins);
                                                        drsAttend[0]["LateMins"] = String.Format("{0:0}", llateintervaltime);
                                                    }
                                                    continue;

                                                }
                                                else if (drsAttend[0]["Status_am"].ToString() == "05" && DtSwip > clattinfo.Dtclass1flexstop)
                                                {
                                                    // A half still at 05 that clocks in after flex stop
                                                    // becomes 07. It receives the full flex allowance:
                                                    // the span from class start to flex stop, rounded up
                                                    // to a whole step.
                                                    dEarlymins = attuty.calcTimeDiff(clattinfo.Dtclass1flexstop, clattinfo.Dtclass1dutyon);



                                                    i1 = Convert.ToInt16(classset[0]["FlexInterval"].ToString());
                                                    if (i1 > 0)
                                                    {
                                                        dEarlymins = ((int)(dEarlymins / i1) + 1) * i1;
                                                    }
                                                    drsAttend[0]["DutyOnTime"] = sSwipTime;
                                                    drsAttend[0]["Status_am"] = "07";
                                                    drsAttend[0]["Status_amext"] = getStatusCode("07");
                                                    drsAttend[0]["FlexMins"] = String.Format("{0:0}", dEarlymins);

                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                // In a fixed class, arriving between CalcStart and
                                                // the class start is on time. FlexMins is always 0
                                                // here, so calcdutyhours adds nothing to the off
                                                // time.
                                                if (DtSwip >= clattinfo.Dtbegintime && DtSwip <= clattinfo.Dtclass1dutyon)
                                                {
                                                    drsAttend[0]["DutyOnTime"] = sSwipTime;
                                                    drsAttend[0]["Status_am"] = "00";
                                                    drsAttend[0]["Status_amext"] = getStatusCode("00");
                                                    drsAttend[0]["FlexMins"] = "0";
                                                    continue;
                                                }
                                                else if (DtSwip >= clattinfo.Dtclass1latestart && DtSwip <= clattinfo.Dtclass1lateend)
                                                {

                                                    // A half already marked late keeps its first late
                                                    // time and minutes. Otherwise LateMins is the gap
                                                    // from the class start to this swipe.
                                                    if (drsAttend[0]["Status_am"].ToString() == "01")
                                                    {
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        double llateintervaltime = attuty.calcTimeDiff(DtSwip, clattinfo.Dtclass1dutyon);
                                                        drsAttend[0]["DutyOnTime"] = sSwipTime;
                                                        drsAttend[0]["Status_am"] = "01";
                                                        drsAttend[0]["Status_amext"] = getStatusCode("01");
                                                        drsAttend[0]["FlexMins"] = "0";
                                                        drsAttend[0]["LateMins"] = String.Format("{0:0}", llateintervaltime);
                                                    }
                                                    continue;
                                                }
                                                else if (drsAttend[0]["Status_am"].ToString() == "05" && DtSwip > clattinfo.Dtclass1dutyon)
                                                {
                                                    // A half still at 05 that clocks in after the class
                                                    // start, outside the late window, becomes 07.
                                                    drsAttend[0]["DutyOnTime"] = sSwipTime;
                                                    drsAttend[0]["Status_am"] = "07";
                                                    drsAttend[0]["Status_amext"] = getStatusCode("07");
                                                    drsAttend[0]["FlexMins"] = "0";
                                                    continue;
                                                }

                                            }
                                        }
                                        //---------------------------------------下班刷卡
                                        else if (sScattend == "下班")
                                        {
                                            // A first half marked 99 for a rest day ignores
                                            // clock-out swipes.
                                            if (drsAttend[0]["Status_all"].ToString() == "99")
                                            {
                                                continue;
                                            }


                                            decimal dWorkHour = 0;

                                            // blnIsLate is set false when the half is already 00
                                            // or 03. Statuses and the early minutes guarded by it
                                            // then stay unchanged, but the on-time branches still
                                            // reset EarlyMins1 to 0.
                                            bool blnIsLate = true;

                                            if (drsAttend[0]["Status_all"].ToString() == "00" || drsAttend[0]["Status_all"].ToString() == "03")
                                            {
                                                drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                blnIsLate = false;
                                            }




                                            sIsflex = classset[0]["IsFlex"].ToString();
                                            if (sIsflex == "1")
                                            {
                                                // The leave target is the off time extended by
                                                // FlexMins, unless the actual clock-in was after
                                                // flex stop. Off time 17:00:59 with FlexMins 15
                                                // gives 17:15:59.
                                                string sStart = drsAttend[0]["ClassStartTime"].ToString();
                                                if (drsAttend[0]["DutyOnTime"].ToString().Length > 0) sStart = drsAttend[0]["DutyOnTime"].ToString();
                                                DateTime dtStart = Convert.ToDateTime(sDate + " " + sStart + ":00");
                                                double flextime = Convert.ToDouble(drsAttend[0]["FlexMins"].ToString().Length > 0 ? drsAttend[0]["FlexMins"] : "0");
                                                DateTime DtEarly;
                                                if (dtStart > clattinfo.Dtclass1flexstop)
                                                    DtEarly = clattinfo.Dtclass1dutyoff;
                                                else
                                                    DtEarly = clattinfo.Dtclass1dutyoff.AddMinutes(flextime);
                                                // When calcTimeMins places the swipe at or after the
                                                // target and the swipe is within CalcEnd, the
                                                // clock-out counts as on time and the first-shift
                                                // early minutes are cleared.
                                                if (attuty.calcTimeMins(DtSwip, DtEarly, false) >= 0 && DtSwip <= clattinfo.Dtendtime)
                                                {
                                                    double dWorkingMin = attuty.calcTimeDiff(DtSwip, DtEarly);
                                                    decimal dWorkHour_ = attuty.Floor(Convert.ToDecimal(dWorkingMin) / Convert.ToDecimal(60), 1);

                                                    if (dWorkHour_ >= 1)
                                                    {
                                                        drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                        if (blnIsLate)
                                                        {
                                                            drsAttend[0]["Status_all"] = "00";
                                                            drsAttend[0]["Status_allext"] = getStatusCode("00");
                                                        }
                                                        drsAttend[0]["EarlyMins1"] = 0;
                                                        drsAttend[0]["EarlyMins"] = Convert.ToInt32(drsAttend[0]["EarlyMins1"]) + Convert.ToInt32(drsAttend[0]["EarlyMins2"]);

                                                    }
                                                    else
                                                    {
                                                        drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                        if (blnIsLate)
                                                        {
                                                            drsAttend[0]["Status_all"] = "00";
                                                            drsAttend[0]["Status_allext"] = getStatusCode("00");
                                                        }

                                                        drsAttend[0]["EarlyMins1"] = 0;
                                                        drsAttend[0]["EarlyMins"] = Convert.ToInt32(drsAttend[0]["EarlyMins1"]) + Convert.ToInt32(drsAttend[0]["EarlyMins2"]);

                                                    }

                                                }
                                                else if (attuty.calcTimeMins(DtSwip, clattinfo.Dtclass1early, false) >= 0 && DtSwip < DtEarly && clattinfo.Iearlymins > 0)
                                                {
                                                    // Before the target but not before Dtclass1early,
                                                    // and only when EarlyLeave is positive, the
                                                    // clock-out is an early leave (02). The minutes
                                                    // counted run up to the flex-extended target.
                                                    dEarlymins = attuty.calcTimeDiff(DtEarly, DtSwip);
                                                    drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                    if (blnIsLate)
                                                    {
                                                        drsAttend[0]["Status_all"] = "02";
                                                        drsAttend[0]["Status_allext"] = getStatusCode("02");
                                                        drsAttend[0]["EarlyMins1"] = dEarlymins;
                                                        drsAttend[0]["EarlyMins"] = Convert.ToInt32(drsAttend[0]["EarlyMins1"]) + Convert.ToInt32(drsAttend[0]["EarlyMins2"]);
                                                    }

                                                }
                                                else if (drsAttend[0]["DutyOffTime"].ToString().CompareTo(sSwipTime) < 0 && drsAttend[0]["Status_all"].ToString() == "07")//上次最后刷卡时间早于这次刷卡时间
                                                {
                                                    // A half at 07 keeps taking later clock-outs, as
                                                    // with the second shift.
                                                    drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                    if (blnIsLate)
                                                    {
                                                        drsAttend[0]["Status_all"] = "07";
                                                        drsAttend[0]["Status_allext"] = getStatusCode("07");
                                                    }

                                                }
                                                else
                                                {
                                                    // In a flexible class, a half still at 05 that
                                                    // clocks out at or after Dtclass1midtime becomes 07,
                                                    // with no early bound.
                                                    if (drsAttend[0]["Status_all"].ToString() == "05" && (DtSwip >= clattinfo.Dtclass1midtime))
                                                    {
                                                        drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                        if (blnIsLate)
                                                        {
                                                            drsAttend[0]["Status_all"] = "07";
                                                            drsAttend[0]["Status_allext"] = getStatusCode("07");
                                                        }

                                                    }
                                                }

                                            }


                                            else//不是弹性工时
                                            {
                                                // In a fixed class, a clock-out at or after the off
                                                // time (as doConverToMinsMin00 returns it) and
                                                // within CalcEnd counts as on time.
                                                if (DtSwip >= clattinfo.doConverToMinsMin00(clattinfo.Dtclass1dutyoff) && DtSwip <= clattinfo.Dtendtime)
                                                {

                                                    double dWorkingMin = attuty.calcTimeDiff(DtSwip, clattinfo.Dtclass1dutyoff);
                                                    decimal dWorkHour_ = attuty.Floor(Convert.ToDecimal(dWorkingMin) / Convert.ToDecimal(60), 1);

                                                    if (dWorkHour_ >= 1)
                                                    {
                                                        drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                        if (blnIsLate)
                                                        {
                                                            drsAttend[0]["Status_all"] = "00";
                                                            drsAttend[0]["Status_allext"] = getStatusCode("00");
                                                        }

                                                        drsAttend[0]["EarlyMins1"] = 0;
                                                        drsAttend[0]["EarlyMins"] = Convert.ToInt32(drsAttend[0]["EarlyMins1"]) + Convert.ToInt32(drsAttend[0]["EarlyMins2"]);
                                                    }
                                                    else
                                                    {
                                                        drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                        if (blnIsLate)
                                                        {
                                                            drsAttend[0]["Status_all"] = "00";
                                                            drsAttend[0]["Status_allext"] = getStatusCode("00");
                                                        }

                                                        drsAttend[0]["EarlyMins1"] = 0;
                                                        drsAttend[0]["EarlyMins"] = Convert.ToInt32(drsAttend[0]["EarlyMins1"]) + Convert.ToInt32(drsAttend[0]["EarlyMins2"]);


                                                    }
                                                }
                                                else if (attuty.calcTimeMins(DtSwip, clattinfo.Dtclass1early, false) >= 0 && DtSwip < clattinfo.Dtclass1dutyoff && clattinfo.Iearlymins > 0)
                                                {
                                                    // Early-leave minutes in a fixed class run up to the
                                                    // class off time itself, with no flex extension.
                                                    dEarlymins = attuty.calcTimeDiff(clattinfo.Dtclass1dutyoff, DtSwip);
                                                    drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                    if (blnIsLate)
                                                    {
                                                        drsAttend[0]["Status_all"] = "02";
                                                        drsAttend[0]["Status_allext"] = getStatusCode("02");
                                                        drsAttend[0]["EarlyMins1"] = dEarlymins;
                                                        drsAttend[0]["EarlyMins"] = Convert.ToInt32(drsAttend[0]["EarlyMins1"]) + Convert.ToInt32(drsAttend[0]["EarlyMins2"]);
                                                    }

                                                }
                                                else if (drsAttend[0]["DutyOffTime"].ToString().CompareTo(sSwipTime) < 0 && drsAttend[0]["Status_all"].ToString() == "07")//上次最后刷卡时间早于这次刷卡时间
                                                {
                                                    drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                    if (blnIsLate)
                                                    {
                                                        drsAttend[0]["Status_all"] = "07";
                                                        drsAttend[0]["Status_allext"] = getStatusCode("07");
                                                    }
                                                }
                                                else
                                                {
                                                    // In a fixed class, a half at 05 becomes 07 only
                                                    // between Dtclass1midtime and Dtclass1early.
                                                    if (drsAttend[0]["Status_all"].ToString() == "05" && (DtSwip >= clattinfo.Dtclass1midtime && DtSwip < clattinfo.Dtclass1early))
                                                    {
                                                        drsAttend[0]["DutyOffTime"] = sSwipTime;
                                                        if (blnIsLate)
                                                        {
                                                            drsAttend[0]["Status_all"] = "07";
                                                            drsAttend[0]["Status_allext"] = getStatusCode("07");
                                                        }
                                                    }
                                                    
                                                }
                                            }


                                            // Hours are recomputed after every first-shift
                                            // clock-out, including one that changed no status.
                                            calcdutyhours(sEmp_ID, sDate, clattinfo);
                                        }//下班打卡时间需要处理的地方

                                    }
                                }


                            }

                        }
                    }

                }
                catch (Exception err1)
                {
                    // An error ends the remaining swipes for the current day only. The loop still
                    // moves on to the next date.
                    attErrLog("genEmpRecord:" + err1.Message);
                }
                sDate = attuty.getNextDate(sDate, 1); //日期推下一天

            }
            while (string.Compare(sDate, strEndD) <= 0);

        }

        /// <summary>
        /// 根據打卡紀錄來計算工時
        /// </summary>
        /// <param name="sEmp_ID"></param>
        /// <param name="strCurrDate"></param>
        /// <param name="clattinfo"></param>
        private void calcdutyhours(string sEmp_ID, string strCurrDate, clAttendInfo clattinfo)
        {

            decimal dlbHours = 0;
            double ldMins = 0;
            double ldMinsMidReset = 0;

            // The row is assumed to exist, because every caller has already found it. An empty
            // result here would throw on index 0.
            DataRow[] drsAttend = dsAttend.Tables["AttReport"].Select("Emp_Id='" + sEmp_ID + "' and AttendDate='" + strCurrDate + "'");

            string sClassHourPerDay = drsAttend[0]["ClassHourPreDay"].ToString();
            string sWorkHour = "";
            // HourMidReset is the midday rest in minutes. It is subtracted once when the worked
            // span crosses the break.
            ldMinsMidReset = clattinfo.HourMidReset; //午休分鐘


            // When both first-half statuses are 00, the whole class day counts regardless of the
            // actual swipes: ClassHourPreDay 8.0 gives 480 minutes.
            if (drsAttend[0]["Status_am"].ToString() == "00" && drsAttend[0]["Status_all"].ToString() == "00")
            {
                double ldMins1 = Convert.ToDouble(Convert.ToDecimal(sClassHourPerDay) * 60);
                ldMins = ldMins1;

            }
            else
            {


                // Otherwise time counts only when both clock-in and clock-out exist. If either is
                // missing, ldMins stays 0 for the first shift and the class day becomes abnormal.
                if (drsAttend[0]["DutyOnTime"].ToString().Length > 0 && drsAttend[0]["DutyOffTime"].ToString().Length > 0)
                {

                    DateTime dtBegin = Convert.ToDateTime(strCurrDate + " " + drsAttend[0]["DutyOnTime"].ToString() + ":00");
                    DateTime dtEnd = Convert.ToDateTime(strCurrDate + " " + drsAttend[0]["DutyOffTime"].ToString() + ":00");

                    // A clock-out that reads earlier than CalcStart is treated as being on the
                    // next day.
                    if (dtEnd < clattinfo.Dtbegintime)
                    {
                        dtEnd = dtEnd.AddDays(1);
                    }

                    // An early arrival is clipped to the class start, so time before it does not
                    // count.
                    if (dtBegin <= clattinfo.Dtclass1dutyon)
                        dtBegin = clattinfo.Dtclass1dutyon;


                    // Flexible classes move the off time by FlexMins. This changes the shared
                    // clattinfo, which genEmpRecord reloads on the next swipe. A blank FlexMins
                    // makes the conversion throw, and the catch leaves the off time as it was.
                    if (drsAttend[0]["IsFlex"].ToString() == "1")
                    {
                        try
                        {
                            int flextime = Convert.ToInt16(drsAttend[0]["FlexMins"].ToString());
                            clattinfo.Dtclass1dutyoff = clattinfo.Dtclass1dutyoff.AddMinutes(flextime);
                        }
                        catch
                        {

                        }
                    }



                    // Leaving later than the off time is clipped to the off time. A clock-out
                    // inside the midday break counts as leaving at the start of the break.
                    if (dtEnd > clattinfo.Dtclass1dutyoff)
                        dtEnd = clattinfo.Dtclass1dutyoff;
                    if (dtEnd <= clattinfo.Dtclass1midoff && dtEnd >= clattinfo.Dtclass1midon)
                        dtEnd = clattinfo.Dtclass1midon;


                    ldMins = attuty.calcTimeDiff(dtEnd, dtBegin);

                    // With arrival at 08:00, clock-out at 17:00 and a 60-minute break, 540 minutes
                    // reported by calcTimeDiff become 480.
                    if (dtEnd.AddMinutes(1) > clattinfo.Dtclass1midoff && dtBegin < clattinfo.Dtclass1midon) //跨過中午時段就去掉中午的休息时间
                    {
                        ldMins -= ldMinsMidReset;
                    }

                }
            }

            // The second shift is added only when IsShift2 is set. It counts in full when both
            // second halves are 00, or otherwise as the clipped span from DutyOnTime2 to
            // DutyOffTime2.
            if (clattinfo.Isshift2)
            {
                if (drsAttend[0]["Status_am2"].ToString() == "00" && drsAttend[0]["Status_all2"].ToString() == "00")
                {
                    ldMins += attuty.calcTimeDiff(clattinfo.Dtclass2dutyoff, clattinfo.Dtclass2dutyon);

                }
                else
                {


                    // The second span counts only when both second-shift times are recorded. Like
                    // the first shift, it is clipped to the second start and off times.
                    if (drsAttend[0]["DutyOnTime2"].ToString().Length > 0 && drsAttend[0]["DutyOffTime2"].ToString().Length > 0)
                    {

                        DateTime dtBegin = Convert.ToDateTime(strCurrDate + " " + drsAttend[0]["DutyOnTime2"].ToString() + ":00");
                        DateTime dtEnd = Convert.ToDateTime(strCurrDate + " " + drsAttend[0]["DutyOffTime2"].ToString() + ":00");
                        if (dtBegin <= clattinfo.Dtclass2dutyon)
                            dtBegin = clattinfo.Dtclass2dutyon;

                        if (dtEnd > clattinfo.Dtclass2dutyoff)
                            dtEnd = clattinfo.Dtclass2dutyoff;

                        ldMins += attuty.calcTimeDiff(dtEnd, dtBegin);
                    }
                }
            }

            dlbHours = Convert.ToDecimal(ldMins / 60); // 分钟换算成小时

            decimal dABHours = Convert.ToDecimal(sClassHourPerDay);
            // Worked hours never exceed the class hours, so overtime never shows up in DutyHours.
            if (dlbHours > dABHours) dlbHours = dABHours;

            decimal AbHours = dABHours - dlbHours;
            // AbNormalHours is the shortfall against the class hours. A shortfall above 0 but
            // under 0.1 is raised to 0.1, and anything else is rounded to one decimal. DutyHours
            // is then derived from it, so the two always add up to the class hours. An 8.0 class
            // with 7.96 worked gives 0.1 and 7.9.
            if (AbHours > 0 && AbHours < Convert.ToDecimal(0.1)) //小於最小時數是以最小時數記
            {
                AbHours = Convert.ToDecimal(0.1);
            }
            else
            {
                // 四捨五入到小數第1位
                AbHours = attuty.Round(AbHours, 1);
            }
            dlbHours = dABHours - AbHours;



            // Both values are stored as text with one decimal. doWriteData inserts them unquoted.
            drsAttend[0]["DutyHours"] = dlbHours.ToString("0.0");
            drsAttend[0]["AbNormalHours"] = AbHours.ToString("0.0");

        }

        /// <summary>
        /// 處理 OT 的部分
        /// </summary> 
        /// <param name="sAttDate"></param>
        /// <param name="sEmpID"></param>
        /// <param name="sSwipTime"></param>
        private void genEmpOT(string sAttDate, string sEmpID, string sSwipTime)
        {
        }

        /// <summary>
        /// 取得假別的假別名稱
        /// </summary>
        /// <param name="scodeno"></param>
        /// <returns></returns>
        private string getStatusCode(string scodeno)
        {
            String strname = "";
            // An unknown code yields an empty description instead of an error. This keeps the
            // status change even when AttStatusCode lacks the code.
            DataRow[] drsStatus = dsAttend.Tables["AttStatusCode"].Select("statusCode='" + scodeno + "'");
            if (drsStatus.Length > 0)
                strname = drsStatus[0]["statusName"].ToString();
            return strname;
        }

        /// <summary>
        /// 核對到班表 && 考勤紀錄資料後, 開始正式進入核對
        /// </summary>
        /// <param name="sEmp_ID"></param>
        /// <param name="sSwipDate"></param>
        /// <param name="sSwipTime"></param>

        private void processAttend(string sEmp_ID, string sSwipDate, string sSwipTime)
        {
            BusinessObjectAccess.Operation op = new BusinessObjectAccess.Operation();
            string sql = "SELECT AttendReport.*, ClassType.* FROM AttendReport INNER JOIN " +
                "ClassType ON AttendReport.ClassTypeNo = ClassType.ClassTypeNo WHERE " +
                "AttendReport.Emp_Id='" + sqlStr(sEmp_ID) + "' AND AttendDate='" + sqlStr(sSwipDate) + "'";

            DataSet dsAttend = op.ExecuteQuery(sql);



        }

        private void attErrLog(string sLogData)
        {
            // 採用每一年一個DB
            CommLibrary.FileLog loger = new CommLibrary.FileLog();
            // Errors go to one text file per month under HamsPath, named AttLog plus the yyyyMM of
            // the current clock. Each line starts with the day and time of writing.
            string errlog = CommLibrary.clHAMSConnection.HamsPath + "AttLog" +
                System.DateTime.Now.ToString("yyyyMM") + ".txt";
            loger.WriteTextBig5(errlog, System.DateTime.Now.ToString("dd HH:mm:ss") + "->" + sLogData);
        }

        /// <summary>
        /// 判定給定日期是否係假日
        /// </summary>
        /// <param name="sDate"></param>
        /// <param name="sInEmpId"></param>
        /// <returns></returns>

        public bool IsOffDay(string sDate, string sInEmpId)
        {
            // sDate must be in yyyy/MM/dd form. The first seven characters give the month, and
            // characters 8 and 9 give the day. The day loses any leading zero to pick the dateN
            // column.
            String strMonth = sDate.Substring(0, 7);
            String strDay = Convert.ToString(Convert.ToInt16(sDate.Substring(8, 2)));

            String sVacationCode = "";

            // Unlike the rest of the class, this reads ClassTable and ClassType from the database
            // through a new Operation, not from the copies held in dsAttend.
            BusinessObjectAccess.Operation opDay = new BusinessObjectAccess.Operation();

            DataSet drdClassTable = opDay.ExecuteQuery("Select * from ClassTable where Emp_Id ='" + sqlStr(sInEmpId) + "' and MonthDate = '" + sqlStr(strMonth) + "'");
            // A day counts as working unless the rotation row names a class type whose IsVacation
            // is 1. A missing rotation row or class type returns false, and the employee default
            // and IsDefault class types are not consulted.
            if (drdClassTable.Tables[0].Rows.Count == 0)
                return false;
            sVacationCode = drdClassTable.Tables[0].Rows[0]["date" + strDay].ToString();


            DataSet drdClassType = opDay.ExecuteQuery("Select * from ClassType where ClassTypeNo ='" + sqlStr(sVacationCode) + "'");
            if (drdClassType.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                if (drdClassType.Tables[0].Rows[0]["IsVacation"].ToString() == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

        public clAttendCalcV21()
        {

        }
    }
}
