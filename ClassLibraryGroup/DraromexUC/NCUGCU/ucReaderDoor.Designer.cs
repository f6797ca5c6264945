namespace ClassLibraryGroup.DraromexUC.NCUGCU
{
    partial class ucReaderDoor
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDoorName;
        private System.Windows.Forms.Label lblMaterP;
        private System.Windows.Forms.Label lblSlaveP;
        public System.Windows.Forms.TextBox txtDoorName;
        public System.Windows.Forms.ComboBox cbMaterP;
        public System.Windows.Forms.ComboBox cbSlaveP;
        public System.Windows.Forms.ComboBox cbTimeAction;
        public System.Windows.Forms.ComboBox cbTimeAction2;
        public System.Windows.Forms.Button btnBell;
        public System.Windows.Forms.Button btnSet;
        protected System.Windows.Forms.Button btnRefresh;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDoorName = new System.Windows.Forms.Label();
            this.lblMaterP = new System.Windows.Forms.Label();
            this.lblSlaveP = new System.Windows.Forms.Label();
            this.txtDoorName = new System.Windows.Forms.TextBox();
            this.cbMaterP = new System.Windows.Forms.ComboBox();
            this.cbSlaveP = new System.Windows.Forms.ComboBox();
            this.cbTimeAction = new System.Windows.Forms.ComboBox();
            this.cbTimeAction2 = new System.Windows.Forms.ComboBox();
            this.btnBell = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // lblDoorName
            this.lblDoorName.Location = new System.Drawing.Point(4, 8);
            this.lblDoorName.Name = "lblDoorName";
            this.lblDoorName.Size = new System.Drawing.Size(80, 20);
            this.lblDoorName.Text = "lblDoorName";
            // txtDoorName
            this.txtDoorName.Location = new System.Drawing.Point(88, 4);
            this.txtDoorName.MaxLength = 20;
            this.txtDoorName.Name = "txtDoorName";
            this.txtDoorName.Size = new System.Drawing.Size(200, 23);
            // lblMaterP
            this.lblMaterP.Location = new System.Drawing.Point(4, 38);
            this.lblMaterP.Name = "lblMaterP";
            this.lblMaterP.Size = new System.Drawing.Size(80, 20);
            this.lblMaterP.Text = "lblMaterP";
            // cbMaterP
            this.cbMaterP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMaterP.Location = new System.Drawing.Point(88, 34);
            this.cbMaterP.Name = "cbMaterP";
            this.cbMaterP.Size = new System.Drawing.Size(150, 23);
            // cbTimeAction
            this.cbTimeAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeAction.Location = new System.Drawing.Point(244, 34);
            this.cbTimeAction.Name = "cbTimeAction";
            this.cbTimeAction.Size = new System.Drawing.Size(150, 23);
            // lblSlaveP
            this.lblSlaveP.Location = new System.Drawing.Point(4, 68);
            this.lblSlaveP.Name = "lblSlaveP";
            this.lblSlaveP.Size = new System.Drawing.Size(80, 20);
            this.lblSlaveP.Text = "lblSlaveP";
            // cbSlaveP
            this.cbSlaveP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSlaveP.Location = new System.Drawing.Point(88, 64);
            this.cbSlaveP.Name = "cbSlaveP";
            this.cbSlaveP.Size = new System.Drawing.Size(150, 23);
            // cbTimeAction2
            this.cbTimeAction2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeAction2.Location = new System.Drawing.Point(244, 64);
            this.cbTimeAction2.Name = "cbTimeAction2";
            this.cbTimeAction2.Size = new System.Drawing.Size(150, 23);
            // btnBell
            this.btnBell.Location = new System.Drawing.Point(88, 96);
            this.btnBell.Name = "btnBell";
            this.btnBell.Size = new System.Drawing.Size(90, 26);
            this.btnBell.Text = "btnBell";
            // btnSet
            this.btnSet.Location = new System.Drawing.Point(184, 96);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(90, 26);
            this.btnSet.Text = "btnSet";
            // btnRefresh
            this.btnRefresh.Location = new System.Drawing.Point(280, 96);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(90, 26);
            this.btnRefresh.Text = "btnRefresh";
            // ucReaderDoor
            this.Controls.Add(this.lblDoorName);
            this.Controls.Add(this.txtDoorName);
            this.Controls.Add(this.lblMaterP);
            this.Controls.Add(this.cbMaterP);
            this.Controls.Add(this.cbTimeAction);
            this.Controls.Add(this.lblSlaveP);
            this.Controls.Add(this.cbSlaveP);
            this.Controls.Add(this.cbTimeAction2);
            this.Controls.Add(this.btnBell);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnRefresh);
            this.Name = "ucReaderDoor";
            this.Size = new System.Drawing.Size(400, 128);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
