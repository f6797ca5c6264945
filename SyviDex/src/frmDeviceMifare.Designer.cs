using System;
using System.Data;
using System.Windows.Forms;
using CommLibrary;

namespace SyviDex
{
partial class frmDeviceMifare
{
    private async void tsbGetFP_ClickAsync(object sender, EventArgs e)
    {
        tsBtnExit.Enabled = false;
        bool bJobOK = true;
        int iRunDeviceCount = 0;
        try
        {
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;

            byte[] bSendData = new byte[256];
            byte[] bSendmCardKeyData = new byte[256];
            byte[] bSendVerifyKeyData = new byte[256];
            byte[] bRcvData = new byte[1024];
            int ideviceError = 0;
            int ideviceError2 = 0;
            int iCmdIndex = 0;
            int iSendLen = 0;
            int iRcvLen = 0;
            string sRW = "";

            SDKLibrary.clDeviceDesfileParameter cDesfileData = new SDKLibrary.clDeviceDesfileParameter();
            SDKLibrary.clDeviceMifareParameter cMifareData = new SDKLibrary.clDeviceMifareParameter();
            SDKLibrary.clDeviceMKeyParameter cMKeyData = new SDKLibrary.clDeviceMKeyParameter();

            lsDeviceInfo.Items.Clear();
            //取底下設備編號
            string sqlReaderNo = @"SELECT DeployDevice.DeployDevice_No, DeployDevice.DeployDeviceName,Door.DoorName,Door.DoorSerial,Door.Holiday_ID
FROM Door INNER JOIN DeployDevice ON Door.ReaderIn_ID = DeployDevice.DeployDevice_Id where len(DeployDevice.Dep_DeployDevice_Id)>0
union
SELECT DeployDevice.DeployDevice_No, DeployDevice.DeployDeviceName,Door.DoorName,Door.DoorSerial,Door.Holiday_ID
FROM Door INNER JOIN DeployDevice ON Door.ReaderOut_ID = DeployDevice.DeployDevice_Id where len(DeployDevice.Dep_DeployDevice_Id)>0";

            DataSet dsReaderNo = ConnectionData.AccessDB.Query(sqlReaderNo);
            for (int i = 0; i < ckboxDevice.Items.Count; i++)
            {
                int result = -1;
                bool binterDeviceJob = true;
                if (ckboxDevice.GetItemCheckState(i) != CheckState.Checked) continue;

                iRunDeviceCount++;

                SDKLibrary.clDeviceCommunicationInfo cdevice = (SDKLibrary.clDeviceCommunicationInfo)ckboxDevice.Items[i];
                switch (sCurrentPage)
                {
                    case "Mifare":
                        {
                            try
                            {
                                //取MIFARE值
                                cMifareData.IKeyType = rbMif00_00.Checked ? 0 : rbMif00_01.Checked ? 1 : 2;
                                cMifareData.IBlock = Convert.ToInt16(numMif02.Value);
                                cMifareData.ICompact = checkBox2.Checked ? 1 : 0;
                                cMifareData.IDigitLength = Convert.ToInt16(numMif01_03.Value);
                                cMifareData.IStartDigit = Convert.ToInt16(numMif01_47.Value);
                                cMifareData.Mifarekey = txtMif03.Text;
                                cMifareData.doImplodeParam();

                                Array.Copy(cMifareData.bMifareData, bSendData, 10);
                            }
                            catch
                            {
                                binterDeviceJob = false;
                                bJobOK = false;
                                continue;
                            }
                        }
                        iSendLen = 10;
                        iCmdIndex = 0x36;
                        sRW = "W";
                        {
                            switch (cdevice.ControllerModel)
                            {
                                case "HTA-850PM":
                                    iSendLen = 11;
                                    iCmdIndex = 0x1e;
                                    sRW = "RW";
                                    byte[] bSendData11 = new byte[bSendData.Length + 1];
                                    bSendData11[0] = 0;
                                    Array.Copy(bSendData, 0, bSendData11, 1, 10);
                                    Array.Copy(bSendData11, 0, bSendData, 0, 11);
                                    break;
                                case "HDE-100":
                                    {
                                        iSendLen = 15;
                                        iCmdIndex = 0x13;
                                        sRW = "RW";
                                        byte[] bSendData17 = new byte[bSendData.Length + 2];
                                        bSendData17[0] = 1; bSendData17[1] = 00; bSendData17[2] = 0x0b; bSendData17[3] = 00; bSendData17[4] = 0x36;

                                        Array.Copy(bSendData, 0, bSendData17, 5, 10);
                                        Array.Copy(bSendData17, 0, bSendData, 0, 15);
                                        result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                        bSendData[0] = 2;
                                        int result2 = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError2);
                                        sRW = "Other";
                                        if (result2 == 0)
                                            lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:2," + "[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                        else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:2," + "[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                    }
                                    break;
                                default:
                                    if (cdevice.ControllerModel == null) break;
                                    if (cdevice.ControllerModel.Contains("RAC-2000") || cdevice.ControllerModel.Contains("HDE-100"))
                                    {
                                        sRW = "OTHER";
                                        try
                                        {
                                            iCmdIndex = 0x11;
                                            byte[] bSendData18 = new byte[bSendData.Length + 2];
                                            bSendData18[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            bSendData18[1] = 0x36;
                                            Array.Copy(bSendData, 0, bSendData18, 2, bSendData.Length);
                                            iSendLen = iSendLen + 2;
                                            result = lnkComm.doOnceCommandWrite(cdevice, iCmdIndex, bSendData18, iSendLen, ref ideviceError);
                                            bSendData18[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id)+1);
                                            int result2 = lnkComm.doOnceCommandWrite(cdevice, iCmdIndex, bSendData18, iSendLen, ref ideviceError2);
                                            {
                                                if (result2 == 0)
                                                    lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:2," + "[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                                else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:2," + "[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                            }
                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("RAC-971") || cdevice.ControllerModel.Contains("HTA-870"))
                                    {
                                        int iCmdIndex25 = 0x19;
                                        byte[] bSendData18 = new byte[bSendData.Length + 2];
                                        bSendData18[0] = 1; bSendData18[1] = 0; bSendData18[2] = 0; bSendData18[3] = 0; bSendData18[4] = 0x36;
                                        bSendData18[5] = 0x0a; bSendData18[6] = 0;
                                        byte[] bReceiveData = new byte[256];
                                        int iReceiveLen = 0;
                                        Array.Copy(bSendData, 0, bSendData18, 7, iSendLen);
                                        result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex25, bSendData18, iSendLen + 7, bReceiveData, ref iReceiveLen, ref ideviceError);
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("RAC-4600"))
                                    {
                                        sRW = "OTHER";
                                        try
                                        {
                                            iCmdIndex = 0x19;
                                            byte[] bSendData18 = new byte[bSendData.Length + 2];
                                            bSendData18[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            bSendData18[1] = 0; bSendData18[2] = 0; bSendData18[3] = 0; bSendData18[4] = 0x36;
                                            bSendData18[5] = 0x0a; bSendData18[6] = 0;
                                            byte[] bReceiveData = new byte[256];
                                            int iReceiveLen = 0;
                                            Array.Copy(bSendData, 0, bSendData18, 7, iSendLen);
                                            iSendLen = iSendLen + 7;
                                            result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError);
                                            bSendData18[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id) + 1);
                                            int result2 = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError2);
                                            if (result2 == 0)
                                                lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                            else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("HAC-2100") || cdevice.ControllerModel.Contains("HAC-4200"))
                                    {
                                        sRW = "OTHER";
                                        try
                                        {

                                            int iret = lnkComm.doOpenChannel(ref cdevice);
                                            iCmdIndex = Convert.ToInt32("200F", 16);
                                            iSendLen = 19;
                                            byte[] bSend200F = new byte[iSendLen];

                                            bSend200F[0] = (byte)cdevice.Nodeid; bSend200F[1] = 3; bSend200F[2] = 0x00; bSend200F[3] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            bSend200F[4] = 0; bSend200F[5] = 02; bSend200F[6] = 11; bSend200F[7] = 0; bSend200F[8] = 0x36;
                                            Array.Copy(bSendData, 0, bSend200F, 9, 10);
                                            int ilastresult = -1;
                                            result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSend200F, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                            if (result == 0)
                                            {
                                                ilastresult = 0;
                                                ideviceError = 0;
                                            }
                                            bSend200F[3] = (byte)(Convert.ToInt16(cdevice.SDoor_id) - 1);
                                            int result2 = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSend200F, iSendLen, bRcvData, ref iRcvLen, ref ideviceError2);

                                            if (result2 == 0)
                                                lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) - 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                            else
                                                lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) - 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");



                                            lnkComm.doCloseChannel(ref cdevice);
                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("HAC-100") || cdevice.ControllerModel.Contains("HAC-101") || cdevice.ControllerModel.Contains("HDE-120"))
                                    {
                                        sRW = "OTHER";
                                        try
                                        {
                                            int iret = -1;
                                            if (cdevice.ControllerModel != "HDE-120")
                                            {
                                                EvbeVex.clUniHTA500 objHTA500 = new EvbeVex.clUniHTA500();
                                                byte[] verData = new byte[256];
                                                CommLibrary.CommMsg.FillMemory(verData, verData.Length, 0);
                                                int ircvDataLen = 0;
                                                byte[] bsend = new byte[10];
                                                iret = lnkComm.doOpenChannel(ref cdevice);

                                                EvbeVex.strUniMifare stMifare = new EvbeVex.strUniMifare();
                                                stMifare.iReadMothod = cMifareData.IKeyType;
                                                stMifare.iBlock = cMifareData.IBlock;
                                                stMifare.iCompress = cMifareData.ICompact;
                                                stMifare.iDigital = cMifareData.IDigitLength;
                                                stMifare.iStart = cMifareData.IStartDigit;
                                                stMifare.sKey = txtMif03.Text;
                                                bsend = objHTA500.doCMD_SET_MIFARE_210C(stMifare);
                                                result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)0x210C, bsend, 11, verData, ref ircvDataLen, ref ideviceError);

                                                lnkComm.doCloseChannel(ref cdevice);
                                            }


                                            int iret2 = lnkComm.doOpenChannel(ref cdevice);
                                            iCmdIndex = Convert.ToInt32("200F", 16);
                                            iSendLen = 19;
                                            byte[] bSend200F = new byte[iSendLen];

                                            bSend200F[0] = (byte)cdevice.Nodeid; bSend200F[1] = 3; bSend200F[2] = 0x00; bSend200F[3] = 0x01;
                                            bSend200F[4] = 0; bSend200F[5] = 02; bSend200F[6] = 11; bSend200F[7] = 0; bSend200F[8] = 0x36;
                                            Array.Copy(bSendData, 0, bSend200F, 9, 10);
                                            int ilastresult = -1;
                                            result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSend200F, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                            if (result == 0)
                                            {
                                                ilastresult = 0;
                                            }

                                            if (ilastresult == 0)
                                            {
                                                result = ilastresult;
                                                ideviceError = 0;
                                            }
                                            lnkComm.doCloseChannel(ref cdevice);
                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("HTA-500") || cdevice.ControllerModel.Contains("HTA-502")
                                || cdevice.ControllerModel.Contains("HAC-A12") || cdevice.ControllerModel.Contains("HAC-300")
                                || cdevice.ControllerModel.Contains("HAC-510") || cdevice.ControllerModel.Contains("HAC-512")
                                || cdevice.ControllerModel.Contains("RAC-510") || cdevice.ControllerModel.Contains("RAC-550")
                                || cdevice.ControllerModel.Contains("HAC-710") || cdevice.ControllerModel.Contains("HAC-971")
                                || cdevice.ControllerModel.Contains("HAC-C2"))
                                    {
                                        sRW = "OTHER";
                                        EvbeVex.clUniHTA500 objHTA500 = new EvbeVex.clUniHTA500();
                                        byte[] verData = new byte[256];
                                        CommLibrary.CommMsg.FillMemory(verData, verData.Length, 0);
                                        int ircvDataLen = 0;
                                        byte[] bsend = new byte[10];
                                        int iret = -1;
                                        iret = lnkComm.doOpenChannel(ref cdevice);



                                        EvbeVex.strUniMifare stMifare = new EvbeVex.strUniMifare();
                                        stMifare.iReadMothod = cMifareData.IKeyType;
                                        stMifare.iBlock = cMifareData.IBlock;
                                        stMifare.iCompress = cMifareData.ICompact;
                                        stMifare.iDigital = cMifareData.IDigitLength;
                                        stMifare.iStart = cMifareData.IStartDigit;
                                        stMifare.sKey = txtMif03.Text;
                                        bsend = objHTA500.doCMD_SET_MIFARE_210C(stMifare);
                                        result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)0x210C, bsend, 11, verData, ref ircvDataLen, ref ideviceError);

                                        lnkComm.doCloseChannel(ref cdevice);

                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("RAC-2400-"))
                                    {
                                        try
                                        {
                                            sRW = "OTHER";
                                            int irno = 0;
                                            if (dsReaderNo.Tables[0].Rows.Count > 0)
                                            {
                                                DataRow[] drsel = dsReaderNo.Tables[0].Select("Holiday_ID='" + cdevice.Controllerid + "' and DoorSerial='" + cdevice.SDoor_id + "'");
                                                if (drsel.Length > 0)
                                                {
                                                    irno = Convert.ToInt16(drsel[0]["DeployDevice_No"].ToString());
                                                }
                                            }
                                            iCmdIndex = 0x19;
                                            byte[] bSendData18 = new byte[bSendData.Length + 2];
                                            bSendData18[0] = Convert.ToByte(irno); bSendData18[1] = 0; bSendData18[2] = 0; bSendData18[3] = 0; bSendData18[4] = 0x36;
                                            bSendData18[5] = 0x0a; bSendData18[6] = 0;
                                            byte[] bReceiveData = new byte[256];
                                            int iReceiveLen = 0;
                                            Array.Copy(bSendData, 0, bSendData18, 7, iSendLen);
                                            iSendLen = iSendLen + 7;
                                            result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError);
                                            bSendData18[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id) + 15);
                                            int result2 = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError2);
                                            {
                                                if (result2 == 0)
                                                    lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 15) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                                else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 15) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                            }
                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("RAC-2400N"))
                                    {
                                        sRW = "OTHER";
                                        byte[] tmpSAGC = CommLibrary.clHamsInfo.cAgentCode;
                                        result = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, Convert.ToInt32(cdevice.AddressExt), "", tmpSAGC, Convert.ToInt16(cdevice.SDoor_id) - 1, 0x36, bSendData, 10, 8000);

