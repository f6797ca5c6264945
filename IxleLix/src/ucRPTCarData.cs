/*
 * A WinForms user control that lays out a report screen: a toolbar on top, a bordered panel of
 * filter inputs below it, and a five-column grid filling the rest. All controls are built and
 * arranged in InitializeComponent, which the constructor calls once.
 */
namespace IxleLix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using IxleLix.Properties;
    public class ucRPTCarData : UserControl
    {
        private DataGridView dgvDetailData;
        private Label lblGateName;
        private TextBox txtCardNo;
        private ComboBox cmbGateName;
        private Panel pnlCondition;
        private Label lblCardNo;
        private ToolStripButton tsbSearch;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbExportToExce;
        private ToolStripButton tsbExportToTXT;
        private TextBox textBox2;
        private Label lblCarNo;
        private TextBox txtCarSeq;
        private Label lblCarSeq;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        /// <summary>
        /// Stays null unless a designer component needs a container, which is why Dispose checks
        /// it.
        /// </summary>
        private IContainer components = null;

	    public ucRPTCarData()
	    {
		    this.InitializeComponent();
	    }

	    private void tsbExportToTXT_Click(object sender, EventArgs e)
	    {
	    }

	    /// <summary>
	    /// The container is released only when disposing is true; the base call then disposes the
	    /// child controls.
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && this.components != null)
		    {
			    this.components.Dispose();
		    }
		    base.Dispose(disposing);
	    }

	    /// <summary>
	    /// Docking follows reverse add order, so the toolbar docks first, the Top panel sits below
	    /// it and the Fill grid takes what remains; changing the Controls.Add order changes the
	    /// layout.
	    /// </summary>
	    private void InitializeComponent()
	    {
            this.dgvDetailData = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblGateName = new System.Windows.Forms.Label();
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.cmbGateName = new System.Windows.Forms.ComboBox();
            this.pnlCondition = new System.Windows.Forms.Panel();
            this.txtCarSeq = new System.Windows.Forms.TextBox();
            this.lblCarSeq = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lblCarNo = new System.Windows.Forms.Label();
            this.lblCardNo = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.tsbExportToExce = new System.Windows.Forms.ToolStripButton();
            this.tsbExportToTXT = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetailData)).BeginInit();
            this.pnlCondition.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDetailData
            // 
            this.dgvDetailData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetailData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.dgvDetailData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDetailData.Location = new System.Drawing.Point(0, 91);
            this.dgvDetailData.Name = "dgvDetailData";
            this.dgvDetailData.RowTemplate.Height = 24;
            this.dgvDetailData.Size = new System.Drawing.Size(555, 330);
            this.dgvDetailData.TabIndex = 5;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "姓名";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "卡號";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "車號";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "車位編號";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "車型";
            this.Column5.Name = "Column5";
            // 
            // lblGateName
            // 
            this.lblGateName.AutoSize = true;
            this.lblGateName.Location = new System.Drawing.Point(409, 14);
            this.lblGateName.Name = "lblGateName";
            this.lblGateName.Size = new System.Drawing.Size(33, 13);
            this.lblGateName.TabIndex = 6;
            this.lblGateName.Text = "車型";
            // 
            // txtCardNo
            // 
            this.txtCardNo.Location = new System.Drawing.Point(135, 30);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(105, 23);
            this.txtCardNo.TabIndex = 5;
            // 
            // cmbGateName
            // 
            this.cmbGateName.FormattingEnabled = true;
            this.cmbGateName.Location = new System.Drawing.Point(412, 30);
            this.cmbGateName.Name = "cmbGateName";
            this.cmbGateName.Size = new System.Drawing.Size(121, 21);
            this.cmbGateName.TabIndex = 7;
            // 
            // pnlCondition
            // 
            this.pnlCondition.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCondition.Controls.Add(this.txtCarSeq);
            this.pnlCondition.Controls.Add(this.lblCarSeq);
            this.pnlCondition.Controls.Add(this.textBox2);
            this.pnlCondition.Controls.Add(this.lblCarNo);
            this.pnlCondition.Controls.Add(this.cmbGateName);
            this.pnlCondition.Controls.Add(this.lblGateName);
            this.pnlCondition.Controls.Add(this.txtCardNo);
            this.pnlCondition.Controls.Add(this.lblCardNo);
            this.pnlCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCondition.Location = new System.Drawing.Point(0, 25);
            this.pnlCondition.Name = "pnlCondition";
            this.pnlCondition.Size = new System.Drawing.Size(555, 66);
            this.pnlCondition.TabIndex = 4;
            // 
            // txtCarSeq
            // 
            this.txtCarSeq.Location = new System.Drawing.Point(269, 28);
            this.txtCarSeq.Name = "txtCarSeq";
            this.txtCarSeq.Size = new System.Drawing.Size(105, 23);
            this.txtCarSeq.TabIndex = 11;
            // 
            // lblCarSeq
            // 
            this.lblCarSeq.AutoSize = true;
            this.lblCarSeq.Location = new System.Drawing.Point(266, 12);
            this.lblCarSeq.Name = "lblCarSeq";
            this.lblCarSeq.Size = new System.Drawing.Size(33, 13);
            this.lblCarSeq.TabIndex = 10;
            this.lblCarSeq.Text = "車號";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(13, 30);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(105, 23);
            this.textBox2.TabIndex = 9;
            // 
            // lblCarNo
            // 
            this.lblCarNo.AutoSize = true;
            this.lblCarNo.Location = new System.Drawing.Point(10, 14);
            this.lblCarNo.Name = "lblCarNo";
            this.lblCarNo.Size = new System.Drawing.Size(59, 13);
            this.lblCarNo.TabIndex = 8;
            this.lblCarNo.Text = "車位編號";
            // 
            // lblCardNo
            // 
            this.lblCardNo.AutoSize = true;
            this.lblCardNo.Location = new System.Drawing.Point(132, 14);
            this.lblCardNo.Name = "lblCardNo";
            this.lblCardNo.Size = new System.Drawing.Size(33, 13);
            this.lblCardNo.TabIndex = 4;
            this.lblCardNo.Text = "卡號";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSearch,
            this.toolStripSeparator1,
            this.tsbExportToExce,
            this.tsbExportToTXT});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(555, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSearch
            // 
            this.tsbSearch.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbSearch.Image = global::IxleLix.Properties.Resources._64;
            this.tsbSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Size = new System.Drawing.Size(53, 22);
            this.tsbSearch.Text = "搜尋";
            // 
            // tsbExportToExce
            // 
            this.tsbExportToExce.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tsbExportToExce.Image = global::IxleLix.Properties.Resources._83;
            this.tsbExportToExce.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExportToExce.Name = "tsbExportToExce";
            this.tsbExportToExce.Size = new System.Drawing.Size(92, 22);
            this.tsbExportToExce.Text = "輸出至Excel";
            // 
            // tsbExportToTXT
            // 
            this.tsbExportToTXT.Image = global::IxleLix.Properties.Resources._82;
            this.tsbExportToTXT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExportToTXT.Name = "tsbExportToTXT";
            this.tsbExportToTXT.Size = new System.Drawing.Size(105, 22);
            this.tsbExportToTXT.Text = "輸出至文字檔";
            this.tsbExportToTXT.Click += new System.EventHandler(this.tsbExportToTXT_Click);
            // 
            // ucRPTCarData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvDetailData);
            this.Controls.Add(this.pnlCondition);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "ucRPTCarData";
            this.Size = new System.Drawing.Size(555, 421);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetailData)).EndInit();
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
	    }
    }
}
