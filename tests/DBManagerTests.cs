using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HAMSDBManager;
using Xunit;

namespace Tests
{
    public class DBManagerTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void Other_tab_decodes_a_RAC340_dump_file_to_an_out_csv()
        {
            string file = Path.Combine(Path.GetTempPath(), "rac340_" + System.Guid.NewGuid().ToString("N") + ".txt");
            // 7 leading characters, then the hex: 10 bytes of card id, 4 bytes of packed time (year byte first), flag byte.
            File.WriteAllLines(file, new[] {
                "0000000 30 30 31 32 33 34 35 36 37 38 51 D2 32 85 3A",
                "0000010 30 30 31 32 33 34 35 36 37 39 00 00 00 00 01" });
            using (frmDBMain f = new frmDBMain())
            {
                Field<ToolStripTextBox>(f, "tstxtFile").Text = file;
                Field<RadioButton>(f, "rbOther01").Checked = true;
                Field<ToolStripButton>(f, "toolStripButton2").PerformClick();
            }
            string[] outLines = File.ReadAllLines(file + ".out");
            Assert.Equal("0012345678,2020/07/09,03:10:05,0A", outLines[0]);
            // An impossible time (month 0) is written as DateTime's default value.
            Assert.Equal("0012345679,0001/01/01,00:00:00,01", outLines[1]);
            File.Delete(file);
            File.Delete(file + ".out");
        }
    }
}
