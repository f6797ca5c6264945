/*
 * Lets the user choose the database used to generate SQL. The constructor shows the path from
 * Settings ConnStr, the "..." button fills it from a file dialog, and OK writes it back behind the
 * Jet provider prefix.
 */
using System;
using System.Windows.Forms;

namespace HAMSDBManager
{
    /// <summary>
    /// 選擇產生 SQL 用的資料庫 (Script 頁的 Select MDB)，寫入 Settings ConnStr
    /// </summary>
    public partial class frmSQLDBSetup : Form
    {
        public frmSQLDBSetup()
        {
            InitializeComponent();
            // The path shows alone only when ConnStr holds that exact provider text; otherwise the
            // whole string is shown.
            txtDB.Text = Properties.Settings.Default.ConnStr.TrimEnd().Replace("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=", "");
        }

        private void btnDB_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtDB.Text = openFileDialog1.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty or blank path keeps the form open.
            if (txtDB.Text.Trim().Equals(string.Empty))
                MessageBox.Show("請選擇資料庫位置！", "錯誤");
            else
            {
                Properties.Settings.Default.ConnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + txtDB.Text.TrimEnd();
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
