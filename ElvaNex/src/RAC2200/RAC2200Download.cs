/*
 * Pushes access-control settings to one controller through the RAC2000DLL library, on a background
 * thread that the constructor starts. DownloadNow opens a channel and then reads four flag
 * characters of DownloadTag to pick which phases to send: time sections, week table, holidays and
 * cards. EEPROM and RAM blocks go through DownloadData in 240-byte chunks with retries. Cards are
 * either added and deleted one at a time, or written as a packed record image followed by a card
 * count. Progress, CardDownloadOK and the timestamped log from AppendTxtLog report the result, and
 * stop() clears bStarted, which the retry and card loops poll. UpdateXML marks failed cards, or a
 * whole failed batch, in a per-deployment DLAuth XML file, while SetSysVar and GetSysVar are
 * separate static helpers for named values in an XML file beside the executable.
 */
using System;
using System.Net.Sockets;
using System.Collections;
using System.IO;
using RAC2000DLL = SDKLibrary.THDACS;
using System.Windows.Forms;
using System.Xml;
using System.Data;

namespace ElvaNex.RAC2200
{
    /// <summary>
    /// Each instance handles one download to one controller, and creating it starts the work, so
    /// callers construct it, poll Progress and CardDownloadOK, and may call stop().
    /// </summary>
    public class RAC2200Download
    {
        /// <summary>
        /// Timeout passed to every DLL call made with racHandle once the channel is open.
        /// </summary>
        const int TIMEOUT = 5000;
        /// <summary>
        /// Largest block that DownloadData sends in a single SetEEData or SetRAMData call.
        /// </summary>
        const int MAXBUFFER = 240;
        /// <summary>
        /// Number of attempts each block write, card add or delete, and count read or write gets
        /// before its last error code is returned.
        /// </summary>
        const int TRYCOUNT = 5;
        /// <summary>
        /// Card record size in controller RAM for RAC-2000G: 5 packed card-ID bytes, 2 packed
        /// password bytes and a status byte.
        /// </summary>
        const int CARDLENG = 8;
        /// <summary>
        /// Record size for every other device type: ASCII card ID with ':' and the packed password
        /// in 14 bytes, then time index and status.
        /// </summary>
        const int CARDLENP = CARDLENG * 2;  //16
        /// <summary>
        /// SetSysVar and GetSysVar read and write this XML file in the startup folder.
        /// </summary>
        internal static readonly string ConfigFile = "HAMS.INI";
        internal static readonly string ConfigPath = Application.StartupPath;
        /// <summary>
        /// Device description and the data to send, read by the constructor and by the download
        /// thread.
        /// </summary>
        Rac2000Info _rac2000;
        /// <summary>
        /// Filled by OpenChannel in DownloadNow and then used by AddCard, DelCard, GetCardCount and
        /// SetCardCount; it is 0 until then.
        /// </summary>
        uint racHandle;
        string DeviceTag;
        /// <summary>
        /// Set true only by DownloadNow at the end of the card phase. It stays false when flag 3 is
        /// off, when DoorCard is null, when a full-mode write fails, or when stop() interrupts the
        /// full-mode loop.
        /// </summary>
        public volatile bool CardDownloadOK;

        System.Threading.Thread thrDownload;
        /// <summary>
        /// Cleared by stop(); DownloadData and both card loops check it so they can end early.
        /// </summary>
        bool bStarted = false;
        /// <summary>
        /// Written by the download thread in steps from 0 to 100 and read by other threads, hence
        /// volatile.
        /// </summary>
        public volatile int Progress;
        byte[] cAgentCode = new byte[3];

