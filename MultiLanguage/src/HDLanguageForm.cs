using System;
using System.Resources;
using System.Windows.Forms;

namespace MultiLanguage
{
    /// <summary>
    /// Base of the translated forms: texts come from the language file (HDLanguageResource),
    /// else from the form's own resources (RMMessageResource), else the text's own name.
    /// </summary>
    public class HDLanguageForm : Form
    {
        public ResourceManager RMMessageResource { get; set; }

        public string GetString(string strID)
        {
            return GetString(strID, RMMessageResource == null ? null : RMMessageResource.GetString(strID));
        }

        public string GetString(string strID, string defaultRes)
        {
            return HDLanguageResource.GetString(strID, defaultRes ?? strID);
        }

        public void TranslateForm()
        {
            Translate(this);
        }

        // Loads the class's texts of the language file and applies them to the control's tree.
        internal static void Translate(Control ctl)
        {
            string className = ctl.GetType().Name;
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource(HDLanguageResource.AppName, className);
            if (ctl is Form)
                ctl.Text = HDLanguageResource.GetControlText(className, ctl.Name, ctl.Text);
            HDLanguageResource.TranslateControls(className, ctl.Controls);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
                TranslateForm();
            CheckBoxValueCell.Use(this);
            base.OnLoad(e);
        }
    }
}
