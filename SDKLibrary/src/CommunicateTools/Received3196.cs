namespace SDKLibrary.CommunicateTools {
    /// <summary>
    /// 事件接收丟資料出來
    /// </summary>
    /// <param name="inSender">事件發送物件</param>
    /// <param name="inData">接收的資料</param>
    public delegate void Received3196(object inSender,byte[] inData);
}
