/*
 * Talks to a device over the attached communicate tool using framed request/reply packets, and
 * checks each reply before any of its data is used. Reboot and polling requests go out through
 * Talk with GCU_CheckBuffer. Each reply then passes through CheckTalkReadBuffer, which returns the
 * offset and length of the data area, and callers read that area from the same reply array.
 * Polling can also run asynchronously: BeginPolling starts _PollingJob and EndPolling collects its
 * success flag and data size. Results come back both as a bool and as a DRAROMEX_SDK_RESULT code
 * in ioErrorCode.
 */
using System;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 通用协议控制器的抽象类，提供通信机制库所需的通用协议连接控制器的基础能力。
    /// </summary>
    public abstract class AUniversalBase : ADraromexBase
    {
        /// <summary>
        /// Started by BeginPolling and finished by EndPolling. TerminateBase sets it to null after
        /// base teardown, so polling calls belong between initialization and termination.
        /// </summary>
        protected PollingJob _PollingJob;
        /// <summary>
        /// 创建通用控制器的实例
        /// </summary>
        protected override void InitializeBase(ICommunicate inCommunicate, int inNodeid)
        {
            base.InitializeBase(inCommunicate, inNodeid);
        }

        /// <summary>
        /// 释放通用控制器的实例
        /// </summary>
        protected override void TerminateBase()
        {
            base.TerminateBase();

            _PollingJob = null;
        }

        /// <summary>
        /// 以异步方式到机器读取记录。
        /// </summary>
        /// <param name="inLastIndex">上一次获取的记录索引</param>
        /// <param name="outBuffer">用于返回记录数据的byte数组，此byte数组需要预先分配空间。请给个大一些的buffer，一般&lt; 1024，不同的产品，可能有区别，具体请联系我们客服人员。</param>
        /// <param name="callback">当执行指令后的回调函数</param>
        /// <param name="state">回调函数的参数</param>
        /// <returns>可以等待异步操作结束</returns>
        /// <exception cref="System.Exception">CommunicateTool对象尚未挂载，或者与通用模式机器的通讯不正确时出现例外</exception>
        public IAsyncResult BeginPolling(int inLastIndex, byte[] outBuffer, AsyncCallback callback, object state)
        {
            try
            {
                int outBufferSize = 0;

                // The local size passed here is not read afterwards. The real data length comes
                // back through EndPolling's outBufSize, and outBuffer is filled by the job, so the
                // caller must keep it until EndPolling returns.
                return _PollingJob.BeginInvoke(inLastIndex, outBuffer, ref outBufferSize, callback, state);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 等待异步操作结果，以bool的方式返回操作是否成功。
        /// </summary>
        /// <param name="outBufSize">得到buffer中数据长度</param>
        /// <param name="asyncResult">异步操作抽象类的实例</param>
        /// <returns>操作成功返回true,失败返回false</returns>
        /// <exception cref="System.Exception">可能的错误有：线程取消，线程未响应，某些参数值为空</exception>
        public bool EndPolling(ref int outBufSize, IAsyncResult asyncResult)
        {
            if (asyncResult == null)
                throw new Exception("Arggument asyncResult can't be NULL");

            try
            {
                // Blocks until the job finishes, then copies its size result into outBufSize and
                // returns its success flag.
                return _PollingJob.EndInvoke(ref outBufSize, asyncResult);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 设备重启命令
        /// </summary>
        /// <param name="ioErrorCode">所有的错误码,通过此变量输出</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool DoReboot(ref int ioErrorCode)
        {
            // Fails early, with the code set by CheckCommunicateTool, before any packet is built
            // or a packet number is consumed.
            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return false;
            // Each command takes a fresh NextPackNo. The reboot reply carries nothing the caller
            // needs, so only its validity decides success.
            byte[] cmdBuffer = CAGC1991.sRebootEncode(_Nodeid, NextPackNo, _SAGC);
            int dataLength = 0;
            int dataOffset = 0;
            byte[] readBuffer = _CommunicateTool.Talk(cmdBuffer, 0, cmdBuffer.Length, new CheckFunction(GCU_CheckBuffer));
            if (!CheckTalkReadBuffer(readBuffer, ref dataLength, ref dataOffset, ref ioErrorCode))
                return false;
            else
            {
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.SUCCESS;
                return true;
            }
        }
        /// <summary>
        /// 执行轮询命令
        /// 仅限与AUniversalBase派生类使用的私有成员函数
        /// </summary>
        /// <param name="inCmdArray">组包后的命令字(流)</param>
        /// <param name="outBuffer">从机返回的轮询包缓冲区</param>
        /// <param name="ioErrorCode">错误码,只有当主控制器,我方设备离线,无响应的情况下,抛出通讯层接口无返回包的错误,默认返回错误代码</param>
        /// <returns>成功返回true,失败返回false,判断错误代码错误码</returns>
        protected bool DoPollingCmd(byte[] inCmdArray, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            bool rtnResult;
            rtnResult = false;
            // The checks run in a fixed order: output buffer, then communicate tool, then command
            // length. An empty outBuffer is therefore reported even when no tool is attached.
            if (outBuffer == null || outBuffer.Length == 0)
            {
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_NULL_OUT_BUFFER;
                return rtnResult;
            }

            if (!CheckCommunicateTool(_CommunicateTool, ref ioErrorCode))
                return rtnResult;
            if (!CheckCommandArray(inCmdArray, ref ioErrorCode))
                return rtnResult;
            int dataLength = 0;
            int dataOffset = 0;
            byte[] readBuffer = _CommunicateTool.Talk(inCmdArray, 0, inCmdArray.Length, new CheckFunction(GCU_CheckBuffer));
            if (!CheckTalkReadBuffer(readBuffer, ref dataLength, ref dataOffset, ref ioErrorCode))
                return rtnResult;
            // The first data byte must be at least 1 for a record to be present. A zero yields
            // FAULT_WITHOUT_POLLING_RECORD and leaves outBuffer and outBufSize unchanged.
            if (readBuffer[dataOffset] >= 1)
            {
                // The copy is cut to the caller's buffer. For example, 300 data bytes into a
                // 256-byte outBuffer copies 256 bytes and reports 256.
                int outTempBufSize = (dataLength <= outBuffer.Length ? dataLength : outBuffer.Length);
                Array.Copy(readBuffer, dataOffset, outBuffer, 0, outTempBufSize);
                outBufSize = outTempBufSize;
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.SUCCESS;
                rtnResult = true;
            }
            else
            {
                rtnResult = false;
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.FAULT_WITHOUT_POLLING_RECORD;
            }
            return rtnResult;
        }

        /// <summary>
        /// 核查命令是否正确
        /// </summary>
        /// <param name="inCmdArray">要下传的命令</param>
        /// <param name="ioErrorCode">错误时反馈错误码</param>
        /// <returns>正确true 错误false</returns>
        protected static bool CheckCommandArray(byte[] inCmdArray, ref int ioErrorCode)
        {
            // Any encoded command shorter than 13 bytes is rejected with the same code as a null
            // command.
            if (inCmdArray == null || inCmdArray.Length < 13)
            {
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_NULL_COMMAND_BUFFER;
                return false;
            }
            ioErrorCode = (int)DRAROMEX_SDK_RESULT.SUCCESS;
            return true;
        }

        /// <summary>
        /// 读写通讯层封装后验证数据包正确与否
        /// </summary>
        /// <param name="inReadBuffer">读通讯数据块</param>
        /// <param name="outDataLength">数据区域长度</param>
        /// <param name="outDataOffset">数据区域偏移</param>
        /// <param name="ioErrorCode">错误时反馈错误码</param>
        /// <returns>结果成功返回true,失败返回false</returns>
        protected static bool CheckTalkReadBuffer(byte[] inReadBuffer, ref int outDataLength, ref int outDataOffset, ref int ioErrorCode)
        {
            // A valid reply is at least 14 bytes long, starts with 0x91 and ends with 0x03. The
            // two bytes before the end hold the CRC16, low byte first.
            if (inReadBuffer == null || inReadBuffer.Length == 0)
            {
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_NULL_READ_BUFFER;
                return false;
            }
            if (inReadBuffer.Length < 14)
            {
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_READ_BUFFER_LENGTH;
                return false;
            }

            if (inReadBuffer[0] != 0x91 || inReadBuffer[inReadBuffer.Length - 1] != 0x03)
            {
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_READ_BUFFER_END_CHAR;
                return false;
            }
            //解码
            byte[] codeBuffer = new byte[3];
            // Bytes 3 to 5 arrive encoded. DecryptionAgentCode recovers them using byte 1 and both
            // CRC bytes.
            Array.Copy(inReadBuffer, 3, codeBuffer, 0, codeBuffer.Length);
            byte[] dAgentCode = CAGC1991.DecryptionAgentCode(codeBuffer, inReadBuffer[1], inReadBuffer[inReadBuffer.Length - 3], inReadBuffer[inReadBuffer.Length - 2]);
            if (dAgentCode == null || dAgentCode.Length < 3)
            {
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_READ_BUFFER_AGENG_CODE;
                return false;
            }
            //在做CRC16校验时临时恢复解码之前的数据
            byte oldAgentCodeLSB1 = inReadBuffer[3];
            // The decoded bytes are written in reverse order over positions 3 to 5 because the CRC
            // covers the decoded form. The received bytes are put back before the comparison, so
            // the caller's array is left as it arrived whatever the outcome.
            inReadBuffer[3] = dAgentCode[2];
            byte oldAgentCodeLSB2 = inReadBuffer[4];
            inReadBuffer[4] = dAgentCode[1];
            byte oldAgentCodeLSB3 = inReadBuffer[5];
            inReadBuffer[5] = dAgentCode[0];
            //作校验
            int inCRC16 = inReadBuffer[inReadBuffer.Length - 2];
            // The stored CRC is little-endian: 0x34 at Length-3 and 0x12 at Length-2 give 0x1234.
            // It is compared with the CRC16 of every byte before those two.
            inCRC16 = (inCRC16 << 8) + inReadBuffer[inReadBuffer.Length - 3];
            int genCRC16 = CRC16.GenCRC16(inReadBuffer, inReadBuffer.Length - 3);
            //复原解码前数据
            inReadBuffer[3] = oldAgentCodeLSB1;
            inReadBuffer[4] = oldAgentCodeLSB2;
            inReadBuffer[5] = oldAgentCodeLSB3;
            if (inCRC16 != genCRC16)
            {
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_READ_BUFFER_CRC16;
                return false;
            }
            //判断参数回复的状态
            switch (inReadBuffer[7] & 0x7F)
            {
                case 0x00://命令正确，继续分析数据包长度
                    {
                        break;
                    }
                case 0x01://通讯层个别错误
                    ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_READ_BUFFER_CODE_01;
                    return false;
                case 0x02://尾端CRC错误
                    ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_WRITE_BUFFER_CRC16;
                    return false;
                case 0x03:
                    ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_WRITE_BUFFER_COMMAND;
                    return false;
                default:
                    ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_READ_BUFFER_CODE_04;
                    return false;
            }
            //分析数据包长度
            int lDataLength = inReadBuffer[8];
            int lParamLength = 0;
            int dataLength = 0;
            int dataOffset = 0;
            if (inReadBuffer[9] != 0x00)
            {
                dataLength = inReadBuffer[9];
                lParamLength = (byte)dataLength ^ 0xFF;
                dataOffset = 10;
            }
            else
            {
                int dataLenL = inReadBuffer[10];
                int dataLenH = inReadBuffer[11];
                dataLength = dataLenH << 8 | dataLenL;
                lParamLength = (byte)(dataLenL ^ dataLenH ^ 0xFF);
                dataOffset = 12;
            }
            if (lDataLength != lParamLength)
            {
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_READ_BUFFER_LENGTH_BCC;
                return false;
            }
            // The data must fit before the three trailing bytes, which are CRC low, CRC high and
            // 0x03.
            if (dataLength > inReadBuffer.Length - 3 - dataOffset)
            {
                ioErrorCode = (int)DRAROMEX_SDK_RESULT.ERROR_READ_BUFFER_LENGTH;
                return false;
            }
            outDataLength = dataLength;
            outDataOffset = dataOffset;
            ioErrorCode = (int)DRAROMEX_SDK_RESULT.SUCCESS;
            return true;
        }
        /// <summary>
        /// 读写通讯层封装后验证数据包正确与否 
        /// </summary>
        /// <param name="inReadBuffer">读通讯数据块</param>
        /// <param name="ioErrorCode">错误时反馈错误码</param>
        /// <returns>结果成功返回true,失败返回false</returns>
        public static bool CheckTalkReadBuffer(byte[] inReadBuffer, ref int ioErrorCode)
        {
            int outDataLength = 0;
            int outDataOffset = 0;
            // Runs the same validation for callers that need only the verdict and not the position
            // of the data.
            return CheckTalkReadBuffer(inReadBuffer, ref outDataLength, ref outDataOffset, ref ioErrorCode);
        }

    }
}
