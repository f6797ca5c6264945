/*
 * Adapts the NN960 command set to the RAC940. The constructor remaps the version, date-time,
 * flash, init and reader function codes. The memory methods switch to a 3-byte address with a
 * 1-byte length and RAC940 address ranges. DoSetFlash and DoGetFlash in the base route through the
 * overridden DoSetMemory and DoGetMemory with the remapped codes, so they pick up this layout.
 * Commands the device lacks, such as bulk add, single query and delete-all, report
 * UNSUPPORTED_FUNCTION without sending anything. The legal-card count is read from a fixed
 * position in the version reply.
 */
using System;
using CommLibrary;


namespace SDKLibrary.CommunicateTools
{
    public class CDeviceRAC940 : ADeviceBase960
    {
        #region Implementation of ADeviceBase960

        #region override from ADeviceBase960
        /// <summary>
        /// 读取系统参数
        /// </summary>
        /// <param name="outBuffer">缓存</param>
        /// <param name="ioOutBufSize">返回的数据的长度</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真 成功，假 失败</returns>
        public override bool DoGetSystemParameter(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // Reads the system parameters with function code 20 straight into outBuffer.
            return this.DoRWRead(20,
                outBuffer, ref outBufSize, ref ioErrorCode);
        }

        /// <summary>
        /// 设置系统参数
        /// </summary>
        /// <param name="inBuffer">缓存</param>
        /// <param name="inBufSize">写入数据的长度</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真 成功，假 失败</returns>
        public override bool DoSetSystemParameter(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Fails at once with UNSUPPORTED_FUNCTION and sends nothing; every override from here
            // through DoPxF_QueryCard does the same.
            ioErrorCode = ADeviceBase.UNSUPPORTED_FUNCTION;
            return false;
        }

        /// <summary>
        /// 指令21 多卡增加
        /// </summary>
        /// <param name="inBuffer">卡片数组 </param>
        /// <param name="inBufSize">信息长度</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public override bool DoMultiAddCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            ioErrorCode = ADeviceBase.UNSUPPORTED_FUNCTION;
            return false;
        }

