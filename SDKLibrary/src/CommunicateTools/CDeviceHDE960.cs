/*
 * Wraps ADeviceBase960 for one node on a given communicator. The constructor runs the base
 * initialization and then sets SAGC to ADraromexBase.EMPTY_SAGC. The finalizer runs the base
 * termination when the object is collected.
 */
using CommLibrary;


namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 设备访问层，需要操作设备时用到
    /// </summary>
    public class CDeviceHDE960 : ADeviceBase960
    {
        public CDeviceHDE960(ICommunicate inCommunicate, int inNodeid)
        {
            Initialize(inCommunicate, inNodeid);
        }

        ~CDeviceHDE960()
        {
            Terminate();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize(ICommunicate inCommunicate, int inNodeid)
        {
            base.InitializeBase(inCommunicate, inNodeid);

            //安全传输码置空
            this.SAGC = ADraromexBase.EMPTY_SAGC;
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void Terminate()
        {
            base.TerminateBase();
        }
    }
}
