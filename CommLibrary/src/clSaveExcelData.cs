/*
 * Picks a writer by format: EXCEL is handed off whole, and any other value builds the entire file
 * in memory as text and writes it in one call. XML and TAB share AppendRow, which is called once
 * for a header row of column captions and then once per data row. For the text formats, any
 * exception ends up as false with its message in ErrorMsg.
 */
using System.Data;
using System.IO;
using System.Security;
using System.Text;

namespace CommLibrary
{
    /// <summary>
    /// Saves a DataSet in the configured Excel data format: EXCEL through the Excel OLE DB
    /// provider (DataSetFunction.SaveToExcelEx), XML as an Excel XML spreadsheet (a sheet per
    /// table), TAB as tab-separated text of the first table.
    /// </summary>
    public static class clSaveExcelData
    {
        public static bool doSave(clHamsConfig.EnumExcelDataFormat format, DataSet source, string excelFileName, ref string ErrorMsg)
        {
            // The EXCEL path sits outside the try, so its result and ErrorMsg come from
            // SaveToExcelEx alone.
            if (format == clHamsConfig.EnumExcelDataFormat.EXCEL)
                return new DataSetFunction().SaveToExcelEx(source, excelFileName, ref ErrorMsg);
            try
            {
                bool xml = format == clHamsConfig.EnumExcelDataFormat.XML;
                StringBuilder sb = new StringBuilder();
                if (xml)
                    sb.AppendLine("<?xml version=\"1.0\"?>\r\n<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
                foreach (DataTable dt in source.Tables)
                {
                    if (xml)
                        sb.AppendLine("<Worksheet ss:Name=\"" + SecurityElement.Escape(dt.TableName) + "\"><Table>");
                    AppendRow(sb, xml, dt.Columns.Count, i => dt.Columns[i].Caption);
                    foreach (DataRow row in dt.Rows)
                        AppendRow(sb, xml, dt.Columns.Count, i => row[i].ToString());
                    if (!xml)
                        break;
                    sb.AppendLine("</Table></Worksheet>");
                }
                if (xml)
                    sb.AppendLine("</Workbook>");
                // The XML declaration names no encoding, which XML reads as UTF-8, so that is what
                // is written; the tab text uses the system's default code page.
                File.WriteAllText(excelFileName, sb.ToString(), xml ? Encoding.UTF8 : Encoding.Default);
                return true;
            }
            catch (System.Exception ex)
            {
                ErrorMsg = ex.Message;
                return false;
            }
        }

        private static void AppendRow(StringBuilder sb, bool xml, int count, System.Func<int, string> cell)
        {
            if (xml) sb.Append("<Row>");
            for (int i = 0; i < count; i++)
            {
                if (xml)
                    sb.Append("<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(cell(i)) + "</Data></Cell>");
                else
                    sb.Append((i > 0 ? "\t" : "") + cell(i));
            }
            // In TAB mode this only ends the line with a line break.
            sb.AppendLine(xml ? "</Row>" : "");
        }
    }
}
