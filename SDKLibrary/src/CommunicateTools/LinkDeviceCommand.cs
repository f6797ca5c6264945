/*
 * Sends device commands over a channel and moves flash and EE memory in chunks. Each call builds a
 * fresh CDeviceAGC over the shared _MyCommunicate field for the device's node id. The doOnce
 * methods open a channel from the device address, run one command and close it. The doCommand
 * methods instead fetch the communicator from an already open handle in myDevice.CommHandle, so
 * doOpenChannel(ref myDevice) must come first. The memory and unified-command methods open a
 * temporary channel only when none is usable, loop over fixed-size chunks, and close only a
 * channel they opened themselves.
 */
using System;
using SDKLibrary;
using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// Every call overwrites _MyCommunicate, _MyDeviceAGC and bIsOpenChannel, so concurrent calls
    /// on one instance share and replace each other's communicator.
    /// </summary>
    public class LinkDeviceCommand
    {
        #region 链路访问
        //单次通讯模式!!!
        //主要针对用TCPServer和USBHID的通讯方式，因为这2种通讯方式比较特殊，要使用CDEVICEAGC对象

        public ICommunicate _MyCommunicate;
        /// <summary>
        /// Assigned anew by every method before it is used, so no command object carries over
        /// between calls.
        /// </summary>
        private IDeviceAGC _MyDeviceAGC;
                
        /// <summary>
        /// Returns 0 on success, -2 when the command fails, or the doOpenChannel result when the
        /// channel could not be opened. bReceiveData is by ref because an echoed command byte is
        /// removed and the array shrunk.
        /// </summary>
        public int doOnceCommandRead(clDeviceCommunicationInfo myDevice, int iCommand, ref byte[] bReceiveData, ref int iReceiveLen, ref int iError)
        {
            int _ret = -1;
            UInt32 _ChannelHandler = 0;

            //打开通道.
            _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _ChannelHandler);
            // doOpenChannel has just replaced _MyCommunicate with the communicator for the new
            // handle, and the CDeviceAGC below is built on it.
            if (_ret == 0)
            {
                _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));

                if (_MyDeviceAGC.DoReadCommand(iCommand, bReceiveData, ref iReceiveLen, ref iError))
                {
                    // Strips an echoed command byte. With iReceiveLen 5 and data [cmd, a, b, c,
                    // d], the array becomes [a, b, c, d] and iReceiveLen becomes 4. If the first
                    // byte differs, the data is left as received.
                    if (bReceiveData[0] == iCommand)
                    {
                        // iReceiveLen must be at least 1 here; with 0 the array size is negative
                        // and the allocation throws OverflowException.
                        byte[] bDataTemp = new byte[iReceiveLen - 1];
                        
                        Array.Copy(bReceiveData, 1, bDataTemp, 0, bDataTemp.Length);
                        Array.Copy(bDataTemp, 0, bReceiveData, 0, bDataTemp.Length);
                        System.Array.Resize(ref bReceiveData, bDataTemp.Length);
                        iReceiveLen = iReceiveLen - 1;
                    }
                    _ret = 0;
                }
                else
                {
                    _ret = -2; //通讯失败
                }
            }

            // Runs whether or not the open succeeded, with whatever handle value the open left,
            // and always costs the 150 ms of pauses in doCloseChannel.
            doCloseChannel(_ChannelHandler);
            return _ret;
        }

        /// <summary>
        /// Same open, run, close pattern as doOnceCommandRead for a write-only command. Returns 0,
        /// -2 on command failure, or the open result.
        /// </summary>
        public int doOnceCommandWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendLen, ref int iError)
        {
            int _ret = -1;
            UInt32 _ChannelHandler = 0;

            _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _ChannelHandler);
            if (_ret == 0)
            {
                // The node id is converted from myDevice.Nodeid on every call; a value that does
                // not fit an int makes Convert.ToInt32 throw.
                _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));

                if (_MyDeviceAGC.DoWriteCommand(iCommand, bSendData, iSendLen, ref iError))
                {
                    _ret = 0;
                }
                else
                {
                    _ret = -2; //通讯失败
                }
            }
            doCloseChannel(_ChannelHandler);
            return _ret;
        }

        /// <summary>
        /// bSendData is not by ref, so trimming it only changes the array this method sends, and
        /// the caller's array keeps its length. bReceiveData is filled in place, with its length
        /// reported in iReceiveDataLen.
        /// </summary>
        public int doOnceCommandReadWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendDataLen, byte[] bReceiveData, ref int iReceiveDataLen, ref int iError)
        {
            int _ret = -1;
            UInt32 _ChannelHandler = 0;

            _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _ChannelHandler);
            if (_ret == 0)
            {
                // This DoReadWrite overload gets no send length, so a longer buffer is cut to
                // iSendDataLen to keep trailing bytes out of the frame. A shorter buffer is sent
                // as is.
                if (bSendData.Length > iSendDataLen)
                    System.Array.Resize(ref bSendData, iSendDataLen);

                _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));
                if (_MyDeviceAGC.DoReadWrite(iCommand, bSendData, bReceiveData, ref iReceiveDataLen, ref iError))
                {
                    _ret = 0;
                }
                else
                {
                    _ret = -2; //通讯失败
                }
            }

            doCloseChannel(_ChannelHandler);

            return _ret;
        }

        /// <summary>
        /// Unlike the other overload, this one does not trim the send buffer. The receive array is
        /// by ref so that on success it is cut to iReceiveDataLen; for example, a 512-byte buffer
        /// with 20 bytes reported comes back as 20 bytes.
        /// </summary>
        public int doOnceCommandReadWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendDataLen, ref byte[] bReceiveData, ref int iReceiveDataLen, ref int iError)
        {
            int _ret = -1;
            UInt32 _ChannelHandler = 0;

            _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _ChannelHandler);
            if (_ret == 0)
            {
                _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));

                if (_MyDeviceAGC.DoReadWrite(iCommand, bSendData, bReceiveData, ref iReceiveDataLen, ref iError))
                {
                    if (bReceiveData.Length > iReceiveDataLen)
                    {
                        System.Array.Resize(ref bReceiveData, iReceiveDataLen);
                    }
                    _ret = 0;
                }
                else
                {
                    _ret = -2; //通讯失败
                }
            }

            doCloseChannel(_ChannelHandler);

            return _ret;
        }

        //以后的独立命令，单通道模式的例子:

        public int doCommandRead(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bReceiveData, ref int iReceiveLen, ref int iError)
        {
            int _ret = -1;

            // Uses a channel opened earlier by doOpenChannel(ref myDevice); nothing is opened or
            // closed here. Failure returns -1 rather than -2.
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));
            if (_MyDeviceAGC.DoReadCommand(iCommand, bReceiveData, ref iReceiveLen, ref iError))
            {
                _ret = 0;
            }

            return _ret;
        }

        /// <summary>
        /// Write-only counterpart of doCommandRead on an already open handle; returns 0 on success
        /// and -1 otherwise.
        /// </summary>
        public int doCommandWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendLen, ref int iError)
        {
            int _ret = -1;
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));
            if (_MyDeviceAGC.DoWriteCommand(iCommand, bSendData, iSendLen, ref iError))
            {
                _ret = 0;
            }
            return _ret;
        }
        
        /// <summary>
        /// Overload that also passes a receive buffer to DoWriteCommand, so a reply to the write
        /// can come back in bReceive with its length in iReceiveLen.
        /// </summary>
        public int doCommandWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendLen,byte[] bReceive,ref  int iReceiveLen, ref int iError)
        {
            int _ret = -1;
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));
            if (_MyDeviceAGC.DoWriteCommand(iCommand, bSendData, iSendLen,bReceive,ref iReceiveLen, ref iError))
            {
                _ret = 0;
            }
            return _ret;
        }

        public int doCommandReadWrite(clDeviceCommunicationInfo myDevice, int iCommand, byte[] bSendData, int iSendDataLen, byte[] bReceiveData, ref int iReceiveDataLen, ref int iError)
        {
            int _ret = -1;
            // Always runs: it zero-pads when iSendDataLen exceeds the array and truncates when it
            // is shorter. The caller's array is unchanged because bSendData is not by ref. A
            // negative iSendDataLen makes Array.Resize throw.
            System.Array.Resize(ref bSendData, iSendDataLen);

            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));
            // This path uses DoCMD02_ReadWrite with an explicit send length instead of
            // DoReadWrite.
            if (_MyDeviceAGC.DoCMD02_ReadWrite(iCommand, bSendData, iSendDataLen, bReceiveData, ref iReceiveDataLen, ref iError))
            {
                _ret = 0;
            }
            return _ret;
        }

        /// <summary>
        /// 从940F 芯片中读取Flash数据
        /// </summary>
        /// <param name="myDevice">controller connection info</param>
        /// <param name="inOffset">读取的偏移</param>
        /// <param name="outBuffer">输出数据</param>
        /// <param name="ioLength">输入-读取长度; 输出-实际读取长度</param>
        /// <returns></returns>
        public int Get940FlashMemory(clDeviceCommunicationInfo myDevice, int inOffset, byte[] outBuffer, ref int ioLength)
        {
            // Rejects a missing or empty output buffer and a non-positive requested length with
            // -4005, before any channel is touched.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0)
            {
                return -4005;
            }
            int _ret = -1;
            UInt32 _ChannelHandler = 0;
            bool _bChannelHanderExisted = false;

            //没有通道或者通道为零的时候，打开通道
            if (_MyCommunicate == null || myDevice.CommHandle == 0)
            {
                // A temporary channel is opened when no communicator is held yet or the device has
                // no handle. _bChannelHanderExisted records that this call owns the channel and
                // must close it at the end.
                _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _ChannelHandler);
                if (_ret == 0)
                {
                    _bChannelHanderExisted = true;
                }
            }

            // When no temporary channel was opened and the device has a handle, the communicator
            // is looked up from that handle. If the open failed and the handle is 0,
            // _MyCommunicate keeps the value doOpenChannel stored.
            if (!_bChannelHanderExisted && myDevice.CommHandle != 0)
            {
                _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);
            }

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));

            // A null communicator ends the call with -1004.
            if (_MyCommunicate == null) return -1004;
            int nCurrentReadPos = 0;
            // Copies are capped at outBuffer.Length, even when ioLength asks for more.
            int nDesiredReadLen = outBuffer.Length;
            int nRetAfterSingleReadSuccess = 0;
            // Reads in 256-byte chunks. For example, inOffset 0x012300 with ioLength 600 sends
            // three requests: 256 bytes at 0x012300, 256 at 0x012400 and 88 at 0x012500.
            for (int pos = 0; pos < ioLength; pos += 256)
            {
                int nLeftover = ioLength - pos;
                int _len = (nLeftover > 256 ? 256 : nLeftover);
                byte[] _bOnceReceive = new byte[_len];
                int _ErrorRet = 0;

                //构建发送数据
                int ioLenInner = _len;
                int _refAddr = inOffset + pos;

                byte[] bSend = new byte[4];
                // The request frame is three address bytes, low byte first, then a length byte.
                // Address bits above 23 are dropped, so 0x012400 is sent as 00 24 01.
                bSend[0] = Convert.ToByte(_refAddr & 0xFF);
                bSend[1] = Convert.ToByte((_refAddr & 0xFF00) >> 8);
                bSend[2] = Convert.ToByte((_refAddr & 0xFF0000) >> 16);
                // A full 256-byte chunk does not fit in a byte and is sent as 0; any shorter
                // length is sent as is.
                bSend[3] = Convert.ToByte((_len == 256) ? 0 : _len);

                // Command 0x07 reads one chunk. ioLenInner goes in as the chunk size and is then
                // used as the number of bytes returned.
                if (ioLenInner >= 0 && _MyDeviceAGC.DoReadWrite(0x07, bSend, _bOnceReceive, ref ioLenInner, ref _ErrorRet))
                {
                    // The copy takes the returned count or the space left in outBuffer, whichever
                    // is smaller. With a 500-byte outBuffer and ioLength 600, the chunks copy 256,
                    // then 244. The third finds no space and ends with -5004, with ioLength
                    // reporting 500.
                    int nCurrentReadLen = (ioLenInner <= nDesiredReadLen - nCurrentReadPos) ? ioLenInner : nDesiredReadLen - nCurrentReadPos;
                    if (nCurrentReadLen <= 0)
                    {
                        nRetAfterSingleReadSuccess = -5004;
                        break;
                    }
                    Array.Copy(_bOnceReceive, 0, outBuffer, nCurrentReadPos, nCurrentReadLen);
                    nCurrentReadPos += nCurrentReadLen;
                    continue;
                }
                else
                {
                    // A failed chunk stops the loop and returns the device error code. Bytes
                    // already copied stay in outBuffer and are counted in ioLength.
                    nRetAfterSingleReadSuccess = _ErrorRet;
                    break;
                }
            }
            // ioLength becomes the number of bytes actually copied, on success or failure.
            ioLength = nCurrentReadPos;
            // Only a channel opened by this call is closed; a handle the caller owns stays open.
            if (_bChannelHanderExisted)
            {
                doCloseChannel(_ChannelHandler);
            }
            return nRetAfterSingleReadSuccess;
        }
        /// <summary>
        /// Writes inBuffer to 940 flash with command 0x08, choosing the channel the same way as
        /// Get940FlashMemory. Returns 0, -4004 for an empty buffer, -1004 without a communicator,
        /// or the first failing chunk's error code.
        /// </summary>
        public int Set940FlashMemory(clDeviceCommunicationInfo myDevice, int inOffset, byte[] inBuffer, int inBufSize, byte[] inSAGC)
        {
            if (inBuffer == null || inBuffer.Length <= 0)
            {
                return -4004;
            }
            // The write size is clamped to the buffer: inBufSize 1000 with a 300-byte buffer
            // writes 300 bytes. A zero or negative inBufSize skips the loop and returns 0.
            inBufSize = (inBuffer.Length < inBufSize) ? inBuffer.Length : inBufSize;
            int _ret = -1;
            UInt32 _ChannelHandler = 0;
            bool _bChannelHanderExisted = false;

            //没有通道或者通道为零的时候，打开通道
            if (_MyCommunicate == null || myDevice.CommHandle == 0)
            {
                _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _ChannelHandler);
                if (_ret == 0)
                {
                    _bChannelHanderExisted = true;
                }
            }

            if (!_bChannelHanderExisted && myDevice.CommHandle != 0)
            {
                _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);
            }

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));
            if (_MyCommunicate == null) return -1004;

            int _ret1004 = 0;
            for (int pos = 0; pos < inBufSize; pos += 256)
            {
                // For example, inBufSize 600 is written as chunks of 256, 256 and 88 bytes at
                // inOffset, inOffset+256 and inOffset+512.
                int _len = ((inBufSize - pos) > 256 ? 256 : (inBufSize - pos));

                byte[] _bOnceSend = new byte[_len];
                System.Array.Copy(inBuffer, pos, _bOnceSend, 0, _len);

                int _ErrorRet = 0;

                //构建发送数据
                int _refAddr = inOffset + pos;
                // The frame is the same 4-byte header as the 940 read followed by the chunk data,
                // so a full chunk frame is 260 bytes.
                byte[] bSend = new byte[4 + _len];
                bSend[0] = Convert.ToByte(_refAddr & 0xFF);
                bSend[1] = Convert.ToByte((_refAddr & 0xFF00) >> 8);
                bSend[2] = Convert.ToByte((_refAddr & 0xFF0000) >> 16);
                bSend[3] = Convert.ToByte((_len == 256) ? 0 : _len);
                // The reply goes into a scratch buffer that is then dropped; only whether each
                // chunk succeeds matters.
                byte[] bRec = new byte[512];
                int ioLen = 0;
                System.Array.Copy(_bOnceSend, 0, bSend, 4, _len);

                if (_len > 0 && _MyDeviceAGC.DoReadWrite(0x08, bSend, bRec, ref ioLen, ref _ErrorRet))
                {
                    continue;
                }
                else
                {
                    // A failed chunk stops the loop, and chunks sent before it are not undone.
                    _ret1004 = _ErrorRet;
                    break;
                }
            }
            if (_bChannelHanderExisted)
            {
                doCloseChannel(_ChannelHandler);
            }
            return _ret1004;
        }

        //---------------------------------------------------------
        /// <summary>
        /// 从Flash中读取数据
        /// </summary>
        /// <param name="myDevice">controller connection info</param>
        /// <param name="inOffset">读取的偏移</param>
        /// <param name="outBuffer">输出数据</param>
        /// <param name="ioLength">输入-读取长度; 输出-实际读取长度</param>
        /// <returns></returns>
        public int GetFlashMemory(clDeviceCommunicationInfo myDevice, int inOffset, byte[] outBuffer, ref int ioLength)
        {
            // Same flow and return codes as Get940FlashMemory, but with 512-byte chunks, command
            // 10 and a different header.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0)
            {
                return -4005;
            }
            int _ret = -1;
            UInt32 _ChannelHandler = 0;
            bool _bChannelHanderExisted = false;

            //没有通道或者通道为零的时候，打开通道
            if (_MyCommunicate == null || myDevice.CommHandle == 0)
            {
                _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _ChannelHandler);
                if (_ret == 0)
                {
                    _bChannelHanderExisted = true;
                }
            }

            if (!_bChannelHanderExisted && myDevice.CommHandle != 0)
            {
                _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);
            }

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));

            if (_MyCommunicate == null) return -1004;
            int nCurrentReadPos = 0;
            int nDesiredReadLen = outBuffer.Length;
            int nRetAfterSingleReadSuccess = 0;
            // For example, inOffset 0x1000 with ioLength 1100 requests 512 bytes at 0x1000, 512 at
            // 0x1200 and 76 at 0x1400.
            for (int pos = 0; pos < ioLength; pos += 512)
            {
                int nLeftover = ioLength - pos;
                int _len = (nLeftover > 512 ? 512 : nLeftover);
                byte[] _bOnceReceive = new byte[_len];
                int _ErrorRet = 0;

                //构建发送数据
                int ioLenInner = _len;
                int _refAddr = inOffset + pos;

                byte[] bSend = new byte[4];
                // The header is two address bytes, low first, then a two-byte length, low first.
                // Address bits above 15 are dropped, so a 512-byte chunk at 0x1200 is sent as 00
                // 12 00 02.
                bSend[0] = Convert.ToByte(_refAddr & 0xFF);
                bSend[1] = Convert.ToByte((_refAddr & 0xFF00) >> 8);
                bSend[2] = Convert.ToByte(_len & 0xFF);
                bSend[3] = Convert.ToByte((_len & 0xFF00) >> 8);

                if (_len >= 0 && _MyDeviceAGC.DoReadWrite(10, bSend, _bOnceReceive, ref ioLenInner, ref _ErrorRet))
                {
                    // Same cap against outBuffer.Length as the 940 read; once the buffer is full,
                    // the next chunk ends the call with -5004.
                    int nCurrentReadLen = (ioLenInner <= nDesiredReadLen - nCurrentReadPos) ? ioLenInner : nDesiredReadLen - nCurrentReadPos;
                    if (nCurrentReadLen <= 0)
                    {
                        nRetAfterSingleReadSuccess = -5004;
                        break;
                    }
                    Array.Copy(_bOnceReceive, 0, outBuffer, nCurrentReadPos, nCurrentReadLen);
                    nCurrentReadPos += nCurrentReadLen;
                    continue;
                }
                else
                {
                    nRetAfterSingleReadSuccess = _ErrorRet;
                    break;
                }
            }
            // Reports the bytes actually copied, even when a chunk failed partway.
            ioLength = nCurrentReadPos;
            if (_bChannelHanderExisted)
            {
                doCloseChannel(_ChannelHandler);
            }
            return nRetAfterSingleReadSuccess;
        }
        /// <summary>
        /// 向Flash 写数据
        /// </summary>
        /// <param name="myDevice">controller connection info</param>
        /// <param name="inOffset">写入偏移位置</param>
        /// <param name="inBuffer">数据源</param>
        /// <param name="inBufSize">实际要写入的数据的实际字节长度</param>
        /// <param name="inSAGC">超级解锁码</param>
        /// <returns></returns>
        public int SetFlashMemory(clDeviceCommunicationInfo myDevice, int inOffset, byte[] inBuffer, int inBufSize, byte[] inSAGC)
        {
            if (inBuffer == null || inBuffer.Length <= 0)
            {
                return -4004;
            }
            // Clamped as in Set940FlashMemory; the data then goes out in 512-byte chunks with
            // command 9.
            inBufSize = (inBuffer.Length < inBufSize) ? inBuffer.Length : inBufSize;
            int _ret = -1;
            UInt32 _ChannelHandler = 0;
            bool _bChannelHanderExisted = false;

            //没有通道或者通道为零的时候，打开通道
            if (_MyCommunicate == null || myDevice.CommHandle == 0)
            {
                _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _ChannelHandler);
                if (_ret == 0)
                {
                    _bChannelHanderExisted = true;
                }
            }

            if (!_bChannelHanderExisted && myDevice.CommHandle != 0)
            {
                _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);
            }

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));
            if (_MyCommunicate == null) return -1004;

            int _ret1004 = 0;
            for (int pos = 0; pos < inBufSize; pos += 512)
            {
                // For example, inBufSize 1100 is written as chunks of 512, 512 and 76 bytes.
                int _len = ((inBufSize - pos) > 512 ? 512 : (inBufSize - pos));

                byte[] _bOnceSend = new byte[_len];
                System.Array.Copy(inBuffer, pos, _bOnceSend, 0, _len);

                int _ErrorRet = 0;

                //构建发送数据
                int _refAddr = inOffset + pos;
                // The 4-byte header matches GetFlashMemory's, so a full chunk frame is 516 bytes.
                byte[] bSend = new byte[4 + _len];
                bSend[0] = Convert.ToByte(_refAddr & 0xFF);
                bSend[1] = Convert.ToByte((_refAddr & 0xFF00) >> 8);
                bSend[2] = Convert.ToByte(_len & 0xFF);
                bSend[3] = Convert.ToByte((_len & 0xFF00) >> 8);
                byte[] bRec = new byte[512];
                int ioLen = 0;
                System.Array.Copy(_bOnceSend, 0, bSend, 4, _len);

                if (_len > 0 && _MyDeviceAGC.DoReadWrite(9, bSend, bRec, ref ioLen, ref _ErrorRet))
                {
                    continue;
                }
                else
                {
                    // The first failing chunk's error code is returned, and later chunks are not
                    // sent.
                    _ret1004 = _ErrorRet;
                    break;
                }
            }
            if (_bChannelHanderExisted)
            {
                doCloseChannel(_ChannelHandler);
            }
            return _ret1004;

        }
        /// <summary>
        /// 给EEMemory 读取数据
        /// </summary>
        /// <param name="myDevice"></param>
        /// <param name="inOffset">读取的偏移</param>
        /// <param name="outBuffer">返回缓冲区</param>
        /// <param name="ioLength">输入，期望读到的字节数; 输出，实际读到的字节</param>
        /// <returns></returns>
        public int GetRAC2000EEMemory(clDeviceCommunicationInfo myDevice, int inOffset, ref byte[] outBuffer, ref int ioLength)
        {
            // Reads EE memory in 256-byte chunks, each in two steps: command 11 is written with
            // the offset and length, then command 11 is read for the data. outBuffer is by ref
            // because a leading command byte is removed afterwards and the array shrunk.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0)
            {
                return -4005;
            }
            int _ret = -1;
            UInt32 _ChannelHandler = 0;
            bool _bChannelHanderExisted = false;

            //没有通道或者通道为零的时候，打开通道
            if (_MyCommunicate == null || myDevice.CommHandle == 0)
            {
                _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _ChannelHandler);
                if (_ret == 0)
                {
                    _bChannelHanderExisted = true;
                }
            }

            if (!_bChannelHanderExisted && myDevice.CommHandle != 0)
            {
                _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);
            }

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));

            if (_MyCommunicate == null) return -1004;
            int nCurrentReadPos = 0;
            int nDesiredReadLen = outBuffer.Length;
            int nRetAfterSingleReadSuccess = 0;
            for (int pos = 0; pos < ioLength; pos += 256)
            {
                int nLeftover = ioLength - pos;
                int _len = (nLeftover > 256 ? 256 : nLeftover);                
                byte[] _bOnceReceive = new byte[_len];
                int _ErrorRet = 0;
                
                //构建发送数据
                int ioLenInner = 0;
                int _refAddr = inOffset + pos;

                // Three-byte header: two address bytes, low first, then the length, with 256 sent
                // as 0. Offset 0x0150 with a full chunk gives 50 01 00.
                byte[] bSend = new byte[3];
                bSend[0] = Convert.ToByte(_refAddr & 0xFF);
                bSend[1] = Convert.ToByte((_refAddr & 0xFF00) >> 8);                
                bSend[2] = Convert.ToByte((_len == 256) ? 0 : _len);
                
                //写偏移和要度的长度
                if ( _len >= 0 && _MyDeviceAGC.DoWriteCommand(11, bSend, bSend.Length, ref _ErrorRet))
                {
                    //读取返回 + commond(1byte)
                    if (_len >= 0 && _MyDeviceAGC.DoReadCommand(11, _bOnceReceive, ref ioLenInner, ref _ErrorRet))
                    {
                        // ioLenInner starts at 0 and is set by the read. When the chunk fits in
                        // the remaining space, ioLenInner bytes are copied; otherwise only the
                        // remaining space is filled. A result of 0 or less ends with -5004.
                        int nCurrentReadLen = (_len <= nDesiredReadLen - nCurrentReadPos) ? ioLenInner : nDesiredReadLen - nCurrentReadPos;
                        if (nCurrentReadLen <= 0)
                        {
                            nRetAfterSingleReadSuccess = -5004;
                            break;
                        }
                        Array.Copy(_bOnceReceive, 0, outBuffer, nCurrentReadPos, nCurrentReadLen);
                        nCurrentReadPos += nCurrentReadLen;
                    }
                    else
                    {
                        // A failed read stops the loop with its error code; data from earlier
                        // chunks stays.
                        nRetAfterSingleReadSuccess = _ErrorRet;
                        break;
                    }
                }
                else
                {
                    // A failed offset write stops the loop the same way, before any read for this
                    // chunk.
                    nRetAfterSingleReadSuccess = _ErrorRet;
                    break;
                }
            }
            ioLength = nCurrentReadPos;

            //去掉返回数据开头的命令字节
            if (ioLength > 0 && outBuffer[0] == 11)
            {
                // The copy reads the ioLength-1 bytes after the command byte, and ioLength shrinks
                // to match.
                byte[] _bTemp = new byte[ioLength - 1];
                ioLength = _bTemp.Length;
                Array.Copy(outBuffer, 1, _bTemp, 0, _bTemp.Length);
                Array.Copy(_bTemp, 0, outBuffer, 0, _bTemp.Length);
                // Resizing the ref array hands the caller an array exactly as long as the data.
                // For example, a 300-byte outBuffer that received 101 bytes starting with 11 comes
                // back as 100 bytes with ioLength 100.
                System.Array.Resize(ref outBuffer, _bTemp.Length);
            }
            if ( _bChannelHanderExisted)
            {
                doCloseChannel(_ChannelHandler);
            }
            return nRetAfterSingleReadSuccess;
        }
        /// <summary>
        /// 没有密码的控制器，向EEMemory 写数据
        /// </summary>
        /// <param name="myDevice"></param>
        /// <param name="inOffset">偏移，若期望数据存放在连续的EE地址上，则偏移设置从开始地址算起</param>
        /// <param name="inBuffer">数据缓冲区</param>
        /// <param name="inBufSize">需要写入数据的大小</param>
        /// <returns></returns>
        public int SetRAC2000EEMemory(clDeviceCommunicationInfo myDevice, int inOffset, byte[] inBuffer, int inBufSize)
        {
            // Rejects a null or empty input with -4004, then clamps the size to the buffer as the
            // flash writes do.
            if (inBuffer == null || inBuffer.Length <= 0)
            {
                return -4004;
            }            
            inBufSize = (inBuffer.Length < inBufSize) ? inBuffer.Length : inBufSize;            
            int _ret = -1;
            UInt32 _ChannelHandler = 0;
            bool _bChannelHanderExisted = false;

            //没有通道或者通道为零的时候，打开通道
            if (_MyCommunicate == null || myDevice.CommHandle == 0)
            {
                _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _ChannelHandler);
                if (_ret == 0)
                {
                    _bChannelHanderExisted = true;
                }
            }            

            if (!_bChannelHanderExisted && myDevice.CommHandle != 0)
            {
                _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);
            }

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));
            if (_MyCommunicate == null) return -1004;

            int _ret1004 = 0;
            // For example, 600 bytes go out as chunks of 256, 256 and 88 at inOffset, inOffset+256
            // and inOffset+512.
            for (int pos = 0; pos < inBufSize; pos += 256)
            {
                int _len = ((inBufSize - pos) > 256 ? 256 : (inBufSize - pos));

                byte[] _bOnceSend = new byte[_len];
                System.Array.Copy(inBuffer, pos, _bOnceSend, 0, _len);

                int _ErrorRet = 0;

                //构建发送数据
                int _refAddr = inOffset + pos;
                // The frame is the three-byte EE header plus the data, sent with
                // DoWriteCommand(12) without reading a reply. A full chunk frame is 259 bytes.
                byte[] bSend = new byte[3 + _len];
                bSend[0] = Convert.ToByte(_refAddr & 0xFF);
                bSend[1] = Convert.ToByte((_refAddr & 0xFF00) >> 8);                
                bSend[2] = Convert.ToByte((_len == 256) ? 0 : _len);
                byte[] bRec = new byte[512];

                System.Array.Copy(_bOnceSend, 0, bSend, 3, _len);

                if (_len > 0 && _MyDeviceAGC.DoWriteCommand(12, bSend, _len + 3, ref _ErrorRet))
                {
                    continue;
                }
                else
                {
                    _ret1004 = _ErrorRet;
                    break;
                }
            }
            if (_bChannelHanderExisted)
            {
                doCloseChannel(_ChannelHandler);
            }
            return _ret1004;
        }

        /// <summary>
        /// Set true when OpenChannel returns 0 or more, and false on any close.
        /// </summary>
        private bool bIsOpenChannel = false;
        /// <summary>
        /// 打开通道----Open Comm Channel
        /// </summary>
        /// <param name="myDevice">设备通讯信息，成功时写入通道句柄</param>
        /// <returns></returns>     
        public int doOpenChannel(ref clDeviceCommunicationInfo myDevice)
        {
            int _ret = -1;
            UInt32 _hDeviceChannelNow = 0;
            // Any handle already stored in myDevice is closed first. On success the new handle is
            // stored; on failure CommHandle is set to 0.
            if (myDevice.CommHandle != 0)
            {
                _ret = doCloseChannel(ref myDevice);
            }
            _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _hDeviceChannelNow);
            if (_ret == 0)
            {
                myDevice.CommHandle = _hDeviceChannelNow;
            }
            else
            {
                myDevice.CommHandle = 0;
            }
            return _ret;
        }
        //连入设备当前选项卡的通讯接口
        public int doOpenChannel(string txtIPAddress, string txtIpPort, ref UInt32 _handle)
        {
            int _ret = -1;           
            // An empty port string becomes 0; a non-numeric one makes Convert.ToInt32 throw
            // FormatException.
            txtIpPort = txtIpPort.Length == 0 ? "0" : txtIpPort;            
            _ret = CRAC2400DLL.OpenChannel(txtIPAddress, Convert.ToInt32(txtIpPort), ref _handle);
            // _MyCommunicate is replaced by the communicator for the returned handle even when the
            // open fails. The doOnce methods and the temporary-channel paths build their
            // CDeviceAGC on this value.
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(_handle);

            // Negative results count as failure here, while the callers in this class treat only 0
            // as success.
            if (_ret >= 0)
            {
                bIsOpenChannel = true;
            }
            else
            {
                bIsOpenChannel = false;
            }
            return _ret;
        } 
               
        public int doCloseChannel(UInt32 _handle)
        {
            int _ret = -1;
            // Pauses 50 ms before and 100 ms after closing, so every close takes at least 150 ms,
            // including the close done by each doOnce call.
            System.Threading.Thread.Sleep(50);
            _ret = CRAC2400DLL.CloseChannel(_handle);
            bIsOpenChannel = false;
            System.Threading.Thread.Sleep(100);
            return _ret;

        }
        public int doCloseChannel(ref clDeviceCommunicationInfo myDevice)
        {
            int _ret = -1;
            _ret = doCloseChannel(myDevice.CommHandle);
            // The handle is cleared even if CloseChannel reports an error.
            myDevice.CommHandle = 0;
            return _ret;
        }
        public int doUniCommnad(clDeviceCommunicationInfo myDevice, UniCommandList.Cmd uniCMD, byte[] bSendData, int iSendDataLen, byte[] bReceiveData, ref int iReceiveDataLen, ref int iError)
        {            
            // The enum value packs the main command in the high byte and the sub-command in the
            // low byte: 786 (0x0312) gives main 3 and sub 18.
            return doUniCommnad(myDevice, (int)uniCMD / 256, (int)uniCMD % 256, bSendData, iSendDataLen, bReceiveData, ref iReceiveDataLen, ref iError);
        }
        private int doUniCommnad(clDeviceCommunicationInfo myDevice, int iMainCommand, int iSubCommand, byte[] bSendData, int iSendDataLen, byte[] bReceiveData, ref int iReceiveDataLen, ref int iError)
        {
            int _ret = -1;
            UInt32 _hDeviceChannelNow = 0;
            bool _bChannelHanderExisted = false;

            //没有通道或者通道为零的时候，打开通道
            if (_MyCommunicate == null || myDevice.CommHandle == 0)
            {
                _ret = doOpenChannel(myDevice.Address, myDevice.AddressExt, ref _hDeviceChannelNow);
                if (_ret == 0)
                {
                    // A channel opened here is stored in myDevice.CommHandle and closed (and the
                    // handle cleared) before returning.
                    myDevice.CommHandle = _hDeviceChannelNow;
                    _bChannelHanderExisted = true;
                }
            }
            
            // Trims or zero-pads the send array to iSendDataLen; the caller's array is untouched
            // because bSendData is not by ref.
            System.Array.Resize(ref bSendData, iSendDataLen);

            // The communicator always comes from myDevice.CommHandle here, covering both a
            // caller-owned handle and the one just opened.
            _MyCommunicate = CRAC2400DLL.GetCommunicateTool_ByHandle(myDevice.CommHandle);

            if (_MyCommunicate != null)
            {
                // A positive ControllerTimeout overrides the communicator's timeout, and the new
                // value stays on the communicator after the call. A value of 0 or less keeps the
                // current timeout.
                if (myDevice.ControllerTimeout > 0)
                {
                    _MyCommunicate.Timeout = (myDevice.ControllerTimeout);
                }
            }

            _MyDeviceAGC = new CDeviceAGC(_MyCommunicate, Convert.ToInt32(myDevice.Nodeid));
            // On failure _ret keeps its earlier value: -1, or the nonzero open result when a
            // temporary channel could not be opened.
            if (_MyDeviceAGC.DoUniCMD(iMainCommand, iSubCommand, bSendData, iSendDataLen, bReceiveData, ref iReceiveDataLen, ref iError))
            {
                _ret = 0;
            }
            //日常使用时，一次性通道用完则关闭
            if (_bChannelHanderExisted)
            {
                doCloseChannel(ref myDevice);
            }
            return _ret;
        }
        #endregion
    }
}
