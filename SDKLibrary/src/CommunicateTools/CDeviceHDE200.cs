/*
 * Adapts the AGC device for HDE200 units. The base constructor first stores clHamsInfo.cAgentCode
 * as SAGC, and Initialize then replaces it with EMPTY_SAGC, so the order of these two steps
 * decides the final value. The system-parameter and anti-theft operations fail at once with
 * UNSUPPORTED_FUNCTION without touching the channel. One added read fetches the hardware settings.
 */
using System;
using CommLibrary;
namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 處理 HDE200 用之器材
    /// </summary>
    public class CDeviceHDE200 : CDeviceAGC
    {
        #region [Object Constructor]
        public CDeviceHDE200(ICommunicate inCommunicate, int inNodeid)
            : base(inCommunicate, inNodeid)
        {
            // Must run after the base constructor, which has already set SAGC to the agent code;
            // this overwrite is what leaves the HDE200 with the empty value.
            Initialize();
        }
        #endregion

        #region [Object Initiate Function]

        private void Initialize()
        {
            //.1 HDE200 不需要 clHamsInfo.cAgentCode
            this.SAGC = EMPTY_SAGC;
        }

        #endregion

        #region [Public Function]

        /// <summary>
        /// 取得讀卡器系統參數(HDE200 不支援)
        /// </summary>
        public override bool DoGetSystemParameter(byte[] outBuffer
                                                , ref int outBufSize
                                                , ref int ioErrorCode)
        {
            // Callers must check both the false return and ioErrorCode; neither outBuffer nor
            // outBufSize is written, so the size keeps whatever the caller passed in.
            ioErrorCode = ADraromexBase.UNSUPPORTED_FUNCTION;
            return false;
        }

        /// <summary>
        /// 設定讀卡器系統參數(HDE200 不支援)
        /// </summary>
        public override bool DoSetSystemParameter(byte[] inBuffer
                                                , int inBufSize
                                                , ref int ioErrorCode)
        {
            ioErrorCode = ADraromexBase.UNSUPPORTED_FUNCTION;
            return false;
        }

        /// <summary>
        /// 設定防盜/一般模式(HDE200 不支援)
        /// </summary>
        public override bool DoSetAntiActivate(int inMode, ref int ioErrorCode)
        {
            ioErrorCode = ADraromexBase.UNSUPPORTED_FUNCTION;
            return false;
        }

        /// <summary>
        /// 取得防盜狀態(HDE200 不支援)
        /// </summary>
        public override bool DoGetAntiStatus(ref int outMode, ref int ioErrorCode)
        {
            ioErrorCode = ADraromexBase.UNSUPPORTED_FUNCTION;
            return false;
        }

        /// <summary>
        /// 取得系統模式及顯示圖案(HDE200 不支援)
        /// </summary>
        public override bool DoGetAntiStatusByCard(int inMode
                                                , byte[] outBuffer
                                                , ref int outBufSize
                                                , ref int ioErrorCode)
        {
            ioErrorCode = ADraromexBase.UNSUPPORTED_FUNCTION;
            return false;
        }

        /// <summary>
        /// 取得硬體設定
        /// </summary>
        public bool DoGetHardKey(byte[] outBuffer
                                , ref int outBufSize
                                , ref int ioErrorCode)
        {
            // Delegates to the inherited DoRWRead with command code 0x1C; the buffer contents,
            // size and error code come from that call unchanged.
            return DoRWRead((byte)0x1C, outBuffer, ref outBufSize, ref ioErrorCode);
        }

        #endregion
    }
}
