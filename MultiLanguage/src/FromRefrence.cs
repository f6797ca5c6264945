/*
 * One dialog serves three jobs chosen by iMode, which decides the visible controls and the checks
 * run on OK. In mode 0, OK copies the reference language's file from the application's Language
 * folder to the chosen path, overwriting it, then writes the target culture's info into the copy.
 * After OK the caller reads targetFile, or cbSource in mode 2.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace MultiLanguage
{
    /// <summary>
    /// iMode 0: 以參照語言新建語言檔; 1: 開啟語言檔; 2: 變更參照語言 (cbSource).
    /// 確定後 targetFile 為要開啟的檔案.
    /// </summary>
    public partial class FromRefrence : HDLanguageForm
    {
        private int _iMode;
        public string targetFile = string.Empty;

        public FromRefrence(int iMode)
        {
            InitializeComponent();
            this.RMMessageResource = MessageResource.ResourceManager;
            _iMode = iMode;

            // The reference list holds only installed languages, while the target list holds every
            // culture except the invariant one, whose name is empty.
            foreach (CultureInfo ci in HDLanguageResource.GetInstalledLanguage())
                cbSource.Items.Add(ci);
            foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
                if (ci.Name != string.Empty)
                    cbTarget.Items.Add(ci);

            // Mode 0 shows all three rows, mode 1 only the file row, and mode 2 only the reference
            // row.
            lblTarget.Visible = cbTarget.Visible = (_iMode == 0);
            lblSource.Visible = cbSource.Visible = (_iMode != 1);
            lblFile.Visible = txtFile.Visible = btnBrowse.Visible = (_iMode != 2);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Mode 0 uses the save dialog because it creates a file; mode 1 picks an existing
            // file. Mode 2 hides the button.
            FileDialog fd = (_iMode == 0) ? (FileDialog)sfdFile : ofdFile;
            if (fd.ShowDialog() == DialogResult.OK)
                txtFile.Text = fd.FileName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks run in order: file path, reference language, file existence (mode 1 only),
            // then target language. The first failure shows its message and keeps the dialog open.
            if (_iMode != 2 && txtFile.Text.Trim() == string.Empty)
            {
                MessageBox.Show(GetString("STR_FromRefrence_001"));
                return;
            }
            if (_iMode != 1 && cbSource.SelectedIndex == -1)
            {
                MessageBox.Show(GetString("STR_FromRefrence_002"));
                return;
            }
            if (_iMode == 1 && !File.Exists(txtFile.Text))
            {
                MessageBox.Show(GetString("STR_FromRefrence_003"));
                return;
            }
            if (_iMode == 0)
            {
                if (cbTarget.SelectedIndex == -1)
                {
                    MessageBox.Show(GetString("STR_FromRefrence_004"));
                    return;
                }
                // 新語言檔由參照語言的語言檔複製, 再寫入本身的語言資訊
                CultureInfo ciSource = (CultureInfo)cbSource.SelectedItem;
                CultureInfo ciTarget = (CultureInfo)cbTarget.SelectedItem;
                // Any exception from the copy or from SetLanguageInfo propagates out of this
                // handler, and the dialog stays open.
                File.Copy(string.Format(@"{0}\Language\{1}\{2}", AppDomain.CurrentDomain.BaseDirectory.ToString(),
                    ciSource.Name, HDLanguageResource._languageFile), txtFile.Text, true);
                HDLanguageResource.SetLanguageInfo(txtFile.Text, ciTarget.Name, ciTarget.DisplayName, ciSource.Name);
            }
            // In mode 2 the file box is hidden, so targetFile only gets whatever text it holds.
            targetFile = txtFile.Text;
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
