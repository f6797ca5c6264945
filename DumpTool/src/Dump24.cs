/*
 * Reads swipe records from a device, saves the raw memory as a .bin file and decodes it into a
 * text file in one of several line formats. DownloadSwip and DownloadSwipGarbetix3 allocate a
 * buffer and call GetSwipBin, which first checks the device answers a clock query, then reads
 * system parameters into cSysData, then dumps memory; DecodeSwip then walks that buffer in
 * fixed-size records. Instance fields carry state between these steps: cSysData, iDumpMemoryLen
 * and _appname, set earlier, decide how DecodeSwip slices and formats records, so a successful
 * GetSwipBin must come first. DownloadTable separately reads a flash region through LinkDevice2400
 * and writes it to a Table.bin file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SDKLibrary;
using CommLibrary;

namespace DumpTool
{
    public class Dump24 : IDumpDevice
    {
        // Field
        private string _address = string.Empty;
        /// <summary>
        /// Stored as text but parsed with Convert.ToInt16 before every device call, so it must hold
        /// numeric text in the Int16 range; otherwise the parse throws, which GetSwipBin and the
        /// private helpers turn into -1 while DownloadTable has no catch.
        /// </summary>
        private string _addressExt = string.Empty;
        private int _nodeid = 0;
        private string _pathcard = string.Empty;
        private string _pathtable = string.Empty;
        private string _devicetype = string.Empty;
        /// <summary>
        /// Passed unchanged to the clock and system-parameter queries only; the record dump and the
        /// table read do not receive it.
        /// </summary>
        private int _timeout = 3000;
        /// <summary>
        /// Start address and length of the flash region read by DownloadTable; a length of zero or
        /// less falls back to 8192 bytes there.
        /// </summary>
        private int _flashstartaddr = 0x00;
        private int _flashdatalen = 0x00;
        /// <summary>
        /// Card-ID length used by DecodeSwip only when byte 2 of cSysData is zero, for example when
        /// system parameters were never read.
        /// </summary>
        private int _cardLen = 10;
        /// <summary>
        /// Filled by GetDeviceSysParam; DecodeSwip reads only byte 2, as the card-ID length in each
        /// record.
        /// </summary>
        private byte[] cSysData = new byte[100];
        /// <summary>
        /// Byte count reported by the last successful dump; DecodeSwip treats it as the end of
        /// valid data. It persists across calls on the same instance.
        /// </summary>
        private int iDumpMemoryLen = 0;
        private string sDeviceVersion = "";
        /// <summary>
        /// 4096 * 1000 = 4,096,000 bytes, the buffer size allocated by each swipe download.
        /// </summary>
        private readonly int MaxMemorySize = 4096 * 1000;
        /// <summary>
        /// Selects the DecodeSwip output format; an empty value gives the comma-separated default.
        /// </summary>
        private string _appname = "";
        private string Garbetix3DeviceType = "";
        private string Garbetix3DeviceId = "";
        private bool _bisagent = false;
        private bool _HAMSNewEvent = false;

        #region IDumpDevice Members
        // Property
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        public string AddressExt
        {
            get { return _addressExt; }
            set { _addressExt = value; }
        }
        public int Nodeid
        {
            get { return _nodeid; }
            set { _nodeid = value; }
        }
        public string Pathcard
        {
            get { return _pathcard; }
            set { _pathcard = value; }
        }
        public string PathTable
        {
            get { return _pathtable; }
            set { _pathtable = value; }
        }
        public string Devicetype
        {
            get { return _devicetype; }
            set { _devicetype = value; }
        }
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        public bool IsAgent
        {
            get { return _bisagent ; }
            set { _bisagent = value; }
        }
        public int FlashStarAddr
        {
            get { return _flashstartaddr; }
            set { _flashstartaddr = value; }
        }
        public int FlashDataLen
        {
            get { return _flashdatalen; }
            set { _flashdatalen = value; }
        }
        public int CardLen
        {
            get { return _cardLen; }
            set { _cardLen = value; }
        }
        public bool HAMSNewEvent
        {
            get { return _HAMSNewEvent; }
            set { _HAMSNewEvent = value; }
        }
        // Method
        public int GetSwipBin(byte[] bSwipData)
        {
            // Returns 0 on success, -2 when the clock probe fails, -3 when the system-parameter
            // read fails, -1 on any exception, and otherwise DumpRecord's own nonzero code; the
            // caller's buffer receives the dumped bytes.
            try
            {
                //////////////////////////////////////////////////
                // If OnLine then Do 
                //////////////////////////////////////////////////
                if (IsDeviceOnLine() == 0)
                {
                    //////////////////////////////////////////////////
                    // Device Version
                    //////////////////////////////////////////////////
                    int ioutran = GetDeviceVersion(ref sDeviceVersion);
                    //////////////////////////////////////////////////
                    // Step 1. Get System Parameter
                    //////////////////////////////////////////////////
                    if (GetDeviceSysParam() == 0)
                    {
                        //////////////////////////////////////////////////
                        // Step 2. Dump CardIDData
                        //////////////////////////////////////////////////
                        int iAddressExt = Convert.ToInt16(_addressExt);
                        int m_iDumpMemoryLen = 0;
                        // DumpRecord writes into the caller's buffer and reports how many bytes it
                        // dumped through the ref argument.
                        int ioutcode = SDKLibrary.CommunicateTools.CHTA_DLL.DumpRecord(_address, iAddressExt, _nodeid, bSwipData, ref m_iDumpMemoryLen);
                        if (ioutcode == 0)
                        {
                            // Saved in a field so that DecodeSwip, called separately, knows where
                            // the valid data ends.
                            iDumpMemoryLen = m_iDumpMemoryLen;

                            string filename = "";
                            // The path is joined by plain concatenation, so Pathcard needs its
                            // trailing separator; Pathcard "D:\out\" with address "A", extension
                            // "1" and node 3 gives "D:\out\A_1_3.bin".
                            if (_pathcard.Length > 0)
                                filename = _pathcard + _address + "_" + _addressExt + "_" + _nodeid.ToString() + ".bin";
                            else
                                filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + _address + "_" + _addressExt + "_" + _nodeid.ToString() + ".bin";
                            // FileMode.Create overwrites any earlier dump for the same device, and
                            // Write(byte[]) writes the whole array, so from the download methods
                            // the file is 4,096,000 bytes long, including bytes past the dumped
                            // length.
                            System.IO.FileStream myWriteStream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write);
                            System.IO.BinaryWriter myWriter = new System.IO.BinaryWriter(myWriteStream, System.Text.Encoding.UTF8);
                            myWriter.Write(bSwipData);

                            myWriter.Close();
                            myWriteStream.Close();
                        }
                        return ioutcode;
                    }
                    else
                    {
                        return -3;
                    }
                }
                else
                {
                    return -2;
                }
            }
            catch (Exception e)
            {
                // Only the stack trace is logged, not the exception message.
                CommMsg.AppendLog(System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->" + "Modul(Dump24)" + e.StackTrace);
                return -1;
            }
        }
        public int GetTableBin()
        {
            return 0;
        }
        /// <summary>
        /// Writes one text line per non-empty record to a .txt file named like the .bin dump, and
        /// returns 0 on every path that returns.
        /// </summary>
        public int DecodeSwip(byte[] bSwipData)
        {
            string filename = "";
            if (_pathcard.Length > 0)
                filename = _pathcard + _address + "_" + _addressExt + "_" + _nodeid.ToString() + ".txt";
            else
                filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + _address + "_" + _addressExt + "_" + _nodeid.ToString() + ".txt";

            // Byte 2 of the system parameters gives the card-ID length; zero falls back to
            // CardLen.
            int iCardDataLength = Convert.ToInt16(cSysData[2]);
            if (iCardDataLength == 0)
                iCardDataLength = _cardLen;
            // Each record holds a 2-byte function code, 4 time bytes, a device-code byte at index
            // 6, the card ID from index 7, then one more byte; with a card length of 10 a record
            // is 18 bytes.
            int Length = 7 + iCardDataLength + 1;
            // Without a recorded dump length the whole buffer is scanned.
            if (iDumpMemoryLen == 0)
                iDumpMemoryLen = bSwipData.Length;
            int i = 0;
            byte[] avlue = new byte[Length];
            byte[] mCardID = new byte[iCardDataLength];
            ArrayList DataList = new ArrayList();

            if (iDumpMemoryLen > 0)
            {
                // Steps one record at a time; when fewer than Length bytes remain, Array.Copy
                // throws and the catch ends the loop. With 100 bytes and 18-byte records, offsets
                // 0, 18, 36, 54 and 72 are read and the copy at 90 fails.
                while (i <= iDumpMemoryLen)
                {
                    try
                    {
                        System.Array.Copy(bSwipData, i, avlue, 0, Length);
                    }
                    catch
                    {
                        break;
                    }
                    // Bytes are never negative, so a zero sum means an all-zero record, which is
                    // skipped as empty.
                    int iSumCheck = 0;
                    for (int j = 0; j < Length; j++)
                    {
                        iSumCheck += avlue[j];
                    }
                    if (iSumCheck != 0)
                    {
                        // The record time comes from bytes 2 to 5.
                        DateTime CardDatetime = SDKLibrary.CommunicateTools.CRAC2400DLL.GetTimeFrom4Bytes(avlue[2], avlue[3], avlue[4], avlue[5]);
                        System.Array.Copy(avlue, 7, mCardID, 0, iCardDataLength);
                        string sCardID = clExchangeByteString.ByteToString(mCardID);
                        // A first card byte of 0x80 or more switches to hex text: the first two
                        // characters are skipped and the low nibble gives how many to keep, so
                        // 0x86 keeps six.
                        if (mCardID[0] >= 0x80)
                        {
                            int CH10_LEN = (mCardID[0] & 0x0F);
                            sCardID = clExchangeByteString.Bytes2HexStr(mCardID, false).Substring(2, CH10_LEN);
                        }
                        // These extension fields are fixed at "0" in every output format.
                        string sDeviceExtType = "0";
                        string sDeviceExtID = "0";
                        string sAddressExtID = "0";

                        // Little-endian function code: bytes 0x01 and 0x02 give 1 + 2 * 256 = 513.
                        string sDataFunctionCode = Convert.ToString(avlue[0] + avlue[1] * 256);
                        string sDeviceCode = Convert.ToString(avlue[6]);
                        string sDeviceShift = "0";
                        // Character 9 is a tab, so the Garbetix output lines are tab-separated.
                        char DataSplit = (char)9;
                        string strGarbetix3Head = "";

                        // _appname is set only by DownloadSwipGarbetix3. It stays set, so a later
                        // DownloadSwip on the same instance still uses the GARBETIX3 format.
                        switch (_appname)
                        {
                            case "GARBETIX3":
                                // Fixed-width yyyyMMdd strings compare in date order, so this
                                // keeps records between the filter start and end days, both
                                // inclusive.
                                if (CardDatetime.ToString("yyyyMMdd").CompareTo(clSystemInfo.dtBINExportFilterStart.ToString("yyyyMMdd")) >= 0 & CardDatetime.ToString("yyyyMMdd").CompareTo(clSystemInfo.dtBINExportFilterEnd.ToString("yyyyMMdd")) <= 0)
                                {
                                    // Builds twelve tab-separated fields: device type, device ID,
                                    // node, function code, timestamp, card, then the extension
                                    // fields, device code and a trailing "0".
                                    strGarbetix3Head = Garbetix3DeviceType + DataSplit + Garbetix3DeviceId + DataSplit + _nodeid.ToString() + DataSplit;
                                    strGarbetix3Head = strGarbetix3Head + sDataFunctionCode + DataSplit + CardDatetime.ToString("yyyyMMddHHmmss") + DataSplit + sCardID + DataSplit + sDeviceExtType + DataSplit + sAddressExtID + DataSplit + sDeviceShift + DataSplit + sDeviceCode + DataSplit + sDeviceExtID + DataSplit + "0";
                                    DataList.Add(strGarbetix3Head);
                                }
                                break;
                            case "ENITORWEB":
                                // The device ID is taken from system settings, replacing any value
                                // passed to DownloadSwipGarbetix3.
                                Garbetix3DeviceId = clSystemInfo.sDeviceID;
                                if (CardDatetime.ToString("yyyyMMdd").CompareTo(clSystemInfo.dtBINExportFilterStart.ToString("yyyyMMdd")) >= 0 & CardDatetime.ToString("yyyyMMdd").CompareTo(clSystemInfo.dtBINExportFilterEnd.ToString("yyyyMMdd")) <= 0)
                                {
                                    // The HTA-860 variant pads the node to two digits and writes
                                    // "0000", "1" and "0000" after the card instead of the
                                    // extension fields.
                                    if (clSystemInfo.sGarbetixWebDeviceType.IndexOf("HTA-860") >= 0)
                                    {
                                        strGarbetix3Head = Garbetix3DeviceType + DataSplit + Garbetix3DeviceId + DataSplit + _nodeid.ToString("00") + DataSplit;
                                        strGarbetix3Head = strGarbetix3Head + CardDatetime.ToString("yyyy/MM/dd HH:mm:ss") + DataSplit + sCardID + DataSplit + Convert.ToInt16(sDeviceExtID).ToString("00") + "00" + DataSplit + "1" + DataSplit + "0000";
                                    }
                                    else
                                    {
                                        strGarbetix3Head = Garbetix3DeviceType + DataSplit + Garbetix3DeviceId + DataSplit + _nodeid.ToString("00") + DataSplit;
                                        strGarbetix3Head = strGarbetix3Head + CardDatetime.ToString("yyyy/MM/dd HH:mm:ss") + DataSplit + sCardID + DataSplit + sDeviceExtType + DataSplit + sAddressExtID + DataSplit + sDeviceShift + DataSplit + sDeviceCode + DataSplit + sDeviceExtID + DataSplit + "0";
                                    }
                                    DataList.Add(strGarbetix3Head);
                                }
                                break;
                            default:
                                // Makes the device code two uppercase hex digits: 0x0A gives "0A"
                                // and 0xAB gives "0AB", trimmed to "AB".
                                sDeviceCode = "0" + System.Convert.ToString(avlue[6], 16).ToUpper();
                                if (sDeviceCode.Length == 3)
                                {
                                    sDeviceCode = sDeviceCode.Substring(1, 2);
                                }

                                // Comma fields: date, time, shift, card, device code, in/out type,
                                // a fixed 0, extension address and node.
                                DataList.Add(CardDatetime.ToString("yyyyMMdd") + "," + CardDatetime.ToString("HHmmss") + "," + sDeviceExtID + "," + sCardID + "," + sDeviceCode + "," + sDeviceExtType + ",0," + sAddressExtID + "," + _nodeid.ToString());
                                // Records also go to the HAMS export only in this default format,
                                // and only when they fall between the start day at 00:00:00 and
                                // the end day at 23:59:59.
                                if (clSystemInfo.bMergeHAMS)
                                {
                                    if (CardDatetime >= Convert.ToDateTime(clSystemInfo.dtHAMSExportFilterStart.ToString("yyyy-MM-dd") + " 00:00:00") & CardDatetime <= Convert.ToDateTime(clSystemInfo.dtHAMSExportFilterEnd.ToString("yyyy-MM-dd") + " 23:59:59"))
                                    {
                                        // A new exporter and event object are created for each
                                        // matching record and handed to HamsMDB24 with the HAMS
                                        // folder and the HAMSNewEvent flag.
                                        Swip2Hams hams = new Swip2Hams();
                                        clHamsPubevent swipdata = new clHamsPubevent();
                                        swipdata.DeviceID = clSystemInfo.sDeviceID;
                                        swipdata.DeviceType = Devicetype;
                                        swipdata.EventShift = sDeviceExtID; //班次
                                        swipdata.EventCode = sDeviceCode;//答COD
                                        swipdata.EventCard = sCardID;//卡號
                                        swipdata.EventDate = CardDatetime.ToString("yyyy/MM/dd");
                                        swipdata.EventTime = CardDatetime.ToString("HH:mm:ss");
                                        swipdata.ReaderNo = _nodeid.ToString();
                                        swipdata.InOut = sDeviceExtType;//進出閘
                                        hams.HamsMDB24(clSystemInfo.sDeviceID, swipdata, clSystemInfo.sHAMSFolder, _HAMSNewEvent);
                                    }
                                }
                                break;
                        }
                    }
                    i += Length;
                    if (i > iDumpMemoryLen)
                    {
                        break;
                    }
                }
                // The text file is written once, after the loop, and only when there was dump data
                // to scan; FileLog receives the whole list.
                FileLog LogClass = new FileLog();
                LogClass.WriteText(filename, DataList);
            }
            return 0;
        }
        /// <summary>
        /// Returns "1" for any GetSwipBin failure, so its specific error codes are not passed on;
        /// "2" means decoding returned nonzero, "0" success.
        /// </summary>
        public string DownloadSwip()
        {
            byte[] DumpDataBins = new byte[MaxMemorySize];
            if (GetSwipBin(DumpDataBins) == 0)
            {
                List<string> coll = new List<string>();
                if (DecodeSwip(DumpDataBins) == 0)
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
        public string DownloadSwipGarbetix3(string sDeviceID, string sDeviceType)
        {
            // The format name and the device ID and type are stored in fields for DecodeSwip to
            // read; they stay set for later calls on this instance.
            _appname = "GARBETIX3";
            Garbetix3DeviceId = sDeviceID;
            Garbetix3DeviceType = sDeviceType;

            byte[] DumpDataBins = new byte[MaxMemorySize];
            if (GetSwipBin(DumpDataBins) == 0)
            {
                if (DecodeSwip(DumpDataBins) == 0)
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
        /// Unlike the swipe methods, the table read counts any positive outcode as success and
        /// writes the buffer to a Table.bin file; otherwise it returns "1".
        /// </summary>
        public string DownloadTable()
        {
            int iAddressExt = Convert.ToInt16(_addressExt);

            int iFlashDataLen = _flashdatalen;
            if (iFlashDataLen <= 0)
                iFlashDataLen = 8192;

            byte[] Avalue = new byte[iFlashDataLen];

            //大於64k時使用
            int outlen = 0;

            // The reader gets address, extension and node but not Timeout.
            LinkDevice2400 o = new LinkDevice2400();
            o.Address = _address;
            o.AddressExt = _addressExt;
            o.Nodeid = _nodeid;
            int outcode = o.GetTableOver512(_flashstartaddr, iFlashDataLen, ref Avalue, ref outlen);

            if (outcode > 0)
            {
                string filename = "";
                if (_pathcard.Length > 0)
                    filename = _pathcard + _address + "_" + _addressExt + "_" + _nodeid.ToString() + "Table.bin";
                else
                    filename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + _address + "_" + _addressExt + "_" + _nodeid.ToString() + "Table.bin";

                // Overwrites any earlier table file and writes the whole Avalue array as it stands
                // after the read.
                System.IO.FileStream myWriteStream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write);
                System.IO.BinaryWriter myWriter = new System.IO.BinaryWriter(myWriteStream, System.Text.Encoding.UTF8);
                myWriter.Write(Avalue);
                myWriter.Close();
                myWriteStream.Close();
                return "0";
            }
            return "1";
        }
        // Private
        private int IsDeviceOnLine()
        {
            // A clock read serves as the online probe: 0 means the device answered, and the return
            // code is logged either way.
            try
            {
                int iAddressExt = Convert.ToInt16(_addressExt);
                DateTime iDevicedatetime = DateTime.Now;
                int iOut = SDKLibrary.CommunicateTools.CGCU_DLL.GetDateTime(_address, iAddressExt, _nodeid, ref iDevicedatetime, _timeout);
                CommMsg.AppendLog(System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->" + "Modul(Dump24)" + "IsDeviceOnLine" + " Retrun Code:" + iOut);
                return iOut;
            }
            catch (Exception ex)
            {
                CommMsg.AppendLog(System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->" + ex.StackTrace);
                return -1;
            }

        }
        /// <summary>
        /// Fills cSysData in place; the reported length is not kept, so DecodeSwip relies only on
        /// byte 2.
        /// </summary>
        private int GetDeviceSysParam()
        {
            try
            {
                int iAddressExt = Convert.ToInt16(_addressExt);
                int iLength = 0;
                int iOut = SDKLibrary.CommunicateTools.CGCU_DLL.GetSystemParameter(_address, iAddressExt, _nodeid, cSysData, ref iLength, _timeout);
                CommMsg.AppendLog(System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->" + "Modul(Dump24)" + "System Parameter" + " Retrun Code:" + iOut);
                return iOut;
            }
            catch (Exception ex)
            {
                CommMsg.AppendLog(System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "-->" + ex.StackTrace);
                return -1;
            }
        }
        private int GetDeviceVersion(ref string sVersion)
        {
            try
            {
                int iAddressExt = Convert.ToInt16(_addressExt);
                int iOutran = 0;
                return iOutran;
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
