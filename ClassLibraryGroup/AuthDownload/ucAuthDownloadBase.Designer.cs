namespace ClassLibraryGroup.AuthDownload
{
    partial class ucAuthDownloadBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvDevice;
        private System.Windows.Forms.FlowLayoutPanel flpTools;
        private System.Windows.Forms.RadioButton rdbAllDownLoad;
        private System.Windows.Forms.RadioButton rdbDiffDownLoad;
        private System.Windows.Forms.Button tsbDownLoad;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.ListBox lbInfo;
        private System.Windows.Forms.Timer timer1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvDevice = new System.Windows.Forms.DataGridView();
            this.flpTools = new System.Windows.Forms.FlowLayoutPanel();
            this.rdbAllDownLoad = new System.Windows.Forms.RadioButton();
            this.rdbDiffDownLoad = new System.Windows.Forms.RadioButton();
            this.tsbDownLoad = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.lbInfo = new System.Windows.Forms.ListBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // flpTools
            this.flpTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpTools.Height = 32;
            this.flpTools.Controls.Add(this.rdbAllDownLoad);
            this.flpTools.Controls.Add(this.rdbDiffDownLoad);
            this.flpTools.Controls.Add(this.tsbDownLoad);
            this.flpTools.Controls.Add(this.btnStop);
            this.rdbAllDownLoad.Name = "rdbAllDownLoad";
            this.rdbAllDownLoad.Text = "rdbAllDownLoad";
            this.rdbAllDownLoad.AutoSize = true;
            this.rdbAllDownLoad.Checked = true;
            this.rdbDiffDownLoad.Name = "rdbDiffDownLoad";
            this.rdbDiffDownLoad.Text = "rdbDiffDownLoad";
            this.rdbDiffDownLoad.AutoSize = true;
            this.tsbDownLoad.Name = "tsbDownLoad";
            this.tsbDownLoad.AutoSize = true;
            this.tsbDownLoad.Click += new System.EventHandler(this.tsbDownLoad_Click);
            this.btnStop.Name = "btnStop";
            this.btnStop.Text = "btnStop";
            this.btnStop.AutoSize = true;
            this.btnStop.Enabled = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // dgvDevice
            this.dgvDevice.Name = "dgvDevice";
            this.dgvDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDevice.AllowUserToAddRows = false;
            this.dgvDevice.AllowUserToDeleteRows = false;
            this.dgvDevice.RowHeadersVisible = false;
            // lbInfo, progressBarDownload
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            // splitContainer1
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dgvDevice);
            this.splitContainer1.Panel2.Controls.Add(this.lbInfo);
            this.splitContainer1.Panel2.Controls.Add(this.progressBarDownload);
            // timer1
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // ucAuthDownloadBase
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.flpTools);
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);
        }
    }
}
