/*
 * Scans bytes already received over Ethernet for one RAC900 frame, using the inherited read buffer
 * and its size. CheckReadBuffer succeeds only when the buffer is long enough, contains a head flag
 * byte, and ends with a head flag byte. On success it returns the frame bounds through its ref
 * parameters.
 */
using SDKLibrary.CommunicateTools;
using System.Net.Sockets;

namespace SDKLibrary.RAC900Tools
{
    /// <summary>
    /// RAC900乙太網路
    /// </summary>
    public class CRAC900Ethernet : CEthernetCommunicate
    {
        public const int RAC900_MIN_READ_LENGTH = 7;
        public const int RAC900_MIN_WRITE_LENGTH = 6;
        /// <summary>
        /// The same byte value serves as the frame's start marker and, when it is the last buffered
        /// byte, as its end marker.
        /// </summary>
        public const int RAC900_HEAD_FLAG = 126;
        private const int DEFAULT_PORT = 4660;

        public CRAC900Ethernet(string inIP, int iPort)
            : base(inIP, iPort) { }

        public CRAC900Ethernet(string inIP, int iPort, int inTimeout)
            : base(inIP, iPort, inTimeout) { }

        /// <summary>
        /// On success ioStartIndex is the first head flag and ioEndIndex equals _ReadSize, one past
        /// the last byte; on failure both ref arguments keep the values the caller passed in.
        /// </summary>
        protected bool CheckReadBuffer(ref int ioStartIndex, ref int ioEndIndex)
        {
            bool rtnResult = false;

            // Check buffer length if satisfy minimum length
            if (_ReadSize < RAC900_MIN_READ_LENGTH)
            {
                return rtnResult;
            }
            else
            {
                int startIndex = -1;

                // Find start pattern
                for (int i = 0; i < _ReadSize; i++)
                {
                    if (_ReadBuffer[i] == RAC900_HEAD_FLAG)
                    {
                        startIndex = i;
                        break;
                    }
                }

                // Check start index value
                if (startIndex < 0)
                {
                    return rtnResult;
                }
                else
                {
                    // Check remainning buffer length if satisfy minimum length
                    if (_ReadSize - startIndex < RAC900_MIN_READ_LENGTH)
                    {
                        return rtnResult;
                    }
                    else
                    {
                        // For example, with _ReadSize 10, a flag at index 2 and a flag as the
                        // final byte, endIndex becomes 10 and the frame spans 2 to 10; if the
                        // final byte is not the flag, endIndex is 0 and the check fails.
                        int endIndex = (_ReadBuffer[_ReadSize - 1] == RAC900_HEAD_FLAG) ? _ReadSize : 0;

                        if ((startIndex + 2 < endIndex) && (endIndex <= _ReadSize))
                        {
                            ioStartIndex = startIndex;
                            ioEndIndex = endIndex;
                            rtnResult = true;
                        }

                        return rtnResult;
                    }
                }
            }
        }
    }
}
