namespace PelreVik
{
    partial class frmVisitorCardAuth
    {
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSetUp;
        private System.Windows.Forms.ToolStripButton tsbCancel;
        private System.Windows.Forms.DataGridView dgvDoor;
        private System.Windows.Forms.DataGridViewTextBoxColumn PKeyDoor;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkboxDoor;
        private System.Windows.Forms.DataGridViewTextBoxColumn PKeyNameDoor;

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSetUp = new System.Windows.Forms.ToolStripButton();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.dgvDoor = new System.Windows.Forms.DataGridView();
            this.PKeyDoor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkboxDoor = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PKeyNameDoor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SuspendLayout();
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbSetUp, this.tsbCancel });
            this.tsbSetUp.Name = "tsbSetUp";
            this.tsbSetUp.Text = "tsbSetUp";
            this.tsbSetUp.Click += new System.EventHandler(this.tsbSetUp_Click);
            this.tsbCancel.Name = "tsbCancel";
            this.tsbCancel.Text = "tsbCancel";
            this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
            this.dgvDoor.Name = "dgvDoor";
            this.dgvDoor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDoor.AllowUserToAddRows = false;
            this.dgvDoor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.PKeyDoor, this.chkboxDoor, this.PKeyNameDoor });
            this.PKeyDoor.Name = "PKeyDoor";
            this.PKeyDoor.DataPropertyName = "Pkey";
            this.PKeyDoor.HeaderText = "Pkey";
            this.PKeyDoor.Visible = false;
            this.chkboxDoor.Name = "chkboxDoor";
            this.chkboxDoor.DataPropertyName = "chkbox";
            this.chkboxDoor.HeaderText = "";
            this.chkboxDoor.TrueValue = "1";
            this.chkboxDoor.FalseValue = "0";
            this.PKeyNameDoor.Name = "PKeyNameDoor";
            this.PKeyNameDoor.DataPropertyName = "PkeyName";
            this.PKeyNameDoor.HeaderText = "PkeyName";
            this.PKeyNameDoor.ReadOnly = true;
            this.PKeyNameDoor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ClientSize = new System.Drawing.Size(420, 400);
            this.Controls.Add(this.dgvDoor);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmVisitorCardAuth";
            this.Text = "frmVisitorCardAuth";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmVisitorCardAuth_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
