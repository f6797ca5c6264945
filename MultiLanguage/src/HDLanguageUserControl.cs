/*
 * Gives user controls the same text lookup and translation as HDLanguageForm by calling its static
 * Translate. On load outside the designer the control's texts are replaced first, then
 * CheckBoxValueCell.Use runs.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace MultiLanguage
{
    /// <summary>
    /// Base of the translated user controls; the lookups of HDLanguageForm.
    /// </summary>
    public class HDLanguageUserControl : UserControl
    {
        public ResourceManager RMMessageResource { get; set; }

        public string GetString(string strID)
        {
            // Uses this control's own ResourceManager text when one is set, and otherwise passes
            // the ID itself as the default.
            return GetString(strID, RMMessageResource == null ? null : RMMessageResource.GetString(strID));
        }

        public string GetString(string strID, string defaultRes)
        {
            return HDLanguageResource.GetString(strID, defaultRes ?? strID);
        }

        public void TranslateForm()
        {
            // Translate replaces the shared HDLanguageResource.XmlHashtable with this class's
            // table, so the most recently translated control or form determines its contents.
            HDLanguageForm.Translate(this);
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