                                        int result2a = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, Convert.ToInt32(cdevice.AddressExt), "", tmpSAGC, Convert.ToInt16(cdevice.SDoor_id) + 15, 0x36, bSendData, 10, 8000);
                                        if (result2a == 0)
                                            lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 15) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                        else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 15) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("HAC-990"))
                                    {
                                        sRW = "API";
                                        GetOrInitalHAC990(cdevice.Address, cdevice.AddressExt, cdevice.Loginuser);
                                        HAC990APIClient.doorinfo.DoorInfoUpdateRequest systemRequest = new HAC990APIClient.doorinfo.DoorInfoUpdateRequest()
                                        {
                                            Mifare = new HAC990APIClient.doorinfo.MifareSetting()
                                            {
                                                BlockNo = numMif02.Value.ToString(),
                                                Cb = rbMif00_00.Checked ? "0" : rbMif00_01.Checked ? "1" : "2",
                                                Compress = checkBox2.Checked ? "1" : "0",
                                                CardNoStart = numMif01_47.Value.ToString(),
                                                CardNoDigit = numMif01_03.Value.ToString(),
                                                Key = txtMif03.Text
                                            }
                                        };
                                        var resp = await obj990A.UpdateDoorInfo(systemRequest);
                                        this.Cursor = Cursors.Default;
                                        binterDeviceJob = resp.Success;
                                        if (resp.Success)
                                            result = 0;
                                        else result = -1;
                                        break;
                                    }
                                    break;
                            }
                        }
                        break;

                    case "Desfile":
                        {
                            try
                            {
                                //取得Desfile值
                                cDesfileData.Desfilekey = txt12.Text.Replace(" ", "").Replace(",", "");
                                cDesfileData.IApplicationID = CommMsg.HexStrToBytes(numDes04_7.Text.Length == 6 ? numDes04_7.Text : "000000");
                                cDesfileData.IFileID = Convert.ToInt32(numDes08_11.Text);
                                cDesfileData.IKeyNo = Convert.ToInt32(numDes12.Text);
                                if (rbDes01_0d.Checked) cDesfileData.IKeyType = 13;
                                else cDesfileData.IKeyType = 0;
                                cDesfileData.ILength = Convert.ToInt32(numDes03.Text);
                                cDesfileData.IOffset = Convert.ToInt32(numDes02.Text);
                                cDesfileData.doImplodeParam();
                                Array.Copy(cDesfileData.bMifareData, bSendData, 29);
                            }
                            catch
                            {
                                binterDeviceJob = false;
                                bJobOK = false;
                                continue;
                            }
                        }
                        iSendLen = 29;
                        iCmdIndex = 0x36;
                        sRW = "W";
                        break;
                    case "Special":
                        {
                            try
                            {
                                iCmdIndex = Convert.ToInt16(txtSpecial2.Text.Replace(" ", ""));
                            }
                            catch { }

                            switch (combRW.SelectedIndex)
                            {
                                case 0: sRW = "R"; break;
                                case 1:
                                    {
                                        sRW = "W";
                                        bSendData = CommMsg.HexStrToBytes(txtSpecial3.Text.Replace(" ", ""));
                                        iSendLen = bSendData.Length;
                                    }
                                    break;
                                case 2:
                                    {
                                        sRW = "RW";
                                        bSendData = CommMsg.HexStrToBytes(txtSpecial3.Text.Replace(" ", "").Replace(",", ""));
                                        iSendLen = bSendData.Length;
                                    }
                                    break;
                                case 3:
                                    {
                                        sRW = "UNI";
                                        bSendData = CommMsg.HexStrToBytes(txtSpecial3.Text.Replace(" ", "").Replace(",", ""));
                                        iSendLen = bSendData.Length;
                                    }
                                    break;
                            }
                            #region 記錄初始參數值
                            clMifareParamFile cMifare = new clMifareParamFile();
                            DataTable dtParam = cMifare.doReadMifareParam("", "");
                            DataRow[] drFind = dtParam.Select("ParamName='" + txtSpecial1.Text.Replace("'", "''") + "'");
                            if (drFind.Length == 0)
                            {
                                DataRow drnew = dtParam.NewRow();
                                drnew["ParamName"] = txtSpecial1.Text;
                                drnew["RWCommand"] = combRW.Text;
                                drnew["ParamIndex"] = txtSpecial2.Text;
                                drnew["ParamData"] = txtSpecial3.Text;
                                drnew["LastExecute"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                dtParam.Rows.Add(drnew);
                            }
                            else
                            {
                                drFind[0]["ParamName"] = txtSpecial1.Text;
                                drFind[0]["RWCommand"] = combRW.Text;
                                drFind[0]["ParamIndex"] = txtSpecial2.Text;
                                drFind[0]["ParamData"] = txtSpecial3.Text;
                                drFind[0]["LastExecute"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            cMifare.doWriteMifareParam(dtParam);
                            #endregion
                            doLoadMifareParamData();
                        }

                        break;
                    case "MKey":
                        {
                            try
                            {
                                if (txtmCardKey.Text.Trim() == string.Empty)
                                {
                                    MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmApp_008"));
                                    return;
                                }
                                if (txtVerifyKey.Text.Trim() == string.Empty)
                                {
                                    MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmApp_009"));
                                    return;
                                }
                                if (txtmCardKey.Text.Trim() == txtVerifyKey.Text.Trim())
                                {
                                    if (txtmCardKey.Text.ToUpper().Trim() != "DEFAULT")
                                    {
                                        MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_STR_frmApp_010"));
                                        return;
                                    }
                                }
                                cMKeyData.mCardkey = txtmCardKey.Text;
                                cMKeyData.Verifykey = txtVerifyKey.Text;
                                cMKeyData.doImplodemCardKey();
                                cMKeyData.doImplodeVerifykey();

                                Array.Copy(cMKeyData.bmCardkeyData, bSendmCardKeyData, 24);
                                Array.Copy(cMKeyData.bVerifykeyData, bSendVerifyKeyData, 24);
                                Array.Resize(ref bSendmCardKeyData, 24);
                                Array.Resize(ref bSendVerifyKeyData, 24);
                            }
                            catch
                            {
                                binterDeviceJob = false;
                                bJobOK = false;
                                continue;
                            }
                        }
                        iSendLen = 24;
                        sRW = "OTHER";

                        switch (cdevice.ControllerModel)
                        {
                            case string sModel when sModel.Contains("HDE-100"):
                                {
                                    try
                                    {
                                        iCmdIndex = 0x13;

                                        byte[] bSendData17 = new byte[bSendmCardKeyData.Length + 3];

                                        bSendData17[0] = 1; bSendData17[1] = 0x19; bSendData17[2] = 0x44;

                                        Array.Copy(bSendmCardKeyData, 0, bSendData17, 3, bSendmCardKeyData.Length);
                                        iSendLen = 27;
                                        byte[] breceive = new byte[256];
                                        int ireceivelen = 0;
                                        result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData17, iSendLen, breceive, ref ireceivelen, ref ideviceError);

                                        byte[] bSendData18 = new byte[bSendVerifyKeyData.Length + 3];

                                        bSendData18[0] = 1; bSendData18[1] = 0x19; bSendData18[2] = 0x45;

                                        Array.Copy(bSendVerifyKeyData, 0, bSendData18, 3, bSendVerifyKeyData.Length);
                                        iSendLen = 27;
                                        result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, breceive, ref ireceivelen, ref ideviceError);


                                        bSendData17[0] = 2;
                                        int result2a = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData17, iSendLen, breceive, ref ireceivelen, ref ideviceError2);

                                        bSendData18[0] = 2;
                                        result2a = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, breceive, ref ireceivelen, ref ideviceError2);
                                        if (result2a == 0)
                                            lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                        else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");

                                    }
                                    catch 
                                    {
                                        binterDeviceJob = false;
                                        bJobOK = false;
                                    }
                                    break;
                                }
                            default:
                                {
                                    if (cdevice.ControllerModel == null) break;

                                    if (cdevice.ControllerModel.Contains("RAC-2000") || cdevice.ControllerModel.Contains("HDP-100"))
                                    {
                                        try
                                        {
                                            iCmdIndex = 0x11;
                                            byte[] bSendData18 = new byte[bSendmCardKeyData.Length + 2];
                                            bSendData18[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            bSendData18[1] = 0x44;
                                            Array.Copy(bSendmCardKeyData, 0, bSendData18, 2, bSendmCardKeyData.Length);
                                            iSendLen = 26;
                                            result = lnkComm.doOnceCommandWrite(cdevice, iCmdIndex, bSendData18, iSendLen, ref ideviceError);

                                            bSendData18[0] = Convert.ToByte((Convert.ToInt16(cdevice.SDoor_id) + 1));
                                            int result2a = lnkComm.doOnceCommandWrite(cdevice, iCmdIndex, bSendData18, iSendLen, ref ideviceError2);

                                            byte[] bSendData19 = new byte[bSendVerifyKeyData.Length + 2];
                                            bSendData19[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            bSendData19[1] = 0x45;
                                            Array.Copy(bSendVerifyKeyData, 0, bSendData19, 2, bSendVerifyKeyData.Length);
                                            iSendLen = 26;
                                            result = lnkComm.doOnceCommandWrite(cdevice, iCmdIndex, bSendData19, iSendLen, ref ideviceError);

                                            bSendData19[0] = Convert.ToByte((Convert.ToInt16(cdevice.SDoor_id) + 1));

                                            result2a = lnkComm.doOnceCommandWrite(cdevice, iCmdIndex, bSendData19, iSendLen, ref ideviceError2);
                                            {
                                                if (result2a == 0)
                                                    lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                                else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                            }

                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }

                                    if (cdevice.ControllerModel.Contains("RAC-4600"))
                                    {
                                        try
                                        {
                                            iCmdIndex = 0x19;
                                            byte[] bSendData18 = new byte[bSendmCardKeyData.Length + 7];
                                            bSendData18[0] = Convert.ToByte((Convert.ToInt16(cdevice.SDoor_id)));
                                            bSendData18[1] = 0; bSendData18[2] = 0; bSendData18[3] = 0; bSendData18[4] = 0x44;
                                            bSendData18[5] = 0x18; bSendData18[6] = 0;
                                            byte[] bReceiveData = new byte[256];
                                            int iReceiveLen = 0;

                                            iSendLen = 24;
                                            Array.Copy(bSendmCardKeyData, 0, bSendData18, 7, bSendmCardKeyData.Length);
                                            iSendLen = iSendLen + 7;
                                            result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError);

                                            bSendData18[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id) + 1);
                                            bSendData18[1] = 0; bSendData18[2] = 0; bSendData18[3] = 0; bSendData18[4] = 0x44;
                                            bSendData18[5] = 0x18; bSendData18[6] = 0;
                                            bReceiveData = new byte[256];
                                            iReceiveLen = 0;

                                            iSendLen = 24;
                                            Array.Copy(bSendmCardKeyData, 0, bSendData18, 7, bSendmCardKeyData.Length);
                                            iSendLen = iSendLen + 7;
                                            int result2 = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError2);


                                            byte[] bSendData19 = new byte[bSendVerifyKeyData.Length + 7];
                                            bSendData19[0] = Convert.ToByte((Convert.ToInt16(cdevice.SDoor_id)));
                                            bSendData19[1] = 0; bSendData19[2] = 0; bSendData19[3] = 0; bSendData19[4] = 0x45;
                                            bSendData19[5] = 0x18; bSendData19[6] = 0;
                                            byte[] bReceiveData2 = new byte[256];
                                            int iReceiveLen2 = 0;
                                            iSendLen = 31;
                                            Array.Copy(bSendVerifyKeyData, 0, bSendData19, 7, bSendVerifyKeyData.Length);

                                            result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData19, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError);
                                            bSendData19[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id) + 1);
                                            bSendData19[1] = 0; bSendData19[2] = 0; bSendData19[3] = 0; bSendData19[4] = 0x45;
                                            bSendData19[5] = 0x18; bSendData19[6] = 0;
                                            bReceiveData2 = new byte[256];
                                            iReceiveLen2 = 0;
                                            iSendLen = 31;
                                            Array.Copy(bSendVerifyKeyData, 0, bSendData19, 7, bSendVerifyKeyData.Length);

                                            result2 = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData19, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError2);
                                            {
                                                if (result2 == 0)
                                                    lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                                else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                            }
                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }

                                    if (cdevice.ControllerModel.Contains("RAC-2400-"))
                                    {
                                        try
                                        {

                                            DataRow[] drsel = dsReaderNo.Tables[0].Select("Holiday_ID='" + cdevice.Controllerid + "' and DoorSerial='" + cdevice.SDoor_id + "'");
                                            iCmdIndex = 0x19;
                                            byte[] bSendData18 = new byte[bSendmCardKeyData.Length + 7];
                                            bSendData18[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            if (drsel.Length != 0)
                                            {
                                                bSendData18[0] = Convert.ToByte(Convert.ToInt16(drsel[0]["DeployDevice_No"].ToString()));
                                                bSendData18[1] = 0; bSendData18[2] = 0; bSendData18[3] = 0; bSendData18[4] = 0x44;
                                                bSendData18[5] = 0x18; bSendData18[6] = 0;
                                                byte[] bReceiveData = new byte[256];
                                                int iReceiveLen = 0;

                                                iSendLen = 24;
                                                Array.Copy(bSendmCardKeyData, 0, bSendData18, 7, bSendmCardKeyData.Length);
                                                iSendLen = iSendLen + 7;
                                                result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError);
                                                if (drsel.Length > 1)
                                                {
                                                    bSendData18[0] = Convert.ToByte(Convert.ToInt16(drsel[1]["DeployDevice_No"].ToString()));
                                                    int result2 = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError2);
                                                    {
                                                        if (result2 == 0)
                                                            lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(drsel[1]["DeployDevice_No"].ToString())) + " ," + "[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                                        else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(drsel[1]["DeployDevice_No"].ToString())) + "," + "[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                                    }

                                                }
                                            }

                                            byte[] bSendData19 = new byte[bSendVerifyKeyData.Length + 7];
                                            bSendData19[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            if (drsel.Length != 0)
                                            {
                                                bSendData19[0] = Convert.ToByte(Convert.ToInt16(drsel[0]["DeployDevice_No"].ToString()));
                                                bSendData19[1] = 0; bSendData19[2] = 0; bSendData19[3] = 0; bSendData19[4] = 0x45;
                                                bSendData19[5] = 0x18; bSendData19[6] = 0;
                                                byte[] bReceiveData2 = new byte[256];
                                                int iReceiveLen2 = 0;
                                                iSendLen = 24;
                                                Array.Copy(bSendVerifyKeyData, 0, bSendData19, 7, bSendVerifyKeyData.Length);
                                                iSendLen = iSendLen + 7;
                                                result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData19, iSendLen, bReceiveData2, ref iReceiveLen2, ref ideviceError);
                                                if (drsel.Length > 1)
                                                {
                                                    bSendData19[0] = Convert.ToByte(Convert.ToInt16(drsel[1]["DeployDevice_No"].ToString()));

                                                    int result2a = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData19, iSendLen, bReceiveData2, ref iReceiveLen2, ref ideviceError);
                                                    {
                                                        if (result2a == 0)
                                                            lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(drsel[1]["DeployDevice_No"].ToString())) + " ," + "[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                                        else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(drsel[1]["DeployDevice_No"].ToString())) + "," + "[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                                    }
                                                }
                                            }


                                        }
                                        catch 
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("RAC-2400N"))
                                    {
                                        try
                                        {
                                            byte[] tmpSAGC = CommLibrary.clHamsInfo.cAgentCode;
                                            byte bwriteTable = 0;
                                            DataRow[] drsel = dsReaderNo.Tables[0].Select("Holiday_ID='" + cdevice.Controllerid + "' and DoorSerial='" + cdevice.SDoor_id + "'");
                                            if (drsel.Length != 0)
                                            {
                                                bwriteTable = 0x44;
                                                result = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, cdevice.AddressExt, "", tmpSAGC, Convert.ToInt16(drsel[0]["DeployDevice_No"].ToString()), bwriteTable, bSendmCardKeyData, bSendmCardKeyData.Length, 8000);

                                                if (drsel.Length > 1)
                                                {
                                                    result = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, cdevice.AddressExt, "", tmpSAGC, Convert.ToInt16(drsel[1]["DeployDevice_No"].ToString()), bwriteTable, bSendmCardKeyData, bSendmCardKeyData.Length, 8000);
                                                }
                                            }
                                            bwriteTable = 0x45;
                                            if (drsel.Length != 0)
                                            {
                                                result = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, cdevice.AddressExt, "", tmpSAGC, Convert.ToInt16(drsel[0]["DeployDevice_No"].ToString()), bwriteTable, bSendVerifyKeyData, bSendVerifyKeyData.Length, 8000);
                                                if (drsel.Length > 1)
                                                {
                                                    result = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, cdevice.AddressExt, "", tmpSAGC, Convert.ToInt16(drsel[1]["DeployDevice_No"].ToString()), bwriteTable, bSendVerifyKeyData, bSendVerifyKeyData.Length, 8000);
                                                }
                                            }
                                            sRW = "OTHER";

                                            result = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, Convert.ToInt32(cdevice.AddressExt), "", tmpSAGC, Convert.ToInt16(cdevice.SDoor_id) - 1, 0x44, bSendmCardKeyData, 24, 8000);
                                            int result2a = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, Convert.ToInt32(cdevice.AddressExt), "", tmpSAGC, Convert.ToInt16(cdevice.SDoor_id) + 15, 0x44, bSendmCardKeyData, 24, 8000);
                                            result = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, Convert.ToInt32(cdevice.AddressExt), "", tmpSAGC, Convert.ToInt16(cdevice.SDoor_id) - 1, 0x45, bSendVerifyKeyData, 24, 8000);
                                            result2a = SDKLibrary.CommunicateTools.CRAC2400N_DLL.SetSlaveDevice(cdevice.Address, Convert.ToInt32(cdevice.AddressExt), "", tmpSAGC, Convert.ToInt16(cdevice.SDoor_id) + 15, 0x45, bSendVerifyKeyData, 24, 8000);
                                            if (result2a == 0)
                                                lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 15) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                            else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) + 15) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                            break;
                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("RAC-971") || cdevice.ControllerModel.Contains("HTA-870"))
                                    {
                                        try
                                        {

                                            int iReceiveLen = 0;
                                            byte[] bReceiveData = new byte[256];

                                            iCmdIndex = 0x1E;
                                            byte[] bSendMKey = new byte[25];
                                            bSendMKey[0] = 0x02;
                                            iSendLen = 25;
                                            Array.Copy(bSendmCardKeyData, 0, bSendMKey, 1, bSendmCardKeyData.Length);
                                            result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendMKey, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError);
                                            byte[] bSendVKey = new byte[25];
                                            bSendVKey[0] = 0x03;
                                            iSendLen = 25;
                                            Array.Copy(bSendVerifyKeyData, 0, bSendVKey, 1, bSendVerifyKeyData.Length);
                                            result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendVKey, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError);

                                            iCmdIndex = 0x19;
                                            byte[] bSendData18 = new byte[bSendmCardKeyData.Length + 7];
                                            bSendData18[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            bSendData18[1] = 0; bSendData18[2] = 0; bSendData18[3] = 0; bSendData18[4] = 0x44;
                                            bSendData18[5] = 0x18; bSendData18[6] = 0;
                                            iSendLen = 24;
                                            Array.Copy(bSendmCardKeyData, 0, bSendData18, 7, bSendmCardKeyData.Length);
                                            iSendLen = iSendLen + 7;
                                            int ideviceErrorx = 0;
                                            int resultx = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceErrorx);

                                            byte[] bSendData19 = new byte[bSendVerifyKeyData.Length + 7];
                                            bSendData19[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            bSendData19[1] = 0; bSendData19[2] = 0; bSendData19[3] = 0; bSendData19[4] = 0x45;
                                            bSendData19[5] = 0x18; bSendData19[6] = 0;
                                            byte[] bReceiveData2 = new byte[256];
                                            int iReceiveLen2 = 0;
                                            iSendLen = 24;
                                            Array.Copy(bSendVerifyKeyData, 0, bSendData19, 7, bSendVerifyKeyData.Length);
                                            iSendLen = iSendLen + 7;
                                            resultx = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData19, iSendLen, bReceiveData2, ref iReceiveLen2, ref ideviceErrorx);

                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("RAC-960") || cdevice.ControllerModel.Contains("RAC-970") || cdevice.ControllerModel.Contains("HTA-860") || cdevice.ControllerModel.Contains("HTA-860") || cdevice.ControllerModel.Contains("HTA-850"))
                                    {
                                        try
                                        {
                                            iCmdIndex = 0x19;
                                            byte[] bSendData18 = new byte[bSendmCardKeyData.Length + 7];
                                            bSendData18[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            bSendData18[1] = 0; bSendData18[2] = 0; bSendData18[3] = 0; bSendData18[4] = 0x44;
                                            bSendData18[5] = 0x18; bSendData18[6] = 0;
                                            byte[] bReceiveData = new byte[256];
                                            int iReceiveLen = 0;
                                            iSendLen = 24;
                                            Array.Copy(bSendmCardKeyData, 0, bSendData18, 7, bSendmCardKeyData.Length);
                                            iSendLen = iSendLen + 7;
                                            result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError);

                                            byte[] bSendData19 = new byte[bSendVerifyKeyData.Length + 7];
                                            bSendData19[0] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            bSendData19[1] = 0; bSendData19[2] = 0; bSendData19[3] = 0; bSendData19[4] = 0x45;
                                            bSendData19[5] = 0x18; bSendData19[6] = 0;
                                            byte[] bReceiveData2 = new byte[256];
                                            int iReceiveLen2 = 0;
                                            iSendLen = 31;
                                            Array.Copy(bSendVerifyKeyData, 0, bSendData19, 7, bSendVerifyKeyData.Length);

                                            result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData19, iSendLen, bReceiveData2, ref iReceiveLen2, ref ideviceError);

                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("HDE-972"))
                                    {
                                        try
                                        {
                                            iCmdIndex = 0x19;
                                            byte[] bSendData18 = new byte[bSendmCardKeyData.Length + 7];
                                            bSendData18[0] = Convert.ToByte(63);
                                            bSendData18[1] = 0; bSendData18[2] = 0; bSendData18[3] = 0; bSendData18[4] = 0x44;
                                            bSendData18[5] = 0x18; bSendData18[6] = 0;
                                            byte[] bReceiveData = new byte[256];
                                            int iReceiveLen = 0;
                                            iSendLen = 24;
                                            Array.Copy(bSendmCardKeyData, 0, bSendData18, 7, bSendmCardKeyData.Length);
                                            iSendLen = iSendLen + 7;
                                            result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData18, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError);


                                            byte[] bSendData19 = new byte[bSendVerifyKeyData.Length + 7];
                                            bSendData19[0] = Convert.ToByte(63);
                                            bSendData19[1] = 0; bSendData19[2] = 0; bSendData19[3] = 0; bSendData19[4] = 0x45;
                                            bSendData19[5] = 0x18; bSendData19[6] = 0;
                                            iSendLen = 31;
                                            Array.Copy(bSendVerifyKeyData, 0, bSendData19, 7, bSendVerifyKeyData.Length);

                                            result = lnkComm.doOnceCommandReadWrite(cdevice, iCmdIndex, bSendData19, iSendLen, bReceiveData, ref iReceiveLen, ref ideviceError);

                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("HAC-A12") || cdevice.ControllerModel.Contains("HAC-971") || cdevice.ControllerModel.Contains("HAC-300"))
                                    {
                                        try
                                        {
                                            int iret = lnkComm.doOpenChannel(ref cdevice);

                                            iCmdIndex = Convert.ToInt32("2111", 16);
                                            iSendLen = 25;
                                            bSendData[0] = 1;
                                            Array.Copy(bSendmCardKeyData, 0, bSendData, 1, 24);
                                            result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);

                                            bSendData[0] = 2;
                                            Array.Copy(bSendVerifyKeyData, 0, bSendData, 1, 24);
                                            result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);

                                            lnkComm.doCloseChannel(ref cdevice);
                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("HAC-990"))
                                    {
                                        try
                                        {
                                            GetOrInitalHAC990(cdevice.Address, cdevice.AddressExt, cdevice.Loginuser);
                                            HAC990APIClient.systeminfo.SystemInfoUpdate objUpdate = new HAC990APIClient.systeminfo.SystemInfoUpdate()
                                            {
                                                QrKey = new HAC990APIClient.systeminfo.QrKey
                                                {
                                                    QrCodeMkey = cMKeyData.mCardkey,
                                                    QrCodeVkey = cMKeyData.Verifykey
                                                }
                                            };
                                            var resp = await obj990A.UpdateSystemInfo(objUpdate);
                                            this.Cursor = Cursors.Default;
                                            binterDeviceJob = resp.Success;
                                            if (resp.Success)
                                                result = 0;
                                            else result = -1;
                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }
                                    if (cdevice.ControllerModel.Contains("HDE-120") || cdevice.ControllerModel.Contains("HAC-100")|| cdevice.ControllerModel.Contains("HAC-101")|| cdevice.ControllerModel.Contains("HAC-971"))
                                    {
                                        try
                                        {
                                            int iret = lnkComm.doOpenChannel(ref cdevice);
                                            iCmdIndex = Convert.ToInt32("200F", 16);
                                            iSendLen = 33;

                                            bSendData[0] = (byte)cdevice.Nodeid; bSendData[1] = 3; bSendData[2] = 0x00;if (cdevice.ControllerModel == "HDE-120"|cdevice.ControllerModel.IndexOf("HAC-10")>=0) 
                                            {
                                                bSendData[3] = 1;
                                            }
                                            else
                                            {
                                                bSendData[3] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id) - 1); 
                                            }
                                            bSendData[4] = 0; bSendData[5] = 02; bSendData[6] = 25; bSendData[7] = 0; bSendData[8] = 0x44;
                                            Array.Copy(bSendmCardKeyData, 0, bSendData, 9, 24);
                                            int ilastresult = -1;
                                            result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                            if (result == 0)
                                            {
                                                ilastresult = 0;
                                            }
                                            if (cdevice.ControllerModel == "HDE-120" | cdevice.ControllerModel.IndexOf("HAC-10")>=0)
                                            {
                                                bSendData[3] = 2;
                                            }
                                            else
                                            {
                                                bSendData[3] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            }
                                            result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                            if (result == 0)
                                            {
                                                ilastresult = 0;
                                            }

                                            if (cdevice.ControllerModel == "HDE-120" | cdevice.ControllerModel.IndexOf("HAC-10")>=0)
                                            {
                                                bSendData[3] = 1;
                                            }
                                            else
                                            {
                                                bSendData[3] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id) - 1);
                                            }
                                            bSendData[8] = 0x45;
                                            Array.Copy(bSendVerifyKeyData, 0, bSendData, 9, 24);
                                            result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                            if (result == 0)
                                            {
                                                ilastresult = 0;
                                            }
                                            if (cdevice.ControllerModel == "HDE-120" | cdevice.ControllerModel.IndexOf("HAC-10") >= 0)
                                            {
                                                bSendData[3] = 2;
                                            }
                                            else
                                            {
                                                bSendData[3] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                            }
                                            result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                            if (result == 0)
                                            {
                                                ilastresult = 0;
                                            }
                                            if (ilastresult == 0)
                                            {
                                                result = ilastresult;
                                                ideviceError = 0;
                                            }
                                            lnkComm.doCloseChannel(ref cdevice);
                                        }
                                        catch
                                        {
                                            binterDeviceJob = false;
                                            bJobOK = false;
                                        }
                                        break;
                                    }

                                    if (!(cdevice.ControllerModel.Contains("HAC-4200") || cdevice.ControllerModel.Contains("HAC-2100"))) break;
                                    try
                                    {
                                        int iret = lnkComm.doOpenChannel(ref cdevice);
                                        iCmdIndex = Convert.ToInt32("200F", 16);
                                        iSendLen = 33;

                                        bSendData[0] = (byte)cdevice.Nodeid; bSendData[1] = 3; bSendData[2] = 0x00; 
                                        bSendData[3] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                        bSendData[4] = 0; bSendData[5] = 02; bSendData[6] = 25; bSendData[7] = 0; bSendData[8] = 0x44;
                                        Array.Copy(bSendmCardKeyData, 0, bSendData, 9, 24);
                                        int ilastresult = -1;
                                        result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                        if (result == 0)
                                        {
                                            ilastresult = 0;
                                        }
                                        
                                        bSendData[3] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id) - 1);
                                        int result2 = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError2);
                                        bSendData[3] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id));
                                        bSendData[8] = 0x45;
                                        Array.Copy(bSendVerifyKeyData, 0, bSendData, 9, 24);
                                        result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                        if (result == 0)
                                        {
                                            ilastresult = 0;
                                            ideviceError = 0;
                                        }
                                        bSendData[3] = Convert.ToByte(Convert.ToInt16(cdevice.SDoor_id) - 1);
                                        result2 = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError2);
                                        {
                                            if (result2 == 0)
                                                lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) - 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                                            else lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "ID:" + (Convert.ToInt16(cdevice.SDoor_id) - 1) + ",[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
                                        }

                                        lnkComm.doCloseChannel(ref cdevice);
                                    }
                                    catch
                                    {
                                        binterDeviceJob = false;
                                        bJobOK = false;
                                    }

                                    break;
                                }
                        }

                        break;
                }


                switch (sRW)
                {

                    case "R":
                        try
                        {
                            result = lnkComm.doOnceCommandRead((SDKLibrary.clDeviceCommunicationInfo)ckboxDevice.Items[i], iCmdIndex, ref bRcvData, ref iRcvLen, ref ideviceError);
                        }
                        catch
                        {
                            binterDeviceJob = false;
                            bJobOK = false;
                        }
                        label15.Visible = true;
                        break;
                    case "W":
                        try
                        {
                            if (((iCmdIndex == 0x0f | iCmdIndex == 0x10)) & bSendData.Length != 0)
                            {

                                lnkComm.doOpenChannel(ref cdevice);

                                result = lnkComm.doCommandWrite(cdevice, iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                                lnkComm.doCloseChannel(ref cdevice);
                            }
                            else
                            {
                                result = lnkComm.doOnceCommandWrite((SDKLibrary.clDeviceCommunicationInfo)ckboxDevice.Items[i], iCmdIndex, bSendData, iSendLen, ref ideviceError);
                            }


                        }
                        catch
                        {
                            binterDeviceJob = false;
                            bJobOK = false;
                        }
                        label15.Visible = false;
                        break;
                    case "RW":
                        try
                        {
                            result = lnkComm.doOnceCommandReadWrite((SDKLibrary.clDeviceCommunicationInfo)ckboxDevice.Items[i], iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);
                        }
                        catch
                        {
                            binterDeviceJob = false;
                            bJobOK = false;
                        }
                        label15.Visible = true;
                        break;
                    case "UNI":
                        try
                        {

                            int iret = lnkComm.doOpenChannel(ref cdevice);
                            iCmdIndex = Convert.ToInt32(txtSpecial2.Text.Replace(" ", ""), 16);
                            result = lnkComm.doUniCommnad(cdevice, (SDKLibrary.UniCommandList.Cmd)iCmdIndex, bSendData, iSendLen, bRcvData, ref iRcvLen, ref ideviceError);

                            lnkComm.doCloseChannel(ref cdevice);
                            binterDeviceJob = true;
                        }
                        catch
                        {
                            binterDeviceJob = false;
                            bJobOK = false;
                        }
                        break;
                }
                if (result == 0 && ideviceError == 0)
                {
                    if (sRW == "R" || sRW == "RW" || sRW == "UNI" || sRW == "API") lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "-->" + "[" + CommMsg.Bytes2HexStr(bRcvData, 0, iRcvLen, true) + "]");
                }
                else
                {
                    bJobOK = false;
                    binterDeviceJob = false;
                }
                if (binterDeviceJob)
                    lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "_" + "ID:" + Convert.ToInt16(cdevice.SDoor_id) + "[" + CommLibrary.CommMsg.GetTextSTRINGS("007") + "]");
                else
                    lsDeviceInfo.Items.Add(ckboxDevice.Items[i].ToString() + "_" + "ID:" + Convert.ToInt16(cdevice.SDoor_id) + "[" + CommLibrary.CommMsg.GetTextSTRINGS("008") + "]");
            }
            ckboxDevice.Refresh();


        }
        catch
        {
            bJobOK = false;
        }
        finally
        {
            tsBtnExit.Enabled = true;
        }


        tsBtnExit.Enabled = true;


        if (bJobOK)
        {
            if (iRunDeviceCount > 0)
                MessageBox.Show(CommLibrary.CommMsg.GetTextSTRINGS("007"));
            else
                MessageBox.Show(CommLibrary.CommMsg.GetUniqueText("APP_CaldeVikV4_StringResource_String_STR_ucAccessMonitor_012"));
        }
        else
        {
            MessageBox.Show(CommLibrary.CommMsg.GetTextSTRINGS("008"));
        }

    }


}
}
