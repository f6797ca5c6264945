/*
 * Sends commands to a controller device through the inherited _CommunicateTool and copies checked
 * replies into caller buffers, reporting the outcome as a Boolean result plus an ioErrorCode value
 * (0 on success). Almost every request is a payload whose first byte is a function code and whose
 * remaining bytes come from the caller. CAGC1991 encodes that payload into a frame together with
 * _Nodeid and NextPackNo, and usually _SAGC as well. The frame goes out through Talk with
 * GCU_CheckBuffer, and CheckTalkReadBuffer reports where the data sits in the reply and how long
 * it is. Several methods repeat the exchange up to three times when the error is NULL_READ_BUFFER.
 * Most public members only bind a fixed function code to one of these paths.
 */
using System;
using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    public abstract class ADeviceBaseRW : ADeviceBase
    {
        /// <summary>
        /// Function codes for init, version and date-time requests. They are protected and not
        /// readonly, so a derived class can assign other codes before calling the matching Do
        /// methods.
        /// </summary>
        protected Int32 mCommand_Init = 3;
        protected Int32 mCommand_Init940 = 9;
        protected Int32 mCommand_InitFPReader = 8;
        protected Int32 mCommand_GetVersion = 4;
        protected Int32 mCommand_GetVersion940 = 1;
        protected Int32 mCommand_SetDateTime = 21;
        protected Int32 mCommand_GetDateTime = 22;

        /// <summary>
        /// Reads data by sending the function code with no payload. The call resolves to the
        /// DoReadWrite overload whose outBuffer is not passed by ref, because it has no ref
        /// modifier here, so the caller's array is filled in place and never replaced.
        /// </summary>
        protected Boolean DoRWRead(Int32 inFunction, Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode)
        {
            // The read must have somewhere to land. This is checked before any device traffic, so
            // a bad buffer costs no round trip.
            if (outBuffer == null || outBuffer.Length <= 0)
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return false;
            }
            // A null inBuffer with size 0 makes DoReadWrite send a one-byte payload that holds
            // only the function code.
            return DoReadWrite(inFunction, null, 0, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// Sends a write command and discards the reply's content. Success requires a non-empty
        /// reply. When inCheck is false, an empty or null payload is allowed, as DoAllDeleteCard
        /// uses.
        /// </summary>
        protected Boolean DoRWWrite(Int32 inFunction, Byte[] inBuffer, Int32 inBufSize, ref Int32 ioErrorCode, Boolean inCheck)
        {
            // This check does not compare inBufSize with inBuffer.Length. DoReadWrite later clamps
            // the payload to the array, so inBufSize 10 with a 4-byte array sends the function
            // code plus 4 bytes.
            if (inCheck && (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0))
            {
                ioErrorCode = NULL_IN_BUFFER;
                return false;
            }
            Int32 LOutBufSize = 0;
            // Scratch receiver for the reply. At most 3 bytes are copied into it, but LOutBufSize
            // still shows whether any data came back.
            Byte[] LTempBuf = new Byte[3];
            if (!DoReadWrite(inFunction, inBuffer, inBufSize, LTempBuf, ref LOutBufSize, ref ioErrorCode))
                return false;
            // A device that answers with a zero-length data section is treated as a failed write,
            // even though the exchange itself passed its checks.
            if (LOutBufSize <= 0)
            {
                ioErrorCode = FAULT_READ_WRITE_FUNCTION_TALK_LENGTH0;
                return false;
            }
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// 计算机写多条数据到设备 
        /// inBuffer - 输入数据缓存区
        /// inBufSize - 输入数据的长度
        /// </summary>
        public Boolean DoWriteTable(Int32 inFunction, Byte[] inBuffer, Int32 inBufSize, ref Int32 ioErrorCode)
        {
            // Unlike DoRWWrite, this also rejects an inBufSize larger than the array, because
            // DoWriteTableEx copies exactly inBufSize bytes without clamping.
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
            {
                ioErrorCode = NULL_IN_BUFFER;
                return false;
            }
            Int32 outBufSize = 0;
            // inCheck is false because the buffer was already validated above and a null outBuffer
            // must be let through. The reply is still checked, but nothing is copied and
            // outBufSize ends as 0.
            return DoWriteTableEx(inFunction, inBuffer, inBufSize, null, ref outBufSize, ref ioErrorCode, false);
        }
        /// <summary>
        /// 计算机写多条数据到设备 
        /// 计算机读控制器数据
        /// </summary>
        public Boolean DoWriteTableEx(Int32 inFunction, Byte[] inBuffer, Int32 inBufSize,
            Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode, Boolean inCheck)
        {
            // Validation is optional. With inCheck false, the caller must make sure inBufSize fits
            // inBuffer, since the copy below uses inBufSize as given.
            if (inCheck && (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize))
            {
                ioErrorCode = NULL_IN_BUFFER;
                return false;
            }
            if (inCheck && (outBuffer == null || outBuffer.Length <= 0))
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return false;
            }
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            // The payload is the function byte followed by inBufSize data bytes. For example,
            // function 39 with 12 bytes of data gives a 13-byte array with 39 at index 0.
            Byte[] LEncodeBuffer = new Byte[inBufSize + 1];
            LEncodeBuffer[0] = (Byte)inFunction;
            if (inBuffer != null && 0 < inBufSize)
                Array.Copy(inBuffer, 0, LEncodeBuffer, 1, inBufSize);
            // Write frames are built with sWriteEncode, while the read-write paths use
            // sReadWriteEncode. This path makes a single attempt with no retry.
            Byte[] LCommandArray = CAGC1991.sWriteEncode(_Nodeid, NextPackNo, LEncodeBuffer, _SAGC);
            if (!CheckCommandArray(LCommandArray, ref ioErrorCode))
                return false;
            Int32 LCharlengthToRead = 0;
            Int32 LPosition = 0;
            // One blocking exchange. GCU_CheckBuffer is handed to Talk to judge the incoming
            // bytes, and CheckTalkReadBuffer then yields the data length and its start position
            // within LReadBuffer.
            Byte[] LReadBuffer =
                _CommunicateTool.Talk(LCommandArray, 0, LCommandArray.Length, new CheckFunction(GCU_CheckBuffer));
            if (!CheckTalkReadBuffer(LReadBuffer, ref LCharlengthToRead, ref LPosition, ref ioErrorCode))
                return false;
            // The reply is truncated to the caller's buffer. A 20-byte reply into an 8-byte
            // outBuffer copies 8 bytes and sets outBufSize to 8.
            if (LCharlengthToRead > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                Int32 LTransLength = (LCharlengthToRead <= outBuffer.Length ? LCharlengthToRead : outBuffer.Length);
                Array.Copy(LReadBuffer, LPosition, outBuffer, 0, LTransLength);
                outBufSize = LTransLength;
            }
            else
            {
                outBufSize = 0;
            }
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// Overload that can replace the caller's array. It retries like the non-ref overload but
        /// has none of its IsCMDSuccess handling or special function codes.
        /// </summary>
        public Boolean DoReadWrite(Int32 inFunction, Byte[] inBuffer, Int32 inBufSize,
            ref Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode)
        {
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            Byte[] LEncodeBuffer = null;
            Int32 LEncodeBufHeaderLength;
            // Payload length is the smaller of inBufSize and inBuffer.Length, plus one byte for
            // the function code. An empty or null input sends the function code alone.
            if (inBuffer != null && inBuffer.Length > 0 && inBufSize > 0)
            {
                LEncodeBufHeaderLength = (inBufSize <= inBuffer.Length ? inBufSize : inBuffer.Length);
                LEncodeBuffer = new Byte[LEncodeBufHeaderLength + 1];
                Array.Copy(inBuffer, 0, LEncodeBuffer, 1, LEncodeBufHeaderLength);
            }
            else
            {
                LEncodeBuffer = new Byte[1];
            }
            // The function code is truncated to a byte. In the default unchecked context, 300
            // becomes 44.
            LEncodeBuffer[0] = (Byte)inFunction;
            Int32 LCharlengthToRead = 0;
            Int32 LPosition = 0;
            Int32 LCommandTimes = 0;
            Boolean LCMDTag = false;
            Byte[] LReadBuffer = null;
            // At most three attempts are made. A one-second sleep comes before the second and
            // third attempts only, so the worst case adds two seconds beyond the Talk time. Only
            // the NULL_READ_BUFFER error causes another attempt, and any other code ends the loop
            // at once. NextPackNo is read again for every attempt.
            do
            {
                if (LCommandTimes > 0)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                LCommandTimes++;
                Byte[] LCommandArray = CAGC1991.sReadWriteEncode(_Nodeid, NextPackNo, LEncodeBuffer, _SAGC);
                if (CheckCommandArray(LCommandArray, ref ioErrorCode))
                {
                    LReadBuffer = _CommunicateTool.Talk(LCommandArray, 0, LCommandArray.Length, new CheckFunction(GCU_CheckBuffer));
                    LCMDTag = CheckTalkReadBuffer(LReadBuffer, ref LCharlengthToRead, ref LPosition, ref ioErrorCode);
                }
            }
            while (!LCMDTag && ioErrorCode == NULL_READ_BUFFER && LCommandTimes < 3);
            // As in the overload below, false is returned with the last error code when every
            // attempt failed.
            if (LCharlengthToRead > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                Int32 LTransLength = (LCharlengthToRead <= outBuffer.Length ? LCharlengthToRead : outBuffer.Length);
                // outBuffer is replaced by a new array exactly as long as the reply data, and all
                // of the data is copied into it. outBufSize still takes the smaller of the reply
                // length and the original array length. For example, a 10-byte reply with a 4-byte
                // original gives a 10-byte array and outBufSize 4.
                Array.Resize(ref outBuffer, LCharlengthToRead);
                Array.Copy(LReadBuffer, LPosition, outBuffer, 0, LCharlengthToRead);
                outBufSize = LTransLength;
            }
            else
            {
                outBufSize = 0;
            }
            // The copy above runs before this test, so outBuffer and outBufSize may already be
            // changed when false is returned.
            if (!LCMDTag)
                return false;
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// Main read-write path used by DoRWRead and DoRWWrite. It fills the caller's array in
        /// place and adds handling for replies that Talk marks as unsuccessful.
        /// </summary>
        public Boolean DoReadWrite(Int32 inFunction, Byte[] inBuffer, Int32 inBufSize,
            Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode)
        {
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            Byte[] LEncodeBuffer = null;
            Int32 LEncodeBufHeaderLength;
            if (inBuffer != null && inBuffer.Length > 0 && inBufSize > 0)
            {
                LEncodeBufHeaderLength = (inBufSize <= inBuffer.Length ? inBufSize : inBuffer.Length);
                LEncodeBuffer = new Byte[LEncodeBufHeaderLength + 1];
                Array.Copy(inBuffer, 0, LEncodeBuffer, 1, LEncodeBufHeaderLength);
            }
            else
            {
                LEncodeBuffer = new Byte[1];
            }
            LEncodeBuffer[0] = (Byte)inFunction;
            Int32 LCharlengthToRead = 0;
            Int32 LPosition = 0;
            Int32 LCommandTimes = 0;
            Boolean LCMDTag;
            Byte[] LReadBuffer = null;
            do
            {
                // Pause before a repeat attempt. The first attempt is sent immediately.
                if (LCommandTimes > 0)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                LCommandTimes++;
                Byte[] LCommandArray = CAGC1991.sReadWriteEncode(_Nodeid, NextPackNo, LEncodeBuffer, _SAGC);
                if (CheckCommandArray(LCommandArray, ref ioErrorCode))
                {
                    LReadBuffer = _CommunicateTool.Talk(LCommandArray, 0, LCommandArray.Length, new CheckFunction(GCU_CheckBuffer));
                    // The reply is only parsed when Talk reports success through IsCMDSuccess.
                    // Otherwise the attempt is marked as a NULL_READ_BUFFER failure, which makes
                    // the loop try again.
                    if (_CommunicateTool.IsCMDSuccess)
                        LCMDTag = CheckTalkReadBuffer(LReadBuffer, ref LCharlengthToRead, ref LPosition, ref ioErrorCode);
                    else
                    {
                        LCMDTag = _CommunicateTool.IsCMDSuccess;
                        ioErrorCode = NULL_READ_BUFFER;
                        clHamsDebug.doOutConsole("DoReadWrite..._CommunicateTool.IsCMDSuccess is false!");
                        // Function 3 ends at the first unsuccessful reply with no retry and no
                        // data. It returns false while leaving ioErrorCode as NULL_READ_BUFFER.
                        if (inFunction == 3)// QUERY会有NG的情况，所以CMDNG直接返回
                        {
                            outBufSize = 0;
                            return LCMDTag;
                        }
                    }
                }
                else
                    LCMDTag = false;
            }
            while (!LCMDTag && ioErrorCode == NULL_READ_BUFFER && LCommandTimes < 3);
            // This copy happens only after the loop ends, so the data comes from the last attempt.
            // A failed run can still leave data here if CheckTalkReadBuffer had set a length.
            if (LCharlengthToRead > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                Int32 LTransLength = (LCharlengthToRead <= outBuffer.Length ? LCharlengthToRead : outBuffer.Length);
                Array.Copy(LReadBuffer, LPosition, outBuffer, 0, LTransLength);
                outBufSize = LTransLength;
            }
            else
            {
                outBufSize = 0;
            }
            // Functions 25 and 26 (remote unlock or lock) report the real command outcome. Every
            // other function returns false with the last error code when all attempts failed.
            if (!LCMDTag || (inFunction == 25) || (inFunction == 26)) // 远程开锁或关锁
            {
                // On the 25 and 26 path, ioErrorCode is not reset to 0 on success, so it keeps
                // whatever value the checks left in it.
                return LCMDTag;
            }
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// 通用命令到设备 
        /// </summary>
        public Boolean DoWriteCMD01(Int32 inFunction, Byte[] inBuffer, Int32 inBufSize,
            Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode)
        {
            // Generic write that retries like DoReadWrite and then reads a status byte from the
            // raw reply to choose a specific error code.
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            Byte[] LEncodeBuffer = null;
            Int32 LEncodeBufHeaderLength;
            if (inBuffer != null && inBuffer.Length > 0 && inBufSize > 0)
            {
                LEncodeBufHeaderLength = (inBufSize <= inBuffer.Length ? inBufSize : inBuffer.Length);
                LEncodeBuffer = new Byte[LEncodeBufHeaderLength + 1];
                Array.Copy(inBuffer, 0, LEncodeBuffer, 1, LEncodeBufHeaderLength);
            }
            else
            {
                LEncodeBuffer = new Byte[1];
            }
            LEncodeBuffer[0] = (Byte)inFunction;
            Int32 LCharlengthToRead = 0;
            Int32 LPosition = 0;
            Int32 LCommandTimes = 0;
            Boolean LCMDTag;
            Byte[] LReadBuffer = null;
            do
            {
                if (LCommandTimes > 0)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                LCommandTimes++;
                // Frames use the write encoder but follow the same three-attempt rule as the
                // read-write paths.
                Byte[] LCommandArray = CAGC1991.sWriteEncode(_Nodeid, NextPackNo, LEncodeBuffer, _SAGC);
                if (CheckCommandArray(LCommandArray, ref ioErrorCode))
                {
                    LReadBuffer = _CommunicateTool.Talk(LCommandArray, 0, LCommandArray.Length, new CheckFunction(GCU_CheckBuffer));
                    LCMDTag = CheckTalkReadBuffer(LReadBuffer, ref LCharlengthToRead, ref LPosition, ref ioErrorCode);
                }
                else
                    LCMDTag = false;
            }
            while (!LCMDTag && ioErrorCode == NULL_READ_BUFFER && LCommandTimes < 3);
            // outBufSize is computed even on failure and doubles as the success test below.
            if (LCharlengthToRead > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                Int32 LTransLength = (LCharlengthToRead <= outBuffer.Length ? LCharlengthToRead : outBuffer.Length);
                Array.Copy(LReadBuffer, LPosition, outBuffer, 0, LTransLength);
                outBufSize = LTransLength;
            }
            else
            {
                outBufSize = 0;
            }
            // No copied data counts as a timeout. This covers a failed exchange, an empty data
            // section and a null or empty outBuffer alike, whatever error the loop left.
            if (outBufSize == 0)
            {
                ioErrorCode = FAULT_COMMUNICATE_TALK_TIMEOUT;
                return false;
            }
            // Index 7 is read from the raw reply, not relative to LPosition. LReadBuffer cannot be
            // null here because outBufSize > 0 means data was copied from it. Status 1 to 4 maps
            // to RESPOND01 to RESPOND04, and any other non-zero value maps to the general write
            // error.
            if (LReadBuffer[7] != 0)
            {
                switch (LReadBuffer[7])
                {
                    case 1:
                        ioErrorCode = FAULT_WRITE_FUNCTION_RESPOND01;
                        break;
                    case 2:
                        ioErrorCode = FAULT_WRITE_FUNCTION_RESPOND02;
                        break;
                    case 3:
                        ioErrorCode = FAULT_WRITE_FUNCTION_RESPOND03;
                        break;
                    case 4:
                        ioErrorCode = FAULT_WRITE_FUNCTION_RESPOND04;
                        break;
                    default:
                        ioErrorCode = FAULT_WRITE_FUNCTION_TALK;
                        break;
                }
                return false;
            }
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// 读取设备的系统参数
        /// </summary>
        public virtual Boolean DoGetSystemParameter(Byte[] outBuffer, ref Int32 outBufSize,
            ref Int32 ioErrorCode)
        {
            // Function 1 with no payload. The reply is truncated to outBuffer.
            return DoRWRead(1, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// 设置设备的系统参数
        /// </summary>
        public virtual Boolean DoSetSystemParameter(Byte[] inBuffer, Int32 inBufSize,
            ref Int32 ioErrorCode)
        {
            // Function 2. The payload must be non-empty, and the reply content is ignored.
            return DoRWWrite(2, inBuffer, inBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// 初始化控制器设备
        /// </summary>
        public Boolean DoInit(Int32 inMode, ref Int32 ioErrorCode)
        {
            // The mode is sent as a single byte, truncated from Int32. The reply must be non-empty
            // for success.
            Byte[] LBufferToTalk = new Byte[1];
            LBufferToTalk[0] = (Byte)inMode;
            return DoRWWrite(this.mCommand_Init, LBufferToTalk, LBufferToTalk.Length, ref ioErrorCode, true);
        }
        /// <summary>
        /// Same one-byte request as DoInit but with mCommand_Init940 as the function code.
        /// </summary>
        public Boolean DoInit940(Int32 inMode, ref Int32 ioErrorCode)
        {
            Byte[] LBufferToTalk = new Byte[1];
            LBufferToTalk[0] = (Byte)inMode;
            return DoRWWrite(this.mCommand_Init940, LBufferToTalk, LBufferToTalk.Length, ref ioErrorCode, true);
        }
        /// <summary>
        /// 00-01-08：新增FR0101初始化
        /// </summary>
        public Boolean DoInitFPReader(Int32 inMode, ref Int32 ioErrorCode)
        {
            Byte[] LBufferToTalk = new Byte[1];
            LBufferToTalk[0] = (Byte)inMode;
            return DoRWWrite(this.mCommand_InitFPReader, LBufferToTalk, LBufferToTalk.Length, ref ioErrorCode, true);
        }

        /// <summary>
        /// 00-07-03：新增客户版本号
        /// </summary>
        public Boolean DoGetVersion(Byte[] outBuffer, ref Int32 outBufSize,
            ref Int32 ioErrorCode)
        {
            // Reads with mCommand_GetVersion (4 by default).
            return DoRWRead(this.mCommand_GetVersion, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        /// <summary>
        /// 00-12-07:
        /// </summary>
        public Boolean DoGetVersion940(Byte[] outBuffer, ref Int32 outBufSize,
            ref Int32 ioErrorCode)
        {
            // mCommand_GetVersion940 defaults to 1, the same function code DoGetSystemParameter
            // sends.
            return DoRWRead(this.mCommand_GetVersion940, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// 计算机多条添加操作:
        /// 00-03-26:该功能不再使用，可参考功能DoMultiAddCard3
        /// </summary>
        public virtual Boolean DoMultiAddCard(Byte[] inBuffer, Int32 inBufSize, ref Int32 ioErrorCode)
        {
            // Function 5 through the retrying DoRWWrite path. DoMultiAddCard5_W sends the same
            // code through the single-attempt table-write path.
            return DoRWWrite(5, inBuffer, inBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// 00-07-05：新增
        /// 用户卡批量增加操作:
        /// </summary>
        public virtual Boolean DoMultiAddCard39(Byte[] inBuffer, Int32 inBufSize,
            ref Int32 ioErrorCode)
        {
            return DoRWWrite(39, inBuffer, inBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// 00-03-26:
        /// 用户卡批量增加操作:
        /// </summary>
        public virtual Boolean DoMultiAddCard3(Byte[] inBuffer, Int32 inBufSize, ref Int32 ioErrorCode)
        {
            return DoRWWrite(3, inBuffer, inBufSize, ref ioErrorCode, true);
        }
        /// <summary>
        /// 00-08-08:
        /// 用户卡批量增加操作:，非Ex版本，DoMultiAddCard39
        /// </summary>
        public virtual Boolean DoMultiAddCard39_W(Byte[] inBuffer, Int32 inBufSize, ref Int32 ioErrorCode)
        {
            // Table-write path: one attempt with sWriteEncode and no reply data returned, unlike
            // DoMultiAddCard39, which retries through sReadWriteEncode.
            return DoWriteTable(39, inBuffer, inBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// 00-11-28:
        /// 计算机写多条数据到设备 ，非Ex版本，DoMultiAddCard5
        /// </summary>
        public virtual Boolean DoMultiAddCard5_W(Byte[] inBuffer, Int32 inBufSize, ref Int32 ioErrorCode)
        {
            return DoWriteTable(5, inBuffer, inBufSize, ref ioErrorCode);
        }
        public virtual Boolean DoMultiAddCard22_W(Byte[] inBuffer, Int32 inBufSize, ref Int32 ioErrorCode)
        {
            return DoWriteTable(22, inBuffer, inBufSize, ref ioErrorCode);
        }
        /// <summary>
        /// 用户卡单条删除，需要 inBuffer.Length == 6
        /// </summary>
        public Boolean DoSingleDeleteCard(Byte[] inBuffer, Int32 inBufSize, ref Int32 ioErrorCode)
        {
            // Only a non-empty buffer and a positive size are enforced here. The length is not
            // compared with any fixed value.
            return DoRWWrite(6, inBuffer, inBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// 用户卡单条查询
        /// </summary>
        public virtual Boolean DoSingleQueryCard(Byte[] inBuffer, Int32 inBufSize, Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode)
        {
            // Goes through the validating DoReadWrite overload, so both the query buffer and the
            // result buffer must be non-empty before anything is sent.
            return DoReadWrite(7, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// 清空全部用户卡
        /// </summary>
        public virtual Boolean DoAllDeleteCard(ref Int32 ioErrorCode)
        {
            // Function 8 with no payload. inCheck is false so the null buffer is accepted.
            return DoRWWrite(8, null, 0, ref ioErrorCode, false);
        }

        /// <summary>
        /// 设备的系统时间设置
        /// </summary>
        public Boolean DoSetDateTime(Byte[] inBuffer, Int32 inBufSize, ref Int32 ioErrorCode)
        {
            return DoRWWrite(mCommand_SetDateTime, inBuffer, inBufSize, ref ioErrorCode, true);
        }
        public override Boolean DoSetDateTime(Byte[] inBuffer, ref Int32 ioErrorCode)
        {
            // Sends the whole array. Its length becomes inBufSize.
            return DoSetDateTime(inBuffer, inBuffer.Length, ref ioErrorCode);
        }

        /// <summary>
        /// 设备的系统时间获取
        /// </summary>
        public override Boolean DoGetDateTime(Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode)
        {
            // Function mCommand_GetDateTime (22 by default). The date-time bytes are copied into
            // outBuffer up to its length.
            return DoRWRead(mCommand_GetDateTime, outBuffer, ref  outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// 通用命令设备 计算机读取控制器数据
        /// </summary>
        public Boolean DoCMD00_Read(Int32 inFunction, Byte[] outBuffer, ref Int32 outBufSize,
            ref Int32 ioErrorCode)
        {
            // This check is always applied here. There is no inCheck switch.
            if (outBuffer == null || outBuffer.Length == 0)
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return false;
            }
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            // The read encoder takes the function code directly rather than a payload array, so no
            // data bytes are sent.
            Byte[] LCommandArray = CAGC1991.sReadEncode(_Nodeid, NextPackNo, inFunction, _SAGC);
            if (!CheckCommandArray(LCommandArray, ref ioErrorCode))
                return false;
            Int32 LCharlengthToRead = 0;
            Int32 LPosition = 0;
            Byte[] LReadBuffer =
                _CommunicateTool.Talk(LCommandArray, 0, LCommandArray.Length, new CheckFunction(GCU_CheckBuffer));
            if (!CheckTalkReadBuffer(LReadBuffer, ref LCharlengthToRead, ref LPosition, ref ioErrorCode))
                return false;
            // No length > 0 test is needed for the copy. A zero-length reply copies nothing and
            // returns true with outBufSize 0.
            Int32 LTransLength = (LCharlengthToRead <= outBuffer.Length ? LCharlengthToRead : outBuffer.Length);
            Array.Copy(LReadBuffer, LPosition, outBuffer, 0, LTransLength);
            outBufSize = LTransLength;
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// 通用命令设备 计算机写控制器数据
        /// inBuffer - 输入数据缓存区
        /// inBufSize - 输入数据的长度
        /// </summary>
        public Boolean DoCMD01_Write(Int32 inFunction, Byte[] inBuffer, Int32 inBufSize,
            Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode, Boolean inCheck)
        {
            // Performs the same sequence as DoWriteTableEx, with one attempt and write framing,
            // and the reply truncated into outBuffer.
            if (inCheck && (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize))
            {
                ioErrorCode = NULL_IN_BUFFER;
                return false;
            }
            if (inCheck && (outBuffer == null || outBuffer.Length <= 0))
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return false;
            }
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            // With inCheck false and a null inBuffer but a positive inBufSize, the payload is the
            // function byte followed by zeros.
            Byte[] LEncodeBuffer = new Byte[inBufSize + 1];
            LEncodeBuffer[0] = (Byte)inFunction;
            if (inBuffer != null && 0 < inBufSize)
                Array.Copy(inBuffer, 0, LEncodeBuffer, 1, inBufSize);
            Byte[] LCommandArray = CAGC1991.sWriteEncode(_Nodeid, NextPackNo, LEncodeBuffer, _SAGC);
            if (!CheckCommandArray(LCommandArray, ref ioErrorCode))
                return false;

            Int32 LCharlengthToRead = 0;
            Int32 LPosition = 0;
            Byte[] LReadBuffer =
                _CommunicateTool.Talk(LCommandArray, 0, LCommandArray.Length, new CheckFunction(GCU_CheckBuffer));
            if (!CheckTalkReadBuffer(LReadBuffer, ref LCharlengthToRead, ref LPosition, ref ioErrorCode))
                return false;
            // A null outBuffer is tolerated when inCheck is false. The exchange still runs and
            // outBufSize ends as 0.
            if (LCharlengthToRead > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                Int32 LTransLength = (LCharlengthToRead <= outBuffer.Length ? LCharlengthToRead : outBuffer.Length);
                Array.Copy(LReadBuffer, LPosition, outBuffer, 0, LTransLength);
                outBufSize = LTransLength;
            }
            else
            {
                outBufSize = 0;
            }
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// 通用命令设备 计算机收发控制器数据
        /// </summary>
        public Boolean DoCMD02_ReadWrite(Int32 inFunction, Byte[] inBuffer, Int32 inBufSize,
            Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode)
        {
            // Retrying read-write without the IsCMDSuccess test or the special handling of
            // functions 3, 25 and 26 found in DoReadWrite.
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            Byte[] LEncodeBuffer = null;
            Int32 LEncodeBufHeaderLength;
            if (inBuffer != null && inBuffer.Length > 0 && inBufSize > 0)
            {
                LEncodeBufHeaderLength = (inBufSize <= inBuffer.Length ? inBufSize : inBuffer.Length);
                LEncodeBuffer = new Byte[LEncodeBufHeaderLength + 1];
                Array.Copy(inBuffer, 0, LEncodeBuffer, 1, LEncodeBufHeaderLength);
            }
            else
            {
                LEncodeBuffer = new Byte[1];
            }
            LEncodeBuffer[0] = (Byte)inFunction;
            Int32 LCharlengthToRead = 0;
            Int32 LPosition = 0;
            Int32 LCommandTimes = 0;
            Boolean LCMDTag = false;
            Byte[] LReadBuffer = null;
            do
            {
                if (LCommandTimes > 0)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                LCommandTimes++;
                Byte[] LCommandArray = CAGC1991.sReadWriteEncode(_Nodeid, NextPackNo, LEncodeBuffer, _SAGC);
                if (CheckCommandArray(LCommandArray, ref ioErrorCode))
                {
                    LReadBuffer = _CommunicateTool.Talk(LCommandArray, 0, LCommandArray.Length, new CheckFunction(GCU_CheckBuffer));
                    LCMDTag = CheckTalkReadBuffer(LReadBuffer, ref LCharlengthToRead, ref LPosition, ref ioErrorCode);
                }
            }
            while (!LCMDTag && ioErrorCode == NULL_READ_BUFFER && LCommandTimes < 3);
            // Like DoReadWrite, this method returns false with the error code from the last
            // attempt when no attempt succeeded.
            if (!LCMDTag)
                return false;
            // Reached only after a successful attempt. Data beyond outBuffer.Length is dropped.
            if (LCharlengthToRead > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                Int32 LTransLength = (LCharlengthToRead <= outBuffer.Length ? LCharlengthToRead : outBuffer.Length);
                Array.Copy(LReadBuffer, LPosition, outBuffer, 0, LTransLength);
                outBufSize = LTransLength;
            }
            else
            {
                outBufSize = 0;
            }
            ioErrorCode = 0;
            return true;
        }

        /// <summary>
        /// 通用命令设备 计算机收发控制器数据
        /// </summary>
        protected Boolean DoReadWrite(Int32 inFunction, Byte[] inBuffer, Int32 inBufSize,
            Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode, Boolean inCheck)
        {
            // Validation layer used by DoSingleQueryCard. With inCheck false it adds nothing and
            // forwards straight to the in-place DoReadWrite overload.
            if (inCheck && (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0))
            {
                ioErrorCode = NULL_IN_BUFFER;
                return false;
            }
            if (inCheck && (outBuffer == null || outBuffer.Length <= 0))
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return false;
            }
            return DoReadWrite(inFunction, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// 统一命令格式接口 计算机收发控制器数据
        /// </summary>
        public Boolean DoUniCMD(Int32 inMainCommand, Int32 inSubCommnad, Byte[] inBuffer, Int32 inBufSize,
            Byte[] outBuffer, ref Int32 outBufSize, ref Int32 ioErrorCode)
        {
            // Exchange that carries a main command and a sub command, with the same three-attempt
            // retry rule.
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            Byte[] LEncodeBuffer = null;
            Int32 LEncodeBufHeaderLength;
            if (inBuffer != null && inBuffer.Length > 0 && inBufSize > 0)
            {
                LEncodeBufHeaderLength = (inBufSize <= inBuffer.Length ? inBufSize : inBuffer.Length);
                LEncodeBuffer = new Byte[LEncodeBufHeaderLength + 1];
                Array.Copy(inBuffer, 0, LEncodeBuffer, 1, LEncodeBufHeaderLength);
            }
            else
            {
                LEncodeBuffer = new Byte[1];
            }
            // The sub command takes the first payload byte, where other paths put the function
            // code. The main command is passed to the encoder separately.
            LEncodeBuffer[0] = (Byte)inSubCommnad;
            Int32 LCharlengthToRead = 0;
            Int32 LPosition = 0;
            Int32 LCommandTimes = 0;
            Boolean LCMDTag = false;
            Byte[] LReadBuffer = null;
            do
            {
                if (LCommandTimes > 0)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                LCommandTimes++;
                // Convert.ToByte throws an OverflowException for a main command outside 0 to 255,
                // unlike the silent byte casts elsewhere. This encoder is not given _SAGC.
                Byte[] LCommandArray = CAGC1991.sUniEncode(_Nodeid, Convert.ToByte(inMainCommand), NextPackNo, LEncodeBuffer);
                if (CheckCommandArray(LCommandArray, ref ioErrorCode))
                {
                    LReadBuffer = _CommunicateTool.Talk(LCommandArray, 0, LCommandArray.Length, new CheckFunction(GCU_CheckBuffer));
                    LCMDTag = CheckTalkReadBuffer(LReadBuffer, ref LCharlengthToRead, ref LPosition, ref ioErrorCode);
                }
            }
            while (!LCMDTag && ioErrorCode == NULL_READ_BUFFER && LCommandTimes < 3);
            // outBufSize is left untouched on failure.
            if (!LCMDTag)
                return false;
            if (LCharlengthToRead > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                Int32 LTransLength = (LCharlengthToRead <= outBuffer.Length ? LCharlengthToRead : outBuffer.Length);
                Array.Copy(LReadBuffer, LPosition, outBuffer, 0, LTransLength);
                // For main command 0x20 with sub command 0x06, the second byte of the copied data
                // is changed to 0 when it is 1 or 2. Any other value is returned unchanged.
                if (inMainCommand == 0x20 && inSubCommnad == 0x06)
                {
                    if (outBuffer[1] == 1 || outBuffer[1] == 2)
                        outBuffer[1] = 0;
                }
                outBufSize = LTransLength;
            }
            else
            {
                outBufSize = 0;
            }
            ioErrorCode = 0;
            return true;
        }

    }
}
