/*
 * Wraps a device session over ICommunicate: the node id and an SAGC key go to the ADeviceBase960
 * base, and each operation becomes a base-class request tagged with a fixed function code. Most
 * public methods are one-line forwards, while DoModifiedMC_FP and DoDeleteMC_FP first build a
 * small payload. DoDumpRecord sends a begin-dump request. Once the device answers with 1,
 * DoKeepDumpRecord keeps pulling packets into the caller's buffer until it is full, a reply is
 * short or fails, or the device keeps returning blank packets. The finalizer releases the base
 * session through TerminateBase.
 */
using System;

namespace SDKLibrary.CommunicateTools
{
    public class CDeviceHTA : ADeviceBase960
    {
        /// <summary>
        /// Uses node 1, and a null inSAGC here is stored as is, unlike the three-argument
        /// constructor.
        /// </summary>
        public CDeviceHTA(ICommunicate inCommunicate, byte[] inSAGC)
        {
            Initialize(inCommunicate, 1, inSAGC);
        }

        public CDeviceHTA(ICommunicate inCommunicate, int inNodeid, byte[] inSAGC)
        {
            // A null key falls back to the agent code in CommLibrary.clHamsInfo through the
            // two-argument Initialize.
            if (inSAGC == null)
                Initialize(inCommunicate, inNodeid);
            else
                Initialize(inCommunicate, inNodeid, inSAGC);
        }

        public CDeviceHTA(ICommunicate inCommunicate, int inNodeid)
        {
            Initialize(inCommunicate, inNodeid);
        }

        /// <summary>
        /// Releases the base session through TerminateBase when the object is collected.
        /// </summary>
        ~CDeviceHTA()
        {
            Terminate();
        }

        private void Initialize(ICommunicate inCommunicate, int inNodeid)
        {
            Initialize(inCommunicate, inNodeid, CommLibrary.clHamsInfo.cAgentCode);
        }

        private void Initialize(ICommunicate inCommunicate, int inNodeid, byte[] inSAGC)
        {
            InitializeBase(inCommunicate, inNodeid);
            SAGC = inSAGC;
        }

        private void Terminate()
        {
            TerminateBase();
        }

        /// <summary>
        /// EEPROM writes map to memory function 13 and reads to 14, with the address and length
        /// passed through unchanged.
        /// </summary>
        public bool DoSetEEPROM(int inAdderss, byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoSetMemory(13, inAdderss, inBuffer, inBufSize, ref ioErrorCode);
        }

