/*
 * Declares the child controls and one event of ucHAC4200N, a user control derived from
 * ucTemplate24; the file itself holds no logic. The fields fall into groups: tab pages, sixteen
 * ucReaderDoor4200 door views, Wiegand and date-time controls, login boxes, and many inputs named
 * uni2104_… and uni2107_…, whose numeric suffixes tie related controls together. Public fields can
 * be read and reassigned by any code holding the control, while private ones are reachable only
 * inside the class. Every field is a reference that stays null until assigned, so code touching
 * these controls must run after they are created.
 */
using System.Windows.Forms;

using ClassLibraryGroup;
using ClassLibraryGroup.TreeNodes;

namespace WCLDevice24
{
    public partial class ucHAC4200N : ClassLibraryGroup.DraromexUC.ucTemplate24
    {

        /// <summary>
        /// Field-like override of the base event, so handlers added through either a ucTemplate24
        /// or a ucHAC4200N reference go into this declaration's delegate list, and only code inside
        /// this class can invoke it.
        /// </summary>
        public override event AppShowMsgCallback appshowmsg;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// Four public door tab pages; reassigning one of these fields swaps only the reference,
        /// and the page already added to a TabControl stays in its TabPages collection until
        /// removed there.
        /// </summary>
        public System.Windows.Forms.TabPage tabDoor14;
        public System.Windows.Forms.TabPage tabDoor58;
        public System.Windows.Forms.TabPage tabDoor912;
        /// <summary>
        /// SelectedIndex is -1 while the control has no pages, so code that indexes by it should
        /// check for that first.
        /// </summary>
        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabDoor1316;
        public System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// Sixteen door views, declared out of numeric order (4, 3, 2, 1, then 8, 7, 6, 5 and so
        /// on), so code that walks them should go by the number in each name, not by declaration
        /// order.
        /// </summary>
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor4;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor3;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor2;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor1;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor8;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor7;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor6;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor5;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor11;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor10;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor9;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor12;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor16;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor15;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor14;
        private ClassLibraryGroup.DraromexUC.NCUGCU.ucReaderDoor4200 ucReaderDoor13;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView dgvWiegand;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox cbWiegandSpeical;
        private System.Windows.Forms.CheckBox cbWiegandEnable;
        private System.Windows.Forms.Label lblwiegandbit;
        private System.Windows.Forms.Button btnSaveWiegand;
        /// <summary>
        /// Cell values in these text columns are object and stay null in a new or unedited row, so
        /// calling ToString on them without a null check throws.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn WiegandKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn WiegandValue;
        private System.Windows.Forms.ToolStrip toolStrip2;

        private System.Windows.Forms.ToolStripButton tsbGetInfo;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.Button btnDateTime;
        public System.Windows.Forms.Button btnPcDateTime;
        public System.Windows.Forms.Button btnMyDateTime;
        /// <summary>
        /// Setting Value outside MinDate..MaxDate throws ArgumentOutOfRangeException, so a device
        /// time must be checked before it is assigned here.
        /// </summary>
        public System.Windows.Forms.DateTimePicker dateTimePicker1;
        /// <summary>
        /// A grid named in the uniNNNN pattern of the input fields rather than with the dgv prefix
        /// used by dgvWiegand and dgvEventSet.
        /// </summary>
        private System.Windows.Forms.DataGridView uni2001;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Label lblTDateTime; 

        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// A WinForms TextBox returns an empty string, not null, when cleared, so an emptiness
        /// check on Text is enough for both login boxes.
        /// </summary>
        private System.Windows.Forms.TextBox txtLoginPassword;
        private System.Windows.Forms.Label label2; 
        private System.Windows.Forms.TextBox txtLoginUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TabPage tabPage3;

        private System.Windows.Forms.ToolStrip toolStrip4;  
        private System.Windows.Forms.ToolStripButton tsbGetDoor;
        private System.Windows.Forms.ToolStripButton tsbSetDoor;
        private System.Windows.Forms.ToolStripButton tsbGetDoorIOStatus;
         

