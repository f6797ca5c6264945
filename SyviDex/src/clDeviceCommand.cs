/*
 * Sends single commands to controllers over a channel opened through CRAC2400DLL. Each method
 * opens the channel from an address and numeric extension, wraps its communication tool in a
 * device-model object keyed by node id, and stamps that object with the agent code. It then
 * performs one exchange, closes the channel and logs one line with the device name, outcome,
 * address@extension, node id and model. Both methods return true only when the exchange reports
 * success, and an exception inside the exchange yields false instead of propagating.
 */
using System;
using System.Windows.Forms;
using SDKLibrary;
using SDKLibrary.CommunicateTools;

namespace SyviDex
{
    public class clDeviceCommand
    {
        #region RAC960,解鎖,電子掣位置
        public bool doRemoteOpen960(string _address
                                   , string _addressExt
                                   , int _nodeid
                                   , int openSec
                                   , string _DeviceType_Id
                                   , string _ddName)
        {
            // Starts at 0 so the CloseChannel call after the try still has a value when
            // OpenChannel throws, for example because _addressExt is not numeric.
            UInt32 handle = 0;
            bool isWorking = false;
            string strUI;
            try
            {
                byte[] _canProductionCode = CommLibrary.clHamsInfo.cAgentCode;
                CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref handle);

                SDKLibrary.CommunicateTools.ICommunicate coorCMD = CRAC2400DLL.GetCommunicateTool_ByHandle(handle);

                SDKLibrary.CommunicateTools.CDeviceRAC960 coorControlCommand960 = new SDKLibrary.CommunicateTools.CDeviceRAC960(coorCMD, _nodeid, null);
                coorControlCommand960.SAGC = _canProductionCode;

                byte[] sndData = new byte[2];
                byte[] rcvData = new byte[2];
                int rcvLen = 0;
                int rcvCU = 0;

                // The payload for command 0x28 is the byte 0x01 followed by the open duration;
                // Convert.ToByte throws for openSec outside 0..255, so a value such as 300 ends in
                // the catch and returns false.
                sndData[0] = 0x01;
                sndData[1] = Convert.ToByte(openSec);
                if (coorControlCommand960.DoReadWrite((byte)0x28, sndData, sndData.Length, rcvData, ref rcvLen, ref rcvCU))
                    isWorking = true;
                else
                    isWorking = false;
            }
            catch (Exception coorEX)
            {
                isWorking = false;
            }
            // Placed outside the try so the channel is closed after both a successful and a failed
            // exchange.
            CRAC2400DLL.CloseChannel(handle);

            strUI = _ddName;
            strUI += isWorking ? ",動作成功" : "動作失敗";
            strUI += ",連線位置:" + _address + "@" + _addressExt + ",Node ID:" + _nodeid.ToString() + ",裝置型號:" + _DeviceType_Id;
            CommLibrary.CommMsg.AppendLog(strUI);
            return isWorking;
        }
        #endregion

        #region 讀取系統參數(前端) for 940,960
        public bool doGetSystemParam940_960(string _address
                                  , string _addressExt
                                  , int _nodeid
                                  , string _DeviceType_Id
                                  , string _ddName
                                  , byte[] _rcvdata
                                  , ref int _rcvlen)
        {
            UInt32 handle = 0;
            bool isWorking = false;
            string strUI;
            try
            {
                byte[] _canProductionCode = CommLibrary.clHamsInfo.cAgentCode;
                CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref handle);

                SDKLibrary.CommunicateTools.ICommunicate coorCMD = CRAC2400DLL.GetCommunicateTool_ByHandle(handle);

                SDKLibrary.CommunicateTools.CDeviceRAC340 coorControlCommand340 = new SDKLibrary.CommunicateTools.CDeviceRAC340(coorCMD, _nodeid);
                coorControlCommand340.SAGC = _canProductionCode;

                byte[] sndData = new byte[64];
                int len = 0;
                int rcvLen = 0;

                sndData[0] = 0x00;
                // Table 0x14 is read into sndData itself, and the reply is copied from index 1 on,
                // so the caller's _rcvdata must hold at least rcvLen bytes; otherwise Array.Copy
                // throws, the catch returns false and _rcvlen keeps its old value.
                if (coorControlCommand340.DoReadTable((byte)0x14, sndData, ref rcvLen, ref len))
                {
                    Array.Copy(sndData, 1, _rcvdata, 0, rcvLen);
                    _rcvlen = rcvLen;
                    isWorking = true;
                }
                else
                    isWorking = false;
            }
            catch (Exception coorEX)
            {
                isWorking = false;
            }
            CRAC2400DLL.CloseChannel(handle);

            strUI = _ddName;
            strUI += isWorking ? ",動作成功" : "動作失敗";
            strUI += ",連線位置:" + _address + "@" + _addressExt + ",Node ID:" + _nodeid.ToString() + ",裝置型號:" + _DeviceType_Id;
            CommLibrary.CommMsg.AppendLog(strUI);
            return isWorking;
        }
        #endregion
    }
}
