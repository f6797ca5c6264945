/*
 * Reports whether a string contains a character that is neither a CJK ideograph in U+4E00–U+9FA5
 * nor one whose code prints as exactly two hex digits (0x10–0xFF).
 */
using System;
using System.Text.RegularExpressions;

namespace CommLibrary
{
    public class clIsFullWord
    {
        public static bool isFullWord(string words)
        {
            bool IsFull=false;

            string regex = "^[\\u4E00-\\u9fa5]+$";

            //ASCII字符是0-255
            //是全角的字符都是大于255的，如"你好"两个字的asc值就是 20320,22909
            //而半角的值一定是小于或等于255的,如"AB"两个字符的值为 65,66
            //空格也是半角(为32)

            //ASCII 的最大數目是 128
            string input = words;  //這邊的 input 會是要驗證中文字碼的變數
            for (int i = 0; i < input.Length; i++)
            {
                char cc = input[i];
                // E.g. 'A' (41) and '你' pass; a tab (9) or full-width 'Ａ' (FF21) returns true at
                // once; empty input gives false, and null throws on Length.
                if (Regex.IsMatch(cc.ToString(), regex) == false)  //當前的字不是中文
                    if (string.Format("{0:X}", Convert.ToInt32(cc)).Length != 2)  //不是中文的話,這個字啊長度不是 1
                    {
                     IsFull = true;
                     break;
                    }
            }

            return IsFull;
        }
    }
}
