namespace SDKLibrary.CommunicateTools {
    /// <summary>
    /// 談話工作
    /// </summary>
    /// <param name="inCheckFun">檢查封包合法性的函式</param>
    /// <returns></returns>
    public delegate byte[] TalkingJob(CheckFunction inCheckFun);
}
