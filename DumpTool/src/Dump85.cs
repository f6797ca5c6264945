/*
 * Reads swipe records and a flash table from an access device through CHTA_DLL, saves the raw
 * bytes as .bin files and turns swipe records into text lines. DownloadSwip and
 * DownloadSwipGarbetix3 first call GetSwipBin, which probes the device, loads the system
 * parameters into cSysData and dumps record memory. They then call DecodeSwip, which reads the
 * card length from cSysData, so decoding must follow a successful GetSwipBin on the same instance.
 * DecodeSwip cuts the buffer into fixed-size records, skips empty ones and writes one line per
 * record in the GARBETIX3, ENITORWEB or comma-separated layout, and it can also push each event
 * into HAMS. Date windows and HAMS settings come from the static clSystemInfo.
 */
using System;
using System.Text;
using CommLibrary;
using System.Collections;
using SDKLibrary.CommunicateTools;
using System.Windows.Forms;

namespace DumpTool
{
    public class Dump85 : IDumpDevice
    {
        private string _address = string.Empty;

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        private string _addressExt = string.Empty;

        public string AddressExt
        {
            get { return _addressExt; }
            set { _addressExt = value; }
        }
        private int _nodeid = 0;

        public int Nodeid
        {
            get { return _nodeid; }
            set { _nodeid = value; }
        }
        private string _pathcard = string.Empty;

        public string Pathcard
        {
            get { return _pathcard; }
            set { _pathcard = value; }
        }
        private string _pathtable = string.Empty;

        public string PathTable
        {
            get { return _pathtable; }
            set { _pathtable = value; }
        }

        private string _devicetype = string.Empty;

        public string Devicetype
        {
            get { return _devicetype; }
            set { _devicetype = value; }
        }

        private int _timeout = 3000;

        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        private bool _bisagent = false;

        public bool IsAgent
        {
            get { return _bisagent; }
            set { _bisagent = value; }
        }
        private int _flashstartaddr = 0;

        public int FlashStarAddr
        {
            get { return _flashstartaddr; }
            set { _flashstartaddr = value; }
        }

        private int _flashdatalen = 0;

        public int FlashDataLen
        {
            get { return _flashdatalen; }
            set { _flashdatalen = value; }
        }

        private string _exportformat = "";//ES Format or MRs Format

        public string Exportformat
        {
            get { return _exportformat; }
            set { _exportformat = value; }
        }

        private string _exportstartdate = string.Empty;//导出开始日期

        public string Exportstartdate
        {
            get { return _exportstartdate; }
            set { _exportstartdate = value; }
        }

        private string _exportenddate = string.Empty;//导出截止日期

        public string Exportenddate
        {
            get { return _exportenddate; }
            set { _exportenddate = value; }
        }

        private int _imemorysize = 0;//内存大小

        public int Imemorysize
        {
            get { return _imemorysize; }
            set { _imemorysize = value; }
        }

        private string _app = string.Empty;

        public string AppName
        {
            get { return _app; }
            set { _app = value; }
        }

        private string _OutFile = string.Empty;

        public string OutFile
        {
            get { return _OutFile; }
            set { _OutFile = value; }
        }

        private string _deviceid = string.Empty;

        public string DeviceId
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// The default is -1. DecodeSwip uses any value above 16 as the record length in place of
        /// the one derived from cSysData.
        /// </summary>
        private int _cardLen = -1;

        public int CardLen
        {
            get { return _cardLen; }
            set { _cardLen = value; }
        }

        private string hamsmdbfile = "";

        private string _hamsmdbfolder;

        public string Hamsmdbfolder
        {
            get { return _hamsmdbfolder; }
            // Setting the folder also rebuilds hamsmdbfile as the folder followed by \HAMS.MDB. A
            // null folder gives just \HAMS.MDB.
            set { _hamsmdbfolder = value; hamsmdbfile = _hamsmdbfolder + "\\HAMS.MDB"; }
        }
        bool _HAMSNewEvent = false;
        public bool HAMSNewEvent
        {
            get { return _HAMSNewEvent; }
            set { _HAMSNewEvent = value; }
        }

