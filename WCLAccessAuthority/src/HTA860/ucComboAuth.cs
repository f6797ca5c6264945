using System.Windows.Forms;
using WCLAccessAuthority.Properties;

namespace WCLAccessAuthority.HTA860
{
    /// <summary>
    /// 門門禁權限
    /// </summary>
    public partial class ucComboAuth : MultiLanguage.HDLanguageUserControl
    {
        #region "Update Mifare Message"
        /// <summary>
        /// 宣告更新送讀卡機命令字串
        /// </summary>
        /// <param name="sMessage"></param>
        public delegate void UpdateMifareMessage(string sMessage);
        #endregion
    }
}
