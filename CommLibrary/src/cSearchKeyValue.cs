/*
 * Returns, as a string, the sReturnColumn value of the first row matching the DataTable.Select
 * filter sfindkey, or an empty string when no row matches.
 */
using System.Data;

namespace CommLibrary
{
    public static class cSearchKeyValue
    {
        public static string find(string sfindkey, string sReturnColumn, DataTable dtSource)
        {
            string _ret = string.Empty;
            DataRow[] finddr = dtSource.Select(sfindkey);
            if (finddr.Length > 0)
                _ret = finddr[0][sReturnColumn].ToString();
            return _ret;
        }
    }
}
