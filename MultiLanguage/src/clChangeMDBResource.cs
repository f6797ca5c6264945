/*
 * Rewrites the display-text columns of six Access tables with translated strings, then remaps and
 * extends EventCode rows from a translated template and renames one TimeAction row. doUpdate reads
 * each table into a DataTable and hands it to UpdateResource. UpdateResource opens its own OleDb
 * connection and updates each row with the CommMsg translation for that row's key, keeping the
 * current text when no translation is returned. For EventCode it then deletes two groups of rows
 * and applies the brace-delimited entries in the STR_NewEventCode text as updates or inserts.
 * Database errors are caught and dropped, so one failed statement does not stop the ones after it.
 */
using System;
using System.Linq;
using System.Data;
using ConnectionData;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CommLibrary;

namespace MultiLanguage
{
    public static class clChangeMDBResource
    {
        /// <summary>
        /// Each query selects exactly the key and name columns that UpdateResource's switch reads
        /// for that table. The EventCode query also brings Product_Id and EventCode_Id, which the
        /// later existence check filters on. The TimeAction rename runs last.
        /// </summary>
        public static void doUpdate()
        {
            DataSet ds;
            ds = AccessDB.Query("select RowAutoID,statusCode,statusName from AttendStatus");
            UpdateResource("AttendStatus", ds.Tables[0]);

            ds = AccessDB.Query("select RowAutoID,EventCode_Name,Product_Id, EventCode_Id from EventCode order by RowAutoID");
            UpdateResource("EventCode", ds.Tables[0]);

            ds = AccessDB.Query("select RowAutoID,ParamId,ParamName from Parameter");
            UpdateResource("Parameter", ds.Tables[0]);

            ds = AccessDB.Query("select RowAutoID,PID,PName from UserPgm");
            UpdateResource("UserPgm", ds.Tables[0]);

            ds = AccessDB.Query("select RowAutoID,ScheduleClassify_Id,ClassifyName from ScheduleClassify");
            UpdateResource("ScheduleClassify", ds.Tables[0]);

            ds = AccessDB.Query("select RowAutoID,ScheduleField_Id,ExportFieldName from ScheduleExportField");
            UpdateResource("ScheduleExportField", ds.Tables[0]);

            doUpdate2316(); // by 2022/9/13 更新離峰代刷(autologontime)外語
        }

