namespace SDKLibrary.CommunicateTools {
    /// <summary>
    /// ACS封包建構與驗證
    /// </summary>
    public interface IAGC1991 {
        /// <summary>
        /// 建構讀取指令
        /// </summary>
        /// <param name="node"></param>
        /// <param name="packNun"></param>
        /// <param name="hexData"></param>
        /// <param name="sAGC"></param>
        /// <returns></returns>
        byte[] ReadEncode(int node, int packNun, byte[] hexData, byte[] sAGC);
        /// <summary>
        /// 建構讀取指令
        /// </summary>
        /// <param name="node"></param>
        /// <param name="packNun"></param>
        /// <param name="rTable">表格代號</param>
        /// <param name="sAGC"></param>
        /// <returns></returns>
        byte[] ReadEncodeEx(int node, int packNun, int rTable, byte[] sAGC);
        /// <summary>
        /// 建構寫入指令
        /// </summary>
        /// <param name="node"></param>
        /// <param name="packNun"></param>
        /// <param name="hexData"></param>
        /// <param name="sAGC"></param>
        /// <returns></returns>
        byte[] WriteEncode(int node, int packNun, byte[] hexData, byte[] sAGC);
        /// <summary>
        /// 建構讀寫指令 (ACM32)
        /// </summary>
        /// <param name="node"></param>
        /// <param name="packNun"></param>
        /// <param name="hexData"></param>
        /// <param name="sAGC"></param>
        /// <returns></returns>
        byte[] ReadWriteEncode(int node, int packNun, byte[] hexData, byte[] sAGC);
        /// <summary>
        /// 建構讀取polling指令
        /// </summary>
        /// <param name="node"></param>
        /// <param name="packNun"></param>
        /// <param name="dataIndex"></param>
        /// <param name="hexData"></param>
        /// <param name="sAGC"></param>
        /// <returns></returns>
        byte[] PollingEncode(int node, int packNun, int dataIndex, byte[] hexData, byte[] sAGC);
        /// <summary>
        /// 建構讀取polling指令
        /// </summary>
        /// <param name="node"></param>
        /// <param name="packNun"></param>
        /// <param name="lastIndex"></param>
        /// <param name="sAGC"></param>
        /// <returns></returns>
        byte[] PollingEncodeEx(int node, int packNun, int lastIndex, byte[] sAGC);
    }
}
