/*
 * A TextWriter that passes every written character, as a one-character string, to the onAppLog
 * handlers, so it can be used wherever a TextWriter is expected.
 */
using System.Windows.Forms;
using System.IO;

namespace CommLibrary
{
    public class clTextConsole : TextWriter
    {

        public delegate void AppLogCallback(string loginfo);
        public event AppLogCallback onAppLog;

        private System.Windows.Forms.TextBox _output = null;

        private bool bLog = false;

        public bool BLog
        {
            get { return bLog; }
            set { bLog = value; }
        }




        public clTextConsole()
        {

        }



        /// <summary>
        /// The base TextWriter breaks other Write overloads down into this method, so writing "abc"
        /// raises three events.
        /// </summary>
        public override void Write(char value)
        {
            base.Write(value);
            try
            {
                // With no subscribers the text is dropped, and exceptions thrown by handlers are
                // swallowed so writing never fails.
                if (onAppLog != null)
                {
                    onAppLog.Invoke(value.ToString());
                }
            }
            catch {
                
            }
        }

        




        public override System.Text.Encoding Encoding
        {
            // This property only reports UTF-8 to callers, because characters go to the event
            // without being encoded.
            get { return System.Text.Encoding.UTF8; }
        }


        private void UpdateUI()
        {
            _output.Text = _output.Text;
        }



    }

}
