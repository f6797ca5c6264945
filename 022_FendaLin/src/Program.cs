using System;
using System.Windows.Forms;

namespace FendaLin
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must come before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new frmDS());

        }
    }
}
