/*
 * Starts the database manager: turns on visual styles and runs its main window, frmDBMain, until
 * that window closes.
 */
using System;
using System.Windows.Forms;

namespace HAMSDBManager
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
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmDBMain());
        }
    }
}
