using System;
using CommLibrary;

namespace SDKLibrary.CommunicateTools
{
    /// <summary>
    /// RAC-940 facade, as CRAC960_DLL is the RAC-960 one: channels are the shared GCU channels of
    /// CRAC2400DLL, the device is CDeviceRAC940. The polls hand back the raw reply (byte 0 the
    /// record count, then the records) with its record count and byte length, which
    /// clDecodePubEvent.doDecode takes.
    /// </summary>
    public static class CRAC940_DLL
    {
        public static int OpenChannel(string inAddress, int inPort, ref uint outHandle)
        {
            return CRAC2400DLL.OpenChannel(inAddress, inPort, ref outHandle);
        }

        public static int CloseChannel(uint inHandle)
        {
            return CRAC2400DLL.CloseChannel(inHandle);
        }

        /// <summary>
        /// GCU poll 10: outRecord is the record count, outLength the reply's length in bytes.
        /// </summary>
        public static int Polling(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, ref int outLength, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC940 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;
            return CRAC2400DLL.Polling(tmpDevice, inPrevRecord, outBuffer, ref outRecord, ref outLength);
        }

        /// <summary>
        /// GCU poll 1F: outRecord is the record count, outLength the reply's length in bytes.
        /// </summary>
        public static int Polling1F(int inNodeID, int inPrevRecord, byte[] outBuffer, ref int outRecord, ref int outLength, uint inHandle, int inTimeout, byte[] inSAGC)
        {
            CDeviceRAC940 tmpDevice = GetDeviceObjectByHandle(inHandle, inNodeID, inTimeout, inSAGC);
            if (tmpDevice == null)
                return Error.CE_PARAMETER;
            int tmpError = 0;
            if (!tmpDevice.DoPolling1F(inPrevRecord, outBuffer, ref outLength, ref tmpError))
                return tmpError;
            outRecord = outBuffer[0];
            return Error.CE_OK;
        }

        private static CDeviceRAC940 GetDeviceObjectByHandle(uint inHandle, int inNodeID, int inTimeout, byte[] inSAGC)
        {
            ICommunicate tmpComm = CRAC2400DLL.GetCommunicateTool_ByHandle(inHandle);
            if (tmpComm == null)
                return null;
            tmpComm.Timeout = inTimeout;
            return new CDeviceRAC940(tmpComm, inNodeID, inSAGC);
        }

        /// <summary>The RAC-940 models the monitor names (str940PE, sDeviceAgent, RAC-940ZM).</summary>
        public static readonly string[] DEVICE_TYPE_LIST = new string[] { "RAC-940PE", "RAC-940PM", "RAC-940PMD", "RAC-940ZM" };

        /// <summary>
        /// Matches when a listed model name is found in inDevice, as CRAC960_DLL.IsAllowDevice.
        /// </summary>
        public static bool IsAllowDevice(string inDevice)
        {
            bool tmpRet = false;
            for (int i = DEVICE_TYPE_LIST.Length - 1; ((0 <= i) && (!tmpRet)); i--)
                tmpRet = inDevice.IndexOf(DEVICE_TYPE_LIST[i]) >= 0;
            return tmpRet;
        }
    }
}
