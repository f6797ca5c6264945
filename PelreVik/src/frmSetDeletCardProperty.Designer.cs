namespace PelreVik
{
	partial class frmSetDeletCardProperty
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gpbCardProperty;
		private System.Windows.Forms.RadioButton rdbLost;
		private System.Windows.Forms.RadioButton rdbChangeCard;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtCardId;
		private System.Windows.Forms.Label lbeCarid;
		private System.Windows.Forms.Label lbeCardid;
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.gpbCardProperty = new System.Windows.Forms.GroupBox();
			this.rdbChangeCard = new System.Windows.Forms.RadioButton();
			this.rdbLost = new System.Windows.Forms.RadioButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtCardId = new System.Windows.Forms.TextBox();
			this.lbeCarid = new System.Windows.Forms.Label();
			this.lbeCardid = new System.Windows.Forms.Label();
			this.gpbCardProperty.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(29, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "卡號:";
			// 
			// gpbCardProperty
			// 
			this.gpbCardProperty.Controls.Add(this.rdbChangeCard);
			this.gpbCardProperty.Controls.Add(this.rdbLost);
			this.gpbCardProperty.Location = new System.Drawing.Point(32, 102);
			this.gpbCardProperty.Name = "gpbCardProperty";
			this.gpbCardProperty.Size = new System.Drawing.Size(240, 50);
			this.gpbCardProperty.TabIndex = 2;
			this.gpbCardProperty.TabStop = false;
			this.gpbCardProperty.Text = "卡片刪除原因";
			// 
			// rdbChangeCard
			// 
			this.rdbChangeCard.AutoSize = true;
			this.rdbChangeCard.Location = new System.Drawing.Point(128, 22);
			this.rdbChangeCard.Name = "rdbChangeCard";
			this.rdbChangeCard.Size = new System.Drawing.Size(51, 17);
			this.rdbChangeCard.TabIndex = 1;
			this.rdbChangeCard.TabStop = true;
			this.rdbChangeCard.Text = "換卡";
			this.rdbChangeCard.UseVisualStyleBackColor = true;
			this.rdbChangeCard.CheckedChanged += new System.EventHandler(this.rdbChangeCard_CheckedChanged_1);
			// 
			// rdbLost
			// 
			this.rdbLost.AutoSize = true;
			this.rdbLost.Location = new System.Drawing.Point(18, 22);
			this.rdbLost.Name = "rdbLost";
			this.rdbLost.Size = new System.Drawing.Size(51, 17);
			this.rdbLost.TabIndex = 0;
			this.rdbLost.TabStop = true;
			this.rdbLost.Text = "遺失";
			this.rdbLost.UseVisualStyleBackColor = true;
			this.rdbLost.CheckedChanged += new System.EventHandler(this.rdbLost_CheckedChanged);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(32, 169);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 32);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "確定";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(175, 169);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 32);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// txtCardId
			// 
			this.txtCardId.Location = new System.Drawing.Point(32, 64);
			this.txtCardId.MaxLength = 20;
			this.txtCardId.Name = "txtCardId";
			this.txtCardId.Size = new System.Drawing.Size(240, 23);
			this.txtCardId.TabIndex = 5;
			this.txtCardId.TextChanged += new System.EventHandler(this.txtCardId_TextChanged);
			// 
			// lbeCarid
			// 
			this.lbeCarid.AutoSize = true;
			this.lbeCarid.Location = new System.Drawing.Point(29, 28);
			this.lbeCarid.Name = "lbeCarid";
			this.lbeCarid.Size = new System.Drawing.Size(25, 13);
			this.lbeCarid.TabIndex = 7;
			this.lbeCarid.Text = "111";
			// 
			// lbeCardid
			// 
			this.lbeCardid.AutoSize = true;
			this.lbeCardid.Location = new System.Drawing.Point(29, 9);
			this.lbeCardid.Name = "lbeCardid";
			this.lbeCardid.Size = new System.Drawing.Size(46, 13);
			this.lbeCardid.TabIndex = 8;
			this.lbeCardid.Text = "原卡号";
			// 
			// frmSetDeletCardProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(318, 250);
			this.Controls.Add(this.lbeCardid);
			this.Controls.Add(this.lbeCarid);
			this.Controls.Add(this.txtCardId);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.gpbCardProperty);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.Name = "frmSetDeletCardProperty";
			this.Text = "刪除卡片";
			this.gpbCardProperty.ResumeLayout(false);
			this.gpbCardProperty.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
