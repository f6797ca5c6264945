/*
 * Talks to a device through a connection object using framed commands and replies. doConnect opens
 * the link, DoPolling sends a polling command and merges the record data it gets back into the
 * caller's buffer, doACK3196 echoes the last reply's packet number, and doLogout and doDisConnect
 * end the session. Replies reach mReceivedList from DoPolling and from a receive handler that
 * accepts frames only while mIsReceiving is set, and the handler and DoPolling's merge share
 * mReceiveLock. CheckTalkReadBuffer validates each reply's 12-byte header and locates its data
 * before any record is used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;


namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// NCU의 3196 버전에 대한 명령전송 및 Polling처리 관련 Device Class
    /// </summary>
    public class CDeviceNCU3196 : ADraromexBase
    {
        /// <summary>
        /// Created by doConnect and null until then, so every method that calls Talk or Close needs
        /// doConnect first.
        /// </summary>
        CEthernetCommunicate cncu = null;
        /// <summary>
        /// True only during a DoPolling call; the receive handler drops frames while it is false,
        /// and volatile lets the handler thread see the change without a lock.
        /// </summary>
        private volatile bool mIsReceiving;
        private List<Byte[]> mReceivedList = new List<Byte[]>();
        private Object mReceiveLock = new Object();
        /// <summary>
        /// Packet number from byte 8 of the latest valid reply; doACK3196 sends it back to the
        /// device.
        /// </summary>
        public int packetno = 0;

        public CDeviceNCU3196(string inIP, int inPort1, int inPort2)
        {
        }

        public bool doConnect(string inIP, int inPort1)
        {
            cncu = new CEthernetCommunicate(inIP, inPort1);

            return cncu.Connect();
        }

        /// <summary>
        /// Always returns true; calling it before doConnect throws, since Close is called on a null
        /// cncu.
        /// </summary>
        public bool doDisConnect()
        {
            bool ret = true;

            _CommunicateTool = null;
            cncu.Close();

            return ret;
        }

        /// <summary>
        /// 소멸자
        /// </summary>
        ~CDeviceNCU3196()
        {
        }

        /// <summary>
        /// Clears only the inherited communication tool and leaves cncu open.
        /// </summary>
        private void Terminate()
        {
            _CommunicateTool = null;
        }


        public virtual bool DoPolling(int inPollingType, Byte[] inPassword, Byte[] outBuffer, ref int outBufSize, ref int ioErrorCode, int inTimeout)
        {

            bool polltf = false;


            if (outBuffer == null || outBuffer.Length == 0)
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return polltf;
            }

            // Set before Talk so the handler can queue frames that arrive while this call waits.
            mIsReceiving = true;

            if (mIsReceiving)
            {
                
                // Command type 5 carries the polling type and password; a reply of 2 bytes or
                // fewer counts as a failed Talk.
                Byte[] pCommandBuffer = CNCU02199107.CreateBaseArray(NextPackNo, 5, inPollingType, inPassword);
                Byte[] pReadBuffer = cncu.Talk(pCommandBuffer, 0, pCommandBuffer.Length, new CheckFunction(ACommunicateBase.NCU_CheckBuffer));
                if(pReadBuffer.Length > 2)
                {
                    mReceivedList.Add(pReadBuffer);
                    // Waits at least one second after a good reply so further frames can reach the
                    // list through the handler; an inTimeout of 300 becomes 1000 ms.
                    if (inTimeout < 1000) inTimeout = 1000;
                    System.Threading.Thread.Sleep(inTimeout);
                    ioErrorCode = 0;
                }
                else
                {
                    ioErrorCode = FAULT_WRITE_FUNCTION_TALK;
                }
            }
            else
            {
                ioErrorCode = FAULT_OPEN_CHANNEL;
            }

            // Polling done
            mIsReceiving = false;

            // On a failed Talk, false is returned with outBuffer and outBufSize untouched.
            if (ioErrorCode != 0) return polltf;
            // Check number of received buffers
            int max_count = 0, i = 0, j = 0;

            lock (mReceiveLock)
            {
                max_count = mReceivedList.Count;

                if (max_count > 0)
                {
                    // As in CDeviceNCU, the records follow a head of 3 bytes for polling types 1, 3
                    // and 6 and of 2 bytes for the other types.
                    switch (inPollingType)
                    {
                        case 1:
                        case 3:
                        case 6:
                            i = 3;
                            break;

                        default:
                            i = 2;
                            break;
                    }

                    // bufferlength starts past the head, so records land from outBuffer[i] on and
                    // the head bytes are filled after the loop.
                    int CutBackLength = 0, bufferlength = i;

                    for (j = 0; j < max_count; j++)
                    {
                        int outOffset = 0;
                        int outLength = 0;
                        int readInBufSize = 0;

                        Byte[] readBuffer = mReceivedList[j];

                        // Frames with a bad signature or nonzero status are skipped; the check's
                        // error code goes into readInBufSize and leaves ioErrorCode alone.
                        if (CheckTalkReadBuffer(readBuffer, ref outLength, ref outOffset, ref readInBufSize) == false)
                        {
                            continue;
                        }
                        
                        // Bytes 0 and 1 of the data are the record count, low byte first; the
                        // records after the head are copied behind the ones already taken.
                        if (outLength > 2)
                        {
                            CutBackLength += (readBuffer[outOffset + 1] << 8) + readBuffer[outOffset];
                            // Example, type 1 with two replies of outLength 10 and counts 3 and 2:
                            // each copies 7 bytes, into outBuffer[3..9] and [10..16], giving
                            // CutBackLength 5 and outBufSize 17; a 12-byte outBuffer would cut the
                            // second copy to 2 bytes.
                            int copyLength = Math.Min(outLength - i, outBuffer.Length - bufferlength);
                            if (copyLength > 0)
                            {
                                Array.Copy(readBuffer, outOffset + i, outBuffer, bufferlength, copyLength);
                                bufferlength += copyLength;
                            }
                            // With a 3-byte head, byte 2 is taken from the last reply that had
                            // data, each one overwriting the one before.
                            if (i == 3 && outBuffer.Length > 2)
                            {
                                outBuffer[2] = readBuffer[outOffset + 2];
                            }
                        }

                        if (readBuffer.Length > 8)
                        {
                            packetno = readBuffer[8];
                        }
                    }

                    // Cleared so merged replies are not counted again by the next poll.
                    mReceivedList.Clear();
                    
                    // Total record count, low byte first; counts above 65535 lose their high bits.
                    outBuffer[0] = (Byte)(CutBackLength & 0xFF);
                    outBuffer[1] = (Byte)((CutBackLength & 0xFF00) >> 8);

                    // Includes the head bytes, so it is 2 or 3 even when no record was copied.
                    outBufSize = bufferlength;

                    // Success rests only on the summed record counts, not on how many bytes were
                    // copied.
                    if (CutBackLength > 0)
                    {
                        polltf = true;
                        ioErrorCode = 0;
                    }
                    else
                    {
                        ioErrorCode = FAULT_WITHOUT_POLLING_RECORD;
                    }
                }

                else
                {
                    ioErrorCode = FAULT_WITHOUT_POLLING_RECORD;
                }
            }
            return polltf;
        }

        /// <summary>
        /// Sends command 0x04 with one zero byte, numbered with packetno from the last poll rather
        /// than ipackno; the reply is not checked and true is returned in every case.
        /// </summary>
        public bool doACK3196(int ipackno)
        {
            Byte[] ACK3196_READ = new Byte[1];
            ACK3196_READ[0] = 0x00;
            Byte[] cmdACK3196 = CNCU02199107.CreateBaseArray(packetno, 5, 0x04, ACK3196_READ);
            Byte[] readACK3196 = cncu.Talk(cmdACK3196, 0, cmdACK3196.Length, new CheckFunction(ACommunicateBase.NCU_CheckBuffer));
            return true;
        }
        public bool doLogout()
        {
            // Command 0x08 with no payload takes a fresh number from NextPackNo; the reply is not
            // checked and true is returned.
            Byte[] cmdLogout = CNCU02199107.CreateBaseArray(NextPackNo, 5, 0x08, null);
            Byte[] readLogout = cncu.Talk(cmdLogout, 0, cmdLogout.Length, new CheckFunction(ACommunicateBase.NCU_CheckBuffer));
            return true;
        }

        /// <summary>
        /// DateTime 설정. 아무 처리도 하지 않고 true를 리턴한다.
        /// </summary>
        /// <param name="inBuffer">설정 버퍼</param>
        /// <param name="ioErrorCode">에러코드 (변경하지 않음)</param>
        /// <returns>항상 true를 리턴한다.</returns>
        public override bool DoSetDateTime(Byte[] inBuffer, ref int ioErrorCode)
        {
            return true;
        }


        /// <summary>
        /// DateTime 읽기. 아무 처리도 하지 않고 true를 리턴한다.
        /// </summary>
        /// <param name="outBuffer">결과 버퍼</param>
        /// <param name="outBufSize">결과 버퍼 크기 (변경하지 않음)</param>
        /// <param name="ioErrorCode">에러코드 (변경하지 않음)</param>
        /// <returns>항상 true를 리턴한다.</returns>
        public override bool DoGetDateTime(Byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return true;
        }

        #region CheckCommand 및 ReadBuffer 측정 처리
        /// <summary>
        /// 전송을 위한 ComandArray를 검사한다.
        /// </summary>
        protected static bool CheckCommandArray(Byte[] inCmdArray, ref int ioErrorCode)
        {
            // A command must hold at least the 12-byte header that replies also carry.
            if (inCmdArray == null || inCmdArray.Length < 12)
            {
                ioErrorCode = NULL_COMMAND_BUFFER;
                return false;
            }

            ioErrorCode = 0;
            return true;
        }        

        #endregion CheckCommand 및 ReadBuffer 측정 처리

        /// <summary>
        /// Read된 버퍼에 대한 검사(Talk Read용)
        /// </summary>
        /// <param name="inReadBuffer">검사를 위한 버퍼</param>
        /// <returns>검사에 성공하면 true, 실패하면 false</returns>
        protected static bool CheckTalkReadBuffer(Byte[] inReadBuffer)
        {
            // For callers needing only pass or fail; length, offset and error code are discarded.
            int outDataLength = 0;
            int outDataOffset = 0;
            int ioErrorCode = 0;

            return CheckTalkReadBuffer(inReadBuffer, ref outDataLength, ref outDataOffset, ref ioErrorCode);

        }

        /// <summary>
        /// Read된 버퍼에 대한 검사 및 데이터 길이, Offset 구함(Talk Read용)
        /// </summary>
        /// <param name="inReadBuffer">검사 및 데이터 포인터 획득을 위한 버퍼</param>
        /// <param name="outDataLength">NetDevice가 돌려주는 데이터의 길이를 획득(길이)</param>
        /// <param name="outDataOffset">NetDevice가 돌려주는 데이터의 시작 위치를 획득(offset)</param>
        /// <param name="ioErrorCode">에러코드</param>
        /// <returns>검사 및 데이터 포인터 획득에 성공하면 true, 실패하면 false</returns>
        protected static bool CheckTalkReadBuffer(Byte[] inReadBuffer, ref int outDataLength, ref int outDataOffset, ref int ioErrorCode )
        {
            if (inReadBuffer == null || inReadBuffer.Length <= 0)
            {
                ioErrorCode = NULL_READ_BUFFER;
                return false;
            }

            if (inReadBuffer.Length < 12)
            {
                ioErrorCode = ERROR_READ_BUFFER_LENGTH;
                return false;
            }
            
            // Bytes 0 to 3 must match a fixed signature; a mismatch is reported under the
            // end-character error code.
            if ((inReadBuffer[0] != 0x02) || (inReadBuffer[1] != 0x19) || (inReadBuffer[2] != 0x91) || (inReadBuffer[3] != 0x07))
            {
                ioErrorCode = ERROR_READ_BUFFER_END_CHAR;
                return false;
            }
            
            // Check error code
            int tmpErrorCode = inReadBuffer[11];
            if (tmpErrorCode != 0)
            {
                // Status 1, 2 and 3 have their own codes and any other nonzero status maps to
                // CODE_04; the length is never read from a failed frame.
                switch (tmpErrorCode)
                {
                    case 1:
                        ioErrorCode = ERROR_READ_BUFFER_CODE_01;
                        break;
                    case 2:
                        ioErrorCode = ERROR_READ_BUFFER_CODE_02;
                        break;
                    case 3:
                        ioErrorCode = ERROR_WRITE_BUFFER_COMMAND;
                        break;
                    default:
                        ioErrorCode = ERROR_READ_BUFFER_CODE_04;
                        break;
                }
                return false;
            }

            // Get data length
            int tmpDataSize = inReadBuffer[7];

            // Bytes 4 to 7 form a little-endian length: starting at byte 7 and shifting in 6, 5
            // and 4 leaves byte 4 lowest, so 0A 00 00 00 gives 10.
            for (int i = 6; i >= 4; i--)
            {
                tmpDataSize = (tmpDataSize << 8) + inReadBuffer[i];
            }

            // The declared length is cut to what follows the header: an 18-byte frame declaring 10
            // gives 6. A byte 7 of 0x80 or more makes the int negative, which the next line turns
            // into 0.
            tmpDataSize = (tmpDataSize + 12) <= inReadBuffer.Length ? tmpDataSize : inReadBuffer.Length - 12;
            outDataLength = tmpDataSize <= 0 ? 0 : tmpDataSize;

            outDataOffset = 12;
            ioErrorCode = 0;

            return true;
        }

        #region Event 함수
        private void mNCU_Communicate_OnReceived3196(Object inSender, Byte[] inData
            )
        {
            // Frames arriving outside a DoPolling call, or without a sender, are dropped.
            if ((mIsReceiving == false) || inSender == null)
                return;

            if (CheckTalkReadBuffer(inData) == false)
                return;
            int listCount = 0;

            // DoPolling holds this lock while it merges and clears the list, so an add never lands
            // in the middle of that loop.
            lock (mReceiveLock)
            {
                mReceivedList.Add(inData);
                listCount = mReceivedList.Count;
            }

            // packetno is updated only once at least two frames are queued; a checked frame has at
            // least 12 bytes, so index 8 exists.
            if (listCount >= 2)
            {
                //수신확인
                int packno = inData[8];

                packetno = packno;
            }
        }

        /// <summary>
        /// Each byte becomes two lowercase hex digits and a space, so {0x0A, 0xFF} gives "0a ff "
        /// with a trailing space.
        /// </summary>
        private string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
            {
                hex.AppendFormat("{0:x2}", b);
                hex.Append(" ");
            }
            return hex.ToString();
        }

        #endregion // Event 함수
    }
}
