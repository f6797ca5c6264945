/*
 * Returns the first open form whose runtime type is exactly FormType, so derived form types do not
 * match; returns null when none is open.
 */
using System;
using System.Windows.Forms;

namespace CommLibrary
{
    public static class clCheckFormActive
    {
        public static Form IsFormAlreadyOpen(Type FormType)
        {
            foreach (Form OpenForm in Application.OpenForms)
                if (OpenForm.GetType() == FormType)
                    return OpenForm;

            return null;
        }        
    }
}
