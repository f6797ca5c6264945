/*
 * Find/replace dialog that collects the search options and forwards each button press to the
 * delegate given at construction, with a command code chosen by the button. Entered texts build up
 * as history in the combo boxes. A user close becomes a hide, so one instance keeps its history
 * and options across showings.
 */
using System;
using System.Windows.Forms;

namespace MultiLanguage
{
    /// <summary>
    /// CmdType 0 找下一個, 1 取代, 2 全部取代 (HDMS203302.DoFindReplace).
    /// </summary>
    public delegate void FindReplaceHandler(int CmdType, string FindText, string ReplaceText, bool CaseSensitive, bool Down, bool MatchAll, int FindLocate);

    /// <summary>
    /// 尋找/取代對話框: 主畫面只建立一次, 關閉時只是隱藏, 下次再顯示.
    /// </summary>
    public partial class FindResource : HDLanguageForm
    {
        /// <summary>
        /// Set once by the constructor and called for every command; it is not null-checked before
        /// the call.
        /// </summary>
        private FindReplaceHandler _doFindReplace;

        public FindResource(FindReplaceHandler doFindReplace)
        {
            InitializeComponent();
            _doFindReplace = doFindReplace;
        }

        /// <summary>
        /// bFind true 為尋找, false 為取代 (顯示取代欄位與按鈕).
        /// </summary>
        public void InitInterface(bool bFind)
        {
            lblReplace.Visible = !bFind;
            cmbReplace.Visible = !bFind;
            btnReplace.Visible = !bFind;
            btnReplaceAll.Visible = !bFind;
        }

        /// <summary>
        /// An empty search text returns at once, so no callback runs and neither history list
        /// changes.
        /// </summary>
        private void DoCommand(int CmdType)
        {
            if (cmbFindText.Text == string.Empty)
                return;
            // 尋找過的文字留在下拉清單中
            if (!cmbFindText.Items.Contains(cmbFindText.Text))
                cmbFindText.Items.Insert(0, cmbFindText.Text);
            // The replace text is recorded only for replace commands (1 or 2), and an empty
            // replace text is added as a history entry too. cmbFindRange.SelectedIndex is passed
            // as is, so it is -1 when no range is selected.
            if (CmdType != 0 && !cmbReplace.Items.Contains(cmbReplace.Text))
                cmbReplace.Items.Insert(0, cmbReplace.Text);
            _doFindReplace(CmdType, cmbFindText.Text, cmbReplace.Text, cbCaseSensitive.Checked, rbDown.Checked, cbMatchAll.Checked, cmbFindRange.SelectedIndex);
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            DoCommand(0);
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            DoCommand(1);
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            DoCommand(2);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void FindResource_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes are cancelled. Other reasons, such as the owner closing or
            // application exit, let the form really close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
