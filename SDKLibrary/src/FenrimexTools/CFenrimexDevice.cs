/*
 * Drives one device over a CFenrimexSerial link. Most commands follow the same steps: check the
 * link with ADraromexBase.CheckCommunicateTool, build a frame with a CFenrimexProtocol encoder,
 * check it with CheckCommandArray, then exchange it with Talk and validate the reply with
 * CheckTalkBuffer. SendACK and SendReboot stop after Send and read no reply. Each check writes its
 * result into _LaseECode, so LaseErrorCode explains a false return. Card writes take running
 * addresses from NextCardAddr, and DoDeleteAllCards resets that counter. Reply fields such as the
 * date or EEPROM bytes are read at fixed offsets only after the frame checks pass.
 */
using System;

namespace SDKLibrary.FenrimexTools
{
    using SDKLibrary.CommunicateTools;

    public class CFenrimexDevice
    {
        #region == 內部資料成員 ==

        /// <summary>
        /// Goes into every encoded frame. CheckTalkBuffer also compares it with reply byte 4, but
        /// only when it is between 1 and 255, so node 0 accepts a reply from any reader.
        /// </summary>
        protected Int32 mNodeID;
        private Int32 mCardAddress;
        protected CFenrimexSerial mSerial;
        #endregion
        /// <summary>
        /// Holds the code of the most recent check. Passing checks set it to 0, and failures set
        /// negative values such as -5005 for a short date reply, -4004 or -4005 for bad EEPROM
        /// arguments, and -1010 for polling event 4.
        /// </summary>
        protected Int32 _LaseECode;  

        #region == 外部資料界面 ==

        public Int32 NodeID
        {
            // Every stored node ID passes through ADraromexBase.GetSafeValue with bounds 0 and
            // 255, including the one given to the constructor.
            set { mNodeID = ADraromexBase.GetSafeValue(value, 0, 255); }
            get { return mNodeID; }
        }

        /// <summary>
        /// Reading this property changes state: it increments first and then returns, wrapping at
        /// 0x10000. A fresh counter gives 1 on the first read, and 65535 is followed by 0.
        /// </summary>
        protected Int32 NextCardAddr
        {
            get
            {
                mCardAddress = (mCardAddress + 1) % 0x010000;
                return mCardAddress;
            }
        }

        public Int32 CardAddress
        {
            get { return mCardAddress; }
            set { mCardAddress = value; }
        }

        public Int32 LaseErrorCode
        {
            get { return _LaseECode; }
        }

        public CFenrimexSerial Serial
        {
            get { return mSerial; }
        }
        #endregion

        #region == 建構與解構 ==

        public CFenrimexDevice(CFenrimexSerial inSerial, Int32 inNodeID)
        {
            Initialize(inSerial, inNodeID);
        }

        /// <summary>
        /// Only drops the reference to the serial object; the port is not closed here.
        /// </summary>
        ~CFenrimexDevice()
        {
            Terminate();
        }

        private void Initialize(CFenrimexSerial inSerial, Int32 inNodeID)
        {
            // A null serial falls back to a new CFenrimexSerial on "COM1", so mSerial is non-null
            // after construction.
            if (inSerial != null)
                mSerial = inSerial;
            else
                mSerial = new CFenrimexSerial("COM1");

            NodeID = inNodeID;
            mCardAddress = 0;
        }

        private void Terminate()
        {
            mSerial = null;
        }

        #endregion

        #region == 通訊函式 ==
        /// <summary>
        /// Sends the frame one way and returns true without waiting for or checking any reply.
        /// </summary>
        public Boolean SendACK()
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;
            Byte[] tmpAckCmd = CFenrimexProtocol.sACK_Encode(mNodeID);
            if (!CheckCommandArray(tmpAckCmd, ref _LaseECode)) 
                return false;
            mSerial.Send(tmpAckCmd, 0, tmpAckCmd.Length);
            return true;
        }

        public Boolean DoSetDateTime(DateTime inDateTime)
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;