        /// <summary>
        /// Filled by GetDeviceSysParam. DecodeSwip reads byte 2 as the card-number length, so this
        /// array holds zeros until GetSwipBin has fetched the parameters.
        /// </summary>
        private byte[] cSysData = new byte[100];//系统参数

        #region IDumpDevice 成员

        /// <summary>
        /// Returns 0 on success. It returns -2 when the probe fails, which includes a non-numeric
        /// AddressExt because IsDeviceOnLine then returns -1, and -3 when the parameters can't be
        /// read. Any nonzero DumpRecord code is returned as is, and -1 is returned on an exception
        /// here.
        /// </summary>
        public int GetSwipBin(byte[] bSwipData)
        {
            try
            {
                if (this.IsDeviceOnLine() == 0)
                {
                    int iRtn;
                    // This call fills sDeviceVersion, but its return code has no effect on the
                    // result.
                    iRtn = this.GetDeviceVersion(ref sDeviceVersion);
                    if (this.GetDeviceSysParam() == 0)
                    {
                        int addrext = Convert.ToInt16(_addressExt);
                        int iFlashDataLen = 0;
                        // DumpRecord fills bSwipData and reports the dumped length in
                        // iFlashDataLen.
                        iRtn = CHTA_DLL.DumpRecord(_address, addrext, _nodeid, bSwipData, ref iFlashDataLen);
                        if (iRtn == 0)
                        {
                            iDumpMemoryLen = iFlashDataLen;
                            //保存刷卡内存数据为BIN，用于导出成ES时用
                            string strFileName = "";
                            // The name is Pathcard, or the application base, followed by
                            // Address_AddressExt_Nodeid.bin. The prefix is joined directly, so it
                            // has to end with a path separator.
                            if (_pathcard.Length > 0)
                            {
                                strFileName = _pathcard + _address + "_" + _addressExt + "_" + _nodeid + ".bin";
                            }
                            else
                            {
                                strFileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + _address + "_" + _addressExt + "_" + _nodeid + ".bin";
                            }
                            // FileMode.Create replaces an earlier dump of the same device. The
                            // whole bSwipData array is written, whatever length the device
                            // reported.
                            System.IO.FileStream fs = new System.IO.FileStream(strFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write);
                            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs, System.Text.Encoding.UTF8);
                            bw.Write(bSwipData);
                            bw.Close();
                            fs.Close();
                        }
                        return iRtn;
                    }
                    else return -3;
                }
                else return -2;
            }
            catch (System.Exception ex)
            {
                CommLibrary.CommMsg.AppendLog(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->Modul(Dump85)" + ex.StackTrace);
                return -1;
            }
        }

        public int GetTableBin()
        {
            return 0;
        }

