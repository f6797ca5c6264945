using System;
using System.Windows.Forms;
using MultiLanguage;

namespace HAMS
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CommLibrary.clHamsInfo.pLanguage = CommLibrary.CommMsg.Language(CommLibrary.clHAMSConnection.HamsPath + "Language\\LanguageSet.xml") ?? CommLibrary.CommMsg.Language();
            CommLibrary.clHamsInfo.doLoadpublang();
            CommLibrary.clHamsConfig.doLoadConfig();
            HDLanguageResource.doLoadLangXml();
            CommLibrary.CommMsg.xmlhamslang = HDLanguageResource._xmllang;
            Application.Run(new frmMain());
        }
    }
}
