/*
 * Maps a four-digit device type code to its model name by scanning a fixed {code:name} list; an
 * unknown code returns an empty string.
 */
using System;
using System.Text.RegularExpressions;

namespace EvbeVex
{
    public static class clUniDeviceType
    {
        public static string doGet(string sinTypeCode)
        {
            string sRet = "";
            string sTypeList = "{1200:RAC-510PE};{1300:RAC-510PM};{1400:RAC-530PM};";

            MatchCollection ml = Regex.Matches(sTypeList, @"\{.+?\}", RegexOptions.IgnoreCase);
            foreach (Match m in ml)
            {
                // Braces are stripped and the entry is split at the colon, so {1300:RAC-510PM}
                // matches "1300" exactly.
                string[] parts = m.Value.Substring(1, m.Length - 2).Split(':');
                if (parts[0] == sinTypeCode)
                {
                    sRet = parts[1];
                    break;
                }
            }
            return sRet;
        }

    }
}
