/*
 * Hosts the download user control in a window. On Load it creates ucRAC2000DownLoad with the
 * module string from the constructor and docks it in the panel. It closes when the control raises
 * its close event, and refuses to close while the control reports DownloadNow. The file also
 * declares a device record with connection settings, cards, time tables and two door password
 * flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MultiLanguage;

namespace ElvaNex
{
    public class frmDownLoad2000 : HDLanguageForm
    {
        private ucRAC2000DownLoad uDownLoad;
        private System.Windows.Forms.Panel pnlDownLoad;
        /// <summary>
        /// Held from the constructor until Load, when it is passed to the control.
        /// </summary>
        private string _parModul = "";
        private System.ComponentModel.IContainer components = null;


        public frmDownLoad2000(string strModul)
        {
            InitializeComponent();
            this.RMMessageResource = MessageResource.ResourceManager;
            _parModul = strModul;
        }

        private void frmDownLoad2000_Load(object sender, EventArgs e)
        {
            // Created in Load, after InitializeComponent has built pnlDownLoad, which becomes its
            // parent.
            uDownLoad = new ucRAC2000DownLoad(_parModul);
            uDownLoad.Parent = pnlDownLoad;
            uDownLoad.UserControlCloseClick += new ucRAC2000DownLoad.UserControlEvent(uDownLoad_UserControlCloseClick);
            uDownLoad.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        private void uDownLoad_UserControlCloseClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmDownLoad2000_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This check also cancels a close requested by the control's own close event while a
            // download runs.
            if (uDownLoad.DownloadNow)
            {
                System.Windows.Forms.MessageBox.Show(GetString("STR_ucRAC2000DownLoad_006"));
                e.Cancel = true;
            }
        }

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
            this.pnlDownLoad = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlDownLoad
            // 
            this.pnlDownLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDownLoad.Location = new System.Drawing.Point(0, 0);
            this.pnlDownLoad.Name = "pnlDownLoad";
            this.pnlDownLoad.Size = new System.Drawing.Size(861, 323);
            this.pnlDownLoad.TabIndex = 0;
            // 
            // frmDownLoad2000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 323);
            this.Controls.Add(this.pnlDownLoad);
            this.Name = "frmDownLoad2000";
            this.Text = "HAMS20资料上传";
            this.Load += new System.EventHandler(this.frmDownLoad2000_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDownLoad2000_FormClosing);
            this.ResumeLayout(false);
        }
    }

    public struct Rac2000Info
    {
        public string DeviceType;
        public string DeviceName;
        public string IPCom;
        public int PortBandrate;
        public int DeviceID;
        public bool AllDownload;
        public string DownloadTag;
        /// <summary>
        /// Uses SDKLibrary.NormalCard, so it cannot be swapped with the same-named RAC2200 struct.
        /// </summary>
        public SDKLibrary.NormalCard[] DoorCard;
        public byte[] TimeSec;
        public byte[] Week;
        public byte[] Holiday;
        public string DeploydevieID;
        public bool bIsDoor1Password;
        public bool bIsDoor2Password;
    }

}