        public bool DoGetEEPROM(int inAdderss, int inLength, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoGetMemory(14, inAdderss, inLength, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// Function 31 is write-only, 33 is read-only, and 35 to 37 send a payload and read a reply
        /// into outBuffer.
        /// </summary>
        public bool DoPxF_AddCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoRWWrite(31, inBuffer, inBufSize, ref ioErrorCode, true);
        }

        public bool DoPxF_GetVersion(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoRWRead(33, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        public bool DoPxF_MasterCard(byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadWrite(35, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        public bool DoPxF_Command(byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadWrite(36, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        public bool DoRW_SRAM(byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadWrite(37, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        //19.Flash 新增卡片
        public bool DoFlashAddCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoRWWrite(38, inBuffer, inBufSize, ref ioErrorCode, true);
        }
        //40.多門新增卡片
        public bool Do940MultiAddCard39(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            //表格0x27 多門新增
            byte[] outBuffer = new byte[255];
            // The device reply goes into a local 255-byte buffer that is then dropped, so callers
            // only see the success flag and ioErrorCode.
            int outBufSize = 0;
            return DoWriteCMD01(39, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        //若有合法卡片才能進行
        public bool DoModifiedMC_FP(byte[] inFP1, byte[] inFP2, ref int ioErrorCode)
        {
            // Both fingerprint templates must be non-empty; otherwise nothing is sent and
            // NULL_IN_BUFFER is reported.
            if (inFP1 == null || inFP1.Length <= 0 || inFP2 == null || inFP2.Length <= 0)
            {
                ioErrorCode = NULL_IN_BUFFER;
                return false;
            }
            int inFP1Len = inFP1.Length;
            int inFP2Len = inFP2.Length;
            byte[] inBuffer = new byte[1 + inFP1Len + inFP2Len];
            // Sub-command byte 2 (DoDeleteMC_FP uses 3 on the same function 35) comes before both
            // templates, placed back to back, so two 400-byte templates give an 801-byte payload.
            inBuffer[0] = 2;
            Array.Copy(inFP1, 0, inBuffer, 1, inFP1Len);
            Array.Copy(inFP2, 0, inBuffer, 1 + inFP1Len, inFP2Len);
            return DoRWWrite(35, inBuffer, inBuffer.Length, ref ioErrorCode, true);
        }

        public bool DoDeleteMC_FP(ref int ioErrorCode)
        {
            byte[] inBuffer = new byte[1];
            // Same function 35 as DoModifiedMC_FP, but the payload is only sub-command byte 3 with
            // no template data.
            inBuffer[0] = 3;
            return DoRWWrite(35, inBuffer, inBuffer.Length, ref ioErrorCode, true);
        }

        public bool DoDumpRecord(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            bool ret = false;

            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return ret;

            // The dump has two phases: this begin frame must be acknowledged before
            // DoKeepDumpRecord asks for the data packets.
            byte[] temp = CAGC1991.sBeginDumpRecordEncode(_Nodeid, NextPackNo, _SAGC);

            int off = 0;
            int len = 0;
            byte[] inBuffer = _CommunicateTool.Talk(temp, 0, temp.Length, new CheckFunction(ACommunicateBase.GCU_CheckBuffer));
            if (!CheckTalkReadBuffer(inBuffer, ref len, ref off, ref ioErrorCode))
                return ret;

            // The first data byte of the reply, at off, must be 1 for the dump to go ahead; any
            // other value stops with FAULT_DUMP_FUNCTION_TALK.
            if (inBuffer[off] != 1)
            {
                ioErrorCode = FAULT_DUMP_FUNCTION_TALK;
                return ret;
            }

            return DoKeepDumpRecord(outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// Returns true even when the loop stops early on a short reply, a full buffer, a failed
        /// check or talk, or a run of blank packets. outBufSize then holds only the bytes copied so
        /// far, which can be 0, so callers must look at outBufSize and ioErrorCode rather than the
        /// return value alone.
        /// </summary>
        protected bool DoKeepDumpRecord(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            if (outBuffer == null || outBuffer.Length == 0)
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return false;
            }

            int measureLen = outBuffer.Length;
            int idx = 0;
            int count = 0;

            //不去理會關門狀況
            byte[] blankHead = new byte[32] {255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
                255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255 
            };
            // Each pass sends one keep-dump frame and appends that reply's payload. A packet whose
            // first 32 payload bytes are all 0xFF counts as blank, and count tracks consecutive
            // blank packets.
            while (idx < measureLen)
            {
                byte[] temp = CAGC1991.sKeepDumpEncode(_Nodeid, NextPackNo, _SAGC);
                if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                {
                    break;
                }

                int off = 0;
                int len = 0;
                byte[] inBuffer = _CommunicateTool.Talk(temp, 0, temp.Length, new CheckFunction(ACommunicateBase.GCU_CheckBuffer));
                if (CheckTalkReadBuffer(inBuffer, ref len, ref off, ref ioErrorCode))
                {
                    // Each reply has 3 bytes before its payload, so len must exceed 3. The room
                    // test counts the full len, so 3 spare bytes must be free past the payload:
                    // with a 1000-byte outBuffer, idx 896 and len 131, 1027 > 1000 ends the dump
                    // at 896 bytes.
                    if (len <= 3 || measureLen < (idx + len))
                    {
                        //傳回來的長度不對 或者 outbuffer 的長度不夠
                        break;
                    }
                    // Only replies longer than 32 bytes are checked for blankness; shorter ones
                    // are copied and leave count unchanged.
                    if (len > blankHead.Length)
                    {
                        //讀取這一包開頭的 32 個位元組
                        byte[] tempArray = new byte[blankHead.Length];
                        Array.Copy(inBuffer, off + 3, tempArray, 0, blankHead.Length);
                        if (BitConverter.ToString(tempArray) == BitConverter.ToString(blankHead))
                        {
                            count = count + 1;
                            // The sixth blank packet in a row ends the dump before it is copied,
                            // so up to five blank packets do reach outBuffer.
                            if(count > 5)
                            {
                                break;
                            }
                        }
                        else
                        {
                            count = 0;
                        }
                    }
                    // The 3-byte prefix is skipped, so a len of 131 appends 128 bytes and advances
                    // idx by 128.
                    Array.Copy(inBuffer, off + 3, outBuffer, idx, len - 3);
                    idx += len - 3;
                }
                else
                {
                    break;
                }
            }
            outBufSize = idx;
            return true;
        }
    }
}
