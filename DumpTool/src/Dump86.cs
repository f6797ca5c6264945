/*
 * Reads stored swipe records from a device through CHTA_DLL, saves the raw dump to a .bin file,
 * and decodes it into text lines in one of three layouts, optionally adding each record to a HAMS
 * database as well. DownloadSwip and DownloadSwipGarbetix3 allocate the buffer and call
 * GetSwipBin, which runs an online probe, a version read, a system-parameter read and then the
 * dump, before calling DecodeSwip. GetSwipBin stores the dumped length in iDumpMemoryLen and
 * DecodeSwip reads it, so the dump must come first unless Imemorysize supplies the length. Filter
 * dates and the HAMS switch come from the static clSystemInfo, while paths, format and device
 * identity come from this instance's properties. DownloadTable is a separate path that reads flash
 * memory into a Table.bin file.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using SDKLibrary;
using SDKLibrary.CommunicateTools;
using CommLibrary;
using System.IO;

namespace DumpTool
{
    /// <summary>
    /// All connection and export settings live on the instance, so they apply to every call made on
    /// it; iDumpMemoryLen, _appname and Garbetix3DeviceId also carry over from one call to the
    /// next.
    /// </summary>
    public class Dump86:DumpTool.IDumpDevice
    {
        #region member variable
        private string _address = string.Empty;
        /// <summary>
        /// Every device call runs this through Convert.ToInt16, so it must hold a number in the
        /// Int16 range; an empty or non-numeric value throws a FormatException.
        /// </summary>
        private string _addressExt = string.Empty;
        private int _nodeid = 0;
        private string _pathcard = string.Empty;
        private string _pathtable = string.Empty;
        private string _devicetype = string.Empty;
        /// <summary>
        /// Passed as the timeout to GetDateTime, GetSystemParameter, GetVersion and GetFlashMemory,
        /// but not to DumpRecord.
        /// </summary>
        private int _timeout = 3000;
        private int _flashstartaddr = 0;
        private int _flashdatalen = 0;
        private string _exportformat = "";
        private string _exportstartdate = string.Empty;
        private string _exportenddate = string.Empty;
        /// <summary>
        /// When greater than zero, DecodeSwip uses this as the dump length in place of the value
        /// GetSwipBin stored.
        /// </summary>
        private int _imemorysize = 0;
        private string _deviceid = string.Empty;
        
        /// <summary>
        /// When non-empty, both the raw dump in GetSwipBin and the decoded text in DecodeSwip are
        /// written to this value plus ".txt".
        /// </summary>
        private string _decodebinfile = "";
        
        /// <summary>
        /// DecodeSwip decides whether to merge into HAMS from clSystemInfo.bMergeHAMS, not from
        /// this field.
        /// </summary>
        private bool _isMergeHAMS=false;
        private string _hamsmdbfolder;
        private string hamsmdbfile = "";
        private bool _HAMSNewEvent=false;
        #endregion

        #region property
        public string Address
        {
            set
            {
                _address = value;
            }
            get
            {
                return _address;
            }
        }
        public string AddressExt
        {
            set
            {
                _addressExt = value;
            }
            get
            {
                return _addressExt;
            }
        }
        public int Nodeid
        {
            set
            {
                _nodeid = value;
            }
            get
            {
                return _nodeid;
            }
        }
        public string Pathcard
        {
            set
            {
                _pathcard = value;
            }
            get
            {
                return _pathcard;
            }
        }
        public string PathTable
        {
            set
            {
                _pathtable = value;
            }
            get
            {
                return _pathtable;
            }
        }
        public string Devicetype
        {
            set
            {
                _devicetype = value;
            }
            get
            {
                return _devicetype;
            }
        }
        public int Timeout
        {
            set
            {
                _timeout = value;
            }
            get
            {
                return _timeout;
            }
        }
        public bool IsAgent
        {
            set 
            {
                _bisagent = value;
            }
            get 
            {
                return _bisagent;
            }
        }
        public int FlashStarAddr
        {
            set
            {
                _flashstartaddr = value;
            }
            get
            {
                return _flashstartaddr;
            }
        }
        public int FlashDataLen
        {
            set
            {
                _flashdatalen = value;
            }
            get
            {
                return _flashdatalen;
            }
        }
        public string Exportformat
        {
            set
            {
                _exportformat = value;
            }
            get
            {
                return _exportformat;
            }
        }
        public string Exportstartdate
        {
            set
            {
                _exportstartdate = value;
            }
            get
            {
                return _exportstartdate;
            }
        }
        public string Exportenddate
        {
            set
            {
                _exportenddate = value;
            }
            get
            {
                return _exportenddate;
            }
        }
        public int Imemorysize
        {
            set
            {
                _imemorysize = value;
            }
            get
            {
                return _imemorysize;
            }
        }
        public string DeviceId
        {
            set
            {
                _deviceid = value;
            }
            get
            {
                return _deviceid;
            }
        }
        public string Decodebinfile
        {
            set
            {
                _decodebinfile = value;
            }
            get
            {
                return _decodebinfile;
            }
        }
        public string Hamsmdbfolder
        {
            set
            {
                _hamsmdbfolder = value;
                // The file path is built by plain concatenation, so a folder "D:\\Hams" gives
                // "D:\\Hams\\HAMS.MDB", and a folder that already ends in a backslash gets a
                // doubled separator.
                hamsmdbfile = _hamsmdbfolder + "\\HAMS.MDB";
            }
            get
            {
                return _hamsmdbfolder;
            }
        }
        public bool IsMergeHAMS
        {
            set
            {
                _isMergeHAMS = value;
            }
            get
            {
                return _isMergeHAMS;
            }
        }
        public bool HAMSNewEvent
        {
            set
            {
                _HAMSNewEvent = value;
            }
            get
            {
                return _HAMSNewEvent;
            }
        }
        #endregion

        #region member method
        /// <summary>
        /// GetSystemParameter fills this 100-byte buffer while GetSwipBin checks that the device
        /// responds.
        /// </summary>
        private byte[] cSysData = new byte[100];
        /// <summary>
        /// Bounds DecodeSwip's record loop. It stays 0 until a dump succeeds or Imemorysize is set,
        /// and while it is 0 DecodeSwip writes no output.
        /// </summary>
        private int iDumpMemoryLen = 0;
        private string sDeviceVersion="";
        /// <summary>
        /// Size of the buffer each download allocates for DumpRecord. It is also the size of the
        /// .bin file, because GetSwipBin writes the whole buffer.
        /// </summary>
        private readonly int MaxMemorySize = 8192000;
        private string _appname="";
        private string Garbetix3DeviceType="";
        private string Garbetix3DeviceId="";
        /// <summary>
        /// Backing field for IsAgent. It is passed as the last argument to every CHTA_DLL call
        /// except DumpRecord.
        /// </summary>
        private bool _bisagent = false;
        

        // *iRes=-1 异常失败 *iRes=0 正常
        public int GetSwipBin(byte[] bSwipData)
        {
            // Returns -2 when the GetDateTime probe fails, -3 when the system parameters cannot be
            // read, -1 on any exception (including an _addressExt that does not parse), and
            // otherwise DumpRecord's own code. The code returned by the version read is not
            // checked.
            try
            {
                if (IsDeviceOnLine() == 0)
                {
                    int iret = GetDeviceVersion(ref sDeviceVersion);
                    if (GetDeviceSysParam() == 0)
                    {
                        int iAddExt = System.Convert.ToInt16(_addressExt);
                        int iDumpDataLen = 0;
                        // DumpRecord fills the caller's buffer and reports how many bytes it
                        // dumped. The caller decides the buffer size, which is MaxMemorySize in
                        // both download methods.
                        int iRes = CHTA_DLL.DumpRecord(_address, iAddExt, _nodeid, bSwipData, ref iDumpDataLen);
                        if (iRes == 0)
                        {
                            // DecodeSwip reads this later to know how far to walk the buffer.
                            iDumpMemoryLen = iDumpDataLen;
                            string sBinPath = "";
                            if (_pathcard.Length > 0)
                            {
                                // With _address "A", _addressExt "1" and _nodeid 3 the name is
                                // "A_1_3.bin". It is appended to _pathcard with no separator, so
                                // Pathcard must end with one.
                                sBinPath = _pathcard + _address + "_" + _addressExt + "_" + _nodeid + ".bin";
                            }
                            else
                            {
                                sBinPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + _address + "_" + _addressExt + "_" + _nodeid + ".bin";
                            }
                            
                            if (_decodebinfile.Length > 0)
                            {
                                // This is the same path DecodeSwip writes its decoded lines to.
                                sBinPath = _decodebinfile + ".txt";
                            }

                            FileStream fs = new FileStream(sBinPath, FileMode.Create, FileAccess.Write, FileShare.Write);
                            BinaryWriter bw = new BinaryWriter(fs, System.Text.Encoding.UTF8);
                            // The whole array is written, so the file length equals the buffer
                            // length (8192000 bytes from the download methods), not iDumpDataLen.
                            bw.Write(bSwipData);
                            bw.Close();
                            fs.Close();
                        }
                        return iRes;
                    }
                    return -3;
                }
                return -2;
            }
            catch (Exception oe)
            {
                // Only the stack trace is logged, not the exception message.
                CommLibrary.CommMsg.AppendLog(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->Modul(Dump86)" + oe.StackTrace);
                return -1;
            }
        }
        public int GetTableBin()
        {
            return 0;
        }

        /// <summary>
        /// Walks the buffer in 22-byte records, skips empty and all-0xFF records, formats each
        /// remaining record as one line and writes all lines in a single call once the loop ends.
        /// It returns 0 on every path, and nothing is written when the dump length is 0.
        /// </summary>
        public int DecodeSwip(byte[] bSwipData)
        {
            string sWriteFile="";
            clHamsPubevent hpub = new clHamsPubevent();
            if (_pathcard.Length > 0)
            {
                // Uses the same naming as the .bin file in GetSwipBin, with a .txt extension.
                sWriteFile = _pathcard + _address + "_" + _addressExt + "_" + _nodeid + ".txt";
            }
            else
            {
                sWriteFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + _address + "_" + _addressExt + "_" + _nodeid + ".txt";
            }
            if (_decodebinfile.Length>0)
            {
                sWriteFile = _decodebinfile + ".txt";
            }
            
            int charlen=16;
            // Record layout: bytes 0-3 hold the time, byte 4 holds flag bits, byte 5 is the event
            // code, and bytes 6-21 hold the 16-byte card field.
            int recordlen = 22;
            int k = 0;
            byte[] ba = new byte[recordlen];
            byte[] bc = new byte[charlen];
            ArrayList arrayList = new ArrayList();

            // This assignment writes into the shared field, so the override stays in effect for
            // any later call on this instance, even if Imemorysize is cleared.
            if (_imemorysize>0)
                iDumpMemoryLen = _imemorysize;

            if (iDumpMemoryLen > 0)
            {
                string sStartDate = "";
                string sEndDate = "";
                if (_exportstartdate.Length == 0) { sStartDate = "19990101"; }else{ sStartDate = _exportstartdate;}
                if (_exportenddate.Length == 0) { sEndDate = "29991231"; }else{sEndDate = _exportenddate;}

                // Non-empty Devicetype and DeviceId properties override the values passed to
                // DownloadSwipGarbetix3.
                if (_devicetype.Length > 0) { Garbetix3DeviceType = _devicetype; }
                if (_deviceid.Length > 0) { Garbetix3DeviceId = _deviceid; }
                // Exportformat takes precedence, then _appname. _appname is only set by
                // DownloadSwipGarbetix3 and stays "GARBETIX3" for later calls on this instance. Names
                // match exactly, so any other value falls to the default comma layout.
                string sExportFormat = "";
                if (_exportformat.Length > 0) 
                    sExportFormat = _exportformat; 
                else 
                    sExportFormat = _appname;

                // Character 9 is a tab, the column separator for the GARBETIX3 and ENITORWEB
                // layouts.
                char ch2 = Convert.ToChar(9);
                string sPassInfo = "";
                // The loop continues while k <= iDumpMemoryLen. With a length of 44 it visits k =
                // 0, 22 and 44. The check below against bSwipData.Length is what stops a record
                // from running past the end of the buffer.
                do
                {
                    if ((k + recordlen) > bSwipData.Length)
                    {
                        break;
                    }
                    Array.Copy(bSwipData, k, ba, 0, recordlen);
                    int i2 = 0;
                    int j=0;
                    for (; j < recordlen;j++ )
                    {
                        // The bytes are unsigned, so the sum is 0 only when all 22 bytes are zero.
                        // The largest possible sum is 22 × 255 = 5610, which cannot overflow.
                        i2 += ba[j];
                    }
                    if (i2 == 0)
                    {
                        // Inside a do-while, continue jumps to the while condition, so k must be
                        // advanced before it, as it is on every path.
                        k += recordlen;
                        continue;
                    }
                    else
                    {
                        // A record whose first six bytes (time, flags and event code) are all 0xFF
                        // is skipped. The non-short-circuit & evaluates every comparison, but the
                        // result is the same.
                        if (ba[0] == 255 & ba[1] == 255 & ba[2] == 255 & ba[3] == 255 & ba[4] == 255 & ba[5] == 255)
                        {
                            k += recordlen;
                            continue;
                        }
                        else
                        {
                            // The timestamp comes from the first four bytes via CRAC2400DLL.
                            DateTime dateTime = CRAC2400DLL.GetTimeFrom4Bytes(ba[0], ba[1], ba[2], ba[3]);
                            Array.Copy(ba, 6, bc, 0, charlen);
                            string s3 = clExchangeByteString.ByteToString(bc);
                            // When the high bit of the first card byte is set, its low nibble
                            // gives the card length. For 0x88 that is 8, so 8 characters are taken
                            // from the hex string starting after its first two characters.
                            if (bc[0] >= 0x80)
                            {
                                int l1 = bc[0] & 0xf;
                                s3 = clExchangeByteString.Bytes2HexStr(bc, false).Substring(2, l1);
                            }
                            // For a flag byte of 0x35: s4 is bit 0, giving 1; s5 is bits 1-3,
                            // (0x35 & 0x0E) >> 1, giving 2; and sNodeid is bits 4-6, (0x35 & 0x70)
                            // >> 4, giving 3.
                            string s4 = Convert.ToString(ba[4] & 1);
                            //换班组 nodeid
                            string sNodeid = Convert.ToString((ba[4] & 112) >> 4);
                            //换班组 
                            string s5 = Convert.ToString((ba[4] & 14) >> 1);
                            // Decimal here; the default layout reformats it as hex.
                            string sEventCode = Convert.ToString(ba[5]);
                            string sModel = "0";
                            switch (sExportFormat)
                            {
                                case "GARBETIX3":
                                    {
                                        // The inclusive date filter compares "yyyy-MM-dd" strings.
                                        // These fixed-width strings sort the same way as the
                                        // dates, and the time of day is ignored. The bounds come
                                        // from clSystemInfo, not from Exportstartdate or
                                        // Exportenddate.
                                        if (dateTime.ToString("yyyy-MM-dd").CompareTo(clSystemInfo.dtBINExportFilterStart.ToString("yyyy-MM-dd")) >= 0 && dateTime.ToString("yyyy-MM-dd").CompareTo(clSystemInfo.dtBINExportFilterEnd.ToString("yyyy-MM-dd")) <= 0)
                                        {
                                            // Tab-separated columns: fixed tag, device id, node,
                                            // timestamp, card, in/out bit, bits 1-3, model, event
                                            // code, bits 4-6, and a trailing 0.
                                            sPassInfo = "hta860" + ch2 + Garbetix3DeviceId + ch2 + _nodeid + ch2;
                                            sPassInfo = sPassInfo + dateTime.ToString("yyyyMMddHHmmss") + ch2 + s3 + ch2 + s4 + ch2 + s5 + ch2 + sModel + ch2 + sEventCode + ch2 + sNodeid + ch2 + "0";
                                            arrayList.Add(sPassInfo);
                                        }

                                        break;
                                    }
                                case "ENITORWEB":
                                    {
                                        // ENITORWEB overwrites Garbetix3DeviceId with
                                        // clSystemInfo.sDeviceID on every record, and the field
                                        // keeps that value after the call.
                                        Garbetix3DeviceId = clSystemInfo.sDeviceID;
                                        if (dateTime.ToString("yyyy-MM-dd").CompareTo(clSystemInfo.dtBINExportFilterStart.ToString("yyyy-MM-dd")) >= 0 & dateTime.ToString("yyyy-MM-dd").CompareTo(clSystemInfo.dtBINExportFilterEnd.ToString("yyyy-MM-dd")) <= 0)
                                        {
                                            if (clSystemInfo.sGarbetixWebDeviceType.IndexOf("HTA-860") >= 0 || clSystemInfo.sGarbetixWebDeviceType.IndexOf("HTA-870") >= 0)
                                            {
                                                // A device type containing both names takes the
                                                // "hta870" tag, because HTA-870 is tested first.
                                                if (clSystemInfo.sGarbetixWebDeviceType.IndexOf("HTA-870") >= 0)
                                                {
                                                    sPassInfo = "hta870" + ch2 + Garbetix3DeviceId + ch2 + _nodeid.ToString("00") + ch2;
                                                    // The node is zero-padded to two digits, and the
                                                    // value from bits 4-6 becomes two digits plus "00".
                                                    // For example, node 5 and bits value 3 give "05" and
                                                    // "0300".
                                                    sPassInfo = sPassInfo + dateTime.ToString("yyyy/MM/dd HH:mm:ss") + ch2 + s3 + ch2 + System.Convert.ToInt16(sNodeid).ToString("00") + "00" + ch2 + "1" + ch2 + "0000";
                                                }
                                                else
                                                {
                                                    sPassInfo = "hta860" + ch2 + Garbetix3DeviceId + ch2 + _nodeid.ToString("00") + ch2;

                                                    sPassInfo = sPassInfo + dateTime.ToString("yyyy/MM/dd HH:mm:ss") + ch2 + s3 + ch2 + System.Convert.ToInt16(sNodeid).ToString("00") + "00" + ch2 + "1" + ch2 + "0000";
                                                }
                                            }
                                            else
                                            {
                                                // Any other web device type becomes the first
                                                // column, followed by the GARBETIX3 fields with a
                                                // slash date format.
                                                sPassInfo = clSystemInfo.sGarbetixWebDeviceType + ch2 + Garbetix3DeviceId + ch2 + _nodeid.ToString("00") + ch2;
                                                sPassInfo = sPassInfo + dateTime.ToString("yyyy/MM/dd HH:mm:ss") + ch2 + s3 + ch2 + s4 + ch2 + s5 + ch2 + sModel + ch2 + sEventCode + ch2 + sNodeid + ch2 + "0";
                                            }
                                            arrayList.Add(sPassInfo);
                                        }
                                        break;
                                    }
                                default : 
                                    {
                                        // Prefixing "0" and trimming a three-character result
                                        // always yields two hex digits: 0x0A gives "0A", and 0xA5
                                        // gives "0A5", which is trimmed to "A5".
                                        sEventCode = "0" + Convert.ToString(ba[5], 16).ToUpper();
                                        if (sEventCode.Length == 3) { sEventCode = sEventCode.Substring(1, 2); }
                                        // Comma layout: date, time, bits 4-6, card, hex event
                                        // code, in/out bit, a fixed 0, then bits 1-3.
                                        arrayList.Add(dateTime.ToString("yyyyMMdd,HHmmss") + "," + sNodeid + "," + s3 + "," + sEventCode + "," + s4 + ",0," + s5);

                                        //////hams mdb
                                        if (clSystemInfo.bMergeHAMS)
                                        {

                                            // The HAMS range covers whole days inclusive, from
                                            // 00:00:00 on the start date to 23:59:59 on the end
                                            // date.
                                            if (dateTime >= Convert.ToDateTime(clSystemInfo.dtHAMSExportFilterStart.ToString("yyyy-MM-dd") + " 00:00:00") &
                                                dateTime <= Convert.ToDateTime(clSystemInfo.dtHAMSExportFilterEnd.ToString("yyyy-MM-dd") + " 23:59:59"))
                                            {
                                                // A new Swip2Hams is created and HamsMDB24 is called
                                                // once for each record that passes the filter. The
                                                // device identity comes from the DeviceId and
                                                // Devicetype properties, not from the Garbetix3
                                                // fields.
                                                Swip2Hams shams = new Swip2Hams();
                                                clHamsPubevent ehams = new clHamsPubevent();
                                                ehams.DeviceID = DeviceId;
                                                ehams.DeviceType = Devicetype;
                                                ehams.EventShift = sNodeid;
                                                ehams.EventCode = sEventCode;
                                                ehams.EventCard = s3;
                                                ehams.EventDate = dateTime.ToString("yyyy/MM/dd");
                                                ehams.EventTime = dateTime.ToString("HH:mm:ss");
                                                ehams.ReaderNo = _nodeid.ToString();
                                                ehams.InOut = s4;
                                                shams.HamsMDB24(DeviceId,ehams, _hamsmdbfolder,_HAMSNewEvent);
                                            }
                                        }
                                        break;
                                    }
                            }

                            // Every record that is kept advances k here, so the loop always moves
                            // forward by one record.
                            k += recordlen;
                        }
                    }

                } while (k <= iDumpMemoryLen);
                FileLog fileLog = new FileLog();
                // All collected lines are handed over in one call, even when every record was
                // skipped and the list is empty.
                fileLog.WriteText(sWriteFile, arrayList);
            }
            return 0;
        }
        /// <summary>
        /// Returns "1" when GetSwipBin reports any non-zero code, and otherwise maps DecodeSwip's
        /// result to "0" or "2".
        /// </summary>
        public string DownloadSwip()
        {
            byte[] bSwipData = new byte[MaxMemorySize];
            if (GetSwipBin(bSwipData) == 0)
            {
                List<string> logs = new List<string>();
                if (DecodeSwip(bSwipData) == 0)
                {
                    return "0";
                }
                else
                {
                    return "2";
                }
            }
            else
            {
                return "1";
            }
        }
        /// <summary>
        /// Same as DownloadSwip, but uses the GARBETIX3 layout unless Exportformat is set.
        /// </summary>
        public string DownloadSwipGarbetix3(string sDeviceID,string sDeviceType)
        {
            // These must be set before DecodeSwip runs, because it reads them when choosing the
            // layout and the device id column.
            _appname = "GARBETIX3";
            Garbetix3DeviceId = sDeviceID;
            Garbetix3DeviceType = sDeviceType;
            byte[] bSwipData = new byte[MaxMemorySize];
            if (GetSwipBin(bSwipData) == 0)
            {
                if (DecodeSwip(bSwipData) == 0)
                {
                    return "0";
                }
                else
                {
                    return "2";
                }
            }
            else
            {
                return "1";
            }
        }
        /// <summary>
        /// Reads FlashDataLen bytes from flash, starting at FlashStarAddr, into a fixed 2048-byte
        /// buffer. There is no online probe and no try block, so exceptions such as an unparseable
        /// _addressExt reach the caller.
        /// </summary>
        public string DownloadTable()
        {
            byte[] tableData = new byte[2048];
            int iAddExt = System.Convert.ToInt16(_addressExt);
            int ilen = this._flashdatalen;
            // ilen goes in as the requested length and is passed by ref. The returned value is not
            // used afterward.
            int res = CHTA_DLL.GetFlashMemory(_address, iAddExt, _nodeid, _flashstartaddr, tableData, ref ilen, _timeout, _bisagent);
            if (res == 0)
            {
                #region 存取卡内存表文档
                string sBinPath1 = "";
                if (_pathcard.Length > 0)
                {
                    // Same naming rule as the swipe dump, with "Table.bin" appended. For example,
                    // "A_1_3Table.bin".
                    sBinPath1 = _pathcard + _address + "_" + _addressExt + "_" + _nodeid + "Table.bin";
                }
                else
                {
                    sBinPath1 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + _address + "_" + _addressExt + "_" + _nodeid + "Table.bin";
                }
                FileStream fs = new FileStream(sBinPath1, FileMode.Create, FileAccess.Write, FileShare.Write);
                BinaryWriter bw = new BinaryWriter(fs, System.Text.Encoding.UTF8);
                // The whole 2048-byte buffer is written, whatever length was requested.
                bw.Write(tableData);
                bw.Close();
                fs.Close();
                #endregion
                return "0";
            }
            else
            {
                return "1";
            }
        }
        #endregion

        #region private method
        /// <summary>
        /// Uses a GetDateTime call as a reachability probe. The returned time is discarded, and 0
        /// means the device answered.
        /// </summary>
        private int IsDeviceOnLine()
        {
            try
            {
                int iAddExt = Convert.ToInt16(_addressExt);
                DateTime dd = DateTime.Now;
                int iret = CHTA_DLL.GetDateTime(_address, iAddExt, _nodeid, ref dd,_timeout,_bisagent);
                CommMsg.AppendLog(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->Modul(Dump86)IsDeviceOnLine Retrun Code:" + iret);
                return iret;
            }
            catch (Exception os)
            {
                CommMsg.AppendLog(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->Modul(Dump86)" + os.StackTrace);
                return -1;
            }
        }
        /// <summary>
        /// Fills cSysData. The return code is logged and then returned, and GetSwipBin treats
        /// anything but 0 as -3.
        /// </summary>
        private int GetDeviceSysParam()
        {
            try
            {
                int iAddExt = Convert.ToInt16(_addressExt);
                int iDataLen = 0;
                int iret = CHTA_DLL.GetSystemParameter(_address, iAddExt, _nodeid, cSysData, ref iDataLen,_timeout,_bisagent);
                CommMsg.AppendLog(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->Modul(Dump86)System Parameter Retrun Code:" + iret);
                return iret;
            }
            catch (Exception os)
            {
                CommMsg.AppendLog(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->Modul(Dump86)" + os.StackTrace);
                return -1;
            }
        }
        /// <summary>
        /// Exceptions are turned into -1 without being logged, unlike the two probes above.
        /// </summary>
        private int GetDeviceVersion(ref string sVersion)
        {
            try
            {
                int iAddExt = Convert.ToInt16(_addressExt);
                int iret = CHTA_DLL.GetVersion(_address, iAddExt, _nodeid,ref sVersion,_timeout,_bisagent);
                return iret;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        private int CheckAgentCode()
        {
            return 0;
        }
        #endregion
    }
}
