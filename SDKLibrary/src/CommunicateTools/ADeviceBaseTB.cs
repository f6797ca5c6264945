/*
 * Builds numbered table commands for one node, sends them through the shared communication tool,
 * and copies the reply into the caller's buffers. DoReadTable encodes a request with sReadEncode.
 * DoWriteTable and DoSetMifareParameter both go through DoWriteTableEx, which puts the function
 * byte in front of the payload and encodes the result with sWriteEncode. Both paths call Talk with
 * GCU_CheckBuffer, then use CheckTalkReadBuffer to get the reply length and its start offset. Each
 * method returns false with ioErrorCode set at the first check that fails, and true with
 * DB.NO_ERROR on success.
 */
using System;
using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// Base class for devices whose operations are all table functions chosen by number; subclasses
    /// only supply the function codes.
    /// </summary>
    public abstract class ADeviceBaseTB : ADeviceBase
    {
        public bool DoReadTable(int inFunction, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            bool bRet = false;

            // An empty or null buffer is rejected before the communication tool is checked, so
            // nothing is sent.
            if (outBuffer == null || outBuffer.Length == 0)
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return bRet;
            }
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return bRet;

            byte[] theCommandArray;
            // The node id, packet number and the _SAGC value held by the base all go into the
            // encoded request.
            theCommandArray = CAGC1991.sReadEncode(_Nodeid, NextPackNo, inFunction, _SAGC);
            if (!CheckCommandArray(theCommandArray, ref ioErrorCode))
                return bRet;

            // Do Talk
            int returnLength = 0;
            int returnCode = 0;
            byte[] returnBuffer;
            returnBuffer = _CommunicateTool.Talk(theCommandArray, 0, theCommandArray.Length, new CheckFunction(ACommunicateBase.GCU_CheckBuffer));

            if (!CheckTalkReadBuffer(returnBuffer, ref returnLength, ref returnCode, ref ioErrorCode))
                return bRet;

            // The copy is clamped to the caller's buffer: a 600-byte reply into a 511-byte buffer
            // copies 511 bytes and reports outBufSize 511.
            int length = returnLength <= outBuffer.Length ? returnLength : outBuffer.Length;
            // returnCode is used as the start offset of the payload inside returnBuffer, not as a
            // status value.
            Array.Copy(returnBuffer, returnCode, outBuffer, 0, length);
            outBufSize = length;
            ioErrorCode = DB.NO_ERROR;
            bRet = true;
            return bRet;
        }

        public bool DoWriteTable(int inFunction, byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            bool bRet = false;

            // Also rejects a size larger than the array, such as a 4-byte array with inBufSize 6.
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
            {
                ioErrorCode = NULL_IN_BUFFER;
                return bRet;
            }

            int outBufSize = 0;
            // A local, zero-filled reply buffer is used because callers of this method get only
            // the success flag.
            byte[] outBuffer = new byte[511];
            // inCheck is false because the input was already validated above and the local output
            // buffer is never null.
            bRet = DoWriteTableEx(inFunction, inBuffer, inBufSize, outBuffer, ref outBufSize, ref ioErrorCode, false);
            if(inFunction == 42)
            {
                // For function 42, a nonzero second reply byte turns a completed exchange into
                // failure. If no reply bytes were copied, the byte is still zero and the check
                // passes.
                if (outBuffer[1] != 0)
                {
                    bRet = false;
                }
            }
            return bRet;
        }

        public bool DoWriteTableEx(int inFunction, byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode, bool inCheck)
        {
            bool bRet = false;
            // Validation runs only when inCheck is set, so callers that already validated skip it.
            if (inCheck && (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize))
            {
                ioErrorCode = NULL_IN_BUFFER;
                return bRet;
            }
            if (inCheck && (outBuffer == null || outBuffer.Length <= 0))
            {
                ioErrorCode = NULL_OUT_BUFFER;
                return false;
            }
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return bRet;

            // Layout is the function byte followed by the payload: function 13 with 7 bytes gives
            // an 8-byte array. The cast keeps only the low 8 bits of inFunction.
            byte[] setCmdArray = new byte[inBufSize + 1];
            setCmdArray[0] = (byte)inFunction;
            // Guards the copy when validation was skipped and no payload was supplied.
            if (inBuffer != null && 0 < inBufSize)
                Array.Copy(inBuffer, 0, setCmdArray, 1, inBufSize);
            byte[] theCommandArray;
            theCommandArray = CAGC1991.sWriteEncode(_Nodeid, NextPackNo, setCmdArray, _SAGC);
            if (!CheckCommandArray(theCommandArray, ref ioErrorCode))
                return bRet;

            // Do Talk
            int returnLength = 0;
            int returnCode = 0;
            byte[] returnBuffer;
            returnBuffer = _CommunicateTool.Talk(theCommandArray, 0, theCommandArray.Length, new CheckFunction(ACommunicateBase.GCU_CheckBuffer));

            if (!CheckTalkReadBuffer(returnBuffer, ref returnLength, ref returnCode, ref ioErrorCode))
                return bRet;

            // A reply with no payload still counts as success, with outBufSize set to 0.
            if (returnLength > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                int length = returnLength <= outBuffer.Length ? returnLength : outBuffer.Length;
                Array.Copy(returnBuffer, returnCode, outBuffer, 0, length);
                outBufSize = length;
            }
            else
                outBufSize = 0;
            ioErrorCode = DB.NO_ERROR;
            bRet = true;
            return bRet;
        }

        public bool DoSetMifareParameter(byte[] inBuffer, ref int ioErrorCode)
        {
            return DoSetMifareParameter(inBuffer, inBuffer.Length, ref ioErrorCode);
        }
        public bool DoSetMifareParameter(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Uses function 54, so it gets DoWriteTable's input validation.
            return DoWriteTable(54, inBuffer, inBufSize, ref ioErrorCode);
        }
    }
}
