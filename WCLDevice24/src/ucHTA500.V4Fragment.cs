/*
 * Adds to the partial class ucHTA500, derived from ucHTA, a nested public delegate type for
 * methods taking one string and returning nothing.
 */
using blFormControl.Model;
using TorleRelV4.TorleRel;
using HTAObjectV4.Global;
using HTAObjectV4.HTData;
using System.Runtime.ConstrainedExecution;
using System.Security.Policy;
using System.Windows.Forms;
using WCLControl.HTAFunctionChoose;
using WCLDevice.FactoryTable;
using WCLDevice.Language;
using XBaseUI;
using XESLibraryV4;
using XESWinHTADataSourceV4Agent.AgentExamine;
using XGovLibraryV4;
using XLanguageManV4.LanguageMan;
using XProtocolV4.Datas;
using XPubFun;

namespace WCLDevice24
{
    public partial class ucHTA500 : ucHTA 
    { 
        /// <summary>
        /// Being nested, code outside the class names this type as ucHTA500.AppShowMsgCallback.
        /// </summary>
        public delegate void AppShowMsgCallback(string loginfo);
    }
}
