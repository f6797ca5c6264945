/*
 * Dialog for entering one new string resource. It sets DialogResult.OK only when the program and
 * resource ID fields are not blank, and the caller then reads the public fields. Messages fall
 * back to MessageResource when the language file has no text.
 */
using System;
using System.Windows.Forms;

namespace MultiLanguage
{
    /// <summary>
    /// 新增字串資源: 程式 (cbAppName), 資源 ID (txtResID), 資源值 (txtResValue). 主畫面檢查重複.
    /// </summary>
    public partial class FormNewRes : HDLanguageForm
    {
        public FormNewRes()
        {
            InitializeComponent();
            this.RMMessageResource = MessageResource.ResourceManager;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only input is rejected, but the values stay untrimmed for the caller. The
            // resource value may be empty.
            if (cbAppName.Text.Trim() == string.Empty)
            {
                MessageBox.Show(GetString("STR_FormNewRes_001"));
                return;
            }
            if (txtResID.Text.Trim() == string.Empty)
            {
                MessageBox.Show(GetString("STR_FormNewRes_002"));
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
