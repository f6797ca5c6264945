using System;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// HDE-100 elevator controller library: the HDE-960 family's channel and card commands
    /// (CHDE960_DLL); SetTableEL writes an elevator table into the controller's memory at its
    /// address, as the HDE-960's flash writes do.
    /// </summary>
    public static class CHDE100DLL
    {
        //開啟通訊路徑為Socket
        public static int OpenChannel(String inAddress, int inPort, ref uint outHandle)
        {
            return CHDE960_DLL.OpenChannel(inAddress, inPort, ref outHandle);
        }
        //關閉通訊路徑為Socket
        public static int CloseChannel(uint inHandle)
        {
            return CHDE960_DLL.CloseChannel(inHandle);
        }
        //寫入電梯表格
        public static int SetTableEL(int inNodeID, int inOffset, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            return CHDE960_DLL.SetFlashMemory(inNodeID, inOffset, inBuffer, inBufSize, inHandle, inTimeout);
        }
        //多筆加卡
        public static int MultiAddCard(int inNodeID, byte[] inBuffer, int inBufSize, uint inHandle, int inTimeout)
        {
            return CHDE960_DLL.MultiAddCard(inNodeID, inBuffer, inBufSize, inHandle, inTimeout);
        }
        //單筆刪卡
        public static int SingleDeleteCard(int inNodeID, string inCardID, uint inHandle, int inTimeout)
        {
            return CHDE960_DLL.SingleDeleteCard(inNodeID, inCardID, inHandle, inTimeout);
        }
        //全部刪卡
        public static int AllDeleteCard(int inNodeID, uint inHandle, int inTimeout)
        {
            return CHDE960_DLL.AllDeleteCard(inNodeID, inHandle, inTimeout);
        }
    }
}
