/*
 * Adds the NN960-family command set on top of the read/write base: memory writes and reads, reader
 * setup, card add, delete and query, master-card fingerprint updates and a multi-step dump of all
 * legal cards. Most methods build a small payload and forward it with a function code to
 * DoRWWrite, DoRWRead or DoReadWrite. Where a subclass may remap a code, it comes from the
 * mCommand_ fields. The dump reads the card count from version data, then sends a begin-dump
 * request whose first reply byte must be 0x01. It then repeats keep-dump requests, appending each
 * reply's records to the caller's buffer. DoSetMemory, DoGetMemory and DoGetLegalCardAmount are
 * virtual, so a device can change address ranges, layouts and where the count comes from.
 */
using System;

namespace SDKLibrary.CommunicateTools
{
    public abstract class ADeviceBase960 : ADeviceBaseRW
    {
        /// <summary>
        /// Function codes used by DoSetFlash, DoSetFlash940, DoGetFlash and DoSetMifareReader;
        /// subclasses overwrite them during construction, as CDeviceRAC940 does.
        /// </summary>
        protected int mCommand_SetFlash = 9;
        protected int mCommand_SetFlash940 = 8;
        protected int mCommand_GetFlash = 10;
        protected int mCommand_SetMifareReader = 30;
        #region NN960 SDK Protocol

