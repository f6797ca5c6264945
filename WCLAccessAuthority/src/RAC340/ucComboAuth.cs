/*
 * Declares, inside a partial user control class derived from HDLanguageUserControl, a delegate
 * type for methods that take one string message and return nothing.
 */
using System.Data.SqlClient;
using SDKLibraryV4;
using SDKLibraryV4.SDK.Descriptors;
using SDKLibraryV4.SDK.Models;
using ElvaNex.RAC340;
using ElvaNex.RAC340.Models;
using System.IO.Ports;
using System.Windows.Forms;
using MultiLanguage;
using ConnectionData;
using DAO;
using HDLanguageV4;
using BusinessObjectAccessV4.DAO;
using BusinessObjectAccessV4.Models;
using WCLAccessAuthority.Utils;
using TorleRelV4;

namespace WCLAccessAuthority.RAC340
{
    public partial class ucComboAuth : HDLanguageUserControl
    {
        /// <summary>
        /// Because it is nested, code outside the class refers to this type as
        /// ucComboAuth.UpdateMifareMessage.
        /// </summary>
        public delegate void UpdateMifareMessage(string sMessage);
    }
}
