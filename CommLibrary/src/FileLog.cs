using System.Collections;
using System.IO;
using System.Text;

namespace CommLibrary
{
    /// <summary>
    /// Plain text files: a whole list of lines (dump decodes) or one appended log line.
    /// </summary>
    public class FileLog
    {
        public void WriteText(string fileName, ArrayList lines)
        {
            using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.Default))
            {
                foreach (object line in lines)
                    sw.WriteLine(line);
            }
        }

        // Appends one line in Big5 (code page 950).
        public void WriteTextBig5(string fileName, string line)
        {
            using (StreamWriter sw = new StreamWriter(fileName, true, Encoding.GetEncoding(950)))
            {
                sw.WriteLine(line);
            }
        }
    }
}
