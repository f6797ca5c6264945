/*
 * Tests the data layer against an empty database by writing rows through one entry point and
 * reading them back, often through another. Record classes such as Dept, CardEvent or PubEvent are
 * filled, inserted, changed and updated, then read with DoSelect, DoSelectOne or a raw Operation
 * query. Operation, AccessDB and DBAccessor are called directly with SQL and parameters. The
 * asserted counts assume the tables hold only the rows each test inserts. Yearly databases, named
 * HAMS_ plus a year in the same folder, are reached through clHAMSConnection.HAMSYearString
 * formatted with the year.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using BusinessObjectAccess;
using CommLibrary;
using ConnectionData;
using PersistentAccess;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The data layer (BusinessObjectAccess, ConnectionData, PersistentAccess) on the empty databases the build makes from the schema,
    /// copied to a temp folder that clHAMSConnection points at.
    /// </summary>
    public class DataLayerTests : TempDatabase
    {
        public DataLayerTests()
            : base("hams_", false, "HAMS_.mdb")
        {
        }

        [Fact]
        public void Dept_record_inserts_selects_updates_and_deletes_a_row()
        {
            // Code is the key that DoSelectOne, DoUpdate and DoDelete find the row by below, while
            // Parentcode is the column the list query filters on.
            Dept d = new Dept { Code = "0000000002", Parentcode = "0000000001", Name = "Sales" };
            Assert.Equal(1, d.DoInsert());

            // A fresh record holding only the key; DoSelectOne returns 1 when it finds the row and
            // fills the other properties from it, so Name can be checked.
            Dept one = new Dept { Code = "0000000002" };
            Assert.Equal(1, one.DoSelectOne());
            Assert.Equal("Sales", one.Name);

            one.Name = "Support";
            Assert.Equal(1, one.DoUpdate());
            // WhereList entries are raw SQL conditions, so the literal keeps its quotes; the list
            // select sees the updated name, which proves DoUpdate changed the stored row.
            Dept list = new Dept();
            list.WhereList.Add("parentCode = '0000000001'");
            DataSet ds = list.DoSelect();
            Assert.Equal("Support", ds.Tables[0].Rows[0]["name"]);

            Assert.Equal(1, one.DoDelete());
            // After the delete, the same key selects nothing and DoSelectOne returns 0 rather than
            // throwing.
            Assert.Equal(0, new Dept { Code = "0000000002" }.DoSelectOne());
        }

        [Fact]
        public void An_update_whose_key_names_stand_twice_changes_the_row_it_names()
        {
            AttendAbsentDetail a = new AttendAbsentDetail { parentAutoID = 3, Emp_Id = "E1", Absent_Code = "A", AbsentDate = "2030/05/02", AbsentStartTime = "08:00", AbsentEndTime = "12:00" };
            Assert.Equal(1, a.DoInsert());
            a.AbsentEndTime = "17:00";
            Assert.Equal(1, a.DoUpdate());
            // The table holds this one row, so row 0 of an unfiltered DoSelect is the row just
            // updated.
            Assert.Equal("17:00", new AttendAbsentDetail().DoSelect().Tables[0].Rows[0]["AbsentEndTime"]);
        }

        [Fact]
        public void An_absence_form_update_stores_its_modify_date_and_time()
        {
            AttendAbsentForm f = new AttendAbsentForm { Emp_Id = "E1", Absent_Code = "A", AbsentMonth = "2030/05", AbsentStartDate = "02", AbsentEndDate = "02", AbsentDays = 1, AbsentStatus = "0", ModifyMan = "admin", ModifyDate = "2030/05/01", ModifyTime = "08:00:00" };
            Assert.Equal(1, f.DoInsert());
            // The form's key is the rowAutoID the database gave it, so it is read back from the
            // only row before the update can name that row.
            f.rowAutoID = Convert.ToInt32(new Operation().ExecuteScalar("select rowAutoID from AttendAbsentForm"));
            f.ModifyDate = "2030/05/03";
            f.ModifyTime = "09:30:00";
            Assert.Equal(1, f.DoUpdate());
            DataRow row = new AttendAbsentForm().DoSelect().Tables[0].Rows[0];
            // ModifyMan was not changed, so it must survive the update while only the date and
            // time take the new values.
            Assert.Equal("admin", row["modifyman"]);
            Assert.Equal("2030/05/03", row["modifydate"]);
            Assert.Equal("09:30:00", row["modifytime"]);
        }

        [Fact]
        public void An_employee_class_update_changes_its_row()
        {
            AttendEmpClass c = new AttendEmpClass { Emp_Id = "E1", ClassDate = "2030/05/02", ClassStartDate = "2030/05/02", ClassStartTime = "08", ClassEndTime = "17", ModifyMan = "admin" };
            Assert.Equal(1, c.DoInsert());
            c.ClassEndTime = "18";
            Assert.Equal(1, c.DoUpdate());
            Assert.Equal("18", new AttendEmpClass().DoSelect().Tables[0].Rows[0]["ClassEndTime"]);
        }

        [Fact]
        public void A_schedule_export_field_update_changes_the_row_its_id_names()
        {
            ScheduleExport one = new ScheduleExport { ScheduleExport_Id = "0000000001", ExportFieldColumn = "eventCard", ExportFieldName = "Card", ExportFieldLen = "10", ExportFieldType = "1", ModifyMan = "admin", ModifyDate = "2030/05/01", ModifyTime = "08:00:00" };
            // Two rows are inserted so the update can be shown to touch only the row whose
            // ScheduleExport_Id it names.
            Assert.Equal(1, one.DoInsert());
            Assert.Equal(1, new ScheduleExport { ScheduleExport_Id = "0000000002", ExportFieldColumn = "eventDate", ExportFieldName = "Date", ExportFieldLen = "10", ExportFieldType = "1" }.DoInsert());
            one.ExportFieldName = "CardNo";
            one.ModifyDate = "2030/05/03";
            one.ModifyTime = "09:30:00";
            Assert.Equal(1, one.DoUpdate());
            DataRow row = new Operation().ExecuteQuery("select * from ScheduleExport where ScheduleExport_Id = '0000000001'").Tables[0].Rows[0];
            // ExportFieldColumn was not changed, so the stored value must still be the inserted
            // one.
            Assert.Equal("eventCard", row["ExportFieldColumn"]);
            Assert.Equal("CardNo", row["ExportFieldName"]);
            Assert.Equal("2030/05/03", row["modifydate"]);
            Assert.Equal("09:30:00", row["modifytime"]);
            // The second row keeps its name, Date, so the update did not spill over to it.
            Assert.Equal("Date", new Operation().ExecuteScalar("select ExportFieldName from ScheduleExport where ScheduleExport_Id = '0000000002'"));
        }

        [Fact]
        public void A_card_data_update_writes_each_value_to_its_column_of_the_row_it_names()
        {
            AuthGroupDUCardData d = new AuthGroupDUCardData { Deploydevice_id = "0000000001", Card_id = "1001", Emp_id = "E1", Emp_cname = "Lee", Act = 1, D1 = 1, Dep_id = "D1" };
            Assert.Equal(1, d.DoInsert());
            d.Emp_cname = "Kim";
            d.D1 = 2;
            Assert.Equal(1, d.DoUpdate());
            DataRow row = new AuthGroupDUCardData().DoSelect().Tables[0].Rows[0];
            // Each column is checked by name, so a value written into a neighbouring column would
            // fail here; D1 is read as a number and converted before comparing.
            Assert.Equal("0000000001", row["DeployDevice_Id"]);
            Assert.Equal("1001", row["Card_Id"]);
            Assert.Equal("E1", row["Emp_Id"]);
            Assert.Equal("Kim", row["Emp_CName"]);
            Assert.Equal(2, Convert.ToInt32(row["D1"]));
            Assert.Equal("D1", row["Dep_ID"]);
        }

        [Fact]
        public void A_card_event_update_writes_each_value_to_its_column_of_the_row_it_names()
        {
            CardEvent e = new CardEvent { Event_date = "2030/05/02", Event_time = "08:00:00", Eventcode_id = "01", Deploydevice_id = "0000000001", Doorid = "1", Card_id = "1001", Userid = "E1", Emp_cname = "Lee" };
            Assert.Equal(1, e.DoInsert());
            // A second event with a different card and user, so that only e's row may change.
            Assert.Equal(1, new CardEvent { Event_date = "2030/05/02", Event_time = "09:00:00", Eventcode_id = "01", Deploydevice_id = "0000000001", Doorid = "1", Card_id = "1002", Userid = "E2", Emp_cname = "Kim" }.DoInsert());
            e.Emp_cname = "Park";
            Assert.Equal(1, e.DoUpdate());
            CardEvent list = new CardEvent();
            // OrderByList puts card 1001 first and 1002 second, which fixes the row indexes used
            // below.
            list.OrderByList.Add("Card_Id");
            DataTable t = list.DoSelect().Tables[0];
            Assert.Equal(new object[] { "1001", "E1", "Park" }, new[] { t.Rows[0]["Card_Id"], t.Rows[0]["UserId"], t.Rows[0]["Emp_CName"] });
            Assert.Equal("Kim", t.Rows[1]["Emp_CName"]);
        }

        [Fact]
        public void A_pub_event_update_select_and_delete_touch_only_the_row_its_id_names()
        {
            // PubEvent rows are read below through the connection for the current year, so a
            // database file for that year is made first by copying HAMS_.mdb.
            File.Copy(dir + "HAMS_.mdb", dir + "HAMS_" + DateTime.Now.Year + ".mdb");
            Assert.Equal(1, new PubEvent { Eventcard = "1001", Eventdate = "2030/05/02" }.DoInsert());
            Assert.Equal(1, new PubEvent { Eventcard = "1002", Eventdate = "2030/05/02" }.DoInsert());
            Operation year = new Operation { ConnStr = string.Format(clHAMSConnection.HAMSYearString, DateTime.Now.Year) };
            // The id of card 1002's row, so the select, update and delete below all address the
            // second of the two rows.
            PubEvent e = new PubEvent { RowAutoID = Convert.ToInt32(year.ExecuteScalar("select rowAutoID from PubEvent where eventCard = '1002'")) };
            Assert.Equal(1, e.DoSelectOne());
            e.Eventcard = "1003";
            Assert.Equal(1, e.DoUpdate());
            // Card 1001 stays and 1002 became 1003; ordering by eventCard makes the joined text
            // deterministic.
            Assert.Equal("1001,1003", string.Join(",", year.ExecuteQuery("select eventCard from PubEvent order by eventCard").Tables[0].Rows.Cast<DataRow>().Select(r => r[0])));
            Assert.Equal(1, e.DoDelete());
            // After the delete only card 1001 is left, so a scalar query returns it.
            Assert.Equal("1001", year.ExecuteScalar("select eventCard from PubEvent"));
        }

        [Fact]
        public void Operation_runs_a_query_a_non_query_a_scalar_and_a_transaction()
        {
            Operation op = new Operation();
            // On the empty Emp table NewGen10 gives the first id, ten digits zero padded.
            Assert.Equal("0000000001", op.NewGen10("Emp_Id", "Emp"));
            // The two parameters fill the two ? placeholders in order, Emp_Id first and Emp_CName
            // second, as the query at 159 confirms.
            Assert.Equal(1, op.ExecuteNoQuery("insert into Emp (Emp_Id, Emp_CName, IsDelete) values (?, ?, '1')",
                Operation.NewParameter("@Emp_Id", "0000000007"), Operation.NewParameter("@Emp_CName", "Lee")));
            // After id 0000000007 exists the next generated id is 0000000008: one above the
            // largest, padded to ten digits.
            Assert.Equal("0000000008", op.NewGen10("Emp_Id", "Emp"));

            DataSet ds = op.ExecuteQuery("select Emp_CName from Emp where Emp_Id = ?", Operation.NewParameter("@Emp_Id", "0000000007"));
            Assert.Equal("Lee", ds.Tables[0].Rows[0][0]);

            // The second argument true runs both statements together as one transaction; the
            // result is the sum of rows affected, one per statement.
            int n = op.ExecuteNoQuery(new List<string>
            {
                "insert into Emp (Emp_Id, Emp_CName) values ('0000000008', 'Kim')",
                "update Emp set IsDelete = '0' where Emp_Id = '0000000008'"
            }, true);
            Assert.Equal(2, n);
            // Two employees now exist: 0000000007 from the parameterized insert and 0000000008
            // from the batch.
            Assert.Equal(2, Convert.ToInt32(op.ExecuteScalar("select count(*) from Emp")));

            // The log row is then found by its card_id C1, and its userName holds the last
            // argument.
            op.SystemLog("D1", "C1", "Add", "card added", "admin");
            Assert.Equal("admin", op.ExecuteScalar("select userName from SystemLog where card_id = 'C1'"));
        }

        [Fact]
        public void AccessDB_runs_Query_ExecuteSql_and_GetSingle()
        {
            Assert.Equal(1, AccessDB.ExecuteSql("insert into Card (card_id, Card_Type, IsDelete) values ('A001', '1', '1')"));
            // The key is written in lower case but still matches the row inserted as A001, as the
            // count of 1 shows.
            Assert.Equal(1, AccessDB.ExecuteSql("update Card set Card_Status = '1' where card_id = 'a001'"));
            Assert.Equal("1", AccessDB.GetSingle("select Card_Status from Card where card_id = 'A001'"));
            // No matching row gives null, not an empty string.
            Assert.Null(AccessDB.GetSingle("select Card_Status from Card where card_id = 'none'"));
            DataSet ds = AccessDB.Query("select card_id, len(card_id) as n from Card");
            Assert.Single(ds.Tables[0].Rows);
            // len of A001 is 4.
            Assert.Equal(4, ds.Tables[0].Rows[0]["n"]);
        }

        [Fact]
        public void A_missing_yearly_database_is_made_from_its_template()
        {
            string err = "";
            // The 2031 file must not exist beforehand, so its creation can only come from the call
            // below.
            Assert.False(File.Exists(dir + "HAMS_2031.mdb"));
            // The last argument names the year whose database receives the statement; err is
            // passed by reference for an error text.
            int rows = AccessDB.ExecuteSql_Monitor("insert into PubEvent (eventDate, eventCard) values ('2031/01/02', '123')", ref err, "2031");
            Assert.Equal(1, rows);
            Assert.True(File.Exists(dir + "HAMS_2031.mdb"));
            Operation op = new Operation { ConnStr = string.Format(clHAMSConnection.HAMSYearString, "2031") };
            Assert.Equal("123", op.ExecuteScalar("select eventCard from PubEvent"));
            // The main year connection still has no PubEvent rows, so the insert went only to the
            // 2031 file.
            Assert.Equal(0, Convert.ToInt32(new Operation { ConnStr = clHAMSConnection.HAMSMainYearString }.ExecuteScalar("select count(*) from PubEvent")));
        }

        [Fact]
        public void Bad_SQL_comes_back_as_each_helper_says()
        {
            // Each helper reports a bad table differently: ExecuteSql throws with the table name
            // in the message, GetSingle gives null, ExecuteSql_Monitor returns -2 and fills err,
            // and DBAccessor.ExecuteNonQuery returns -1.
            Exception e = Assert.ThrowsAny<Exception>(() => AccessDB.ExecuteSql("insert into NoSuchTable (a) values ('1')"));
            Assert.Contains("NoSuchTable", e.Message);
            Assert.Null(AccessDB.GetSingle("select a from NoSuchTable"));
            string err = "";
            Assert.Equal(-2, AccessDB.ExecuteSql_Monitor("insert into NoSuchTable (a) values ('1')", ref err, "2031"));
            Assert.NotEqual("", err);
            using (DBAccessor db = new DBAccessor(clHAMSConnection.HAMSString))
                Assert.Equal(-1, db.ExecuteNonQuery("insert into NoSuchTable (a) values ('1')", CommandType.Text, null));
        }

        [Fact]
        public void DBAccessor_runs_a_second_transaction_after_the_first_is_committed()
        {
            using (DBAccessor db = new DBAccessor(clHAMSConnection.HAMSString))
            {
                // A second BeginTransaction on the same accessor after a commit must work; each
                // insert returns 1 inside its transaction.
                db.BeginTransaction();
                Assert.Equal(1, db.ExecuteNonQuery("insert into Dept (code, name) values ('D1', 'Plant')", CommandType.Text, null));
                db.CommitTransaction();
                db.BeginTransaction();
                Assert.Equal(1, db.ExecuteNonQuery("insert into Dept (code, name) values ('D2', 'Office')", CommandType.Text, null));
                db.CommitTransaction();
            }
            // Both inserts are visible through a separate connection, so both commits took effect.
            Assert.Equal(2, Convert.ToInt32(new Operation().ExecuteScalar("select count(*) from Dept where code in ('D1', 'D2')")));
        }

        [Fact]
        public void GetUserDeptRight_builds_a_department_filter_that_runs()
        {
            Operation op = new Operation();
            // The user, the department right and the department are linked by U1 and D7, so the
            // filter can only match D7.
            op.ExecuteNoQuery("insert into Users (UserID, UserName, UserAccount) values ('U1', 'boss', 'boss')");
            op.ExecuteNoQuery("insert into UserDeptRight (UserId, DeptID) values ('U1', 'D7')");
            op.ExecuteNoQuery("insert into Dept (code, name) values ('D7', 'Plant')");
            string admin = CommMsg.strAdmin;
            // GetUserDeptRight builds its filter for the user named by CommMsg.strAdmin; the old
            // value is put back at once so later code sees it unchanged.
            CommMsg.strAdmin = "boss";
            string filter = forAccessSql.GetUserDeptRight();
            CommMsg.strAdmin = admin;
            DataSet ds = new DataSet();
            using (DBAccessor db = new DBAccessor(clHAMSConnection.HAMSString))
                db.ExecuteQuery("select name from Dept where " + filter, CommandType.Text, null, ref ds);
            Assert.Equal("Plant", ds.Tables[0].Rows[0][0]);
        }

        [Fact]
        public void TorleRel_database_reads_the_holidays_of_the_programs_database()
        {
            // The holiday is written through Operation, so finding it through TorleRel shows both
            // read the same database.
            new Operation().ExecuteNoQuery("insert into Holiday (Holiday_Id, Holiday_Name, Holiday_Date, ModuleType, Holiday_TimeSec) values ('1', 'New Year', '20310101', '4', '0')");
            // sHoliday is a format string; it is filled with 4 and 2031, matching the inserted
            // row's ModuleType and the year of its date.
            DataSet ds = TorleRel.FactoryDataBase.GetDatabase().ExecuteQuery(string.Format(new TorleRel.DataSourceAccessCmd().sHoliday, "4", "2031"));
            Assert.Equal("New Year", ds.Tables[0].Rows[0]["Holiday_Name"]);
        }
    }
}
