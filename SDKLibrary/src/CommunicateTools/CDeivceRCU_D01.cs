namespace SDKLibrary.CommunicateTools
{
	/// <summary>
	/// CDeivceRCU_D01 = class( 設備包 2009/09/09 )
	/// <para>1.0 Alpha 版</para>
	/// <para>說明:實作所有RCU的table functions的動作機制</para>
	/// <para>history:2009/09/09定稿</para>
	/// </summary>
    public class CDeivceRCU_D01 : ADeviceBaseRCU
    {
        /// <summary>
        /// 初始化新物件
        /// </summary>
        /// <param name="inCommunicate">實體化的ICommunicate 通訊方式</param>
        /// <param name="inNodeid">node id</param>
        public CDeivceRCU_D01(ICommunicate inCommunicate, int inNodeid)
        {
            // The node id passed here goes into every command packet this instance builds.
            Initialize(inCommunicate, inNodeid);
        }

        /// <summary>
        ///  Finalizes an instance of the CDeivceRCU_D01 class.
        /// </summary>
        ~CDeivceRCU_D01()
        {
            // The finalizer releases the base resources, so it runs on the finalizer thread at a
            // time the GC chooses.
            Terminate();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize(ICommunicate inCommunicate, int inNodeid)
        {
            base.InitializeBase(inCommunicate, inNodeid);
        }


        /// <summary>
        /// 釋放所有的物件
        /// </summary>
        private void Terminate()
        {
            base.TerminateBase();
        }


        /*====================================================================================
         * Read from Draromex852
         ====================================================================================*/

        /// <summary>
        /// read date time
        /// </summary>
        /// <param name="outBuffer">[out] output context buffer</param>
        /// <param name="outBufSize">[out] output context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public override bool DoGetDateTime(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // Table 1 is read here and written by DoSetDateTime, which uses the same code.
            return DoReadTable(1, outBuffer, ref outBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// read HistBadge
        /// </summary>
        /// <param name="outBuffer">[out] output context buffer</param>
        /// <param name="outBufSize">[out] output context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoGetHistBadge(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(2, outBuffer, ref outBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// read Relay Status
        /// </summary>
        /// <param name="outBuffer">[out] output context buffer</param>
        /// <param name="outBufSize">[out] output context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoGetRelayStatus(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(3, outBuffer, ref outBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// read machine Status
        /// </summary>
        /// <param name="outBuffer">[out] output context buffer</param>
        /// <param name="outBufSize">[out] output context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoGetStatus(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(4, outBuffer, ref outBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// read machine version
        /// </summary>
        /// <param name="outBuffer">[out] output context buffer</param>
        /// <param name="outBufSize">[out] output context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoGetVersion(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            return DoReadTable(5, outBuffer, ref outBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// read machine EE Data
        /// </summary>
        /// <param name="outBuffer">[out] output context buffer</param>
        /// <param name="outBufSize">[out] output context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoGetEE_Data(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode)
        {
            // Read codes 1 to 6 map one to one onto tables, while EE data is written with 11, 12
            // and 13.
            return DoReadTable(6, outBuffer, ref outBufSize, ref ioErrorCode);
        }




        /*====================================================================================
         * Write to Draromex852
         ====================================================================================*/

        /// <summary>
        /// set date time
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public override bool DoSetDateTime(byte[] inBuffer, ref int ioErrorCode)
        {
            // A null inBuffer throws on .Length here, before any validation returns an error code.
            return DoSetDateTime(inBuffer, inBuffer.Length, ref ioErrorCode);
        }


        /// <summary>
        /// set date time
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="inBufSize">[in] input context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoSetDateTime(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Only the first inBufSize bytes are sent; a size larger than the array fails with
            // NULL_IN_BUFFER.
            return DoWriteTable(1, inBuffer, inBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// delete Hist Badge
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoDeleteHistBadge(byte[] inBuffer, ref int ioErrorCode)
        {
            // Deleting goes through a write to table 2, the same table that DoGetHistBadge reads.
            return DoDeleteHistBadge(inBuffer, inBuffer.Length, ref ioErrorCode);
        }


        /// <summary>
        /// delete Hist Badge
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="inBufSize">[in] input context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoDeleteHistBadge(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            return DoWriteTable(2, inBuffer, inBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// set relay status
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoSetRelayStatus(byte[] inBuffer, ref int ioErrorCode)
        {
            // A null inBuffer throws here rather than setting ioErrorCode.
            return DoSetRelayStatus(inBuffer, inBuffer.Length, ref ioErrorCode);
        }


        /// <summary>
        /// set relay status
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="inBufSize">[in] input context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoSetRelayStatus(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Writes to table 3, the table DoGetRelayStatus reads.
            return DoWriteTable(3, inBuffer, inBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// set EC status
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoSetStatus(byte[] inBuffer, ref int ioErrorCode)
        {
            // A null inBuffer throws here rather than setting ioErrorCode.
            return DoSetStatus(inBuffer, inBuffer.Length, ref ioErrorCode);
        }


        /// <summary>
        /// set EE status
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="inBufSize">[in] input context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoSetStatus(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Writes to table 4, the table DoGetStatus reads.
            return DoWriteTable(4, inBuffer, inBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// set EE Point
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoSetEE_Point(byte[] inBuffer, ref int ioErrorCode)
        {
            // A null inBuffer throws here rather than setting ioErrorCode.
            return DoSetEE_Point(inBuffer, inBuffer.Length, ref ioErrorCode);
        }


        /// <summary>
        /// set EE Point
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="inBufSize">[in] input context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoSetEE_Point(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Uses code 11, not one of the read codes 1 to 6.
            return DoWriteTable(11, inBuffer, inBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// set EE Data
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoSetEE_Data(byte[] inBuffer, ref int ioErrorCode)
        {
            // A null inBuffer throws here rather than setting ioErrorCode.
            return DoSetEE_Data(inBuffer, inBuffer.Length, ref ioErrorCode);
        }


        /// <summary>
        /// set EE Data
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="inBufSize">[in] input context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoSetEE_Data(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Stored data is written with code 12 but read back with code 6 through DoGetEE_Data.
            return DoWriteTable(12, inBuffer, inBufSize, ref ioErrorCode);
        }


        /// <summary>
        /// clear EE Data
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoClearEE_Data(byte[] inBuffer, ref int ioErrorCode)
        {
            // A null inBuffer throws here rather than setting ioErrorCode.
            return DoClearEE_Data(inBuffer, inBuffer.Length, ref ioErrorCode);
        }


        /// <summary>
        /// clear EE Data
        /// </summary>
        /// <param name="inBuffer">[in] input context buffer</param>
        /// <param name="inBufSize">[in] input context buffer size</param>
        /// <param name="ioErrorCode">[out] error code if function return false</param>
        /// <returns>be true if the function success, else return false</returns>
        public bool DoClearEE_Data(byte[] inBuffer, int inBufSize, ref int ioErrorCode)
        {
            // Clearing still needs at least one payload byte, because DoWriteTable refuses an
            // empty buffer.
            return DoWriteTable(13, inBuffer, inBufSize, ref ioErrorCode);
        }

    }

}
