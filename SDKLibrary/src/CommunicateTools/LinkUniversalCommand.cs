/*
 * Runs device exchanges over channels obtained from CRAC2400DLL, builds a CDeviceAGC for the
 * target node on each call, and turns its boolean results into integer codes. The doOnce methods
 * and doCommand20 open a channel from the device address and port, run one command, and then close
 * the channel whether or not the command succeeded. The doCommand methods instead reuse the
 * communication tool already bound to the device's CommHandle and never open or close anything.
 * _MyCommunicate and _MyDeviceAGC are replaced on every call, so whichever call ran last decides
 * what the instance points at.
 */
using System;
using CommLibrary;
using SDKLibrary.CommunicateTools;

namespace SDKLibrary.CommunicateTools
{
    public class LinkUniversalCommand : AUniversalBaseCmd
    {
        /// <summary>
        /// Communication tool for the current call. doOpenChannel and the doCommand methods
        /// overwrite it, and each new CDeviceAGC is built from it, so it must be set before the AGC
        /// object is created.
        /// </summary>
        private ICommunicate _MyCommunicate;
        private IDeviceAGC _MyDeviceAGC;
        /// <summary>
        /// Set to true by doOpenChannel when OpenChannel returns zero or more, and set to false
        /// after a failed open or any close.
        /// </summary>
        bool bIsOpenChannel = false;

