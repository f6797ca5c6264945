/*
 * Starts the desktop program: sets the language from LanguageSet.xml under HamsPath, or the
 * default set when that gives null, keeps an AUTO first argument as unattended mode, loads the
 * configuration and language texts, and runs the main form.
 */
using System;
using System.Windows.Forms;
using MultiLanguage;

namespace HAMS
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CommLibrary.clHamsInfo.pLanguage = CommLibrary.CommMsg.Language(CommLibrary.clHAMSConnection.HamsPath + "Language\\LanguageSet.xml") ?? CommLibrary.CommMsg.Language();
            CommLibrary.clHamsInfo.doLoadpublang();
            // AUTO, AUTO1-AUTO5, AUTO111070038: unattended mode, the scheduled jobs that the monitor runs.
            if (args.Length > 0 && args[0].ToUpper().StartsWith("AUTO")) CommLibrary.clHamsInfo.strAuto = args[0].ToUpper();
            CommLibrary.clHamsConfig.doLoadConfig();
            HDLanguageResource.doLoadLangXml();
            // Set after doLoadLangXml, so CommMsg gets the language XML just loaded.
            CommLibrary.CommMsg.xmlhamslang = HDLanguageResource._xmllang;
            Application.Run(new frmMain());
        }
    }
}
