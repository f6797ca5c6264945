/*
 * Drives PelreVik's visitor-card, master-card, temporary-card and parameter screens through their
 * own controls, then reads the tables back with SQL. Controls are reached by field name through
 * reflection. xUnit makes a new instance for each test, so the constructor clears leftover rows
 * and then inserts a host employee, one card with its holder, and two doors; Dispose clears them
 * again. Sql and One run parameterized statements. Open, Select and Register act as the user
 * would. Dialogs answers modal windows on a timer, so a click that opens one can still return.
 * Rows written use ids starting with 19 or 77, which the Cleanup patterns match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BusinessObjectAccess;
using ConnectionData;
using PelreVik;
using Xunit;

namespace Tests
{
    /// <summary>
    /// PelreVik: visitor cards, master cards, lost cards, the QR code and its mail, on the Access
    /// stand-in's HAMS.mdb. Each test makes its own rows (ids 19xxxxxxxx) and removes them.
    /// </summary>
    public class VisitorCardTests : IDisposable
    {
        /// <summary>
        /// All ids begin with 19 so Cleanup's "like '19%'" deletes catch them; Card is eight
        /// digits, like the master cards the batch tests make.
        /// </summary>
        const string Host = "1900000001", CardEmp = "1900000002", Card = "19000077", Door = "1900000010", PubDoor = "1900000011";
        readonly Operation op = new Operation();

        public VisitorCardTests()
        {
            // Runs first so rows left by a test that stopped before Dispose cannot break the
            // inserts that follow.
            Cleanup();
            AccessDB.GetUserDeptRight();
            // The dept row is only added when missing, and Cleanup never deletes it, so it stays
            // between runs.
            if (op.ExecuteQuery("select code from dept where code='0000000001'").Tables[0].Rows.Count == 0)
                Sql("insert into dept(code,deptID,name,IsDelete) values('0000000001','0000000001','Top','1')");
            Sql("insert into emp(Emp_Id,dep_id,Emp_No,Emp_CName,Emp_EName,IsDelete) values(?,'0000000001','H19','Host19','Host19','1')", Host);
            // The holder's names start as "EVS_" plus the card number; the cancel test expects
            // them to return to that value after a visit ends.
            Sql("insert into emp(Emp_Id,dep_id,Emp_No,Emp_CName,Emp_EName,IsDelete) values(?,'EVSdraromex',?,?,?,'1')", CardEmp, "EVS_" + Card, "EVS_" + Card, "EVS_" + Card);
            // Card_Status '0' is the free state; the tests expect '1' once a visit binds the card
            // and '0' again after cancelling or refusal.
            Sql("insert into card(card_id,Card_Type,Card_Status,Card_UseNo,IsDelete) values(?,'3','0','0','1')", Card);
            Sql("insert into Card_Emp(Card_Id,Emp_Id,IsDelete) values(?,?,'1')", Card, CardEmp);
            // Door has ParaPublic '0', so it is granted only when ticked; PubDoor has '1' and is
            // expected to be granted on every registration.
            Sql("insert into AuthGroupDU(pkey,pkeyname,param1,ParaPublic) values(?,'Door19','HAMS19','0')", Door);
            Sql("insert into AuthGroupDU(pkey,pkeyname,param1,ParaPublic) values(?,'Lobby19','HAMS19','1')", PubDoor);
        }

        public void Dispose()
        {
            // Removes everything the constructor and the test inserted, so the next test starts
            // from the same rows.
            Cleanup();
        }

        void Cleanup()
        {
            // Visits are keyed by their host, since the visit rows carry no 19-prefixed id of
            // their own.
            Sql("delete from Visitor where Emp_id=?", Host);
            Sql("delete from emp where Emp_Id like '19%'");
            // The 77 pattern covers the cards the master-card batch tests create.
            Sql("delete from card where card_id like '19%' or card_id like '77%'");
            Sql("delete from Card_Emp where Card_Id like '19%' or Card_Id like '77%'");
            Sql("delete from AuthGroupDU where param1='HAMS19'");
            Sql("delete from AuthGroupUsers where emp_id like '19%'");
            Sql("delete from UploadData where CardId like '19%'");
            Sql("delete from parameter where ParamId like '19%'");
            Sql("delete from ElevatorRelay where DeployDevice_Id like '19%'");
            Sql("delete from ElevatorAuth where EMP_ID like '19%'");
            // The mail step leaves its QR pictures in the working folder.
            System.IO.File.Delete("hamsqr.jpg");
            // File.Delete does nothing when a file is missing, so these lines also run cleanly
            // after tests that send no mail.
            System.IO.File.Delete("visitorqrcode.jpg");
        }

        void Sql(string sql, params string[] values)
        {
            // Values bind by position to the ? marks in order; the @p0, @p1… names only keep the
            // parameters apart.
            op.ExecuteNoQuery(sql, values.Select((v, i) => Operation.NewParameter("@p" + i, v)).ToArray());
        }

        string One(string sql, params string[] values)
        {
            // Returns the first column of the first row as text; Convert.ToString turns a null or
            // DBNull result into "", and a count into digits such as "2".
            return Convert.ToString(op.ExecuteScalar(sql, values.Select((v, i) => Operation.NewParameter("@p" + i, v)).ToArray()));
        }

        static T Field<T>(object o, string name)
        {
            // GetField throws a NullReferenceException here when no field has that name; private
            // fields declared on a base class are not found.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>Shows the screen in a form, as the main program does, so its Load runs.</summary>
        static ucSendVisitorCard2 Open(Form host)
        {
            ucSendVisitorCard2 uc = new ucSendVisitorCard2 { Dock = DockStyle.Fill };
            host.Controls.Add(uc);
            host.Show();
            // Lets the Load handler and queued messages run before the test reads the screen's
            // grids.
            Application.DoEvents();
            return uc;
        }

        static void Select(DataGridView dgv, string column, string value)
        {
            // First throws if no row holds the value, so a missing row fails the test at once; the
            // compare is on text.
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value);
            // Both the current cell and the selection are set, so code reading either CurrentRow
            // or SelectedRows sees this row.
            dgv.CurrentCell = row.Cells[column];
            row.Selected = true;
        }

        /// <summary>Fills in Visitor19 visiting Host19 from now for the given hours on the card, and sets it up.</summary>
        static void Register(ucSendVisitorCard2 uc, int hours)
        {
            Field<TextBox>(uc, "txtVisitorName").Text = "Visitor19";
            Field<TextBox>(uc, "txtCompany").Text = "Co19";
            Field<TextBox>(uc, "txtVisitorTel").Text = "555";
            Field<DateTimePicker>(uc, "dateTimePicker1").Value = DateTime.Now;
            // A negative hours value makes the visit end before it starts, which the refusal test
            // uses.
            Field<DateTimePicker>(uc, "dateTimePicker2").Value = DateTime.Now.AddHours(hours);
            // Column11 of the employee grid holds Emp_Id, so this picks Host19 as the person
            // visited.
            Select(Field<DataGridView>(uc, "dgvEmp"), "Column11", Host);
            Select(Field<DataGridView>(uc, "dgvVisitorCard"), "card_id", Card);
            Field<ToolStripButton>(uc, "tsbSetUp").PerformClick();
        }

        /// <summary>Visitor19 registered on the card, visiting Host19 now for two hours.</summary>
        void Registered()
        {
            // Writes the rows a finished registration leaves, today 09:00 to 18:00 in yyyyMMdd
            // form; Visitor_Addr1 holds the address the mail test expects as recipient.
            Sql("insert into Visitor(Visitor_CName,Visitor_Company,Visitor_Tel1,Card_Id,Emp_id,Visitor_Id,Visit_Date,Visit_Time,Visitor_Addr1,Visit_OutDate,Visit_OutTime) values('Visitor19','Co19','555',?,?,'1900000001',?,'09:00:00','v19@example.com',?,'18:00:00')",
                Card, Host, DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("yyyyMMdd"));
            Sql("update card set Card_Status='1' where card_id=?", Card);
            Sql("update emp set Emp_CName='Visitor19' where Emp_Id=?", CardEmp);
            // Only the public door is granted, matching what a registration grants without a
            // ticked door.
            Sql("insert into AuthGroupUsers(pkey,aut_pkey,emp_id,emp_cname) values('1900000001',?,?,'Visitor19')", PubDoor, CardEmp);
        }

        /// <summary>Opens the screen on Visitor19's registered visit.</summary>
        ucSendVisitorCard2 OpenOnVisit(Form host)
        {
            // The rows must exist before Open, because the visit grid is filled while the screen
            // loads.
            Registered();
            ucSendVisitorCard2 uc = Open(host);
            Select(Field<DataGridView>(uc, "dgvVisitorData"), "VisitorCard", Card);
            return uc;
        }

        [Fact]
        public void Registering_a_visitor_writes_the_visit_binds_the_card_and_grants_the_public_and_the_chosen_doors()
        {
            using (Form host = new Form())
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // frmVisitorCardAuth opens after the visit is saved: tick Door19 and set it up.
                DataGridView dgv = (DataGridView)f.Controls.Find("dgvDoor", true)[0];
                // Ticking is done by setting the checkbox cell's value to "1"; First throws if
                // Door19 is not listed.
                dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells["PKeyDoor"].Value.ToString() == Door).Cells["chkboxDoor"].Value = "1";
                Field<ToolStripButton>(f, "tsbSetUp").PerformClick();
            }))
            {
                Register(Open(host), 2);
                // Fails if the door dialog never opened, since Handled is only set after the
                // action runs.
                Assert.True(dialogs.Handled);
            }
            Assert.Equal(Host, One("select Emp_id from Visitor where Card_Id=?", Card));
            Assert.Equal("1", One("select Card_Status from card where card_id=?", Card));
            Assert.Equal("Visitor19", One("select Emp_CName from emp where Emp_Id=?", CardEmp));
            // A count of 2 means both Door19, ticked in the dialog, and the public Lobby19 were
            // granted.
            Assert.Equal("2", One("select count(*) from AuthGroupUsers where emp_id=? and aut_pkey in (?,?)", CardEmp, Door, PubDoor));
        }

        [Fact]
        public void Registering_a_visitor_with_no_elevator_time_group_leaves_the_cards_floors_as_they_were()
        {
            // a public floor, and a floor the card's holder already has; the elevator module has no time group
            Sql("insert into ElevatorRelay(DeployDevice_Id,ElevatorRelayNo,RelayNo,FloorName,IsUse,ParaPublic) values('1900000020','1','1','Roof19','1','1')");
            // Gym19 sits on relay 2 of the same device and already belongs to the card's holder.
            Sql("insert into ElevatorAuth(EMP_ID,DeployDevice_Id,RelayNo,FloorName,TimeGroup,IsAuth,Holiday_Id) values(?,'1900000020','2','Gym19','1','1','0')", CardEmp);
            using (Form host = new Form())
            using (new Dialogs(null))
            {
                Register(Open(host), 2);
            }
            Assert.Equal("1", One("select Card_Status from card where card_id=?", Card));
            // The floor the holder already had is still the first ElevatorAuth row for it.
            Assert.Equal("Gym19", One("select FloorName from ElevatorAuth where EMP_ID=?", CardEmp));
        }

        [Fact]
        public void A_visit_that_ends_before_it_starts_is_refused_and_the_card_stays_free()
        {
            using (Form host = new Form())
            using (new Dialogs(null))
            {
                // Dialogs(null) answers the refusal message with Yes, so PerformClick returns.
                Register(Open(host), -1);
            }
            Assert.Equal("0", One("select count(*) from Visitor where Emp_id=?", Host));
            Assert.Equal("0", One("select Card_Status from card where card_id=?", Card));
        }

        [Fact]
        public void Cancelling_a_visit_frees_the_card_and_takes_back_its_doors()
        {
            using (Form host = new Form())
            using (new Dialogs(null))
            {
                ucSendVisitorCard2 uc = OpenOnVisit(host);
                Field<ToolStripButton>(uc, "tsbCancelVisitorCard").PerformClick();
                // A cancelled card shows up again in the grid of cards that can be handed out.
                Assert.Contains(Field<DataGridView>(uc, "dgvVisitorCard").Rows.Cast<DataGridViewRow>(), r => r.Cells["card_id"].Value.ToString() == Card);
            }
            Assert.Equal("0", One("select Card_Status from card where card_id=?", Card));
            // The visit row stays: its Card_Id is emptied and the card number is kept in
            // UsedCard_Id.
            Assert.Equal(Card, One("select UsedCard_Id from Visitor where Emp_id=? and Card_Id=''", Host));
            Assert.Equal("EVS_" + Card, One("select Emp_CName from emp where Emp_Id=?", CardEmp));
            // Zero rows means the public door granted by Registered was taken back as well.
            Assert.Equal("0", One("select count(*) from AuthGroupUsers where emp_id=?", CardEmp));
        }

        [Fact]
        public void The_QR_image_is_the_QR_code_of_the_text_the_card_key_gives()
        {
            using (Form host = new Form())
            using (new Dialogs(null))
            {
                ucSendVisitorCard2 uc = OpenOnVisit(host);
                Field<ToolStripButton>(uc, "tsbQRCode").PerformClick();
                var qr = Field<Gma.QrCodeNet.Encoding.Windows.Forms.QrCodeImgControl>(uc, "qrCodeImgControl1");
                // The card-key stand-in hands the card number back as it is.
                Assert.Equal(Card, qr.Text);
                using (var gen = new QRCoder.QRCodeGenerator())
                using (var data = gen.CreateQrCode(Card, QRCoder.QRCodeGenerator.ECCLevel.M))
                {
                    Bitmap bmp = (Bitmap)qr.Image;
                    // Integer division gives the pixel size of one module; for example a width of
                    // 210 with n = 21 gives px = 10.
                    int n = data.ModuleMatrix.Count, px = bmp.Width / n;
                    // Each module is read at the centre of its square, so module x = 2, y = 3 with
                    // px = 10 is read at (25, 35); a dark pixel (brightness below 0.5) must match
                    // a true module. This holds only if the image's modules line up with
                    // ModuleMatrix from its top-left pixel.
                    for (int y = 0; y < n; y++)
                        for (int x = 0; x < n; x++)
                            Assert.Equal(data.ModuleMatrix[y][x], bmp.GetPixel(x * px + px / 2, y * px + px / 2).GetBrightness() < 0.5f);
                }
            }
        }

        [Fact]
        public void The_QR_mail_reaches_the_visitor_through_the_SMTP_server_of_the_mail_settings()
        {
            using (SmtpSink.SmtpSink sink = new SmtpSink.SmtpSink(0))
            {
                // The port is read after Start and written into the mail settings, so the screen
                // connects to this sink.
                sink.Start();
                string[][] mail = { new[] { "SmtpServer", "127.0.0.1" }, new[] { "SmtpPort", sink.Port.ToString() }, new[] { "LoginID", "hams" },
                    new[] { "LoginPass", "pw" }, new[] { "MailFrom", "hams@example.com" }, new[] { "Subject", "Visit19" } };
                // The rows get ParamIds "190" to "195" in paramGroup '17', which Cleanup's "like
                // '19%'" removes.
                for (int i = 0; i < mail.Length; i++)
                    Sql("insert into parameter(ParamId,paramGroup,ParamCode,ParamValue) values(?,'17',?,?)", "19" + i, mail[i][0], mail[i][1]);
                using (Form host = new Form())
                using (Dialogs dialogs = new Dialogs(null))
                {
                    ucSendVisitorCard2 uc = OpenOnVisit(host);
                    // The QR code is made first, because the mail is expected to carry it as a
                    // JPEG part.
                    Field<ToolStripButton>(uc, "tsbQRCode").PerformClick();
                    Field<ToolStripButton>(uc, "tsbSendmail").PerformClick();
                }
                // Assert.Single fails unless exactly one message arrived.
                SmtpSink.SmtpSink.Message m = Assert.Single(sink.Messages);
                Assert.Equal("hams@example.com", m.From);
                Assert.Equal(new[] { "v19@example.com" }, m.To);
                Assert.Contains("Subject: Visit19", m.Data);
                Assert.Contains("image/jpeg", m.Data);
            }
        }

        /// <summary>Adds the master cards 77 + start 5, step 3, length 8, three cards, holders from 1900000100.</summary>
        static void AddBatch()
        {
            // The holder ids start at 1900000100, so Cleanup's 19 pattern removes the new emp
            // rows.
            using (frmAddMasCard frm = new frmAddMasCard(true, "EVSdraromex", 1900000100))
            using (new Dialogs(null))
            {
                frm.Show();
                // Prefix 77, then 5, 8 and 11 zero-padded so each number is eight digits long:
                // 77000005, 77000008, 77000011.
                Field<TextBox>(frm, "txtIssue_PreValue").Text = "77";
                Field<TextBox>(frm, "txtIssue_StartValue").Text = "5";
                Field<TextBox>(frm, "txtIssue_Gap").Text = "3";
                Field<TextBox>(frm, "txtIssue_NextValue").Text = "";
                Field<NumericUpDown>(frm, "ndCardLen").Value = 8;
                Field<NumericUpDown>(frm, "ndCardCount").Value = 3;
                // The series is first run through btnContinueTest and then saved with btnOk, in
                // this order.
                Field<Button>(frm, "btnContinueTest").PerformClick();
                Field<Button>(frm, "btnOk").PerformClick();
            }
        }

        [Fact]
        public void A_batch_of_master_cards_adds_each_number_of_the_series_with_its_holder()
        {
            AddBatch();
            // Access needs the parentheses around the first join when more than one join is
            // chained.
            DataTable dt = op.ExecuteQuery("select c.card_id, c.Card_Type, c.Card_Status, e.Emp_Id, m.Emp_No from (card c inner join Card_Emp e on c.card_id=e.Card_Id) inner join emp m on e.Emp_Id=m.Emp_Id where c.card_id like '77%' order by c.card_id").Tables[0];
            Assert.Equal(new[] { "77000005", "77000008", "77000011" }, dt.Rows.Cast<DataRow>().Select(r => r["card_id"].ToString()));
            Assert.Equal(new[] { "1900000100", "1900000101", "1900000102" }, dt.Rows.Cast<DataRow>().Select(r => r["Emp_Id"].ToString()));
            // Every new card is expected to have type 3, be free, and have a holder whose Emp_No
            // is "EVS_" plus the card number.
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal("3/0/EVS_" + r["card_id"], r["Card_Type"] + "/" + r["Card_Status"] + "/" + r["Emp_No"]));
        }

        [Fact]
        public void Cancelling_a_master_card_batch_gives_the_window_behind_it_back()
        {
            using (Form owner = new Form())
            using (frmAddMasCard frm = new frmAddMasCard(true, "EVSdraromex", 1900000100))
            {
                owner.Show();
                // Runs inside ShowDialog's message loop once the form appears, so the clicks act
                // on a modal window.
                frm.Shown += (s, e) =>
                {
                    Field<TextBox>(frm, "txtIssue_PreValue").Text = "77";
                    Field<Button>(frm, "btnContinueTest").PerformClick();
                    Field<Button>(frm, "btnCancel").PerformClick();
                    // Closing with Abort makes ShowDialog return, so the assert below fails
                    // instead of waiting for ever.
                    if (!frm.IsDisposed && frm.Visible && frm.DialogResult == DialogResult.None)
                        frm.DialogResult = DialogResult.Abort;   // Cancel did nothing
                };
                Assert.Equal(DialogResult.Cancel, frm.ShowDialog(owner));
                // ShowDialog disables the owner while the dialog is open; this checks it is
                // enabled again afterwards.
                Assert.True(owner.Enabled);
            }
            Assert.Equal("0", One("select count(*) from card where card_id like '77%'"));
        }

        [Fact]
        public void A_visit_hours_change_is_saved()
        {
            // ParamId 28 is not a 19 id, so Cleanup leaves it alone; its value is kept here and
            // restored in the finally block.
            string start = One("select ParamValue from parameter where ParamId='28'");
            try
            {
                using (frmParameter f = new frmParameter())
                using (new Dialogs(null))
                {
                    f.Show();
                    Field<ComboBox>(f, "cmbParam").SelectedValue = "27";
                    // Column 3 of the first row is the value edited; the test expects that row to
                    // be saved as ParamId 28.
                    Field<DataGridView>(f, "dgvParam").Rows[0].Cells[3].Value = "09:15";
                    Field<ToolStripButton>(f, "tsbSave").PerformClick();
                }
                Assert.Equal("09:15", One("select ParamValue from parameter where ParamId='28'"));
            }
            finally
            {
                Sql("update parameter set ParamValue=? where ParamId='28'", start);
            }
        }

        [Fact]
        public void A_batch_stops_at_a_card_that_is_in_use()
        {
            // 77000008 is the second number of AddBatch's series and already has a type and an
            // in-use status.
            Sql("insert into card(card_id,Card_Type,Card_Status,IsDelete) values('77000008','1','1','1')");
            AddBatch();
            // Only the number before the card in use got a holder.
            Assert.Equal("77000005", One("select card_id from Card_Emp where Card_Id like '77%'"));
            // No card after the one in use was created.
            Assert.Equal("0", One("select count(*) from card where card_id='77000011'"));
        }

        [Fact]
        public void A_lost_card_is_marked_off_with_its_holder_link_and_queued_for_removal_from_the_devices()
        {
            Sql("update card set Card_Type='1', Card_Status='1' where card_id=?", Card);
            Sql("insert into UploadData(CardId,WorkNo,DeployDevice_Id,IsDownLoad,[Action]) values(?,?,'D19','0','1')", Card, CardEmp);
            // The form is only built and disposed, never shown, so the expected changes must
            // happen during construction.
            using (new frmSetDeletCardProperty(CardEmp, Card, false)) { }
            Assert.Equal("0", One("select IsDelete from card where card_id=?", Card));
            Assert.Equal("0", One("select Card_Status from card where card_id=?", Card));
            Assert.Equal("0", One("select IsDelete from Card_Emp where Card_Id=?", Card));
            // Action '1' is expected to become '0' for the queued device row.
            Assert.Equal("0", One("select [Action] from UploadData where CardId=?", Card));
        }

        [Fact]
        public void Temporary_cards_typed_in_the_management_tab_are_saved()
        {
            using (Form host = new Form())
            using (ucSendTempCard uc = new ucSendTempCard { Dock = DockStyle.Fill })
            using (new Dialogs(null))
            {
                host.Controls.Add(uc);
                host.Show();
                Field<TabControl>(uc, "tbcTempCard").SelectedIndex = 1;
                DataGridView dgv = Field<DataGridView>(uc, "dgvTempCardManage");
                // An add cancelled, then two numbers typed into the new row, Enter between them.
                Field<ToolStripButton>(uc, "tsbAdd").PerformClick();
                // An add cancelled first checks that the next add still works.
                Field<ToolStripButton>(uc, "tspCancel").PerformClick();
                Field<ToolStripButton>(uc, "tsbAdd").PerformClick();
                // EditingControl exists because tsbAdd left a cell in edit mode;
                // NotifyCurrentCellDirty marks the typed text as a change the grid must commit.
                dgv.EditingControl.Text = "1900000301";
                dgv.NotifyCurrentCellDirty(true);
                // ProcessEnterKey is protected, so reflection calls it to act like Enter: the cell
                // is committed and the current cell moves on.
                typeof(DataGridView).GetMethod("ProcessEnterKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dgv, new object[] { Keys.Enter });
                // Opens the editor on the cell Enter moved to; without it, EditingControl would be
                // null.
                dgv.BeginEdit(true);
                dgv.EditingControl.Text = "1900000302";
                dgv.NotifyCurrentCellDirty(true);
                // The second number is still being edited when Save is clicked, so saving must
                // commit it too.
                Field<ToolStripButton>(uc, "tspSave").PerformClick();
            }
            Assert.Equal("1900000301,1900000302", string.Join(",", op.ExecuteQuery("select card_id from card where card_id like '19000003%' and Card_Type='2' order by card_id").Tables[0].Rows.Cast<DataRow>().Select(r => r[0])));
        }

        /// <summary>
        /// Answers the modal windows a screen opens while it works: message boxes get Yes (or OK),
        /// any other dialog is handed to the test's action.
        /// </summary>
        sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, including inside the message loops
            /// that modal windows run.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 50 };
            /// <summary>
            /// Set once the test's action has run for a dialog, so a test can assert that the
            /// dialog opened.
            /// </summary>
            public bool Handled;

            public Dialogs(Action<Form> other)
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the list first, because closing a form changes
                    // Application.OpenForms while it is being walked.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        // Setting DialogResult on a modal form closes it; with no action given,
                        // every modal window gets Yes.
                        if (f.GetType().Name == "MessageBoxForm" || other == null)
                            f.DialogResult = DialogResult.Yes;
                        else
                        {
                            // The timer is stopped while the action runs, so a modal loop it
                            // starts cannot tick back into this form; it is started again
                            // afterwards.
                            timer.Stop();
                            other(f);
                            Handled = true;
                            timer.Start();
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Stops the ticks, so windows opened after the using block are left alone.
                timer.Dispose();
            }
        }
    }
}
