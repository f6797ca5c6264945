/*
 * Pushes one row of reader and door time-action settings to an access controller, choosing the
 * protocol by DeviceType. Callers set the address, extension, node id, device type and pDr, then
 * call WriteTable. For the older model, the row's eight fields are joined into one comma-separated
 * string and sent through a LinkDevice2400 over a channel that is opened and closed within the
 * call. For the N model, the reader table and then the door table are each read, patched at the
 * row's device number and written back. An activation command follows, and each step runs only if
 * the previous one returned zero.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CommLibrary;
namespace SDKLibrary
{
    /// <summary>
    /// WriteTable is the only member that talks to a device, and it takes every setting from fields
    /// set through the properties.
    /// </summary>
    public class DeviceWriteTimeAction : IDeviceWrite
    {
        private String _address = null;
        private String _addressExt = null;
        private int _nodeid = 0;
        private String _pAddress;
        private String _pServerPath;
        private String mDeviceType;
        /// <summary>
        /// DeployDevice_No in this row selects the reader or door slot, and the other columns hold
        /// the values written into that slot.
        /// </summary>
        private DataRow _pdr;
        public DataRow pDr { get { return _pdr; } set { _pdr = value; } }
        public String pAddress { get { return _pAddress; } set { _pAddress = value; } }
        public String pServerPath { get { return _pServerPath; } set { _pServerPath = value; } }
        /// <summary>
        /// Returns -1 when there is no row or the device type matches neither model. Otherwise it
        /// returns the controller's result code (for the older model 0, or -1 when a write fails).
        /// </summary>
        public int WriteTable()
        {
            int iTemp = -1;
            if (_pdr == null)
                return iTemp;

            // DeviceType must be set before writing a non-null row, since IndexOf on a null string
            // throws. RAC-2400N- strings do not contain RAC-2400-, so the two branches never
            // overlap.
            if (mDeviceType.IndexOf("RAC-2400-") >= 0)
            {
                #region RAC-2400-
                LinkDevice2400 linkDevice = new LinkDevice2400();
                linkDevice.Address = _address;
                linkDevice.AddressExt = _addressExt;
                linkDevice.Nodeid = _nodeid;

                uint nHandle = 0;
                // The extension must parse as an integer or Convert throws before the channel
                // opens. nHandle receives the channel, which is closed after the write.
                CommunicateTools.CRAC2400DLL.OpenChannel(_address, Convert.ToInt32(_addressExt), ref nHandle);
                CommunicateTools.ICommunicate tCommunicate = CommunicateTools.CRAC2400DLL.GetCommunicateTool_ByHandle(nHandle);
                CommunicateTools.IDeviceAGC tDeviceAGC = new CommunicateTools.CDeviceAGC(tCommunicate, _nodeid, null);
                linkDevice.MyCommunicate = tCommunicate;
                linkDevice.MyDeviceAGC = tDeviceAGC;

                // Field order is fixed: the device number first, then five reader values and two
                // door values, for example 3,1,0,0,0,1,1,0.
                String str = _pdr["DeployDevice_No"].ToString() + "," +
                            _pdr["ReaderAllPass"].ToString() + "," +
                            _pdr["ReaderPin"].ToString() + "," +
                            _pdr["ReaderMDCard"].ToString() + "," +
                            _pdr["ReaderKeyLock"].ToString() + "," +
                            _pdr["ReaderAnti"].ToString() + "," +
                            _pdr["DoorAllPass"].ToString() + "," +
                            _pdr["DoorHolidayOff"].ToString();
                iTemp = linkDevice.SetTimeAction(str) ? 0 : -1;
                CommunicateTools.CRAC2400DLL.CloseChannel(nHandle);
                #endregion
            }
            else if (mDeviceType.IndexOf("RAC-2400N-") >= 0)
            {
                #region RAC-2400N-
                byte[] agentCode = CommLibrary.clHamsInfo.cAgentCode;
                //写读卡器时间
                int iLength = 240;
                byte[] pBuffer = new byte[iLength];
                int comid = 33491;
                byte[] sendbuff = new byte[4];
                // The request header is the command id followed by the table length, each as two
                // bytes with the low byte first, so a length of 240 becomes F0 00.
                sendbuff[0] = (byte)(comid & 0xff);
                sendbuff[1] = (byte)((comid & 0xff00) >> 8);
                sendbuff[2] = (byte)(iLength & 0xff);
                sendbuff[3] = (byte)((iLength & 0xff00) >> 8);
                //读原先的数据，然后写回去数据部分
                int iResult = CommunicateTools.CRAC2400N_DLL.Command(_address, _addressExt, "", agentCode, 2, 10, sendbuff, sendbuff.Length, pBuffer, ref iLength, 3000);
                // The reader table has five 30-byte sections with one byte per device, so at least
                // 150 bytes must arrive before offsets up to id+120 are patched. Otherwise the
                // controller's code becomes the result.
                if (iResult == 0 && iLength >= 150)
                {
                    try
                    {
                        // Any conversion or index error lands in the catch, which sets iResult to
                        // -1 and leaves iTemp at -1, so the door and activation steps are skipped.
                        int id = Convert.ToInt32(_pdr["DeployDevice_No"].ToString());

                        int A = Convert.ToInt32(_pdr["ReaderAllPass"].ToString());
                        pBuffer[id] = (byte)A;
                        int B = Convert.ToInt32(_pdr["ReaderPin"].ToString());
                        pBuffer[id + 30] = (byte)B;
                        int C = Convert.ToInt32(_pdr["ReaderMDCard"].ToString());
                        pBuffer[id + 60] = (byte)C;
                        int D = Convert.ToInt32(_pdr["ReaderKeyLock"].ToString());
                        pBuffer[id + 90] = (byte)D;
                        int E = Convert.ToInt32(_pdr["ReaderAnti"].ToString());
                        pBuffer[id + 120] = (byte)E;

                        // The write frame is the same 4-byte header followed by the table, 4 + 240
                        // = 244 bytes. Bytes beyond those received stay zero.
                        int iLength2 = 244;
                        byte[] pBuffer2 = new byte[iLength2];
                        Array.Copy(sendbuff, pBuffer2, 4);
                        Array.Copy(pBuffer, 0, pBuffer2, 4, iLength);

                        iResult = CommunicateTools.CRAC2400N_DLL.Command(_address, _addressExt, "", agentCode, 2, 9, pBuffer2, iLength2, null, ref iLength, 5000);
                        // On success iTemp stays -1, but iResult is 0, which lets the door step
                        // run.
                        if (iResult != 0)
                            iTemp = iResult;
                    }
                    catch
                    { iResult = -1; }
                }
                else
                    iTemp = iResult;

                //写门时间
                if (iResult == 0)
                {
                    // The door table is 180 bytes in two 30-byte sections, DoorAllPass at id and
                    // DoorHolidayOff at id+30, hence the 60-byte minimum and the 184-byte frame.
                    iLength = 180;
                    pBuffer = new byte[iLength];
                    comid = 33731;
                    sendbuff = new byte[4];
                    sendbuff[0] = (byte)(comid & 0xff);
                    sendbuff[1] = (byte)((comid & 0xff00) >> 8);
                    sendbuff[2] = (byte)(iLength & 0xff);
                    sendbuff[3] = (byte)((iLength & 0xff00) >> 8);
                    //读原先的数据，然后写回去数据部分
                    iResult = CommunicateTools.CRAC2400N_DLL.Command(_address, _addressExt, "", agentCode, 2, 10, sendbuff, sendbuff.Length, pBuffer, ref iLength, 3000);
                    if (iResult == 0 && iLength >= 60)
                    {
                        try
                        {
                            int id = Convert.ToInt32(_pdr["DeployDevice_No"].ToString());

                            int A = Convert.ToInt32(_pdr["DoorAllPass"].ToString());
                            pBuffer[id] = (byte)A;
                            int B = Convert.ToInt32(_pdr["DoorHolidayOff"].ToString());
                            pBuffer[id + 30] = (byte)B;

                            int iLength2 = 184;
                            byte[] pBuffer2 = new byte[iLength2];
                            Array.Copy(sendbuff, pBuffer2, 4);
                            Array.Copy(pBuffer, 0, pBuffer2, 4, iLength);

                            iResult = CommunicateTools.CRAC2400N_DLL.Command(_address, _addressExt, "", agentCode, 2, 9, pBuffer2, iLength2, null, ref iLength, 5000);
                            if (iResult != 0)
                                iTemp = iResult;
                        }
                        catch
                        { iResult = -1; }
                    }
                    else
                        iTemp = iResult;
                }


                //下发生效指今
                if (iResult == 0)
                {
                    // A single byte 1 is sent with the command pair 3,9. Its result becomes the
                    // return value, so 0 comes back only when every read, write and this step
                    // returned 0.
                    byte[] Info1 = new byte[1];
                    Info1[0] = 1;

                    int len = 0;
                    iResult = CommunicateTools.CRAC2400N_DLL.Command(_address, _addressExt, "", agentCode, 3, 9, Info1, Info1.Length, null, ref len, 5000);
                    iTemp = iResult;
                }
                #endregion
            }

            // An unmatched device type reaches here with -1.
            return iTemp;
        }
        /// <summary>
        /// This property is write-only and sets the channel address used by both branches.
        /// </summary>
        public String Address
        {
            set
            {
                _address = value;
            }
        }
        public String AddressEx
        {
            set
            {
                _addressExt = value;
            }
        }
        /// <summary>
        /// The node id is used only by the RAC-2400- branch.
        /// </summary>
        public int Nodeid
        {
            set
            {
                _nodeid = value;
            }
        }
        public String DeviceType { get { return mDeviceType; } set { mDeviceType = value; } }
    }
}
