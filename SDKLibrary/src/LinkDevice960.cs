/*
 * Runs single operations against a door controller given by address, port and node id. Most Do
 * methods open a channel, make one THDACS call with a 5000 ms timeout, show a localized message
 * through CommMsg if opening or the call fails, and close the channel with short pauses. The
 * flash-area getters and setters differ only in the offset and byte count they pass. The
 * fingerprint methods resolve host names themselves and go through their own channels; the upload
 * and delete ones retry, and the query one hands back SQL text. myCPxF is a small holder of
 * per-card fingerprint state and buffer sizes.
 */
using CommLibrary;
using SDKLibrary.CommunicateTools;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace SDKLibrary
{
    public class LinkDevice960
    {
        public string Devicetype
        {
            get { return _devicetype; }
            set { _devicetype = value; }
        }

        private string open_fail = "";
        private string work_suceess = "";
        private string work_fail = "";
        private string _devicetype = string.Empty;
        /// <summary>
        /// Replaced with clHamsInfo.cAgentCode before each group of CRAC960_DLL calls and passed
        /// along with them. As an instance field, it is shared by concurrent calls on the same
        /// object.
        /// </summary>
        private byte[] cAgentCode = new byte[3];

        /// <summary>
        /// Loads the message texts. open_fail is shown when a channel cannot be opened, and
        /// work_fail when the operation on an open channel fails.
        /// </summary>
        public LinkDevice960()
        { 
            open_fail = CommMsg.GetTextSTRINGS("006");
            work_suceess = CommMsg.GetTextSTRINGS("007");
            work_fail = CommMsg.GetTextSTRINGS("008");
        }

        /// <summary>
        /// 開啟網路連線
        /// </summary>
        public int OpenChannel(bool isTcp, string txtIPAddress, string txtIpPort, ref uint RAC2000Handle)
        {
            // Convert.ToInt32 throws FormatException for non-numeric port text, and that exception
            // leaves every Do method that calls this.
            return CRAC2400DLL.OpenChannel(txtIPAddress, Convert.ToInt32(txtIpPort), ref RAC2000Handle);
        }

        /// <summary>
        /// RAC2400通訊埠關閉
        /// </summary>
        public void CloseChannel(uint handle)
        {
            int res = -1;
            // Pauses 50 ms before and 100 ms after CRAC2400DLL.CloseChannel, so each Do method
            // using it spends at least 150 ms in teardown.
            System.Threading.Thread.Sleep(50);
            CRAC2400DLL.CloseChannel(handle);
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// 設定時間
        /// </summary>
        public int DoSetDateTime(bool isTcp, string address, string port, string sDateTime, string nodeid, ref string sNow)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            Byte[] cmdDay = new Byte[10];
            Byte[] cmdTime = new Byte[10];

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                //設定時間日期

                string hams_daytime, hams_hourtime, Weekday_s;
                DateTime s;
                // Both branches build the same two strings. The first is the eight-digit date plus
                // a weekday digit from Monday 1 to Sunday 7, since DayOfWeek counts Sunday as 0
                // and 0 is remapped to 7. The second is a six-digit HHmmss time. A Wednesday
                // appends 3; a Sunday appends 7.
                if (string.IsNullOrEmpty(sDateTime))
                {
                    //1~7->一~日
                    Weekday_s = ((int)System.DateTime.Now.DayOfWeek).ToString();
                    if (Weekday_s == "0")
                    {
                        Weekday_s = "7";
                    }
                    hams_daytime = System.DateTime.Now.ToString("yyyyMMdd") + Weekday_s;
                    hams_hourtime = System.DateTime.Now.ToString("HHmmss");
                }
                else
                {

                    //1~7->一~日
                    s = DateTime.ParseExact(sDateTime.Substring(0, 8), "yyyyMMdd", Thread.CurrentThread.CurrentCulture);
                    Weekday_s = ((int)s.DayOfWeek).ToString();
                    if (Weekday_s == "0")
                    {
                        Weekday_s = "7";
                    }
                    hams_daytime = sDateTime.Substring(0, 8) + Weekday_s;
                    hams_hourtime = sDateTime.Substring(8, 6);
                }
                ret = 0;
                // nodeid must be decimal digits; Int32.Parse throws otherwise.
                ret = THDACS.SetDateTime(Int32.Parse(nodeid), hams_daytime, hams_hourtime, Handle, Timeout);
                if (ret == 0)
                {
                    sNow = "";
                    // After a successful set, the clock is read back into two 10-byte buffers,
                    // whose text must begin with yyyyMMdd and HHmmss for the substrings below to
                    // work.
                    ret = THDACS.GetDateTime(Int32.Parse(nodeid), cmdDay, cmdTime, Handle, Timeout);
                    if(ret==0)
                    {
                        string strDay = CommMsg.ByteArrayToString(cmdDay);
                        string strTime = CommMsg.ByteArrayToString(cmdTime);
                        // Convert.ToDateTime throws FormatException if the read-back digits do not
                        // form a valid date and time, and the exception escapes before sNow is
                        // assigned. Otherwise sNow becomes yyyy/MM/dd HH:mm:ss text.
                        DateTime da = Convert.ToDateTime(strDay.Substring(0, 4) + "/" + strDay.Substring(4, 2) + "/" + strDay.Substring(6, 2) + " " + strTime.Substring(0, 2) + ":" + strTime.Substring(2, 2) + ":" + strTime.Substring(4, 2));
                        sNow = strDay.Substring(0, 4) + "/" + strDay.Substring(4, 2) + "/" + strDay.Substring(6, 2) + " " + strTime.Substring(0, 2) + ":" + strTime.Substring(2, 2) + ":" + strTime.Substring(4, 2);
                    }
                    else
                    {
                        sNow = "read err";
                        // On a read-back failure, sNow carries the error code and ret is returned
                        // nonzero, even though the set itself succeeded.
                        sNow = "read time err err code :" + Convert.ToInt32(ret);
                    }
                }
                else
                {
                    // Only a failed set shows work_fail; a failed read-back is reported through
                    // sNow and the return code alone.
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }
            return ret;
        }

        public int DoGetVerion(bool isTcp, string address, string port, string nodeid, ref byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // VerData is filled in place, so the caller passes an allocated buffer; the ref is
                // not used to replace it here.
                ret = THDACS.GetVersion(Int32.Parse(nodeid), VerData, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }
            return ret;
        }

        /// <summary>
        /// 判斷是否可以支援96.0 sdk
        /// </summary>
        public bool PingDevice(bool isTcp, string address, string port, string nodeid, ref Int32 CardType)
        {
            bool bRet = false;
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int Length = 0;
            Byte[] SystemData = new Byte[20];
            cAgentCode = clHamsInfo.cAgentCode;

            // Talks to CRAC960_DLL directly, with the agent code loaded just above. port and
            // nodeid go through Convert.ToInt16, so values outside -32768..32767 throw
            // OverflowException.
            int res = CRAC960_DLL.OpenChannel(address, Convert.ToInt16(port), ref Handle);
            int DLLretry = 0;
            // res from OpenChannel is overwritten here, so only the system-parameter read decides
            // the result: true only when it returns 0. On success, byte 19 of the 20-byte block
            // becomes CardType. The channel is closed either way after a 100 ms pause.
            res = CRAC960_DLL.GetSystemParameter(Convert.ToInt16(nodeid), SystemData, ref Length, Handle, 5000, cAgentCode);
            System.Threading.Thread.Sleep(100);
            CRAC960_DLL.CloseChannel(Handle);
            if (res == 0)
            {
                ret = 0;
                bRet = true;
                CardType = SystemData[19];
            }
            return bRet;
        }

        /// <summary>
        /// 讀取系統參數資料
        /// </summary>
        public int DoGetSystemParam(bool isTcp, string address, string port, string nodeid, ref Byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int Length = 0;
            int datalen = 240;
            ret = OpenChannel(isTcp, address, port, ref Handle);
            // This method proceeds on any non-negative open result, not only 0 as the others do.
            if (ret >= 0)
            {
                ret = 0;

                // The system block is read into the caller's VerData in place; the byte count in
                // Length stays local.
                ret = THDACS.hacGetSysParaData(Int32.Parse(nodeid), VerData, ref Length, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }
            return ret;
        }

        /// <summary>
        /// 讀取所有參數
        /// </summary>
        public int DoGetParam(bool isTcp,string address, string port, string nodeid, ref Byte[]VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int Length = 0;
            int datalen = 240;
            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // The whole parameter block is read into VerData in place; the count in Length is
                // not handed back.
                ret = THDACS.hacGetParaData(Int32.Parse(nodeid), VerData, ref Length, Handle, Timeout);
                if (ret == 0)
                {

                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }
            return ret;
        }

        /// <summary>
        /// 讀取防反潛參數資料
        /// </summary>
        public int DoGetAntiRest(bool isTcp, string address, string port, string nodeid, ref byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int Length = 0;
            // The flash areas form one contiguous run. Open time is 0x8d8 + 8 = 0x8e0, where the
            // 160 ring-time bytes start; those end at 0x980, where these 32 bytes start. They end
            // at 0x9a0, where the 224 shift bytes run to 0xA80, and the 12 pin-alarm bytes start
            // there. Changing one offset or length without the others makes neighbouring areas
            // overlap.
            int offset = 0x980;
            int datalen = 32;

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // DoSetAntiRest writes the same offset and length, so both work on one 32-byte
                // area. Length receives the count read and stays local.
                ret = THDACS.hacGetFlashData(Int32.Parse(nodeid), VerData, ref Length, offset, datalen, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }

            return ret;
        }



        /// <summary>
        /// 讀取開門時間資料
        /// </summary>
        public int DoGetOpenTime(bool isTcp, string address, string port, string nodeid, ref byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int Length = 0;
            int offset = 0x8d8;
            int datalen = 8;

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // VerData is filled in place. The 8-byte area at 0x8d8 ends exactly where the
                // ring-time area at 0x8e0 begins.
                ret = THDACS.hacGetFlashData(Int32.Parse(nodeid), VerData, ref Length, offset, datalen, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }

            return ret;
        }

        /// <summary>
        /// 讀取班別資料
        /// </summary>
        public int DoGetShiftTime(bool isTcp, string address, string port, string nodeid, ref byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int Length = 0;
            int offset = 0x9a0;
            int datalen = 224;

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // 224 bytes from 0x9a0 reach exactly 0xA80, the start of the pin-alarm area.
                ret = THDACS.hacGetFlashData(Int32.Parse(nodeid), VerData, ref Length, offset, datalen, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }

            return ret;
        }

        /// <summary>
        /// 設定響鈴時間
        /// </summary>
        public int DoSetRingTime(bool isTcp, string address, string port, string nodeid, byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int offset = 0x8e0;
            int datalen = 160;

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // The count sent is fixed at 160 whatever VerData's length; 160 bytes from 0x8e0
                // end at 0x980.
                ret = THDACS.hacSetFlashData(Int32.Parse(nodeid), VerData, offset, datalen, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }
            return ret;
        }

        /// <summary>
        /// 設定Pin alarm
        /// </summary>
        public int DoSetPinAlarm(bool isTcp, string address, string port, string nodeid, byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            // 12 bytes at 0xA80, directly after the 224-byte shift area.
            int offset = 0xA80;
            int datalen = 12;

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                ret = THDACS.hacSetFlashData(Int32.Parse(nodeid), VerData, offset, datalen, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {

                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }
            return ret;
        }

        /// <summary>
        /// 設定防反潛時間
        /// </summary>
        public int DoSetAntiRest(bool isTcp, string address, string port, string nodeid, byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int offset = 0x980;
            int datalen = 32;

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // Offset and length match DoGetAntiRest, so this writes the area that method
                // reads.
                ret = THDACS.hacSetFlashData(Int32.Parse(nodeid), VerData, offset, datalen, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }
            return ret;
        }

        /// <summary>
        /// 設定開門時間
        /// </summary>
        public int DoSetOpenTime(bool isTcp, string address, string port, string nodeid, byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int offset = 0x8d8;
            int datalen = 8;

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // Same 8-byte area at 0x8d8 that DoGetOpenTime reads.
                ret = THDACS.hacSetFlashData(Int32.Parse(nodeid), VerData, offset, datalen, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }
            return ret;
        }

        /// <summary>
        /// 設定班別資料
        /// </summary>
        public int DoSetShiftTime(bool isTcp, string address, string port, string nodeid, byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int offset = 0x9a0;
            int datalen = 224;

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // Same 224-byte area at 0x9a0 that DoGetShiftTime reads.
                ret = THDACS.hacSetFlashData(Int32.Parse(nodeid), VerData, offset, datalen, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }

            return ret;
        }

        /// <summary>
        /// 更改參數設定
        /// </summary>
        public int DoSetParam(bool isTcp, string address, string port, string nodeid, byte [] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            // VerData.Length is read before the channel opens, so a null buffer throws
            // NullReferenceException without touching the device. The full buffer length is sent.
            int Length = VerData.Length;
            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // No message is shown here on open or write failure, so the returned code is the
                // only report.
                ret = THDACS.hacSetParaData(Int32.Parse(nodeid), VerData, Length, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {

                }
                CloseChannel(Handle);
            }
            else
            {
            }
            return ret;
        }

        /// <summary>
        /// 更改設定
        /// </summary>
        public int DoSetMafire(bool isTcp, string address, string port, string nodeid
            ,int iKeyType
            ,int iBlock
            ,int iStartDigit
            ,int iDigitLength
            ,int iCompact
            ,byte[] cKeyValue
            )
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int datalen = 240;

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // The Mifare settings (key type, block, start digit, digit count, compact flag and
                // key bytes) are passed through unchanged in one call.
                ret = THDACS.hacSetMifare(Int32.Parse(nodeid), iKeyType, iBlock, iStartDigit, iDigitLength, iCompact, cKeyValue, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }
            return ret;
        }

        //寫入系統參覦
        public int DoSetSystemParam(bool isTcp, string address, string port, string nodeid, byte[] VerData)
        {
            int ret = 0;
            uint Handle = 0;
            int Timeout = 5000;
            int Length = 0; ;
            // VerData.Length throws on a null buffer before any channel is opened.
            int DataLength = VerData.Length;
            byte[] SystemData = new Byte[20];

            ret = OpenChannel(isTcp, address, port, ref Handle);
            if (ret == 0)
            {
                ret = 0;

                // Read-modify-write: the current 20-byte system block is read first, so only
                // chosen bytes from VerData replace the device's values.
                ret = THDACS.hacGetSysParaData(Int32.Parse(nodeid), SystemData, ref Length, Handle, Timeout);

                int byteTmp = 0;
                // A read that does not return exactly 20 bytes ends the method without writing. If
                // the read itself returned 0 with another length, 0 is returned.
                if (Length == 20)
                {
                    // Byte 1 keeps the device's low four bits and takes only bit 0x10 from
                    // VerData, so bits 0x20 to 0x80 end up cleared. Example: device 0xA5 and
                    // VerData 0x3C give 0x05 + 0x10 = 0x15.
                    byteTmp = (SystemData[1] & 0x0f) + (VerData[1] & 0x10);

                    SystemData[1] = (Byte)byteTmp;
                    // Bytes 16, 17 and 19 come from VerData, and every other byte keeps the value
                    // just read. Byte 19 is the one PingDevice reports as CardType.
                    SystemData[16] = VerData[16];
                    SystemData[17] = VerData[17];
                    SystemData[19] = VerData[19];
                }
                else
                {
                    CloseChannel(Handle);
                    return ret;
                }

                // The length sent is the 20 bytes of the system block that was read; VerData must
                // hold at least 20 bytes for the indexing above.
                ret = THDACS.hacSetSysParaData(Int32.Parse(nodeid), SystemData, SystemData.Length, Handle, Timeout);
                if (ret == 0)
                {
                }
                else
                {
                    CommMsg.Myinformation(work_fail);
                }
                CloseChannel(Handle);
            }
            else
            {
                CommMsg.Myinformation(open_fail);
            }
            return ret;
        }

        /// <summary>
        /// 下載指紋確認指紋
        /// </summary>
        public int DoGetFingerPrinter(bool isTcp,string address, string port, string nodeid, string cardnum, List<string> sqlCmd, int timeout)
        {
            int res = 0;
            int ilen = 0;
            byte[] fp1 = new byte[myCPxF.FP_SIZE];
            byte[] fp2 = new byte[myCPxF.FP_SIZE];
            uint nodehandle = 0;
            
            //ip
            IPAddress[] ips;
            // Each returned address is assigned in turn, so the last one in the list is used. An
            // IP literal resolves to itself.
            ips = Dns.GetHostAddresses(address);
            foreach (IPAddress ip in ips)
            {
                address = ip.ToString();
            }
            // Opens through THDACS.hacOpenChannelEX with a 16-bit port and a 5000 ms timeout, not
            // through the CRAC2400DLL channel the other Do methods use.
            int has_ret = THDACS.hacOpenChannelEX(address, Convert.ToInt16(port), 1, ref nodehandle, 5000);
            if (has_ret == 0)
            {
                //下載指紋
                has_ret = THDACS.hacFingerPrinterQueryUser(Convert.ToInt16(nodeid), nodehandle, cardnum.Length, cardnum, fp1, fp2, ref ilen, ref res, 15000);
                // On success, the query above has filled fp1 and fp2, each FP_SIZE (386) bytes,
                // with the templates for cardnum, using a 15000 ms timeout.
                if (has_ret == 0)
                {
                    string strSQLIns2=null, strSQLUpd2=null;
                    // Single quotes in the card number are doubled so it fits inside the quoted
                    // SQL literals; the templates go in as hex text.
                    string safeCardnum = cardnum.Replace("'", "''");

                    // sqlCmd is cleared, so it must not be null, and then gets an insert followed
                    // by an update for the same card. The statements are only returned here, not
                    // executed.
                    sqlCmd.Clear();
                    strSQLIns2 = " insert into EFZ_FP  (FP11,FP21,cardnum) values('{0}','{1}','{2}') ";
                    strSQLIns2 = string.Format(strSQLIns2, CommMsg.Bytes2HexStr(fp1,false), CommMsg.Bytes2HexStr(fp2,false), safeCardnum);
                    sqlCmd.Add(strSQLIns2);

                    //update EFZ_FP
                    strSQLUpd2 = " update EFZ_FP  set  FP11='{0}',FP21='{1}'  where 1=1  and cardnum='{2}' ";
                    strSQLUpd2 = string.Format(strSQLUpd2, CommMsg.Bytes2HexStr(fp1,false), CommMsg.Bytes2HexStr(fp2,false), safeCardnum);
                    sqlCmd.Add(strSQLUpd2);
                }
                else
                {
                    CommMsg.Myinformation(CommMsg.GetText("LorsaTiaV4", "", "STRING", "STR_Rac2000Download_016") + Convert.ToString(has_ret));
                    
                }
            }
            else
            {
                CommMsg.Myinformation(CommMsg.GetText("LanmeLorV4", "", "STRING", "STR_Rac2000Download_004") + Convert.ToString(has_ret));
            }
            // The channel is closed even when the open failed, with the same 50 ms and 100 ms
            // pauses as CloseChannel.
            System.Threading.Thread.Sleep(50);
            THDACS.CloseChannel(nodehandle);
            System.Threading.Thread.Sleep(100);

            myCPxF m = new myCPxF(cardnum);

            int MyRetry = 0;
            int myRes = -1;
            int myFVsize = 0;
            // A second query through CHTA_DLL.PxF_QueryCard connects by address, not by handle. It
            // overwrites fp1 after the SQL text was built. Up to three attempts run, stopping at
            // the first with Res 0 and a positive size.
            do
            {
                m.Res = CHTA_DLL.PxF_QueryCard(address, Convert.ToInt16(port), Convert.ToInt16(nodeid), cardnum, fp1, ref myFVsize, 3000, true);

                MyRetry++;
                if (m.Res == 0 && myFVsize > 0)
                {
                    myRes = m.Res;
                    break;
                }
            } while (MyRetry < 3);
            
            // Returns the THDACS query code, or the open code if opening failed; the PxF loop does
            // not change it.
            return has_ret;
        }

        /// <summary>
        /// 下載特權卡的指紋資料
        /// </summary>
        public int DoSetMasterFingerPrinter(string stype,string cardid, bool isTcp, string address,string port, string nodeid,byte []f1,byte []f2,int timeout)
        {
            int res = 0;
            int ilen = 0;
            byte[] fp1 = f1;
            byte[] fp2 = f2;
            uint nodehandle = 0;

            //ip
            IPAddress[] ips;
            // Resolution is skipped for serial-style names: the address is resolved unless it
            // contains "com" in any case and has no dot. "COM3" passes through unchanged, while a
            // dotted host name is resolved to its last listed IP even if it contains "com".
            if (address.ToLower().IndexOf("com") < 0 || address.IndexOf('.') >= 0)
            {
                ips = Dns.GetHostAddresses(address);
                foreach (IPAddress ip in ips)
                {
                    address = ip.ToString();
                }
            }
            cAgentCode = clHamsInfo.cAgentCode;
            // The open result is overwritten by the first attempt below, so it never decides the
            // outcome alone.
            int has_ret = CRAC960_DLL.OpenChannel(address, Convert.ToInt16(port), ref nodehandle);


            int retry = 0;
            do
            {
                // Up to three attempts, 100 ms apart, stop at the first that returns 0.
                if (retry > 0) System.Threading.Thread.Sleep(100);
                // An stype containing "FV" deletes cardid first, waits 100 ms, then uploads fp1
                // alone through ModifiedMC_FPV. Any other type uploads fp1 and fp2 through
                // ModifiedMC_FP. A retry repeats the delete too.
                if (stype.IndexOf("FV") >= 0)
                {
                    has_ret = CRAC960_DLL.SingleDeleteCard(Convert.ToInt16(nodeid), cardid, nodehandle, 5000, cAgentCode);
                    System.Threading.Thread.Sleep(100);
                    //上傳指紋FV 清空主人卡
                    has_ret = CRAC960_DLL.ModifiedMC_FPV(Convert.ToInt16(nodeid), fp1, nodehandle, 5000, cAgentCode);
                }
                else
                {
                    //上傳指紋
                    has_ret = CRAC960_DLL.ModifiedMC_FP(Convert.ToInt16(nodeid), fp1, fp2, nodehandle, 5000, cAgentCode);
                }
                retry++;
            } while (retry < 3 && has_ret != 0);
            if (has_ret == 0)
            {
            }
            else
            {
                CommMsg.Myinformation(CommMsg.GetText("LorsaTiaV4", "", "STRING", "STR_Rac2000Download_016") + Convert.ToString(has_ret));

            }
            // Closed in every case, followed by a 100 ms pause before returning.
            SDKLibrary.CommunicateTools.CRAC960_DLL.CloseChannel(nodehandle);
            System.Threading.Thread.Sleep(100);
            return has_ret;
        }

        /// <summary>
        /// Follows DoSetMasterFingerPrinter's pattern: the same host-resolution rule, up to three
        /// DeleteMC_FP attempts 100 ms apart, one failure message with the final code, then close.
        /// </summary>
        public int DoDeleteMasterFingerPrinter( bool isTcp, string address, string port, string nodeid,int timeout)
        {
            int res = 0;
            int ilen = 0;
            uint nodehandle = 0;

            //ip
            IPAddress[] ips;
            if (address.ToLower().IndexOf("com") < 0 || address.IndexOf('.') >= 0)
            {
                ips = Dns.GetHostAddresses(address);
                foreach (IPAddress ip in ips)
                {
                    address = ip.ToString();
                }
            }
            cAgentCode = clHamsInfo.cAgentCode;
            int has_ret = CRAC960_DLL.OpenChannel(address, Convert.ToInt16(port), ref nodehandle);


            int retry = 0;
            do
            {
                if (retry > 0) System.Threading.Thread.Sleep(100);
                //刪除指紋
                has_ret = CRAC960_DLL.DeleteMC_FP(Convert.ToInt16(nodeid), nodehandle, 5000, cAgentCode);

                retry++;
            } while (retry < 3 && has_ret != 0);
            if (has_ret == 0)
            {
            }
            else
            {
                CommMsg.Myinformation(CommMsg.GetText("LorsaTiaV4", "", "STRING", "STR_Rac2000Download_016") + Convert.ToString(has_ret));

            }
            SDKLibrary.CommunicateTools.CRAC960_DLL.CloseChannel(nodehandle);
            System.Threading.Thread.Sleep(100);
            return has_ret;
        }

    }

    /// <summary>
    /// Per-card holder: card id, a result code, an attempt count, two fingerprint buffers of
    /// FP_SIZE bytes, and one FV_SIZE buffer with its used size. DoGetFingerPrinter sizes its own
    /// template buffers from FP_SIZE and stores PxF_QueryCard results in Res.
    /// </summary>
    class myCPxF
    {
        public const int FP_SIZE = 386;
        public const int FV_SIZE = 1072;

        /// <summary>
        /// Static and writable, so a change applies to every instance at once.
        /// </summary>
        public static int MaxRetryTime = 2;
        private string mCardID;
        private int mRes;
        private int mDoTime;
        private byte[] mFP_1 = new byte[FP_SIZE];
        private byte[] mFP_2 = new byte[FP_SIZE];
        private byte[] mFP_3 = new byte[FV_SIZE];
        private int mFVSize;


        public string CardID
        {
            set { mCardID = value; }
            get { return mCardID; }
        }
        public int Res
        {
            set { mRes = value; }
            get { return mRes; }
        }
        public int DoTime
        {
            set { mDoTime = value; }
            get { return mDoTime; }
        }
        public byte[] FP_1
        {
            set { mFP_1 = value; }
            get { return mFP_1; }
        }
        public byte[] FP_2
        {
            set { mFP_2 = value; }
            get { return mFP_2; }
        }
        public byte[] FP_3
        {
            set { mFP_3 = value; }
            get { return mFP_3; }
        }
        public myCPxF(string inCardID)
        {
            // Res starts at -1, so it reads as a failure until a query stores a result.
            mRes = -1;
            mCardID = inCardID;
        }
        public int FVSize
        {
            set { mFVSize = value; }
            get { return mFVSize; }
        }
        
    }

}
