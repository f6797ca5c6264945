/*
 * Screens SQL text, or a single parameter value, by substring tests on the lowered text. Each
 * method sets sMsg to OK, runs every check, and lets any failing check overwrite sMsg, so the last
 * failure is the one reported. It returns true only if sMsg is still OK. Because matching is plain
 * substring search, a keyword inside a longer word, such as alter inside alternate, also fails.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace CommLibrary
{
    public static class ClChkSQL
    {
        /// <summary>
        /// Read once on first use of the class and shared by all three methods; when not empty it
        /// replaces the "Error,Include" prefix of failure messages.
        /// </summary>
        private static string hintMsg = CommMsg.GetText("HAMS", "", "STRING", "STR_HDMS20_067");

        /// <summary>
        /// For query text, quotes must come in pairs: "n = 'o''b'" has four and passes, "'abc" has
        /// one and fails. Data-changing and schema keywords, comment markers, @@, wait and delay
        /// are refused, with delete allowed when isdelete appears in the text and delay when
        /// powerdelay does.
        /// </summary>
        public static bool CheckQuerySQL(string str, ref String sMsg)
        {
            bool flag = true;
            sMsg = "OK";

            str = str.ToLower();

            int count = Regex.Matches(str, "'", RegexOptions.IgnoreCase).Count;
            if (count % 2 != 0)
                sMsg = "Error,Include  [" + str + "]";

            if (str.Contains("delete") && !str.Contains("isdelete"))
                sMsg = "Error,Include 'Delete' in [" + str + "]";

            // Each allowed pattern is taken out before the test, so any other "--" in the text still fails.
            if (str.Replace("'--:--')", "").Replace("--'", "").Replace("-- '", "").Replace("-->", "").Contains("--"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("update"))
                sMsg = "Error,Include 'Update' in [" + str + "]";

            if (str.Contains("insert"))
                sMsg = "Error,Include 'Insert' in [" + str + "]";

            if (str.Contains("drop"))
                sMsg = "Error,Include 'Drop' in [" + str + "]";

            if (str.Contains("alter"))
                sMsg = "Error,Include 'Alter' in [" + str + "]";

            if (str.Contains("/*"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("*/"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("@@"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("schema"))
                sMsg = "Error,Include 'Schema' in [" + str + "]";

            if (str.Contains("wait"))
                sMsg = "Error,Include 'Wait' in [" + str + "]";

            if (str.Contains("delay") && !str.Contains("powerdelay"))
                sMsg = "Error,Include 'Delay' in [" + str + "]";

            if (hintMsg != string.Empty) 
                sMsg = sMsg.Replace("Error,Include", hintMsg);

            return (sMsg == "OK") ? true : false;
        }

        /// <summary>
        /// For statements that change data: insert, update and delete are not checked here. Select
        /// is refused except in the "doorid in ( select" form, along with drop, alter, comment
        /// markers, @@, schema, wait and delay.
        /// </summary>
        public static bool CheckExecuteSQL(string str, ref String sMsg)
        {
            bool flag = true;
            sMsg = "OK";

            // These allowed fragments are taken out, case-sensitively and before the text is
            // lowered, so only they skip the checks: the rest of the text is still checked.
            str = str.Replace("] SELECT * FROM [MS Access", "");

            str = str.Replace("ALTER TABLE PubEvent ALTER", "");

            str = str.Replace("UPDATE PubEvent SET inout", "");

            str = str.ToLower();

            int count = Regex.Matches(str, "'", RegexOptions.IgnoreCase).Count;
            if (count % 2 != 0)
                sMsg = "Error,Include  [" + str + "]";
            
            // Each allowed pattern is taken out before the test, so any other "--" in the text still fails.
            if (str.Replace("'--:--')", "").Replace("'%--%'", "").Replace("-->", "").Contains("--"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("select") && !str.Contains("doorid in ( select"))
                sMsg = "Error,Include 'Select' in [" + str + "]";

            if (str.Contains("drop"))
                sMsg = "Error,Include 'Drop' in [" + str + "]";

            if (str.Contains("alter"))
                sMsg = "Error,Include 'Alter' in [" + str + "]";

            if (str.Contains("/*"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("*/"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("@@"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("schema"))
                sMsg = "Error,Include 'Schema' in [" + str + "]";

            if (str.Contains("wait"))
                sMsg = "Error,Include 'Wait' in [" + str + "]";

            if (str.Contains("delay") && !str.Contains("powerdelay"))
                sMsg = "Error,Include 'Delay' in [" + str + "]";

            if (hintMsg != string.Empty)
                sMsg = sMsg.Replace("Error,Include", hintMsg);

            return (sMsg == "OK") ? true : false;
        }

        /// <summary>
        /// For one parameter value, with no allowed patterns: any single quote or any "--" fails,
        /// as do the keywords checked in CheckQuerySQL. The quote message does not echo the value.
        /// </summary>
        public static bool CheckParam(string str, ref String sMsg)
        {
            bool flag = true;
            sMsg = "OK";

            str = str.ToLower();
   
            if (str.Contains("'"))
                sMsg = "Error,Include  [ ' ]";

            if (str.Contains("delete") && !str.Contains("isdelete"))
                sMsg = "Error,Include 'Delete' in [" + str + "]";

            if (str.Contains("--"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";
            
            if (str.Contains("update"))
                sMsg = "Error,Include 'Update' in [" + str + "]";

            if (str.Contains("insert"))
                sMsg = "Error,Include 'Insert' in [" + str + "]";

            if (str.Contains("drop"))
                sMsg = "Error,Include 'Drop' in [" + str + "]";

            if (str.Contains("alter"))
                sMsg = "Error,Include 'Alter' in [" + str + "]";

            if (str.Contains("/*"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("*/"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("@@"))
                sMsg = "Error,Include 'Remark' in [" + str + "]";

            if (str.Contains("schema"))
                sMsg = "Error,Include 'Schema' in [" + str + "]";

            if (str.Contains("wait"))
                sMsg = "Error,Include 'Wait' in [" + str + "]";

            if (str.Contains("delay") && !str.Contains("powerdelay"))
                sMsg = "Error,Include 'Delay' in [" + str + "]";

            if (hintMsg != string.Empty)
                sMsg = sMsg.Replace("Error,Include", hintMsg);

            return (sMsg == "OK") ? true : false;
        }
    }
}
