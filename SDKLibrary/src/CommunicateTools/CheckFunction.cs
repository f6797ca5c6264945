namespace SDKLibrary.CommunicateTools {
    /// <summary>
    /// 驗證回來的封包是否合乎格式
    /// </summary>
    /// <param name="inBuffer">接收的緩衝區</param>
    /// <param name="inLength">接收長度</param>
    /// <param name="outStartIndex"></param>
    /// <param name="outEndIndex"></param>
    /// <returns></returns>
    public delegate bool CheckFunction(byte[] inBuffer, int inLength, ref int outStartIndex, ref int outEndIndex);
}
