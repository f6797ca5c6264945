namespace MultiLanguage
{
    partial class FindResource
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
            this.lblFind = new System.Windows.Forms.Label();
            this.cmbFindText = new System.Windows.Forms.ComboBox();
            this.lblReplace = new System.Windows.Forms.Label();
            this.cmbReplace = new System.Windows.Forms.ComboBox();
            this.lblFindRange = new System.Windows.Forms.Label();
            this.cmbFindRange = new System.Windows.Forms.ComboBox();
            this.cbCaseSensitive = new System.Windows.Forms.CheckBox();
            this.cbMatchAll = new System.Windows.Forms.CheckBox();
            this.gbDirection = new System.Windows.Forms.GroupBox();
            this.rbUp = new System.Windows.Forms.RadioButton();
            this.rbDown = new System.Windows.Forms.RadioButton();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnReplaceAll = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(12, 15);
            this.lblFind.Name = "lblFind";
            this.lblFind.Text = "尋找目標：";
            // 
            // cmbFindText
            // 
            this.cmbFindText.Location = new System.Drawing.Point(100, 12);
            this.cmbFindText.Name = "cmbFindText";
            this.cmbFindText.Size = new System.Drawing.Size(220, 20);
            this.cmbFindText.TabIndex = 0;
            // 
            // lblReplace
            // 
            this.lblReplace.AutoSize = true;
            this.lblReplace.Location = new System.Drawing.Point(12, 43);
            this.lblReplace.Name = "lblReplace";
            this.lblReplace.Text = "取代為：";
            // 
            // cmbReplace
            // 
            this.cmbReplace.Location = new System.Drawing.Point(100, 40);
            this.cmbReplace.Name = "cmbReplace";
            this.cmbReplace.Size = new System.Drawing.Size(220, 20);
            this.cmbReplace.TabIndex = 1;
            // 
            // lblFindRange
            // 
            this.lblFindRange.AutoSize = true;
            this.lblFindRange.Location = new System.Drawing.Point(12, 71);
            this.lblFindRange.Name = "lblFindRange";
            this.lblFindRange.Text = "搜尋範圍：";
            // 
            // cmbFindRange
            // 
            this.cmbFindRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFindRange.Location = new System.Drawing.Point(100, 68);
            this.cmbFindRange.Name = "cmbFindRange";
            this.cmbFindRange.Size = new System.Drawing.Size(220, 20);
            this.cmbFindRange.TabIndex = 2;
            // 
            // cbCaseSensitive
            // 
            this.cbCaseSensitive.AutoSize = true;
            this.cbCaseSensitive.Location = new System.Drawing.Point(14, 100);
            this.cbCaseSensitive.Name = "cbCaseSensitive";
            this.cbCaseSensitive.TabIndex = 3;
            this.cbCaseSensitive.Text = "大小寫須相符";
            // 
            // cbMatchAll
            // 
            this.cbMatchAll.AutoSize = true;
            this.cbMatchAll.Location = new System.Drawing.Point(14, 124);
            this.cbMatchAll.Name = "cbMatchAll";
            this.cbMatchAll.TabIndex = 4;
            this.cbMatchAll.Text = "全字拼寫須相符";
            // 
            // gbDirection
            // 
            this.gbDirection.Controls.Add(this.rbUp);
            this.gbDirection.Controls.Add(this.rbDown);
            this.gbDirection.Location = new System.Drawing.Point(170, 96);
            this.gbDirection.Name = "gbDirection";
            this.gbDirection.Size = new System.Drawing.Size(150, 50);
            this.gbDirection.TabStop = false;
            this.gbDirection.Text = "方向";
            // 
            // rbUp
            // 
            this.rbUp.Location = new System.Drawing.Point(10, 20);
            this.rbUp.Name = "rbUp";
            this.rbUp.Size = new System.Drawing.Size(60, 20);
            this.rbUp.Text = "向上";
            // 
            // rbDown
            // 
            this.rbDown.Checked = true;
            this.rbDown.Location = new System.Drawing.Point(75, 20);
            this.rbDown.Name = "rbDown";
            this.rbDown.Size = new System.Drawing.Size(60, 20);
            this.rbDown.Text = "向下";
            // 
            // btnFindNext
            // 
            this.btnFindNext.Location = new System.Drawing.Point(335, 10);
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.Size = new System.Drawing.Size(90, 23);
            this.btnFindNext.TabIndex = 5;
            this.btnFindNext.Text = "找下一個";
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(335, 38);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(90, 23);
            this.btnReplace.TabIndex = 6;
            this.btnReplace.Text = "取代";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnReplaceAll
            // 
            this.btnReplaceAll.Location = new System.Drawing.Point(335, 66);
            this.btnReplaceAll.Name = "btnReplaceAll";
            this.btnReplaceAll.Size = new System.Drawing.Size(90, 23);
            this.btnReplaceAll.TabIndex = 7;
            this.btnReplaceAll.Text = "全部取代";
            this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(335, 122);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "關閉";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FindResource
            // 
            this.AcceptButton = this.btnFindNext;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(437, 158);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.cmbFindText);
            this.Controls.Add(this.lblReplace);
            this.Controls.Add(this.cmbReplace);
            this.Controls.Add(this.lblFindRange);
            this.Controls.Add(this.cmbFindRange);
            this.Controls.Add(this.cbCaseSensitive);
            this.Controls.Add(this.cbMatchAll);
            this.Controls.Add(this.gbDirection);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnReplaceAll);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FindResource";
            this.ShowInTaskbar = false;
            this.Text = "尋找與取代";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindResource_FormClosing);
            this.gbDirection.ResumeLayout(false);
            this.gbDirection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFind;
        public System.Windows.Forms.ComboBox cmbFindText;
        private System.Windows.Forms.Label lblReplace;
        public System.Windows.Forms.ComboBox cmbReplace;
        private System.Windows.Forms.Label lblFindRange;
        public System.Windows.Forms.ComboBox cmbFindRange;
        public System.Windows.Forms.CheckBox cbCaseSensitive;
        public System.Windows.Forms.CheckBox cbMatchAll;
        private System.Windows.Forms.GroupBox gbDirection;
        private System.Windows.Forms.RadioButton rbUp;
        public System.Windows.Forms.RadioButton rbDown;
        private System.Windows.Forms.Button btnFindNext;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnReplaceAll;
        private System.Windows.Forms.Button btnClose;
    }
}
