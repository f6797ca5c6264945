/*
 * A settings dialog that lets the user pick a standard and a local Access database file and stores
 * both as Jet OLE DB connection strings in the application settings. On open, the constructor
 * strips the provider prefix from the saved strings so that only the paths show. The two "..."
 * buttons fill the path boxes from a file dialog. The confirm button writes the paths back with
 * the prefix, along with a bracketed Access path and the table name, and then disposes the form.
 */
using System;
using System.Windows.Forms;

namespace HAMSDBManager
{
    public class frmDBLocation : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtStanderDB;
        private System.Windows.Forms.Button btnCompare;
        private System.Windows.Forms.TextBox txtLocalDB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCompareTable;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnStanderDB;
        private System.Windows.Forms.Button btnLocationDB;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 設定DB位置
        /// </summary>
        public frmDBLocation()
        {
            InitializeComponent();
            txtLocalDB.Text = Properties.Settings.Default.ConnStr.TrimEnd().Replace("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=", "");
            txtStanderDB.Text = Properties.Settings.Default.ConnStrStand.TrimEnd().Replace("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=", "");
        }

        private void btnStanderDB_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.ShowDialog();
            txtStanderDB.Text = openFileDialog1.FileName;

        }

        private void btnLocationDB_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.ShowDialog();
            txtLocalDB.Text = openFileDialog1.FileName;
        }

        private void btnCompare_Click(object sender, EventArgs e)
        {
            // Only exact empty strings are rejected, so a whitespace-only path passes this check.
            if (txtStanderDB.Text.Equals(string.Empty) || txtLocalDB.Text.Equals(string.Empty))
                MessageBox.Show("請選擇資料庫位置！", "錯誤");
            else
            {
                Properties.Settings.Default.ConnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + this.txtLocalDB.Text.TrimEnd();
                Properties.Settings.Default.ConnStrStand = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + this.txtStanderDB.Text.TrimEnd();
                // Uses the untrimmed standard path, unlike the two connection strings above.
                Properties.Settings.Default.CopyString = "[MS Access;DATABASE=" + this.txtStanderDB.Text + ";]";
                // The box is disabled in the designer, so this normally saves its preset
                // "EventCode".
                Properties.Settings.Default.CompareTable = this.txtCompareTable.Text;
                Dispose();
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

        /// <summary>
        /// The handlers above only run because their Click subscriptions are made here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtStanderDB = new System.Windows.Forms.TextBox();
            this.btnCompare = new System.Windows.Forms.Button();
            this.txtLocalDB = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCompareTable = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnStanderDB = new System.Windows.Forms.Button();
            this.btnLocationDB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "標準資料庫位置：";
            // 
            // txtStanderDB
            // 
            this.txtStanderDB.Location = new System.Drawing.Point(26, 24);
            this.txtStanderDB.Name = "txtStanderDB";
            this.txtStanderDB.Size = new System.Drawing.Size(633, 22);
            this.txtStanderDB.TabIndex = 1;
            // 
            // btnCompare
            // 
            this.btnCompare.Location = new System.Drawing.Point(539, 137);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(133, 49);
            this.btnCompare.TabIndex = 2;
            this.btnCompare.Text = "設定完成";
            this.btnCompare.UseVisualStyleBackColor = true;
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // txtLocalDB
            // 
            this.txtLocalDB.Location = new System.Drawing.Point(26, 73);
            this.txtLocalDB.Name = "txtLocalDB";
            this.txtLocalDB.Size = new System.Drawing.Size(633, 22);
            this.txtLocalDB.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "本地資料庫位置：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "要比對資料表內容：";
            // 
            // txtCompareTable
            // 
            this.txtCompareTable.Enabled = false;
            this.txtCompareTable.Location = new System.Drawing.Point(26, 137);
            this.txtCompareTable.Name = "txtCompareTable";
            this.txtCompareTable.Size = new System.Drawing.Size(150, 22);
            this.txtCompareTable.TabIndex = 6;
            this.txtCompareTable.Text = "EventCode";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnStanderDB
            // 
            this.btnStanderDB.Location = new System.Drawing.Point(665, 22);
            this.btnStanderDB.Name = "btnStanderDB";
            this.btnStanderDB.Size = new System.Drawing.Size(25, 23);
            this.btnStanderDB.TabIndex = 7;
            this.btnStanderDB.Text = "...";
            this.btnStanderDB.UseVisualStyleBackColor = true;
            this.btnStanderDB.Click += new System.EventHandler(this.btnStanderDB_Click);
            // 
            // btnLocationDB
            // 
            this.btnLocationDB.Location = new System.Drawing.Point(665, 73);
            this.btnLocationDB.Name = "btnLocationDB";
            this.btnLocationDB.Size = new System.Drawing.Size(25, 23);
            this.btnLocationDB.TabIndex = 8;
            this.btnLocationDB.Text = "...";
            this.btnLocationDB.UseVisualStyleBackColor = true;
            this.btnLocationDB.Click += new System.EventHandler(this.btnLocationDB_Click);
            // 
            // frmDBLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 198);
            this.Controls.Add(this.btnLocationDB);
            this.Controls.Add(this.btnStanderDB);
            this.Controls.Add(this.txtCompareTable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLocalDB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCompare);
            this.Controls.Add(this.txtStanderDB);
            this.Controls.Add(this.label1);
            this.Name = "frmDBLocation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "設定DB位置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