        private System.Windows.Forms.GroupBox groupDoorIOParam;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.GroupBox groupRelayAction;
        /// <summary>
        /// Pairs with the uni2104_09 ComboBox through the shared prefix; NumericUpDown.Value is a
        /// decimal, and assigning a value outside Minimum..Maximum throws
        /// ArgumentOutOfRangeException, so if Maximum were 100, assigning 150 would throw instead
        /// of clamping.
        /// </summary>
        private System.Windows.Forms.NumericUpDown uni2104_09_1;
        private System.Windows.Forms.ComboBox uni2104_09;
        private System.Windows.Forms.Label txtRelayActionMode;
        private System.Windows.Forms.Label txtRelayActionTime;
        private System.Windows.Forms.Label DoorDetectTime_Lab;
        private System.Windows.Forms.NumericUpDown uni2104_07;
        private System.Windows.Forms.Label DoorAlarmMode_Lab;
        private System.Windows.Forms.ComboBox uni2104_08;
        private System.Windows.Forms.ComboBox uni2104_05;
        private System.Windows.Forms.Label groupCaseSenor;
        private System.Windows.Forms.ComboBox uni2104_04;
        private System.Windows.Forms.Label groupOpenButton;
        private System.Windows.Forms.ComboBox uni2104_06;
        private System.Windows.Forms.Label DoorOpenSensor_Lab;
        public System.Windows.Forms.GroupBox groupAlarmAction;
        /// <summary>
        /// Same pairing scheme as the uni2104_02 controls below: the _0 suffix is on the ComboBox
        /// and the _1 suffix is on the NumericUpDown.
        /// </summary>
        private System.Windows.Forms.ComboBox uni2104_03_0;
        private System.Windows.Forms.Label txtAlarmActionMode;
        private System.Windows.Forms.Label txtAlarmActionTime;
        private System.Windows.Forms.NumericUpDown uni2104_03_1;
        public System.Windows.Forms.GroupBox groupDoorAction;
        private System.Windows.Forms.ComboBox uni2104_02_0;
        private System.Windows.Forms.Label txtDoorActionMode;
        private System.Windows.Forms.Label txtDoorActionTime;
        private System.Windows.Forms.NumericUpDown uni2104_02_1;
 