        public bool DoPolling1F(int inLastIndex,byte[] outBuffer,ref int outBufSize,ref int ioErrorCode)
        {
            // The packet number comes from NextPackNo and is encoded together with _Nodeid,
            // inLastIndex and _SAGC. DoPollingCmd sends the encoded bytes and fills outBuffer.
            byte[] tEnBuffer = CAGC1991.sPolling1F_Encode(this._Nodeid, this.NextPackNo, inLastIndex,_SAGC);

            return this.DoPollingCmd(tEnBuffer, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        /// <summary>
        /// 指令 03 EEPROM 写入
        /// </summary>
        /// <param name="inAdderss">写入位置 [ 0 ~ 24575] </param>
        /// <param name="inBuffer">写入数据 </param>
        /// <param name="inBufSize">写入长度 [1 ~ 512]</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public bool DoSetFlash(int inAdderss, byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Routed through the virtual DoSetMemory, so a subclass override also changes the
            // layout and limits used here.
            return this.DoSetMemory(this.mCommand_SetFlash, inAdderss, inBuffer, inBufSize, ref ioErrorCode);
        }
        public bool DoSetFlash940(int inAdderss, byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Uses the DoSetMemory940 layout (3-byte address, 1-byte length) with function code
            // mCommand_SetFlash940.
            return this.DoSetMemory940(this.mCommand_SetFlash940, inAdderss, inBuffer, inBufSize, ref ioErrorCode);
        }
        /// <summary>
        /// 指令 04 EEPROM 读取
        /// </summary>
        /// <param name="inAdderss">读取位置 [ 0 ~ 24575] </param>
        /// <param name="inLength">读取字节数 [1 ~ 512]</param>
        /// <param name="outBuffer">缓冲区</param>
        /// <param name="outBufSize">实际读取字节数 [0 ~ inLength]</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public bool DoGetFlash(int inAdderss, int inLength, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // Address and length limits come from DoGetMemory, which accepts 0 to 0x2000 and 1 to
            // 512 here and can be replaced by a subclass.
            return this.DoGetMemory(this.mCommand_GetFlash, inAdderss, inLength, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// 指令011E 设置磁卡头000读卡器16进制，1DNA000读卡机18字符，51DNA 003 读卡机 23字符
        /// </summary>
        /// <param name="inBuffer">写入数据 </param>
        /// <param name="inBufSize">写入长度</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public bool DoSetMifareReader(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // The bytes go out unchanged under mCommand_SetMifareReader, which is 30 here and 54
            // on the RAC940.
            return this.DoRWWrite(this.mCommand_SetMifareReader, inBuffer, inBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// 指令31 单卡增加，可用来修改该用户 标准号卡格式 1 1-8-9-7-5
        /// </summary>
        /// <param name="inBuffer">卡片信息 </param>
        /// <param name="inBufSize">信息长度</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public bool DoPxF_AddCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return this.DoRWWrite((int)PXF_ACCESSCONTROL.AC_AddCard,
                inBuffer, inBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// 指令32 单卡查询 输入查询卡号 返回卡片信息
        /// </summary>
        /// <param name="inBuffer">查询卡片内码 </param>
        /// <param name="inBufSize">信息长度</param>
        /// <param name="outBuffer">缓冲区</param>
        /// <param name="outBufSize">实际读取字节数 [0 ~ inLength]</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public virtual bool DoPxF_QueryCard(byte[] inBuffer, int inBufSize, byte[] outBuffer,
            ref int outBufSize, ref int ioErrorCode)
        {
            // Virtual so that a device without this command can refuse it; CDeviceRAC940 returns
            // UNSUPPORTED_FUNCTION.
            return this.DoReadWrite((int)PXF_ACCESSCONTROL.AC_QueryCard, inBuffer,
                inBufSize, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }

        /// <summary>
        /// 指令 033B 取得板子版本
        /// </summary>
        /// <returns></returns>
        public bool DoPxF_GetVersion(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return this.DoRWRead(
                         (int)PXF_ACCESSCONTROL.AC_GetVersion,outBuffer,ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// 管理卡
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="inBufSize"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        public bool DoPxF_MasterCard(byte[] inBuffer, int inBufSize,
            byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // Unlike the fingerprint helpers below, this call leaves out the trailing argument, so
            // DoReadWrite's default value for it applies.
            return this.DoReadWrite((int)PXF_ACCESSCONTROL.AC_UserMCard, inBuffer,
                inBufSize, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// Both fingerprints must be non-empty. They are packed as a 0x02 lead byte, then inFP1,
        /// then inFP2; 3- and 4-byte fingerprints give an 8-byte payload with inFP2 starting at
        /// offset 4. DoModifiedMC_FPV (0x02 with one fingerprint) and DoDeleteMC_FP (a lone 0x03)
        /// use the same AC_UserMCard code; only the lead byte and payload length differ.
        /// </summary>
        public bool DoModifiedMC_FP(byte[] inFP1, byte[] inFP2, ref int ioErrorCode)
        {
            if (inFP1 == null || inFP1.Length <= 0
                || inFP2 == null || inFP2.Length <= 0)
            {
                ioErrorCode = ADeviceBase960.NULL_IN_BUFFER;
                return false;
            }

            int tF1length = inFP1.Length;
            int tF2length = inFP2.Length;
            byte[] tBuffer = new byte[1 + tF1length + tF2length];
            tBuffer[0] = 0x02;
            Array.Copy(inFP1, 0, tBuffer, 1, tF1length);
            Array.Copy(inFP2, 0, tBuffer, (1 + tF1length), tF2length);

            return this.DoRWWrite((int)PXF_ACCESSCONTROL.AC_UserMCard,
                tBuffer, tBuffer.Length, ref ioErrorCode, true);
        }

        public bool DoModifiedMC_FPV(byte[] inFP1, ref int ioErrorCode)
        {
            if (inFP1 == null || inFP1.Length <= 0)
            {
                ioErrorCode = ADeviceBase960.NULL_IN_BUFFER;
                return false;
            }

            int tF1length = inFP1.Length;
            byte[] tBuffer = new byte[1 + tF1length];
            tBuffer[0] = 0x02;
            Array.Copy(inFP1, 0, tBuffer, 1, tF1length);


            return this.DoRWWrite((int)PXF_ACCESSCONTROL.AC_UserMCard, tBuffer,
                tBuffer.Length, ref ioErrorCode, true);
        }

        public bool DoDeleteMC_FP(ref int ioErrorCode)
        {
            byte[] tBuffer = new byte[1] { 0x03 };
            return this.DoRWWrite((int)PXF_ACCESSCONTROL.AC_UserMCard,
                tBuffer, tBuffer.Length, ref ioErrorCode, true);
        }

        #endregion

        #region Dump-Protocol
        /// <summary>
        ///  NN960中 特殊管理用
        ///  Dump 所有合法卡片
        /// </summary>
        /// <param name="outBuffer">获取到的合法卡片</param>
        /// <param name="outBufSize">实际获取到的字节数，如果 = 0 ，则一张卡片也没有</param>
        /// <param name="outItems">获取到的合法卡片数目</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>true 成功 ，false 失败</returns>
        public bool DoDumpLegalCard(byte[] outBuffer, ref int outBufSize, ref int outItems, ref int ioErrorCode)
        {
            // The count starts at int.MaxValue and is replaced by DoGetLegalCardAmount; if that
            // call fails, nothing is sent. The count then caps how many keep-dump rounds
            // DoKeepDumpLegalCard runs.
            bool tReturn = false;
            int tLegalCardAmount = int.MaxValue;
            if (!DoGetLegalCardAmount(ref tLegalCardAmount, ref ioErrorCode)) return tReturn;
            if (!ADraromexBase.CheckCommunicateTool(this._CommunicateTool, ref ioErrorCode)) return tReturn;
            // The begin-dump reply is validated with GCU_CheckBuffer. CheckTalkReadBuffer then
            // gives the reply's data offset in tRecHeadPos, and any first data byte other than
            // 0x01 is reported as FAULT_DUMP_FUNCTION_TALK.
            byte[] tEncode = CAGC1991.sBeginDumpCardEncode(this._Nodeid, this.NextPackNo, _SAGC);
            int tStartPos = 0;
            int tRecHeadPos = 0;
            byte[] tRecHead = this._CommunicateTool.Talk(tEncode,
                    0, tEncode.Length, ACommunicateBase.GCU_CheckBuffer);
            if (!CheckTalkReadBuffer(tRecHead, ref tStartPos, ref tRecHeadPos, ref ioErrorCode)) return tReturn;
            if (tRecHead[tRecHeadPos] != 0x01)
            {
                ioErrorCode = ADeviceBase.FAULT_DUMP_FUNCTION_TALK;
                return tReturn;
            }
            return this.DoKeepDumpLegalCard(tLegalCardAmount, outBuffer, ref outBufSize, ref outItems, ref ioErrorCode);
        }

        /// <summary>
        /// 取得合法卡片数目
        /// </summary>
        /// <param name="outAmount">数目</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>true 成功 ，false 失败</returns>
        public virtual bool DoGetLegalCardAmount(ref int outAmount, ref int ioErrorCode)
        {
            // 24 bytes is enough to reach the expanded field at offsets 16 to 19. tBufSize is
            // passed by ref, so after each version call it holds whatever size that call left in
            // it.
            int tBufSize = 24;
            int sExpanded = -1;
            byte[] tBuffer = new byte[tBufSize];
            // Falls back to the 940 version command when the standard one fails; only when both
            // fail does the call end with false.
            if (!this.DoGetVersion(tBuffer, ref tBufSize, ref ioErrorCode))
            {
                if (this.DoGetVersion940(tBuffer, ref tBufSize, ref ioErrorCode))
                {

                }
                else
                {
                    return false;
                }
            }
            // A reply under 11 bytes cannot hold the count at offsets 7 to 10, so the 940 command
            // is sent again and offsets 16 to 19 are read as a little-endian expanded count. If
            // the size is still under 11, the call fails with ERROR_READ_BUFFER_LENGTH.
            if (tBufSize < 11)
            {
                if (this.DoGetVersion940(tBuffer, ref tBufSize, ref ioErrorCode)){
                    sExpanded = tBuffer[19];
                    sExpanded = sExpanded << 8;
                    sExpanded = sExpanded + tBuffer[18];
                    sExpanded = sExpanded << 8;
                    sExpanded = sExpanded + tBuffer[17];
                    sExpanded = sExpanded << 8;
                    sExpanded = sExpanded + tBuffer[16];
                }
                else
                {
                    return false;
                }
                
                if (tBufSize < 11)
                {
                    ioErrorCode = ERROR_READ_BUFFER_LENGTH;
                    return false;
                }
            }
            
            // Offsets 7 to 10 form a little-endian 32-bit count; E8 03 00 00 gives 1000. The
            // expanded count replaces it only when it was read and lies between 0 and 20000; -1
            // marks that it was not read.
            outAmount = tBuffer[10];
            outAmount = outAmount << 8;
            outAmount = outAmount + tBuffer[9];
            outAmount = outAmount << 8;
            outAmount = outAmount + tBuffer[8];
            outAmount = outAmount << 8;
            outAmount = outAmount + tBuffer[7];
            if (sExpanded != -1 & sExpanded<=20000 & sExpanded>=0)
            {
                outAmount = sExpanded;
            }
            return true;
        }
        /// <summary>
        /// 取得会合单位合法卡片
        /// </summary>
        /// <param name="inAmount">卡片数目</param>
        /// <param name="outBuffer">写出到的卡片</param>
        /// <param name="outBufSize">实际写出到的字节数 = 0 ,无卡</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真 成功，假，失败</returns>
        protected bool DoKeepDumpLegalCard(int inAmount, byte[] outBuffer, ref int outBufSize, ref int outItems, ref int ioErrorCode)
        {
            // Once this buffer check passes the method returns true, even if every round fails, so
            // the caller sees the outcome only through outItems and outBufSize.
            if (outBuffer == null || outBuffer.Length == 0)
            {
                ioErrorCode = ADeviceBase.NULL_OUT_BUFFER;
                return false;
            }
            int tDumpcount = 0;                // 所有会合单位数目
            int tRec = 0;                        // 此会合单位数目
            int tRecFixAmount = outBuffer.Length;// 给的缓冲区长度
            int tFinalWriteSize = 0;             // 实际写入的长度
            int tCopyRetryTimes = 3;
            // Rounds stop after inAmount requests, once the summed record counts reach inAmount,
            // or when outBuffer is full.
            while (tRec < inAmount && tDumpcount < inAmount && tFinalWriteSize < tRecFixAmount)
            {
                // A new request is encoded each round with NextPackNo, and every retry within the
                // round resends the same bytes.
                byte[] tEncode = CAGC1991.sKeepDumpEncode(this._Nodeid, this.NextPackNo, _SAGC);
                // A missing communication tool ends the loop early, and the data gathered so far
                // is still returned.
                if (!ADraromexBase.CheckCommunicateTool(this._CommunicateTool, ref ioErrorCode)) break;

                // Each round gets up to five attempts. Each invalid reply costs one attempt, and a
                // valid reply sets the counter to 0, so the inner loop exits after one copy.
                tCopyRetryTimes = 5;
                while (true)
                {
                    int tRecStartPos = 0;           // 返回数据的读取起始位置
                    int tRecCopyFromPos = 0;          // 返回数据的源数据起始位置
                    byte[] tRecPack = this._CommunicateTool.Talk(tEncode,
                        0, tEncode.Length, ACommunicateBase.GCU_CheckBuffer);
                    // The reply must pass CheckTalkReadBuffer, and its data offset plus data
                    // length must fit inside the pack. The sum is taken as long so that large
                    // values cannot overflow int.
                    if (CheckTalkReadBuffer(tRecPack, ref tRecStartPos, ref tRecCopyFromPos, ref ioErrorCode)
                        && tRecCopyFromPos >= 0 && tRecStartPos >= 3
                        && (long)tRecCopyFromPos + tRecStartPos <= tRecPack.Length)
                    {
                        // The data starts with three bytes; the second and third hold a
                        // little-endian record count, and the records follow. Example: offset 10
                        // and length 43 read the count from bytes 11 and 12 and copy up to 40
                        // bytes from byte 13.
                        int tLegalSize = tRecPack[tRecCopyFromPos + 2];
                        tLegalSize <<= 8;
                        tLegalSize += tRecPack[tRecCopyFromPos + 1];
                        // A zero count is still copied on earlier attempts. On the last remaining
                        // attempt (counter at 1), it ends the round with nothing copied or
                        // counted.
                        if (tLegalSize <= 0)
                        {
                            if (tCopyRetryTimes < 2)
                            {
                                break;
                            }
                        }
                        // The copy is cut to the space left in outBuffer, so when the buffer
                        // fills, the last reply is truncated and the outer loop ends.
                        int tCopySize = Math.Min(tRecStartPos - 3, tRecFixAmount - tFinalWriteSize);
                        Array.Copy(tRecPack, (tRecCopyFromPos + 3), outBuffer, tFinalWriteSize, tCopySize);
                        tFinalWriteSize += tCopySize;
                        tDumpcount += tLegalSize;
                        tCopyRetryTimes = 0;
                    }
                    else
                    {
                        tCopyRetryTimes--;
                    }
                    if (tCopyRetryTimes <= 0)
                    {
                        break;
                    }
                }
                // Counted even when the round produced nothing, so failed rounds still use up the
                // inAmount limit.
                tRec += 1;
            }
            outItems = tDumpcount;
            outBufSize = tFinalWriteSize;
            return true;
        }
        #endregion
        #region QueryCard-Procotocl
        /// <summary>
        /// 指令 05 单卡增加
        /// </summary>
        /// <param name="inBuffer">卡片内码[5] 权值字数[1] 权值值[? * 2] 【权值值最多25个】的结构 字数最多54个</param>
        /// <param name="inBufSize">信息长度</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public bool DoAddSingleCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // DoCMD01_Write gets no output buffer and a throwaway size variable;
            // NETWORD_ADDSINGLECARD selects the command, as NETWORD_DELETESINGLECARD does below.
            int tInOut = 0;
            return this.DoCMD01_Write(this.NETWORD_ADDSINGLECARD, inBuffer, inBufSize, null, ref tInOut, ref ioErrorCode, false);
        }

        /// <summary>
        /// 指令 06 单卡挂失
        /// </summary>
        /// <param name="inBuffer">卡片内码[5] 权值字数[1] 权值值[? * 2] 【权值值最多25个】的结构 字数最多54个</param>
        /// <param name="inBufSize">信息长度</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public bool DoDeleteSingleCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            int tInOut = 0;
            return this.DoCMD01_Write(this.NETWORD_DELETESINGLECARD, inBuffer, inBufSize, null, ref tInOut, ref ioErrorCode, false);
        }
        #endregion

        #region Common-Procotocl


        /// <summary>
        /// Base layout: address and length, each as 16-bit little-endian, then the data; address
        /// 0x1234 with 256 bytes gives the header 34 12 00 01. Addresses 0 to 0x6000 and lengths 1
        /// to 512 are accepted. inBuffer may be longer than inBufSize, but only its first inBufSize
        /// bytes are sent.
        /// </summary>
        protected virtual bool DoSetMemory(int inFunction, int inAdderss, byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
            {
                ioErrorCode = ADeviceBase.NULL_IN_BUFFER;
                return false;
            }

            if (inAdderss < 0x0000 || inAdderss > 0x6000)
            {
                ioErrorCode = ADeviceBase.ERROR_WRITE_MEMORY_ADDRESS;
                return false;
            }

            if (inBufSize <= 0 || inBufSize > 0x0200)
            {
                ioErrorCode = ADeviceBase.ERROR_WRITE_MEMORY_LENGTH;
                return false;
            }

            byte[] tBuffer = new byte[inBufSize + 4];
            tBuffer[0] = (byte)(inAdderss & 0xff);
            tBuffer[1] = (byte)((inAdderss & 0xff00) >> 8);
            tBuffer[2] = (byte)(inBufSize & 0xff);
            tBuffer[3] = (byte)((inBufSize & 0xff00) >> 8);
            Array.Copy(inBuffer, 0, tBuffer, 4, inBufSize);
            return this.DoRWWrite(inFunction, tBuffer, tBuffer.Length, ref ioErrorCode, true);
        }
        /// <summary>
        /// The 940 layout uses a 3-byte address and a 1-byte length. A length of 256 does not fit
        /// in one byte and is sent as 0x00.
        /// </summary>
        protected virtual bool DoSetMemory940(int inFunction, int inAdderss, byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
            {
                ioErrorCode = ADeviceBase.NULL_IN_BUFFER;
                return false;
            }

            // The address is limited to 0 to 0x2000, so the third address byte is always zero
            // here; for example, 0x1F00 goes out as 00 1F 00.
            if (inAdderss < 0x0000 || inAdderss > 0x2000)
            {
                ioErrorCode = ADeviceBase.ERROR_WRITE_MEMORY_ADDRESS;
                return false;
            }

            if (inBufSize <= 0 || inBufSize > 0x0100)
            {
                ioErrorCode = ADeviceBase.ERROR_WRITE_MEMORY_LENGTH;
                return false;
            }

            byte[] tBuffer = new byte[inBufSize + 4];
            tBuffer[0] = (byte)(inAdderss & 0xff);
            tBuffer[1] = (byte)((inAdderss & 0xff00) >> 8);
            tBuffer[2] = (byte)((inAdderss & 0xff0000) >> 16);
            tBuffer[3] = (byte)(inBufSize);
            Array.Copy(inBuffer, 0, tBuffer, 4, inBufSize);
            return this.DoRWWrite(inFunction, tBuffer, tBuffer.Length, ref ioErrorCode, true);
        }

        /// <summary>
        /// Sends a four-byte request (address, then length, each 16-bit little-endian) and lets
        /// DoReadWrite fill outBuffer. Addresses 0 to 0x2000 and lengths 1 to 512 pass; reading 512
        /// bytes at 0x0100 sends 00 01 00 02.
        /// </summary>
        protected virtual bool DoGetMemory(int inFunction, int inAdderss, int inLength, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            if (inAdderss < 0x0000 || inAdderss > 0x2000)
            {
                ioErrorCode = ADeviceBase.ERROR_READ_MEMORY_ADDRESS;
                return false;
            }

            if (inLength <= 0 || inLength > 0x0200)
            {
                ioErrorCode = ADeviceBase.ERROR_READ_MEMORY_LENGTH;
                return false;
            }

            byte[] tInLen = new byte[4];
            tInLen[0] = (byte)(inAdderss & 0x00ff);
            tInLen[1] = (byte)((inAdderss & 0xff00) >> 8);
            tInLen[2] = (byte)(inLength & 0xff);
            tInLen[3] = (byte)((inLength & 0xff00) >> 8);

            return this.DoReadWrite(inFunction, tInLen, tInLen.Length, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }
        #endregion
    }
}
