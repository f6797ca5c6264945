using System.Windows.Forms;
using System.ComponentModel;
using BusinessObjectAccess;

namespace SyviDex
{
    /// <summary>
    /// Component holding a TreeView; the designer builds its only content.
    /// </summary>
    public class cDeviceTree : Component
    {
        private System.Windows.Forms.TreeView tvDevice;

        private System.ComponentModel.IContainer components = null;

        public cDeviceTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding this to the container lets the container dispose this component along with
        /// itself.
        /// </summary>
        public cDeviceTree(IContainer container)
        {
            /// Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();
        }

        #region Component Designer generated code

        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        private void InitializeComponent() 
        {
            this.tvDevice = new System.Windows.Forms.TreeView();
            // tvDevice
            this.tvDevice.LineColor = System.Drawing.Color.Empty;
            this.tvDevice.Location = new System.Drawing.Point(0, 0);
            this.tvDevice.Name = "tvDevice";
            this.tvDevice.Size = new System.Drawing.Size(121, 97);
            this.tvDevice.TabIndex = 0;

        }
        #endregion

        /// Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit Dispose, not from the finalizer
            // path.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }
}
