using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace SDKLibrary.CommunicateTools
{
    public static class CRAC2400N_DLL  // CRAC2400N離線讀寫器 函式集
    {
        /// <summary>
        /// Open Channel for all functions without Login, autowire direction
        /// </summary>
        /// <param name="inAddress">Address of CNCU</param>
        /// <param name="inPort">Port of CNCU</param>
        /// <param name="outHandle">Return Handle Id</param>
        /// <returns>0 : success, else fail</returns>
        public static int OpenChannel(string inAddress, int inPort, ref uint outHandle)
        {
            return CNCU_DLL.OpenChannel(inAddress, inPort, CNCU_Communicate.DEFAULT_PORT_2, ref outHandle);
        }

        /// <summary>
        /// Open Channel for all functions without Login, fixed wire direction
        /// </summary>
        /// <param name="inAddress">Address of CNCU</param>
        /// <param name="inPort1">Port of PC  command</param>
        /// <param name="inPort2">Port of other command</param>
        /// <param name="outHandle">Return Handle Id</param>
        /// <returns>0 : success, else fail</returns>
        public static int OpenChannel(string inAddress, int inPort1, int inPort2, ref uint outHandle)
        {
            return CNCU_DLL.OpenChannel(inAddress, inPort1, inPort2, ref outHandle);
        }

        /// <summary>
        /// Close Channel
        /// </summary>
        /// <param name="inHandle">Handle Id of the channel</param>
        /// <returns>0 : success, else fail</returns>
        public static int CloseChannel(uint inHandle)
        {
            return CNCU_DLL.CloseChannel(inHandle);
        }

        /// <summary>
        /// Login NCU has password and agent code
        /// </summary>
        /// <param name="inAddress">Address of NCU</param>
        /// <param name="inPort">Port of NCU</param>
        /// <param name="inPW">Current Login Password</param>
        /// <param name="inSAGC">Software Agent code of DLL</param>
        /// <param name="outHandle">Return Handle of login</param>
        /// <param name="inTimeout">Timeout unit is milliseconds</param>
        /// <returns>0 : means success, else :  failed</returns>
        public static int Login(string inAddress, int inPort, string inPW, byte[] inSAGC, ref uint outHandle, int inTimeout)
        {
            CNCU_DLL.OpenChannel(inAddress, inPort, ref outHandle);
            CDeviceNCU tmpDevice = CNCU_DLL.GetDeviceObjectByHandle(outHandle, inTimeout);

            if (tmpDevice == null)
                return CCommandErrorCode.MSG_CHANNEL_INVALID;
            else
            {
                int tmpPW_Len = (inPW == null || string.IsNullOrEmpty(inPW)) ? 0 : inPW.Length;
                int tmpBufferLen = inSAGC == null ? tmpPW_Len : (tmpPW_Len + 1 + 8);
                byte[] tmpbytes = null;
                if (tmpBufferLen > 0)
                {
                    tmpbytes = new byte[tmpBufferLen];
                    if (string.IsNullOrEmpty(inPW) == false)
                        Array.Copy(Encoding.Default.GetBytes(inPW), tmpbytes, tmpPW_Len);
                    if (inSAGC != null && inSAGC.Length > 0)
                    {
                        tmpbytes[tmpPW_Len] = 0;    // current password type = 0
                        tmpbytes[tmpPW_Len + 1] = 0;
                        tmpbytes[tmpPW_Len + 2] = 0;
                        tmpbytes[tmpPW_Len + 3] = 0;
                        tmpbytes[tmpPW_Len + 4] = 0;
                        byte[] tmpSAGC_Mix = CAGC1991.EncryptionAgentCode(inSAGC, 0, 0, 0);
                        Array.Copy(tmpSAGC_Mix, 0, tmpbytes, tmpPW_Len + 5, tmpSAGC_Mix.Length);
                        tmpbytes[tmpPW_Len + 8] = (byte)(tmpSAGC_Mix[0] + tmpSAGC_Mix[1] + tmpSAGC_Mix[2]);
                    }
                }
                int outerr = 0;
                int outRetLen = 0;
                if (!tmpDevice.DoCommand(1, 1, tmpbytes, tmpBufferLen, null, ref outRetLen, ref outerr))
                    return outerr;
                return 0;
            }
        }

        /// <summary>
        /// Logout NCU has password and agent code
        /// </summary>
        /// <param name="inHandle">Handle of login</param>
        /// <param name="inTimeout">Timeout unit is milliseconds</param>
        /// <returns>0 : means success, else :  failed</returns>
        public static int Logout(uint inHandle, int inTimeout)
        {
            return CNCU_DLL.Logout(inHandle, inTimeout);
        }

        /// <summary>
        /// Get Agent Code by port in string format from CNCU
        /// </summary>
        /// <param name="inAddress">Address of CNCU connection</param>
        /// <param name="inPort">Port in string</param>
        /// <param name="outAGC">Get out Agent Code</param>
        /// <param name="outAGC_Len">Size of Out Agent Code</param>
        /// <param name="inTimeout">Communication expired time</param>
        /// <returns>0 : means success, else :  failed</returns>
        public static int GetAgentCode(string inAddress, string inPort, byte[] outAGC, ref int outAGC_Len, int inTimeout)
        {
            int tmpPort = 3195;
            try
            {
                tmpPort = Convert.ToInt32(inPort);
            }
            catch
            {
                tmpPort = 3195;
            }
            return GetAgentCode(inAddress, tmpPort, outAGC, ref outAGC_Len, inTimeout);
        }

        /// <summary>
        /// Get Agent Code in integer format from CNCU
        /// </summary>
        /// <param name="inAddress">Address of CNCU connection</param>
        /// <param name="inPort">Port in integer</param>
        /// <param name="outAGC">Get out Agent Code</param>
        /// <param name="outAGC_Len">Size of Out Agent Code</param>
        /// <param name="inTimeout">Communication expired time</param>
        /// <returns>0 : means success, else :  failed</returns>
        public static int GetAgentCode(string inAddress, int inPort, byte[] outAGC, ref int outAGC_Len, int inTimeout)
        {
            if (outAGC == null || outAGC.Length < 3)
                return -1103;

            uint tmpHandle = 0;
            OpenChannel(inAddress, inPort, ref tmpHandle);

            CDeviceNCU tmpDevice = GetDeviceObjectByHandle(tmpHandle, inTimeout);

            if (tmpDevice == null)
                return CCommandErrorCode.MSG_CHANNEL_INVALID;
            else
            {
                int tmpBufLen = 8;
                byte[] byteBuffer = new byte[tmpBufLen];
                int err = 0;

                if (!tmpDevice.DoCommand(1, 16, null, 0, byteBuffer, ref tmpBufLen, ref err))
                    return err;

                CloseChannel(tmpHandle);
                byte[] tmpEnrypSAGC = new byte[3];
                Array.Copy(byteBuffer, 4, tmpEnrypSAGC, 0, 3);
                byte[] byt = CAGC1991.DecryptionAgentCode(tmpEnrypSAGC, byteBuffer[1], byteBuffer[2], byteBuffer[3]);
                if (byt == null || byt.Length < 3)
                    return -3005;
                Array.Copy(byt, outAGC, 3);
                outAGC_Len = 3;
                return 0;
            }
        }

        /// <summary>
        /// normal polling data from CNCU
        /// </summary>
        ///<param name="inPW">current pw of CNCU</param>
        /// <param name="outBuffer">buffer for buffer</param>
        /// <param name="outRecord">return count of getting card message</param>
        /// <param name="inTimeout">Communication expired time</param>
        /// <returns>0 : success, else fail</returns>
        public static int Polling(int inPollingType, string inPassword, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout)
        {

            return 0;
        }

        private static void tmpDevice_onAckbycch(CDeviceNCU sender)
        {
            sender.IsACKOKcch = false;
        }

        /// <summary>
        /// normal polling data from CNCU
        /// </summary>
        ///<param name="inPW">current pw of CNCU</param>
        /// <param name="outBuffer">buffer for buffer</param>
        /// <param name="outRecord">return count of getting card message</param>
        /// <param name="inTimeout">Communication expired time</param>
        /// <returns>0 : success, else fail</returns>
        public static int PollingEx(string inPW, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout, int inCardLen)
        {
            CDeviceNCU tmpDevice = CNCU_DLL.GetDeviceObjectByHandle(inHandle, inTimeout);
            if (tmpDevice != null)
                tmpDevice.onAckbycch += new CDeviceNCU.dgAckbycch(tmpDevice_onAckbycch);
            if (tmpDevice == null)
                return CCommandErrorCode.MSG_CHANNEL_INVALID;
            else
            {
                byte[] withpws = null;
                int passlen = 0;
                if (!string.IsNullOrEmpty(inPW))
                {
                    withpws = Encoding.Default.GetBytes(inPW);
                    passlen = withpws.Length;
                }

                int errcode1 = 0;
                int errcode2 = 0;
                int outRecord2 = 0;
                int maxsize = 2 * 1024 * 1024;
                byte[] tmpbytes = new byte[maxsize];
                int pollingtype = 1;
                
                for (; pollingtype <= 2; pollingtype++)
                {
                    Array.Clear(tmpbytes, 0, tmpbytes.Length);
                    int err = 0;
                    int packettimeout = pollingtype == 1 ? inTimeout / 2 : inTimeout / 3;
                    if (!tmpDevice.DoPolling(pollingtype, withpws, tmpbytes, ref maxsize, ref err, packettimeout))
                    {
                        if (pollingtype == 1)
                            errcode1 = err;
                        else if (pollingtype == 2)
                            errcode2 = err;
                        if (err == CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT)
                        {
                            continue;
                        }
                        else
                            break;
                    }
                    int transborad_type = pollingtype == 1 ? tmpbytes[2] : 0;
                    int startposition = pollingtype == 1 ? 3 : 2;

                    int packetcounts = tmpbytes[1];
                    packetcounts = packetcounts * 256 + tmpbytes[0];
                    for (int i = 0; i < packetcounts; i++)
                    {
                        try
                        {
                            int readid = tmpbytes[startposition + 1];
                            readid = readid * 256 + tmpbytes[startposition];
                            startposition += 2;
                            DateTime rtctime = CRAC2400DLL.GetTimeFrom4Bytes(tmpbytes[startposition], tmpbytes[startposition + 1],
                                tmpbytes[startposition + 2], tmpbytes[startposition + 3]);
                            startposition += 4;
                            int cardtype = tmpbytes[startposition]; startposition++;
                            int cardsN = 0;
                            string cardsnstr = string.Empty;
                            int snip = 0;

                            if (pollingtype == 1)
                            {
                                int loopnum = 0;
                                int isusingencrytp = transborad_type & 0x01;
                                isusingencrytp = isusingencrytp == 1 ? 0x01 : 0x00;
                                if (isusingencrytp == 1)
                                {
                                    loopnum = 0;
                                    for (; loopnum < inCardLen; loopnum++)
                                    {
                                        if (tmpbytes[startposition + loopnum / 2] == 0xff)
                                            break;

                                        if (loopnum % 2 == 0)
                                            cardsnstr += (tmpbytes[startposition + loopnum / 2] >> 4).ToString("X");
                                        else
                                        {
                                            if ((tmpbytes[startposition + loopnum / 2] & 0x0f) != 0x0f)
                                                cardsnstr += (tmpbytes[startposition + loopnum / 2] & 0x0f).ToString("X");
                                        }
                                    }
                                    startposition += loopnum / 2;
                                }
                                else
                                {
                                    if (tmpbytes[startposition] >= 0x80)
                                    {
                                        int tmplen = tmpbytes[startposition] - 0x80;

                                        byte[] tmparr = new byte[inCardLen];
                                        Array.Copy(tmpbytes, startposition, tmparr, 0, inCardLen);
                                        string hex = CommLibrary.CommMsg.Bytes2HexStr(tmparr, false);
                                        hex = hex.Substring(2, tmplen);
                                        cardsnstr = hex;
                                        loopnum = inCardLen;
                                    }
                                    else
                                    {
                                        loopnum = 0;
                                        for (; loopnum < inCardLen; loopnum++)
                                        {
                                            if (tmpbytes[startposition + loopnum] == 0xff)
                                                break;

                                            cardsnstr += Convert.ToChar(tmpbytes[startposition + loopnum]);
                                        }
                                    }
                                    startposition += loopnum;
                                }
                                int haskeypadmask = transborad_type & 0x02;
                                if (haskeypadmask == 0x02)
                                {
                                    snip = tmpbytes[startposition] & 0xff;
                                    startposition++;
                                }
                            }
                            else if (pollingtype == 2)
                            {
                                cardsN = ((tmpbytes[startposition] & 0xff) << 24) |
                                    ((tmpbytes[startposition + 1] & 0xff) << 16) |
                                    ((tmpbytes[startposition + 2] & 0xff) << 8) |
                                    (tmpbytes[startposition + 3] & 0xff);
                                startposition += 4;
                            }

                            try
                            {
                                Array.Clear(outBuffer, outRecord2 * 72, 72);
                                string outputstring = cardtype == 0 ? cardsN.ToString("X8") : snip.ToString("X");
                                // Convert CardsN (sitecode and cardid)
                                byte[] cardswn = Encoding.ASCII.GetBytes(outputstring);
                                Array.Copy(cardswn, 0, outBuffer, outRecord2 * 72, cardswn.Length);

                                // rtctime
                                string tmonth = "0" + rtctime.Month.ToString();
                                tmonth = tmonth.Substring(tmonth.Length - 2, 2);
                                string tmpday = "0" + rtctime.Day.ToString();
                                tmpday = tmpday.Substring(tmpday.Length - 2, 2);
                                string tmpsttime = rtctime.Year.ToString() + "/" + tmonth + "/" + tmpday + rtctime.ToString(" HH:mm:ss");
                                byte[] rtcDT = Encoding.ASCII.GetBytes(tmpsttime);
                                Array.Copy(rtcDT, 0, outBuffer, outRecord2 * 72 + 12, rtcDT.Length);

                                // Card SN
                                byte[] cardsnbyte = Encoding.ASCII.GetBytes(cardsnstr);
                                Array.Copy(cardsnbyte, 0, outBuffer, outRecord2 * 72 + 32, cardsnbyte.Length);

                                // ID
                                string tmpstr = (0 <= readid && readid < 255) ? readid.ToString("D") : readid.ToString("X");
                                byte[] cardswn2id = Encoding.ASCII.GetBytes(tmpstr);
                                Array.Copy(cardswn2id, 0, outBuffer, outRecord2 * 72 + 52, cardswn2id.Length);

                                // Type
                                tmpstr = cardtype.ToString("X2");
                                byte[] tmparr = Encoding.ASCII.GetBytes(tmpstr);
                                Array.Copy(tmparr, 0, outBuffer, outRecord2 * 72 + 62, tmparr.Length);

                                outRecord2++;
                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.ToString();
                        }
                    }
                }

                outRecord = outRecord2;
                int tmperr = -1;
                if (errcode1 == CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT && errcode2 == CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT)
                    tmperr = CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT;
                else if (errcode1 != CCommandErrorCode.MSG_OK && errcode1 != CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT)
                    tmperr = errcode1;

                else if (errcode2 != CCommandErrorCode.MSG_OK && errcode2 != CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT)
                    tmperr = errcode2;
                else if (errcode1 == CCommandErrorCode.MSG_OK || errcode2 == CCommandErrorCode.MSG_OK)
                    tmperr = CCommandErrorCode.MSG_OK;
                return tmperr;

            }
        }

        public static int Polling3196(string inPW, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout, int inCardLen, int pollingtpye, ref int packno)
        {
            CDeviceNCU3196 tmpDevice = CNCU_DLL3196.GetDeviceObjectByHandle(inHandle, inTimeout);
            if (tmpDevice == null)
                return CCommandErrorCode.MSG_CHANNEL_INVALID;
            else
            {
                byte[] withpws = null;
                int passlen = 0;
                if (!string.IsNullOrEmpty(inPW))
                {
                    withpws = Encoding.Default.GetBytes(inPW);
                    passlen = withpws.Length;
                }

                int errcode1 = 0;
                int errcode2 = 0;
                int outRecord2 = 0;
                int maxsize = 2 * 1024 * 1024;
                byte[] tmpbytes = new byte[maxsize];
                int pollingtype = pollingtpye == 2 ? 2 : 1;
                Array.Clear(tmpbytes, 0, tmpbytes.Length);
                int err = 0;
                int packettimeout = pollingtype == 1 ? inTimeout / 2 : inTimeout / 3;
                if (!tmpDevice.DoPolling(pollingtype, withpws, tmpbytes, ref maxsize, ref err, packettimeout))
                {
                    if (pollingtype == 1)
                        errcode1 = err;
                    else if (pollingtype == 2)
                        errcode2 = err;
                }
                else
                {
                    int transborad_type = pollingtype == 1 ? tmpbytes[2] : 0;
                    int startposition = pollingtype == 1 ? 3 : 2;
                    packno = tmpDevice.packetno;

                    int packetcounts = tmpbytes[1];
                    packetcounts = packetcounts * 256 + tmpbytes[0];
                    for (int i = 0; i < packetcounts; i++)
                    {
                        try
                        {
                            int readid = tmpbytes[startposition + 1];
                            readid = readid * 256 + tmpbytes[startposition];
                            startposition += 2;
                            DateTime rtctime = CRAC2400DLL.GetTimeFrom4Bytes(tmpbytes[startposition], tmpbytes[startposition + 1],
                                tmpbytes[startposition + 2], tmpbytes[startposition + 3]);
                            startposition += 4;
                            int cardtype = tmpbytes[startposition];
                            startposition++;
                            int cardsN = 0;
                            string cardsnstr = string.Empty;
                            int snip = 0;

                            if (pollingtype == 1)
                            {
                                int loopnum = 0;
                                int isusingencrytp = transborad_type & 0x01;
                                isusingencrytp = isusingencrytp == 1 ? 0x01 : 0x00;
                                if (isusingencrytp == 1)
                                {
                                    loopnum = 0;
                                    for (; loopnum < inCardLen; loopnum++)
                                    {
                                        if (tmpbytes[startposition + loopnum / 2] == 0xff)
                                            break;

                                        if (loopnum % 2 == 0)
                                            cardsnstr += (tmpbytes[startposition + loopnum / 2] >> 4).ToString("X");
                                        else
                                        {
                                            if ((tmpbytes[startposition + loopnum / 2] & 0x0f) != 0x0f)
                                                cardsnstr += (tmpbytes[startposition + loopnum / 2] & 0x0f).ToString("X");
                                        }
                                    }
                                    startposition += loopnum / 2;
                                }
                                else
                                {
                                    if (tmpbytes[startposition] >= 0x80)
                                    {
                                        int tmplen = tmpbytes[startposition] - 0x80;

                                        byte[] tmparr = new byte[inCardLen];
                                        Array.Copy(tmpbytes, startposition, tmparr, 0, inCardLen);
                                        string hex = CommLibrary.CommMsg.Bytes2HexStr(tmparr, false);
                                        hex = hex.Substring(2, tmplen);
                                        cardsnstr = hex;
                                        loopnum = inCardLen;
                                    }
                                    else
                                    {
                                        loopnum = 0;
                                        for (; loopnum < inCardLen; loopnum++)
                                        {
                                            if (tmpbytes[startposition + loopnum] == 0xff)
                                                break;

                                            cardsnstr += Convert.ToChar(tmpbytes[startposition + loopnum]);
                                        }
                                    }
                                    startposition += loopnum;
                                }
                                int haskeypadmask = transborad_type & 0x02;
                                if (haskeypadmask == 0x02)
                                {
                                    snip = tmpbytes[startposition] & 0xff;
                                    startposition++;
                                }
                            }
                            else if (pollingtype == 2)
                            {
                                cardsN = ((tmpbytes[startposition] & 0xff) << 24) |
                                    ((tmpbytes[startposition + 1] & 0xff) << 16) |
                                    ((tmpbytes[startposition + 2] & 0xff) << 8) |
                                    (tmpbytes[startposition + 3] & 0xff);
                                startposition += 4;
                            }

                            try
                            {
                                Array.Clear(outBuffer, outRecord2 * 72, 72);
                                string outputstring = cardtype == 0 ? cardsN.ToString("X8") : snip.ToString("X");
                                // Convert CardsN (sitecode and cardid)
                                byte[] cardswn = Encoding.ASCII.GetBytes(outputstring);
                                Array.Copy(cardswn, 0, outBuffer, outRecord2 * 72, cardswn.Length);

                                // rtctime
                                string tmonth = "0" + rtctime.Month.ToString();
                                tmonth = tmonth.Substring(tmonth.Length - 2, 2);
                                string tmpday = "0" + rtctime.Day.ToString();
                                tmpday = tmpday.Substring(tmpday.Length - 2, 2);
                                string tmpsttime = rtctime.Year.ToString() + "/" + tmonth + "/" + tmpday + rtctime.ToString(" HH:mm:ss");
                                byte[] rtcDT = Encoding.ASCII.GetBytes(tmpsttime);
                                Array.Copy(rtcDT, 0, outBuffer, outRecord2 * 72 + 12, rtcDT.Length);

                                // Card SN
                                byte[] cardsnbyte = Encoding.ASCII.GetBytes(cardsnstr);
                                Array.Copy(cardsnbyte, 0, outBuffer, outRecord2 * 72 + 32, cardsnbyte.Length);

                                // ID
                                string tmpstr = (0 <= readid && readid < 255) ? readid.ToString("D") : readid.ToString("X");
                                byte[] cardswn2id = Encoding.ASCII.GetBytes(tmpstr);
                                Array.Copy(cardswn2id, 0, outBuffer, outRecord2 * 72 + 52, cardswn2id.Length);

                                // Type
                                tmpstr = cardtype.ToString("X2");
                                byte[] tmparr = Encoding.ASCII.GetBytes(tmpstr);
                                Array.Copy(tmparr, 0, outBuffer, outRecord2 * 72 + 62, tmparr.Length);

                                outRecord2++;
                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.ToString();
                        }
                    }
                }

                outRecord = outRecord2;
                int tmperr = -1;
                if (errcode1 == CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT && errcode2 == CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT)
                    tmperr = CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT;
                else if (errcode1 != CCommandErrorCode.MSG_OK && errcode1 != CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT)
                    tmperr = errcode1;

                else if (errcode2 != CCommandErrorCode.MSG_OK && errcode2 != CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT)
                    tmperr = errcode2;
                else if (errcode1 == CCommandErrorCode.MSG_OK || errcode2 == CCommandErrorCode.MSG_OK)
                    tmperr = CCommandErrorCode.MSG_OK;
                return tmperr;

            }
        }

        public static int PollingACK3196(uint inHandle, int packno, int inTimeout)
        {
            CDeviceNCU3196 tmpDevice = CNCU_DLL3196.GetDeviceObjectByHandle(inHandle, inTimeout);
            if (tmpDevice == null)
                return CCommandErrorCode.MSG_CHANNEL_INVALID;

            bool errorcode = tmpDevice.doACK3196(packno);
            if (errorcode)
            {
                tmpDevice.doLogout();
                return CCommandErrorCode.MSG_OK;
            }
            else
            {
                return CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT;
            }
            
        }

        /// <summary>
        /// normal polling data from CNCU in format 0506
        /// </summary>
        ///<param name="inPW">current pw of CNCU</param>
        /// <param name="outBuffer">buffer for buffer</param>
        /// <param name="outRecord">return count of getting card message</param>
        /// <param name="inTimeout">Communication expired time</param>
        /// <returns>0 : success, else fail</returns>
        public static int Polling0506(string inPW, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout, int inCardLen)
        {
            CDeviceNCU tmpDevice = CNCU_DLL.GetDeviceObjectByHandle(inHandle, inTimeout);
            if (tmpDevice == null)
                return CCommandErrorCode.MSG_CHANNEL_INVALID;
            else
            {
                byte[] withpws = null;
                int passlen = 0;
                if (!string.IsNullOrEmpty(inPW))
                {
                    withpws = Encoding.Default.GetBytes(inPW);
                    passlen = withpws.Length;
                }

                int errcode1 = 0;
                int errcode2 = 0;
                int outRecord2 = 0;
                int maxsize = 2 * 1024 * 1024 * 2 * 2;
                byte[] tmpbytes = new byte[maxsize];
                int pollingtype = 6;

                Array.Clear(tmpbytes, 0, tmpbytes.Length);
                int err = 0;
                int packettimeout = pollingtype == 1 ? inTimeout / 2 : inTimeout / 3;
                if (!tmpDevice.DoPolling(pollingtype, withpws, tmpbytes, ref maxsize, ref err, packettimeout))
                {
                    if (pollingtype == 1 || pollingtype == 6)
                        errcode1 = err;
                    if (pollingtype == 2 || pollingtype == 6)
                        errcode2 = err;
                }
                int transborad_type = tmpbytes[2] & 0x01;
                int startposition = 3;
                int packetcounts = tmpbytes[1];
                packetcounts = packetcounts * 256 + tmpbytes[0];
                for (int i = 0; i < packetcounts; i++)
                {
                    try
                    {
                        int readid = tmpbytes[startposition + 1];
                        readid = readid * 256 + tmpbytes[startposition];
                        startposition += 2;
                        DateTime rtctime = CRAC2400DLL.GetTimeFrom4Bytes(tmpbytes[startposition], tmpbytes[startposition + 1],
                            tmpbytes[startposition + 2], tmpbytes[startposition + 3]);
                        startposition += 4;
                        int cardtype = tmpbytes[startposition]; startposition++;
                        int cardsN = 0;
                        string cardsnstr = string.Empty;
                        int snip = 0;
                        if (pollingtype == 6)
                        {
                            int loopnum = 0;
                            int isusingencrytp = transborad_type & 0x01;
                            if (transborad_type == 0x01)
                            {
                                loopnum = 0;
                                for (; loopnum < inCardLen; loopnum++)
                                {
                                    if (tmpbytes[startposition + loopnum / 2] == 0xff)
                                        break;

                                    if (loopnum % 2 == 0)
                                        cardsnstr += (tmpbytes[startposition + loopnum / 2] >> 4).ToString("X");
                                    else
                                    {
                                        if ((tmpbytes[startposition + loopnum / 2] & 0x0f) != 0x0f)
                                            cardsnstr += (tmpbytes[startposition + loopnum / 2] & 0x0f).ToString("X");
                                    }
                                }
                                startposition += loopnum / 2;
                            }
                            else
                            {
                                if (tmpbytes[startposition] >= 0x80)
                                {
                                    int tmplen = tmpbytes[startposition] - 0x80;

                                    byte[] tmparr = new byte[inCardLen];
                                    Array.Copy(tmpbytes, startposition, tmparr, 0, inCardLen);
                                    string hex = CommLibrary.CommMsg.Bytes2HexStr(tmparr, false);
                                    hex = hex.Substring(2, tmplen);
                                    cardsnstr = hex;
                                    loopnum = inCardLen;
                                }
                                else
                                {
                                    loopnum = 0;
                                    for (; loopnum < inCardLen; loopnum++)
                                    {
                                        if (tmpbytes[startposition + loopnum] == 0xff)
                                            break;

                                        cardsnstr += Convert.ToChar(tmpbytes[startposition + loopnum]);
                                    }
                                }
                                startposition += loopnum;
                            }
                            startposition++;
                        }

                        try
                        {
                            Array.Clear(outBuffer, outRecord2 * 72, 72);
                            string outputstring = cardtype == 0 ? cardsN.ToString("X8") : cardtype.ToString("X2");
                            // Convert CardsN (sitecode and cardid)
                            byte[] cardswn = Encoding.ASCII.GetBytes(outputstring);
                            Array.Copy(cardswn, 0, outBuffer, outRecord2 * 72, cardswn.Length);

                            // rtctime
                            string tmonth = "0" + rtctime.Month.ToString();
                            tmonth = tmonth.Substring(tmonth.Length - 2, 2);
                            string tmpday = "0" + rtctime.Day.ToString();
                            tmpday = tmpday.Substring(tmpday.Length - 2, 2);
                            string tmpsttime = rtctime.Year.ToString() + "/" + tmonth + "/" + tmpday + rtctime.ToString(" HH:mm:ss");
                            byte[] rtcDT = Encoding.ASCII.GetBytes(tmpsttime);
                            Array.Copy(rtcDT, 0, outBuffer, outRecord2 * 72 + 12, rtcDT.Length);

                            // Card SN
                            byte[] cardsnbyte = Encoding.ASCII.GetBytes(cardsnstr);
                            Array.Copy(cardsnbyte, 0, outBuffer, outRecord2 * 72 + 32, cardsnbyte.Length);

                            // ID
                            string tmpstr = (0 <= readid && readid < 255) ? readid.ToString("D") : readid.ToString("X");
                            byte[] cardswn2id = Encoding.ASCII.GetBytes(tmpstr);
                            Array.Copy(cardswn2id, 0, outBuffer, outRecord2 * 72 + 52, cardswn2id.Length);

                            // Type
                            tmpstr = cardtype.ToString("X2");
                            byte[] tmparr = Encoding.ASCII.GetBytes(tmpstr);
                            Array.Copy(tmparr, 0, outBuffer, outRecord2 * 72 + 62, tmparr.Length);

                            outRecord2++;
                        }
                        catch (Exception ex)
                        {
                            ex.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                }

                outRecord = outRecord2;
                int tmperr = -1;
                if (errcode1 == CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT && errcode2 == CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT)
                    tmperr = CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT;
                else if (errcode1 != CCommandErrorCode.MSG_OK && errcode1 != CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT)
                    tmperr = errcode1;

                else if (errcode2 != CCommandErrorCode.MSG_OK && errcode2 != CCommandErrorCode.MSG_CARDPOLLING_TIMEOUT)
                    tmperr = errcode2;
                else if (errcode1 == CCommandErrorCode.MSG_OK || errcode2 == CCommandErrorCode.MSG_OK)
                    tmperr = CCommandErrorCode.MSG_OK;
                return tmperr;

            }
        }

        /// <summary>
        /// Get Date Time in CDaviceNCU format
        /// </summary>
        /// <param name="outDateTime"> return datetime data</param>
        /// <param name="inHandle">Handle of login</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetDateTime(ref DateTime outDateTime, uint inHandle, int inTimeout)
        {
            CDeviceNCU tmpDevice = GetDeviceObjectByHandle(inHandle, inTimeout);
            return CRAC2400DLL.GetDateTime(tmpDevice, ref outDateTime);
        }

        /// <summary>
        /// Get Date Time 
        /// </summary>
        /// <param name="inAddress">CNCU address</param>
        /// <param name="inPort">CNCU port</param>
        /// <param name="outDateTime"> return datetime data</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetDateTime(string inAddress, int inPort, string inPassword, byte[] inSAGC, ref DateTime outDateTime, int inTimeout)
        {
            int outError = 0;
            uint tmpHandle = 0;
            outError = Login(inAddress, inPort, inPassword, inSAGC, ref tmpHandle, inTimeout);
            if (outError == 0)
                outError = GetDateTime(ref outDateTime, tmpHandle, inTimeout);

            Logout(tmpHandle, inTimeout);
            return outError;
        }

        /// <summary>
        /// Get Date Time 
        /// </summary>
        /// <param name="inAddress">CNCU address</param>
        /// <param name="inPort">CNCU port in string</param>
        /// <param name="outDateTime"> return datetime data</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetDateTime(string inAddress, string inPort, string inPassword, byte[] inSAGC, ref DateTime outDateTime, int inTimeout)
        {
            int tmpPort = 3195;
            try
            {
                tmpPort = Convert.ToInt32(inPort);
            }
            catch
            {
                tmpPort = 3195;
            }
            return GetDateTime(inAddress, tmpPort, inPassword, inSAGC, ref outDateTime, inTimeout);
        }

        /// <summary>
        /// Set Date Time in CDaviceNCU format
        /// </summary>
        /// <param name="inDateTime"> new set datetime data</param>
        /// <param name="inHandle">Handle of login</param>
        /// <returns>0 : success, else fail</returns>
        public static int SetDateTime(DateTime inDateTime, uint inHandle, int inTimeout)
        {
            CDeviceNCU tmpDevice = GetDeviceObjectByHandle(inHandle, inTimeout);
            return CRAC2400DLL.SetDateTime(tmpDevice, inDateTime);
        }

        /// <summary>
        /// Set Date Time
        /// </summary>
        /// <param name="inAddress">CNCU address</param>
        /// <param name="inPort">CNCU port</param>
        /// <param name="inDateTime"> return datetime data</param>
        /// <returns>0 : success, else fail</returns>
        public static int SetDateTime(string inAddress, int inPort, string inPassword, byte[] inSAGC, DateTime inDateTime, int inTimeout)
        {
            int outError = 0;
            uint tmpHandle = 0;
            outError = Login(inAddress, inPort, inPassword, inSAGC, ref tmpHandle, inTimeout);
            if (outError == 0)
                outError = SetDateTime(inDateTime, tmpHandle, inTimeout);

            Logout(tmpHandle, inTimeout);
            return outError;
        }

        /// <summary>
        /// Set Date Time
        /// </summary>
        /// <param name="inAddress">CNCU address</param>
        /// <param name="inPort">CNCU port</param>
        /// <param name="inDateTime"> return datetime data</param>
        /// <returns>0 : success, else fail</returns>
        public static int SetDateTime(string inAddress, string inPort, string inPassword, byte[] inSAGC, DateTime inDateTime, int inTimeout)
        {
            int tmpPort = 3195;
            try
            {
                tmpPort = Convert.ToInt32(inPort);
            }
            catch
            {
                tmpPort = 3195;
            }
            return SetDateTime(inAddress, tmpPort, inPassword, inSAGC, inDateTime, inTimeout);
        }

        /// <summary>
        /// Send command without password and agent code
        /// </summary>
        /// <param name="inCMD">Current Command</param>
        /// <param name="inSubCMD">Sub command</param>
        /// <param name="inBuffer">Input buffer</param>
        /// <param name="inBufSize">Size of Input buffer</param>
        /// <param name="outBuffer">Out buffer</param>
        /// <param name="outBufSize">Size of Input buffer</param>
        /// <param name="inHandle">Handle of login</param>
        /// <returns>0 : success, else fail</returns>
        public static int Command(int inCMD, int inSubCMD, byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout)
        {
            CDeviceNCU tmpDevice = GetDeviceObjectByHandle(inHandle, inTimeout);

            if (tmpDevice == null)
                return CCommandErrorCode.MSG_CHANNEL_INVALID;
            else
            {
                int err = 0;
                if (!tmpDevice.DoCommand(inCMD, inSubCMD, inBuffer, inBufSize, outBuffer, ref outBufSize, ref err))
                    return err;
                return 0;
            }
        }

        /// <summary>
        /// Current command need login
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port of connection</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inCMD">Command code</param>
        /// <param name="inSubCMD">Command Sub code</param>
        /// <param name="inBuffer">Input Buffer</param>
        /// <param name="inBufSize">Content Size of inBuffer, but actual size of inBuffer must >= inBufSize</param>
        /// <param name="outBuffer">Out Buffer</param>
        /// <param name="outBufSize">Content Size of inBuffer</param>
        /// <returns>0 : success, else fail</returns>
        public static int Command(string inAddress, int inPort, string inPassword, byte[] inSAGC, int inCMD, int inSubCMD, byte[] inBuffer, int inBufSize,
            byte[] outBuffer, ref int outBufSize, int inTimeout)
        {
            int outError = 0;
            uint tmpHandle = 0;
            outError = Login(inAddress, inPort, inPassword, inSAGC, ref tmpHandle, inTimeout);
            if (outError == 0)
                outError = Command(inCMD, inSubCMD, inBuffer, inBufSize, outBuffer, ref outBufSize, tmpHandle, inTimeout);
            Logout(tmpHandle, inTimeout);
            return outError;
        }

        /// <summary>
        /// Current command need login
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port in string</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inCMD">Command code</param>
        /// <param name="inSubCMD">Command Sub code</param>
        /// <param name="inBuffer">Input Buffer</param>
        /// <param name="inBufSize">Content Size of inBuffer, but actual size of inBuffer must >= inBufSize</param>
        /// <param name="outBuffer">Out Buffer</param>
        /// <param name="outBufSize">Content Size of inBuffer</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int Command(string inAddress, string inPort, string inPassword, byte[] inSAGC, int inCMD, int inSubCMD, byte[] inBuffer,
            int inBufSize, byte[] outBuffer, ref int outBufSize, int inTimeout)
        {
            int tmpPort = 3195;
            try
            {
                tmpPort = Convert.ToInt32(inPort);
            }
            catch
            {
                tmpPort = 3195;
            }
            return Command(inAddress, tmpPort, inPassword, inSAGC, inCMD, inSubCMD, inBuffer, inBufSize, outBuffer, ref outBufSize, inTimeout);
        }

        /// <summary>
        /// Get NCU version and date
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port of connection</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="outVersion">Get out version info in string</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetVersion(string inAddress, int inPort, string inPassword, byte[] inSAGC, ref string outVersion, int inTimeout)
        {
            int tmpBufLen = 256;
            byte[] tmpBytes = new byte[tmpBufLen];
            int outError = Command(inAddress, inPort, inPassword, inSAGC, 1, 6, null, 0, tmpBytes, ref tmpBufLen, inTimeout);
            if (outError == 0 && tmpBufLen > 7)
                outVersion = string.Format("{0}.{1} , 20{2}/{3}/{4}", tmpBytes[1].ToString(), tmpBytes[2].ToString(),
                    tmpBytes[4].ToString("X2"), tmpBytes[5].ToString("X2"), tmpBytes[6].ToString("X2"));
            else if (tmpBufLen <= 7)
                outVersion = string.Format("Return Length of Version Data: {0}", tmpBufLen);
            return outError;
        }

        /// <summary>
        /// Get NCU version and date
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port in string</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="outVersion">Get out version info in string</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetVersion(string inAddress, string inPort, string inPassword, byte[] inSAGC, ref string outVersion, int inTimeout)
        {
            int tmpPort = 3195;
            try
            {
                tmpPort = Convert.ToInt32(inPort);
            }
            catch
            {
                tmpPort = 3195;
            }
            return GetVersion(inAddress, tmpPort, inPassword, inSAGC, ref outVersion, inTimeout);
        }

        /// <summary>
        /// Get NCU other parameter or correspond data
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port of connection</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inOffset">Offset of data in NCU</param>
        /// <param name="outBuffer">Getting data buffer</param>
        /// <param name="ioLength">Request data length in bytes</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetOtherParameter(string inAddress, int inPort, string inPassword, byte[] inSAGC, int inOffset,
            byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0)
                return -4005;

            byte[] tmpBuffer = new byte[4];
            tmpBuffer[0] = (byte)(inOffset & 0xff);
            tmpBuffer[1] = (byte)((inOffset & 0xff00) >> 8);
            tmpBuffer[2] = (byte)(ioLength & 0xff);
            tmpBuffer[3] = (byte)((ioLength & 0xff00) >> 8);
            return Command(inAddress, inPort, inPassword, inSAGC, 2, 12, tmpBuffer, tmpBuffer.Length, outBuffer, ref ioLength, inTimeout);
        }

        /// <summary>
        /// Get NCU other parameter or correspond data
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port in string</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inOffset">Offset of data in NCU</param>
        /// <param name="outBuffer">Getting data buffer</param>
        /// <param name="ioLength">Request data length in bytes</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetOtherParameter(string inAddress, string inPort, string inPassword, byte[] inSAGC, int inOffset,
            byte[] outBuffer, ref int ioLength, int inTimeout)
        {
            int tmpPort = 3195;
            try
            {
                tmpPort = Convert.ToInt32(inPort);
            }
            catch
            {
                tmpPort = 3195;
            }
            return GetOtherParameter(inAddress, tmpPort, inPassword, inSAGC, inOffset, outBuffer, ref ioLength, inTimeout);
        }

        /// <summary>
        /// Set NCU other parameter or correspond data
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port of connection</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inOffset">Offset of data in NCU</param>
        /// <param name="inBuffer">Set data buffer</param>
        /// <param name="inBufSize">Set data length in bytes</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int SetOtherParameter(string inAddress, int inPort, string inPassword, byte[] inSAGC, int inOffset,
            byte[] inBuffer, int inBufSize, int inTimeout)
        {
            if (inBuffer == null || inBuffer.Length <= 0)
                return -4004;

            
            inBufSize = inBuffer.Length < inBufSize ? inBuffer.Length : inBufSize;
            byte[] tmpBuffer = new byte[inBufSize + 4];
            tmpBuffer[0] = (byte)(inOffset & 0xff);
            tmpBuffer[1] = (byte)((inOffset & 0xff00) >> 8);
            tmpBuffer[2] = (byte)(inBufSize & 0xff);
            tmpBuffer[3] = (byte)((inBufSize & 0xff00) >> 8);
            Array.Copy(inBuffer, 0, tmpBuffer, 4, inBufSize);
            int outBufSize = 0;
            return Command(inAddress, inPort, inPassword, inSAGC, 2, 11, tmpBuffer, tmpBuffer.Length, null, ref outBufSize, inTimeout);
        }

        /// <summary>
        /// Set NCU other parameter or correspond data
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port in string</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inOffset">Offset of data in NCU</param>
        /// <param name="inBuffer">Set data buffer</param>
        /// <param name="inBufSize">Set data length in bytes</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int SetOtherParameter(string inAddress, string inPort, string inPassword, byte[] inSAGC, int inOffset,
            byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int tmpPort = 3195;
            try
            {
                tmpPort = Convert.ToInt32(inPort);
            }
            catch
            {
                tmpPort = 3195;
            }
            return SetOtherParameter(inAddress, tmpPort, inPassword, inSAGC, inOffset, inBuffer, inBufSize, inTimeout);
        }

        /// <summary>
        /// Set NCU Slave Device
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port of connection</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inReaderID">Reader ID</param>
        /// <param name="inBuffer">Set data buffer</param>
        /// <param name="inBufSize">Set data length in bytes</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int SetSlaveDevice(string inAddress, int inPort, string inPassword, byte[] inSAGC, int inReaderID,
            int inTable, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0)
                return -4004;

            inBufSize = inBuffer.Length < inBufSize ? inBuffer.Length : inBufSize;
            byte[] tmpBuffer = new byte[inBufSize + 7];
            tmpBuffer[0] = (byte)(inReaderID & 0xff);
            tmpBuffer[1] = (byte)((inReaderID & 0xff00) >> 8);
            int holdtime = inTimeout / 8;
            tmpBuffer[2] = (byte)(holdtime & 0xff);
            tmpBuffer[3] = (byte)((holdtime & 0xff00) >> 8);
            tmpBuffer[4] = (byte)inTable;
            tmpBuffer[5] = (byte)(inBufSize & 0xff);
            tmpBuffer[6] = (byte)((inBufSize & 0xff00) >> 8);
            Array.Copy(inBuffer, 0, tmpBuffer, 7, inBufSize);
            int outBufSize = 0;
            return Command(inAddress, inPort, inPassword, inSAGC, 4, 1, tmpBuffer, tmpBuffer.Length, null, ref outBufSize, inTimeout);
        }

        /// <summary>
        /// Set NCU Slave Device
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port in string</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inReaderID">Reader ID</param>
        /// <param name="inBuffer">Set data buffer</param>
        /// <param name="inBufSize">Set data length in bytes</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int SetSlaveDevice(string inAddress, string inPort, string inPassword, byte[] inSAGC, int inReaderID,
            int inTable, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            int tmpPort = 3195;
            try
            {
                tmpPort = Convert.ToInt32(inPort);
            }
            catch
            {
                tmpPort = 3195;
            }
            return SetSlaveDevice(inAddress, tmpPort, inPassword, inSAGC, inReaderID, inTable, inBuffer, inBufSize, inTimeout);
        }

        public static int SetSlaveDevice(uint ihandle, int inReaderID, int inTable, byte[] inBuffer, int inBufSize, int inTimeout)
        {
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0)
                return -4004;

            inBufSize = inBuffer.Length < inBufSize ? inBuffer.Length : inBufSize;
            byte[] tmpBuffer = new byte[inBufSize + 7];
            tmpBuffer[0] = (byte)(inReaderID & 0xff);
            tmpBuffer[1] = (byte)((inReaderID & 0xff00) >> 8);
            int holdtime = inTimeout / 8;
            tmpBuffer[2] = (byte)(holdtime & 0xff);
            tmpBuffer[3] = (byte)((holdtime & 0xff00) >> 8);
            tmpBuffer[4] = (byte)inTable;
            tmpBuffer[5] = (byte)(inBufSize & 0xff);
            tmpBuffer[6] = (byte)((inBufSize & 0xff00) >> 8);
            Array.Copy(inBuffer, 0, tmpBuffer, 7, inBufSize);
            int outBufSize = 0;
            return Command(4, 1, tmpBuffer, tmpBuffer.Length, null, ref outBufSize, ihandle, inTimeout);
        }

        /// <summary>
        /// Get NCU Slave Device
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port of connection</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inReaderID">Reader ID</param>
        /// <param name="outBuffer">Getting data buffer</param>
        /// <param name="outBufSize">Request getting data length in bytes</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetSlaveDevice(string inAddress, int inPort, string inPassword, byte[] inSAGC, int inReaderID,
            int inTable, byte[] outBuffer, ref int outBufSize, int inTimeout)
        {
            byte[] tmpBuffer = new byte[5];
            tmpBuffer[0] = (byte)(inReaderID & 0xff);
            tmpBuffer[1] = (byte)((inReaderID & 0xff00) >> 8);
            int holdtime = inTimeout / 8;
            tmpBuffer[2] = (byte)(holdtime & 0xff);
            tmpBuffer[3] = (byte)((holdtime & 0xff00) >> 8);
            tmpBuffer[4] = (byte)inTable;
            return Command(inAddress, inPort, inPassword, inSAGC, 4, 2, tmpBuffer, tmpBuffer.Length, outBuffer, ref outBufSize, inTimeout);
        }

        /// <summary>
        /// Get NCU Slave Device
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port in string</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inReaderID">Reader ID</param>
        /// <param name="outBuffer">Getting data buffer</param>
        /// <param name="outBufSize">Request getting data length in bytes</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetSlaveDevice(string inAddress, string inPort, string inPassword, byte[] inSAGC, int inReaderID,
            int inTable, byte[] outBuffer, ref int outBufSize, int inTimeout)
        {
            int tmpPort = 3195;
            try
            {
                tmpPort = Convert.ToInt32(inPort);
            }
            catch
            {
                tmpPort = 3195;
            }
            return GetSlaveDevice(inAddress, tmpPort, inPassword, inSAGC, inReaderID, inTable, outBuffer, ref outBufSize, inTimeout);
        }

        /// <summary>
        /// Get NCU Live Device
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port of connection</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inStart">Request start reader id</param>
        /// <param name="inEnd">Request end reader id</param>
        /// <param name="outBuffer">Getting data buffer</param>
        /// <param name="outBufSize">Request getting data length in bytes</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetLiveDeviece(string inAddress, int inPort, string inPassword, byte[] inSAGC, int inStart, int inEnd,
             byte[] outBuffer, ref int outBufSize, int inTimeout)
        {
            byte[] tmpBuffer = new byte[2];
            tmpBuffer[0] = (byte)inStart;
            tmpBuffer[1] = (byte)inEnd;
            return Command(inAddress, inPort, inPassword, inSAGC, 3, 5, tmpBuffer, tmpBuffer.Length, outBuffer, ref outBufSize, inTimeout);
        }

        /// <summary>
        /// Get NCU Live Device
        /// </summary>
        /// <param name="inAddress">Address of connection</param>
        /// <param name="inPort">Port in string</param>
        /// <param name="inPassword">Current password</param>
        /// <param name="inSAGC">DLL Software Agent Code</param>
        /// <param name="inStart">Request start reader id</param>
        /// <param name="inEnd">Request end reader id</param>
        /// <param name="outBuffer">Getting data buffer</param>
        /// <param name="outBufSize">Request getting data length in bytes</param>
        /// <param name="inTimeout">Timeout in milliseconds</param>
        /// <returns>0 : success, else fail</returns>
        public static int GetLiveDeviece(string inAddress, string inPort, string inPassword, byte[] inSAGC, int inStart, int inEnd,
            byte[] outBuffer, ref int outBufSize, int inTimeout)
        {
            int tmpPort = 3195;
            try
            {
                tmpPort = Convert.ToInt32(inPort);
            }
            catch
            {
                tmpPort = 3195;
            }
            return GetLiveDeviece(inAddress, tmpPort, inPassword, inSAGC, inStart, inEnd, outBuffer, ref outBufSize, inTimeout);
        }

        /// <summary>
        /// Get CDeviceNCU object by Handle user get from function 'OpenChannel'
        /// </summary>
        /// <param name="inHandle">User</param>
        /// <returns>CDeviceNCU object</returns>
        public static CDeviceNCU GetDeviceObjectByHandle(uint inHandle, int inTimeout)
        {
            return CNCU_DLL.GetDeviceObjectByHandle(inHandle, inTimeout);
        }
    }
}
