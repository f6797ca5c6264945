/*
 * Reports whether the Excel.Application COM ProgID is registered on this machine, by looking up
 * its type without creating an instance.
 */
using System;
using System.Windows.Forms;

namespace CommLibrary
{
    public static class clCheckExcel
    {
        public static bool bHaveExcel()
        {
            bool bReturn = false;
            Type objectType = Type.GetTypeFromProgID("Excel.Application");

            if (objectType == null)
            {
            }
            else
            {
                bReturn = true;
            }

            return bReturn;
        }
 
    }
}
