/*
 * Shows the application's product name and version in a fixed dialog that closes on OK.
 */
using System;
using System.Windows.Forms;

namespace MultiLanguage
{
    public partial class About : HDLanguageForm
    {
        public About()
        {
            InitializeComponent();
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = Application.ProductVersion;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
