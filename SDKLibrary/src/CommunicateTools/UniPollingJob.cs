namespace SDKLibrary.CommunicateTools {
    /// <summary>
    /// 統一格式輪詢
    /// </summary>
    /// <param name="inLastCode">上一個事件代碼</param>
    /// <param name="outBuffer">輪詢結果</param>
    /// <param name="outBufSize">輪詢結果長度</param>
    /// <returns></returns>
    public delegate bool UniPollingJob(int inLastCode, byte[] outBuffer, ref int outBufSize);
}