            Byte[] tmpCommand = CFenrimexProtocol.sSetTime_Encode(mNodeID, inDateTime);
            if (!CheckCommandArray(tmpCommand, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpCommand, 0, tmpCommand.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            return true;
        }

        public Boolean DoGetDateTime(ref DateTime outDateTime)
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;
            Byte[] tmpCommand = CFenrimexProtocol.sGetTime_Encode(mNodeID);
            if (!CheckCommandArray(tmpCommand, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpCommand, 0, tmpCommand.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            // Date fields sit at reply bytes 5–7 and 9–11, with byte 8 skipped. They hold seconds,
            // minutes and hours, then day, month and year offset, which is the order
            // GetTimeFrom6Bytes expects.
            if (tmpBuffer.Length < 12)
            {
                _LaseECode = -5005;
                return false;
            }
            outDateTime = GetTimeFrom6Bytes(tmpBuffer[5], tmpBuffer[6], tmpBuffer[7],
                tmpBuffer[9], tmpBuffer[10], tmpBuffer[11]);
            return true;
        }

        public Boolean DoSetKeypad(Int32 inMode)
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;

            Byte[] tmpState = new Byte[1];
            // The mode is truncated to one byte by the cast, so 256 would be sent as 0. It goes
            // out as a single state byte in a relay-set frame.
            tmpState[0] = (Byte)inMode;
            Byte[] tmpCommand = CFenrimexProtocol.sSetRelay_Encode(mNodeID, 1, tmpState);
            if (!CheckCommandArray(tmpCommand, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpCommand, 0, tmpCommand.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            return true;
        }

        public Boolean DoSetEEPROM(Int32 inAddress, Byte[] inBuffer)
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;
            // Rejects a null or empty payload before any traffic, so nothing is sent.
            if ((inBuffer == null) || (inBuffer.Length <= 0))
            {
                _LaseECode = -4004;
                return false;
            }

            Byte[] tmpCommand = CFenrimexProtocol.sSetEEPROM_Encode(mNodeID, inAddress, inBuffer);
            if (!CheckCommandArray(tmpCommand, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpCommand, 0, tmpCommand.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            return true;
        }

        public Boolean DoGetEEPROM(Int32 inAddress, Byte[] outBuffer, ref Int32 ioSize)
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;
            if ((outBuffer == null) || (outBuffer.Length <= 0) || (ioSize <= 0))
            {
                _LaseECode = -4005;
                return false;
            }

            Int32 tmpGetSize;
            // The request asks for the smaller of ioSize and the buffer length. With ioSize 20 and
            // an 8-byte buffer, 8 bytes are requested.
            if (ioSize <= outBuffer.Length)
                tmpGetSize = ioSize;
            else
                tmpGetSize = outBuffer.Length;

            Byte[] tmpCommand = CFenrimexProtocol.sGetEEPROM_Encode(mNodeID, inAddress, tmpGetSize);
            if (!CheckCommandArray(tmpCommand, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpCommand, 0, tmpCommand.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            Int32 tmpStep;
            // Byte 1 counts the bytes after itself. Subtracting the three header bytes (2–4) and
            // the two trailing check bytes leaves the data length. For example, byte 1 = 13 gives
            // 8 data bytes starting at index 5; the count is capped at the buffer length and
            // reported back through ioSize.
            if ((tmpBuffer[1] - 5) <= outBuffer.Length)
                tmpStep = tmpBuffer[1] - 5;
            else
                tmpStep = outBuffer.Length;
            Array.Copy(tmpBuffer, 5, outBuffer, 0, tmpStep);
            ioSize = tmpStep;
            return true;
        }

        public Boolean DoAddCard(String inCardID)
        {
            Int32 tmpSite = 0, tmpCard = 0;
            // Uses zone 1 and discards the decoded site and card numbers.
            return DoAddCard(inCardID, 1, ref tmpSite, ref tmpCard);
        }

        public Boolean DoAddCard(String inCardID, Int32 inZone, ref Int32 outSite, ref Int32 outCard)
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) return false;
            // An empty or non-numeric ID returns false without touching _LaseECode, so
            // LaseErrorCode still shows the previous result.
            if (String.IsNullOrEmpty(inCardID))
                return false;
            Int32 tmpCardID;
            if (!Int32.TryParse(inCardID, out tmpCardID))
                return false;
            // The decimal number is split into site (upper 16 bits) and card (lower 16 bits). For
            // example, "65538" gives site 1 and card 2, the inverse of CFenrimexRecord.CardID.
            outSite = (Int32)((tmpCardID & 0xFFFF0000) >> 16);
            outCard = tmpCardID & 0xFFFF;
            // Reading NextCardAddr here uses up an address even if the exchange later fails.
            Byte[] tmpCommand = CFenrimexProtocol.sSetCard_Encode(mNodeID, NextCardAddr,
                outSite, outCard, 1234, 1, inZone);
            if (!CheckCommandArray(tmpCommand, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpCommand, 0, tmpCommand.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            return true;
        }

        public Boolean DoClearCard(Int32 inAddress)
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;
            // Writes all-zero card data at the given address and leaves the running card counter
            // unchanged.
            Byte[] tmpCommand = CFenrimexProtocol.sSetCard_Encode(mNodeID, inAddress, 0, 0, 0, 0, 0);
            if (!CheckCommandArray(tmpCommand, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpCommand, 0, tmpCommand.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            return true;
        }

        public Boolean DoDeleteAllCards()
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;
            Byte[] tmpCommand = CFenrimexProtocol.sDeleteAllCards_Encode(mNodeID);
            if (!CheckCommandArray(tmpCommand, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpCommand, 0, tmpCommand.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            // After the counter is reset, the next DoAddCard writes to address 1.
            mCardAddress = 0;
            return true;
        }

        /// <summary>
        /// One-way like SendACK; no reply is awaited after the reset frame.
        /// </summary>
        public Boolean SendReboot()
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;
            Byte[] tmpResetCmd = CFenrimexProtocol.sReset_Encode(mNodeID);
            if (!CheckCommandArray(tmpResetCmd, ref _LaseECode)) 
                return false;
            mSerial.Send(tmpResetCmd, 0, tmpResetCmd.Length);
            return true;
        }
        #endregion

        #region == Polling系列函式 ==

        public Boolean DoGetPolling(out CFenrimexRecord outRecord)
        {
            outRecord = null;
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;
            Byte[] tmpGetPolling = CFenrimexProtocol.sGetPolling_Encode(mNodeID);
            if (!CheckCommandArray(tmpGetPolling, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpGetPolling, 0, tmpGetPolling.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            // Reply byte 3 is the event type. Type 4 yields no record and code -1010.
            if (tmpBuffer[3] == 4)
            {
                _LaseECode = -1010;
                return false;
            }
            // For types 3 and 11, the polled entry is deleted through a second Talk before the
            // record is built. Its return value is ignored and it overwrites _LaseECode. Types 2
            // and 9 return a record without deleting anything.
            if ((tmpBuffer[3] == 3) || (tmpBuffer[3] == 11))
                DoDeletePolling();
            outRecord = new CFenrimexRecord(tmpBuffer);
            return true;
        }

        public Boolean DoDeletePolling()
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;
            Byte[] tmpDeletePolling = CFenrimexProtocol.sDeletePolling_Encode(mNodeID);
            if (!CheckCommandArray(tmpDeletePolling, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpDeletePolling, 0, tmpDeletePolling.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            return true;
        }

        public Boolean DoDeleteAllPollings()
        {
            if (!ADraromexBase.CheckCommunicateTool(mSerial, ref _LaseECode)) 
                return false;
            Byte[] tmpDeleteAllPolling = CFenrimexProtocol.sDeleteAllPollings_Encode(mNodeID);
            if (!CheckCommandArray(tmpDeleteAllPolling, ref _LaseECode)) 
                return false;
            Byte[] tmpBuffer = mSerial.Talk(tmpDeleteAllPolling, 0, tmpDeleteAllPolling.Length);
            if (!CheckTalkBuffer(tmpBuffer, mNodeID, ref _LaseECode)) 
                return false;
            return true;
        }
        #endregion

        #region == 類別全域函式 ==

        //YYMMDDHHmmSS
        public static DateTime GetTimeFrom6Bytes(Byte inByte1, Byte inByte2, Byte inByte3,
            Byte inByte5, Byte inByte6, Byte inByte7)
        {
            // Arguments arrive lowest unit first: second, minute, hour, day, month, then year as
            // an offset from 2000. Any invalid combination, such as month 13 or day 0, makes the
            // constructor throw, and the result becomes DateTime(0) instead.
            Int32 tmpYear = 2000 + inByte7;
            DateTime tmpDateTime;
            try
            {
                tmpDateTime = new DateTime(tmpYear, inByte6, inByte5, inByte3, inByte2, inByte1);
            }
            catch
            {
                tmpDateTime = new DateTime(0);
            }
            return tmpDateTime;
        }
        #endregion

        #region 內部函式集合

        /// <summary>
        /// Any frame shorter than 6 bytes is treated as a failed encode (-4002); otherwise the code
        /// is cleared to 0.
        /// </summary>
        protected static Boolean CheckCommandArray(Byte[] inCmdArray, ref Int32 ioErrorCode)
        {
            if ((inCmdArray == null) || (inCmdArray.Length < 6))
            {
                ioErrorCode = -4002;
                return false;
            }
            ioErrorCode = 0;
            return true;
        } 

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: presence, minimum length,
        /// head flag, declared length, byte 2, event type, reader ID, XOR, then SUM. Later checks
        /// rely on earlier ones having confirmed that the indexed bytes exist.
        /// </summary>
        protected static Boolean CheckTalkBuffer(Byte[] inBuffer, Int32 inReaderID, ref Int32 ioErrorCode)
        {
            if ((inBuffer == null) || (inBuffer.Length == 0))
            {
                ioErrorCode = -4003;
                return false;
            }
            if (inBuffer.Length < ACommunicateBase.FENRIMEX_MIN_READ_LENGTH)
            {
                ioErrorCode = -1103;
                return false;
            }
            if (inBuffer[0] != ACommunicateBase.FENRIMEX_HEAD_FLAG)
            {
                ioErrorCode = -1005;
                return false;
            }
            // Byte 1 counts the bytes that follow it, so the whole frame is byte 1 + 2 long. Extra
            // trailing bytes beyond that are tolerated.
            Int32 tmpCheckLength = inBuffer[1] + 2;
            if (inBuffer.Length < tmpCheckLength)
            {
                ioErrorCode = -1103;
                return false;
            }
            // Byte 2 must be 0 or 255; anything else is reported as -3003, the same code as a
            // reader ID mismatch.
            if ((inBuffer[2] != 0) &&
                (inBuffer[2] != 255))
            {
                ioErrorCode = -3003;
                return false;
            }
            // Only event types 2, 3, 4, 9 and 11 are accepted. DoGetPolling and CFenrimexRecord
            // branch on some of these.
            if ((inBuffer[3] != 2) &&
                (inBuffer[3] != 3) &&
                (inBuffer[3] != 4) &&
                (inBuffer[3] != 9) &&
                (inBuffer[3] != 11))
            {
                ioErrorCode = -1107;
                return false;
            }
            if ((1 <= inReaderID) && (inReaderID <= 255))
            {
                if (inBuffer[4] != inReaderID)
                {
                    ioErrorCode = -3003;
                    return false;
                }
            }
            // The XOR byte sits second from the end of the declared frame and the SUM byte last,
            // both computed from index 2. With byte 1 = 13 the frame is 15 bytes, XOR is at index
            // 13, SUM at 14, and the third arguments passed are 11 and 12.
            Int32 tmpCheckXorPosi = tmpCheckLength - 4;
            if (CFenrimexProtocol.GetXOR(inBuffer, 2, tmpCheckXorPosi)
                != inBuffer[tmpCheckLength - 2])
            {
                ioErrorCode = -3004;
                return false;
            }
            if (CFenrimexProtocol.GetSUM(inBuffer, 2, tmpCheckLength - 3)
                != inBuffer[tmpCheckLength - 1])
            {
                ioErrorCode = -3004;
                return false;
            }
            ioErrorCode = 0;
            return true;
        }

          #endregion
    }
}
