/*
 * Wraps a device on an ICommunicate channel on top of ADeviceBase960. The constructor sets up the
 * base with the channel and node ID and stores the SAGC bytes, and the finalizer tears the base
 * down through TerminateBase.
 */
using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    public class CDeviceRAC960 : ADeviceBase960
    {
        /// <summary>
        /// 構造子。
        /// </summary>
        /// <param name="inCommunicate">通訊工具物件。</param>
        /// <param name="inNodeid">設備NodeID號碼。</param>
        /// <param name="inSAGC">設備SAGC資料，null時使用空的SAGC。</param>
        public CDeviceRAC960(ICommunicate inCommunicate, int inNodeid, byte[] inSAGC)
        {
            Initialize(inCommunicate, inNodeid, inSAGC);
        }

        /// <summary>
        /// 解構子。
        /// </summary>
        ~CDeviceRAC960()
        {
            // Runs only when the garbage collector finalizes the object, so TerminateBase happens
            // at an unspecified time after the object becomes unreachable.
            Terminate();
        }

        /// <summary>
        /// 初始化。
        /// </summary>
        private void Initialize(ICommunicate inCommunicate, int inNodeid, byte[] inSAGC)
        {
            InitializeBase(inCommunicate, inNodeid);
            // A null SAGC falls back to the base's EMPTY_SAGC.
            if (inSAGC == null)
                SAGC = EMPTY_SAGC;
            else
                SAGC = inSAGC;
        }

        /// <summary>
        /// 終止。
        /// </summary>
        private void Terminate()
        {
            TerminateBase();
        }
    }
}
