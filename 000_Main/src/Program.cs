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
            // The department filters of the screens (AccessDB.strUser, strUserId) for the account.
            ConnectionData.AccessDB.GetUserDeptRight();
            Application.Run(new frmMain());
        }
    }
}
