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
            // GetControlText looks in XmlHashtable first: this form's texts of the current app.
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource(HDLanguageResource.AppName, GetType().Name);
            this.Text = HDLanguageResource.GetControlText(GetType().Name, Name, Text);
            HDLanguageResource.TranslateControls(GetType().Name, Controls);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
                TranslateForm();
            base.OnLoad(e);
        }
    }
}