        // by 2022/9/13 更新離峰代刷(autologontime)外語
        private static void doUpdate2316()
        {
            // The connection string is the same one UpdateResource uses.
            using (OleDbConnection conn = new OleDbConnection(clHAMSConnection.HAMSString))
            {
                conn.Open();                

                // by 2022/9/13 更新離峰代刷(autologontime)外語
                String sSqlcmd = "";
                //Xml 內部名稱對應
                HDLanguageResource.doLoadLangXml();

                // The freshly loaded language XML is handed to CommMsg before the GetUniqueText
                // lookup on the next line.
                CommMsg.xmlhamslang = HDLanguageResource._xmllang;
                String pKeyName = CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_RAC2400DefaultTimeAction");
                sSqlcmd = "UPDATE TimeAction Set PKeyName=@PKeyName where PKey=@PKey";

                OleDbParameter PPKeyName = new OleDbParameter("@PKeyName", pKeyName);
                // Only the TimeAction row with this fixed PKey is renamed. No other rows change.
                OleDbParameter PPKey = new OleDbParameter("@PKey", "20191007V216DEFAULT");


                // OleDb binds parameters by position, not by name, so PPKeyName must be added
                // before PPKey to match the order of the placeholders in the SQL.
                OleDbCommand cmd = new OleDbCommand(sSqlcmd, conn);

                cmd.Parameters.Add(PPKeyName);
                cmd.Parameters.Add(PPKey);

                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // The message is kept only in a local, so a failed update is silently ignored.
                    String msgerr = ex.Message;
                }

                conn.Close();
            }
        }
            /// <summary>
            /// Precondition: sTableName must be one of the six names in the switch. The switch
            /// supplies the column names spliced into the UPDATE and the column Row[rowkey] reads.
            /// dtSource must contain the columns that case reads.
            /// </summary>
            public static void UpdateResource(string sTableName, DataTable dtSource)
        {
            using (OleDbConnection conn = new OleDbConnection(clHAMSConnection.HAMSString))
            {
                conn.Open();
                string sSqlCmd = "";

                // Read once per call. It is only used by the EventCode block after the row loop.
                String sTitle = CommMsg.GetTextSTRINGS("STR_NewEventCode");                

                foreach (DataRow Row in dtSource.Rows)
                {
                    string language = "";
                    string data1 = "";
                    string rowkey = "";
                    string str = "";

                    switch (sTableName)
                    {
                        case "AttendStatus":
                            language = "statusName";
                            rowkey = "statusCode";

                            // The lookup is keyed by the row's code. An empty result falls back to
                            // the stored name. The result is then cut to 20 characters, so a
                            // 25-character translation keeps its first 20.
                            str = CommMsg.GetText("Access", "AttendStatus", "Text", Row["statusCode"].ToString());
                            str = (str.Length > 0) ? str : Row["statusName"].ToString();
                            str = (str.Length > 20) ? str.Substring(0, 20) : str;
                            break;

                        case "EventCode":
                            language = "EventCode_Name";
                            rowkey = "RowAutoID";

                            str = CommMsg.GetText("Access", "EventCode", "Text", Row["RowAutoID"].ToString());
                            str = (str.Length > 0) ? str : Row["EventCode_Name"].ToString();
                            // EventCode, Parameter and UserPgm text is cut at 50 characters. The
                            // other three tables are cut at 20.
                            str = (str.Length > 50) ? str.Substring(0, 50) : str;


                            break;

                        case "Parameter":
                            language = "ParamName";
                            rowkey = "ParamId";


                            if (Convert.ToInt16(Row["RowAutoID"]) < 13) // RowAutoID 1~12 需要走資料庫翻譯
                                str = CommMsg.GetText("Access", "Parameter", "Text", Row["RowAutoID"].ToString());
                            else  
                                str = CommMsg.GetText("Access", "Parameter", "Text", Row["ParamId"].ToString());

                            // Whichever key was used for the lookup, an empty translation falls
                            // back to the stored ParamName.
                            str = (str.Length > 0) ? str : Row["ParamName"].ToString();
                            str = (str.Length > 50) ? str.Substring(0, 50) : str;

                            break;

                        case "UserPgm":
                            language = "PName";
                            rowkey = "PID";

                            str = CommMsg.GetText("Access", "UserPgm", "Text", Row["PID"].ToString());
                            str = (str.Length > 0) ? str : Row["PName"].ToString();
                            str = (str.Length > 50) ? str.Substring(0, 50) : str;
                            break;

                        case "ScheduleClassify":
                            language = "ClassifyName";
                            rowkey = "ScheduleClassify_Id";

                            str = CommMsg.GetText("Access", "ScheduleClassify", "Text", Row["ScheduleClassify_Id"].ToString());
                            str = (str.Length > 0) ? str : Row["ClassifyName"].ToString();
                            str = (str.Length > 20) ? str.Substring(0, 20) : str;
                            break;

                        case "ScheduleExportField":
                            language = "ExportFieldName";
                            rowkey = "ScheduleField_Id";

                            str = CommMsg.GetText("Access", "ScheduleExportField", "Text", Row["ScheduleField_Id"].ToString());
                            str = (str.Length > 0) ? str : Row["ExportFieldName"].ToString();
                            str = (str.Length > 20) ? str.Substring(0, 20) : str;
                            break;

                        default:
                            break;
                    }

                    // The WHERE column is the same key column whose value is bound to @b. Each row
                    // therefore updates every table row that shares that key.
                    sSqlCmd = "Update [" + sTableName + "] set " + language + "=@a where " + rowkey + "=@b";

                    // Positional binding: @a (the new text) must be added before @b (the key).
                    OleDbParameter Pa = new OleDbParameter("@a", str);
                    OleDbParameter Pb = new OleDbParameter("@b", Row[rowkey].ToString());

                    OleDbCommand cmd = new OleDbCommand(sSqlCmd, conn);
                    cmd.Parameters.Add(Pa);
                    cmd.Parameters.Add(Pb);

                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // A failing row is skipped, and the loop goes on to the next row.
                        String msgerr = ex.Message;
                    }
                }

                #region 更新EventCode其他欄位

                if (sTableName == "EventCode")
                {
                    try
                    {
                        // These deletes run after the per-row translation updates, so the rows
                        // they remove were translated first and then dropped.
                        OleDbCommand cmd = new OleDbCommand("Delete FROM EventCode WHERE Product_Id='BFT' ", conn);
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        String msgerr = ex.Message;
                    }

                    try
                    {
                        OleDbCommand cmd = new OleDbCommand("Delete FROM EventCode WHERE Product_Id='NCU' and Len(EventCode_Id)<8 ", conn);
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        String msgerr = ex.Message;
                    }


                    {
                        // The lazy pattern captures each shortest {...} span in the template. An
                        // entry therefore ends at its first closing brace.
                        MatchCollection mc = Regex.Matches(sTitle, @"{.+?}", RegexOptions.IgnoreCase);

                        foreach (Match m in mc)
                        {
                            // After the braces are removed, the entry splits into s[0], a
                            // Product_Id.EventCode_Id key; s[1], the new id; s[2], the type; and
                            // s[3], the name.
                            string[] s = m.Value.Substring(1, m.Length - 2).Split(',');
                            Console.Write(s[0]);
                            string sql = "";
                            object[] values = new object[0];

                            // A key containing one of these XX codes stands for a whole family of
                            // event codes rather than one code.
                            if (s[0].IndexOf("0201XX") >= 0
                                || s[0].IndexOf("0202XX") >= 0
                                || s[0].IndexOf("0209XX") >= 0
                                || s[0].IndexOf("0318XX") >= 0
                                || s[0].IndexOf("0203XX") >= 0
                                || s[0].IndexOf("0204XX") >= 0
                                || s[0].IndexOf("0205XX") >= 0
                                || s[0].IndexOf("031AXX") >= 0
                                || s[0].IndexOf("0206XX") >= 0
                                || s[0].IndexOf("0208XX") >= 0
                               )
                            {
                                sql = @"UPDATE  EventCode SET NewEventCode_Id=@a,NewEventCode_Name=@b,NewEventCode_Type=@c,EventCode_Name=@d WHERE  (Rtrim(Product_Id) +'.' +EventCode_Id) like @e";
                                // The @e value is the key up to "XX" plus "%". For example,
                                // "P.0201XX" becomes "P.0201%", so every row whose
                                // Product_Id.EventCode_Id begins with "P.0201" is updated.
                                values = new object[] { s[1], s[3], s[2], s[3], s[0].Substring(0, s[0].IndexOf("XX")) + "%" };
                            }
                            else if (s[0].IndexOf("NCU.") >= 0)
                            {
                                //舊ncu event , Length=5  eventcode+ "0000"
                                sql = @"UPDATE  EventCode SET NewEventCode_Id=@a,NewEventCode_Name=@b,NewEventCode_Type=@c,EventCode_Name=@d WHERE Rtrim(Product_Id) +'.' +Left(EventCode_Id+'00000000',8)=@e";
                                // An 8-character key such as "NCU.1234" is padded to
                                // "NCU.12340000". The SQL pads a stored EventCode_Id of "1234" to
                                // "12340000", so both sides match. Longer keys are compared
                                // unchanged.
                                values = new object[] { s[1], s[3], s[2], s[3], (s[0].Length == 8) ? s[0] + "0000" : s[0] };
                            }

                            else
                            {
                                // Exact-key update. It is replaced below by an insert when the key
                                // is not among the rows read at the start.
                                sql = @"UPDATE  EventCode SET NewEventCode_Id=@a,NewEventCode_Name=@b,NewEventCode_Type=@c,EventCode_Name=@d WHERE  (Rtrim(Product_Id) +'.' +EventCode_Id)=@e";
                                values = new object[] { s[1], s[3], s[2], s[3], s[0] };

                                //eventcode不存在則新增
                                {
                                    string[] ss = s[0].Split(new char[] { '.' });
                                    // The existence check runs against dtSource, the rows read
                                    // before the deletes above, leaving out the rows those
                                    // deletes removed. Quotes are doubled so that a key
                                    // containing ' does not break the filter.
                                    DataRow[] rrs = dtSource.Select("Product_Id='" + ss[0].Replace("'", "''") + "' and EventCode_Id='" + ss[1].Replace("'", "''") + "' "
                                        + "and Product_Id<>'BFT' and not (Product_Id='NCU' and Len(EventCode_Id)<8) ");
                                    // With no matching row, the insert replaces the update. With a
                                    // match, the update prepared above is run instead.
                                    if (rrs.Length == 0)
                                    {
                                        sql = "Insert Into EventCode( Product_Id , EventCode_Id ,  EventCode_Name , EventCode_Level , EventType , NewEventCode_Id,NewEventCode_Name,NewEventCode_Type,COMPANYID ) "
                                        + "Values(@a, @b, @c, @d, @e, @f, @g, @h, 'AR') ";
                                        // The type s[2] fills EventCode_Level, EventType and
                                        // NewEventCode_Type. The name s[3] fills both name
                                        // columns. COMPANYID is fixed in the SQL.
                                        values = new object[] { ss[0], ss[1], s[3], s[2], s[2], s[1], s[3], s[2] };
                                    }
                                }
                            }

                            // The "@p" names are not used for matching. The values bind to the
                            // placeholders by array order, so the order of each values array must
                            // follow its SQL text.
                            OleDbCommand cmdupd = new OleDbCommand(sql, conn);
                            for (int n = 0; n < values.Length; n++)
                                cmdupd.Parameters.Add(new OleDbParameter("@p" + n, values[n]));

                            try
                            {
                                cmdupd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                // A failed entry is ignored, and the next template entry is still
                                // applied.
                                String msgerr = ex.Message;
                            }
                        }
                    }

                }
                #endregion

                // Closing here is redundant with the using block, which also closes the connection
                // if an uncaught exception leaves early.
                conn.Close();
            }
        }
    }
}
