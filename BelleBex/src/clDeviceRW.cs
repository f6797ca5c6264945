/*
 * Sends hex-string commands to a device through one shared LinkDeviceCommand and reads or writes
 * its EEPROM, converting between hex text and byte arrays. Every method turns the link layer's
 * integer status codes into a bool result. doSendCMD picks a read, write or read-write exchange
 * from the sCmdRW text. doGetMemData and doSetMemData act on EEPROM only. doOpenDevice and
 * doCloseDevice open and close the channel described by the same clDeviceCommunicationInfo the
 * other calls use.
 */
using SDKLibrary.CommunicateTools;
using SDKLibrary;
using CommLibrary;
namespace BelleBex
{
    public class clDeviceRW
    {
        /// <summary>
        /// One link object per clDeviceRW instance; every method of the instance goes through it.
        /// </summary>
        private LinkDeviceCommand lnkComm = new LinkDeviceCommand();

        /// <summary>
        /// Returns true only when the link call returns 0 and ideviceError is 0. sReceive is set
        /// only on a successful "R" or "RW" exchange and is otherwise left as the caller passed it.
        /// An sCmdRW other than "R", "W" or "RW" sends nothing and still returns true.
        /// </summary>
        public bool doSendCMD(ref clDeviceCommunicationInfo cDeviceInfo, int iCmdIndex,string sCmdRW, string sSend, ref string sReceive, ref int ideviceError)
        {
            bool bResult = true;
            try
            {
                // Both buffers are starting values: bSendData is replaced by the parsed hex below,
                // and bReadData is the receive buffer whose filled length comes back in
                // iReadIndex.
                byte[] bSendData = new byte[256];
                byte[] bReadData = new byte[512];
                int ixLen = 0;

                int iReadIndex = 0;
                
                string sFun = "";
                int iMessage = -1;
                //读写命令类型,R:读命令,W:写命令,RW:既含读命令,也含写命令
                sFun = sCmdRW;
                //设置命令
                bSendData = CommMsg.HexStrToBytes(sSend.Replace(" ","").Replace(",",""));
                // Spaces and commas are stripped before parsing, so "01 02,03" becomes "010203"
                // and ixLen is 3.
                ixLen = bSendData.Length;
                switch (sFun)
                {
                    case "R":
                        try
                        {
                            // A read sends only the command index; bSendData is not used.
                            // bReadData is passed by ref, so the link call may hand back a
                            // different array.
                            iMessage = lnkComm.doOnceCommandRead(cDeviceInfo, iCmdIndex, ref bReadData, ref iReadIndex, ref ideviceError);

                            // Either a nonzero status or a device error code counts as failure, so
                            // no hex text is produced for a partial reply.
                            if (iMessage != 0 || ideviceError != 0)
                            {
                                bResult = false;
                            }
                            else
                            {
                                //解析数据
                                sReceive = CommMsg.Bytes2HexStr(bReadData, 0, iReadIndex, false);
                            }
                        }
                        catch
                        {
                            bResult = false;
                        }
                        break;
                    case "W":
                        try
                        {

                            // A write sends the parsed bytes with their count and parses no reply,
                            // so sReceive is not touched.
                            iMessage = lnkComm.doOnceCommandWrite(cDeviceInfo, iCmdIndex, bSendData, ixLen, ref ideviceError);

                            if (iMessage != 0 || ideviceError != 0)
                            {
                                bResult = false;
                            }


                        }
                        catch
                        {
                            bResult = false;
                        }
                        break;
                    case "RW":
                        try
                        {
                            // Sends the parsed bytes and, in the same exchange, reads the reply
                            // into bReadData, whose length is reported through iReadIndex.
                            iMessage = lnkComm.doOnceCommandReadWrite(cDeviceInfo, iCmdIndex, bSendData, ixLen, bReadData, ref iReadIndex, ref ideviceError);

                            if (iMessage != 0 || ideviceError != 0)
                            {
                                bResult = false;
                            }
                            else
                            {
                                //解析数据
                                sReceive = CommMsg.Bytes2HexStr(bReadData, 0, iReadIndex, false);
                            }
                        }
                        catch
                        {
                            bResult = false;
                        }
                        break;
                }

            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Only "EEPROM" performs a read. For "RAM", "940FLASH", "960FLASH" or any other type the
        /// method returns true and sReadMemData is left unchanged. iReadLength is passed by ref, so
        /// the count the link call reports is the one used to build the hex text.
        /// </summary>
        public bool doGetMemData(ref clDeviceCommunicationInfo cDeviceInfo, string sMemType, int iMemAddr, int iReadLength, ref string sReadMemData,ref int ideviceError)
        {
            bool bResult = true;
            try
            {
                byte[] bSendData = new byte[256];
                byte[] bReadData = new byte[512];
                int ixLen = 0;
                int iMessage = -1;
                switch (sMemType)
                {
                    case "EEPROM":
                        try
                        {
                            //读指定长度的数据
                            iMessage = lnkComm.GetRAC2000EEMemory(cDeviceInfo, iMemAddr, ref bReadData, ref iReadLength);

                            // Success here depends only on the returned status; ideviceError is
                            // passed through but not set by this path.
                            if (iMessage != 0)
                            {
                                bResult = false;
                            }
                            else
                            {
                                //解析数据
                                sReadMemData = CommMsg.Bytes2HexStr(bReadData, 0, iReadLength, false);
                            }
                        }
                        catch
                        {
                            bResult = false;
                        }
                        break;
                    case "RAM":

                        break;
                    case "940FLASH":
                        break;
                    case "960FLASH":
                        break;
                }

            }
            catch
            {
            }

            return bResult;
        }

        /// <summary>
        /// The hex text is parsed before the memory type is checked, so if parsing throws, the
        /// outer catch returns false for any type. The EEPROM write sends the caller's iWriteLen,
        /// not the parsed length ixLen.
        /// </summary>
        public bool doSetMemData(ref clDeviceCommunicationInfo cDeviceInfo, string sMemType, int iMemAddr, int iWriteLen, string sWriteMemData,ref int ideviceError)
        {
            bool bResult = true;
            try
            {
                byte[] bSendData = new byte[256];
                byte[] bReadData = new byte[512];

                bSendData = CommMsg.HexStrToBytes(sWriteMemData.Replace(" ", "").Replace(",", ""));
                int ixLen = bSendData.Length;
                int iMessage = -1;
                switch (sMemType)
                {
                    case "EEPROM":
                        try
                        {
                            //写数据
                            iMessage = lnkComm.SetRAC2000EEMemory(cDeviceInfo, iMemAddr, bSendData, iWriteLen);

                            // A nonzero status from the EEPROM write is the only failure reported.
                            if (iMessage != 0)
                            {
                                bResult = false;
                            }
                            else
                            {

                            }
                        }
                        catch
                        {
                            bResult = false;
                        }
                        break;
                    case "RAM":

                        break;
                    case "940FLASH":
                        break;
                    case "960FLASH":
                        break;
                }

            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// cDeviceInfo is passed by ref, so the channel call may update it. The method returns true
        /// only when the link layer returns 0.
        /// </summary>
        public bool doOpenDevice(ref clDeviceCommunicationInfo cDeviceInfo)
        {
            int iMessage = lnkComm.doOpenChannel(ref cDeviceInfo);

            if (iMessage != 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Mirrors doOpenDevice: true only when closing the channel returns status 0.
        /// </summary>
        public bool doCloseDevice(ref clDeviceCommunicationInfo cDeviceInfo)
        {
            int iMessage = lnkComm.doCloseChannel(ref cDeviceInfo);

            if (iMessage != 0)
            {
                return false;
            }
            return true;
        }
    }

    

}
