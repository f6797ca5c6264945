using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CommLibrary;
using System.Diagnostics;
using System.Collections.Generic;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using ConnectionData;
using HAC990APIClient;

namespace SyviDex
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public partial class frmDeviceMifare : System.Windows.Forms.Form
    {
        private System.Windows.Forms.DataGridView dvgDeviceFP;
        private System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripButton tsBtnExit;
        private System.Windows.Forms.ToolStripButton tsBtnNew;
        private System.Windows.Forms.ToolStripButton tsBtenRework;
        private System.Windows.Forms.ToolStripButton tsBtnDelete;
        private System.Windows.Forms.ToolStripButton tsBtnSave;
        private System.Windows.Forms.ToolStripButton tsBtnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.ToolStripButton tsbGetFPex;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TabControl tbMifareParam;
        private System.Windows.Forms.TabPage tPageMifare;
        private System.Windows.Forms.TabPage tPageDesfile;
        private System.Windows.Forms.TabPage tPageSpecial;
        public System.Windows.Forms.CheckBox checkBox2;
        public System.Windows.Forms.CheckBox checkBox1;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.NumericUpDown numMif02;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.NumericUpDown numMif01_03;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown numMif01_47;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.RadioButton rbMif00_02;
        public System.Windows.Forms.RadioButton rbMif00_01;
        public System.Windows.Forms.RadioButton rbMif00_00;
        private System.Windows.Forms.TextBox txt12;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbDes01_0d;
        private System.Windows.Forms.RadioButton rbDes01_0c;
        private System.Windows.Forms.Panel pnlParam;
        private System.Windows.Forms.Panel pnlDevice;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox ckSelectAll;
        private System.Windows.Forms.ListBox lbMifareParam;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtSpecial1;
        private System.Windows.Forms.TextBox txtSpecial3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtSpecial2;
        private System.Windows.Forms.ComboBox combRW;
        private System.Windows.Forms.TextBox numDes12;
        private System.Windows.Forms.TextBox numDes08_11;
        private System.Windows.Forms.TextBox numDes04_7;
        private System.Windows.Forms.TextBox numDes03;
        private System.Windows.Forms.TextBox numDes02;
        public System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.TextBox txtMif03;
        private System.Windows.Forms.CheckedListBox ckboxDevice;
        private System.Windows.Forms.ListBox lsDeviceInfo;
        private System.Windows.Forms.TabPage tPageMKey;
        public System.Windows.Forms.TextBox txtmCardKey;
        private System.Windows.Forms.TextBox txtVerifyKey;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.Label label17;
        private System.Windows.Forms.TabPage tPageEmgCard;
        private System.Windows.Forms.DataGridView dgvEmgCard;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button2;
        public System.Windows.Forms.TextBox txtEmgSearch;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton tsbEmgDL;
        private System.Windows.Forms.ToolStripButton tsbEmgDelAll;
        private System.Windows.Forms.ToolStripButton tsbEmgRead;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView dgvEmgCardList;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbEmgAddList;
        private System.Windows.Forms.ToolStripButton tsbEmgDelList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEmgListempname;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEmgListempcard;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.TabPage tabEventMsg2;
        private System.Windows.Forms.TabPage tabEventMsg1;
        private System.Windows.Forms.Label lblMsgUNI13;
        private System.Windows.Forms.TextBox txtMsgUNI13;
        private System.Windows.Forms.Label lblMsgUNI12;
        private System.Windows.Forms.TextBox txtMsgUNI12;
        private System.Windows.Forms.Label lblMsgUNI11;
        private System.Windows.Forms.TextBox txtMsgUNI11;
        private System.Windows.Forms.Label lblMsgUNI10;
        private System.Windows.Forms.TextBox txtMsgUNI10;
        private System.Windows.Forms.Label lblMsgUNI09;
        private System.Windows.Forms.TextBox txtMsgUNI09;
        private System.Windows.Forms.Label lblMsgUNI08;
        private System.Windows.Forms.TextBox txtMsgUNI08;
        private System.Windows.Forms.Label lblMsgUNI07;
        private System.Windows.Forms.TextBox txtMsgUNI07;
        private System.Windows.Forms.Label lblMsgUNI06;
        private System.Windows.Forms.TextBox txtMsgUNI06;
        private System.Windows.Forms.Label lblMsgUNI05;
        private System.Windows.Forms.TextBox txtMsgUNI05;
        private System.Windows.Forms.Label lblMsgUNI04;
        private System.Windows.Forms.TextBox txtMsgUNI04;
        private System.Windows.Forms.Label lblMsgUNI03;
        private System.Windows.Forms.TextBox txtMsgUNI03;
        private System.Windows.Forms.Label lblMsgUNI02;
        private System.Windows.Forms.TextBox txtMsgUNI02;
        private System.Windows.Forms.Label lblMsgUNI01;
        private System.Windows.Forms.TextBox txtMsgUNI01;
        private System.Windows.Forms.ComboBox cbLang2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnSet1;
        private System.Windows.Forms.Button btnRead1;
        private System.Windows.Forms.Label lblMsg5;
        private System.Windows.Forms.TextBox txtMsg5;
        private System.Windows.Forms.Label lblMsg4;
        private System.Windows.Forms.TextBox txtMsg4;
        private System.Windows.Forms.Label lblMsg3;
        private System.Windows.Forms.TextBox txtMsg3;
        private System.Windows.Forms.Label lblMsg2;
        private System.Windows.Forms.TextBox txtMsg2;
        private System.Windows.Forms.Label lblMsg1;
        private System.Windows.Forms.TextBox txtMsg1;
        private System.Windows.Forms.ComboBox cbLang1;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Button btnSet2;
        private System.Windows.Forms.Button btnRead2;
        private System.Windows.Forms.Button btnReset2;
        private System.Windows.Forms.Button btnReset1;
        private System.Windows.Forms.TabPage tabEventMsg3;
        private System.Windows.Forms.Button btnSet3;
        private System.Windows.Forms.Button btnRead3;
        private System.Windows.Forms.Button btnReset3;
        private System.Windows.Forms.Label lblMsgAPI13;
        private System.Windows.Forms.TextBox txtMsgAPI13;
        private System.Windows.Forms.Label lblMsgAPI12;
        private System.Windows.Forms.TextBox txtMsgAPI12;
        private System.Windows.Forms.Label lblMsgAPI11;
        private System.Windows.Forms.TextBox txtMsgAPI11;
        private System.Windows.Forms.Label lblMsgAPI10;
        private System.Windows.Forms.TextBox txtMsgAPI10;
        private System.Windows.Forms.Label lblMsgAPI09;
        private System.Windows.Forms.TextBox txtMsgAPI09;
        private System.Windows.Forms.Label lblMsgAPI08;
        private System.Windows.Forms.TextBox txtMsgAPI08;
        private System.Windows.Forms.Label lblMsgAPI07;
        private System.Windows.Forms.TextBox txtMsgAPI07;
        private System.Windows.Forms.Label lblMsgAPI06;
        private System.Windows.Forms.TextBox txtMsgAPI06;
        private System.Windows.Forms.Label lblMsgAPI05;
        private System.Windows.Forms.TextBox txtMsgAPI05;
        private System.Windows.Forms.Label lblMsgAPI04;
        private System.Windows.Forms.TextBox txtMsgAPI04;
        private System.Windows.Forms.Label lblMsgAPI03;
        private System.Windows.Forms.TextBox txtMsgAPI03;
        private System.Windows.Forms.Label lblMsgAPI02;
        private System.Windows.Forms.TextBox txtMsgAPI02;
        private System.Windows.Forms.Label lblMsgAPI01;
        private System.Windows.Forms.TextBox txtMsgAPI01;
        private System.Windows.Forms.ComboBox cbLang3;
        private System.Windows.Forms.Label label32;

        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        protected BusinessObjectAccess.Operation _op = new BusinessObjectAccess.Operation();
        private LinkDeviceCommand lnkComm = null;
        private clDeviceCommunicationInfo clDeviceInfo = null;
        private string sCurrentPage = "Desfile";
        private string sSelectByWho = "";
        private string[] strUniDefMsg = new string[] { "Door break!!!!|FLASH 1 Error!|Access Granted|Access Denied!|Black List!|Length Error!|Time Zone Error!|Pin Code=|Case Sensor!|Door Not Close!|Anti Error!|Buffer Full!!!|Card Duplex!|", "門被破壞開啟!!|記憶體1Error!|合法卡|非法卡!|黑名單!|長度錯誤!|時段錯誤!|密碼=|防拆Sensor!|門未關妥!|反潛回錯誤!|刷卡記錄已滿!!|重複刷卡!|", "门被破坏开启!!|记忆体1Error!|合法卡|非法卡!|黑名单!|长度错误!|时段错误!|密码=|防拆Sensor!|门未关妥!|反潜回错误!|刷卡记录已满!!|重复刷卡!|" };
        private string[] strAPIDefMsg = new string[] { "Door break!!!!|FLASH 1 Error!|Access Granted|Access Denied!|Black List!|Length Error!|Time Zone Error!|Pin Code=|Case Sensor!|Door Not Close!|Anti Error!|Buffer Full!!!|Card Duplex!|", "門被破壞開啟!!|記憶體1Error!|合法卡|非法卡!|黑名單!|長度錯誤!|時段錯誤!|密碼=|防拆Sensor!|門未關妥!|反潛回錯誤!|刷卡記錄已滿!!|重複刷卡!|" };
        private string[] strDefMsg = new string[] { "Access Granted!|Access Denied!|Card Duplex!|Time Zone Error!|Card Not Found!|", "合法卡!|非法卡!|卡號重複!|時段錯誤!|卡號不存在!|", "合法卡!|非法卡!|卡号重复!|时段错误!|卡号不存在!|" };
        private HAC990ApiClient obj990A = null;
        private Dictionary<string, string> dicEmgList = new Dictionary<string, string>();
        private System.ComponentModel.IContainer components = null;

        public frmDeviceMifare()
        {
            InitializeComponent();
        }

        private void MultiLanguageTrans()
        {
            //form
            this.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_001");
            //工具按鈕
            tsBtnExit.Text = CommMsg.GetText("Forms", "UI", "", "btnExit");
            tsbGetFPex.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_014");
            //頁籤-M1
            tPageMifare.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_001");
            checkBox2.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H9");
            checkBox1.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H8");
            checkBox3.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H8");
            label4.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H7");
            label3.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H6");
            label2.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H5");
            label1.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H4");
            rbMif00_02.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_rb0003_2");
            rbMif00_01.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmFPReaderParam_rb0003_1");
            rbMif00_00.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0016H1");
            //頁籤-Desfire
            tPageDesfile.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_015");
            label12.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_002");
            label9.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_003");
            label8.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_004");
            label7.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_005");
            label6.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_006");
            label5.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_007");
            groupBox1.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_008");
            rbDes01_0d.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_009");
            rbDes01_0c.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_010");
            //頁籤-特別功能
            tPageSpecial.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_011");
            groupBox2.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_012");
            ckSelectAll.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_013");
            label13.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_0026H1");
            label14.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HTA055");
            label10.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_016");
            label11.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_017");
            label14.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_018");
            //頁籤密鑰設定
            tPageMKey.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifare_019");
            //頁籤 緊急刷卡
            tPageEmgCard.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifareEmg01");
            tsbEmgDL.Text = CommMsg.GetUniqueText("APP_ElvaNexV4_Class_ucRAC2000DownLoad_Text_Control_tsbDownLoad");
            tsbEmgDelAll.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifareEmg02");
            tsbEmgAddList.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifareEmg03");
            tsbEmgDelList.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifareEmg04");
            tsbEmgRead.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds010");
            button2.Text = CommMsg.GetUniqueText("APP_IxleLixV4_Class_ucRPTInOut_Text_Control_tsbSearch");
            dgvEmgCard.Columns["Column2"].HeaderText = CommMsg.GetUniqueText("APP_LanmeLorV4_Class_frmElevatorGroupSetUp_Text_Control_Column5");
            dgvEmgCard.Columns["Column3"].HeaderText = CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_077");
            dgvEmgCard.Columns["Column4"].HeaderText = CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_078");
            dgvEmgCardList.Columns["dgvEmgListempname"].HeaderText = CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_077");
            dgvEmgCardList.Columns["dgvEmgListempcard"].HeaderText = CommMsg.GetUniqueText("APP_PelreVikV4_StringResource_String_STR_PelreVik_078");
            groupBox3.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_frmDeviceMifareEmg05");

            cbLang1.SelectedIndex = 0;
            cbLang2.SelectedIndex = 0;
            cbLang3.SelectedIndex = 0;

            tabEventMsg1.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucHDE960_gbShowMessage");
            tabEventMsg2.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucHDE960_gbShowMessage") + "(UNI)";
            tabEventMsg3.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucHDE960_gbShowMessage") + "(API)";
            label38.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucppMultiLanguage_Lab");
            label18.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucppMultiLanguage_Lab");
            label32.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_ucppMultiLanguage_Lab");
            btnReset1.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HDE310");
            btnRead1.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds010");
            btnSet1.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds011");
            btnReset2.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HDE310");
            btnRead2.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds010");
            btnSet2.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds011");
            btnReset3.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_HDE310");
            btnRead3.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds010");
            btnSet3.Text = CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_fds011");

            int idx = 1;
            int chk = 0;
            string[] spData = new string[0];
            switch (CommLibrary.clHamsInfo.pLanguage)
            {
                case "ZH-CHT": chk = 1; break;
                case "ZH-CHS": chk = 2; break;
                default: chk = 0; break;
            }
            cbLang1.SelectedIndex = chk;
            cbLang2.SelectedIndex = chk;
            cbLang3.SelectedIndex = chk >= 2 ? 1 : chk;
            spData = strDefMsg[chk].Split('|');
            foreach (var item in spData)
            {
                Control[] ct = this.Controls.Find("lblMsg" + idx.ToString(), true);
                if (ct != null && ct.Length > 0) ct[0].Text = item;
                idx++;
            }

            idx = 1;
            spData = strUniDefMsg[chk].Split('|');
            foreach (var item in spData)
            {
                Control[] ct = this.Controls.Find("lblMsgUNI" + idx.ToString("D2"), true);
                if (ct != null && ct.Length > 0) ct[0].Text = item;
                idx++;
            }

            idx = 1;
            if (chk > 1) chk = 0;
            spData = strAPIDefMsg[chk].Split('|');
            foreach (var item in spData)
            {
                Control[] ct = this.Controls.Find("lblMsgAPI" + idx.ToString("D2"), true);
                if (ct != null && ct.Length > 0) ct[0].Text = item;
                idx++;
            }
        }

        private void frmDownloadFP_Load(object sender, System.EventArgs e)
        {
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                MultiLanguageTrans();
            }
            lnkComm = new LinkDeviceCommand();
            clDeviceInfo = new clDeviceCommunicationInfo();
            clToolStripText.doChange(MainToolStrip, clHamsConfig.ShowToopStripText);

            DataSet dataSet;
            string strSQL = "select paramid,ParamCode,paramName,ParamValue from parameter where paramGroup='5' and ParamId = 25";
            try
            {
                dataSet = AccessDB.Query(strSQL);
                if (dataSet.Tables[0] != null && dataSet.Tables[0].Rows.Count == 1)
                {
                    txtmCardKey.Text = dataSet.Tables[0].Rows[0]["ParamValue"].ToString();
                }
            }
            catch { }

            strSQL = "select paramid,ParamCode,paramName,ParamValue from parameter where paramGroup='5' and ParamId = 26";
            try
            {
                dataSet = AccessDB.Query(strSQL);
                if (dataSet.Tables[0] != null && dataSet.Tables[0].Rows.Count == 1)
                {
                    txtVerifyKey.Text = dataSet.Tables[0].Rows[0]["ParamValue"].ToString();
                }
            }
            catch { }

            if (System.Environment.MachineName.Contains("KANGAROO"))
            {
                byte[] mCardKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                byte[] mVerKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                if (txtmCardKey.Text == string.Empty) txtmCardKey.Text = CommLibrary.CommMsg.Bytes2HexStr(mCardKey, false);
                if (txtVerifyKey.Text == string.Empty) txtVerifyKey.Text = CommLibrary.CommMsg.Bytes2HexStr(mVerKey, false);
            }

            doLoadDevice(tbMifareParam.SelectedIndex);
            dgvEmgCard.AutoGenerateColumns = false;

            toolStripLabel1.Text = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_ucComboAuth_002") + "0";
        }

        private void tsBtnExit_Click(object sender, System.EventArgs e)
        {
            if (CommMsg.MyQuestionQuit("", false))
            {
                Close();
            }
        }
    }
}
