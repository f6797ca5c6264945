/*
 * Small WinForms controls for device screens: ucTemplate-derived editors for connection type,
 * device type, record capacity and node id, a captioned progress bar with two fingerprint-transfer
 * variants that carry device address values, and a holder for a controller id. Each control builds
 * its child controls in code in its constructor.
 */
using System;
using System.Windows.Forms;

namespace ClassLibraryGroup.DraromexUC
{
    /// <summary>連線方式: TCP/IP or COM port, and HID where the device type has it (BShowHID).</summary>
    public class ucConnType : ucTemplate
    {
        /// <summary>
        /// The three radio buttons share one parent, so WinForms keeps only one of them checked at
        /// a time.
        /// </summary>
        private RadioButton rbTCP = new RadioButton();
        private RadioButton rbCOM = new RadioButton();
        private RadioButton rbHID = new RadioButton();
        private string _Devicetype_id = null;
        /// <summary>
        /// Starts false; any CheckedChanged of the three buttons sets it to true.
        /// </summary>
        private bool _IsChanged = false;
        /// <summary>The address of each connection: COM port and baud rate, IP address and port.</summary>
        public ComboBox comboBox1 = new ComboBox();
        /// <summary>
        /// comboBox1 lists COM1 to COM16, and comboBox2 lists the baud rates 9600 to 115200.
        /// </summary>
        public ComboBox comboBox2 = new ComboBox();
        public TextBox textBox1 = new TextBox();
        public TextBox textBox2 = new TextBox();

        /// <summary>
        /// Only the TCP and COM buttons are exposed; HID is reachable only through BShowHID.
        /// </summary>
        public RadioButton rdbIP { get { return rbTCP; } }
        public RadioButton rdbCom { get { return rbCOM; } }

        public ucConnType()
        {
            // Radios sit in one column at y 8, 36 and 64. The TCP row holds textBox1 and textBox2,
            // and the COM row holds comboBox1 and comboBox2.
            rbTCP.Name = "rbTCP"; rbTCP.Text = "TCP/IP"; rbTCP.Checked = true; rbTCP.SetBounds(8, 8, 120, 24);
            rbCOM.Name = "rbCOM"; rbCOM.Text = "COM"; rbCOM.SetBounds(8, 36, 120, 24);
            rbHID.Name = "rbHID"; rbHID.Text = "HID"; rbHID.SetBounds(8, 64, 120, 24); rbHID.Visible = false;
            foreach (RadioButton rb in new RadioButton[] { rbTCP, rbCOM, rbHID })
            {
                // Handlers are attached after rbTCP.Checked is set, so construction leaves
                // IsChanged false. A later pick fires on both the old and the new button.
                rb.CheckedChanged += delegate { _IsChanged = true; };
                Controls.Add(rb);
            }
            textBox1.Name = "textBox1"; textBox1.SetBounds(136, 8, 120, 24);
            textBox2.Name = "textBox2"; textBox2.SetBounds(264, 8, 60, 24);
            comboBox1.Name = "comboBox1"; comboBox1.SetBounds(136, 36, 120, 24);
            comboBox2.Name = "comboBox2"; comboBox2.SetBounds(264, 36, 80, 24);
            for (int i = 1; i <= 16; i++) comboBox1.Items.Add("COM" + i);
            comboBox2.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            Controls.AddRange(new Control[] { textBox1, textBox2, comboBox1, comboBox2 });
        }

        public bool BShowHID
        {
            // Control.Visible reads false while the control or a parent is not shown, so this can
            // read false even after being set true.
            get { return rbHID.Visible; }
            set { rbHID.Visible = value; }
        }

        public string Devicetype_id
        {
            get { return _Devicetype_id; }
            set { _Devicetype_id = value; }
        }

        /// <summary>True once the user has picked another connection.</summary>
        public bool IsChanged
        {
            // Writable, so a caller can clear it; the next pick sets it again.
            get { return _IsChanged; }
            set { _IsChanged = value; }
        }
    }

    /// <summary>機型: the device type name.</summary>
    public class ucMachineType : ucTemplate
    {
        private Label lblMachineType = new Label();

        public ucMachineType()
        {
            lblMachineType.Name = "lblMachineType";
            lblMachineType.Dock = DockStyle.Fill;
            Controls.Add(lblMachineType);
        }
    }

    /// <summary>最大記錄數: the device's record capacity, between MinValue and MaxValue.</summary>
    public class ucMaxRecCount : ucTemplate
    {
        private NumericUpDown nudMaxRecCount = new NumericUpDown();

        public ucMaxRecCount()
        {
            nudMaxRecCount.Name = "nudMaxRecCount";
            nudMaxRecCount.Dock = DockStyle.Top;
            Controls.Add(nudMaxRecCount);
        }

        public decimal MaxValue
        {
            get { return nudMaxRecCount.Maximum; }
            // NumericUpDown clamps its Value into the new range. Setting Minimum above Maximum
            // raises Maximum to match.
            set { nudMaxRecCount.Maximum = value; }
        }

        public decimal MinValue
        {
            get { return nudMaxRecCount.Minimum; }
            set { nudMaxRecCount.Minimum = value; }
        }
    }

    /// <summary>機號: the device's node id on its line.</summary>
    public class ucNodeid : ucTemplate
    {
        private NumericUpDown nudNodeid = new NumericUpDown();

        public ucNodeid()
        {
            nudNodeid.Name = "nudNodeid";
            // Minimum stays at the default 0, giving 0..255.
            nudNodeid.Maximum = 255;
            nudNodeid.Dock = DockStyle.Top;
            Controls.Add(nudNodeid);
        }
    }

    /// <summary>進度列: a caption (Labeltext) over a progress bar of ProcessMax steps.</summary>
    public class ucProcessbarBase : UserControl
    {
        private Label lblText = new Label();
        private ProgressBar pbProcess = new ProgressBar();

        public ucProcessbarBase()
        {
            lblText.Name = "lblText";
            lblText.Dock = DockStyle.Top;
            pbProcess.Name = "pbProcess";
            pbProcess.Dock = DockStyle.Top;
            // Docked-Top controls added later dock first, so lblText, added last, sits above the
            // bar.
            Controls.Add(pbProcess);
            Controls.Add(lblText);
        }

        public string Labeltext
        {
            get { return lblText.Text; }
            set { lblText.Text = value; }
        }

        public int ProcessMax
        {
            get { return pbProcess.Maximum; }
            set { pbProcess.Maximum = value; }
        }
    }

    /// <summary>The progress of a fingerprint transfer with one device (its address, node and card).</summary>
    public class ucProcessbarSetFingerPrint : ucProcessbarBase
    {
        public string Address { get; set; }
        public string AddressExt { get; set; }
        public int Nodeid { get; set; }
        public int StdCardLen { get; set; }
    }

    /// <summary>
    /// Adds the device type, fingerprint type and card text to the inherited address fields.
    /// </summary>
    public class ucProcessbarGetFingerPrint : ucProcessbarSetFingerPrint
    {
        public string DeviceType { get; set; }
        public string FPType { get; set; }
        public string StrCard { get; set; }
    }

    /// <summary>A device as the fingerprint screens name it: its controller id.</summary>
    public class CVN_DeviceEx
    {
        public int Controllerid { get; set; }
    }
}
