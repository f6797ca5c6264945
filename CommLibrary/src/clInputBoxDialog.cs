/*
 * Shows a dialog that asks for one line of text, optionally masked as a password with a checkbox
 * to reveal it. The three-argument constructor builds all controls in code and ties OK and Cancel
 * to dialog results. The parameterless constructor only runs the designer setup. Callers read
 * InputText once the dialog has closed.
 */
using System.Drawing;
using System.Windows.Forms;


namespace CommLibrary
{
    public class clInputBoxDialog : Form
    {
        private TextBox inputBox;
        private CheckBox showPasswordCheckBox;
        private Button okButton;
        private Button cancelButton;
        private System.ComponentModel.IContainer components = null;

        public clInputBoxDialog()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Reads the text box directly, so it returns the typed text whichever button closed the
        /// form; check the dialog result first.
        /// </summary>
        public string InputText => inputBox.Text;

        public clInputBoxDialog(string title, string prompt, bool isPassword = false)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 160);
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            var label = new Label { Text = prompt, Left = 10, Top = 15, Width = 380, AutoSize = true };

            // When isPassword is true the text is masked from the start, and the checkbox below
            // can change that later.
            inputBox = new TextBox { Left = 10, Top = 40, Width = 360, UseSystemPasswordChar = isPassword };

            showPasswordCheckBox = new CheckBox
            {
                Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H8"),
                Left = 10,
                Top = 70,
                Visible = isPassword
            };
            showPasswordCheckBox.CheckedChanged += (s, e) =>
            {
                // A checked box means show the text, so masking is the inverse; the box is visible
                // only in password mode.
                inputBox.UseSystemPasswordChar = !showPasswordCheckBox.Checked;
            };

            // Setting DialogResult on each button makes a click close a ShowDialog form with that
            // result.
            okButton = new Button { Text = CommMsg.GetUniqueText("APP_HDLanguageSetV4_Class_OptionSet_Text_Control_btnOK"), DialogResult = DialogResult.OK, Left = 210, Width = 80, Top = 100 };
            cancelButton = new Button { Text = CommMsg.GetUniqueText("APP_HDLanguageSetV4_Class_OptionSet_Text_Control_btnCancel"), DialogResult = DialogResult.Cancel, Left = 300, Width = 80, Top = 100 };

            Controls.Add(label);
            Controls.Add(inputBox);
            Controls.Add(showPasswordCheckBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);

            // These map the Enter key to OK and Esc to Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // clInputBoxDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 204);
            this.Name = "clInputBoxDialog";
            this.Text = "clInputBoxDialog";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
