/*
 * Sets up a device on a communication channel with a node id and an SAGC byte array. The array is
 * the one passed in, or clHamsInfo.cAgentCode when none is given or it is null. The node id is 1
 * when not given. Every path runs InitializeBase before SAGC is assigned.
 */
using System;
using System.Windows.Forms;

using CommLibrary;
namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// 飯店房卡系統感應器
    /// </summary>
    public class CDeviceAGC : CDeviceGCU
    {
        #region [function 區]

        public CDeviceAGC(ICommunicate inCommunicate, byte[] inSAGC)
        {
            Initialize(inCommunicate, 1, inSAGC);
        }
        public CDeviceAGC(ICommunicate inCommunicate, int inNodeid, byte[] inSAGC)
        {
            // A null array falls back to the agent code, so SAGC is not left null.
            if(inSAGC!=null)
                Initialize(inCommunicate, inNodeid, inSAGC);
            else
                Initialize(inCommunicate, inNodeid);
        }

        public CDeviceAGC(ICommunicate inCommunicate, int inNodeid)
        {
            Initialize(inCommunicate, inNodeid);
        }


        #endregion

        #region [Object Initiate and Terminate Function]

        private void Initialize(ICommunicate inCommunicate, int inNodeid)
        {
            Initialize(inCommunicate, inNodeid, clHamsInfo.cAgentCode);
        }

        private void Initialize(ICommunicate inCommunicate, int inNodeid, byte[] inSAGC)
        {
            base.InitializeBase(inCommunicate, inNodeid);
            this.SAGC = inSAGC;
        }

        #endregion
    }
}
