using System;

namespace SDKLibrary.CommunicateTools {
    /// <summary>
    /// ACS通訊協定定義
    /// </summary>
    public interface IDeviceAGC {
        /// <summary>
        /// 取得/設定 設備代號(編號)
        /// </summary>
        int Nodeid { get; set; }
        /// <summary>
        /// SAGC碼
        /// </summary>
        byte[] SAGC { set; }
        /// <summary>
        /// 取得 最後一次錯誤代碼
        /// </summary>
        int LaseErrorCode { get; }
        /// <summary>
        /// 點對點呼叫的介面
        /// </summary>
        ICommunicate CommunicateTool { set; }
        /// <summary>
        /// 輪詢作業
        /// </summary>
        /// <param name="inLastIndex"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoPolling(int inLastIndex, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 以非同步作輪詢
        /// </summary>
        /// <param name="inLastIndex"></param>
        /// <param name="outBuffer"></param>
        /// <param name="callback"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        IAsyncResult BeginPolling(int inLastIndex, byte[] outBuffer, AsyncCallback callback, object state);
        /// <summary>
        /// 取得輪詢結果
        /// </summary>
        /// <param name="outBufSize"></param>
        /// <param name="asyncResult"></param>
        /// <returns></returns>
        bool EndPolling(ref int outBufSize, IAsyncResult asyncResult);
        /// <summary>
        /// 做讀寫
        /// </summary>
        /// <param name="inFunction"></param>
        /// <param name="inBuffer"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoReadWrite(int inFunction, byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 做讀寫
        /// </summary>
        /// <param name="inFunction"></param>
        /// <param name="inBuffer"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoReadWrite(int inFunction, byte[] inBuffer, ref byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 取得系統參數
        /// </summary>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetSystemParameter(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 設定系統參數
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSetSystemParameter(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="inMode"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoInit(int inMode, ref int ioErrorCode);
        /// <summary>
        /// 取得版本
        /// </summary>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetVersion(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 增加卡片(需帶放行條件)
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoMultiAddCard(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// 刪除卡片
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSingleDeleteCard(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// 查詢卡片
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSingleQueryCard(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 刪除全部卡片
        /// </summary>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoAllDeleteCard(ref int ioErrorCode);
        /// <summary>
        /// 透過通訊發送參數設定
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSetTable(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// 取得設定參數
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetTable(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 設定資料(RAM)
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSetDataByAddress(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// 取得資料(RAM)
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetDataByAddress(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 設定參數(Flash)
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSetParameter(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// 取得參數(Flash)
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetParameter(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 設定Polling ID
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSetPollingID(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// 取得Polling ID
        /// </summary>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetPollingID(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 設定Polling time out
        /// </summary>
        /// <param name="inTimeOut"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSetPollingIDTimeOut(int inTimeOut, ref int ioErrorCode);
        /// <summary>
        /// 取得Polling time out
        /// </summary>
        /// <param name="outTimeOut"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetPollingIDTimeOut(ref int outTimeOut, ref int ioErrorCode);
        /// <summary>
        /// 取得存活設備
        /// </summary>
        /// <param name="inStart"></param>
        /// <param name="inEnd"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetLiveDeviece(int inStart, int inEnd, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 取得設備類型
        /// </summary>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetDevieceType(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 設定日期格式
        /// </summary>
        /// <param name="inDateTime"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSetDateTime(DateTime inDateTime, ref int ioErrorCode);
        /// <summary>
        /// 設定日期格式
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSetDateTime(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// 取得日期格式
        /// </summary>
        /// <param name="outDateTime"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetDateTime(ref DateTime outDateTime, ref int ioErrorCode);
        /// <summary>
        /// 取得日期格式
        /// </summary>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetDateTime(byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 設定嚴格模式
        /// </summary>
        /// <param name="inMode"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSetAntiActivate(int inMode, ref int ioErrorCode);
        /// <summary>
        /// 取得反潛當前狀態
        /// </summary>
        /// <param name="outMode"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetAntiStatus(ref int outMode, ref int ioErrorCode);
        /// <summary>
        /// 搭配子設備
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoSetSlaveDevice(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// 讀取子設備的定義
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetSlaveDevice(byte[] inBuffer, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 取得反潛當前狀態(By 卡號)
        /// </summary>
        /// <param name="inMode"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoGetAntiStatusByCard(int inMode, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// [80 H R/W RAM CONTROL]
        /// </summary>
        /// <param name="inFunction"></param>
        /// <param name="inBuffer"></param>
        /// <param name="inBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoWriteCommand(int inFunction, byte[] inBuffer, int inBufSize, ref int ioErrorCode);
        /// <summary>
        /// [80 H R/W RAM CONTROL]
        /// </summary>
        /// <param name="inFunction"></param>
        /// <param name="inBuffer"></param>
        /// <param name="inBufSize"></param>
        /// <param name="bReceive"></param>
        /// <param name="iReceive"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoWriteCommand(int inFunction, byte[] inBuffer, int inBufSize,byte[] bReceive,ref int iReceive, ref int ioErrorCode);
        /// <summary>
        /// [81	Read Active Record]
        /// </summary>
        /// <param name="inFunction"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoReadCommand(int inFunction, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// This member has the same parameters as DoInit: an int mode and the error code by ref.
        /// Like the rest of the interface, it answers with a bool and may overwrite ioErrorCode.
        /// Every class implementing IDeviceAGC must provide it, so renaming it or changing its
        /// parameters breaks every implementer and every caller.
        /// </summary>
        bool DoInit940(int inMode, ref int ioErrorCode);
        /// <summary>
        /// It has the same signature as DoMultiAddCard, whose summary says the buffer must carry
        /// the pass conditions. Nothing in the signature tells the variants apart, so the buffer
        /// layout is whatever the implementation reads. A buffer built for one variant cannot be
        /// assumed to fit another. Unlike DoWriteCommand, no separate length argument is passed.
        /// </summary>
        bool DoMultiAddCard39(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// It differs from DoMultiAddCard39 only by the _W suffix. Both take the same buffer and
        /// error code, so the compiler cannot catch a call routed to the wrong one.
        /// </summary>
        bool DoMultiAddCard39_W(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// It has the same shape as the other DoMultiAddCard variants. Only the name selects the
        /// buffer layout the implementation expects.
        /// </summary>
        bool DoMultiAddCard5_W(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// It has the same signature as DoMultiAddCard5_W. Keep the buffer built for this variant
        /// rather than reusing one prepared for another.
        /// </summary>
        bool DoMultiAddCard22_W(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// It has the same shape as DoMultiAddCard. As with the other variants, the bool and
        /// ioErrorCode are the only outcome returned.
        /// </summary>
        bool DoMultiAddCard3(byte[] inBuffer, ref int ioErrorCode);
        /// <summary>
        /// 按照 req2.1的定義
        /// </summary>
        /// <param name="inFunction"></param>
        /// <param name="inBuffer"></param>
        /// <param name="inBufSize"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoCMD02_ReadWrite(int inFunction, byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
        /// <summary>
        /// 按照 req2.1的定義(Uni)
        /// </summary>
        /// <param name="inMainFunction"></param>
        /// <param name="inSubFunction"></param>
        /// <param name="inBuffer"></param>
        /// <param name="inBufSize"></param>
        /// <param name="outBuffer"></param>
        /// <param name="outBufSize"></param>
        /// <param name="ioErrorCode"></param>
        /// <returns></returns>
        bool DoUniCMD(Int32 inMainFunction, Int32 inSubFunction, byte[] inBuffer, int inBufSize, byte[] outBuffer, ref int outBufSize, ref int ioErrorCode);
    }
}