        public delegate void AppLogCallback(string loginfo);
        /// <summary>
        /// Handlers added through onAppLog. AppendTxtLog calls them with each timestamped line
        /// after writing that line to the file.
        /// </summary>
        AppLogCallback d;
        public event AppLogCallback onAppLog
        {
            add { d += value; }
            remove { d -= value; }
        }
        /// <summary>
        /// Captures the shared agent code, builds DeviceTag and starts the download thread at once,
        /// so a new instance is already running when the constructor returns. DeviceTag is built
        /// before Start because DownloadNow logs with it from its first line.
        /// </summary>
        public RAC2200Download(Rac2000Info  rac2000)
        {
            byte[] cAgentCode1 = new byte[3];
            MultiLanguage.HDLanguageResource.AppName = "ElvaNex";
            CardDownloadOK = false;
            cAgentCode = CommLibrary.clHamsInfo.cAgentCode;
            _rac2000 = rac2000;
            // This hacSetAgentCode call is made before any channel exists, with node 0, handle 0
            // and timeout 0. RAC-2200 gets the shared agent code and other types get three zero
            // bytes.
            if (rac2000.DeviceType == "RAC-2200")
            {
                RAC2000DLL.hacSetAgentCode(0, cAgentCode, 3,
                    (uint)0, 0);
            }
            else
            {
                cAgentCode1 = new byte[3];
                RAC2000DLL.hacSetAgentCode(0, cAgentCode1, 3,
                    (uint)0, 0);
            }
            DeviceTag = string.Format("{0} ({1},{2},{3}:{4},{5}) ",
             MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_001", MessageResource.ResourceManager.GetString("STR_Rac2000Download_001")),
                                        _rac2000.DeviceType,
                                        _rac2000.DeviceName,
                                        _rac2000.IPCom,
                                        _rac2000.PortBandrate,
                                        _rac2000.DeviceID);

            // bStarted must be true before the thread runs, or DownloadData and the card loops
            // would treat the download as already stopped.
            bStarted = true;
            Progress = 0;
            thrDownload = new System.Threading.Thread(DownloadNow);
            thrDownload.Start();
        }
        /// <summary>
        /// bStarted is cleared before Abort so that any loop still running sees the stop request.
        /// The stop is logged before the thread is interrupted.
        /// </summary>
        public void stop()
        {
            bStarted = false;
            AppendTxtLog(string.Format("{0} {1}.", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_002", MessageResource.ResourceManager.GetString("STR_Rac2000Download_002"))));
            thrDownload.Abort();
            thrDownload = null;
        }
        /// <summary>
        /// Copies each character's code as one byte and pads with 0xFF up to minLen, so the result
        /// is never shorter than strData. With minLen 0, as in the card image, there is no padding:
        /// "123456:" gives 7 bytes. A character above 255 makes Convert.ToByte throw.
        /// </summary>
        byte[] GetByteData(string strData, int minLen)
        {
            byte[] dataBuf = new byte[(strData.Length < minLen) ? minLen : strData.Length];
            for (int i = 0; i < strData.Length; i++)
            {
                dataBuf[i] = Convert.ToByte(strData[i]);
            }
            for (int i = strData.Length; i < minLen; i++)
            {
                dataBuf[i] = 0xFF;
            }
            return dataBuf;
        }
        /// <summary>
        /// Packs a digit string two digits per byte, with the first digit in the high nibble. An
        /// odd final digit gets 0x0F as its low nibble, and the result is padded with 0xFF up to
        /// minLen. For example, "12345" with minLen 5 gives 12 34 5F FF FF.
        /// </summary>
        byte[] GetZipData(string strData, int minLen)
        {
            int len = strData.Length / 2;
            // Rounds up so an odd-length string still gets a byte for its last digit.
            if (strData.Length % 2 > 0) len++;
            byte[] dataBuf = new byte[(len < minLen) ? minLen : len];
            for (int i = 0; i < len; i++)
            {
                try
                {
                    // Each character is parsed as a one-character decimal number. Anything other
                    // than 0–9 makes the parse throw, and the catch turns that byte into 0xFF.
                    if (i * 2 + 1 < strData.Length)
                        dataBuf[i] = Convert.ToByte((Convert.ToByte((strData[i * 2]).ToString()) << 4) | (Convert.ToByte(strData[i * 2 + 1].ToString()) & 0x0f));
                    else
                        dataBuf[i] = Convert.ToByte((Convert.ToByte((strData[i * 2]).ToString()) << 4) | 0x0f);

                }
                catch
                {
                    dataBuf[i] = 0xFF;
                }
            }
            for (int i = len; i < minLen; i++)
            {
                dataBuf[i] = 0xFF;
            }
            return dataBuf;
        }

        /// <summary>
        /// Sends cEEData in 240-byte chunks, and each chunk gets up to TRYCOUNT attempts. For
        /// example, 500 bytes go as chunks of 240, 240 and 20. The address moves forward only after
        /// a chunk succeeds. A chunk that fails on every attempt ends it with that attempt's code, or -99 if stop()
        /// was seen after a failed attempt.
        /// </summary>
        int DownloadData(int iNodeID, byte[] cEEData, int iEEAddr, int iEELen, uint hComm, int iTimeout, bool bEE)
        {
            int iRet = 0;
            // Chunk count rounded up: 500 bytes gives 2 full chunks plus 1 for the remaining 20.
            int i = iEELen / MAXBUFFER;
            if (iEELen % MAXBUFFER > 0) i++;
            for (int j = 0; j < i; j++)
            {
                // A fresh zeroed buffer for each chunk. Only updateLen bytes are filled, so the
                // tail of a short last chunk is zeros.
                byte[] dataBuf = new byte[MAXBUFFER];
                // A full chunk unless this is the last one: for 500 bytes, chunk 2 gets 500 - 480
                // = 20.
                int updateLen = (iEELen > (j + 1) * MAXBUFFER) ? MAXBUFFER : iEELen - j * MAXBUFFER;
                // The source offset in cEEData and the device address iEEAddr advance by the same
                // amount per chunk, so byte n of the data lands at the start address plus n.
                Array.Copy(cEEData, j * MAXBUFFER, dataBuf, 0, updateLen);
                for (int k = 0; k < TRYCOUNT; k++)
                {
                    if (bEE)
                    {
                        iRet = RAC2000DLL.SetEEData(iNodeID, dataBuf, iEEAddr, updateLen, hComm, iTimeout);
                    }
                    else
                    {
                        // RAM writes go through SetRAMData16 when the 240-byte window from iEEAddr
                        // reaches past the last byte of one of four 0x8000-sized banks (32767,
                        // 65535, 98303, 131071). For example, the card image starts at 3232, so in
                        // a long enough image chunk 123 starts at 32752 and its window ends at
                        // 32991, crossing 32767.
                        if ((iEEAddr < (1 * (0x8000)) && (iEEAddr + MAXBUFFER) > (32767 + (0 * 0x8000))) ||
                         (iEEAddr < (2 * (0x8000)) && (iEEAddr + MAXBUFFER) > (32767 + (1 * 0x8000))) ||
                         (iEEAddr < (3 * (0x8000)) && (iEEAddr + MAXBUFFER) > (32767 + (2 * 0x8000))) ||
                         (iEEAddr < (4 * (0x8000)) && (iEEAddr + MAXBUFFER) > (32767 + (3 * 0x8000))))
                        {
                            iRet = SetRAMData16(iNodeID, dataBuf, iEEAddr, updateLen, hComm, iTimeout);
                        }
                        else
                        {
                            iRet = RAC2000DLL.SetRAMData(iNodeID, dataBuf, iEEAddr, updateLen, hComm, iTimeout);                            
                        }

                    }
                    // A success moves the device address forward by the bytes just written and
                    // stops retrying. A failed attempt repeats at the same address.
                    if (iRet == 0)
                    {
                        iEEAddr += updateLen;
                        break;
                    }
                    // Only the last failed attempt is logged, with its error code, attempt index
                    // and chunk index.
                    if (k == TRYCOUNT - 1)
                        AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}, {5}:{6}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_021", MessageResource.ResourceManager.GetString("STR_Rac2000Download_021")), iRet, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_022", MessageResource.ResourceManager.GetString("STR_Rac2000Download_022")), k, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_023", MessageResource.ResourceManager.GetString("STR_Rac2000Download_023")), j));
                    // Checked only after a failed attempt, so stop() ends a chunk that is failing
                    // but not one that is succeeding.
                    if (!bStarted) return -99;


                }
                // A chunk that used up its attempts ends the whole transfer, and later chunks are
                // not sent.
                if (iRet != 0)
                    return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Ignores the passed length and writes all 240 bytes of buf as fifteen 16-byte SetRAMData
        /// calls at iEEAddr, iEEAddr+16 and so on, returning the first nonzero code at once. Bytes
        /// past the real data are the zeros DownloadData left in the buffer. With the card image at
        /// 3232, a multiple of 16, one piece ends exactly at 32767 and the next starts at 32768.
        /// </summary>
        int SetRAMData16(int iNodeID, byte[] buf, int iEEAddr, int iCurrentLen, uint hComm, int iTimeout)
        {
            iCurrentLen = CARDLENP; //16
            int ret = -1;
            byte[] cEEData = new byte[CARDLENP];
            int j = 0;
            for (int i = iEEAddr; i < iEEAddr + MAXBUFFER; i += CARDLENP)
            {
                Array.Copy(buf, j, cEEData, 0, CARDLENP);
                ret = RAC2000DLL.SetRAMData(iNodeID, cEEData, i, iCurrentLen, hComm, iTimeout);
                if (ret != 0) return ret;
                j += CARDLENP;
            }
            return ret;
        }
        /// <summary>
        /// Adds one card, using AddZCard without a time index for RAC-2000G (compared
        /// case-insensitively) and AddCard with timeIndex otherwise. A success is logged with the
        /// attempt index and the status in hex. After TRYCOUNT failures, the last code is logged
        /// and returned.
        /// </summary>
        int AddCard(int iNodeID, string DeviceType, NormalCard aCard)
        {
            int iRet = -1;

            for (int i = 0; i < TRYCOUNT; i++)
            {
                if (DeviceType.ToUpper().Equals("RAC-2000G"))
                    iRet = RAC2000DLL.AddZCard(iNodeID, aCard.CardID, aCard.CardID.Length,
                                                                   aCard.Password, aCard.Password.Length,
                                                                   (char)aCard.status,
                                                                   racHandle,
                                                                   TIMEOUT);
                else
                    iRet = RAC2000DLL.AddCard(iNodeID, aCard.CardID, aCard.CardID.Length,
                                                   aCard.Password, aCard.Password.Length,
                                                   aCard.timeIndex, (char)aCard.status,
                                                   racHandle,
                                                   TIMEOUT);
                if (iRet == 0)
                {
                    AppendTxtLog(string.Format("{0} {1} {2}:{5} ,{3}:{4}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_017", MessageResource.ResourceManager.GetString("STR_Rac2000Download_017")), aCard.CardID, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_022", MessageResource.ResourceManager.GetString("STR_Rac2000Download_022")), i, aCard.status.ToString("X2")));
                    return iRet;
                }
                if (i == TRYCOUNT - 1)
                    AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_017", MessageResource.ResourceManager.GetString("STR_Rac2000Download_017")), MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_016", MessageResource.ResourceManager.GetString("STR_Rac2000Download_016")), iRet, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_022", MessageResource.ResourceManager.GetString("STR_Rac2000Download_022")), i));
            }
            return iRet;
        }

        /// <summary>
        /// Follows the same retry and logging pattern as AddCard, with DelZCard for RAC-2000G and
        /// DelCard otherwise. Only the card ID and its length are sent.
        /// </summary>
        int DelCard(int iNodeID, string DeviceType, NormalCard aCard)
        {
            int iRet = -1;

            for (int i = 0; i < TRYCOUNT; i++)
            {
                if (DeviceType.ToUpper().Equals("RAC-2000G"))
                    iRet = RAC2000DLL.DelZCard(iNodeID, aCard.CardID, aCard.CardID.Length,
                    racHandle,
                    TIMEOUT);
                else
                    iRet = RAC2000DLL.DelCard(iNodeID, aCard.CardID, aCard.CardID.Length,
                     racHandle,
                     TIMEOUT);

                if (iRet == 0)
                {
                    AppendTxtLog(string.Format("{0} {1} {2}:{5} ,{3}:{4}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_015", MessageResource.ResourceManager.GetString("STR_Rac2000Download_015")), aCard.CardID, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_022", MessageResource.ResourceManager.GetString("STR_Rac2000Download_022")), i, aCard.status.ToString("X2")));
                    return iRet;
                }
                if (i == TRYCOUNT - 1)
                    AppendTxtLog(string.Format("{0} {1},{2}:{3}, {4}:{5}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_015", MessageResource.ResourceManager.GetString("STR_Rac2000Download_015")), MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_016", MessageResource.ResourceManager.GetString("STR_Rac2000Download_016")), iRet, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_022", MessageResource.ResourceManager.GetString("STR_Rac2000Download_022")), i));
            }
            return iRet;
        }

        /// <summary>
        /// Reads the stored card count with GetEEData into cEEData and decodes the first two bytes
        /// big-endian, so 01 2C gives 300. If every attempt fails, icount stays 0 and the last
        /// error code is returned.
        /// </summary>
        int GetCardCount(int iNodeID, out int icount)
        {
            int iRet = -1;
            int iAddr = 0;
            icount = 0;
            for (int i = 0; i < TRYCOUNT; i++)
            {
                byte[] cEEData = new byte[10];
                iRet = RAC2000DLL.GetEEData(iNodeID, cEEData, ref iAddr,  48, 2, racHandle, TIMEOUT);
                if (iRet == 0)
                {
                    icount = cEEData[0] * 256 + cEEData[1];
                    return iRet;
                }
                if (i == TRYCOUNT - 1)
                    AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}", DeviceTag,  MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_024", MessageResource.ResourceManager.GetString("STR_Rac2000Download_024")), iRet,  MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_022", MessageResource.ResourceManager.GetString("STR_Rac2000Download_022")), i));
            }
            return iRet;
        }
        /// <summary>
        /// Writes the count big-endian into two bytes at EE address 48, so 300 becomes 01 2C. A
        /// count of 65536 or more makes Convert.ToByte throw before any write. Returns 0 on the
        /// first success, otherwise the last code after TRYCOUNT attempts.
        /// </summary>
        int SetCardCount(int iNodeID, int icount)
        {
            int iRet = -1;
            for (int i = 0; i < TRYCOUNT; i++)
            {
                byte[] cEEData = new byte[10];
                cEEData[0] = Convert.ToByte(icount >> 8);
                cEEData[1] = Convert.ToByte(icount & 0xFF);
                iRet = RAC2000DLL.SetEEData(iNodeID, cEEData, 48, 2, racHandle, TIMEOUT);
                if (iRet == 0)
                {
                    return iRet;
                }
                if (i == TRYCOUNT - 1)
                    AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}", DeviceTag,  MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_025", MessageResource.ResourceManager.GetString("STR_Rac2000Download_025")), iRet,  MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_022", MessageResource.ResourceManager.GetString("STR_Rac2000Download_022")), i));
            }
            return iRet;
        }
        /// <summary>
        /// Appends one line, a timestamp then a comma and the content, to Logs\yyyyMMdd.log under
        /// the startup folder, so each day gets its own file. The same line is then passed to
        /// onAppLog handlers. Returns false if opening, writing or a handler throws. The Logs
        /// folder is created before the try, so a failure there reaches the caller.
        /// </summary>
        bool AppendTxtLog(string content)
        {
            string sPath = System.Windows.Forms.Application.StartupPath + "\\Logs";
            if (!System.IO.Directory.Exists(sPath)) System.IO.Directory.CreateDirectory(sPath);
            string sFile = sPath + "\\" + System.DateTime.Now.ToString("yyyyMMdd") + ".log";

            try
            {
                // FileShare.Read lets other readers open the log while it is held for appending.
                System.IO.FileStream aFile = new System.IO.FileStream(sFile, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                System.IO.StreamWriter sw = new System.IO.StreamWriter(aFile);
                try
                {
                    // Zero-pads by prefixing "0" and keeping the last two characters: month 3
                    // gives "03", and month 12 gives "012" and then "12".
                    string strMonth = "0" + System.DateTime.Now.Month.ToString();
                    strMonth = strMonth.Substring(strMonth.Length - 2, 2);
                    string strDay = "0" + System.DateTime.Now.Day.ToString();
                    strDay = strDay.Substring(strDay.Length - 2, 2);
                    string strToday = System.DateTime.Now.Year.ToString() + "/" + strMonth + "/" + strDay + System.DateTime.Now.ToString(" HH:mm:ss");
                    sw.WriteLine(strToday + "," + content);
                }
                finally
                {
                    // Closed in finally so the file is released even when WriteLine throws.
                    sw.Close();
                    aFile.Close();
                }
                // Handlers run only after the file write succeeded. The time is read again here,
                // so their timestamp can be a second later than the file line.
                if (d != null)
                {
                    string strMonth = "0" + System.DateTime.Now.Month.ToString();
                    strMonth = strMonth.Substring(strMonth.Length - 2, 2);
                    string strDay = "0" + System.DateTime.Now.Day.ToString();
                    strDay = strDay.Substring(strDay.Length - 2, 2);
                    string strToday = System.DateTime.Now.Year.ToString() + "/" + strMonth + "/" + strDay + System.DateTime.Now.ToString(" HH:mm:ss");
                    d(strToday + "," + content);
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Stores Value as the text of DealerCode/VarName. It creates the document with a
        /// DealerCode root when the file is missing and adds the element when absent, then saves
        /// the whole document. Returns false, writing nothing, when an existing file lacks a
        /// DealerCode root or when loading or saving throws.
        /// </summary>
        public static bool SetSysVar(string VarName, string Value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver keeps Load from fetching external resources referenced by the
                // file.
                doc.XmlResolver = null;
                System.Xml.XmlElement root = null;
                string strfile = ConfigPath + "\\" + ConfigFile;
                if (!System.IO.File.Exists(ConfigPath + "\\" + ConfigFile))
                {
                    XmlDeclaration xmldecl;
                    xmldecl = doc.CreateXmlDeclaration("1.0", null, "yes");
                    root = doc.CreateElement("DealerCode");
                    doc.AppendChild(root);
                }
                else
                {
                    doc.Load(ConfigPath + "\\" + ConfigFile);
                    root = (XmlElement) doc.SelectSingleNode("DealerCode");
                    if (root == null)
                    {
                        return false;
                    }
                }

                // VarName goes into the XPath and the element name as it is, so a name that is not
                // a valid XML name makes a call throw and the method return false.
                XmlElement xel = (XmlElement)doc.SelectSingleNode("DealerCode/" + VarName);
                if (xel == null)
                {
                    xel = doc.CreateElement(VarName);
                    root.AppendChild(xel);
                }
                xel.InnerText = Value;
                // Save needs the folder to exist before it can write the file.
                if (!System.IO.Directory.Exists(ConfigPath)) System.IO.Directory.CreateDirectory(ConfigPath);
                doc.Save(ConfigPath + "\\" + ConfigFile);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }

        }
        /// <summary>
        /// Returns the text of DealerCode/VarName. A missing file or element sets value to empty
        /// and returns false. An exception returns false and leaves value as the caller passed it.
        /// </summary>
        public static bool GetSysVar(string VarName, ref string value)
        {
            try
            {
                if (!System.IO.File.Exists(ConfigPath + "\\" + ConfigFile))
                {
                    value = "";
                    return false;
                }
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(ConfigPath + "\\" + ConfigFile);
                XmlElement xel = (XmlElement)doc.SelectSingleNode("DealerCode/" + VarName);
                if (xel == null)
                {
                    value = "";
                    return false;
                }
                value = xel.InnerText;
                return true;
            }
            catch (Exception e)
            {
                return false;

            }

        }
        /// <summary>
        /// Runs on the download thread. Enabled phases run in a fixed order, and each must succeed
        /// before the next; a failure logs and returns. The inner finally closes the channel once
        /// it is open, and the outer finally logs completion and sets Progress to 100 on every
        /// exit, including early returns.
        /// </summary>
        private void DownloadNow()
        {
            AppendTxtLog(string.Format("{0} {1}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_003", MessageResource.ResourceManager.GetString("STR_Rac2000Download_003"))));
            Progress = 0;
            try
            {
                // DownloadTag needs at least four flag characters, one per phase. A shorter tag
                // ends the run before any channel is opened.
                if (_rac2000.DownloadTag.Length < 4)
                {
                    return;
                }
                racHandle = 0;
                int iRet = -1;
                int iTimeout = TIMEOUT;
                int iNodeID = 0;
                // Up to three attempts to open the channel; each failed attempt is logged with its
                // code and attempt index.
                for (int j = 0; j < 3; j++)
                {
                    iRet = RAC2000DLL.OpenChannel(_rac2000.IPCom, _rac2000.PortBandrate, ref racHandle);
                    if (iRet == 0)
                    {
                        // For RAC-2200, the first three bytes of the shared agent code are sent to
                        // the device on the new handle. If that fails, the user is told, the
                        // channel is closed and iRet is forced to 1 so the check below takes the
                        // failure path.
                        if (_rac2000.DeviceType == "RAC-2200")
                        {
                            byte[] bAgentCode1 = new byte[280];
                            bAgentCode1 = CommLibrary.clHamsInfo.cAgentCode;
                            int len = 3;
                            iRet = RAC2000DLL.hacSetAgentCode(_rac2000.DeviceID, bAgentCode1, len, racHandle, iTimeout);

                                if (iRet != 0)
                                {
                                    MessageBox.Show("[" + _rac2000.DeviceName + "]: Agent Code Error! Please re-connect!");
                                    RAC2000DLL.CloseChannel(racHandle);
                               
                                    iRet=1;
                                }
                        }
                        else
                        {
                            // Other device types get three zero bytes with handle 0, as in the
                            // constructor.
                            byte[] cAgentCode1 = new byte[3];
                            RAC2000DLL.hacSetAgentCode(0, cAgentCode1, 3,
                                          (uint)0, 0);
                        }
                        // Leaves the loop after any successful open, whether or not the agent-code
                        // step succeeded.
                        break;
                    }
                    AppendTxtLog(string.Format("{0} {1}:{2}, {3}:{4}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_004", MessageResource.ResourceManager.GetString("STR_Rac2000Download_004")), iRet, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_005", MessageResource.ResourceManager.GetString("STR_Rac2000Download_005")), j));
                }
                Progress = 5;
                // The whole batch is marked failed by passing DoorCard[0] with the sentinel ID
                // "FFFFF" to UpdateXML. The empty catch also absorbs a null or empty DoorCard.
                if (iRet != 0)
                {
                    AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_004", MessageResource.ResourceManager.GetString("STR_Rac2000Download_004")), iRet));

                    try
                    {
                        NormalCard bCard;
                        bCard = _rac2000.DoorCard[0];
                        bCard.CardID = "FFFFF";
                        UpdateXML(bCard, _rac2000.DeploydevieID);
                    }
                    catch
                    {
                    }
                    return;
                }
                // Everything from here runs with an open channel, which the finally below closes.
                try
                {
                    // Flag 0: time sections, written to EE address 2048.
                    if (_rac2000.DownloadTag[0] == '1')
                    {
                        iRet = DownloadData(_rac2000.DeviceID, _rac2000.TimeSec, 2048,
                            _rac2000.TimeSec.Length, racHandle, iTimeout, true);
                        if (iRet != 0)
                        {
                            AppendTxtLog(string.Format("{0}  {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_006", MessageResource.ResourceManager.GetString("STR_Rac2000Download_006")), iRet));
                            return;
                        }
                        AppendTxtLog(string.Format("{0}  {1}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_007", MessageResource.ResourceManager.GetString("STR_Rac2000Download_007"))));
                        Progress = 10;
                    }
                    Progress = 15;
                    // Flag 1: week table, written to EE address 256.
                    if (_rac2000.DownloadTag[1] == '1')
                    {
                        iRet = DownloadData(_rac2000.DeviceID, _rac2000.Week , 256,
                            _rac2000.Week.Length, racHandle, iTimeout, true);
                        if (iRet != 0)
                        {
                            AppendTxtLog(string.Format("{0}  {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_008", MessageResource.ResourceManager.GetString("STR_Rac2000Download_008")), iRet));
                            return;
                        }
                        AppendTxtLog(string.Format("{0}  {1}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_009", MessageResource.ResourceManager.GetString("STR_Rac2000Download_009"))));
                        Progress = 20;
                    }
                    Progress = 25;
                    // Flag 2: the holiday data is written twice, first at 3072 and then at 3072 +
                    // 300 = 3372.
                    if (_rac2000.DownloadTag[2] == '1')
                    {
                        iRet = DownloadData(_rac2000.DeviceID, _rac2000.Holiday, 3072,
                            _rac2000.Holiday.Length, racHandle, iTimeout, true);
                        if (iRet != 0)
                        {
                            AppendTxtLog(string.Format("{0}  {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_010", MessageResource.ResourceManager.GetString("STR_Rac2000Download_010")), iRet));
                            return;
                        }
                        AppendTxtLog(string.Format("{0}  {1}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_011", MessageResource.ResourceManager.GetString("STR_Rac2000Download_011"))));
                        Progress = 30;
                        iRet = DownloadData(_rac2000.DeviceID, _rac2000.Holiday, 3072 +
                            300, _rac2000.Holiday.Length, racHandle, iTimeout, true);
                        if (iRet != 0)
                        {
                            AppendTxtLog(string.Format("{0}  {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_010", MessageResource.ResourceManager.GetString("STR_Rac2000Download_010")), iRet));
                            return;
                        }
                        AppendTxtLog(string.Format("{0}  {1}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_011", MessageResource.ResourceManager.GetString("STR_Rac2000Download_011"))));

                    }
                    Progress = 35;
                    //先取卡片下數
                    if (_rac2000.DownloadTag[3] == '1')
                    {
                        // Flag 3: cards. The controller's current count is read first into
                        // iNodeID, which from here holds that count, and a read failure ends the
                        // download.
                        iRet = GetCardCount(_rac2000.DeviceID, out iNodeID);
                        if (iRet != 0)
                        {
                            AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_012", MessageResource.ResourceManager.GetString("STR_Rac2000Download_012")), iRet));
                            return;
                        }
                        if (_rac2000.AllDownload)//全部下載
                        {
                            // When the device already holds cards, the count at EE address 48 is
                            // zeroed and the old records at RAM 3232 are overwritten with zeros.
                            // For 100 cards on a 16-byte type that is 1600 bytes, sent as six
                            // 240-byte chunks and one of 160.
                            if (iNodeID > 0)
                            {
                                byte[] tempBuf = new byte[2];
                                iRet = DownloadData(_rac2000.DeviceID, tempBuf, 48, tempBuf.Length, racHandle, iTimeout, true);
                                byte[] outBuf;
                                if (_rac2000.DeviceType.ToUpper().Equals("RAC-2000G"))
                                    outBuf = new byte[iNodeID * CARDLENG];//用3大類密碼原建檔，8=memery長度 相對於2000G 16
                                else
                                    outBuf = new byte[iNodeID * CARDLENP]; //相對於RAC-2000的長度
                                // The zero-fill runs only if clearing the count succeeded. Either
                                // failure marks the batch failed in the XML, but the card phase
                                // still goes on.
                                if (iRet == 0)
                                    iRet = DownloadData(_rac2000.DeviceID, outBuf, 3072 + 160, outBuf.Length, racHandle, iTimeout, false);
                                if (iRet != 0)
                                {
                                    AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_013", MessageResource.ResourceManager.GetString("STR_Rac2000Download_013")), iRet));
                                    try
                                    {
                                        NormalCard bCard ;
                                        bCard = _rac2000.DoorCard[0];
                                        bCard.CardID = "FFFFF";
                                        UpdateXML(bCard, _rac2000.DeploydevieID);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    AppendTxtLog(string.Format("{0} {1}.", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_014", MessageResource.ResourceManager.GetString("STR_Rac2000Download_014"))));

                                }
                            }
                        }
                        // Card transfers share the remaining 55 points of Progress, added per card
                        // with integer division: 20 cards add 2 each, and with more than 55 cards
                        // each adds 0.
                        Progress = 40;

                        if (_rac2000.DoorCard != null)
                        {
                            // Incremental mode: each card is deleted or added on its own, with its
                            // own retries.
                            if (!_rac2000.AllDownload)
                            {
                                String BeforeCard = string.Empty;
                                String BeforesSt = string.Empty;
                              
                                ArrayList _list = new ArrayList();
                                _list.Clear();
                                foreach (NormalCard bCard in _rac2000.DoorCard)
                                {
                                    // After stop(), each remaining card is recorded as failed in
                                    // the XML instead of being sent.
                                    if (!bStarted)
                                    {
                                         UpdateXML(bCard, _rac2000.DeploydevieID);
                                    }
                                    else
                                    {
                                        Progress = Progress + Convert.ToInt32(55/_rac2000.DoorCard.Length);
                                        // Cards without an ID are skipped before any device call.
                                        if (string.IsNullOrEmpty(bCard.CardID)) continue;
                                        // A DeleteOnly card is deleted, and the loop then moves on
                                        // whether or not the delete succeeded, so it never reaches
                                        // AddCard. A failed delete is also logged and recorded in
                                        // the XML.
                                        if (bCard.DeleteOnly == true)
                                        {
                                            if (BeforeCard != bCard.CardID)
                                            {
                                                if (!(_list.Contains(bCard.CardID)))      
                                                {

                                                    iRet = DelCard(_rac2000.DeviceID, _rac2000.DeviceType, bCard);
                                                    if (iRet != 0)
                                                    {
                                                        AppendTxtLog(string.Format("{0} {1}({2},{3},{4}:{7}) {5}:{6}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_015", MessageResource.ResourceManager.GetString("STR_Rac2000Download_015")), bCard.CardID, bCard.status, bCard.timeIndex, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_016", MessageResource.ResourceManager.GetString("STR_Rac2000Download_016")), iRet, bCard.status.ToString("X2")));
                                                        try
                                                        {
                                                            UpdateXML(bCard, _rac2000.DeploydevieID);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        continue;
                                                    }
                                                    if (bCard.DeleteOnly == true) continue;
                                                    BeforeCard = bCard.CardID;
                                                    _list.Add(BeforeCard);
                                                }
                                            }
                                        }
                                        string newst = bCard.CardID + bCard.timeIndex + bCard.status;
                                        if (BeforesSt != newst)
                                        {
                                            // Every other card is added with its time index and
                                            // status. A failure after all retries is logged with
                                            // the card's fields and recorded in the XML, and the
                                            // loop continues with the next card.
                                            iRet = AddCard(_rac2000.DeviceID, _rac2000.DeviceType, bCard);
                                            if (iRet != 0)
                                            {
                                                AppendTxtLog(string.Format("{0} {1}({2},{3},{4}:{7}) {5}:{6}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_017", MessageResource.ResourceManager.GetString("STR_Rac2000Download_017")), bCard.CardID, bCard.status, bCard.timeIndex, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_016", MessageResource.ResourceManager.GetString("STR_Rac2000Download_016")), iRet, bCard.status.ToString("X2")));
                                                try
                                                {
                                                    UpdateXML(bCard, _rac2000.DeploydevieID);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                }
                                // The number logged is the DoorCard length, which includes skipped
                                // and failed cards.
                                AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_018", MessageResource.ResourceManager.GetString("STR_Rac2000Download_018")), (_rac2000.DoorCard.Length)));
                            }
                            else
                            {
                                // Full mode builds one image of packed records for all cards not
                                // marked DeleteOnly, writes it from RAM address 3232, and then
                                // stores the record count.
                                byte[] outBuf;
                                if (_rac2000.DeviceType.ToUpper() == "RAC-2000G")
                                    outBuf = new byte[_rac2000.DoorCard.Length * CARDLENG];
                                else
                                    outBuf = new byte[_rac2000.DoorCard.Length * CARDLENP];
                                int nCount = 0;
                                foreach (NormalCard bCard in _rac2000.DoorCard)
                                {
                                    // A stop here returns without writing anything; the finally
                                    // blocks still close the channel.
                                    if (!bStarted) return;
                                    Progress = Progress + Convert.ToInt32(55/_rac2000.DoorCard.Length);
                                    // DeleteOnly cards take no slot, so nCount can be smaller than
                                    // DoorCard.Length and the buffer's unused tail is not sent.
                                    if (bCard.DeleteOnly == true) continue;
                                    if (_rac2000.DeviceType.ToUpper() == "RAC-2000G")
                                    {
                                        // RAC-2000G record: the card ID is packed into 5 bytes (10
                                        // digits, with longer IDs cut off), the password into 2,
                                        // then the status. ID "12345" becomes 12 34 5F FF FF.
                                        Array.Copy(GetZipData(bCard.CardID, 5), 0, outBuf, nCount * CARDLENG, 5);
                                        Array.Copy(GetZipData(bCard.Password, 2), 0, outBuf, nCount * CARDLENG + 5, 2);
                                        outBuf[nCount * CARDLENG + 7] = bCard.status;
                                    }
                                    else
                                    {
                                        // Other types: the ID plus ':' in ASCII, at most 14 bytes,
                                        // with the packed password filling the rest of the first
                                        // 14. For ID "123456", the 7 ASCII bytes are followed by 7
                                        // password bytes, and password "1234" gives 12 34 and five
                                        // 0xFF. An ID whose ASCII form reaches 14 bytes leaves no
                                        // room for the password.
                                        byte[] cardpw = GetByteData(bCard.CardID + ":", 0);
                                        Array.Copy(cardpw, 0, outBuf, nCount * CARDLENP, (cardpw.Length > 14) ? 14 : cardpw.Length);
                                        if (cardpw.Length < CARDLENP-2)
                                            Array.Copy(GetZipData(bCard.Password, CARDLENP - 2 - cardpw.Length), 0, outBuf, nCount * CARDLENP + cardpw.Length, CARDLENP - 2 - cardpw.Length);
                                        // Bytes 14 and 15 of every 16-byte record hold the time
                                        // index and the status.
                                        outBuf[nCount * CARDLENP + 14] = (byte)bCard.timeIndex;
                                        outBuf[nCount * CARDLENP + 15] = bCard.status;
                                    }
                                    nCount++;
                                }
                                // Only nCount records are written, using the same per-type record
                                // length that built the image.
                                iRet = DownloadData(_rac2000.DeviceID, outBuf, 3072 + 160, (_rac2000.DeviceType.ToUpper() == "RAC-2000G") ? (nCount * CARDLENG) : nCount * CARDLENP,
                                    racHandle, iTimeout, false);
                                if (iRet != 0)
                                {
                                    AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_019", MessageResource.ResourceManager.GetString("STR_Rac2000Download_019")), iRet));
                                    try
                                    {
                                        NormalCard bCard;
                                        bCard = _rac2000.DoorCard[0];
                                        bCard.CardID = "FFFFF";
                                        UpdateXML(bCard, _rac2000.DeploydevieID);
                                    }
                                    catch
                                    {
                                    }
                                    return;
                                }
                                // The count is stored only after the image was written. Either
                                // failure marks the batch failed and returns before CardDownloadOK
                                // is set.
                                iRet = SetCardCount(_rac2000.DeviceID, nCount);
                                if (iRet != 0)
                                {
                                    AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_019", MessageResource.ResourceManager.GetString("STR_Rac2000Download_019")), iRet));
                                    try
                                    {
                                        NormalCard bCard;
                                        bCard = _rac2000.DoorCard[0];
                                        bCard.CardID = "FFFFF";
                                        UpdateXML(bCard, _rac2000.DeploydevieID);
                                    }
                                    catch
                                    {
                                    }
                                    return;
                                }
                                AppendTxtLog(string.Format("{0} {1}:{2}", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_018", MessageResource.ResourceManager.GetString("STR_Rac2000Download_018")), (nCount)));
                            }
                            CardDownloadOK = true;
                        }
                    }

                    Progress = 95;
                }
                finally
                {
                    // Runs on every exit once the channel is open, including stop requests and
                    // early returns.
                    RAC2000DLL.CloseChannel(racHandle);
                }
            }
            finally
            {
                AppendTxtLog(string.Format("{0} {1}.", DeviceTag, MultiLanguage.HDLanguageResource.GetString("STR_Rac2000Download_020", MessageResource.ResourceManager.GetString("STR_Rac2000Download_020"))));
                Progress = 100;
            }
        }
        /// <summary>
        /// Loads DLAuth&lt;deploy ID&gt;.xml from the application base folder into a DataSet and
        /// edits its first table. The sentinel ID "FFFFF" marks every row with the update-failed
        /// status. Otherwise, rows whose Card_Id matches are marked, and when none match, a new row
        /// is built from the card with a delete-failed status. Read and write errors go to the
        /// caller.
        /// </summary>
        private void UpdateXML(NormalCard bCard, string sDeployID)
        {
            System.Data.DataSet ds = new DataSet();
            ds.ReadXml(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\DLAuth" + sDeployID + ".xml");
            if (bCard.CardID == "FFFFF") //整批更新失敗
            {
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr["DLStatus"] = "更新失敗";
                    dr.EndEdit();
                }
            }
            else
            {
                bool bcheck = false;
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["Card_Id"].ToString() == bCard.CardID)
                    {
                        dr.BeginEdit();
                        dr["DLStatus"] = "更新失敗";
                        dr.EndEdit();
                        bcheck = true;
                    }
                }
                if (!bcheck)
                {
                    DataRow newrow;
                    newrow = ds.Tables[0].NewRow();
                    // Columns filled for a card not yet in the file; Card_type is always "1" here.
                    newrow["TimeSecEx"] = bCard.timeIndex;
                    newrow["Emp_CName"] = bCard.CardName;
                    newrow["Emp_Password"] = bCard.Password;
                    newrow["Card_Id"] = bCard.CardID;
                    newrow["IsDelete"] = bCard.DeleteOnly;
                    newrow["Card_Status"] = bCard.DLStatus;
                    newrow["Card_type"] = "1";
                    newrow["DLStatus"] = "刪除失敗";
                    ds.Tables[0].Rows.Add(newrow);
                }
            }
            // WriteSchema keeps the column definitions in the file, so the next ReadXml restores
            // the same table layout.
            ds.WriteXml(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\DLAuth" + sDeployID + ".xml", XmlWriteMode.WriteSchema);

        }
    }
}
