/*
 * Checks byte-exact encoders of card records, time sections and holidays for several terminal
 * models, then a language lookup that translates a form and a day log writer. Each test builds its
 * input (a parameter array, a comma or tab separated line, or a file in a temp or program folder),
 * calls one encoder or reader, and compares whole arrays or fixed slices with expected bytes.
 * Tests that write shared files or static settings restore them in finally blocks, so later tests
 * start from the same state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MultiLanguage;
using VelviLin;
using XProtocol;
using Xunit;

namespace Tests
{
    /// <summary>
    /// XProtocol, MultiLanguage, VelviLin.
    /// </summary>
    public class FoundationTests
    {
        [Fact]
        public void HP2400CardDataBinary_packs_a_card_line_into_its_record()
        {
            // Widths: card 8 (ASCII), password 3, message 2, dates on, door 1, level 1.
            HP2400CardDataBinary bin = new HP2400CardDataBinary { SystemParam = new byte[] { 0, 0, 8, 3, 2, 1, 1, 1, 0 } };
            // The line's comma-separated fields are read in order, and each one fills the slot
            // whose width SystemParam gives, so the expected record below follows the same order.
            byte[] rec = bin.GetBinary("1,12345678,1234,5,20240315,20251231,3,1,2");
            // Each date takes two bytes. For 20240315 the expected 0x30 0x6F is year 24 in 7 bits,
            // month 3 in 4 bits and day 15 in 5 bits: 0011000 0011 01111. For 20251231 the
            // expected 0x33 0x9F is 0011001 1100 11111. The last byte expects the final field 2
            // shifted left over two low bits that hold 1.
            Assert.Equal(new byte[] { 1, (byte)'1', (byte)'2', (byte)'3', (byte)'4', (byte)'5', (byte)'6', (byte)'7', (byte)'8',
                4, 0x12, 0x34, 1, 5, 0x30, 0x6F, 0x33, 0x9F, 3, (2 << 2) + 1 }, rec);
        }

        [Fact]
        public void HP2400CardDataBinary_packs_a_hex_card_and_an_open_end_date_that_closes_the_record()
        {
            // Widths: card 4 bytes of digit pairs (0x80), dates on, nothing after them.
            HP2400CardDataBinary bin = new HP2400CardDataBinary { SystemParam = new byte[] { 0, 0, 0x84, 0, 0, 1, 0, 0, 0 } };
            // The password and message fields are empty, and with widths 0 they add no bytes.
            byte[] rec = bin.GetBinary("1,12AB,,,20240315,");
            // The 2-byte card 12AB becomes 0x12 0xAB, padded with zeros to the 4-byte slot. The
            // empty end date is expected as 0xFF 0xFF.
            Assert.Equal(new byte[] { 1, 0x12, 0xAB, 0, 0, 0x30, 0x6F, 0xFF, 0xFF }, rec);
        }

        [Fact]
        public void HP2400CardDataBinary_packs_a_digit_pair_card_two_digits_a_byte()
        {
            // Width 0x82 means a two-byte card of digit pairs, so "1234" should fill exactly two
            // bytes.
            HP2400CardDataBinary bin = new HP2400CardDataBinary { SystemParam = new byte[] { 0, 0, 0x82, 0, 0, 0, 0, 0, 0 } };
            Assert.Equal(new byte[] { 1, 0x12, 0x34 }, bin.GetBinary("1,1234"));
        }

        [Fact]
        public void ClassGcuCardNum_packs_a_BCD_card_two_digits_a_byte()
        {
            byte[] ba = new byte[3];
            // The line is tab-separated. Only its fifth field, 1234, shows in the result.
            new ClassGcuCardNum().MakeValue(ba, "130\t1\t0\t0\t1234\t");
            // The two BCD bytes sit at the end of the 3-byte buffer, and the first byte stays 0.
            Assert.Equal(new byte[] { 0, 0x12, 0x34 }, ba);
        }

        [Fact]
        public void HP2400CardDataBinary_keeps_a_text_message_of_multibyte_characters_inside_its_slot()
        {
            // Widths: card 2 (ASCII), message 3 (type byte and 2 bytes of text), nothing after it.
            HP2400CardDataBinary bin = new HP2400CardDataBinary { SystemParam = new byte[] { 0, 0, 2, 0, 3, 0, 0, 0, 0 } };
            // The expected text bytes come from the same Encoding.Default that the encoder is
            // checked against. Only the first two fit the 2-byte text slot, because the type byte
            // takes the third byte of the message width.
            byte[] text = System.Text.Encoding.Default.GetBytes("張三");
            // The message type byte is 2 for text here, while the numeric message in the first
            // test expects 1.
            Assert.Equal(new byte[] { 1, (byte)'1', (byte)'2', 2, text[0], text[1] }, bin.GetBinary("1,12,,張三"));
        }

        [Fact]
        public void HP2400CardData_packs_an_SBZIP_field_as_BCD_in_its_declared_size()
        {
            // A fresh folder per run keeps the xml and ctf files from clashing with other runs.
            // The finally block removes it.
            string dir = Path.Combine(Path.GetTempPath(), "sbzip_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string xml = Path.Combine(dir, "card.xml"), ctf = Path.Combine(dir, "card.ctf");
                File.WriteAllText(xml, "<Card><ZIP>1234</ZIP></Card>");
                // A 3-byte SBZIP field at 0, then a 2-byte SB field at the running address.
                File.WriteAllText(ctf, "=====\n3\t00\t0\t0\t$ZIP$\t\t@SBZIP@\n2\t\t0\t0\tAB\t\t@SB@\n");
                // Only byte 8 of the parameter array is set, and it is set to 16.
                byte[] param = new byte[16];
                param[8] = 16;
                byte[] rec = new HP2400CardData().MakeParameter(xml, ctf, param);
                // Only the first 6 bytes are compared. ZIP 1234 becomes BCD 0x12 0x34 padded to
                // its 3-byte size, then AB follows at address 3 with a zero after it.
                Assert.Equal(new byte[] { 0x12, 0x34, 0, (byte)'A', (byte)'B', 0 }, new ArraySegment<byte>(rec, 0, 6));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void HP2400TimeHoliday_packs_time_sections_and_holidays_into_their_tables()
        {
            HP2400TimeHoliday th = new HP2400TimeHoliday();
            // A single section line "1,0830,1730" still yields the full 8192-byte table.
            byte[] sec = th.BinaryTimeSec(new List<string> { "1,0830,1730" });
            Assert.Equal(8192, sec.Length);
            // The section's times land as BCD 08 30 17 30 at offsets 32 to 35, with 0xFF on both
            // sides.
            Assert.Equal(new byte[] { 0xFF, 0x08, 0x30, 0x17, 0x30, 0xFF }, new ArraySegment<byte>(sec, 31, 6));

            byte[] hol = th.BinaryHoliday(new List<string> { "1,2,12,25,1" });
            Assert.Equal(600, hol.Length);
            // The holiday's month 12 and day 25 become BCD 0x12 0x25 followed by its last field 1
            // at offset 306, with 0xFF on both sides.
            Assert.Equal(new byte[] { 0xFF, 0x12, 0x25, 1, 0xFF }, new ArraySegment<byte>(hol, 305, 5));
        }

        /// <summary>
        /// The two 770-zero runs, each ending in AB, make one fingerprint card line. The record
        /// checks below look for the AB in the record's last byte.
        /// </summary>
        private static readonly string FPCard = "1,123,,Ann,1,,,,," + new string('0', 770) + "AB," + new string('0', 770) + "AB";

        [Fact]
        public void HP850CardDataBinary_encodes_card_lists_in_whole_34_and_807_byte_records()
        {
            HP850CardDataBinary bin = new HP850CardDataBinary();
            // Two identical cards should give exactly two 807-byte records back to back.
            byte[] fp = bin.GetBinaryFP(new List<string> { FPCard, FPCard });
            Assert.Equal(2 * 807, fp.Length);
            // Byte 806 is the last byte of the first record, where the first card's data should
            // end with 0xAB.
            Assert.Equal(0xAB, fp[806]);
            // Two plain card lines give 68 bytes, two 34-byte records.
            Assert.Equal(68, bin.GetBinary(new List<string> { "1,123,,Ann", "1,456,,Bob" }).Length);
        }

        [Fact]
        public void HP860CardDataBinary_with_the_name_off_encodes_card_lists_in_whole_18_and_807_byte_records()
        {
            // An all-zero SystemParam is the setting this test runs with. The name is off per the
            // test's name, which makes each plain record 18 bytes.
            HP860CardDataBinary bin = new HP860CardDataBinary { SystemParam = new byte[20] };
            byte[] fp = bin.GetBinaryFP(new List<string> { FPCard, FPCard });
            Assert.Equal(2 * 807, fp.Length);
            Assert.Equal(0xAB, fp[806]);
            // Two cards give 36 bytes, two 18-byte records.
            Assert.Equal(36, bin.GetBinary(new List<string> { "1,123,,Ann", "1,456,,Bob" }).Length);
        }

        /// <summary>
        /// The form carries a button, a label with no entry in the language file, and a checkbox
        /// nested inside a group box. The checks then show that translation reaches nested controls
        /// and leaves unlisted ones alone.
        /// </summary>
        private class frmSample : HDLanguageForm
        {
            public Button btnOK = new Button { Name = "btnOK", Text = "OK" };
            public Label lblName = new Label { Name = "lblName", Text = "Name" };
            public CheckBox chkAll = new CheckBox { Name = "chkAll", Text = "All" };

            public frmSample()
            {
                Name = "frmSample";
                Text = "Sample";
                GroupBox gb = new GroupBox { Name = "gbMain" };
                gb.Controls.Add(chkAll);
                Controls.AddRange(new Control[] { btnOK, lblName, gb });
            }
        }

        [Fact]
        public void HDLanguageResource_reads_a_text_and_translates_a_form_from_the_language_file()
        {
            // The language file goes into the program folder's Language/es, and the finally block
            // deletes that folder.
            string langDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", "es");
            Directory.CreateDirectory(langDir);
            File.WriteAllText(Path.Combine(langDir, HDLanguageResource._languageFile), @"<?xml version=""1.0"" encoding=""utf-8""?>
<HUN-LANGUAGE>
  <APP Name=""Tests"">
    <StringResource><String ID=""STR_Hello"" Value=""Hola"" Version=""1.0"" Translate=""1"" /></StringResource>
    <Class Name=""frmSample""><Text>
      <Control ID=""frmSample"" Type=""Form"" Value=""Muestra"" Version=""1.0"" Translate=""1"" />
      <Control ID=""btnOK"" Type=""Button"" Value=""Aceptar"" Version=""1.0"" Translate=""1"" />
      <Control ID=""chkAll"" Type=""CheckBox"" Value=""Todos"" Version=""1.0"" Translate=""1"" />
    </Text></Class>
  </APP>
</HUN-LANGUAGE>");
            try
            {
                // _xmllang, Language and AppName are static and shared with other tests. They are
                // set here before any lookup, and AppName is put back in finally.
                HDLanguageResource._xmllang = null;
                HDLanguageResource.Language = "es";
                HDLanguageResource.AppName = "Tests";
                Assert.Equal("Hola", HDLanguageResource.GetString("STR_Hello", "Hello"));
                // An ID missing from the file returns the default text passed in.
                Assert.Equal("Bye", HDLanguageResource.GetString("STR_Bye", "Bye"));

                using (frmSample f = new frmSample())
                {
                    // TranslateForm matches controls by Name under the Class element named after
                    // the form.
                    f.TranslateForm();
                    Assert.Equal("Muestra", f.Text);
                    Assert.Equal("Aceptar", f.btnOK.Text);
                    Assert.Equal("Todos", f.chkAll.Text);
                    // lblName has no Control entry, so it keeps its designer text.
                    Assert.Equal("Name", f.lblName.Text);
                }
            }
            finally
            {
                HDLanguageResource.AppName = "HDLanguage";
                Directory.Delete(langDir, true);
            }
        }

        [Fact]
        public void clSysLog_appends_an_entry_to_the_day_log_and_reads_the_day_back()
        {
            // The log file is named after today's date in yyyyMMdd form, so the test reads back
            // the same day it writes.
            string today = DateTime.Now.ToString("yyyyMMdd");
            // A unique user name makes the appended entry the only one that can match the
            // assertion.
            string user = "user" + Guid.NewGuid().ToString("N");
            // The log folder is under the program's (here the test runner's) folder.
            string file = Path.Combine(Application.StartupPath, "SystemLog", today + ".log");
            // The file is removed afterwards only if this test created it, so an existing day log
            // is never deleted.
            bool existed = File.Exists(file);
            int before = clSysLog.doGetSysLog(today).Count;
            try
            {
                clSysLog.doSaveSysLog("INFO", user, "Login", "OK", "System");

                ArrayList log = clSysLog.doGetSysLog(today);
                Assert.Equal(before + 1, log.Count);
                // An entry is stored as bracketed fields joined by commas, after a leading part
                // that the assertion does not check.
                Assert.EndsWith("],[INFO],[" + user + "],[Login],[OK],[System]", (string)log[log.Count - 1]);
            }
            finally
            {
                if (!existed)
                    File.Delete(file);
            }
            // A day with no log file gives an empty list instead of an error.
            Assert.Empty(clSysLog.doGetSysLog("19000101"));
        }
    }
}
