/*
 * Adds a general request path on top of the reply validation inherited from AUniversalBase. DoCMD
 * builds a payload from a function code plus optional parameter bytes and encodes it with a main
 * command code. It then exchanges the packet through the communicate tool, with retries, and
 * returns the validated data area. The protected fields hold main command values 0x20 to 0x25 for
 * derived classes.
 */
using System;
using System.Threading;

namespace SDKLibrary.CommunicateTools
{
    public abstract class AUniversalBaseCmd : AUniversalBase
    {
        protected int mCommand_System = 0x20;
        protected int mCommand_BasicParam = 0x21;
        protected int mCommand_Auth = 0x22;
        protected int mCommand_DoorAdv = 0x23;
        protected int mCommand_Event = 0x24;
        protected int mCommand_Att = 0x25;
        /// <summary>
        /// C/S模式通用命令，借以实现更为简洁的命令调用模式
        /// </summary>
        /// <param name="inMain">主命令代码</param>
        /// <param name="inFunction">子命令代码</param>
        /// <param name="inBuffer">需要传递的参数</param>
        /// <param name="inBufSize">入参长度（如果inBuffer的length长度与实际不符，请指定明确的值）</param>
        /// <param name="outBuffer">执行命令到得到的返回值</param>
        /// <param name="outBufSize">出参长度（req： 不为空）</param>
        /// <param name="ioErrorCode">执行失败的时候返回错误代码</param>
        /// <returns>如执行失败，通过错误代码ioErrorCode的值获得失败的原因，throw可能引发的异常信息</returns>
        /// <exception cref="System.Exception">可能的错误有：ICommunicate对象为空，传入参数不符合要求通讯异常（access、timeout、crc）</exception>
        public bool DoCMD(int inMain, int inFunction, byte[] inBuffer, int inBufSize, ref byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            bool rtnResult = false;
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return rtnResult;
            byte[] cmdBuffer = null;
            // The payload is the function byte followed by at most min(inBufSize, inBuffer.Length)
            // parameter bytes. For example, function 0x05 with a 4-byte inBuffer and inBufSize 10
            // gives 5 bytes.
            if (inBuffer != null && inBuffer.Length > 0 && inBufSize > 0)
            {
                int tempSize = (inBufSize <= inBuffer.Length ? inBufSize : inBuffer.Length);
                cmdBuffer = new byte[tempSize + 1];
                Array.Copy(inBuffer, 0, cmdBuffer, 1, tempSize);
            }
            else
            {
                cmdBuffer = new byte[1];
            }
            cmdBuffer[0] = (byte)inFunction;
            int Times = 0;
            int dataLength = 0;
            int dataOffset = 0;
            byte[] readBuffer = null;
            do
            {
                // Makes up to three attempts, one second apart, and re-encodes with a new packet
                // number each time. Only a missing or empty reply causes a retry; any other
                // failure, including a command that is too short, ends the loop.
                if (Times > 0) Thread.Sleep(1000);
                Times++;
                byte[] WriteBuffer = CAGC1991.sUniEncode(_Nodeid, Convert.ToByte(inMain), NextPackNo, cmdBuffer);
                if (CheckCommandArray(WriteBuffer, ref ioErrorCode))
                {
                    readBuffer = _CommunicateTool.Talk(WriteBuffer, 0, WriteBuffer.Length, new CheckFunction(GCU_CheckBuffer));
                    rtnResult = CheckTalkReadBuffer(readBuffer, ref dataLength, ref dataOffset, ref ioErrorCode);
                }
            } while (!rtnResult && ioErrorCode == (int)DRAROMEX_SDK_RESULT.ERROR_NULL_READ_BUFFER && Times < 3);
            if (!rtnResult)
            {
                outBufSize = 0;
                return rtnResult;
            }
            // outBuffer is resized to exactly dataLength and filled completely. outBufSize,
            // however, reports the smaller of dataLength and the array's original length. A null
            // or empty outBuffer still succeeds, with size 0.
            if (dataLength > 0 && outBuffer != null && outBuffer.Length > 0)
            {
                int tempBufSize = (dataLength <= outBuffer.Length ? dataLength : outBuffer.Length);
                Array.Resize<byte>(ref outBuffer, dataLength);
                Array.Copy(readBuffer, dataOffset, outBuffer, 0, dataLength);
                outBufSize = tempBufSize;
            }
            else outBufSize = 0;
            ioErrorCode = (int)DRAROMEX_SDK_RESULT.SUCCESS;
            rtnResult = true;
            return rtnResult;
        }
        /// <summary>
        /// 设置机器时间  
        /// </summary>
        /// <param name="sDateTime">时间格式yyyy-MM-dd hh:mm:ss</param>
        public void DoSetDateTime(string sDateTime)
        {
            string strBuffer = string.Empty;
        }
    }
}
