/*
 * Translates between special characters and placeholder codes using one table string of
 * {code,character,label} entries. Each method re-parses the table on every call with a lazy brace
 * regex, splits each entry on commas, and decodes the bracketed tokens that stand for characters
 * the table syntax can't hold literally. doReplaceToTarget turns codes back into characters,
 * doReplaceToSource turns characters into codes, doGetReplaceCode maps a single character, and
 * doRemoveSpecialChar deletes the characters.
 */
using System;
using System.Text.RegularExpressions;

namespace CommLibrary
{
    public static class clExportSpeicalChar
    {
        /// <summary>
        /// Entries are applied in this order; since a comma or brace can't appear as a field, [!!],
        /// [11] and [22] stand for them. Only the first two fields are read by the methods below,
        /// and '+' appears under two codes.
        /// </summary>
        public static string sSpeicalChar = "{SChrxx02,\",雙引號};{SChrxx03,',單引號};{SChrxx04,`,強調符號};{SChrxx05,#,數字符號};{SChrxx06,%,百分比符號};{SChrxx07,>,大於};{SChrxx08,<,小於};{SChrxx09,!,驚嘆號};{SChrxx10,.,句號};{SChrxx11,[,角括號1};{SChrxx12,],角括號2};{SChrxx13,*,星號};{SChrxx14,$,貨幣符號};{SChrxx15,;,分號};{SChrxx16,:,冒號};{SChrxx17,?,問號};{SChrxx18,^,插入號};{SChrxx19,[11],大括弧1};{SChrxx20,[22],大括弧2};{SChrxx21,+,加號};{SChrxx22,\\,反斜線};{SChrxx23,\t,Tab};{SChrxx24,[!!],逗號};{SChrxx25,+,加號};{SChrxx27,~,連接號};{SChrxx28,/,斜線};";

        public static string doReplaceToTarget(string sOrg)
        {
            string sResult = sOrg;
            MatchCollection mc = Regex.Matches(sSpeicalChar, "{.+?}", RegexOptions.IgnoreCase);
            foreach (Match m in mc)
            {
                // Substring drops the enclosing braces before the split, so the entry for # splits
                // into SChrxx05, # and its label.
                string[] sword = m.Value.Substring(1, m.Length - 2).Split(new char[] { ',' });
                if (sword[1] == "[00]")
                {
                    sword[1] = " ";
                }
                if (sword[1] == "[11]")
                {
                    sword[1] = "{";
                }
                if (sword[1] == "[22]")
                {
                    sword[1] = "}";
                }
                if (sword[1] == "[!!]")
                {
                    sword[1] = ",";
                }
                // Every code is SChrxx plus two digits, so no code is a prefix of another and
                // replacement order doesn't change the result; e.g. 'aSChrxx24b' becomes 'a,b'.
                sResult = sResult.Replace(sword[0], sword[1]);
            }
            return sResult;
        }
        public static string doReplaceToSource(string sData)
        {
            string sResult = sData;
            MatchCollection mc = Regex.Matches(sSpeicalChar, "{.+?}", RegexOptions.IgnoreCase);
            foreach (Match m in mc)
            {
                string[] sword = m.Value.Substring(1, m.Length - 2).Split(new char[] { ',' });
                if (sword[1] == "[00]")
                {
                    sword[1] = " ";
                }
                if (sword[1] == "[11]")
                {
                    sword[1] = "{";
                }
                if (sword[1] == "[22]")
                {
                    sword[1] = "}";
                }
                if (sword[1] == "[!!]")
                {
                    sword[1] = ",";
                }
                // The first entry for a character wins, since later entries find none of it left:
                // '+' becomes SChrxx21, never SChrxx25, and '50%' becomes '50SChrxx06'.
                sResult = sResult.Replace(sword[1], sword[0]);
            }
            return sResult;
        }

        public static string doGetReplaceCode(string sOrgChar)
        {
            string sResult = sOrgChar;
            // A comma is answered directly as SChrxx24 without scanning the table.
            if (sOrgChar == ",")
            {
                sResult = "SChrxx24";
            }
            else
            {
                MatchCollection mc = Regex.Matches(sSpeicalChar, "{.+?}", RegexOptions.IgnoreCase);
                foreach (Match m in mc)
                {
                    string[] sword = m.Value.Substring(1, m.Length - 2).Split(new char[] { ',' });
                    if (sword[1] == "[00]")
                    {
                        sword[1] = " ";
                    }
                    if (sword[1] == "[11]")
                    {
                        sword[1] = "{";
                    }
                    if (sword[1] == "[22]")
                    {
                        sword[1] = "}";
                    }
                    if (sword[1] == "[!!]")
                    {
                        sword[1] = ",";
                    }
                    // The loop doesn't stop at a match, so the last matching entry wins: '+' gives
                    // SChrxx25, and a character not in the table comes back unchanged.
                    if (sOrgChar == sword[1])
                        sResult = sword[0];
                }
            }

            return sResult;
        }

        public static string doRemoveSpecialChar(string sSource, string sReplaceString)
        {
            string sResult = sSource;
            MatchCollection mc = Regex.Matches(sSpeicalChar, "{.+?}", RegexOptions.IgnoreCase);
            foreach (Match m in mc)
            {
                string[] sword = m.Value.Substring(1, m.Length - 2).Split(new char[] { ',' });
                if (sword[1] == "[00]")
                {
                    sword[1] = " ";
                }
                if (sword[1] == "[11]")
                {
                    sword[1] = "{";
                }
                if (sword[1] == "[22]")
                {
                    sword[1] = "}";
                }
                if (sword[1] == "[!!]")
                {
                    sword[1] = ",";
                }
                // Deletes each listed character wherever it occurs, e.g. 'a.b*c' becomes 'abc';
                // characters not in the table are kept.
                sResult = sResult.Replace(sword[1], "");
            }
            return sResult;
        }
    }
}
