namespace SyviDex.FPReader
{
    partial class frmFPReaderParam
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gb0001 = new System.Windows.Forms.GroupBox();
            this.rb0001_4 = new System.Windows.Forms.RadioButton();
            this.rb0001_3 = new System.Windows.Forms.RadioButton();
            this.rb0001_2 = new System.Windows.Forms.RadioButton();
            this.rb0001_1 = new System.Windows.Forms.RadioButton();
            this.gb0004 = new System.Windows.Forms.GroupBox();
            this.rb0004_1 = new System.Windows.Forms.RadioButton();
            this.ck0004_9 = new System.Windows.Forms.CheckBox();
            this.ck0004_8 = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lb0004_7 = new System.Windows.Forms.Label();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.lb0004_6 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.lb0004_5 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.lb0004_4 = new System.Windows.Forms.Label();
            this.rb0004_3 = new System.Windows.Forms.RadioButton();
            this.rb0004_2 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbPlaysound = new System.Windows.Forms.GroupBox();
            this.rbPlaysound1 = new System.Windows.Forms.RadioButton();
            this.rbPlaysound0 = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lblShowVersion = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numNodeNo = new System.Windows.Forms.NumericUpDown();
            this.gb0002 = new System.Windows.Forms.GroupBox();
            this.rb0002_2 = new System.Windows.Forms.RadioButton();
            this.rb0002_1 = new System.Windows.Forms.RadioButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsRead = new System.Windows.Forms.ToolStripButton();
            this.tsSet = new System.Windows.Forms.ToolStripButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gb0003 = new System.Windows.Forms.GroupBox();
            this.ck0003_5 = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lb0003_4 = new System.Windows.Forms.Label();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.lb0003_3 = new System.Windows.Forms.Label();
            this.rb0003_2 = new System.Windows.Forms.RadioButton();
            this.rb0003_1 = new System.Windows.Forms.RadioButton();
            this.gb0001.SuspendLayout();
            this.gb0004.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.panel1.SuspendLayout();
            this.gbPlaysound.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNodeNo)).BeginInit();
            this.gb0002.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gb0003.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            this.SuspendLayout();
            // 
            // gb0001
            // 
            this.gb0001.Controls.Add(this.rb0001_4);
            this.gb0001.Controls.Add(this.rb0001_3);
            this.gb0001.Controls.Add(this.rb0001_2);
            this.gb0001.Controls.Add(this.rb0001_1);
            this.gb0001.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.gb0001.Location = new System.Drawing.Point(16, 226);
            this.gb0001.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb0001.Name = "gb0001";
            this.gb0001.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb0001.Size = new System.Drawing.Size(500, 144);
            this.gb0001.TabIndex = 1;
            this.gb0001.TabStop = false;
            this.gb0001.Text = "指紋機比對模式";
            // 
            // rb0001_4
            // 
            this.rb0001_4.AutoSize = true;
            this.rb0001_4.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.rb0001_4.Location = new System.Drawing.Point(9, 112);
            this.rb0001_4.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.rb0001_4.Name = "rb0001_4";
            this.rb0001_4.Size = new System.Drawing.Size(114, 21);
            this.rb0001_4.TabIndex = 6;
            this.rb0001_4.Text = "刷卡加指紋";
            this.rb0001_4.UseVisualStyleBackColor = true;
            // 
            // rb0001_3
            // 
            this.rb0001_3.AutoSize = true;
            this.rb0001_3.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.rb0001_3.Location = new System.Drawing.Point(9, 84);
            this.rb0001_3.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.rb0001_3.Name = "rb0001_3";
            this.rb0001_3.Size = new System.Drawing.Size(254, 21);
            this.rb0001_3.TabIndex = 5;
            this.rb0001_3.Text = "1比N (自動辨識) 及刷卡即通過";
            this.rb0001_3.UseVisualStyleBackColor = true;
            // 
            // rb0001_2
            // 
            this.rb0001_2.AutoSize = true;
            this.rb0001_2.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.rb0001_2.Location = new System.Drawing.Point(9, 55);
            this.rb0001_2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.rb0001_2.Name = "rb0001_2";
            this.rb0001_2.Size = new System.Drawing.Size(254, 21);
            this.rb0001_2.TabIndex = 4;
            this.rb0001_2.Text = "1比N (自動辨識) 及刷卡加指紋";
            this.rb0001_2.UseVisualStyleBackColor = true;
            // 
            // rb0001_1
            // 
            this.rb0001_1.AutoSize = true;
            this.rb0001_1.Checked = true;
            this.rb0001_1.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.rb0001_1.Location = new System.Drawing.Point(9, 26);
            this.rb0001_1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.rb0001_1.Name = "rb0001_1";
            this.rb0001_1.Size = new System.Drawing.Size(165, 21);
            this.rb0001_1.TabIndex = 3;
            this.rb0001_1.TabStop = true;
            this.rb0001_1.Text = "指紋特徵在卡片上";
            this.rb0001_1.UseVisualStyleBackColor = true;
            // 
            // gb0004
            // 
            this.gb0004.Controls.Add(this.rb0004_1);
            this.gb0004.Controls.Add(this.ck0004_9);
            this.gb0004.Controls.Add(this.ck0004_8);
            this.gb0004.Controls.Add(this.textBox1);
            this.gb0004.Controls.Add(this.lb0004_7);
            this.gb0004.Controls.Add(this.numericUpDown3);
            this.gb0004.Controls.Add(this.lb0004_6);
            this.gb0004.Controls.Add(this.numericUpDown2);
            this.gb0004.Controls.Add(this.lb0004_5);
            this.gb0004.Controls.Add(this.numericUpDown1);
            this.gb0004.Controls.Add(this.lb0004_4);
            this.gb0004.Controls.Add(this.rb0004_3);
            this.gb0004.Controls.Add(this.rb0004_2);
            this.gb0004.Dock = System.Windows.Forms.DockStyle.Left;
            this.gb0004.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.gb0004.Location = new System.Drawing.Point(0, 0);
            this.gb0004.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.gb0004.Name = "gb0004";
            this.gb0004.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.gb0004.Size = new System.Drawing.Size(383, 528);
            this.gb0004.TabIndex = 2;
            this.gb0004.TabStop = false;
            this.gb0004.Text = "Mifare設定值";
            this.gb0004.Visible = false;
            // 
            // rb0004_1
            // 
            this.rb0004_1.AutoSize = true;
            this.rb0004_1.Checked = true;
            this.rb0004_1.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.rb0004_1.Location = new System.Drawing.Point(11, 28);
            this.rb0004_1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.rb0004_1.Name = "rb0004_1";
            this.rb0004_1.Size = new System.Drawing.Size(131, 21);
            this.rb0004_1.TabIndex = 14;
            this.rb0004_1.TabStop = true;
            this.rb0004_1.Text = "讀卡片的序號";
            this.rb0004_1.UseVisualStyleBackColor = true;
            // 
            // ck0004_9
            // 
            this.ck0004_9.AutoSize = true;
            this.ck0004_9.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.ck0004_9.Location = new System.Drawing.Point(15, 406);
            this.ck0004_9.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.ck0004_9.Name = "ck0004_9";
            this.ck0004_9.Size = new System.Drawing.Size(98, 21);
            this.ck0004_9.TabIndex = 13;
            this.ck0004_9.Text = "卡號壓縮";
            this.ck0004_9.UseVisualStyleBackColor = true;
            // 
            // ck0004_8
            // 
            this.ck0004_8.AutoSize = true;
            this.ck0004_8.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.ck0004_8.Location = new System.Drawing.Point(15, 375);
            this.ck0004_8.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.ck0004_8.Name = "ck0004_8";
            this.ck0004_8.Size = new System.Drawing.Size(98, 21);
            this.ck0004_8.TabIndex = 12;
            this.ck0004_8.Text = "顯示密碼";
            this.ck0004_8.UseVisualStyleBackColor = true;
            this.ck0004_8.CheckedChanged += new System.EventHandler(this.ck0004_8_CheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.textBox1.Location = new System.Drawing.Point(15, 341);
            this.textBox1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.textBox1.MaxLength = 12;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new System.Drawing.Size(217, 27);
            this.textBox1.TabIndex = 11;
            this.textBox1.UseSystemPasswordChar = true;
            // 
            // lb0004_7
            // 
            this.lb0004_7.AutoSize = true;
            this.lb0004_7.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.lb0004_7.Location = new System.Drawing.Point(15, 315);
            this.lb0004_7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lb0004_7.Name = "lb0004_7";
            this.lb0004_7.Size = new System.Drawing.Size(127, 17);
            this.lb0004_7.TabIndex = 10;
            this.lb0004_7.Text = "KeyA/KeyB 密碼";
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.numericUpDown3.Location = new System.Drawing.Point(15, 276);
            this.numericUpDown3.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.numericUpDown3.Maximum = new decimal(new int[] { 63, 0, 0, 0 });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(219, 27);
            this.numericUpDown3.TabIndex = 9;
            // 
            // lb0004_6
            // 
            this.lb0004_6.AutoSize = true;
            this.lb0004_6.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.lb0004_6.Location = new System.Drawing.Point(15, 250);
            this.lb0004_6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lb0004_6.Name = "lb0004_6";
            this.lb0004_6.Size = new System.Drawing.Size(122, 17);
            this.lb0004_6.TabIndex = 8;
            this.lb0004_6.Text = "讀卡片的 Block ";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.numericUpDown2.Location = new System.Drawing.Point(15, 211);
            this.numericUpDown2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.numericUpDown2.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(219, 27);
            this.numericUpDown2.TabIndex = 6;
            // 
            // lb0004_5
            // 
            this.lb0004_5.AutoSize = true;
            this.lb0004_5.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.lb0004_5.Location = new System.Drawing.Point(15, 185);
            this.lb0004_5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lb0004_5.Name = "lb0004_5";
            this.lb0004_5.Size = new System.Drawing.Size(76, 17);
            this.lb0004_5.TabIndex = 5;
            this.lb0004_5.Text = "取碼位數";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.numericUpDown1.Location = new System.Drawing.Point(15, 146);
            this.numericUpDown1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.numericUpDown1.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(219, 27);
            this.numericUpDown1.TabIndex = 4;
            this.numericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lb0004_4
            // 
            this.lb0004_4.AutoSize = true;
            this.lb0004_4.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.lb0004_4.Location = new System.Drawing.Point(15, 120);
            this.lb0004_4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lb0004_4.Name = "lb0004_4";
            this.lb0004_4.Size = new System.Drawing.Size(144, 17);
            this.lb0004_4.TabIndex = 3;
            this.lb0004_4.Text = "卡號取碼起始位數";
            // 
            // rb0004_3
            // 
            this.rb0004_3.AutoSize = true;
            this.rb0004_3.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.rb0004_3.Location = new System.Drawing.Point(9, 86);
            this.rb0004_3.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.rb0004_3.Name = "rb0004_3";
            this.rb0004_3.Size = new System.Drawing.Size(227, 21);
            this.rb0004_3.TabIndex = 2;
            this.rb0004_3.Text = "讀卡片時使用KEYB的方式";
            this.rb0004_3.UseVisualStyleBackColor = true;
            // 
            // rb0004_2
            // 
            this.rb0004_2.AutoSize = true;
            this.rb0004_2.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.rb0004_2.Location = new System.Drawing.Point(9, 55);
            this.rb0004_2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.rb0004_2.Name = "rb0004_2";
            this.rb0004_2.Size = new System.Drawing.Size(228, 21);
            this.rb0004_2.TabIndex = 1;
            this.rb0004_2.Text = "讀卡片時使用KEYA的方式";
            this.rb0004_2.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbPlaysound);
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.gb0002);
            this.panel1.Controls.Add(this.gb0001);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(525, 528);
            this.panel1.TabIndex = 12;
            // 
            // gbPlaysound
            // 
            this.gbPlaysound.Controls.Add(this.rbPlaysound1);
            this.gbPlaysound.Controls.Add(this.rbPlaysound0);
            this.gbPlaysound.Location = new System.Drawing.Point(17, 379);
            this.gbPlaysound.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbPlaysound.Name = "gbPlaysound";
            this.gbPlaysound.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbPlaysound.Size = new System.Drawing.Size(499, 125);
            this.gbPlaysound.TabIndex = 14;
            this.gbPlaysound.TabStop = false;
            this.gbPlaysound.Text = "語系播放";
            // 
            // rbPlaysound1
            // 
            this.rbPlaysound1.AutoSize = true;
            this.rbPlaysound1.Location = new System.Drawing.Point(8, 60);
            this.rbPlaysound1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.rbPlaysound1.Name = "rbPlaysound1";
            this.rbPlaysound1.Size = new System.Drawing.Size(58, 19);
            this.rbPlaysound1.TabIndex = 14;
            this.rbPlaysound1.Text = "英文";
            this.rbPlaysound1.UseVisualStyleBackColor = true;
            // 
            // rbPlaysound0
            // 
            this.rbPlaysound0.AutoSize = true;
            this.rbPlaysound0.Checked = true;
            this.rbPlaysound0.Location = new System.Drawing.Point(8, 28);
            this.rbPlaysound0.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.rbPlaysound0.Name = "rbPlaysound0";
            this.rbPlaysound0.Size = new System.Drawing.Size(58, 19);
            this.rbPlaysound0.TabIndex = 13;
            this.rbPlaysound0.TabStop = true;
            this.rbPlaysound0.Text = "中文";
            this.rbPlaysound0.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lblShowVersion);
            this.groupBox5.Controls.Add(this.lblVer);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.numNodeNo);
            this.groupBox5.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox5.Location = new System.Drawing.Point(16, 9);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox5.Size = new System.Drawing.Size(500, 210);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "對應主機門號";
            // 
            // lblShowVersion
            // 
            this.lblShowVersion.AutoSize = true;
            this.lblShowVersion.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblShowVersion.Location = new System.Drawing.Point(13, 111);
            this.lblShowVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblShowVersion.Name = "lblShowVersion";
            this.lblShowVersion.Size = new System.Drawing.Size(0, 17);
            this.lblShowVersion.TabIndex = 12;
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lblVer.Location = new System.Drawing.Point(13, 82);
            this.lblVer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(46, 17);
            this.lblVer.TabIndex = 11;
            this.lblVer.Text = "版本:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label7.Location = new System.Drawing.Point(13, 21);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 17);
            this.label7.TabIndex = 10;
            this.label7.Text = "ID";
            // 
            // numNodeNo
            // 
            this.numNodeNo.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.numNodeNo.Location = new System.Drawing.Point(13, 48);
            this.numNodeNo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numNodeNo.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numNodeNo.Name = "numNodeNo";
            this.numNodeNo.Size = new System.Drawing.Size(355, 27);
            this.numNodeNo.TabIndex = 9;
            this.numNodeNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // gb0002
            // 
            this.gb0002.Controls.Add(this.rb0002_2);
            this.gb0002.Controls.Add(this.rb0002_1);
            this.gb0002.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.gb0002.Location = new System.Drawing.Point(271, 364);
            this.gb0002.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb0002.Name = "gb0002";
            this.gb0002.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gb0002.Size = new System.Drawing.Size(245, 99);
            this.gb0002.TabIndex = 12;
            this.gb0002.TabStop = false;
            this.gb0002.Text = "Wiegand 設定";
            this.gb0002.Visible = false;
            // 
            // rb0002_2
            // 
            this.rb0002_2.AutoSize = true;
            this.rb0002_2.Location = new System.Drawing.Point(9, 60);
            this.rb0002_2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.rb0002_2.Name = "rb0002_2";
            this.rb0002_2.Size = new System.Drawing.Size(144, 21);
            this.rb0002_2.TabIndex = 12;
            this.rb0002_2.Text = "Wiegand 34 輸出";
            this.rb0002_2.UseVisualStyleBackColor = true;
            // 
            // rb0002_1
            // 
            this.rb0002_1.AutoSize = true;
            this.rb0002_1.Checked = true;
            this.rb0002_1.Location = new System.Drawing.Point(9, 28);
            this.rb0002_1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.rb0002_1.Name = "rb0002_1";
            this.rb0002_1.Size = new System.Drawing.Size(144, 21);
            this.rb0002_1.TabIndex = 11;
            this.rb0002_1.TabStop = true;
            this.rb0002_1.Text = "Wiegand 26 輸出";
            this.rb0002_1.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsRead,
            this.tsSet});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(541, 27);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsRead
            // 
            this.tsRead.Image = global::SyviDex.Properties.Resources._75;
            this.tsRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsRead.Name = "tsRead";
            this.tsRead.Size = new System.Drawing.Size(66, 24);
            this.tsRead.Text = "讀取";
            this.tsRead.Click += new System.EventHandler(this.tsRead_Click);
            // 
            // tsSet
            // 
            this.tsSet.Image = global::SyviDex.Properties.Resources._76;
            this.tsSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSet.Name = "tsSet";
            this.tsSet.Size = new System.Drawing.Size(66, 24);
            this.tsSet.Text = "設定";
            this.tsSet.Click += new System.EventHandler(this.tsSet_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.gb0003);
            this.panel3.Controls.Add(this.gb0004);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(525, 27);
            this.panel3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(16, 528);
            this.panel3.TabIndex = 14;
            // 
            // gb0003
            // 
            this.gb0003.Controls.Add(this.ck0003_5);
            this.gb0003.Controls.Add(this.textBox2);
            this.gb0003.Controls.Add(this.lb0003_4);
            this.gb0003.Controls.Add(this.numericUpDown4);
            this.gb0003.Controls.Add(this.lb0003_3);
            this.gb0003.Controls.Add(this.rb0003_2);
            this.gb0003.Controls.Add(this.rb0003_1);
            this.gb0003.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb0003.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.gb0003.Location = new System.Drawing.Point(383, 0);
            this.gb0003.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.gb0003.Name = "gb0003";
            this.gb0003.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.gb0003.Size = new System.Drawing.Size(0, 528);
            this.gb0003.TabIndex = 3;
            this.gb0003.TabStop = false;
            this.gb0003.Text = "Mifare指紋讀卡片的規則";
            this.gb0003.Visible = false;
            // 
            // ck0003_5
            // 
            this.ck0003_5.AutoSize = true;
            this.ck0003_5.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.ck0003_5.Location = new System.Drawing.Point(11, 241);
            this.ck0003_5.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.ck0003_5.Name = "ck0003_5";
            this.ck0003_5.Size = new System.Drawing.Size(98, 21);
            this.ck0003_5.TabIndex = 12;
            this.ck0003_5.Text = "顯示密碼";
            this.ck0003_5.UseVisualStyleBackColor = true;
            this.ck0003_5.CheckedChanged += new System.EventHandler(this.ck0003_5_CheckedChanged);
            // 
            // textBox2
            // 
            this.textBox2.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.textBox2.Location = new System.Drawing.Point(11, 208);
            this.textBox2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.textBox2.MaxLength = 12;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '*';
            this.textBox2.Size = new System.Drawing.Size(217, 27);
            this.textBox2.TabIndex = 11;
            this.textBox2.UseSystemPasswordChar = true;
            // 
            // lb0003_4
            // 
            this.lb0003_4.AutoSize = true;
            this.lb0003_4.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.lb0003_4.Location = new System.Drawing.Point(11, 181);
            this.lb0003_4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lb0003_4.Name = "lb0003_4";
            this.lb0003_4.Size = new System.Drawing.Size(127, 17);
            this.lb0003_4.TabIndex = 10;
            this.lb0003_4.Text = "KeyA/KeyB 密碼";
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.numericUpDown4.Location = new System.Drawing.Point(11, 129);
            this.numericUpDown4.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.numericUpDown4.Maximum = new decimal(new int[] { 63, 0, 0, 0 });
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(219, 27);
            this.numericUpDown4.TabIndex = 9;
            // 
            // lb0003_3
            // 
            this.lb0003_3.AutoSize = true;
            this.lb0003_3.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.lb0003_3.Location = new System.Drawing.Point(11, 102);
            this.lb0003_3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lb0003_3.Name = "lb0003_3";
            this.lb0003_3.Size = new System.Drawing.Size(152, 17);
            this.lb0003_3.TabIndex = 8;
            this.lb0003_3.Text = "指紋數據起始 Block";
            // 
            // rb0003_2
            // 
            this.rb0003_2.AutoSize = true;
            this.rb0003_2.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.rb0003_2.Location = new System.Drawing.Point(11, 59);
            this.rb0003_2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.rb0003_2.Name = "rb0003_2";
            this.rb0003_2.Size = new System.Drawing.Size(101, 21);
            this.rb0003_2.TabIndex = 2;
            this.rb0003_2.Text = "使用KeyB";
            this.rb0003_2.UseVisualStyleBackColor = true;
            // 
            // rb0003_1
            // 
            this.rb0003_1.AutoSize = true;
            this.rb0003_1.Checked = true;
            this.rb0003_1.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.rb0003_1.Location = new System.Drawing.Point(11, 28);
            this.rb0003_1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.rb0003_1.Name = "rb0003_1";
            this.rb0003_1.Size = new System.Drawing.Size(102, 21);
            this.rb0003_1.TabIndex = 1;
            this.rb0003_1.TabStop = true;
            this.rb0003_1.Text = "使用KeyA";
            this.rb0003_1.UseVisualStyleBackColor = true;
            // 
            // frmFPReaderParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 555);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "frmFPReaderParam";
            this.Text = "frmFPReaderParam";
            this.Load += new System.EventHandler(this.frmFPReaderParam_Load);
            this.gb0001.ResumeLayout(false);
            this.gb0001.PerformLayout();
            this.gb0004.ResumeLayout(false);
            this.gb0004.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.gbPlaysound.ResumeLayout(false);
            this.gbPlaysound.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNodeNo)).EndInit();
            this.gb0002.ResumeLayout(false);
            this.gb0002.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.gb0003.ResumeLayout(false);
            this.gb0003.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb0001;
        public System.Windows.Forms.GroupBox gb0004;
        public System.Windows.Forms.CheckBox ck0004_9;
        public System.Windows.Forms.CheckBox ck0004_8;
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.Label lb0004_7;
        public System.Windows.Forms.NumericUpDown numericUpDown3;
        public System.Windows.Forms.Label lb0004_6;
        public System.Windows.Forms.NumericUpDown numericUpDown2;
        public System.Windows.Forms.Label lb0004_5;
        public System.Windows.Forms.NumericUpDown numericUpDown1;
        public System.Windows.Forms.Label lb0004_4;
        public System.Windows.Forms.RadioButton rb0004_3;
        public System.Windows.Forms.RadioButton rb0004_2;
        public System.Windows.Forms.RadioButton rb0001_4;
        public System.Windows.Forms.RadioButton rb0001_3;
        public System.Windows.Forms.RadioButton rb0001_2;
        public System.Windows.Forms.RadioButton rb0001_1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gb0002;
        private System.Windows.Forms.RadioButton rb0002_2;
        private System.Windows.Forms.RadioButton rb0002_1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsRead;
        private System.Windows.Forms.ToolStripButton tsSet;
        private System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.RadioButton rb0004_1;
        public System.Windows.Forms.GroupBox gb0003;
        public System.Windows.Forms.CheckBox ck0003_5;
        public System.Windows.Forms.TextBox textBox2;
        public System.Windows.Forms.Label lb0003_4;
        public System.Windows.Forms.NumericUpDown numericUpDown4;
        public System.Windows.Forms.Label lb0003_3;
        public System.Windows.Forms.RadioButton rb0003_2;
        public System.Windows.Forms.RadioButton rb0003_1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.NumericUpDown numNodeNo;
        private System.Windows.Forms.Label lblShowVersion;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.GroupBox gbPlaysound;
        private System.Windows.Forms.RadioButton rbPlaysound1;
        private System.Windows.Forms.RadioButton rbPlaysound0;
    }
}
