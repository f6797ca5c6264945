using System;

namespace SDKLibrary.CommunicateTools {
    /// <summary>
    /// 溝通網路的介面
    /// </summary>
    public interface ICommunicate {
        /// <summary>
        /// 描述指出此介面的位置
        /// </summary>
        string Position { get; }
        /// <summary>
        /// 取得/設定 通訊逾時
        /// </summary>
        int Timeout { get; set; }
        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
        bool IsConnected { get; }
        /// <summary>
        /// Gets a value indicating whether this instance is CMD success.
        /// </summary>
        /// <value><c>true</c> if this instance is CMD success; otherwise, <c>false</c>.</value>
        bool IsCMDSuccess { get; }
        /// <summary>
        /// 比較是否此類物件是否為相同位置
        /// </summary>
        /// <param name="inTarget"></param>
        /// <returns></returns>
        bool Equals(string inTarget);
        /// <summary>
        /// 連線
        /// </summary>
        /// <returns></returns>
        bool Connect();
        /// <summary>
        /// 關閉
        /// </summary>
        void Close();
        /// <summary>
        /// 發送封包
        /// </summary>
        /// <param name="buffer">發送緩衝區</param>
        /// <param name="offset">發送起始位置</param>
        /// <param name="size">發送長度</param>
        /// <param name="inCheckFun">作為接收驗證的函式</param>
        /// <returns></returns>
        byte[] Talk(byte[] buffer, int offset, int size, CheckFunction inCheckFun);
        /// <summary>
        /// 開啟非同步行為(發送,請使用 EndTalk)
        /// </summary>
        /// <param name="buffer">發送緩衝區</param>
        /// <param name="offset">發送起始位置</param>
        /// <param name="size">發送長度</param>
        /// <param name="inCheckFun">作為接收驗證的函式</param>
        /// <param name="callBack"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        IAsyncResult BeginTalk(byte[] buffer, int offset, int size, CheckFunction inCheckFun, AsyncCallback callBack, object state);
        /// <summary>
        /// 取得接收來的封包資料
        /// </summary>
        /// <param name="asyncResult"></param>
        /// <returns></returns>
        byte[] EndTalk(IAsyncResult asyncResult);
    }
}