        private System.Windows.Forms.GroupBox groupDoorControl;
        private System.Windows.Forms.CheckBox uni2107_23;
        private System.Windows.Forms.NumericUpDown uni2107_19;
        public System.Windows.Forms.TextBox uni2107_13;
        public System.Windows.Forms.TextBox uni2107_12;
        public System.Windows.Forms.TextBox uni2107_11;
        public System.Windows.Forms.GroupBox groupSlaveReader;
        /// <summary>
        /// Four public radio buttons suffixed _0 to _3; with the default AutoCheck, checking one
        /// unchecks the others in the same parent, so reading the choice means finding the one
        /// whose Checked is true, and none may be checked at all.
        /// </summary>
        public System.Windows.Forms.RadioButton uni2107_20_3;
        public System.Windows.Forms.RadioButton uni2107_20_2;
        public System.Windows.Forms.RadioButton uni2107_20_1;
        public System.Windows.Forms.RadioButton uni2107_20_0;
        private System.Windows.Forms.Label txt2107_19;
        private System.Windows.Forms.Label txt2107_13;
        private System.Windows.Forms.Label txt2107_12;
        private System.Windows.Forms.Label txt2107_11;
        private System.Windows.Forms.ComboBox uni2107_10;
        private System.Windows.Forms.Label txt2107_10;
        private System.Windows.Forms.ComboBox uni2107_09;
        private System.Windows.Forms.Label txt2107_09;
        private System.Windows.Forms.ComboBox uni2107_18;
        private System.Windows.Forms.Label txt2107_18;
        private System.Windows.Forms.ComboBox uni2107_06;
        private System.Windows.Forms.Label txt2107_06;
        private System.Windows.Forms.ComboBox uni2107_02;
        private System.Windows.Forms.Label txt2107_02;
        private System.Windows.Forms.CheckBox uni2107_16;
        private System.Windows.Forms.CheckBox uni2107_15;
        private System.Windows.Forms.CheckBox uni2107_14;
        private System.Windows.Forms.CheckBox uni2107_05;
        private System.Windows.Forms.CheckBox uni2107_04;
        private System.Windows.Forms.CheckBox uni2107_03;
        public System.Windows.Forms.GroupBox groupCardMode;
        /// <summary>
        /// Three radio buttons declared with descending suffixes _2, _1, _0; a choice read from
        /// them should be matched by suffix, not by declaration order.
        /// </summary>
        public System.Windows.Forms.RadioButton uni2107_17_2;
        public System.Windows.Forms.RadioButton uni2107_17_1;
        public System.Windows.Forms.RadioButton uni2107_17_0;
        /// <summary>
        /// A ToolStripComboBox reports SelectedIndex -1 and SelectedItem null until an item is
        /// chosen, and the same holds for tsbCombReader, tsbDoorSelect and tsbDataSelect.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tsbSelectDoorNumber;
        /// <summary>
        /// Despite the txt prefix, which the other txt2107_NN fields use for Labels, this one is a
        /// GroupBox.
        /// </summary>
        public System.Windows.Forms.GroupBox txt2107_17;
        /// <summary>
        /// Three radio buttons with generic names, unlike the numbered uni2107_17_N buttons.
        /// </summary>
        public System.Windows.Forms.RadioButton radioButton1;
        public System.Windows.Forms.RadioButton radioButton2;
        public System.Windows.Forms.RadioButton radioButton3;
        /// <summary>
        /// Its suffix has one digit, unlike uni2107_03 and its two-digit siblings, so a lookup by a
        /// zero-padded name such as uni2107_07 would not match this control.
        /// </summary>
        private System.Windows.Forms.CheckBox uni2107_7;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;

        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton tsbReaderGet;
        private System.Windows.Forms.ToolStripButton tsbReaderSetAll;
        private System.Windows.Forms.ToolStripComboBox tsbCombReader;
        /// <summary>
        /// Reader check boxes declared out of order (014 down to 010, then 017 and 015), so code
        /// should go by the suffix in each name.
        /// </summary>
        private System.Windows.Forms.CheckBox ucReaderW4_014;
        private System.Windows.Forms.CheckBox ucReaderW4_013;
        private System.Windows.Forms.CheckBox ucReaderW4_012;
        private System.Windows.Forms.CheckBox ucReaderW4_011;
        private System.Windows.Forms.CheckBox ucReaderW4_010;
        private System.Windows.Forms.CheckBox ucReaderW4_017;
        private System.Windows.Forms.CheckBox ucReaderW4_015;
        public System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Like every NumericUpDown here, ucReaderW24 and ucReaderW25 throw on a Value outside
        /// their Minimum..Maximum range, while ucReaderW22 is free text.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ucReaderW24;
        private System.Windows.Forms.Label lblReaderW24;
        private System.Windows.Forms.Label lblReaderW22;
        private System.Windows.Forms.TextBox ucReaderW22;
        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.DataGridView dgvEventSet;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.NumericUpDown ucReaderW25;
        private System.Windows.Forms.Label lblReaderW25;
        private System.Windows.Forms.ToolStripButton tsbReaderSetOne;
        /// <summary>
        /// SelectedIndex is -1 and SelectedItem null when nothing is selected, so check for that
        /// before use.
        /// </summary>
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox tsbDoorSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripComboBox tsbDataSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventSetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.ComboBox uni2107_08;
        private System.Windows.Forms.Label txt2107_08;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox ck_2008_04;
        private System.Windows.Forms.CheckBox ck_2008_02;
        private System.Windows.Forms.CheckBox ck_2008_01;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.CheckBox uni2107_24;
        /// <summary>
        /// Each txt2107_NN label sits beside the uni2107_NN input with the same number, as with 25
        /// and 26 here and 19, 13, 12 and the others above.
        /// </summary>
        private System.Windows.Forms.Label txt2107_26;
        private System.Windows.Forms.NumericUpDown uni2107_26;
        private System.Windows.Forms.ComboBox uni2107_25;
        private System.Windows.Forms.Label txt2107_25;

    }
}
