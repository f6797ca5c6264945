/*
 * Exposes controller commands as static methods that return integer error codes. Each handle-based
 * method resolves an open channel handle into a CDeviceRAC960 for one node ID, runs a single
 * device command and turns its boolean result plus error out-value into CE_OK or the device's
 * error; a handle with no channel gives CE_PARAMETER. Most commands also have an address/port
 * overload that opens a channel, runs the handle version and always closes it again. Several
 * methods repack device buffers: polling records become fixed 72-byte ASCII slots, dumped card
 * tables become card objects, and flash reads and writes are split into fixed-size chunks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CommLibrary;
using System.IO.Ports;
namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// Holds no state of its own: a fresh device wrapper is built on every call, so two calls share
    /// only the channel behind the handle.
    /// </summary>
    public static class CRAC960_DLL 
    {
    /// <summary>
    /// Channel handles come from CRAC2400DLL, and GetDeviceObjectByHandle resolves them through
    /// that same class, so a handle from here is what every handle-based method below expects.
    /// </summary>
    public static int OpenChannel(string inAddress, int inPort, ref uint outHandle)
    {
        return CRAC2400DLL.OpenChannel(inAddress, inPort, ref outHandle);

    }

    /// <summary>
    /// Releases a handle obtained from OpenChannel; the address/port overloads call this even when
    /// opening failed, passing whatever handle value came back.
    /// </summary>
    public static int CloseChannel(uint inHandle)
    {
        return CRAC2400DLL.CloseChannel(inHandle);
       
    }

        /// <summary>
        /// Hands the device to CRAC2400DLL.Polling with no null check here, so an unknown handle
        /// reaches that routine as a null device.
        /// </summary>
        public static int Polling(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout
                , byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            return CRAC2400DLL.Polling(tmpDevice, inPrevRecord, outBuffer, ref outRecord);
        }

        /// <summary>
        /// Polls raw records into a 1024-byte scratch buffer, then rewrites each one as a 72-byte
        /// ASCII slot in outBuffer. A slot holds a 4-digit hex numeric user ID at 0, the timestamp
        /// at 12, a text user ID at 32, the node ID in decimal at 52 and a hex state/employee flag
        /// at 62. Unused bytes are zero. outRecord is the number of slots written.
        /// </summary>
        public static int PollingEx(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            byte[] bPolling = new byte[1024];

            Array.Clear(bPolling, 0, bPolling.Length);
            int tmpLength = 0, tmpError = 0;
            // On failure the device's own error code is returned unchanged and outRecord is left
            // untouched.
            if (!tmpDevice.DoPolling(inPrevRecord, bPolling, ref tmpLength, ref tmpError))
                return tmpError;
            else
            {
                // Byte 0 of the reply is the record count the device claims; each record after it
                // starts with its own length byte, so records are walked one after another from
                // index 1.
                int tmpRecords = (int)bPolling[0];
                int i = 1;
                for (int k = 0; k < tmpRecords; k++)
                {
                    // Decoding stops early rather than overflow: when outBuffer cannot hold
                    // another whole 72-byte slot, or the scratch buffer is used up, the count is
                    // cut to the records already written. For example, a 200-byte outBuffer takes
                    // only 2 records, since a third would need 216 bytes.
                    if ((k + 1) * 72 > outBuffer.Length || i >= bPolling.Length)
                    {
                        tmpRecords = k;
                        break;
                    }
                    int tmpNodeID = inNodeID;
                    // The length byte counts only the bytes after itself, so after i++ the record
                    // body runs from i to i + tmpLen - 1.
                    int tmpLen = (int)bPolling[i++];
                    // At least 6 bytes are always read (header, employee byte, 4 time bytes), so
                    // the check uses the larger of 6 and the declared length to keep every index
                    // below inside the 1024-byte buffer.
                    if (i + Math.Max(tmpLen, 6) > bPolling.Length)
                    {
                        tmpRecords = k;
                        break;
                    }
                    int tmpBaseOffset = 0;
                    // The header byte packs two fields: the high nibble is the user-ID length and
                    // the low nibble is the state. For example, 0x3A gives length 3 and state 0xA.
                    int tmpUserID_Length = (bPolling[i + tmpBaseOffset] & 0xF0) >> 4;
                    int tmpState = bPolling[i + tmpBaseOffset] & 0x0F;
                    tmpBaseOffset++;
                    // The employee byte later goes into the low byte of the flag field at offset
                    // 62.
                    int tmpEmpNo = (int)bPolling[i + tmpBaseOffset]; tmpBaseOffset++;
                    // The four bytes after the header and employee byte are the timestamp, decoded
                    // by the shared CRAC2400DLL helper.
                    int tmpRecordBaseAddress = i + tmpBaseOffset;
                    DateTime tmpDateTime = CRAC2400DLL.GetTimeFrom4Bytes(bPolling[tmpRecordBaseAddress]
                                            , bPolling[tmpRecordBaseAddress + 1]
                                            , bPolling[tmpRecordBaseAddress + 2]
                                            , bPolling[tmpRecordBaseAddress + 3]);
                    tmpBaseOffset += 4;
                    // The user-ID length from the header is capped by what the record really has
                    // left. With tmpLen 8 and 6 bytes already consumed, at most 2 ID bytes are
                    // read, even if the header nibble says 15.
                    tmpUserID_Length = (tmpLen - tmpBaseOffset) < tmpUserID_Length ? (tmpLen - tmpBaseOffset) : tmpUserID_Length;
                    int tmpUserIDStart = i + tmpBaseOffset;
                    int tmpUserIDValue = 0;
                    string tmpUserID = string.Empty;
                    // State bit 0x08 chooses a numeric ID instead of a text ID. A numeric ID is at
                    // most 2 bytes read big-endian, so bytes 0x01 0x2C give 300 and later "012C".
                    // A text ID is each byte taken as one character.
                    if ((tmpState & 0x08) == 8)
                    {
                        // Capping at 2 bytes keeps the value within 0 to 65535, so the X4 format
                        // below always yields exactly 4 hex digits.
                        tmpUserID_Length = 2 < tmpUserID_Length ? 2 : tmpUserID_Length;
                        for (int j = 0; j < tmpUserID_Length; j++)
                            tmpUserIDValue = (tmpUserIDValue << 8 | (int)bPolling[tmpUserIDStart + j]);
                    }
                    else
                    {
                        // Each byte maps to the char of the same code, so byte 0x41 appends 'A';
                        // ASCII encoding later turns any byte above 0x7F into '?'.
                        for (int j = 0; j < tmpUserID_Length; j++)
                            tmpUserID += Convert.ToChar(bPolling[tmpUserIDStart + j]);
                        tmpBaseOffset += tmpUserID_Length;

                    }
                    //Move next record pointer
                    i += tmpLen;

                    // The slot is zeroed first because outBuffer may hold data from an earlier
                    // call, and the fields below do not fill every byte.
                    Array.Clear(outBuffer, k * 72, 72);
                    // A text-ID record leaves tmpUserIDValue at 0, so its slot still carries
                    // "0000" here. A numeric-ID record leaves the text field at offset 32 empty.
                    string tmpRecordID = tmpUserIDValue.ToString("X4");
                    Byte[] bRecordID = Encoding.ASCII.GetBytes(tmpRecordID);
                    Array.Copy(bRecordID, 0, outBuffer, k * 72, bRecordID.Length);

                    // The escaped slashes make "/" a literal instead of the culture's date
                    // separator, giving a fixed 19-character stamp such as yyyy/MM/dd HH:mm:ss
                    // that fits between offsets 12 and 31.
                    string tmpDateTimeValue = string.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", tmpDateTime);
                    Byte[] bDateTimeValue = Encoding.ASCII.GetBytes(tmpDateTimeValue);
                    Array.Copy(bDateTimeValue, 0, outBuffer, (k * 72) + 12, bDateTimeValue.Length);

                    // A text ID holds at most 15 characters (one nibble), so it always ends before
                    // the node-ID field at offset 52.
                    Byte[] bUserID = Encoding.ASCII.GetBytes(tmpUserID);
                    Array.Copy(bUserID, 0, outBuffer, (k * 72) + 32, bUserID.Length);

                    // The node ID is not taken from the record; every slot repeats the node ID the
                    // caller passed in.
                    string tmpNodeIDValue = tmpNodeID.ToString("D");
                    Byte[] bNodeIDValue = Encoding.ASCII.GetBytes(tmpNodeIDValue);
                    Array.Copy(bNodeIDValue, 0, outBuffer, (k * 72) + 52, bNodeIDValue.Length);

                    // The state goes into the high byte and the employee byte into the low byte.
                    // State 0xA with employee byte 0x05 gives 0x0A05, written as "0A05" in the
                    // last field at offset 62.
                    string tmpFullFlag = (((tmpState << 8) + tmpEmpNo).ToString("X4"));
                    Byte[] bFullFlag = Encoding.ASCII.GetBytes(tmpFullFlag);

                    Array.Copy(bFullFlag, 0, outBuffer, (k * 72) + 62, bFullFlag.Length);
                }
                outRecord = tmpRecords;
                return (Error.CE_OK);
            }
        }


        /// <summary>
        /// Unlike Polling1F_Ex, the device writes straight into the caller's outBuffer in its raw
        /// form. outRecord is taken from byte 0 of that reply, so outBuffer must not be empty when
        /// the command succeeds.
        /// </summary>
        public static int Polling1F(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpLength = 0, tmpError = 0;
            if (!tmpDevice.DoPolling1F(inPrevRecord, outBuffer, ref tmpLength, ref tmpError))
                return tmpError;
            else
            {
                outRecord = (int)outBuffer[0];
                return Error.CE_OK;
            }
        }

        /// <summary>
        /// Has the same 72-byte slot layout as PollingEx, but uses the other polling command, whose
        /// records carry one extra byte after the timestamp. That byte is written as hex text at
        /// slot offset 57.
        /// </summary>
        public static int Polling1F_Ex(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            byte[] bPolling = new byte[1024];
            Array.Clear(bPolling, 0, bPolling.Length);
            int tmpLength = 0, tmpError = 0;
            if (!tmpDevice.DoPolling1F(inPrevRecord, bPolling, ref tmpLength, ref tmpError))
                return tmpError;
            else
            {
                int tmpRecords = (int)bPolling[0];
                int i = 1;
                for (int k = 0; k < tmpRecords; k++)
                {
                    if ((k + 1) * 72 > outBuffer.Length || i >= bPolling.Length)
                    {
                        tmpRecords = k;
                        break;
                    }
                    int tmpNodeID = inNodeID;
                    int tmpLen = (int)bPolling[i++];
                    // The minimum is 7 rather than 6 because of the extra byte after the four time
                    // bytes.
                    if (i + Math.Max(tmpLen, 7) > bPolling.Length)
                    {
                        tmpRecords = k;
                        break;
                    }
                    int tmpBaseOffset = 0;
                    int tmpUserID_Length = (bPolling[i + tmpBaseOffset] & 0xF0) >> 4;
                    int tmpState = bPolling[i + tmpBaseOffset] & 0x0F;
                    tmpBaseOffset++;
                    int tmpEmpNo = (int)bPolling[i + tmpBaseOffset]; tmpBaseOffset++;
                    int tmpRecordBaseAddress = i + tmpBaseOffset;
                    DateTime tmpDateTime = CRAC2400DLL.GetTimeFrom4Bytes(bPolling[tmpRecordBaseAddress]
                                            , bPolling[tmpRecordBaseAddress + 1]
                                            , bPolling[tmpRecordBaseAddress + 2]
                                            , bPolling[tmpRecordBaseAddress + 3]);
                    tmpBaseOffset += 4;

                    // This byte sits at record offset 6, so the user ID here starts at offset 7
                    // instead of 6.
                    int tmpEnum = (int)bPolling[i + tmpBaseOffset];
                    tmpBaseOffset++;


                    // The same cap as in PollingEx, now measured from offset 7, so a record with
                    // tmpLen 9 leaves room for at most 2 ID bytes.
                    tmpUserID_Length = (tmpLen - tmpBaseOffset) < tmpUserID_Length ? (tmpLen - tmpBaseOffset) : tmpUserID_Length;
                    int tmpUserIDStart = i + tmpBaseOffset;
                    int tmpUserIDValue = 0;
                    string tmpUserID = string.Empty;
                    if ((tmpState & 0x08) == 8)
                    {
                        tmpUserID_Length = 2 < tmpUserID_Length ? 2 : tmpUserID_Length;
                        for (int j = 0; j < tmpUserID_Length; j++)
                            tmpUserIDValue = (tmpUserIDValue << 8 | (int)bPolling[tmpUserIDStart + j]);
                    }
                    else
                    {
                        for (int j = 0; j < tmpUserID_Length; j++)
                            tmpUserID += Convert.ToChar(bPolling[tmpUserIDStart + j]);
                        tmpBaseOffset += tmpUserID_Length;

                    }
                    //Move next record pointer
                    i += tmpLen;

                    Array.Clear(outBuffer, k * 72, 72);
                    string tmpRecordID = tmpUserIDValue.ToString("X4");
                    Byte[] bRecordID = Encoding.ASCII.GetBytes(tmpRecordID);
                    Array.Copy(bRecordID, 0, outBuffer, k * 72, bRecordID.Length);

                    string tmpDateTimeValue = string.Format("{0:yyyy\\/MM\\/dd HH:mm:ss}", tmpDateTime);
                    Byte[] bDateTimeValue = Encoding.ASCII.GetBytes(tmpDateTimeValue);
                    Array.Copy(bDateTimeValue, 0, outBuffer, (k * 72) + 12, bDateTimeValue.Length);

                    Byte[] bUserID = Encoding.ASCII.GetBytes(tmpUserID);
                    Array.Copy(bUserID, 0, outBuffer, (k * 72) + 32, bUserID.Length);

                    string tmpNodeIDValue = tmpNodeID.ToString("D");
                    Byte[] bNodeIDValue = Encoding.ASCII.GetBytes(tmpNodeIDValue);
                    Array.Copy(bNodeIDValue, 0, outBuffer, (k * 72) + 52, bNodeIDValue.Length);

                    // The "X" format has no padding, so 5 becomes "5" and 0x1F becomes "1F". At
                    // most two characters, written at offsets 57 and 58, before the flag field at
                    // 62.
                    string tmpEnumValue = tmpEnum.ToString("X");
                    Byte[] bEnum = Encoding.ASCII.GetBytes(tmpEnumValue);
                    Array.Copy(bEnum, 0, outBuffer, (k * 72) + 57, bEnum.Length);

                    string tmpFullFlag = (((tmpState << 8) + tmpEmpNo).ToString("X4"));
                    Byte[] bFullFlag = Encoding.ASCII.GetBytes(tmpFullFlag);

                    Array.Copy(bFullFlag, 0, outBuffer, (k * 72) + 62, bFullFlag.Length);
                }
                outRecord = tmpRecords;
                return Error.CE_OK;
            }
        }

        /// <summary>
        /// Passes the device to CRAC2400DLL.GetDateTime with no null check here; outDateTime is
        /// filled only by that routine.
        /// </summary>
        public static int GetDateTime(int inNodeID, ref DateTime outDateTime, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            return CRAC2400DLL.GetDateTime(tmpDevice, ref outDateTime);
        }

        /// <summary>
        /// The channel is opened just for this one command and closed straight after. CloseChannel
        /// runs on both paths, so a failed command does not leave the channel open. The returned
        /// code is the open error if opening failed, otherwise the command's own result.
        /// </summary>
        public static int GetDateTime(string inAddress, int inPort, int inNodeID, ref DateTime outDateTime, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = GetDateTime(inNodeID, ref outDateTime, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;
        }

        /// <summary>
        /// Hands the device, possibly null for an unknown handle, to CRAC2400DLL.SetDateTime, which
        /// writes the clock.
        /// </summary>
        public static int SetDateTime(int inNodeID, DateTime inDateTime, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            return CRAC2400DLL.SetDateTime(tmpDevice, inDateTime);
        }

        /// <summary>
        /// The same open, run, close sequence as the GetDateTime address overload, with the
        /// command's code returned.
        /// </summary>
        public static int SetDateTime(string inAddress, int inPort, int inNodeID, DateTime inDateTime, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = SetDateTime(inNodeID, inDateTime, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;
        }

        /// <summary>
        /// Reads version data into a 16-byte buffer and builds a display string from it. A reply
        /// shorter than 16 bytes still returns CE_OK, but outVersion then reports the length
        /// received instead of a version.
        /// </summary>
        public static int GetVersion(int inNodeID, ref string outVersion, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int outBufSize = 16; byte[] outBuffer = new byte[16];
            int tmpError = 0;
            if (!tmpDevice.DoGetVersion(outBuffer, ref outBufSize, ref tmpError))
                return tmpError;
            else
            {
                // Byte 1 is printed in decimal and bytes 2, 4, 5 and 6 as two hex digits each,
                // with "20" put in front of byte 4. For example, byte 1 = 1 and byte 2 = 0x05
                // start the string with "1.05". Bytes 0 and 3 are not used.
                if (outBufSize >= 16)
                    outVersion = string.Format("{0}.{1} , 20{2}/{3}/{4}", outBuffer[1],
                                                                            outBuffer[2].ToString("X2"),
                                                                            outBuffer[4].ToString("X2"),
                                                                            outBuffer[5].ToString("X2"),
                                                                            outBuffer[6].ToString("X2"));
                else
                    outVersion = string.Format("Return Length of Version Data: {0}", outBufSize);

                return Error.CE_OK;
            }
        }

        /// <summary>
        /// Opens a channel just for the version query and always closes it.
        /// </summary>
        public static int GetVersion(string inAddress, int inPort, int inNodeID, ref string outVersion, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = GetVersion(inNodeID, ref outVersion, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;
        }

        /// <summary>
        /// Writes inBuffer to device flash in chunks of up to 512 bytes, each at inOffset plus its
        /// position in the buffer. For example, 1300 bytes go out as 512 at inOffset, 512 at
        /// inOffset+512 and 276 at inOffset+1024. Returns 0 when every chunk succeeds, otherwise
        /// the error of the first failing chunk. Chunks before it stay written.
        /// </summary>
        public static int SetFlashMemory(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            // An empty or null buffer is rejected with -4004 before any channel lookup.
            if (inBuffer == null || inBuffer.Length <= 0)
                return -4004;

            // inBufSize is capped at the real array length, so a larger size never reads past
            // inBuffer. A size of 0 or less sends nothing and returns 0.
            inBufSize = (inBuffer.Length < inBufSize ? inBuffer.Length : inBufSize);

            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpRunned = 0;
            for (int i = 0; i < inBufSize; i += 512)
            {
                int tmpSetLen = ((inBufSize - i) > 512 ? 512 : inBufSize - i);
                byte[] tmpSetBuffer = new byte[tmpSetLen];
                Array.Copy(inBuffer, i, tmpSetBuffer, 0, tmpSetLen);

                int tmpError = 0;
                if (tmpSetLen <= 0 || !tmpDevice.DoSetFlash(inOffset + i, tmpSetBuffer, tmpSetLen, ref tmpError))
                {
                    tmpRunned = tmpError;
                    break;
                }
            }
            return tmpRunned;
        }

        /// <summary>
        /// Same as SetFlashMemory, but in chunks of at most 256 bytes, the most the 940 length
        /// byte holds, each sent with DoSetFlash940.
        /// </summary>
        public static int SetFlashMemory940(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            // The same guards as SetFlashMemory apply; 600 bytes here would go out as 256, 256 and
            // 88.
            if (inBuffer == null || inBuffer.Length <= 0)
                return -4004;

            inBufSize = (inBuffer.Length < inBufSize ? inBuffer.Length : inBufSize);

            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpRunned = 0;
            for (int i = 0; i < inBufSize; i += 256)
            {
                int tmpSetLen = ((inBufSize - i) > 256 ? 256 : inBufSize - i);
                byte[] tmpSetBuffer = new byte[tmpSetLen];
                Array.Copy(inBuffer, i, tmpSetBuffer, 0, tmpSetLen);

                int tmpError = 0;
                if (tmpSetLen <= 0 || !tmpDevice.DoSetFlash940(inOffset + i, tmpSetBuffer, tmpSetLen, ref tmpError))
                {
                    tmpRunned = tmpError;
                    break;
                }
            }
            return tmpRunned;
        }

        /// <summary>
        /// Opens a channel, writes with the 512-byte chunk variant and always closes the channel
        /// again.
        /// </summary>
        public static int SetFlashMemory(string inAddress, int inPort, int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = SetFlashMemory(inNodeID, inOffset, inBuffer, inBufSize, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Reads ioLength bytes of flash starting at inOffset, 512 bytes per request, and appends
        /// each chunk to outBuffer. On return ioLength holds the number of bytes really copied,
        /// even after an error, so the caller can use a partial read.
        /// </summary>
        public static int GetFlashMemory(int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            // A null or empty buffer, or a requested length of zero or less, is rejected with
            // -4005 before the channel lookup.
            if (outBuffer == null || outBuffer.Length <= 0 || ioLength <= 0)
                return -4005;

            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpRunned = 0;
            int tmpDestinationLength = outBuffer.Length;
            int tmpError = 0;
            for (int i = 0; i < ioLength; i += 512)
            {
                int tmpGetLen = ((ioLength - i) > 512 ? 512 : ioLength - i);
                byte[] tmpGetBuffer = new byte[tmpGetLen];

                int tmpGetError = 0;
                // tmpGetLen goes in as the requested size and comes back as the size received, so
                // a short reply copies only what arrived.
                if (tmpGetLen <= 0 || !tmpDevice.DoGetFlash(inOffset + i, tmpGetLen, tmpGetBuffer, ref tmpGetLen, ref tmpGetError))
                {
                    tmpError = tmpGetError;
                    break;
                }

                // The copy is capped at the space left in outBuffer. Example: ioLength 1200 with a
                // 1000-byte buffer copies 512, then 488, and then the third chunk finds no room,
                // stops with -5004, and leaves ioLength at 1000.
                int tmpCopyLen = (tmpGetLen <= (tmpDestinationLength - tmpRunned) ? tmpGetLen : (tmpDestinationLength - tmpRunned));
                if (tmpCopyLen <= 0)
                {
                    tmpError = -5004;
                    break;
                }
                Array.Copy(tmpGetBuffer, 0, outBuffer, tmpRunned, tmpCopyLen);
                tmpRunned += tmpCopyLen;
            }
            ioLength = tmpRunned;
            return tmpError;
        }

        /// <summary>
        /// Opens a channel, reads flash through the handle overload and always closes the channel;
        /// ioLength is updated as described there.
        /// </summary>
        public static int GetFlashMemory(string inAddress, int inPort, int inNodeID, int inOffset, byte[] outBuffer, ref int ioLength, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = GetFlashMemory(inNodeID, inOffset, outBuffer, ref ioLength, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;
        }

        /// <summary>
        /// Runs the device's init command with inMode, passing inMode through unchecked.
        /// </summary>
        public static int Init(int inNodeID, int inMode, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            if (!tmpDevice.DoInit(inMode, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Opens a channel just for Init and always closes it afterwards.
        /// </summary>
        public static int Init(string inAddress, int inPort, int inNodeID, int inMode, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = Init(inNodeID, inMode, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Hands the device, even when the handle lookup gives null, to
        /// CRAC2400DLL.GetSystemParameter; outBufSize is set by that routine.
        /// </summary>
        public static int GetSystemParameter(int inNodeID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            return CRAC2400DLL.GetSystemParameter(tmpDevice, outBuffer, ref outBufSize);
        }

        /// <summary>
        /// DumpCardOnly uses this overload to read the parameters that decide the size of each card
        /// entry.
        /// </summary>
        public static int GetSystemParameter(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = GetSystemParameter(inNodeID, outBuffer, ref outBufSize, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Hands the device, even when the handle lookup gives null, to
        /// CRAC2400DLL.SetSystemParameter with the caller's buffer and size.
        /// </summary>
        public static int SetSystemParameter(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {        
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            return CRAC2400DLL.SetSystemParameter(tmpDevice, inBuffer, inBufSize);
        }

        public static int SetSystemParameter(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = SetSystemParameter(inNodeID, inBuffer, inBufSize, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Passes the caller's buffer and size to the device's multi-add command without checking
        /// them.
        /// </summary>
        public static int MultiAddCard(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            if (!tmpDevice.DoMultiAddCard(inBuffer, inBufSize, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        public static int MultiAddCard(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = MultiAddCard(inNodeID, inBuffer, inBufSize, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Converts the card ID to bytes, one per character, keeping the low 8 bits of each char.
        /// An ID longer than 11 characters is instead converted by NormalCard, and its bCardID7
        /// bytes and their length are what get sent.
        /// </summary>
        public static int SingleDeleteCard(int inNodeID, string inCardID, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            // A null or empty ID returns CE_EMPTY before the channel lookup.
            if (string.IsNullOrEmpty(inCardID))
                return Error.CE_EMPTY;

            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpLen = inCardID.Length;
            byte[] tmpValue = new byte[tmpLen];
            Array.Clear(tmpValue, 0, tmpValue.Length);
            for (int i = 0; i < tmpLen; i++)
                tmpValue[i] = (byte)inCardID[i];



            if (inCardID.Length > 11)
            {
                NormalCard tmpNormalCard = new NormalCard();
                tmpNormalCard.CardID = inCardID;
                // The array is resized to the bCardID7 length before copying, so the earlier
                // per-character bytes are overwritten and any surplus is cut off.
                Array.Resize<byte>(ref tmpValue, tmpNormalCard.bCardID7.Length);
                Array.Copy(tmpNormalCard.bCardID7, tmpValue, tmpNormalCard.bCardID7.Length);
                tmpLen = tmpValue.Length;
            }

            int tmpError = 0;
            if (!tmpDevice.DoSingleDeleteCard(tmpValue, tmpLen, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        public static int SingleDeleteCard(string inAddress, int inPort, int inNodeID, string inCardID, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = SingleDeleteCard(inNodeID, inCardID, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Copies at most 16 characters of the card ID into a zero-filled 16-byte buffer. A
        /// 20-character ID is sent as its first 16, with the length also capped at 16.
        /// </summary>
        public static int SingleQueryCard(int inNodeID, string inCardID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            if (string.IsNullOrEmpty(inCardID))
                return Error.CE_EMPTY;

            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            byte[] tmpIDValue = new byte[16];
            Array.Clear(tmpIDValue, 0, 16);
            int tmpLen = inCardID.Length;
            tmpLen = (tmpLen > 16 ? 16 : tmpLen);
            for (int i = 0; i < tmpLen; i++)
                tmpIDValue[i] = (byte)inCardID[i];

            // The reply goes straight into the caller's outBuffer, and outBufSize is passed by
            // reference to the device call.
            if (!tmpDevice.DoSingleQueryCard(tmpIDValue, tmpLen, outBuffer, ref outBufSize, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        public static int SingleQueryCard(string inAddress, int inPort, int inNodeID, string inCardID, byte[] outBuffer, ref int outBufSize, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = SingleQueryCard(inNodeID, inCardID, outBuffer, ref outBufSize, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Sends the device command that deletes every card.
        /// </summary>
        public static int AllDeleteCard(int inNodeID, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            if (!tmpDevice.DoAllDeleteCard(ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Opens a channel for the given address and always closes it; the command runs on the
        /// newly opened handle.
        /// </summary>
        public static int AllDeleteCard(string inAddress, int inPort, int inNodeID, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = AllDeleteCard(inNodeID, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Sends the caller's buffer to the device command that configures the reader.
        /// </summary>
        public static int SetMifareReader(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            if (!tmpDevice.DoSetMifareReader(inBuffer, inBufSize, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        public static int SetMifareReader(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = SetMifareReader(inNodeID, inBuffer, inBufSize, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Builds the ID bytes exactly like SingleQueryCard (at most 16 characters, zero-padded),
        /// then calls the other query command.
        /// </summary>
        public static int PxF_QueryCard(int inNodeID, string inCardID, byte[] outBuffer, ref int outBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            if (string.IsNullOrEmpty(inCardID))
                return Error.CE_EMPTY;

            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            byte[] tmpIDValue = new byte[16];
            Array.Clear(tmpIDValue, 0, 16);
            int tmpLen = inCardID.Length;
            tmpLen = (tmpLen > 16 ? 16 : tmpLen);
            for (int i = 0; i < tmpLen; i++)
                tmpIDValue[i] = (byte)inCardID[i];

            if (!tmpDevice.DoPxF_QueryCard(tmpIDValue, tmpLen, outBuffer, ref outBufSize, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        public static int PxF_QueryCard(string inAddress, int inPort, int inNodeID, string inCardID, byte[] outBuffer, ref int outBufSize, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = PxF_QueryCard(inNodeID, inCardID, outBuffer, ref outBufSize, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// On failure the error code is also logged to the console with the application debug tag
        /// before it is returned.
        /// </summary>
        public static int PxF_AddCard(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inIsAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            if (!tmpDevice.DoPxF_AddCard(inBuffer, inBufSize, ref tmpError))
            {
                clHamsDebug.doOutConsole("CRAC960_DLL_PxF_AddCard...tmpErrorCode:" + tmpError.ToString(), DebugTag.TAG_APPLICATION);
                return tmpError;
            }
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Opens a channel for the given address, runs the add through the new handle and always
        /// closes it.
        /// </summary>
        public static int PxF_AddCard(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inIsAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = PxF_AddCard(inNodeID, inBuffer, inBufSize, tmpHandle, inTimeout, inIsAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Passes both byte arrays to the device as they are; no size or null checks are made here.
        /// </summary>
        public static int ModifiedMC_FP(int inNodeID, byte[] inFP1, byte[] inFP2, uint inHandle, int inTimeout, byte[] inIsAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            if (!tmpDevice.DoModifiedMC_FP(inFP1, inFP2, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// The single-array form of ModifiedMC_FP; the array is forwarded unchecked.
        /// </summary>
        public static int ModifiedMC_FPV(int inNodeID, byte[] inFP1, uint inHandle, int inTimeout, byte[] inIsAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            if (!tmpDevice.DoModifiedMC_FPV(inFP1, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Sends the delete command that takes no payload.
        /// </summary>
        public static int DeleteMC_FP(int inNodeID, uint inHandle, int inTimeout, byte[] inIsAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            if (!tmpDevice.DoDeleteMC_FP(ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// outAmount is written by the device call, and on failure it may stay at the caller's
        /// value.
        /// </summary>
        public static int GetLegalCardAmount(int inNodeID, ref int outAmount, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            if (!tmpDevice.DoGetLegalCardAmount(ref outAmount, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Opens a channel for the count query and always closes it.
        /// </summary>
        public static int GetLegalCardAmount(string inAddress, int inPort, int inNodeID, ref int outAmount, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = GetLegalCardAmount(inNodeID, ref outAmount, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Passes null as the last argument when building the device, unlike most methods here, and
        /// lets the device fill outBuffer, outBufSize and outItems.
        /// </summary>
        public static int DumpLegalCard(int inNodeID, byte[] outBuffer, ref int outBufSize, ref int outItems, uint inHandle, int inTimeout)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout,null);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;
            if (!tmpDevice.DoDumpLegalCard(outBuffer, ref outBufSize, ref outItems, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// DumpCardOnly uses this overload. outBufSize comes back as the number of bytes the device
        /// really dumped.
        /// </summary>
        public static int DumpLegalCard(string inAddress, int inPort, int inNodeID, byte[] outBuffer, ref int outBufSize, ref int outItems, int inTimeout)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = DumpLegalCard(inNodeID, outBuffer, ref outBufSize, ref outItems, tmpHandle, inTimeout);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Dump出來的卡號資料可能隨機連在一起, 造成這個function會出現需要多次包型加解密與連線才有可能dump完畢, 甚至因為Timeout時間太短而抓不到部份頭疼的卡號資料
        /// </summary>
        public static int DumpCardOnly(string inAddress, int inPort, int inNodeID, bool inIsFilter, List<CLegalCard_RAC960> outCardList, byte[] inSAGC)
        {
            // Reads up to 32 parameter bytes first, because byte 19 decides the entry size.
            // Entries are 32 bytes (with a user name) when it is 1, otherwise 16 bytes (no name).
            // Both channel sessions use a timeout of 3000.
            int tmpInfoSize = 32;   //最長情況是32
            byte[] tmpInfo = new byte[tmpInfoSize];
            int tmpInfoError = GetSystemParameter(inAddress, inPort, inNodeID, tmpInfo, ref tmpInfoSize, 3000, inSAGC);
            if (tmpInfoError != Error.CE_OK)
                return tmpInfoError;

            int tmpItemSingleLength = tmpInfo[19] == 1 ? 32 : 16;

            // The dump buffer is 2048 * 1024 = 2,097,152 bytes. outCardList is appended to, not
            // cleared, so cards already in it stay.
            int tmpBufferSize = 2048 * 1024;    //2048K
            byte[] tmpBuffer = new byte[tmpBufferSize];
            int tmpItems = 0;
            int tmpError = DumpLegalCard(inAddress, inPort, inNodeID, tmpBuffer, ref tmpBufferSize, ref tmpItems, 3000);
            if (tmpError != Error.CE_OK)
                return tmpError;

            for (int i = 0; i < tmpItems; i++)
            {
                // Each entry is a fixed-size block: bytes 0 to 13 hold card text, byte 15 the
                // status, and for 32-byte entries bytes 16 to 31 the name. Parsing stops once the
                // dumped size does not reach past byte 13 of the next entry.
                int iBaseIndex = i * tmpItemSingleLength;
                int iEndIndex = iBaseIndex + 14;
                if (tmpBufferSize <= iEndIndex)
                    break;

                #region Filter
                if (inIsFilter)
                {
                    // With filtering on, only entries whose status has bit 0x02 set are kept; the
                    // rest are skipped.
                    if ((tmpBuffer[iBaseIndex + 15] & 0x02) != 0x02)
                    {
                        continue;
                    }
                }
                #endregion

                StringBuilder sbCombine = new StringBuilder();
                bool bIsCharacter = false;
                // The first phase keeps only '0'-'9', ':', 'A'-'F' and 'a'-'f', and drops other
                // bytes. After the first ':' each byte is read as two decimal digits, one per
                // nibble, and the first nibble above 9 ends the entry. Example: "12AB:" then 0x12
                // 0x34 0xFF gives "12AB:1234".
                for (int j = iBaseIndex; j < iEndIndex; j++)
                {
                    if (!bIsCharacter)
                    {
                        Boolean bIsNotCharacter = (48 <= tmpBuffer[j] && tmpBuffer[j] <= 58) || (65 <= tmpBuffer[j] && tmpBuffer[j] <= 70) || (97 <= tmpBuffer[j] && tmpBuffer[j] <= 102);
                        if (bIsNotCharacter)
                        {
                            sbCombine.Append((char)tmpBuffer[j]);
                        }

                        //Separate character...
                        if (tmpBuffer[j] == 58)
                            bIsCharacter = true;
                    }
                    else
                    {
                        //HexToASCII
                        int high = (tmpBuffer[j] & 0xF0) >> 4;
                        if (0 <= high && high <= 9)
                            sbCombine.Append(high.ToString());
                        else
                        {
                            break;
                        }
                        //HexToASCII
                        int low = (int)tmpBuffer[j] & 0x0F;
                        if (0 <= low && low <= 9)
                            sbCombine.Append(low.ToString());
                        else
                        {
                            break;
                        }
                    }
                }
                CLegalCard_RAC960 tmpLegalCard = new CLegalCard_RAC960();
                // Splitting on ':' turns the example "12AB:1234" into CardNo "12AB" and Password
                // "1234". Text with no colon gives an empty password.
                string[] tmpLegalCard_CardNo_Password = sbCombine.ToString().Split(':');
                tmpLegalCard.Emp_No = string.Empty;
                tmpLegalCard.CardNo = tmpLegalCard_CardNo_Password[0].Trim();
                if( tmpLegalCard_CardNo_Password.Length >= 2)
                    tmpLegalCard.Password = tmpLegalCard_CardNo_Password[1].Trim();
                else
                    tmpLegalCard.Password = string.Empty;                

                tmpLegalCard.Status = (int)tmpBuffer[iBaseIndex + 15];   //Status is 1 byte

                #region Get useranme
                // Searches the name bytes (entry offsets 16 to 31) from the end for the last space
                // and keeps the bytes up to and including it. A space at offset 25 gives tail 10,
                // so 10 bytes are read and the trailing space is trimmed. With no space, all 16
                // bytes are used.
                int tail = 16;
                for (int t = tail; 1 <= t; t--)
                {
                    if (tmpBuffer[iBaseIndex + 15 + t] == 0x20)
                    {
                        tail = t;
                        break;
                    }
                }

                bool tmpIsGBK = false;
                // Names are decoded as GB2312 only when the config flag is set and the language is
                // "ZH-CHS", otherwise as Big5. Both operands of the single & are always evaluated.
                if (clHamsConfig.bdlUsernameByOS & clHamsInfo.pLanguage == "ZH-CHS")
                {
                    tmpIsGBK = true;
                }

                tmpLegalCard.UserName = tmpItemSingleLength == 32 ? Encoding.GetEncoding(tmpIsGBK ? "gb2312" : "BIG5").GetString(tmpBuffer, iBaseIndex + 16, tail).Trim() : string.Empty;
                #endregion

                outCardList.Add(tmpLegalCard);
            }
            return Error.CE_OK;
        }

        /// <summary>
        /// Keeps every entry: the filter on status bit 0x02 is off.
        /// </summary>
        public static int DumpCardOnly(string inAddress, int inPort, int inNodeID, List<CLegalCard_RAC960> outCardList, byte[] inSAGC)
        {
            return DumpCardOnly(inAddress, inPort, inNodeID, false, outCardList, inSAGC);
        }

        /// <summary>
        /// Sends the caller's buffer with write command 0x05. The reply lands in a 512-byte scratch
        /// buffer that is thrown away, so only the success or error code reaches the caller.
        /// </summary>
        public static int SingleAddCardWrite05(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;       //Error code
            int tmpRLen = 0;        //Read length
            byte[] tmpRBuffer = new byte[512];

            if (!tmpDevice.DoCMD01_Write(0x05, inBuffer, inBufSize, tmpRBuffer, ref tmpRLen, ref tmpError, false))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Like SingleAddCardWrite05, but uses command 0x07.
        /// </summary>
        public static int SingleAddZCardWrite07(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;       //Error code
            int tmpRLen = 0;        //Read length
            byte[] tmpRBuffer = new byte[512];

            if (!tmpDevice.DoCMD01_Write(0x07, inBuffer, inBufSize, tmpRBuffer, ref tmpRLen, ref tmpError, false))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Opens a channel for the given address, runs command 0x05 on the new handle and always
        /// closes it.
        /// </summary>
        public static int SingleAddCardWrite05(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = SingleAddCardWrite05(inNodeID, inBuffer, inBufSize, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Like SingleAddCardWrite05, but uses command 0x06; the reply is discarded the same way.
        /// </summary>
        public static int SingleDeleteCardWrite06(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;       //Error code
            int tmpRLen = 0;        //Read length
            byte[] tmpRBuffer = new byte[512];

            if (!tmpDevice.DoCMD01_Write(0x06, inBuffer, inBufSize, tmpRBuffer, ref tmpRLen, ref tmpError, false))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Like SingleAddCardWrite05, but uses command 0x08.
        /// </summary>
        public static int SingleDeleteZCardWrite08(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;       //Error code
            int tmpRLen = 0;        //Read length
            byte[] tmpRBuffer = new byte[512];

            if (!tmpDevice.DoCMD01_Write(0x08, inBuffer, inBufSize, tmpRBuffer, ref tmpRLen, ref tmpError, false))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Opens a channel for the given address, runs command 0x06 on the new handle and always
        /// closes it.
        /// </summary>
        public static int SingleDeleteCardWrite06(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = SingleDeleteCardWrite06(inNodeID, inBuffer, inBufSize, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// The command code here is decimal 39 (0x27), unlike the hex codes above, and is sent as a
        /// plain write.
        /// </summary>
        public static int Multi940AddCardWrite39(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;       //Error code
            int tmpRLen = 0;        //Read length
            byte[] tmpRBuffer = new byte[512];
            if (!tmpDevice.DoCMD01_Write(39, inBuffer, inBufSize, tmpRBuffer, ref tmpRLen, ref tmpError, false))
                return tmpError;
            else
                return Error.CE_OK;
        }
        /// <summary>
        /// Sends the same command 39 payload through the read-write call instead of the plain
        /// write; the reply is still discarded.
        /// </summary>
        public static int Multi940AddCardReadWrite39(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;       //Error code
            int tmpRLen = 0;        //Read length
            byte[] tmpRBuffer = new byte[512];
            if (!tmpDevice.DoCMD02_ReadWrite(39, inBuffer, inBufSize, tmpRBuffer, ref tmpRLen, ref tmpError))
                return tmpError;
            else
                return Error.CE_OK;
        }
        /// <summary>
        /// Opens a channel for the given address, runs the plain-write form of command 39 and
        /// always closes it.
        /// </summary>
        public static int Multi940AddCardWrite39(string inAddress, int inPort, int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            int tmpError = Error.CE_OK;
            uint tmpHandle = 0;

            //1) Open channel
            tmpError = OpenChannel(inAddress, inPort, ref tmpHandle);

            //2) 執行動作
            if (tmpError == Error.CE_OK)
            {
                tmpError = Multi940AddCardWrite39(inNodeID, inBuffer, inBufSize, tmpHandle, inTimeout, inSAGC);
            }

            //3) Close channel
            CloseChannel(tmpHandle);

            //4) Return error code
            return tmpError;

        }

        /// <summary>
        /// Builds the command 0x10 payload: three address bytes at 0 to 2, a one-byte length at 3
        /// and the data from 4. For example, iAddr 0x012345 and 3 data bytes give 0x45 0x23 0x01
        /// 0x03, then the data, on a little-endian host. The same buffer then takes the reply.
        /// </summary>
        public static int Set2000RAMData16(int inNodeID, int iAddr, byte[] inBuffer, int iLen, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;       //Error code
            int tmpRLen = 0;        //Read length
            byte[] tmpCmd = new byte[512];
            // BitConverter uses the host's byte order; only the lowest three bytes are kept, so
            // address bits above 24 are dropped.
            byte[] tmpAddr = BitConverter.GetBytes(iAddr);
            tmpCmd[0] = tmpAddr[0];
            tmpCmd[1] = tmpAddr[1];
            tmpCmd[2] = tmpAddr[2];
            // The length must fit the single length byte, so more than 255 bytes returns
            // CE_WRITEOVERRATING. inBuffer must hold at least iLen bytes, or Array.Copy throws.
            if (iLen > 255) return Error.CE_WRITEOVERRATING;
            Array.Copy(inBuffer, 0, tmpCmd, 4, iLen);
            byte[] tmpInBufferLen = BitConverter.GetBytes(iLen);
            tmpCmd[3] = tmpInBufferLen[0];
            if (!tmpDevice.DoCMD01_Write(0x10, tmpCmd, iLen + 4, tmpCmd, ref tmpRLen, ref tmpError, false))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Builds the command 12 payload: two address bytes at 0 and 1, a length byte at 2 and the
        /// data from 3, with the same 255-byte limit.
        /// </summary>
        public static int Set2000EEData12(int inNodeID, int iAddr, byte[] inBuffer, int iLen, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;       //Error code
            int tmpRLen = 0;        //Read length
            byte[] tmpCmd = new byte[512];
            byte[] tmpAddr = BitConverter.GetBytes(iAddr);
            tmpCmd[0] = tmpAddr[0];
            tmpCmd[1] = tmpAddr[1];
            if (iLen > 255) return Error.CE_WRITEOVERRATING;
            Array.Copy(inBuffer, 0, tmpCmd, 3, iLen);
            byte[] tmpInBufferLen = BitConverter.GetBytes(iLen);
            tmpCmd[2] = tmpInBufferLen[0];
            if (!tmpDevice.DoCMD01_Write(12, tmpCmd, iLen + 3, tmpCmd, ref tmpRLen, ref tmpError, false))
                return tmpError;
            else
                return Error.CE_OK;
        }

        /// <summary>
        /// Runs a write and read pair: it first sends command 11 with the low address byte, the
        /// high address byte and the length, then reads the reply. Byte 0 of the reply is dropped,
        /// and outBuffer is resized to hold the remaining outLen - 1 bytes.
        /// </summary>
        public static int Get2000EEData11(int inNodeID, ref byte[] outBuffer, ref int outLen, int iAddr, int iLen, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;

            int tmpError = 0;       //Error code
            int tmpRLen = 0;        //Read length
            byte[] tmpCmd = new byte[512];
            // Address 4660 (0x1234) is sent as 52 then 18, that is 0x34 then 0x12. Convert.ToByte
            // throws OverflowException for an address of 65536 or more, or a length above 255.
            tmpCmd[0] = Convert.ToByte(iAddr % 256);
            tmpCmd[1] = Convert.ToByte(iAddr / 256);
            tmpCmd[2] = Convert.ToByte(iLen);
            if (!tmpDevice.DoCMD01_Write(11, tmpCmd, 3, tmpCmd, ref tmpRLen, ref tmpError, false))
                return tmpError;
            // The read reuses the command buffer and reads command code 11 again, so the reply
            // overwrites the request bytes.
            if (!tmpDevice.DoCMD00_Read(11, tmpCmd, ref outLen, ref tmpError))
                return tmpError;
            Array.Resize<byte>(ref outBuffer, outLen - 1);
            Array.Copy(tmpCmd, 1, outBuffer, 0, (outLen - 1));
            return Error.CE_OK;
        }

        /// <summary>
        /// Returns null when the handle has no communicator, and every caller that checks turns
        /// that into CE_PARAMETER. The timeout is set on the communicator before it is wrapped, so
        /// it covers the command that follows.
        /// </summary>
        private static CDeviceRAC960 GetDeviceObjectByHandle(uint inHandle, int inNodeID, int inTimeout, byte[] inSAGC)
        {
            ICommunicate tmpComm = CRAC2400DLL.GetCommunicateTool_ByHandle(inHandle);
            if (tmpComm == null)
                return null;
            tmpComm.Timeout = inTimeout;
            return new CDeviceRAC960(tmpComm, inNodeID, inSAGC);

        }
        #region GetDeviceSQL
        /// <summary>
        /// readonly fixes only the array reference; the 23 entries can still be changed in place,
        /// which would change both IsAllowDevice and GetDeviceSQL.
        /// </summary>
        public static readonly string[] DEVICE_TYPE_LIST = new string[]{ "RAC-960PE"  
                                                                        ,"RAC-960PM"  
                                                                        , "RAC-960PEF"
                                                                        , "RAC-960PMF"  
                                                                        , "RAC-970PE"  
                                                                        , "RAC-970PM"  
                                                                        , "RAC-971PE"
                                                                        , "RAC-971PM"  
                                                                        , "RAC-970PEF"  
                                                                        , "RAC-970PMF"  
                                                                        , "RAC-971PEF"
                                                                        , "RAC-971PMF"  
                                                                        , "RAC-852PMFV" 
                                                                        , "RAC-852PEFV"
                                                                        ,"RAC-820PMFV"
                                                                        ,"RAC-820PMF"
                                                                        ,"RAC-960PMD"
                                                                        ,"RAC-970PMD"
                                                                        ,"RAC-970PMDF"
                                                                        ,"RAC-820PEF",
                                                                        "RAC-960PME",
                                                                        "RAC-810PMF",
                                                                        "RAC-850PMFA"
                                                                    };

        /// <summary>
        /// Matches by substring, not equality, so any name that contains a listed type is allowed.
        /// The scan runs from the last entry down and stops at the first hit.
        /// string.IndexOf(string) uses a culture-sensitive comparison, and a null inDevice throws.
        /// </summary>
        public static bool IsAllowDevice(string inDevice)
        {
            bool tmpRet = false;
            for (int i = DEVICE_TYPE_LIST.Length - 1; ((0 <= i) && (!tmpRet)); i--)
                tmpRet = inDevice.IndexOf(DEVICE_TYPE_LIST[i]) >= 0;
            return tmpRet;
        }

        //針對Access的產生Device SQL
        public static string GetDeviceSQL(string inTarget)
        {
            // Builds one LIKE prefix test per list entry, joined by OR in reverse list order and
            // wrapped in parentheses. For two entries A and B and a column T the result is " (  T
            // like 'B%'  OR  T like 'A%'  ) ". inTarget is inserted verbatim.
            StringBuilder tmpBuilder = new StringBuilder();
            tmpBuilder.Append(" ( ");
            for (int i = DEVICE_TYPE_LIST.Length - 1; (0 <= i); i--)
            {
                tmpBuilder.Append(string.Format(" {1} like '{0}%' ", DEVICE_TYPE_LIST[i], inTarget));
                if (0 < i) tmpBuilder.Append(" OR ");
            }
            tmpBuilder.Append(" ) ");
            return tmpBuilder.ToString();
        }

        #endregion

        /// <summary>
        /// Sends any command code with the whole of inBuffer (its Length) through the read-write
        /// call; the reply buffer is local and discarded. A null inBuffer throws before the command
        /// is sent.
        /// </summary>
        public static int DoFunction(int inNodeID, int iCmd, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout, byte[] inIsAGC)
        {
            CDeviceRAC960 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inIsAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;
            int tmpError = 0;
            byte[] outBuffer = new byte[512];
            int outBufSize = 0;
            if (!tmpDevice.DoReadWrite(iCmd,
                inBuffer, inBuffer.Length, outBuffer, ref outBufSize, ref tmpError))
            {
                return tmpError;
            }
            else
            {
                return Error.CE_OK;
            }
        }
    }
}
