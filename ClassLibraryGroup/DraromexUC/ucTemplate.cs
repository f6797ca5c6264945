using System;
using System.Collections;
using System.Windows.Forms;
using MultiLanguage;
using ClassLibraryGroup.TreeNodes;

namespace ClassLibraryGroup
{
    /// <summary>A device screen's message for its host's status line; "" clears it.</summary>
    public delegate void AppShowMsgCallback(string sMsg);
}

namespace ClassLibraryGroup.DraromexUC
{
    /// <summary>A device settings screen: the host hands it the selected device.</summary>
    public interface IBaseUC
    {
        TreeNodeDeviceProfile DeviceProfile { get; set; }
        void BytesDataInput(TreeNodeDeviceProfile inTN_DP);
    }

    /// <summary>A device settings screen whose settings the host can save.</summary>
    public interface IBaseUCG1
    {
        void btnSave_Click(object sender, EventArgs e);
    }

    /// <summary>
    /// 設備設定控制項範本: base of the device settings controls and of their part controls, as
    /// frmTemplate is of the settings forms. The host sets the selected device (DeviceProfile) and
    /// hands it to BytesDataInput; the texts of the "Forms"/"UI" language entries are loaded once
    /// into XmlHashtable, which the controls hand to MultiLang when EnableLang is on.
    /// </summary>
    public class ucTemplate : UserControl, IBaseUC
    {
        protected TreeNodeDeviceProfile _DeviceProfile = null;
        private Hashtable _xmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
        private bool _EnableLang = true;

        public virtual event AppShowMsgCallback appshowmsg;

        public TreeNodeDeviceProfile DeviceProfile
        {
            get { return _DeviceProfile; }
            set { _DeviceProfile = value; }
        }

        public bool EnableLang
        {
            get { return _EnableLang; }
            set { _EnableLang = value; }
        }

        public Hashtable XmlHashtable
        {
            get { return _xmlHashtable; }
            set { _xmlHashtable = value; }
        }

        /// <summary>
        /// UI多國語言化: texts of the control and its children by control name, from xmlLang first,
        /// then the language file; a control with no text keeps its own.
        /// </summary>
        public virtual void MultiLang(Hashtable xmlLang)
        {
            HDLanguageResource.XmlHashtable = xmlLang ?? new Hashtable();
            HDLanguageResource.TranslateControls(this.Name, this.Controls);
        }

        /// <summary>Takes the device whose settings the screen shows.</summary>
        public virtual void BytesDataInput(TreeNodeDeviceProfile inTN_DP)
        {
            _DeviceProfile = inTN_DP;
        }

        public virtual void btnSave_Click(object sender, EventArgs e)
        {
        }

        /// <summary>Ends the edit in progress, so the values typed last are in the controls' data.</summary>
        public virtual void Save()
        {
            this.Validate();
        }
    }

    /// <summary>
    /// Base of the NCU/GCU controller screens (HAC-4200N): the device's reader doors and the
    /// send/read buttons of its other parameters, which the screen overrides.
    /// </summary>
    public class ucTemplate24 : ucTemplate
    {
        /// <summary>Shows the stored settings of the device's reader doors (after BytesDataInput).</summary>
        public virtual void ShowucReaderDoor(TreeNodeDeviceProfile inDeviceProfile)
        {
        }

        /// <summary>Sends the screen's settings to the device.</summary>
        public virtual void btnOutput_Click(object sender, EventArgs e)
        {
        }

        public virtual void btnSetOtherParam_Click(object sender, EventArgs e)
        {
        }

        public virtual void btnGetOtherParam_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>Base of the HTA time-attendance terminal screens.</summary>
    public class ucHTA : ucTemplate
    {
    }
}