        /// <summary>
        /// 指令21 多卡增加
        /// </summary>
        /// <param name="inBuffer">卡片数组 </param>
        /// <param name="inBufSize">信息长度</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public override bool DoMultiAddCard39(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            ioErrorCode = ADeviceBase.UNSUPPORTED_FUNCTION;
            return false;
        }
        
        /// <summary>
        /// 指令22 单卡查询 输入查询卡号 返回卡片信息
        /// format : 5bytes 写入查询的卡号（卡片内码）
        /// </summary>
        /// <param name="inBuffer">查询卡片内码 </param>
        /// <param name="inBufSize">信息长度</param>
        /// <param name="outBuffer">缓冲区</param>
        /// <param name="outBufSize">实际读取字节数 [0 ~ inLength]</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public override bool DoSingleQueryCard(byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            ioErrorCode = ADeviceBase.UNSUPPORTED_FUNCTION;
            return false;
        }

        /// <summary>
        /// 指令12 多卡挂失 挂失所有的卡
        /// format : 0×00 写入固定 "0×00"
        /// </summary>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public override bool DoAllDeleteCard(ref int ioErrorCode)
        {
            ioErrorCode = ADeviceBase.UNSUPPORTED_FUNCTION;
            return false;
        }

        public override bool DoPxF_QueryCard(byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            ioErrorCode = ADeviceBase.UNSUPPORTED_FUNCTION;
            return false;
        }

        #endregion


        /// <summary>
        /// 指令05 单卡增加 增 修改卡片
        /// format : 5bytes 卡片内码+2 bytes 权值值数量+？权值值【权值值最多30个】
        /// </summary>
        /// <param name="inBuffer">[权值字+n 内码信息]</param>
        /// <param name="inBufSize">信息长度 数组大小不能超过33</param>
        /// <param name="ioErrorCode">错误代码</param>
        /// <returns>真：成功；假：失败。</returns>
        public bool DoSingleAddCard(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Sends the card record unchanged under function code 5.
            return this.DoRWWrite(
                    5,
                    inBuffer, inBufSize, ref ioErrorCode, true);
        }

        public bool DoGetMifareParameter(byte[] inBuffer,byte[] outBuffer,ref int outBufSize, ref int ioErrorCode)
        {
            // Reads with function code 55 into outBuffer.
            return DoRWRead(55, outBuffer, ref outBufSize, ref ioErrorCode);
        }
        /// <summary>
        /// Needs a version reply of at least 20 bytes and takes offsets 16 to 19 as a little-endian
        /// count; 10 27 00 00 gives 10000. Unlike the base, there is no 940 fallback and no 20000
        /// cap.
        /// </summary>
        public override bool DoGetLegalCardAmount(ref int outAmount, ref int ioErrorCode)
        {
            int tBufSize = 24;
            byte[] tBuffer = new byte[tBufSize];
            if( !this.DoGetVersion(tBuffer,ref tBufSize,ref ioErrorCode))
                return false;
            if (tBufSize < 20)
            {
                ioErrorCode = ERROR_READ_BUFFER_LENGTH;
                return false;
            }
            outAmount = tBuffer[19];
            outAmount = outAmount << 8;
            outAmount = outAmount + tBuffer[18];
            outAmount = outAmount << 8;
            outAmount = outAmount + tBuffer[17];
            outAmount = outAmount << 8;
            outAmount = outAmount + tBuffer[16];
            return true;
        }

        protected override bool DoSetMemory(int inFunction, int inAdderss, byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            if (inBuffer == null || inBuffer.Length <= 0 || inBufSize <= 0 || inBuffer.Length < inBufSize)
            {
                ioErrorCode = ADeviceBase.NULL_IN_BUFFER;
                return false;
            }

            // The RAC940 write window is 0x14 to 0xEE3, with 1 to 256 bytes. The header is a
            // 3-byte little-endian address and then one length byte, so 256 is sent as 0x00.
            // Example: address 0x0100 with 16 bytes gives 00 01 00 10.
            if (inAdderss < 0x0014 || inAdderss > 0x0ee3)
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
            tBuffer[3] = (byte)(inBufSize & 0xff);
            Array.Copy(inBuffer, 0, tBuffer, 4, inBufSize);
            return this.DoRWWrite(inFunction, tBuffer, tBuffer.Length, ref ioErrorCode, true);
        }
        protected override bool DoGetMemory(int inFunction, int inAdderss, int inLength, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // Reads allow addresses up to 0x7FFFF, which needs the third address byte: 0x7FFFF
            // goes out as FF FF 07. A single length byte follows (1 to 256, with 256 sent as
            // 0x00).
            if (inAdderss < 0x0000 || inAdderss > 0x7ffff)
            {
                ioErrorCode = ADeviceBase.ERROR_READ_MEMORY_ADDRESS;
                return false;
            }

            if (inLength <= 0 || inLength > 0x0100)
            {
                ioErrorCode = ADeviceBase.ERROR_READ_MEMORY_LENGTH;
                return false;
            }

            byte[] tInLen = new byte[4];
            tInLen[0] = (byte)(inAdderss & 0x00ff);
            tInLen[1] = (byte)((inAdderss & 0xff00) >> 8);
            tInLen[2] = (byte)((inAdderss & 0xff0000) >> 16);
            tInLen[3] = (byte)(inLength & 0xff);

            return this.DoReadWrite(inFunction, tInLen, tInLen.Length, outBuffer, ref outBufSize, ref ioErrorCode, true);
        }
        
        #endregion

        #region ctor

        /// <summary>
        /// All setup happens in Initialize, so the command codes are remapped before any other
        /// method of the instance can run.
        /// </summary>
        public CDeviceRAC940(ICommunicate inCommunicate, int inNodeid, byte[] inSAGC)
        {
            this.Initialize(inCommunicate, inNodeid, inSAGC);
        }

        /// <summary>
        /// Runs TerminateBase when the object is finalized.
        /// </summary>
        ~CDeviceRAC940()
        {
            this.Terminate();
        }

        #endregion

        #region private methods

        private void Initialize(ICommunicate inCommunicate, int inNodeid, byte[] inSAGC)
        {
            this.InitializeBase(inCommunicate, inNodeid);
            // A null inSAGC is replaced by EMPTY_SAGC.
            if (inSAGC == null)
                this.SAGC = EMPTY_SAGC;
            else
                this.SAGC = inSAGC;
            // Overwrites the base function codes after InitializeBase, so these RAC940 values are
            // the ones later commands use; SetFlash 8 and GetFlash 7 feed DoSetFlash and
            // DoGetFlash.
            this.mCommand_GetVersion = 0x01;
            this.mCommand_GetDateTime = 0x02;
            this.mCommand_SetDateTime = 0x03;
            this.mCommand_GetFlash = 0x07;
            this.mCommand_SetFlash = 0x08;
            this.mCommand_Init = 0x09;
            this.mCommand_SetMifareReader = 54; //0x36
        }

        private void Terminate()
        {
            this.TerminateBase();
        }
        #endregion
    }
}
