namespace PelreVik
{
    partial class frmSearchVisitor
    {
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripTextBox tstName;
        private System.Windows.Forms.ToolStripButton tsbSearch;
        private System.Windows.Forms.DataGridView dgvVisitor;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tstName = new System.Windows.Forms.ToolStripTextBox();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.dgvVisitor = new System.Windows.Forms.DataGridView();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tstName, this.tsbSearch });
            this.tstName.Name = "tstName";
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Text = "tsbSearch";
            this.tsbSearch.Click += new System.EventHandler(this.tsbSearch_Click);
            this.dgvVisitor.Name = "dgvVisitor";
            this.dgvVisitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvVisitor.AllowUserToAddRows = false;
            this.dgvVisitor.ReadOnly = true;
            this.dgvVisitor.MultiSelect = false;
            this.dgvVisitor.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVisitor.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler((s, e) => this.btnOk_Click(s, e));
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Height = 36;
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "btnOk";
            this.btnOk.Location = new System.Drawing.Point(380, 6);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(470, 6);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.Controls.Add(this.dgvVisitor);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmSearchVisitor";
            this.Text = "frmSearchVisitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
