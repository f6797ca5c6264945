namespace HAMSDBManager
{
    partial class frmSQLDBSetup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtDB = new System.Windows.Forms.TextBox();
            this.btnDB = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "資料庫位置：";
            // 
            // txtDB
            // 
            this.txtDB.Location = new System.Drawing.Point(26, 24);
            this.txtDB.Name = "txtDB";
            this.txtDB.Size = new System.Drawing.Size(633, 22);
            this.txtDB.TabIndex = 1;
            // 
            // btnDB
            // 
            this.btnDB.Location = new System.Drawing.Point(665, 22);
            this.btnDB.Name = "btnDB";
            this.btnDB.Size = new System.Drawing.Size(25, 23);
            this.btnDB.TabIndex = 2;
            this.btnDB.Text = "...";
            this.btnDB.UseVisualStyleBackColor = true;
            this.btnDB.Click += new System.EventHandler(this.btnDB_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(557, 58);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(133, 30);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "設定完成";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmSQLDBSetup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 100);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDB);
            this.Controls.Add(this.txtDB);
            this.Controls.Add(this.label1);
            this.Name = "frmSQLDBSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select MDB";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDB;
        private System.Windows.Forms.Button btnDB;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
