/*
 * Static helpers for a WinForms database tool that pull regex matches out of strings, select and
 * read ListBox items, cut text between two keywords, and merge string arrays without duplicates.
 * The three parameter generators build C# source text, not live parameters. Each one walks the
 * selected column names of a ListBox and looks up each name's type description in a dictionary. It
 * calls the single-result doRegexMatch overload to split that description into a type kind and a
 * size, and emits one constructor line and one value line per column. doCreateOLEParameter also
 * reads the shared static fields sPreFix and sSufFix, so callers must set them before calling it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace HAMSDBManager
{
    /// <summary>
    /// Holds no instance state; the only shared state is the two static string fields read by
    /// doCreateOLEParameter.
    /// </summary>
    public static class clMDBFunction
    {
        /// <summary>
        /// get the reg result from Certain String
        /// </summary>
        /// <param name="strReg">reg string</param>
        /// <param name="strIn">input string</param>
        /// <returns></returns>
        public static List<string> doRegexMatch(string strReg, string strIn)
        {
            // Collects the text of every match, in the order Regex.Matches returns them; when
            // nothing matches, the caller gets an empty list, never null.
            List<string> oOrgRePackMap = new List<string>();
            // Matching ignores case, so a pattern such as "bit" also matches "BIT" in the input.
            System.Text.RegularExpressions.MatchCollection mc_OrgRePackMap = System.Text.RegularExpressions.Regex.Matches(strIn, strReg, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach (System.Text.RegularExpressions.Match mcM in mc_OrgRePackMap)
            {
                oOrgRePackMap.Add(mcM.Value);
            }
            return oOrgRePackMap;
        }
        /// <summary>
        /// get the reg result from Certain String,Return Dictionry
        /// For Example:
        /// INPUT:(BINValue=1)(ClassValue=1)(Last=TRUE)(., ,";",.);(Last==TRUE)(SubFile=$$00$$)(.);
        /// return
        ///                             KEY	        VALUE
        /// 0	                        BINValue	1
        /// 1	                        ClassValue	1
        /// 2	                        Last	    TRUE
        /// 3	                        SubFile	    $$00$$
        /// </summary>
        /// <param name="strReg">reg string</param>
        /// <param name="strIn">input string</param>
        /// <returns></returns>
        public static Dictionary<string, string> doRegexMatch(string strReg, string strSplit, string strIn)
        {
            Dictionary<string, string> oOrgRePackMap = new Dictionary<string, string>();
            // Same case-insensitive matching as the list overload; every match is expected to be
            // wrapped in one delimiter character at each end.
            System.Text.RegularExpressions.MatchCollection mc_OrgRePackMap = System.Text.RegularExpressions.Regex.Matches(strIn, strReg, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Each match loses its first and last character and is split on strSplit, dropping
            // empty pieces. Only the first two pieces are kept, trimmed, so "(a=b=c)" split on "="
            // gives key "a" and value "b". A match with fewer than two pieces is skipped. A key
            // seen twice makes Dictionary.Add throw, and a match shorter than two characters makes
            // Substring throw.
            foreach (System.Text.RegularExpressions.Match mcM in mc_OrgRePackMap)
            {
                //(BINValue=1) -> BINValue=1 -> ["BINValue"]["1"]
                string[] strSpl = mcM.Value.Substring(1, mcM.Value.Length - 2).Split(new string[] { strSplit }, StringSplitOptions.RemoveEmptyEntries);
                //Check Not Empty Key Or Value
                if (strSpl.Length > 1) { oOrgRePackMap.Add(strSpl[0].Trim(), strSpl[1].Trim()); }
            }
            // Keys keep their original case, and lookups on the returned dictionary are
            // case-sensitive.
            return oOrgRePackMap;
        }
        /// <summary>
        /// Change listbox..
        /// </summary>
        /// <param name="lbSrc">input listbox</param>
        /// <param name="bSelect">select or drop</param>
        public static void doChangeListBox(ListBox lbSrc, bool bSelect)
        {
            // Applies bSelect to every index in turn; in a single-selection ListBox, selecting
            // each item moves the selection, so only the last item stays selected when bSelect is
            // true.
            for (int i = 0; i < lbSrc.Items.Count; i++)
            { lbSrc.SetSelected(i, bSelect); }
        }
        /// <summary>
        /// get the item from listbox and output array string..
        /// </summary>
        /// <param name="lbSrc">input listbox</param>
        /// <param name="bSelected">have selected or not</param>
        /// <returns></returns>
        public static string[] doListBoxOutString(ListBox lbSrc, bool bSelected)
        {
            // The empty array is only a starting value; both branches below replace it.
            string[] strOut = new string[0];
            // Items are converted with ToString, so non-string items come back as their display
            // text; the order follows the ListBox's own collection order.
            if (bSelected) { strOut = lbSrc.SelectedItems.OfType<object>().Select(item => item.ToString()).ToArray(); }
            else { strOut = lbSrc.Items.OfType<object>().Select(item => item.ToString()).ToArray(); }
            return strOut;
        }
        /// <summary>
        /// get the string from keyword to keyword.
        /// </summary>
        /// <param name="strOrg">All String</param>
        /// <param name="strKey1">key string 1</param>
        /// <param name="strKey2">key string 2</param>
        /// <returns></returns>
        public static string doSearchGapStringByKeyword(string strOrg, string strKey1, string strKey2)
        {
            // Stays empty when either keyword is missing or key2 comes before key1, because the
            // exception from Substring is swallowed below.
            string strOut = "";
            try
            {
                //* Get String start with key1, end with key2..
                strOut = strOrg.Substring(strOrg.IndexOf(strKey1), (strOrg.IndexOf(strKey2) - strOrg.IndexOf(strKey1)));
                // Removes key1 from the front of the slice, and also any further copies of key1
                // that lie inside it.
                strOut = strOut.Replace(strKey1, "");
                // The slice already ends before key2, so this only removes copies of key2 that
                // appear inside the gap.
                strOut = strOut.Replace(strKey2, "");
            }
            catch
            {
                //* Lost..
            }
            // Any exception, including a null strOrg, ends here with an empty string instead of
            // propagating.
            return strOut;
        }

        /// <summary>
        /// Generate SQL Parameter..
        /// </summary>
        /// <param name="lbSource">source listbox</param>
        /// <param name="dicSource">SQL Referance dictionary</param>
        /// <returns></returns>
        public static string doCreateSQLParameter(ListBox lbSource, Dictionary<string, string> dicSource)
        {
            string strOut = "";
            // The generated code declares an array sized to the selected item count, so it has
            // exactly one slot per selected column.
            strOut += "\r\n" + "SqlParameter[] sSQLcmd = new SqlParameter[" + lbSource.SelectedItems.Count.ToString() + "];";
            int iCurpos = 0;
            // Each selected item is cast to string, so the ListBox must hold strings; the array
            // index in the generated lines follows selection order.
            foreach (string strTmp in lbSource.SelectedItems)
            {
                // Drops the first and last character of the item, for example "[Name]" becomes
                // "Name", and uses the rest as the parameter name and dictionary key; items
                // shorter than two characters make Substring throw.
                string strParSrc = strTmp.Substring(1, strTmp.Length - 2);
                string strPar = "";
                // TryGetValue leaves strPar null on a miss, which the next check turns into the
                // bare column name.
                dicSource.TryGetValue(strParSrc, out strPar);
                //* Not found in dictionary, use the name itself
                if (strPar == null) { strPar = strParSrc; }
                //* Regex Match Size..
                List<string> oOrgRePackMap = doRegexMatch("\\(.+?\\)", strPar);
                string strParaKIND = "";
                string strParaSize = "0";
                // The pattern "\(.+?\)" needs at least one character between the parentheses. For
                // "nvarchar(50)", the first match is "(50)", so the kind becomes "nvarchar" and
                // the size becomes "50".
                if (oOrgRePackMap.Count > 0)
                {
                    // Replace removes every occurrence of the first parenthesized group, not just
                    // the first one.
                    strParaKIND = strPar.Replace(oOrgRePackMap[0], "");
                    strParaSize = oOrgRePackMap[0].Substring(1, oOrgRePackMap[0].Length - 2);
                }
                else
                {
                    // Descriptions with empty parentheses, such as "int()", do not match the
                    // pattern, so they keep the "()" here and the size stays "0".
                    strParaKIND = strPar;
                }
                //* Switch Kind..
                switch (strParaKIND)
                {
                    // The switch compares exactly and with case, so "NVARCHAR" falls to the
                    // default branch. The string types accept either a numeric code or the type
                    // name, and they pass the size extracted above into the generated constructor.
                    case @"130":
                    case @"nchar":
                        // Every generated line is preceded by CRLF, so the returned text starts
                        // with a line break.
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.NChar, " + strParaSize + ");";
                        strOut += "\r\n";
                        // The generated value line reads a TextBox named txt_ plus the column
                        // name, so the target form must follow that naming.
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    case @"129":
                    case @"char":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Char, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    case @"202":
                    case @"nvarchar":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.NVarChar, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    case @"200":
                    case @"varchar":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.VarChar, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    // With no parentheses in the description, as in plain "image", the generated
                    // size is "0".
                    case @"image":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Image, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                        
                    // These labels keep the "()" because empty parentheses survive the regex step
                    // above; "bigint" without them, or "bigint(8)", reaches the default branch
                    // instead.
                    case @"bigint()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.BigInt );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    case @"int()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Int );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    case @"decimal()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Decimal );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    case @"datetime()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.DateTime );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    case @"smallint()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Int );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    case @"float()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Float );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    case @"bit()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Bit );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = txt_" + strParSrc + ".Text;";
                        break;
                    // An unknown kind shows a message with that kind and emits no lines for the
                    // column, but its array slot is still declared.
                    default:
                        MessageBox.Show("未定義!" + strParaKIND);
                        break;
                }
                // Advances even after the default branch, so later columns keep the index that
                // matches their place in the selection.
                iCurpos++;
            }
            // The text returned has one declaration line plus two lines per recognised column.
            return strOut;
        }

        /// <summary>
        /// Static text that doCreateOLEParameter puts around each column name in the generated
        /// value expression; both start empty, so the value is the bare name unless a caller sets
        /// them first.
        /// </summary>
        public static string sPreFix = "";
        public static string sSufFix = "";
        /// <summary>
        /// Generate OLE Parameter..
        /// </summary>
        /// <param name="lbSource">source listbox</param>
        /// <param name="dicSource">SQL Referance dictionary</param>
        /// <returns></returns>
        public static string doCreateOLEParameter(ListBox lbSource, Dictionary<string, string> dicSource)
        {
            string strOut = "";
            // Same one-slot-per-selected-item declaration as the SQL generator, but typed as
            // OleDbParameter.
            strOut += "\r\n" + "OleDbParameter[] sSQLcmd = new OleDbParameter[" + lbSource.SelectedItems.Count.ToString() + "];";
            int iCurpos = 0;
            foreach (string strTmp in lbSource.SelectedItems)
            {
                string strParSrc = strTmp.Substring(1, strTmp.Length - 2);
                string strPar = "";
                // A missing key again leaves strPar null, so the column name itself is parsed as
                // the type description.
                dicSource.TryGetValue(strParSrc, out strPar);
                //* Not found in dictionary, use the name itself
                if (strPar == null) { strPar = strParSrc; }
                //* Regex Match Size..
                List<string> oOrgRePackMap = doRegexMatch("\\(.+?\\)", strPar);
                string strParaKIND = "";
                string strParaSize = "0";
                // The kind and size are split exactly as in doCreateSQLParameter; "decimal(18,2)"
                // gives kind "decimal" and size "18,2".
                if (oOrgRePackMap.Count > 0)
                {
                    strParaKIND = strPar.Replace(oOrgRePackMap[0], "");
                    strParaSize = oOrgRePackMap[0].Substring(1, oOrgRePackMap[0].Length - 2);
                }
                else
                {
                    // Here the leftover "()" is stripped afterwards, so "int()" and "int" both
                    // reach the "int" branch, unlike the SQL generators.
                    strParaKIND = strPar;
                }
                //Replace
                strParaKIND = strParaKIND.Replace("()", "");
                //Replace OLE Function Name
                switch (strParaKIND)
                {
                    // Labels accept a numeric code or a lower-case type name, compared exactly;
                    // after the "()" strip, none of the labels need parentheses.
                    case @"130":
                    case @"nchar":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.WChar, " + strParaSize + ");";
                        strOut += "\r\n";
                        // The value expression is sPreFix + name + sSufFix. For example, a prefix
                        // "row." and an empty suffix turn column "Id" into "row.Id" in the
                        // generated code.
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    case @"129":
                    case @"char":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.Char, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    case @"202":
                    case @"nvarchar":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.VarWChar, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    case @"200":
                    case @"varchar":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.VarChar, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    // Only this generator also accepts a code for the image kind, and it maps it
                    // to a sized Binary parameter.
                    case @"128":
                    case @"image":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.Binary, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;

                    case @"20":
                    case @"bigint":
                        strOut += "\r\n";
                        // Numeric kinds omit the size argument, so any size parsed from the
                        // description is ignored here.
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.BigInt );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    case @"3":
                    case @"int":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.Integer );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    case @"14":
                    case @"decimal":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.Decimal );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    case @"133":
                    case @"datetime":
                        strOut += "\r\n";
                        // Both the code and "datetime" produce a DBDate parameter.
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.DBDate );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    // This code has no type-name alias, so it can only be reached through a
                    // numeric entry in the dictionary.
                    case @"134":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.DBTime );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    case @"2":
                    case @"smallint":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.SmallInt );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    // float and bit have no numeric alias in this switch.
                    case @"float":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.Double );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    case @"bit":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new OleDbParameter(\"" + strParSrc + "\", OleDbType.Bit );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + sPreFix + strParSrc + sSufFix + ";";
                        break;
                    // As in the SQL generator, an unknown kind only produces a message box, and
                    // the slot index still advances below.
                    default:
                        MessageBox.Show("未定義!" + strParaKIND);
                        break;
                }
                // Keeps the array index aligned with the position of the item in the selection.
                iCurpos++;
            }
            return strOut;
        }

        /// <summary>
        /// Generate SQL Parameter..for HQMS
        /// </summary>
        /// <param name="lbSource">source listbox</param>
        /// <param name="dicSource">SQL Referance dictionary</param>
        /// <returns></returns>
        public static string doCreateSQLParameterHQMS(ListBox lbSource, Dictionary<string, string> dicSource ,string spix)
        {
            // Same generator as doCreateSQLParameter, except that value lines use the spix
            // argument as a prefix instead of a TextBox reference.
            string strOut = "";
            strOut += "\r\n" + "SqlParameter[] sSQLcmd = new SqlParameter[" + lbSource.SelectedItems.Count.ToString() + "];";
            int iCurpos = 0;
            foreach (string strTmp in lbSource.SelectedItems)
            {
                string strParSrc = strTmp.Substring(1, strTmp.Length - 2);
                string strPar ="";
                // A miss sets strPar to null, and the check below falls back to the bare column
                // name.
                dicSource.TryGetValue(strParSrc, out strPar);
                //* Not found in dictionary, use the name itself
                if (strPar == null) { strPar = strParSrc; }
                //* Regex Match Size..
                List<string> oOrgRePackMap = doRegexMatch("\\(.+?\\)", strPar);
                string strParaKIND = "";
                string strParaSize = "0";
                // The "(size)" group is split off exactly as in the other two generators; empty
                // "()" stays attached to the kind.
                if (oOrgRePackMap.Count > 0)
                {
                    strParaKIND = strPar.Replace(oOrgRePackMap[0], "");
                    strParaSize = oOrgRePackMap[0].Substring(1, oOrgRePackMap[0].Length - 2);
                }
                else
                {
                    // Type names only: no numeric codes are accepted in this switch, so a
                    // description such as "130(20)" reaches the default branch.
                    strParaKIND = strPar;
                }
                //* Switch Kind..
                switch (strParaKIND)
                {
                    case @"nchar":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.NChar, " + strParaSize + ");";
                        strOut += "\r\n";
                        // The generated value is spix directly followed by the name; with spix
                        // "obj.", column "Code" becomes "obj.Code".
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    case @"char":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Char, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    case @"nvarchar":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.NVarChar, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    case @"varchar":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.VarChar, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    case @"image":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Image, " + strParaSize + ");";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;

                    // As in doCreateSQLParameter, numeric kinds match only when their description
                    // ends in empty parentheses.
                    case @"bigint()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.BigInt );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    case @"int()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Int );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    case @"decimal()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Decimal );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    case @"datetime()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.DateTime );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    case @"smallint()":
                        strOut += "\r\n";
                        // This branch generates SqlDbType.SmallInt for "smallint()".
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.SmallInt );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    case @"float()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Float );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    case @"bit()":
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "] = new SqlParameter(\"" + strParSrc + "\", SqlDbType.Bit );";
                        strOut += "\r\n";
                        strOut += "sSQLcmd[" + iCurpos.ToString() + "].Value = " + spix + strParSrc + ";";
                        break;
                    // An unmatched kind pops a message and emits nothing for that slot.
                    default:
                        MessageBox.Show("未定義!" + strParaKIND);
                        break;
                }
                // Advances for every selected item, recognised or not.
                iCurpos++;
            }
            return strOut;
        }

        /// <summary>
        /// Combie String Array
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public static string[] doCombineStringArray(string[] s1, string[] s2)
        {
            // The dictionary serves as a set for removing duplicates; its default comparer is
            // case-sensitive, so "A" and "a" are both kept.
            Dictionary<string, string> dicTmp = new Dictionary<string, string>();
            string strTmp = "";
            foreach (string strIn in s1)
            {
                // Entries from s1 are added first; a null element would make TryGetValue throw.
                if (!dicTmp.TryGetValue(strIn, out strTmp)) { dicTmp.Add(strIn, strIn); }
            }
            foreach (string strIn in s2)
            {
                // Entries of s2 already present from s1, or repeated within s2, are skipped;
                // {"a","b"} with {"b","c"} leaves three keys.
                if (!dicTmp.TryGetValue(strIn, out strTmp)) { dicTmp.Add(strIn, strIn); }
            }
            // The result length equals the number of distinct strings across both arrays.
            string[] strOut = new string[dicTmp.Count];
            int iCurpos = 0;
            // Copies the keys out through a running index, since a Dictionary has no indexer by
            // position.
            foreach (KeyValuePair<string, string> kv in dicTmp)
            {
                strOut[iCurpos] = kv.Key;
                iCurpos++;
            }
            // Empty inputs give an empty array; a null array argument makes the foreach throw.
            return strOut;
        }
    }
}
