/*
 * Sets up visual styles, loads the language choice, language text and config, shares the loaded
 * language XML with CommMsg, then shows the main form.
 */
using System;
using System.Windows.Forms;
using MultiLanguage;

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
            // If the language file read returns null, the parameterless Language() result is used
            // instead.
            CommLibrary.clHamsInfo.pLanguage = CommLibrary.CommMsg.Language(CommLibrary.clHAMSConnection.HamsPath + "Language\\LanguageSet.xml") ?? CommLibrary.CommMsg.Language();
            CommLibrary.clHamsInfo.doLoadpublang();
            CommLibrary.clHamsConfig.doLoadConfig();
            HDLanguageResource.doLoadLangXml();
            CommLibrary.CommMsg.xmlhamslang = HDLanguageResource._xmllang;
            // Run blocks until this form closes, which ends the program.
            Application.Run(new frmDS());

        }
    }
}
