using System.Collections;
using System.Windows.Forms;
using MultiLanguage;
using ClassLibraryGroup.TreeNodes;

namespace ClassLibraryGroup.Forms
{
    /// <summary>
    /// 設備設定表單範本: base of the device settings forms. The host sets the selected device
    /// (DeviceProfile); the texts of the "Forms"/"UI" language entries are loaded once into
    /// _xmlHashtable, which the forms hand to MultiLang when EnableLang is on.
    /// </summary>
    public class frmTemplate : Form
    {
        protected TreeNodeDeviceProfile _DeviceProfile = null;
        protected Hashtable _xmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
        private bool _EnableLang = true;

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

        /// <summary>
        /// UI多國語言化: texts of the form and its controls by control name, from xmlLang first,
        /// then the language file; a control with no text keeps its own.
        /// </summary>
        public virtual void MultiLang(Hashtable xmlLang)
        {
            HDLanguageResource.XmlHashtable = xmlLang ?? new Hashtable();
            this.Text = HDLanguageResource.GetControlText(this.Name, this.Name, this.Text);
            HDLanguageResource.TranslateControls(this.Name, this.Controls);
        }
    }
}