        public int DecodeSwip(byte[] bSwipData)
        {
            string sfile = "";
            //保存刷卡内存数据为txt
            if (_pathcard.Length > 0)
            {
                sfile = _pathcard + _address + "_" + _addressExt + "_" + _nodeid + ".txt";
            }
            else
            {
                sfile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + _address + "_" + _addressExt + "_" + _nodeid + ".txt";
            }
            // A non-empty OutFile replaces the computed .txt path entirely.
            if (_OutFile.Length > 0) sfile = _OutFile;

            //刷卡内存开始日期判断（定位）
            int iCardLen = cSysData[2];
            // Each record holds 6 header bytes (4 time bytes, a flag byte and an event byte)
            // followed by the card number. For example, a card length of 10 gives 16-byte records.
            int iOnceLen = 6 + iCardLen;
            // The whole buffer length is scanned rather than the reported dump length, so trailing
            // space is walked as well and dropped by the empty-record check wherever it holds
            // zeros.
            iDumpMemoryLen = bSwipData.Length;
            int startindex = 0;

            // A card length of 0 falls back to 22-byte records with a 10-byte card. The scan then
            // starts at offset 16, unless the first four bytes already decode to a time after
            // 2010-01-01, in which case the buffer begins directly with a record.
            if (iOnceLen == 6)
            {
                iOnceLen = 22;
                iCardLen = 10;
                startindex = 16;
                DateTime dtt = CRAC2400DLL.GetTimeFrom4Bytes(bSwipData[0], bSwipData[1], bSwipData[2], bSwipData[3]);
                if (dtt > Convert.ToDateTime("2010-01-01 00:00:00"))
                {
                    startindex = 0;
                }
            }

            // Only the stride changes here. The card still takes iCardLen bytes from offset 6.
            if (_cardLen > 16)
            {
                startindex = 0;
                iOnceLen = _cardLen;
            }

            // AppName overrides any name set by DownloadSwipGarbetix3, and Exportformat overrides
            // both below.
            if (_app.Length > 0) _appname = _app;

            byte[] buffer = new byte[iOnceLen];
            byte[] buffer2 = new byte[iCardLen];
            ArrayList TxtFile = new ArrayList();
            // When the buffer is empty, nothing is written and no text file is produced.
            if (iDumpMemoryLen > 0)
            {
                string st = "";
                string et = "";
                if (_exportstartdate.Length == 0)
                {
                    st = "19990101";
                }
                else
                {
                    st = _exportstartdate;
                }

                if (_exportenddate.Length == 0)
                {
                    et = "29991231";
                }
                else
                {
                    et = _exportenddate;
                }

                // Non-empty DeviceType and DeviceId properties take precedence over the values set
                // by DownloadSwipGarbetix3.
                if (_devicetype.Length > 0)
                {
                    Garbetix3DeviceType = _devicetype;
                }
                if (_deviceid.Length > 0)
                {
                    Garbetix3DeviceId = _deviceid;
                }

                string txtformat = "";
                // Any value other than GARBETIX3 or ENITORWEB, including empty, selects the
                // comma-separated 430 layout.
                if (_exportformat.Length > 0) txtformat = _exportformat;
                else txtformat = _appname;

                // Fields in the GARBETIX3 and ENITORWEB layouts are separated by tabs.
                char split = (char)9;
                string enitorline = "";

                // In a do-while, continue jumps straight to the condition, so the empty-record
                // branch advances startindex itself. The loop runs while startindex <= buffer
                // length. The final attempts reach past the end, Array.Copy throws, the empty
                // catch absorbs it and the index then moves beyond the limit.
                do
                {
                    try
                    {
                        Array.Copy(bSwipData, startindex, buffer, 0, iOnceLen);//刷卡数据复制

                        //空数据要过滤掉
                        int iemptysend = 0;
                        // The sum is zero only when every byte is zero, since byte values are
                        // never negative.
                        for (int j = 0; j < iOnceLen; j++)
                        {
                            iemptysend += buffer[j];
                        }
                        if (iemptysend == 0)
                        {
                            startindex += iOnceLen;
                            continue;
                        }
                        //取得刷卡时间
                        DateTime dt = CRAC2400DLL.GetTimeFrom4Bytes(buffer[0], buffer[1], buffer[2], buffer[3]);
                        Array.Copy(buffer, 6, buffer2, 0, iCardLen);//刷卡卡号复制
                        string CardString = clExchangeByteString.ByteToString(buffer2);
                        // With the top bit set, the low nibble gives how many hex digits to keep,
                        // taken from the hex text after the first byte's two characters. For
                        // example, a first byte of 0x88 keeps 8 digits.
                        if (buffer2[0] >= 128)
                        {
                            //最高位为1时，卡号长度取低4位，按十六进制取卡号
                            int l = buffer2[0] & 0x0f;
                            CardString = clExchangeByteString.Bytes2HexStr(buffer2, false).Substring(2, l);
                        }
                        // The flag byte packs bit 0 as in/out, bits 1-3 as the area number (0-7)
                        // and bits 4-6 as the floor (0-7).
                        string s_inout = Convert.ToString(buffer[4] & 0x01);//内外
                        string s_floor = Convert.ToString((buffer[4] & 0x70) >> 4);//楼层
                        string s_XXX = Convert.ToString((buffer[4] & 0x0E) >> 1);//区号 水号
                        string s_event = Convert.ToString(buffer[5]);//事件
                        string s_entan = "0";//入口

                        switch (txtformat)
                        {
                            case "GARBETIX3":
                                {
                                    // This is an inclusive filter by day. Dates are compared as
                                    // yyyyMMdd strings, which sort in date order, and the default
                                    // bounds let every record through.
                                    if (dt.ToString("yyyyMMdd").CompareTo(clSystemInfo.dtBINExportFilterStart.ToString("yyyyMMdd")) >= 0 && dt.ToString("yyyyMMdd").CompareTo(clSystemInfo.dtBINExportFilterEnd.ToString("yyyyMMdd")) <= 0)
                                    {
                                        enitorline = "hta860" + split + Garbetix3DeviceId + split + _nodeid.ToString() + split;
                                        enitorline += dt.ToString("yyyyMMddHHmmss") + split + CardString + split + s_inout + split + s_XXX + split + s_entan + split + s_event + split + s_floor + split + "0";
                                        TxtFile.Add(enitorline);
                                    }
                                }
                                break;
                            case "ENITORWEB":
                                {
                                    // The device id on the instance is overwritten for every
                                    // record, so later calls also see the clSystemInfo value.
                                    Garbetix3DeviceId = clSystemInfo.sDeviceID;//这里写HTA-858ID
                                    if (dt.ToString("yyyyMMdd").CompareTo(clSystemInfo.dtBINExportFilterStart.ToString("yyyyMMdd")) >= 0 && dt.ToString("yyyyMMdd").CompareTo(clSystemInfo.dtBINExportFilterEnd.ToString("yyyyMMdd")) <= 0)
                                    {
                                        // Device types containing HTA-860 or HTA-850 get the
                                        // shorter line, where the floor is padded to two digits
                                        // and followed by 00 (floor 3 gives 0300). If both strings
                                        // appear, hta850 is used.
                                        if (clSystemInfo.sGarbetixWebDeviceType.IndexOf("HTA-860") >= 0 || clSystemInfo.sGarbetixWebDeviceType.IndexOf("HTA-850") >= 0)
                                        {
                                            enitorline = (clSystemInfo.sGarbetixWebDeviceType.IndexOf("HTA-850") >= 0 ? "hta850" : "hta860") + split + Garbetix3DeviceId + split + _nodeid.ToString("00") + split;
                                            enitorline += dt.ToString("yyyy/MM/dd HH:mm:ss") + split + CardString + split + Convert.ToInt16(s_floor).ToString("00") + "00" + split + "1" + split + "0000";
                                        }
                                        else
                                        {
                                            // Any other device type gets the full field set,
                                            // prefixed with Garbetix3DeviceType.
                                            enitorline = Garbetix3DeviceType + split + Garbetix3DeviceId + split + _nodeid.ToString("00") + split;
                                            enitorline += dt.ToString("yyyy/MM/dd HH:mm:ss") + split + CardString + split + s_inout + split + s_XXX + split + s_entan + split + s_event + split + s_floor + split + "0";
                                        }
                                        TxtFile.Add(enitorline);
                                    }
                                }
                                break;
                            default:
                                {
                                    #region 430格式

                                    // The event code joins both header bytes as (byte5 << 8) +
                                    // byte4, masked with 0x0F7F and printed as four hex digits.
                                    // For example, 0x12 and 0x85 give 0x1285 & 0x0F7F = 0x0205,
                                    // printed as "0205".
                                    int i_event = buffer[5];
                                    i_event <<= 8;
                                    i_event = i_event + buffer[4];
                                    i_event &= 0x0F7F;

                                    s_event = i_event.ToString("X4");

                                    // The comma-separated fields are date, time, floor, card,
                                    // event, in/out, 0 and area.
                                    TxtFile.Add(dt.ToString("yyyyMMdd,HHmmss") + "," + s_floor + "," + CardString + "," + s_event + "," + s_inout + ",0," + s_XXX);
                                    #endregion
                                    //是否要导出到Hams
                                    if (clSystemInfo.bMergeHAMS)
                                    {
                                        // The unpadded floor is kept for Orgeventshift, while the
                                        // padded two-digit form goes to EventShift.
                                        string sfloor = s_floor;

                                        try
                                        {
                                            if (s_floor.Length == 1) //bug:如果在TXT中没有补0，则计算Location出错
                                            {
                                                s_floor = "0" + s_floor;
                                            }
                                        }
                                        catch { }

                                        // The HAMS window runs from 00:00:00 on the start day to
                                        // 23:59:59 on the end day, both inclusive, and is separate
                                        // from the BIN window.
                                        if (dt >= Convert.ToDateTime(clSystemInfo.dtHAMSExportFilterStart.ToString("yyyy-MM-dd") + " 00:00:00") && dt <= Convert.ToDateTime(clSystemInfo.dtHAMSExportFilterEnd.ToString("yyyy-MM-dd") + " 23:59:59"))
                                        {
                                            // Swip2Hams is called once per record, and the event
                                            // code passed on is the masked hex value from the 430
                                            // line.
                                            Swip2Hams cSwip2Hams = new Swip2Hams();
                                            clHamsPubevent hamsevt = new clHamsPubevent();
                                            hamsevt.DeviceID = DeviceId;
                                            hamsevt.DeviceType = Devicetype;
                                            hamsevt.EventShift = s_floor;
                                            hamsevt.EventCode = s_event;
                                            hamsevt.EventCard = CardString;
                                            hamsevt.EventDate = dt.ToString("yyyy/MM/dd");
                                            hamsevt.EventTime = dt.ToString("HH:mm:ss");
                                            hamsevt.ReaderNo = _nodeid.ToString();
                                            hamsevt.Orgeventshift = sfloor;
                                            hamsevt.InOut = s_inout;
                                            cSwip2Hams.HamsMDB24(clSystemInfo.sDeviceID, hamsevt, clSystemInfo.sHAMSFolder, _HAMSNewEvent);
                                        }
                                    }

                                }
                                break;
                        }
                    }
                    catch
                    { }

                    startindex += iOnceLen;
                }
                while (startindex <= iDumpMemoryLen);

                // All collected lines are written in one call after the scan ends.
                FileLog fl = new FileLog();
                fl.WriteText(sfile, TxtFile);
            }
            // Returns 0 whenever the method finishes. Exceptions raised outside the per-record try
            // reach the caller.
            return 0;
        }

