namespace SyviDex {
    partial class frmDirectDownload {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlDownload = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ucShowMessage1 = new CommLibrary.ucShowMessage();
            this.SuspendLayout();
            // 
            // pnlDownload
            // 
            this.pnlDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDownload.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.pnlDownload.Location = new System.Drawing.Point(0, 0);
            this.pnlDownload.Name = "pnlDownload";
            this.pnlDownload.Size = new System.Drawing.Size(1008, 730);
            this.pnlDownload.TabIndex = 0;
            this.pnlDownload.Resize += new System.EventHandler(this.pnlDownload_Resize);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ucShowMessage1
            // 
            this.ucShowMessage1.ITimer = -2;
            this.ucShowMessage1.Location = new System.Drawing.Point(244, 256);
            this.ucShowMessage1.Name = "ucShowMessage1";
            this.ucShowMessage1.Size = new System.Drawing.Size(552, 103);
            this.ucShowMessage1.SMessage = null;
            this.ucShowMessage1.TabIndex = 1;
            // 
            // frmDirectDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.ucShowMessage1);
            this.Controls.Add(this.pnlDownload);
            this.Name = "frmDirectDownload";
            this.Text = "frmDirectDownload";
            this.Load += new System.EventHandler(this.frmDeviceDownload_Load);
            this.Resize += new System.EventHandler(this.frmDeviceDownload_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