        /// <summary>
        /// 读数据过程
        /// </summary>
        /// <param name="myDevice"></param>
        /// <param name="iSubCommand"></param>
        /// <param name="bReceiveData"></param>
        /// <param name="iReceiveLen"></param>
        /// <param name="iError"></param>
        /// <returns></returns>
        public int doCommand20(clDeviceCommunicationInfo myDevice, int iSubCommand, ref byte[] bReceiveData, ref int iReceiveLen, ref int iError)
        {
            // Return codes: the open result when it is not 0, -2 when the device command fails,
            // and 0 on success.
            int iResult = -1;
            uint _nDevideHandle = 0;

            // Only a zero result goes on to the command. A positive open result skips the command
            // but is still returned to the caller unchanged.
            iResult = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _nDevideHandle);
            if (iResult == 0)
            {
                _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid), null);
                #region 测试Iter20
                //发送读取原始内存数据请求                
                if (DoCMD(0x20, 0x03, null, 0, ref bReceiveData, ref iReceiveLen, ref iError))
                {
                    // The first reply byte is dropped. With iReceiveLen 5, bytes 1 to 4 move to
                    // the front, the caller's array is replaced by a 4-byte one, and iReceiveLen
                    // becomes 4.
                    byte[] result = new byte[iReceiveLen - 1];
                    Array.Copy(bReceiveData, 1, result, 0, result.Length);
                    Array.Copy(result, 0, bReceiveData, 0, result.Length);
                    System.Array.Resize<byte>(ref bReceiveData, result.Length);
                    iReceiveLen = iReceiveLen - 1;

                    iResult = 0;
                }
                else
                {
                    iResult = -2;
                }
                #endregion
            }
            // The close runs even when the open failed, using whatever handle OpenChannel left,
            // and its result is discarded.
            doCloseChannel(_nDevideHandle);
            return iResult;
        }
        /// <summary>
        /// 写数据过程
        /// </summary>
        /// <param name="myDevice"></param>
        /// <param name="iCommand"></param>
        /// <param name="bSendData"></param>
        /// <param name="iSendLen"></param>
        /// <param name="iError"></param>
        /// <returns></returns>
        public int doOnceCommandWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendLen, ref int iError)
        {
            int iResult = -1;
            uint _nDevideHandle = 0;

            iResult = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _nDevideHandle);
            if (iResult == 0)
            {
                _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid), null);
                if (_MyDeviceAGC.DoWriteCommand(iCommand, bSendData, iSendLen,ref iError))
                {
                    iResult = 0;
                }
                else
                {
                    iResult = -2;
                }
            }
            doCloseChannel(_nDevideHandle);
            return iResult;
        }
        /// <summary>
        /// 读写数据过程
        /// </summary>
        /// <param name="myDevice"></param>
        /// <param name="iCommand"></param>
        /// <param name="bSendData"></param>
        /// <param name="iSendDataLen"></param>
        /// <param name="bReceiveData"></param>
        /// <param name="iReceiveDataLen"></param>
        /// <param name="iError"></param>
        /// <returns></returns>
        public int doOnceCommandReadWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendDataLen, byte[] bReceiveData, ref int iReceiveDataLen, ref int iError)
        {
            int iResult = -1;
            uint _nDevideHandle = 0;

            iResult = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _nDevideHandle);
            if (iResult == 0)
            {
                _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid), null);
                // Array.Resize replaces only this local parameter. DoReadWrite receives exactly
                // iSendDataLen bytes, zero-padded when that is larger, while the caller's array
                // stays as it was.
                System.Array.Resize<byte>(ref bSendData, iSendDataLen);
                if (_MyDeviceAGC.DoReadWrite(iCommand, bSendData, bReceiveData, ref iReceiveDataLen,ref iError))
                {
                    iResult = 0;
                }
                else
                {
                    iResult = -2;
                }
            }
            doCloseChannel(_nDevideHandle);
            return iResult;
        }
        /// <summary>
        /// 读写数据过程
        /// </summary>
        /// <param name="myDevice"></param>
        /// <param name="iCommand"></param>
        /// <param name="bSendData"></param>
        /// <param name="iSendDataLen"></param>
        /// <param name="bReceiveData"></param>
        /// <param name="iReceiveDataLen"></param>
        /// <param name="iError"></param>
        /// <returns></returns>
        public int doOnceCommandReadWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendDataLen, ref byte[] bReceiveData, ref int iReceiveDataLen, ref int iError)
        {
            int iResult = -1;
            uint _nDevideHandle = 0;

            iResult = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _nDevideHandle);
            if (iResult == 0)
            {
                _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid), null);
                if (_MyDeviceAGC.DoReadWrite(iCommand, bSendData, bReceiveData, ref iReceiveDataLen, ref iError))
                {
                    // Trims the caller's array to the reported length when the device returned
                    // fewer bytes than the array holds; a longer reported length leaves the array
                    // as it is.
                    if (bReceiveData.Length > iReceiveDataLen)
                        System.Array.Resize<byte>(ref bReceiveData, iReceiveDataLen);
                    iResult = 0;
                }
                else
                {
                    iResult = -2;
                }
            }
            doCloseChannel(_nDevideHandle);
            return iResult;
        }

        /// <summary>
        /// Uses the channel already attached to myDevice.CommHandle without opening or closing it.
        /// Returns 0 on success and -1 otherwise, with the detail left in iError.
        /// </summary>
        public int doCommandRead(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bReceiveData, ref int iReceiveLen, ref int iError)
        {
            int iResult = -1;

            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid), null);
            if (_MyDeviceAGC.DoReadCommand(iCommand, bReceiveData, ref iReceiveLen, ref iError))
            {
                iResult = 0;
            }
            return iResult;
        }

        public int doCommandWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendLen, ref int iError)
        {
            int iResult = -1;

            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid), null);
            if (_MyDeviceAGC.DoWriteCommand(iCommand, bSendData, iSendLen, ref iError))
            {
                iResult = 0;
            }
            return iResult;
        }

        public int doCommandReadWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendDataLen, byte[] bReceiveData, ref int iReceiveDataLen, ref int iError)
        {
            int iResult = -1;
            // This local resize has the same effect as in doOnceCommandReadWrite, so the caller's
            // send array is not altered.
            System.Array.Resize<byte>(ref bSendData, iSendDataLen);
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);
            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid), null);
            if (_MyDeviceAGC.DoReadWrite(iCommand, bSendData, bReceiveData, ref iReceiveDataLen, ref iError))
            {
                iResult = 0;
            }
            return iResult;
        }

        /// <summary>
        /// 打开通讯通道
        /// </summary>
        /// <returns></returns>
        public int doOpenChannel(string txtIPAddress, string txtIpPort, ref uint _handle)
        {
            int iResult = -1;

            // The port string is parsed with Convert.ToInt32, so a non-numeric AddressExt throws
            // before any channel is opened. The tool is looked up from the handle even when the
            // open fails.
            iResult = CRAC2400DLL.OpenChannel(txtIPAddress, Convert.ToInt32(txtIpPort), ref _handle);   
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);
            if (iResult >= 0)
            {
                bIsOpenChannel = true;                
            }
            else
            {
                bIsOpenChannel = false;
            }
            return iResult;
        }
        /// <summary>
        /// 关闭通讯通道
        /// </summary>
        /// <param name="_handle"></param>
        /// <returns></returns>
        public int doCloseChannel(uint _handle)
        {
            int iResult = -1;

            // Waits 50 ms before and 100 ms after closing, so doCommand20 and each doOnce call
            // spend at least 150 ms here on top of the device exchange.
            System.Threading.Thread.Sleep(50);
            iResult = CRAC2400DLL.CloseChannel(_handle);     
            bIsOpenChannel = false;
            System.Threading.Thread.Sleep(100);
            return iResult;
        }

        /// <summary>
        /// Both date-time overrides report failure at once, without filling the buffer or changing
        /// ioErrorCode.
        /// </summary>
        public override bool DoGetDateTime(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return false;
        }

        public override bool DoSetDateTime(byte[] inBuffer, ref int ioErrorCode)
        {
            return false;
        }
    }
}
