/*
 * Unit checks of CommLibrary helpers: each test calls one helper directly with fixed inputs and
 * compares the result. Only the XmlINI test uses the file system, through a uniquely named
 * temporary file.
 */
using System.IO;
using CommLibrary;
using Xunit;

namespace Tests
{
    public class CommLibraryTests
    {
        [Fact]
        public void XmlINI_saves_a_key_and_reads_it_back_and_gives_the_default_for_a_missing_one()
        {
            string file = Path.Combine(Path.GetTempPath(), "xmlini_" + System.Guid.NewGuid().ToString("N") + ".xml");
            XmlINI ini = new XmlINI();
            // The same key is saved twice, so the read must return the second value. This shows
            // that a save replaces the stored value rather than adding a second entry.
            ini.SaveFileKey(file, "DataBaseType", "ACCESS");
            ini.SaveFileKey(file, "DataBaseType", "MSSQL");
            Assert.Equal("MSSQL", ini.GetKey(file, "DataBaseType", ""));
            // A key that was never saved returns the default passed as the third argument.
            Assert.Equal("none", ini.GetKey(file, "ConnStrCust", "none"));
            File.Delete(file);
        }

        [Fact]
        public void ClChkSQL_refuses_a_statement_keyword_in_a_query_and_passes_a_plain_select()
        {
            string msg = "";
            Assert.True(ClChkSQL.CheckQuerySQL("select * from Emp where Emp_Id='1'", ref msg));
            // A semicolon followed by a second statement makes the query check fail, even though
            // each part alone is plain SQL.
            Assert.False(ClChkSQL.CheckQuerySQL("select * from Emp; delete from Emp", ref msg));
        }

        [Fact]
        public void ClChkSQL_passes_an_allowed_statement_but_still_refuses_a_comment_after_it()
        {
            string msg = "";
            Assert.True(ClChkSQL.CheckExecuteSQL("UPDATE PubEvent SET inout='1' WHERE EventID='5'", ref msg));
            // The same UPDATE with a "--" inserted must fail, so the comment marker is refused on
            // its own.
            Assert.False(ClChkSQL.CheckExecuteSQL("UPDATE PubEvent SET inout='1' -- WHERE EventID='5'", ref msg));
        }

        [Fact]
        public void clBitOperator_pads_a_short_bit_string_on_the_left_and_reports_success()
        {
            byte[] b = null;
            Assert.True(clBitOperator.doBinStringToByte("101", ref b));
            Assert.Equal(new byte[] { 0x05 }, b);
            // Fifteen bits are padded on the left to sixteen: 0100000110000010 splits into
            // 01000001 = 0x41 and 10000010 = 0x82. In the same way, "101" above becomes 00000101 =
            // 0x05.
            Assert.True(clBitOperator.doBinStringToByte("100000110000010", ref b));
            Assert.Equal(new byte[] { 0x41, 0x82 }, b);
        }

        [Fact]
        public void CommMsg_MyFindControl_hands_back_the_named_user_control()
        {
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
            System.Windows.Forms.UserControl uc = new System.Windows.Forms.UserControl();
            uc.Name = "ucDoor";
            panel.Controls.Add(uc);
            object found = null;
            // The name is matched without regard to case ("UCDOOR" finds "ucDoor"), and the match
            // comes back through the ref argument.
            CommMsg.MyFindControl(panel.Controls, "UCDOOR", ref found);
            Assert.Same(uc, found);
        }

        [Fact]
        public void ATTUtility_rounds_a_half_up_and_cuts_an_exact_value_as_it_is()
        {
            ATTUtility att = new ATTUtility();
            Assert.Equal(1.2m, att.Round(1.15m, 1));
            // The negative half rounds away from zero to -1.2, not up toward -1.1.
            Assert.Equal(-1.2m, att.Round(-1.15m, 1));
            Assert.Equal(0.29m, att.Floor(0.29m, 2));
        }
    }
}
