/*
 * Drives the database manager's forms through reflection: the tests set private controls and
 * invoke private click handlers on Access files that each test builds in the temp folder. The
 * location form is filled and confirmed before the main form is made, and the main form then works
 * on the databases it named, so SelectDB must run first. Verify and Upgrade are judged by their
 * message-box caption and the lbMess lines. The generator tabs are judged by their output text
 * boxes, and one test compiles that output. Each file made is deleted when xUnit disposes the test
 * instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HAMSDBManager;
using PersistentAccess;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The database manager (HAMSDBManager frmDBMain) on databases the tests make, reached through the Access
    /// stand-in. Verify and Upgrade run on the form's worker thread and end in a message box, which the
    /// test reads (its caption) and closes.
    /// </summary>
    public class DBManagerTests : IDisposable
    {
        /// <summary>
        /// Every database path that NewDb creates. xUnit makes a new instance for each test, so
        /// each test's Dispose removes only its own files.
        /// </summary>
        readonly System.Collections.Generic.List<string> made = new System.Collections.Generic.List<string>();

        public void Dispose()
        {
            foreach (string file in made) File.Delete(file);
        }

        /// <summary>
        /// A shared schema, so the local and standard EventCode tables match column for column and
        /// only their rows differ.
        /// </summary>
        const string EventCodeTable = "create table EventCode (EventCode_Id TEXT(10), Product_Id TEXT(10), EventCode_Name TEXT(50))";

        /// <summary>
        /// Reads a private instance field by its exact name. A wrong name or a public field makes
        /// GetField return null, and the call then throws NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls a private handler the way the form would, but with a null sender and empty
        /// EventArgs, so the handler must not use its sender.
        /// </summary>
        static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>The list box's rows that the user picks, the others left unselected.</summary>
        static void Pick(frmDBMain f, string list, int row)
        {
            ListBox lb = Field<ListBox>(f, list);
            // Clearing first makes the given row the only selection, even on a list that allows
            // several.
            lb.ClearSelected();
            lb.SetSelected(row, true);
        }

        string NewDb(params string[] sql)
        {
            string file = Path.Combine(Path.GetTempPath(), "dbm_" + Guid.NewGuid().ToString("N") + ".mdb");
            File.WriteAllBytes(file, new byte[0]);
            // The path is recorded before any statement runs, so the file is still deleted if a
            // statement throws.
            made.Add(file);
            // The statements run in order on one connection, so a create table must come before
            // its inserts.
            using (DBAccessor db = new DBAccessor("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file))
                foreach (string s in sql) db.ExecuteNonQuery(s, System.Data.CommandType.Text, null);
            return file;
        }

        /// <summary>SelectDB: the local and the standard database, as frmDBLocation sets them.</summary>
        static void SelectDB(string local, string standard)
        {
            // The location form is disposed as soon as its handler returns, so the handler must
            // store the chosen paths where a later frmDBMain reads them.
            using (frmDBLocation l = new frmDBLocation())
            {
                Field<TextBox>(l, "txtLocalDB").Text = local;
                Field<TextBox>(l, "txtStanderDB").Text = standard;
                Click(l, "btnCompare_Click");
            }
        }

        /// <summary>Starts Verify or Upgrade, closes the message box it ends with and gives its caption (null when none).</summary>
        static string RunJob(frmDBMain f, string handler)
        {
            Click(f, handler);
            // The handler stores its worker in othread before returning, which is why the field
            // can be read right away.
            Thread t = Field<Thread>(f, "othread");
            Form box = null;
            // Polls every 100 ms, at most 600 times (about 60 seconds), until a message box opens
            // or the worker ends without one.
            for (int i = 0; i < 600 && box == null && t.IsAlive; i++)
            {
                Thread.Sleep(100);
                box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm");
            }
            string caption = box == null ? null : box.Text;
            // The box is closed through Invoke so the close runs on the thread that owns the box.
            if (box != null) box.Invoke((Action)box.Close);
            // The worker must end within 30 seconds after the box closes; a hung job fails the
            // test instead of leaving a thread running.
            Assert.True(t.Join(30000));
            return caption;
        }

        static string[] Mess(frmDBMain f)
        {
            return Field<ListBox>(f, "lbMess").Items.Cast<object>().Select(x => x.ToString()).ToArray();
        }

        [Fact]
        public void Verify_finds_the_table_the_column_and_the_event_code_row_missing_from_the_local_database()
        {
            // On the standard side, Door has the extra DoorName column, Holiday exists only here,
            // and EventCode has row 2, which local lacks.
            string std = NewDb("create table Door (Door_Id TEXT(10), DoorName TEXT(50))", "create table Holiday (Holiday_Id TEXT(10))", EventCodeTable,
                "insert into EventCode values ('1', 'HMS', 'Door open')", "insert into EventCode values ('2', 'HMS', 'Door closed')");
            string local = NewDb("create table Door (Door_Id TEXT(10))", EventCodeTable, "insert into EventCode values ('1', 'HMS', 'Door open')");
            SelectDB(local, std);
            using (frmDBMain f = new frmDBMain())
            {
                // This is the caption Verify ends with when it finds differences; later tests
                // expect the same caption before they upgrade.
                Assert.Equal("提示", RunJob(f, "tsbVerify_Click"));
                string[] mess = Mess(f);
                Assert.Contains("[Table:Holiday]", mess);
                Assert.Contains("[Table:Door   Column: DoorName]", mess);
                Assert.Contains("EventCode_Id: [2] Product_Id: [HMS] Name: [Door closed]", mess);
                // A table that is missing as a whole is reported once as a table, never column by
                // column.
                Assert.DoesNotContain(mess, m => m.Contains("Holiday   Column"));
            }
        }

        [Fact]
        public void Upgrade_copies_in_what_Verify_found_missing_so_a_second_Verify_finds_it_up_to_date()
        {
            // The standard side adds two Door columns, a Holiday table with one row, and EventCode
            // row 2. Local holds one Door row and an empty EventCode table.
            string std = NewDb("create table Door (Door_Id TEXT(10), DoorName TEXT(50), DoorSerial INTEGER)", "create table Holiday (Holiday_Id TEXT(10))", EventCodeTable,
                "insert into Holiday values ('H1')", "insert into EventCode values ('2', 'HMS', 'Door closed')");
            string local = NewDb("create table Door (Door_Id TEXT(10))", "insert into Door values ('D1')", EventCodeTable);
            SelectDB(local, std);
            using (frmDBMain f = new frmDBMain())
            {
                Assert.Equal("提示", RunJob(f, "tsbVerify_Click"));
                // Upgrade copies what the Verify just before it found, so the order Verify,
                // Upgrade, Verify matters. The third caption differs from the first because
                // nothing is left missing.
                Assert.Equal("更新完成", RunJob(f, "tsbUpgrade_Click"));
                Assert.Equal("資料庫檢查完成", RunJob(f, "tsbVerify_Click"));
            }
            using (DBAccessor db = new DBAccessor("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + local))
            {
                // The new table comes without rows; the local rows of an old table stay.
                Assert.Equal(0, Convert.ToInt32(db.ExecuteScalar("select count(*) from Holiday", System.Data.CommandType.Text, null)));
                // The row that was already local keeps its value, and the added DoorName column is
                // null for it.
                Assert.Equal("D1", db.ExecuteScalar("select Door_Id from Door where DoorName is null", System.Data.CommandType.Text, null));
                Assert.Equal("Door closed", db.ExecuteScalar("select EventCode_Name from EventCode where EventCode_Id = '2'", System.Data.CommandType.Text, null));
            }
        }

        [Fact]
        public void Verify_and_Upgrade_bring_in_the_event_code_table_when_the_local_database_has_none()
        {
            string std = NewDb("create table Door (Door_Id TEXT(10))", EventCodeTable, "insert into EventCode values ('2', 'HMS', 'Door closed')");
            string local = NewDb("create table Door (Door_Id TEXT(10))");
            SelectDB(local, std);
            using (frmDBMain f = new frmDBMain())
            {
                Assert.Equal("提示", RunJob(f, "tsbVerify_Click"));
                // With no local EventCode table, Verify reports it as a missing table; Upgrade
                // then brings in the table and its rows.
                Assert.Contains("[Table:EventCode]", Mess(f));
                Assert.Equal("更新完成", RunJob(f, "tsbUpgrade_Click"));
            }
            using (DBAccessor db = new DBAccessor("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + local))
                Assert.Equal("Door closed", db.ExecuteScalar("select EventCode_Name from EventCode where EventCode_Id = '2'", System.Data.CommandType.Text, null));
        }

        [Fact]
        public void Upgrade_whose_copy_of_the_event_codes_fails_keeps_the_local_event_code_table()
        {
            string std = NewDb("create table Door (Door_Id TEXT(10))", EventCodeTable, "insert into EventCode values ('2', 'HMS', 'Door closed')");
            string local = NewDb("create table Door (Door_Id TEXT(10))", EventCodeTable, "insert into EventCode values ('1', 'HMS', 'Door open')");
            // SelectDB after Verify picks a standard database that has no EventCode table to copy from.
            string other = NewDb("create table Door (Door_Id TEXT(10))");
            SelectDB(local, std);
            using (frmDBMain f = new frmDBMain())
            {
                Assert.Equal("提示", RunJob(f, "tsbVerify_Click"));
                // Switching the standard database between the two jobs leaves Upgrade with no
                // EventCode table to copy rows from.
                SelectDB(local, other);
                // The failed Upgrade ends without a message box, so RunJob returns null, and the
                // stop line in lbMess is checked instead.
                Assert.Null(RunJob(f, "tsbUpgrade_Click"));
                Assert.Contains("Upgrade失敗，已停止！", Mess(f));
            }
            using (DBAccessor db = new DBAccessor("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + local))
                Assert.Equal("Door open", db.ExecuteScalar("select EventCode_Name from EventCode where EventCode_Id = '1'", System.Data.CommandType.Text, null));
        }

        /// <summary>The generator form on the SQL tab, with prefix txt, showing the Door table of a new selected MDB.</summary>
        frmDBMain OpenDoorTableOnSqlTab()
        {
            // Door has a 10-character text key, a 50-character text column and an integer column,
            // so the generated code shows each type's parameter form.
            string db = NewDb("create table Door (Door_Id TEXT(10), DoorName TEXT(50), DoorSerial INTEGER)");
            using (frmSQLDBSetup s = new frmSQLDBSetup())
            {
                Field<TextBox>(s, "txtDB").Text = db;
                // The setup form is confirmed and disposed before frmDBMain exists, so the MDB
                // choice must outlive the setup form.
                Click(s, "btnOK_Click");
            }
            frmDBMain f = new frmDBMain();
            // The prefix goes before each column name to form the variable names in the generated
            // code, such as txtDoorName.
            Field<ToolStripTextBox>(f, "tsPreFix").Text = "txt";
            // Entering the SQL tab loads the table list (the tab event needs a shown form).
            Field<TabControl>(f, "tbMain").SelectedIndex = 3;
            Click(f, "tbMain_SelectedIndexChanged");
            return f;
        }

        [Fact]
        public void Generator_tabs_turn_a_table_of_the_selected_MDB_into_csharp()
        {
            using (frmDBMain f = OpenDoorTableOnSqlTab())
            {
                ListBox tables = Field<ListBox>(f, "lbTables");
                Assert.Equal(new object[] { "Door" }, tables.Items.Cast<object>().ToArray());
                tables.SelectedIndex = 0;

                ListBox insert = Field<ListBox>(f, "lsbInsertField");
                // After this call the generated INSERT covers all three columns, in table order.
                clMDBFunction.doChangeListBox(insert, true);
                Click(f, "button1_Click");
                string code = Field<TextBox>(f, "txtSQLInsertTarget").Text;
                Assert.Contains("INSERT INTO [Door]([Door_Id],[DoorName],[DoorSerial])\r\nVALUES\r\n(@Door_Id,@DoorName,@DoorSerial)\";", code);
                // A text column gets OleDbType.WChar with its declared length of 50; the integer
                // column gets OleDbType.Integer with no size.
                Assert.Contains("sSQLcmd[1] = new OleDbParameter(\"DoorName\", OleDbType.WChar, 50);\r\nsSQLcmd[1].Value = txtDoorName;", code);
                Assert.Contains("sSQLcmd[2] = new OleDbParameter(\"DoorSerial\", OleDbType.Integer );", code);
                Assert.EndsWith("int iResult = dbHelper.ExecuteNonQuery(dbHelper.Connstr, strInsertSQL, sSQLcmd);", code);

                // Row 1 is DoorName and row 0 is Door_Id, following the table's column order; the
                // statements below choose their fields and conditions the same way.
                Pick(f, "lsbSelectDisplay", 1);
                Pick(f, "lsbSelectCond", 0);
                Click(f, "button2_Click");
                Assert.Contains("SELECT [DoorName] \r\n FROM Door \r\n WHERE [Door_Id]=@Door_Id\r\n\";", Field<TextBox>(f, "txtSQLSelectTarget").Text);

                Pick(f, "lsbUpdateField", 1);
                Pick(f, "lsbUpdateCond", 0);
                Click(f, "button3_Click");
                Assert.Contains("UPDATE [Door] \r\n SET  [DoorName]=@DoorName\r\n WHERE \r\n [Door_Id]=@Door_Id \";", Field<TextBox>(f, "txtSQLUpdateTarget").Text);
                Assert.EndsWith("dbHelper.ExecuteNonQuery(dbHelper.Connstr, strUpdateSQL, sSQLcmd);", Field<TextBox>(f, "txtSQLUpdateTarget").Text);

                Pick(f, "lsbDeleteCond", 0);
                Click(f, "button6_Click");
                Assert.Contains("DELETE FROM [Door]\r\n\r\nWHERE\r\n[Door_Id]=@Door_Id\r\n\";", Field<TextBox>(f, "txtSQLDeleteTarget").Text);
                Assert.EndsWith("dbHelper.ExecuteNonQuery(dbHelper.Connstr, strDeleteSQL, sSQLcmd);", Field<TextBox>(f, "txtSQLDeleteTarget").Text);
            }
        }

        [Fact]
        public void Select_code_generated_for_a_table_with_a_condition_compiles_and_reads_every_row()
        {
            using (frmDBMain f = OpenDoorTableOnSqlTab())
            {
                Field<ListBox>(f, "lbTables").SelectedIndex = 0;
                Pick(f, "lsbSelectDisplay", 1);
                Pick(f, "lsbSelectCond", 0);
                // The declaration box takes a SQL Manager insert script, whose type names the class generator maps.
                Field<TextBox>(f, "txtSQLSelectFieldSrc").Text = "INSERT INTO [dbo].[Door] ([Door_Id],[DoorName],[DoorSerial]) VALUES (<Door_Id, nvarchar(10),>,<DoorName, nvarchar(50),>,<DoorSerial, bigint,>)";
                // Both buttons fill the class box, and each result is compiled and run on its own.
                foreach (string button in new[] { "button2_Click", "button10_Click" })
                {
                    Click(f, button);
                    string cls = Field<TextBox>(f, "txtSQLSelectClass").Text;
                    // The class text is split just after #endregion. The part before it holds type
                    // declarations and goes at namespace level; the rest is statements and goes
                    // inside Run.Go after the select code.
                    int end = cls.IndexOf("#endregion") + "#endregion".Length;
                    // The stub OleDb types, the stub dbHelper and the parameter txtDoor_Id (prefix
                    // plus key column) supply the names the generated code uses. Go returns
                    // dtSelect, so the generated statements must declare it.
                    string source = "using System; using System.Data; using System.Data.OleDb;\r\n"
                        + "namespace System.Data.OleDb { public enum OleDbType { VarWChar } public class OleDbParameter { public object Value; public OleDbParameter(string n, OleDbType t, int s) { } } }\r\n"
                        + "static class dbHelper { public static string Connstr; public static DataTable Rows;\r\n"
                        + " public static DataTable GetDataTable(string c, string sql, OleDbParameter[] p) { return Rows; }\r\n"
                        + " public static int ExecuteNonQuery(string c, string sql, OleDbParameter[] p) { return 0; } }\r\n"
                        + cls.Substring(0, end) + "\r\n"
                        + "static class Run { public static DataTable Go(string txtDoor_Id) {\r\n"
                        + Field<TextBox>(f, "txtSQLSelectTarget").Text + "\r\n" + cls.Substring(end) + "\r\nreturn dtSelect; } }";
                    System.CodeDom.Compiler.CompilerParameters options = new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Xml.dll" });
                    options.GenerateInMemory = true;
                    System.CodeDom.Compiler.CompilerResults built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, source);
                    // Only errors fail the test; warnings are ignored.
                    Assert.Empty(built.Errors.Cast<System.CodeDom.Compiler.CompilerError>().Where(x => !x.IsWarning).Select(x => x.ErrorText));

                    System.Data.DataTable rows = new System.Data.DataTable();
                    rows.Columns.Add("Door_Id");
                    rows.Columns.Add("DoorName");
                    // DoorSerial is typed int here, although the insert script above declares it
                    // bigint.
                    rows.Columns.Add("DoorSerial", typeof(int));
                    rows.Rows.Add("D1", "Front", 1);
                    rows.Rows.Add("D2", "Back", 2);
                    Type helper = built.CompiledAssembly.GetType("dbHelper"), door = built.CompiledAssembly.GetType("DoorSelect");
                    helper.GetField("Rows").SetValue(null, rows);
                    // The stub GetDataTable returns the whole table whatever the SQL, so both rows
                    // come back despite the D1 condition. The test checks reading, not filtering.
                    object selected = built.CompiledAssembly.GetType("Run").GetMethod("Go").Invoke(null, new object[] { "D1" });
                    // doGetData is a private instance method of the generated DoorSelect class; it
                    // turns the table into an array of objects whose properties are read below.
                    Array read = (Array)door.GetMethod("doGetData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Activator.CreateInstance(door), new[] { selected });
                    Assert.Equal(new[] { "D1 Front 1", "D2 Back 2" }, read.Cast<object>().Select(o => door.GetProperty("Door_Id").GetValue(o) + " " + door.GetProperty("DoorName").GetValue(o) + " " + door.GetProperty("DoorSerial").GetValue(o)).ToArray());
                }
            }
        }

        [Fact]
        public void Other_tab_decodes_a_RAC340_dump_file_to_an_out_csv()
        {
            // The decoder writes its result beside this file, with .out appended to the name.
            string file = Path.Combine(Path.GetTempPath(), "rac340_" + Guid.NewGuid().ToString("N") + ".txt");
            // 7 leading characters, then the hex: 10 bytes of card id, 4 bytes of packed time (year byte first), flag byte.
            File.WriteAllLines(file, new[] {
                "0000000 30 30 31 32 33 34 35 36 37 38 51 D2 32 85 3A",
                "0000010 30 30 31 32 33 34 35 36 37 39 00 00 00 00 01" });
            using (frmDBMain f = new frmDBMain())
            {
                // The file box names the input, rbOther01 chooses this decoder, and
                // toolStripButton2 runs it.
                Field<ToolStripTextBox>(f, "tstxtFile").Text = file;
                Field<RadioButton>(f, "rbOther01").Checked = true;
                Field<ToolStripButton>(f, "toolStripButton2").PerformClick();
            }
            string[] outLines = File.ReadAllLines(file + ".out");
            // Each output line holds, comma-separated, the card id, the date as yyyy/MM/dd, the
            // time as HH:mm:ss and the flag as two hex digits.
            Assert.Equal("0012345678,2020/07/09,03:10:05,0A", outLines[0]);
            // An impossible time (month 0) is written as DateTime's default value.
            Assert.Equal("0012345679,0001/01/01,00:00:00,01", outLines[1]);
            File.Delete(file);
            File.Delete(file + ".out");
        }
    }
}
