/*
 * Creates an empty table named XmlData with seven string columns, the same table name
 * frmReportColumnSelect writes its rows under.
 */
using System;
using System.Data;

namespace CommLibrary
{
    /// <summary>
    /// 報表欄位選擇表 (RptCol_*Columns.xml) 的空表; 欄位與 cXmlDataTable.getAttSelectFieldData 讀回的相同
    /// </summary>
    public static class clReportColSort
    {
        public static DataTable doCreate()
        {
            DataTable dt = new DataTable("XmlData");
            // Every column is a string, so itemcheck holds "1"/"0" and sortno its number as text.
            foreach (string sCol in new string[] { "itemno", "sortno", "itemname", "itemcheck", "itemfield", "itemdefault", "colname" })
                dt.Columns.Add(sCol, typeof(string));
            return dt;
        }
    }
}