        /// <summary>
        /// Returns "0" on success, "1" when GetSwipBin fails and "2" when DecodeSwip returns
        /// nonzero. The order matters because decoding reads the cSysData that GetSwipBin loads.
        /// </summary>
        public string DownloadSwip()
        {
            byte[] bbytes = new byte[MaxMemorySize];//DLL dumpproperty max memory
            if (GetSwipBin(bbytes) == 0)
            {
                if (DecodeSwip(bbytes) == 0)
                {
                    return "0";
                }
                else
                {
                    return "2";
                }
            }
            return "1";
        }

        public string DownloadSwipGarbetix3(string sDeviceID, string sDeviceType)
        {
            // These values stay on the instance and keep selecting the GARBETIX3 layout in later
            // DecodeSwip calls, unless AppName or Exportformat is set.
            _appname = "GARBETIX3";
            Garbetix3DeviceId = sDeviceID;
            Garbetix3DeviceType = sDeviceType;

            byte[] bbytes = new byte[MaxMemorySize];//DLL dumpproperty max memory
            if (GetSwipBin(bbytes) == 0)
            {
                if (DecodeSwip(bbytes) == 0)
                {
                    return "0";
                }
                else
                {
                    return "2";
                }
            }
            return "1";
        }

        /// <summary>
        /// Reads FlashDataLen bytes starting at FlashStarAddr into a 2048-byte buffer and saves the
        /// full buffer as Address_AddressExt_NodeidTable.bin under Pathcard or the application
        /// base, returning "0" or "1". AddressExt is parsed outside any try, so a non-numeric value
        /// throws to the caller.
        /// </summary>
        public string DownloadTable()
        {
            

            byte[] buf = new byte[2048];
            int addrext = Convert.ToInt16(_addressExt);
            int iFlashDataLen = _flashdatalen;

            int iRetu = CHTA_DLL.GetFlashMemory(_address, addrext, _nodeid, _flashstartaddr, buf, ref iFlashDataLen, _timeout, _bisagent);
            if (iRetu == 0)
            {                
                string fileName = "";
                if (_pathcard.Length > 0)
                {
                    fileName = _pathcard + _address + "_" + _addressExt + "_" + _nodeid + "Table.bin";
                }
                else
                {
                    fileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + _address + "_" + _addressExt + "_" + _nodeid + "Table.bin";
                }
                System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write);
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs, System.Text.Encoding.UTF8);
                bw.Write(buf);
                bw.Close();
                fs.Close();
                return "0";
            }
            else
            {                
                return "1";
            }

        }

        #endregion

        /// <summary>
        /// Reads the device clock only as a reachability probe and discards the time. It logs and
        /// returns the DLL code, where 0 means reachable, or -1 on an exception.
        /// </summary>
        private int IsDeviceOnLine()
        {
            try
            {
                int addrext = Convert.ToInt16(_addressExt);
                DateTime dt = DateTime.Now;
                int iRet = CHTA_DLL.GetDateTime(_address, addrext, _nodeid,ref dt, _timeout, _bisagent);

                CommMsg.AppendLog(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->Modul(Dump85)" + "IsDeviceOnLine Retrun Code:" + iRet);
                return iRet;
            }
            catch(System.Exception ex)
            {
                CommLibrary.CommMsg.AppendLog(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->Modul(Dump85)" + ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Fills cSysData with the device system parameters that DecodeSwip reads later. It returns
        /// the DLL code, or -1 on an exception.
        /// </summary>
        private int GetDeviceSysParam()
        {
            try
            {
                int addrext = Convert.ToInt16(_addressExt);
                int isyslen = 0;
                int iRet = CHTA_DLL.GetSystemParameter(_address, addrext, _nodeid, cSysData,ref isyslen, _timeout, _bisagent);

                CommMsg.AppendLog(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->Modul(Dump85)" + "System Parameter Retrun Code:" + iRet);
                return iRet;
            }
            catch (System.Exception ex)
            {
                CommLibrary.CommMsg.AppendLog(DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->Modul(Dump85)" + ex.StackTrace);
                return -1;
            }
        }

        /// <summary>
        /// Exceptions here return -1 without being logged, unlike the two methods above.
        /// </summary>
        private int GetDeviceVersion(ref string sVersion)
        {
            try
            {
                int addrext = Convert.ToInt16(_addressExt);
                int iRetu = CHTA_DLL.GetVersion(_address, addrext, _nodeid,ref sVersion , _timeout, _bisagent);
                return iRetu;
            }
            catch (System.Exception )
            {
                return -1;
            }
        }

        private int CheckAgentCode()
        {
            return 0;
        }

        string sDeviceVersion = "";
        /// <summary>
        /// GetSwipBin sets this to the reported dump length, and DecodeSwip then resets it to the
        /// buffer length.
        /// </summary>
        int iDumpMemoryLen = 0;
        /// <summary>
        /// This is 4,096,000 bytes, and DownloadSwip and DownloadSwipGarbetix3 allocate a buffer of
        /// this size on every call.
        /// </summary>
        readonly int MaxMemorySize = 4096000; //Memory size max value(4M bytes)
        /// <summary>
        /// Selects the layout when Exportformat is empty. It is set by DownloadSwipGarbetix3 or
        /// copied from AppName.
        /// </summary>
        string _appname = "";

        string Garbetix3DeviceType = "";
        string Garbetix3DeviceId = "";

    }


}
