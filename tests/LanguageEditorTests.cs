/*
 * Drives the language editor form HDMS203302 through its own buttons, menu items and private
 * members, on a .hdres file written fresh for each test. Each test gets a new folder and a shown
 * editor. Private fields and methods are reached through reflection, and modal message boxes are
 * answered by a WinForms timer whose ticks run inside the modal loop, so clicks that open dialogs
 * return. Results are checked by reloading the saved XML with XPath, or by reading the bound rows.
 * The second class updates a copy of the empty HAMS.mdb from a language file. It saves every
 * static field of clHAMSConnection first and restores them afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using MultiLanguage;
using Xunit;

namespace Tests
{
    /// <summary>
    /// MultiLanguage's language editor (HDMS203302) on a .hdres file the test writes.
    /// </summary>
    public class LanguageEditorTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance means parallel or repeated runs never share a file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "hdres_" + Guid.NewGuid().ToString("N"));
        private readonly string file;
        /// <summary>
        /// The editor is replaced when a test reopens the file, so the field is not readonly.
        /// </summary>
        private HDMS203302 editor;

        public LanguageEditorTests()
        {
            Directory.CreateDirectory(dir);
            // The program's folder of installed languages (empty: no language is installed).
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language"));
            file = Path.Combine(dir, "es.hdres");
            File.WriteAllText(file, @"<?xml version=""1.0"" encoding=""utf-8""?>
<HUN-LANGUAGE>
  <VersionInfo><Version>1.0</Version></VersionInfo>
  <LanguageInfo><Language>es</Language><Description>es</Description><Reference>es</Reference></LanguageInfo>
  <APP Name=""HAMS"">
    <StringResource>
      <String ID=""STR_001"" Value=""Save file"" Version=""1.0"" Translate=""1"" />
      <String ID=""STR_002"" Value=""Save all"" Version=""1.0"" Translate=""1"" />
      <String ID=""STR_003"" Value=""Close"" Version=""1.0"" Translate=""1"" />
    </StringResource>
    <Class Name=""frmMain""><Text><Control ID=""btnOK"" Type=""Button"" Value=""OK"" Version=""1.0"" Translate=""1"" /></Text></Class>
  </APP>
</HUN-LANGUAGE>");
            // The file has three strings and one control, so the grid starts with four rows in
            // that order.
            editor = new HDMS203302(file);
            // The form is shown so its controls and bindings are created before the tests use
            // them.
            editor.Show();
        }

        public void Dispose()
        {
            // Unsaved changes (a test that failed before saving) are closed without saving.
            AnswerMessageBoxes(editor.Close, DialogResult.No);
            // Dispose runs after the close above, which answered No to any save prompt.
            editor.Dispose();
            Directory.Delete(dir, true);
        }

        private T Field<T>(string name)
        {
            // Fields are found by their private name on HDMS203302. A renamed field makes GetField
            // return null, and the cast then throws.
            return (T)typeof(HDMS203302).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
        }

        private string CurrentValue(int row)
        {
            // The value is read from the bound row through the BindingSource, so it reflects edits
            // not yet saved.
            return ((System.Data.DataRowView)Field<BindingSource>("bsRes")[row])["CurrentResValue"].ToString();
        }

        /// <summary>Runs act, answering each message box it opens (closing it, or with answer).</summary>
        private static void AnswerMessageBoxes(Action act, DialogResult answer = DialogResult.None)
        {
            // Timer is the WinForms timer. Its Tick runs on the UI thread while act's modal loop
            // pumps messages, and it keeps ticking every 100 ms until act returns.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The list is copied with ToList first, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        if (answer == DialogResult.None)
                            f.Close();
                        else
                            f.DialogResult = answer;
                };
                timer.Start();
                // act runs on the same thread as the timer. Without the timer, a modal box opened
                // by act would wait for a user.
                act();
            }
        }

        private string SavedString(string id, string attribute, string app = "HAMS")
        {
            // The file is read straight from disk, so only what the editor saved counts.
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // The XPath takes the String with the given ID under the named APP. A missing node
            // makes the cast give null and GetAttribute throw.
            return ((XmlElement)doc.SelectSingleNode("HUN-LANGUAGE/APP[@Name='" + app + "']/StringResource/String[@ID='" + id + "']")).GetAttribute(attribute);
        }

        /// <summary>Opens the file again with apps added after HAMS.</summary>
        private void ReopenWithApps(string apps)
        {
            // The editor is closed and disposed before the file is rewritten, then opened again so
            // it loads the added APP elements.
            editor.Close();
            editor.Dispose();
            // The apps are put just before the closing root tag, which places them after HAMS.
            File.WriteAllText(file, File.ReadAllText(file).Replace("</HUN-LANGUAGE>", apps + "\r\n</HUN-LANGUAGE>"));
            editor = new HDMS203302(file);
            editor.Show();
        }

        /// <summary>The add-new button (shown in the advanced mode), answering its dialog with app, ID and value.</summary>
        private void AddNewString(string app, string id, string value)
        {
            ToolStripButton add = Field<ToolStripButton>("bindingNavigatorAddNewItem");
            // The add button is shown so PerformClick acts on it.
            add.Visible = true;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (FormNewRes f in Application.OpenForms.OfType<FormNewRes>().ToList())
                    {
                        // The dialog's fields are set and DialogResult OK closes it, as if the
                        // user confirmed.
                        f.cbAppName.Text = app;
                        f.txtResID.Text = id;
                        f.txtResValue.Text = value;
                        f.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // PerformClick opens the dialog modally, and the timer fills it in on its next
                // tick.
                add.PerformClick();
            }
        }

        [Fact]
        public void A_new_string_whose_ID_another_app_has_is_saved_under_its_own_app()
        {
            // Access also gets a StringResource, so the new STR_001 clashes with an ID already in
            // HAMS.
            ReopenWithApps(@"  <APP Name=""Access"">
    <StringResource><String ID=""STR_100"" Value=""Door"" Version=""1.0"" Translate=""1"" /></StringResource>
    <Class Name=""frmAccess""><Text><Control ID=""btnClose"" Type=""Button"" Value=""Close"" Version=""1.0"" Translate=""1"" /></Text></Class>
  </APP>");
            AddNewString("Access", "STR_001", "Guardar acceso");
            // The save click may show message boxes, and these are closed unanswered.
            AnswerMessageBoxes(() => Field<ToolStripMenuItem>("tsmiSave").PerformClick());

            Assert.Equal("Guardar acceso", SavedString("STR_001", "Value", "Access"));
            // HAMS's STR_001 must keep its value, so the new string went under Access only.
            Assert.Equal("Save file", SavedString("STR_001", "Value"));
        }

        [Fact]
        public void A_new_string_for_an_app_with_no_entries_yet_is_added_and_saved_under_that_app()
        {
            // The Report app has a class but no StringResource, so the save has to create one.
            ReopenWithApps(@"  <APP Name=""Report""><Class Name=""frmReport""><Text></Text></Class></APP>");
            AddNewString("Report", "STR_200", "Informe");
            // _dstNewDataset's Resource table holds the editor's rows, and exactly one row must
            // carry the new ID.
            System.Data.DataRow added = Field<System.Data.DataSet>("_dstNewDataset").Tables["Resource"].Select("ctlID='STR_200'").Single();
            // AppID is expected as "1", the index of Report after HAMS at 0.
            Assert.Equal(new object[] { "1", "Report", "Informe" }, new[] { added["AppID"], added["AppName"], added["CurrentResValue"] });
            AnswerMessageBoxes(() => Field<ToolStripMenuItem>("tsmiSave").PerformClick());

            Assert.Equal("Informe", SavedString("STR_200", "Value", "Report"));
            Assert.Equal("Save file", SavedString("STR_001", "Value"));
        }

        [Fact]
        public void An_edited_string_is_saved_into_the_file_with_its_version_raised()
        {
            // The user edits the current value in the grid.
            DataGridView dgv = Field<DataGridView>("dgvResource");
            // Four rows are the three strings and the one control.
            Assert.Equal(4, dgv.Rows.Count);
            // Setting CurrentCell before BeginEdit makes the edit land in STR_001's
            // CurrentResValue cell.
            dgv.CurrentCell = dgv.Rows[0].Cells["CurrentResValue"];
            dgv.BeginEdit(false);
            dgv.EditingControl.Text = "Guardar archivo";
            // EndEdit commits the text into the bound row, as leaving the cell would.
            dgv.EndEdit();

            AnswerMessageBoxes(() => Field<ToolStripMenuItem>("tsmiSave").PerformClick());

            Assert.Equal("Guardar archivo", SavedString("STR_001", "Value"));
            // The version is read with the invariant culture, since the saved attribute uses a
            // dot. 1.0 is expected to become 2.
            Assert.Equal(2m, Convert.ToDecimal(SavedString("STR_001", "Version"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("Save all", SavedString("STR_002", "Value"));
        }

        [Fact]
        public void Find_moves_to_the_next_match_and_replace_all_changes_every_match_from_the_first_row()
        {
            BindingSource bs = Field<BindingSource>("bsRes");
            // Position 0 is set so the search starts from the first row.
            bs.Position = 0;
            // The first argument 0 finds only. Close matches row 2, and the current position moves
            // there.
            editor.DoFindReplace(0, "Close", "", false, true, false, 0);
            Assert.Equal(2, bs.Position);

            // The first argument 2 is replace all. Even from position 2, rows 0 and 1 change too.
            editor.DoFindReplace(2, "Save", "Guardar", false, true, false, 0);
            Assert.Equal("Guardar file", CurrentValue(0));
            Assert.Equal("Guardar all", CurrentValue(1));
            // Row 2 has no Save and stays the same.
            Assert.Equal("Close", CurrentValue(2));
        }

        [Fact]
        public void Replace_all_whole_words_changes_the_word_in_each_row_wherever_it_stands()
        {
            ((System.Data.DataRowView)Field<BindingSource>("bsRes")[2])["CurrentResValue"] = "Close and save";
            // The sixth argument is true here for whole words, as the test name gives.
            editor.DoFindReplace(2, "Save", "Guardar", false, true, true, 0);
            Assert.Equal("Guardar file", CurrentValue(0));
            Assert.Equal("Guardar all", CurrentValue(1));
            // The match is case-insensitive, since lower-case save in the middle of the text is
            // replaced too.
            Assert.Equal("Close and Guardar", CurrentValue(2));
            // Row 3 has no Save and keeps its value.
            Assert.Equal("OK", CurrentValue(3));
        }

        [Fact]
        public void Paste_under_an_app_node_counts_a_line_with_only_one_field_as_not_found_and_takes_the_next_line()
        {
            TreeView tree = Field<TreeView>("tvNode");
            // The first child of the root is the HAMS app node, where a paste is read as ID and
            // value pairs.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            // The first line has no tab, so it has only one field and is counted as not found. The
            // second line updates STR_001.
            Clipboard.SetText("Don't save\r\nSTR_001\tGuardar archivo");
            AnswerMessageBoxes(() => Field<ToolStripMenuItem>("tsmiParse").PerformClick());
            AnswerMessageBoxes(() => Field<ToolStripMenuItem>("tsmiSave").PerformClick());
            // Pasting updates existing rows and adds none, so four rows remain.
            Assert.Equal(4, Field<BindingSource>("bsRes").Count);
            Assert.Equal("Guardar archivo", SavedString("STR_001", "Value"));
        }

        [Fact]
        public void Delete_removes_the_selected_entry_when_another_class_has_the_same_ID()
        {
            editor.Close();
            editor.Dispose();
            // A second class, frmAbout, is added with a control of the same ID btnOK, so the
            // delete has to tell the two apart.
            File.WriteAllText(file, File.ReadAllText(file).Replace("</Class>",
                "</Class>\r\n    <Class Name=\"frmAbout\"><Text><Control ID=\"btnOK\" Type=\"Button\" Value=\"Close\" Version=\"1.0\" Translate=\"1\" /></Text></Class>"));
            editor = new HDMS203302(file);
            editor.Show();
            DataGridView dgv = Field<DataGridView>("dgvResource");
            // The new class's row comes after frmMain's, at index 4.
            Assert.Equal(new[] { "OK", "Close" }, new[] { CurrentValue(3), CurrentValue(4) });
            dgv.ClearSelection();
            // Only row 4 is selected, so the delete acts on frmAbout's entry alone.
            dgv.Rows[4].Selected = true;

            // The delete asks for confirmation, and Yes goes through with it.
            AnswerMessageBoxes(() => Field<ToolStripButton>("bindingNavigatorDeleteItem").PerformClick(), DialogResult.Yes);
            AnswerMessageBoxes(() => Field<ToolStripMenuItem>("tsmiSave").PerformClick());

            Assert.Equal(4, dgv.Rows.Count);
            Assert.Equal("OK", CurrentValue(3));
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // After the save, only frmMain still has a btnOK control in the file.
            Assert.Equal(new[] { "frmMain" }, doc.SelectNodes("HUN-LANGUAGE/APP/Class[Text/Control/@ID='btnOK']").Cast<XmlElement>().Select(c => c.GetAttribute("Name")));
        }

        // The EXCEL menu's export writes a sheet to a new .xls and its load reads the first sheet back (stubs/OleDb on NPOI).
        [Fact]
        public void Excel_export_writes_the_resource_rows_to_an_xls_that_the_excel_load_reads_back()
        {
            // A copy of the Resource table goes into a new DataSet, since a DataTable can belong
            // to only one DataSet.
            System.Data.DataSet sds = new System.Data.DataSet();
            sds.Tables.Add(Field<System.Data.DataSet>("_dstNewDataset").Tables["Resource"].Copy());
            // The third argument receives a message. Invoke writes ref and out values back into
            // this array, and save[2] is checked afterwards.
            object[] save = { sds, Path.Combine(dir, "untranslated"), "" };
            // The path has no extension, and the load below reads the same path with .xls added.
            Assert.True((bool)typeof(HDMS203302).GetMethod("doSaveEXCEL", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, save));
            // The load's third slot returns a message the same way.
            object[] load = { Path.Combine(dir, "untranslated.xls"), true, "" };
            System.Data.DataTable back = ((System.Data.DataSet)typeof(HDMS203302).GetMethod("GetDataFromExcel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, load)).Tables[0];
            // Both messages stay empty. The sheet comes back as a table named with a trailing
            // dollar sign after the table name.
            Assert.Equal(new object[] { "", "", "Resource$" }, new[] { save[2], load[2], back.TableName });
            // The source's column captions become the sheet's header row, so they come back as
            // column names.
            Assert.Equal(sds.Tables[0].Columns.Cast<System.Data.DataColumn>().Select(c => c.Caption), back.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(sds.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", r.ItemArray)),
                back.Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", r.ItemArray)));
            Assert.Contains("Save file", back.Rows.Cast<System.Data.DataRow>().Select(r => r["RefResValue"]));
        }

        [Fact]
        public void A_second_Excel_export_to_the_same_file_replaces_the_first()
        {
            System.Data.DataSet sds = new System.Data.DataSet();
            sds.Tables.Add(Field<System.Data.DataSet>("_dstNewDataset").Tables["Resource"].Copy());
            MethodInfo save = typeof(HDMS203302).GetMethod("doSaveEXCEL", BindingFlags.NonPublic | BindingFlags.Instance);
            // The first export creates the file, and the second one below targets the same path.
            Assert.True((bool)save.Invoke(editor, new object[] { sds, Path.Combine(dir, "untranslated"), "" }));
            // Row 0 is changed so the read-back shows which export's data the file holds.
            sds.Tables[0].Rows[0]["CurrentResValue"] = "Guardar archivo";
            object[] again = { sds, Path.Combine(dir, "untranslated"), "" };
            Assert.True((bool)save.Invoke(editor, again));
            // The second export reports no message, so an existing file does not count as an
            // error.
            Assert.Equal("", again[2]);
            object[] load = { Path.Combine(dir, "untranslated.xls"), true, "" };
            System.Data.DataSet back = (System.Data.DataSet)typeof(HDMS203302).GetMethod("GetDataFromExcel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, load);
            // An equal row count shows the second sheet replaced the first rather than adding rows
            // to it.
            Assert.Equal(sds.Tables[0].Rows.Count, back.Tables[0].Rows.Count);
            Assert.Equal("Guardar archivo", back.Tables[0].Rows[0]["CurrentResValue"]);
        }
    }
}

namespace Tests
{
    /// <summary>
    /// Options' database update (MultiLanguage clChangeMDBResource) on a copy of the empty HAMS.mdb, with a
    /// language file beside it that clHAMSConnection points at.
    /// </summary>
    public class LanguageDatabaseUpdateTests : IDisposable
    {
        /// <summary>
        /// Every static field of clHAMSConnection, public or not, is saved here and set back in
        /// Dispose. The test changes HamsPath and DbPass.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<FieldInfo, object> saved;
        /// <summary>
        /// The trailing slash lets the paths below be built by plain concatenation.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "hamslang_" + Guid.NewGuid().ToString("N")) + "/";

        public LanguageDatabaseUpdateTests()
        {
            saved = typeof(CommLibrary.clHAMSConnection).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .ToDictionary(f => f, f => f.GetValue(null));
            Directory.CreateDirectory(dir + "Language/es");
            // The empty HAMS.mdb is copied from the program folder, so the test never writes the
            // shipped file.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HAMS.mdb"), dir + "HAMS.mdb");
            // HamsPath points the connection at the copy, and the language folder under it is
            // found from there.
            CommLibrary.clHAMSConnection.HamsPath = dir;
            CommLibrary.clHAMSConnection.DbPass = "";
            // LanguageSet.xml names es as the active language, which picks the es folder's file.
            File.WriteAllText(dir + "Language/LanguageSet.xml", "<HUN-LANGUAGESET><ActiveLanguage>es</ActiveLanguage></HUN-LANGUAGESET>");
            File.WriteAllText(dir + "Language/es/HDLanguage.hdres", @"<?xml version=""1.0"" encoding=""utf-8""?>
<HUN-LANGUAGE>
  <APP Name=""Access"">
    <Class Name=""AttendStatus""><Text><Control ID=""01"" Type=""Text"" Value=""Llegada tarde al trabajo hoy"" Version=""1.0"" Translate=""1"" /></Text></Class>
  </APP>
  <APP Name=""STRINGS"">
    <StringResource><String ID=""STR_NewEventCode"" Value=""{RAC.0101,2001,1,Puerta abierta}"" Version=""1.0"" Translate=""1"" /></StringResource>
  </APP>
</HUN-LANGUAGE>");
        }

        public void Dispose()
        {
            // The static fields are restored before the folder is deleted, so no later test points
            // at a path that is gone.
            foreach (var kv in saved) kv.Key.SetValue(null, kv.Value);
            // xmlhamslang is cleared so the next user loads its language file again instead of
            // this test's.
            CommLibrary.CommMsg.xmlhamslang = null;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Update_renames_rows_from_the_language_file_and_applies_the_new_event_codes()
        {
            // Status 01 has a translation in the file, and 02 does not.
            ConnectionData.AccessDB.ExecuteSql("insert into AttendStatus (statusCode, statusName) values ('01', 'Late')");
            ConnectionData.AccessDB.ExecuteSql("insert into AttendStatus (statusCode, statusName) values ('02', 'Absent')");
            // The BFT row is there to show that rows of that product are dropped.
            ConnectionData.AccessDB.ExecuteSql("insert into EventCode (Product_Id, EventCode_Id, EventCode_Name) values ('BFT', '0101', 'Door')");

            // doUpdate reads the active language's file through clHAMSConnection's path and
            // rewrites both tables.
            clChangeMDBResource.doUpdate();

            System.Data.DataTable status = ConnectionData.AccessDB.Query("select statusCode, statusName from AttendStatus order by statusCode").Tables[0];
            // A translation is cut to the column's 20 characters; a row without one keeps its name.
            Assert.Equal("Llegada tarde al tra", status.Rows[0]["statusName"]);
            Assert.Equal("Absent", status.Rows[1]["statusName"]);
            // BFT codes are dropped and the mapped code that is missing is added.
            System.Data.DataTable events = ConnectionData.AccessDB.Query("select Product_Id, EventCode_Id, EventCode_Name, NewEventCode_Id from EventCode").Tables[0];
            // The only row left is the one built from STR_NewEventCode, the RAC 0101 code.
            Assert.Equal(1, events.Rows.Count);
            // The braces' fields map to Product_Id RAC, EventCode_Id 0101, NewEventCode_Id 2001
            // and the name Puerta abierta. The field 1 is not in the selected columns.
            Assert.Equal(new object[] { "RAC", "0101", "Puerta abierta", "2001" }, events.Rows[0].ItemArray);
        }
    }
}
