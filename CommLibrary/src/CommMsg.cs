/*
 * Static WinForms helpers: message boxes with localized captions, lookups into an XML language
 * resource, regular-expression input checks, byte/hex/BCD/string conversions, control utilities
 * and two text-file loggers. Localized text goes through GetText, which picks a language from
 * LanguageSet.xml or the UI culture and then reads the message file under
 * clHAMSConnection.HamsPath. If the static xmlhamslang document has been assigned, GetText queries
 * that document instead of the file. GetUniqueText reads only from xmlhamslang, so it yields an
 * empty string until that field is set.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace CommLibrary
{
    public class CommMsg
    {
        /// <summary>
        /// When non-null, GetText queries this document instead of loading the language file from
        /// disk, and GetUniqueText needs it to find anything.
        /// </summary>
        public static XmlDocument xmlhamslang = null;
        public static string strAdmin = "choice";

        public static int iEdit = -1;
        public static int iOpen = -1;
        public static string strUser = "";


        public static string strUserId = "";
        public static string strEmpID = "";
        //--------------------------
        private const int MF_BYPOSITION = 0x400;
        /// <summary>
        /// Flags passed to RemoveMenu. MF_BYPOSITION makes its position argument a zero-based index
        /// rather than a command ID.
        /// </summary>
        private const int MF_DISABLED = 0x00000002;

        /// <summary>
        /// Win32 menu functions; window and menu handles are passed here as 32-bit ints.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        private static extern int GetSystemMenu(int hwnd, int revert);

        [DllImport("user32.dll", EntryPoint = "GetMenuItemCount")]
        private static extern int GetMenuItemCount(int menu);

        [DllImport("user32.dll", EntryPoint = "RemoveMenu")]
        private static extern int RemoveMenu(int menu, int position, int flags);

        //-----------------------------

        public static void Myinformation(string MyMessage)
        {
            // The caption is the localized STRINGS entry STR_WCLPatrol_002. If the lookup fails
            // the caption is empty and the box still shows. The three methods below use the same
            // caption.
            System.Windows.Forms.MessageBox.Show(MyMessage, GetTextSTRINGS("STR_WCLPatrol_002"),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        public static void MyWarning(string MyMessage)
        {
            System.Windows.Forms.MessageBox.Show(MyMessage, GetTextSTRINGS("STR_WCLPatrol_002"),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        public static void MyError(string MyMessage)
        {
            System.Windows.Forms.MessageBox.Show(MyMessage, GetTextSTRINGS("STR_WCLPatrol_002"),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        public static bool MyQuestion(string MyMessage)
        {
            // Only Cancel gives false; any other result counts as true.
            if (System.Windows.Forms.MessageBox.Show(MyMessage, GetTextSTRINGS("STR_WCLPatrol_002"),
               System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question)
                   == System.Windows.Forms.DialogResult.Cancel)
                return false;
            else
                return true;
        }

        public static bool MyQuestionQuit(string MyMessage, bool bisEditMode)
        {
            // Outside edit mode the method returns true without showing a dialog.
            if (bisEditMode)
            {
                // An empty message is replaced by two localized lines, one from the HAMS set and
                // one from the STRINGS set. The caption is HAMS entry STR_HDMS20_004.
                if (MyMessage.Length == 0)
                {
                    string s2 = GetTextSTRINGS("STR_ExitLine2");
                    MyMessage = GetText("HAMS", "", "STRING", "STR_HDMS20_013") + "\r\n" + s2;
                }
                if (System.Windows.Forms.MessageBox.Show(MyMessage, GetText("HAMS", "", "STRING", "STR_HDMS20_004"),
                   System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question)
                       == System.Windows.Forms.DialogResult.Cancel)
                    return false;
                else
                    return true;
            }
            else
            {
                return true;
            }
        }

        //yyyyMMdd
        public static string MyDate()
        {
            return System.DateTime.Now.ToString("yyyyMMdd");
        }

        //HH:mm:ss
        public static string MyTime()
        {
            return System.DateTime.Now.ToString("HH:mm:ss");
        }

        public static string Language(string xmlPath)
        {
            // Reads the ActiveLanguage key through XmlINI. GetText treats a null result as not
            // configured and falls back to the UI culture.
            XmlINI xml = new XmlINI();
            string lan = xml.GetKey(xmlPath, "ActiveLanguage", null);
            return lan;
        }

        public static string Language()
        {
            return GetCurrentLanguage();
        }

        private static string GetCurrentLanguage()
        {
            string language = string.Empty;
            //Get the Current Culture ID
            language = System.Globalization.CultureInfo.CurrentUICulture.Name;
            // Maps the upper-cased UI culture name to one of the language folder codes ZH-CHS,
            // ZH-CHT, ES, SV or EN. Only the exact names listed match: "zh-TW" becomes ZH-CHT, but
            // "es-ES" or "sv-SE" fall to EN because only bare "es" and "sv" appear.
            switch (language.ToUpper())
            {
                case "ZH-CHS":
                case "ZH-CN":
                    language = "ZH-CHS"; ;
                    break;
                case "ZH-CHT":
                case "ZH-TW":
                case "ZH-SG":
                case "ZH-MO":
                case "ZH-HK":
                case "ZH-HANT":
                    language = "ZH-CHT"; ;
                    break;
                case "ES":
                    language = "ES"; ;
                    break;
                case "SV":
                    language = "SV"; ;
                    break;
                default:
                    language = "EN"; ;
                    break;
            }
            return language;
        }

        /// <summary>
        /// Name of the message resource inside each language folder; GetText reads it as
        /// HamsPath\Language\&lt;lan&gt;\&lt;this name&gt;.
        /// </summary>
        public static string _languageFile = "HDLanguage.hdres";

        public static string GetText(string _appName, string className, string resType, string resID)
        {
            // The language is taken from ActiveLanguage in LanguageSet.xml first, else from the UI
            // culture mapping. It is worked out on every call, even when xmlhamslang already holds
            // a document and the file path goes unused.
            string langPath = clHAMSConnection.HamsPath + "Language";
            string xmlPath = langPath + "\\LanguageSet.xml";

            string lan = Language(xmlPath);
            if (lan == null) lan = Language();

            string xmlMsgFile = clHAMSConnection.HamsPath + "\\Language" + "\\" + lan + "\\" + _languageFile;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement xmlRoot = null;
                // Without a preloaded document the file is loaded again on every call, and a
                // missing file yields an empty string.
                if (xmlhamslang == null)
                {
                    if (!File.Exists(xmlMsgFile))
                        return string.Empty;
                    xmlDoc.Load(xmlMsgFile);
                }
                else
                {
                    xmlDoc = xmlhamslang;
                }
                // A missing root HUN-LANGUAGE, a missing APP with that name or a missing entry
                // each end the lookup with an empty string, and so does any exception, so an empty
                // result covers all of these cases.
                xmlRoot = (XmlElement)xmlDoc.SelectSingleNode("HUN-LANGUAGE");
                if (xmlRoot == null) return string.Empty;

                XmlElement xmlApp = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']", _appName));
                if (xmlApp == null) return string.Empty;

                XmlElement xmlMsg;
                // resType "STRING" in any letter case selects the app's StringResource list and
                // ignores className. Any other value becomes an element name between Class and
                // Control. An empty resType, as GetTextFormsUI passes, turns the path into
                // Class[@Name='UI']//Control, which matches a Control at any depth under that
                // class.
                if (resType.ToUpper() == "STRING")
                    xmlMsg = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/StringResource/String[@ID='{1}']", _appName, resID));
                else
                    xmlMsg = (XmlElement)xmlDoc.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/Class[@Name='{1}']/{2}/Control[@ID='{3}']", _appName, className, resType, resID));
                if (xmlMsg == null)
                    return string.Empty;
                else
                    return xmlMsg.GetAttribute("Value");
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        //取得字符字头
        public static string GetTextSTRINGS(string sID)
        {
            // Looks up plain strings in the STRINGS app: GetTextSTRINGS("X") reads
            // HUN-LANGUAGE/APP[@Name='STRINGS']/StringResource/String[@ID='X'].
            return GetText("STRINGS", "", "STRING", sID);
        }

        public static string GetTextFormsUI(string sID)
        {
            return GetText("Forms", "UI", "", sID);
        }

        /// <summary>
        /// 取唯一码
        /// </summary>
        /// <param name="slangkey:STRING_HAMS_STRING_系統設定_1"></param>
        public static string GetUniqueText(string slangkey)
        {
            XmlElement xmlMsg;
            string _msg = "";
            try
            {
                // The key is split on '_'. If it contains "STRINGRESOURCE" anywhere, ignoring
                // case, part 1 is the app and parts 4 onward, rejoined with '_', form the ID:
                // "X_HAMS_StringResource_String_STR_A_1" gives app HAMS and ID "STR_A_1".
                string[] allkeyname = slangkey.Split('_');
                if (slangkey.ToUpper().IndexOf("STRINGRESOURCE") >= 0)
                {
                    string sAppName = allkeyname[1];
                    string ResID = allkeyname[4];
                    if (allkeyname.Length > 4)
                    {
                        for (int i = 5; i < allkeyname.Length; i++)
                        {
                            ResID = ResID + "_" + allkeyname[i];
                        }
                    }
                    xmlMsg = (XmlElement)xmlhamslang.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/StringResource/String[@ID='{1}']", sAppName, ResID));
                }
                else
                {
                    // Otherwise part 1 is the app, part 3 the class, part 4 the resource type and
                    // parts 6 onward the ID: "X_Forms_Class_Main_Label_Control_lbl_1" gives app
                    // Forms, class Main, type Label and ID "lbl_1". Parts 0, 2 and 5 are not read.
                    string sAppName = allkeyname[1];
                    string sClassName = allkeyname[3];
                    string ResourceType = allkeyname[4];
                    string ResID = allkeyname[6];
                    if (allkeyname.Length > 6)
                    {
                        for (int i = 7; i < allkeyname.Length; i++)
                        {
                            ResID = ResID + "_" + allkeyname[i];
                        }
                    }
                    xmlMsg = (XmlElement)xmlhamslang.SelectSingleNode(string.Format("HUN-LANGUAGE/APP[@Name='{0}']/Class[@Name='{1}']/{2}/Control[@ID='{3}']", sAppName, sClassName, ResourceType, ResID));
                }
                if (xmlMsg == null)
                    _msg = string.Empty;
                else
                    _msg = xmlMsg.GetAttribute("Value");
            }
            catch
            {
            }
            // Any exception above, such as a key with too few '_' parts or xmlhamslang still null,
            // is caught and leaves _msg empty.
            return _msg;
        }

        //获得HAMS站点路径  
        public static string appPath()
        {
            return clHAMSConnection.HamsPath;
        }

        public static bool IsValidTime(String thetime)
        {
            // Hours 0–23 with or without a leading zero, then one or two ":mm" groups of 00–59:
            // "9:05" and "23:59:59" match, while "24:00" and "9" do not.
            Regex rx = new Regex(@"^(20|21|22|23|[01]\d|\d)(([:][0-5]\d){1,2})$");
            return rx.IsMatch(thetime);
        }

        public static bool isCheckTime(string strInput)
        {
            try
            {
                // Accepts anything DateTime.Parse reads under the current culture, so dates alone
                // and full date-times pass as well as times.
                DateTime.Parse(strInput);
                return true;
            }
            catch
            {

                return false;
            }

        }

        public static bool isCheckNum(string strInput)
        {
            // \d in .NET also matches non-ASCII decimal digits. The empty string fails because at
            // least one digit is required.
            string strRegex = @"^\d+$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(strInput);
        }

        public static bool isCheckHex(string strInput)
        {
            string strRegex = @"^[A-Fa-f0-9][A-Fa-f0-9]+$";
            // An odd-length input gets a '0' appended before the test, and the pattern needs at
            // least two characters. So "A" passes (tested as "A0") while "" fails. The padding
            // changes only the local copy.
            if (strInput.Length % 2 == 1)
                strInput += "0";
            Regex re = new Regex(strRegex);
            return re.IsMatch(strInput);
        }

        public static bool icCheckEmail(string strInput)
        {
            // The local part and the domain are dot-separated runs of word characters or hyphens,
            // and the domain needs at least one dot.
            string strRegex = @"^[\w-]+(\.[\w-]+)*@[\w-]+(\.[\w-]+)+$"; ;
            Regex re = new Regex(strRegex);
            return re.IsMatch(strInput);
        }

        public static bool isCheckIP(string strInput)
        {
            string strRegex = @"\b((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(\.|$)){4}\b";
            Regex re = new Regex(strRegex);
            return re.IsMatch(strInput);
        }

        public static bool IsIpAddress(string address)
        {
            // Hand-written parser: i accumulates the current octet's digits and dot counts
            // separators. A dot fails when it is last, is followed by another dot, ends an octet
            // above 255, or is the first dot with a zero octet before it. Any character other than
            // a digit or a dot fails at once.
            int i = 0;
            int dot = 0;
            for (int j = 0; j < address.Length; j++)
            {
                char c = address[j];
                if (c == '.')
                {
                    if (j + 1 >= address.Length || address[j + 1] == '.')
                        return false;
                    if (i > 255)
                        return false;
                    if (dot == 0 && i == 0)
                        return false;
                    dot++;
                    i = 0;
                }
                else if (c < '0' || c > '9')
                    return false;
                if (c != '.')
                    i = i * 10 + c - '0';
            }
            if (dot != 3)
                return false;
            if (i > 255)
                return false;
            return true;
        }

        public static bool isCheck1Num(string strInput)
        {
            // This and the three checks below accept from one up to N digits, so "007" passes
            // isCheck3Num and "" fails all four.
            string strRegex = @"^\d{1,1}$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(strInput);
        }

        public static bool isCheck2Num(string strInput)
        {
            string strRegex = @"^\d{1,2}$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(strInput);
        }

        public static bool isCheck3Num(string strInput)
        {
            string strRegex = @"^\d{1,3}$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(strInput);
        }

        public static bool isCheck4Num(string strInput)
        {
            string strRegex = @"^\d{1,4}$";
            Regex re = new Regex(strRegex);
            return re.IsMatch(strInput);
        }

        /// <summary>
        /// byte[] 转为 Hex String
        /// </summary>
        /// <param name="bData">byte group</param>
        /// <param name="haveSpace">是否带有空格</param>
        /// <returns></returns>
        public static string Bytes2HexStr(byte[] bData, bool haveSpace)
        {
            string hexString = string.Empty;
            // A null array gives an empty string. With haveSpace every byte, the last included, is
            // followed by a space: {0x0A, 0x1B} gives "0A 1B ".
            if (bData == null)
                return hexString;

            for (int i = 0; i <= bData.Length - 1; i++)
                if (haveSpace)
                    hexString = hexString + bData[i].ToString("X2") + " ";
                else
                    hexString += bData[i].ToString("X2");
            return hexString;
        }

        /// <summary>
        /// byte[] 转为 Hex String
        /// </summary>
        /// <param name="bData">byte group</param>
        /// <returns></returns>
        public static string Bytes2HexStr(byte[] bData)
        {
            string hexString = string.Empty;
            // Spaces go only between bytes: {0x0A, 0x1B} gives "0A 1B".
            for (int i = 0; i <= bData.Length - 1; i++)
            {
                hexString += bData[i].ToString("X2");
                if (i < bData.Length - 1) hexString += " ";
            }
            return hexString;
        }

        /// <summary>
        /// byte[] 转为 Hex String
        /// </summary>
        /// <param name="inData">byte group</param>
        /// <param name="iStartPos">起始位置</param>
        /// <param name="iLen">要转换的长度</param>
        /// <param name="haveSpace">是否带有空格</param>
        /// <returns></returns>
        public static string Bytes2HexStr(byte[] inData, int iStartPos, int iLen, bool haveSpace)
        {
            // iLen 0 means from iStartPos to the end: {1, 2, 3} with start 1 and length 0 gives
            // "02 03", or "0203" without spaces. Array.Copy throws if the range runs past the
            // array.
            if (iLen == 0) iLen = inData.Length - iStartPos;
            var strPerPackageHex = new byte[iLen];
            System.Array.Copy(inData, iStartPos, strPerPackageHex, 0, iLen);

            string hexString = string.Empty;
            for (int i = 0; i <= strPerPackageHex.Length - 1; i++)
            {
                hexString += strPerPackageHex[i].ToString("X2");
                if (i < strPerPackageHex.Length - 1) hexString += (haveSpace ? " " : "");
            }
            return hexString;
        }

        /// <summary> 
        /// 向byte数组的所有位置写入相同元素的值 
        /// </summary> 
        /// <param name="myArray">要向其写入的byte数组</param> 
        /// <param name="mySize">写入的byte元素的多少即大小</param> 
        /// <param name="myUnit">要写入的数值,byte类型元素</param> 
        public static void FillMemory(byte[] myArray, int mySize, byte myUnit)
        {
            // Writes only the first mySize elements; a mySize larger than the array throws
            // IndexOutOfRangeException.
            for (int i = 0; i < mySize; i++)
            {
                myArray[i] = myUnit;
            }
        }

        /// <summary> 
        /// 将byte数组扩展到指定大小，并初始化非原始内容，overload(1)
        /// </summary> 
        /// <param name="myArray">要向其写入的byte数组</param> 
        /// <param name="newSize">写入的byte元素的多少即大小</param> 
        /// <param name="myUnit">要写入的数值,byte类型元素</param> 
        public static void FillMemoryEx(ref byte[] myArray, int newSize, byte myUnit)
        {
            int org_size = myArray.Length;
            // Array.Resize keeps the existing contents and replaces the caller's reference through
            // ref. Only indexes from the old length upward are filled: growing {1, 2} to 4 with
            // 0xFF gives {1, 2, 0xFF, 0xFF}, and shrinking just truncates.
            System.Array.Resize(ref myArray, newSize);
            for (int i = org_size; i < newSize; i++)
            {
                myArray[i] = myUnit;
            }
        }

        /// <summary> 
        /// 向byte数组的所有位置写入相同元素的值 
        /// </summary> 
        /// <param name="myArray">要向其写入的byte数组</param> 
        /// <param name="mySize">写入的byte元素的多少即大小</param> 
        /// <param name="myUnit">要写入的数值,byte类型元素</param> 
        public static void FillMemory(byte[] myArray, int inx, int mySize, byte myUnit)
        {
            // Fills mySize elements starting at index inx.
            for (int i = 0; i < mySize; i++)
            {
                myArray[inx + i] = myUnit;
            }
        }

        /// <summary>
        /// Hex string to byte[]
        /// </summary>
        /// <param name="hexString">Hex string</param>
        /// <returns></returns>
        public static byte[] HexStrToBytes(string hexString)
        {
            // The output is half the input length, so an odd trailing digit is dropped: "ABC"
            // gives {0xAB}. Input that fails isCheckHex returns an array of that length, still all
            // zero, instead of throwing.
            var tmp = new byte[hexString.Length / 2];
            if (isCheckHex(hexString))
            {
                for (int i = 0; i <= tmp.Length - 1; i++)
                    tmp[i] = System.Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return tmp;
        }

        public static int BCD2DEC(int x)
        {
            // Only the low byte is read, as two BCD digits: 0x47 → 4 * 10 + 7 = 47.
            return (((x & 0xf0) >> 4) * 10 + (x & 0x0f));
        }

        public static int DEC2BCD(int x)
        {
            // Tens go to the high nibble and units to the low one: 47 → 0x47. Tens above 9 no
            // longer form a BCD digit: 123 → (12 << 4) | 3 = 0xC3.
            return (x / 10) << 4 | x % 10;
        }

        public static int Bin2Dec(int binVal)
        {
            int outVal = 0;
            try
            {
                // Reads the hex digits of binVal as a decimal number: 0x47 (71) → "47" → 47. A
                // value whose hex form has a letter, such as 0x4A, or a negative value makes
                // ToInt32 throw, and 0 is returned.
                string convertInt = System.Convert.ToString(binVal, 16);
                outVal = System.Convert.ToInt32(convertInt);
                return outVal;
            }
            catch
            {
                return 0;
            }
        }

        public static string Bin2Dec(int binVal, int len)
        {
            string outVal = null;
            try
            {
                // Same conversion through Int16, formatted to at least two digits: 0x05 → "05".
                // Any failure gives "00".
                outVal = System.Convert.ToInt16(System.Convert.ToString(binVal, 16)).ToString("D2");
                return outVal;
            }
            catch
            {
                return "00";
            }
        }

        //验证是否为数字  
        public static bool validateNum(string P_str_num)
        {
            // The * quantifier lets the empty string pass.
            return Regex.IsMatch(P_str_num, "^[0-9]*$");
        }

        //验证是否为电话号码(国内)  
        public static bool validatePhone(string P_str_phone)
        {
            // Not anchored, so the pattern only has to appear somewhere in the input: "abc
            // 123-1234567 x" passes. The fax, postcode, e-mail and URL checks below work the same
            // way; validatePostCode accepts any input containing six consecutive digits.
            return Regex.IsMatch(P_str_phone, "\\d{3,4}-\\d{7,8}");
        }

        //验证是否为传真号码  
        public static bool validateFax(string P_str_fax)
        {
            return Regex.IsMatch(P_str_fax, "86-\\d{2,3}-\\d{7,8}");
        }

        //验证邮编  
        public static bool validatePostCode(string P_str_postcode)
        {
            return Regex.IsMatch(P_str_postcode, "\\d{6}");
        }

        //验证Email  
        public static bool validateEmail(string P_str_email)
        {
            return Regex.IsMatch(P_str_email, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
        }

        //验证Url  
        public static bool validateNAddress(string P_str_naddress)
        {
            return Regex.IsMatch(P_str_naddress, @"http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?");
        }

        /// <summary>
        /// 使用记事本显示文件内容
        /// </summary>
        /// <param name="filename"></param>
        public static void OpenNotepad(string filename)
        {
            // Starts Notepad with the file name as its command-line argument and returns without
            // waiting for it to close.
            System.Diagnostics.Process proc = new Process();
            proc.EnableRaisingEvents = false;
            proc.StartInfo.FileName = "Notepad";
            proc.StartInfo.Arguments = filename;
            proc.Start();

        }

        /// <summary>
        /// 批量修改文本字体
        /// </summary>
        /// <param name="aControl">修改字体的控件</param>
        /// <param name="fontsize">要修改的字体大小</param>
        public static void SetFontSize(Control aControl, int fontsize)
        {
            // Only direct children change, not their own children. Each child keeps its style,
            // unit and character set but takes the system default font family and the given size.
            foreach (Control ctl in aControl.Controls)
            {
                ctl.Font = new Font(SystemFonts.DefaultFont.FontFamily.Name
                , fontsize, ctl.Font.Style, ctl.Font.Unit, ctl.Font.GdiCharSet, ctl.Font.GdiVerticalFont);
            }
        }

        /// <summary>
        /// 禁用关闭按钮
        /// </summary>
        /// <param name="handle"></param>
        public static void DisableMenuItem(Int32 handle)
        {
            int hMenu;

            int icount;

            // Revert 0 gets the window's current system menu for changing. The last item is then
            // removed by position, so which command disappears depends on the menu's current
            // layout.
            hMenu = GetSystemMenu(handle, 0);

            icount = GetMenuItemCount(hMenu);

            RemoveMenu(hMenu, icount - 1, CommMsg.MF_BYPOSITION | CommMsg.MF_DISABLED);
        }

        /// <summary>
        /// 字节数组转整形
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static Int32 ByteArrayToInt(byte[] buffer, Int32 start, Int32 length)
        {
            Int32 result = 0;

            // Little-endian: byte i is shifted left by 8 * i, so {0x34, 0x12} with start 0 and
            // length 2 gives 0x1234. With four bytes, a last byte of 0x80 or more makes the result
            // negative.
            for (int i = 0; i < length; i++)
            {
                result += buffer[start + i] << (8 * i);
            }
            return result;
        }

        /// <summary>
        /// byte数组转换为字符串，直到遇到字符结束符
        /// </summary>
        /// <param name="buffer">源数组</param>
        /// <returns>转换的字符串</returns>
        public static string ByteArrayToString(byte[] buffer)
        {
            string result = "";
            for (int i = 0; i < buffer.Length; i++)
            {
                // Stops at the first zero byte, or at the end of the array if there is none. Each
                // byte becomes the char with the same code.
                if (buffer[i] == 0)
                    return result;
                result += Convert.ToChar(buffer[i]).ToString();
            }
            return result;
        }

        /// <summary>
        /// 带字符长度的byte数组转换为字符串
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string ByteArrayToString(byte[] buffer, int length)
        {
            string result = "";
            // Converts exactly length bytes from index 0, zero bytes included, with no check for a
            // terminator.
            for (int i = 0; i < length; i++)
            {
                result += Convert.ToChar(buffer[i]).ToString();
            }
            return result;
        }

        public static string ByteArrayToString(byte[] buffer, int start, int length)
        {
            string result = "";
            // Same as above but starting at start; the whole range must lie inside the array.
            for (int i = start; i < (start + length); i++)
            {
                result += Convert.ToChar(buffer[i]).ToString();
            }
            return result;
        }

        /// <summary>
        /// 字符串转byte数组
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public static byte[] StringToByteArray(string inString)
        {
            // Encoding.ASCII turns every character above 0x7F into '?'.
            return Encoding.ASCII.GetBytes(inString);
        }

        /// <summary>
        /// 根据制定的字符串长度转换为byte数组，不足的地方置为0xFF
        /// </summary>
        /// <param name="inString"></param>
        /// <param name="arrayLength"></param>
        /// <returns></returns>
        public static byte[] StringToByteArray(string inString, int arrayLength)
        {
            int copyLength = 0;
            var outBuffer = new byte[arrayLength];    // 注意：数组空间一开始被都初始化为0

            System.Array.Clear(outBuffer, 0, outBuffer.Length);
            // The buffer is filled with 0xFF and then overwritten by the encoded text: "AB" with
            // arrayLength 4 gives 41 42 FF FF. The copy length counts characters, not encoded
            // bytes, and is capped at arrayLength. If the default encoding produces more bytes
            // than characters, only the first copyLength bytes are copied.
            copyLength = inString.Length;

            if (copyLength > arrayLength)
                copyLength = arrayLength;

            FillMemory(outBuffer, outBuffer.Length, (byte)0xFF);
            Array.ConstrainedCopy(System.Text.Encoding.Default.GetBytes(inString), 0, outBuffer, 0, copyLength);
            return outBuffer;
        }

        /// <summary>
        /// 检查字符串的子字符串的个数
        /// </summary>
        /// <param name="SubStr">子字符串</param>
        /// <param name="MyString">母字符串</param>
        /// <returns>字符串的子字符串的个数</returns>
        public static int Pos(string SubStr, string MyString)
        {
            // SubStr is escaped, so it is matched literally and without regard to case, and
            // matches do not overlap: Pos("aa", "AAAA") is 2. An empty SubStr matches at every
            // position, giving MyString.Length + 1.
            var tmpRegex = new Regex(Regex.Escape(SubStr), RegexOptions.IgnoreCase);
            return tmpRegex.Matches(MyString).Count;
        }

        /// <summary>
        /// 查找一特定名称的文本框
        /// </summary>
        /// <param name="ctrls"></param>
        /// <param name="ControlName"></param>
        /// <returns></returns>
        private static object FindControlByName(Control.ControlCollection ctrls, string ControlName)
        {
            object result = null;
            // Depth-first search in which only UserControl instances are compared by name,
            // ignoring case. Every control, including a UserControl that does not match, is
            // searched through its own Controls. The first hit ends the search at each level, and
            // null means no match.
            foreach (Control ctrl in ctrls)
            {
                if (ctrl is UserControl)
                {
                    if (ctrl.Name.ToUpper() == ControlName.ToUpper())
                    {
                        result = ctrl;
                        break;
                    }
                }
                result = FindControlByName(ctrl.Controls, ControlName);
                if (result != null)
                    break;
            }
            return result;
        }

        public static void MyFindControl(Control.ControlCollection ctrls, string ControlName, ref object obj)
        {
            // Runs FindControlByName and hands back its result, null when nothing matched, through
            // obj.
            obj = FindControlByName(ctrls, ControlName);
        }

        public static void AppendLog(string content)
        {
            // The directory is created before the try, so a failure there reaches the caller;
            // failures while writing, inside the try, are ignored.
            var logPath = System.Windows.Forms.Application.StartupPath + "\\Logs";
            if (!System.IO.Directory.Exists(logPath))
                System.IO.Directory.CreateDirectory(logPath);
            string logFile = logPath + "\\" + System.DateTime.Now.ToString("yyyyMMdd") + ".log";
            try
            {
                // One file per day, opened for appending with FileShare.Read so other readers can
                // open it during the write.
                using (var fsWrite = new FileStream(logFile, FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                    using (var swWrite = new StreamWriter(fsWrite))
                    {
                        // Month and day are zero-padded by taking the last two characters of "0" +
                        // value: 3 → "03" → "03", 12 → "012" → "12". The line written is the date
                        // and time, a comma, then content.
                        string strMonth = "0" + System.DateTime.Now.Month.ToString();
                        strMonth = strMonth.Substring(strMonth.Length - 2, 2);
                        string strDay = "0" + System.DateTime.Now.Day.ToString();
                        strDay = strDay.Substring(strDay.Length - 2, 2);
                        string tmpDateTime = System.DateTime.Now.Year.ToString() + "/" + strMonth + "/" + strDay + System.DateTime.Now.ToString(" HH:mm:ss");
                        swWrite.WriteLine(string.Format("{0},{1}", tmpDateTime, content));
                    }
                }
            }
            catch (Exception)
            { }
        }

        public static void MyConsolewrite(string soruce, string MyMessage)
        {
            // With the debug flag set, the message also goes to an hourly file through
            // WriteEvenLog with type "MyConsolewrite". The console line is written in every case.
            if (clHamsConfig.bDebugWriteLog)//debug 時 log
            {
                WriteEvenLog("MyConsolewrite", soruce, MyMessage);
            }
            Console.WriteLine("{0},{1},{2}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), soruce, MyMessage);
        }

        public static void WriteEvenLog(string type, string source, string content)
        {
            try
            {
                // The file name is the type followed by date and hour, so each type gets a new
                // file every hour, in a "Log" folder (AppendLog uses "Logs"). Every exception
                // here, directory creation included, is swallowed.
                var strToday = System.DateTime.Now.ToString("yyyyMMdd_HH");
                var logPath = System.Windows.Forms.Application.StartupPath + "\\Log";
                if (!System.IO.Directory.Exists(logPath))
                    System.IO.Directory.CreateDirectory(logPath);
                string logFile = logPath + "\\" + type + strToday + ".log";
                FileStream fs;
                if (File.Exists(logFile))
                {
                    fs = new FileStream(logFile, FileMode.Append);
                }
                else
                {
                    fs = new FileStream(logFile, FileMode.CreateNew);
                }
                var sw = new StreamWriter(fs);
                // Line format: "[source] ", then DateTime.Now in the current culture's default
                // format, two spaces, then content.
                sw.WriteLine("[" + source + "] " + System.DateTime.Now.ToString() + "  " + content);
                sw.Flush();
                sw.Close();
                fs.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
