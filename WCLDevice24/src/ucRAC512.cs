  /*
   * A WinForms user control that reads and writes one access-control device's settings and clock,
   * and keeps a copy of those settings in the database. Each device action calls setDeviceComm,
   * opens a channel, stores its handle in clDeviceInfo.CommHandle, runs one or more doUniCommnad
   * requests, and closes the channel on every exit path. Raw parameter blocks live in the shared
   * fields _eeShift (door I/O), _eeData (mcode) and _eeBell (UI format), which obj510 parses into
   * and builds from. btnGetOtherParam_Click fills these fields and the controls from the device.
   * btnSave_Click rebuilds the blocks from the controls and stores them, and btnOtherParam_Click
   * saves first and then sends the rebuilt blocks.
   */
  using System;

  using System.Windows.Forms;

  using CommLibrary;
  using SDKLibrary;
  using BusinessObjectAccess;
  using EvbeVex;
  using ClassLibraryGroup.DraromexUC;

  namespace WCLDevice24
  {
      public partial class ucRAC512 : ClassLibraryGroup.DraromexUC.ucTemplate, ClassLibraryGroup.DraromexUC.IBaseUCG1, ClassLibraryGroup.DraromexUC.IBaseUC
      {
          /// <summary>
          /// Writes inDateTime to the device, then reads the clock back, so the message shows the
          /// device's own time rather than the requested one. It does nothing when no profile is
          /// loaded.
          /// </summary>
          private void SetTime(DateTime inDateTime)
          {
              if (_DeviceProfile == null) return;
              // Response buffer for both commands. It is zeroed first, so any bytes the device
              // does not write read as 0.
              byte[] eeData = new byte[256];
              CommMsg.FillMemory(eeData, eeData.Length, 0);

              setDeviceComm();
              int ORetnDataLen = 0;
              int ORetnCmdStatus = -1;
              byte[] eeCommand = new byte[10];
              int Ret = -1;
              uint CommId = 0;
              // doUniCommnad finds the open channel through clDeviceInfo, so the handle must be
              // stored there before any command is sent.
              Ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommId);
              clDeviceInfo.CommHandle = CommId;
              clDeviceInfo.Nodeid = _DeviceProfile.DeviceProfile.Deploydevice_no;
              // obj510 builds the set-time payload, and seven bytes of it are sent.
              eeCommand = obj510.doCMD_SET_DATETIME_2002(inDateTime);
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_DATETIME_2002, eeCommand, 7, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              DateTime dateTime = new DateTime();
              // The read-back runs only if the set succeeded. It reuses eeCommand with a single
              // zero byte as its payload.
              if (Ret == 0)
              {
                  eeCommand[0] = 0;
                  Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_GET_DATETIME_2003, eeCommand, 1, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
                  obj510.doGET_DATETIME2003(eeData, ref dateTime, ref ORetnCmdStatus);
                  // Manual two-digit padding keeps the last two characters of "0" plus the number.
                  // For example, month 3 gives "03" → "03", and 12 gives "012" → "12". The result
                  // is laid out as yyyy/MM/dd HH:mm:ss.
                  string month = "0" + dateTime.Month.ToString();
                  month = month.Substring(month.Length - 2, 2);
                  string day = "0" + dateTime.Day.ToString();
                  day = day.Substring(day.Length - 2, 2);
                  string retlongdatetime = dateTime.Year.ToString() + "/" + month + "/" + day + dateTime.ToString(" HH:mm:ss");
                  CommMsg.Myinformation(string.Format("{0}\n{1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E002", "Set Time OK"), retlongdatetime));
              }
              else
              {
                  CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E001", "Error Code of Set Time"), Ret.ToString()));
              }
              // Reached on both the success and the error branch, so the channel is released
              // whichever message was shown.
              lnkComm.doCloseChannel(CommId);

          }

          /// <summary>
          /// Resolves the connection settings from the profile. Deployconntype "0" takes the port
          /// from Ip_port; any other value uses Baudrate. If the stored value does not convert to
          /// an int, the defaults 4660 (network) or 19200 (serial) are used.
          /// </summary>
          private void TryGetParameters(ref string outIP, ref int outPort, ref int outNode)
          {
              outIP = _DeviceProfile.DeviceProfile.Deploydevice_ip;
              try
              {
                  if (_DeviceProfile.DeviceProfile.Deployconntype == "0")
                      outPort = Convert.ToInt32(_DeviceProfile.DeviceProfile.Ip_port);
                  else
                      outPort = Convert.ToInt32(_DeviceProfile.DeviceProfile.Baudrate);
              }
              catch
              {
                  if (_DeviceProfile.DeviceProfile.Deployconntype == "0")
                      outPort = 4660;
                  else
                      outPort = 19200;
              }
              outNode = _DeviceProfile.DeviceProfile.Deploydevice_no;
          }

          private void btnVersion_Click(object sender, EventArgs e)
          {
          }

          /// <summary>
          /// Saves the current UI values to the database through btnSave_Click, then pushes the
          /// three rebuilt blocks to the device in the order I/O, mcode, UI format. It stops at the
          /// first failure.
          /// </summary>
          private void btnOtherParam_Click(object sender, EventArgs e)
          {
              if (_DeviceProfile == null) return;

              // iCardMode is taken from the combo before saving. SelectedIndex is -1 when nothing
              // is selected.
              iCardMode = CardMode_CBox.SelectedIndex;
              // The flag suppresses btnSave_Click's own confirmation, so only this method's result
              // message appears. It is cleared straight after the call.
              bsaveparanomessage = true;
              btnSave_Click(sender, e);
              bsaveparanomessage = false;
              byte[] eeData = new byte[256];
              CommMsg.FillMemory(eeData, eeData.Length, 0);
              int ORetnDataLen = 0;
              int ORetnCmdStatus = -1;
              setDeviceComm();
              byte[] eeCommand = new byte[10];
              int Ret = -1;
              uint CommId = 0;
              Ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommId);
              clDeviceInfo.CommHandle = CommId;
              // The payload is _eeShift without its first two bytes and without its last byte. For
              // example, a 20-byte block sends bytes 2..18, which is 17 bytes.
              Array.Resize(ref eeCommand, _eeShift.Length - 3);
              Array.Copy(_eeShift, 2, eeCommand, 0, _eeShift.Length - 3);
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_IO_2103, eeCommand, eeCommand.Length, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              // The non-short-circuit | evaluates both tests. The step fails if the transport
              // returned non-zero or the device put a non-zero status in response byte 1. Only Ret
              // is shown in the message.
              if (Ret != 0 | eeData[1] != 0)
              {
                  lnkComm.doCloseChannel(CommId);
                  CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), Ret.ToString()));
                  return;
              }

              // The mcode payload is _eeData without its first two bytes, which is how
              // btnGetOtherParam_Click stores the device response.
              Array.Resize(ref eeCommand, _eeData.Length - 2);
              Array.Copy(_eeData, 2, eeCommand, 0, _eeData.Length - 2);
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_MCODE_2106, eeCommand, eeCommand.Length, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              if (Ret != 0 | eeData[1] != 0)
              {
                  lnkComm.doCloseChannel(CommId);
                  CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), Ret.ToString()));
                  return;
              }
              // The UI-format payload drops only the first byte of _eeBell.
              Array.Resize(ref eeCommand, _eeBell.Length - 1);
              Array.Copy(_eeBell, 1, eeCommand, 0, _eeBell.Length - 1);
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_UIFORMAT_2006, eeCommand, eeCommand.Length, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              if (Ret != 0 | eeData[1] != 0)
              {
                  lnkComm.doCloseChannel(CommId);
                  CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), Ret.ToString()));
                  return;
              }
              lnkComm.doCloseChannel(CommId);


              CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
          }


          /// <summary>
          /// Rebuilds the mcode, UI-format and door-I/O blocks from the controls and stores each
          /// one through _IAddToDatabase. It also updates the in/out modes in DeployDevice for some
          /// device types. It does not talk to the device; btnOtherParam_Click does that afterward.
          /// A message is shown unless bsaveparanomessage is set.
          /// </summary>
          public void btnSave_Click(object sender, EventArgs e)
          {
              //SETIO
              int ORetnCmdStatus = 0;
              // 32 '0' characters, used to pad the card fields below to a fixed length.
              string strpad = "00000000000000000000000000000000";
              string str02104 = CommMsg.Bytes2HexStr(_eeData, false);

              #region SETMCODE 06 mcode
              // The keys fixed here are written with constant values. Only the keys copied from
              // controls reflect user input.
              obj510.dicDoorPorperty["0001"] = "01";
              obj510.dicDoorPorperty["0002"] = "0000";
              obj510.dicDoorPorperty["0003"] = "00";
              // SelectedIndex becomes two uppercase hex digits; for example, index 10 → "0A".
              obj510.dicDoorPorperty["0004"] = uni2107_0004.SelectedIndex.ToString("X2");
              obj510.dicDoorPorperty["0005"] = "00";
              obj510.dicDoorPorperty["0006"] = "0000";
              obj510.dicDoorPorperty["0007"] = "00";
              obj510.dicDoorPorperty["0008"] = "00";
              obj510.dicDoorPorperty["0009"] = "0000";

              // Text of hex digits that is not all decimal (a hex card number) gets an "8E" marker
              // and is stored as raw characters. Other text is hex-encoded byte by byte, as raw
              // non-hex text would void the hex of the whole block. Either way, the value is padded
              // with '0' characters and cut to 32 hex characters, so the result is always exactly
              // 32 characters long.
              if (!IsNumber(uni2107_0011.Text) && CommMsg.isCheckHex(uni2107_0011.Text))
              {
                  obj510.dicDoorPorperty["0011"] = ("8E" + uni2107_0011.Text + strpad).Substring(0, 32);
              }
              else
              {
                  obj510.dicDoorPorperty["0011"] = (CommMsg.Bytes2HexStr(CommMsg.StringToByteArray(uni2107_0011.Text), false) + strpad).Substring(0, 32);
              }

              if (!IsNumber(uni2107_0012.Text) && CommMsg.isCheckHex(uni2107_0012.Text))
              {
                  obj510.dicDoorPorperty["0012"] = ("8E" + uni2107_0012.Text + strpad).Substring(0, 32);
              }
              else
              {
                  obj510.dicDoorPorperty["0012"] = (CommMsg.Bytes2HexStr(CommMsg.StringToByteArray(uni2107_0012.Text), false) + strpad).Substring(0, 32);
              }

              if (!IsNumber(uni2107_0013.Text) && CommMsg.isCheckHex(uni2107_0013.Text))
              {
                  obj510.dicDoorPorperty["0013"] = ("8E" + uni2107_0013.Text + strpad).Substring(0, 32);
              }
              else
              {
                  obj510.dicDoorPorperty["0013"] = (CommMsg.Bytes2HexStr(CommMsg.StringToByteArray(uni2107_0013.Text), false) + strpad).Substring(0, 32);
              }

              obj510.dicDoorPorperty["0014"] = uni2107_0014.SelectedIndex.ToString("X2");

              obj510.dicDoorPorperty["0015"] = "00";
              obj510.dicDoorPorperty["0016"] = uni2107_0016.SelectedIndex.ToString("X2");
              obj510.dicDoorPorperty["0017"] = uni2107_0017.SelectedIndex.ToString("X2");
              // For 0010 and 0018, index 0 is written as "00" and any other index as "FFFF".
              obj510.dicDoorPorperty["0010"] = uni2107_0010.SelectedIndex == 0 ? uni2107_0010.SelectedIndex.ToString("X2") : "FFFF";
              obj510.dicDoorPorperty["0018"] = uni2107_0018.SelectedIndex == 0 ? uni2107_0018.SelectedIndex.ToString("X2") : "FFFF";
              // X2 sets a minimum width of two digits: 10 → "0A", but 300 → "12C".
              obj510.dicDoorPorperty["0019"] = Convert.ToInt16(uni2107_0019.Value).ToString("X2");
              // When several radio buttons are checked, the last matching line wins. When none is
              // checked, the key keeps its previous value.
              if (uni2107_0020_0.Checked) obj510.dicDoorPorperty["0020"] = "00";
              if (uni2107_0020_1.Checked) obj510.dicDoorPorperty["0020"] = "01";
              if (uni2107_0020_2.Checked) obj510.dicDoorPorperty["0020"] = "02";
              if (uni2107_0020_3.Checked) obj510.dicDoorPorperty["0020"] = "03";
              // 0021 and 0022 use 1 for the first option and 2 for the second. Reading maps both 0
              // and 1 back to the first option.
              if (uni2107_0021_0.Checked) obj510.dicDoorPorperty["0021"] = "01";
              if (uni2107_0021_1.Checked) obj510.dicDoorPorperty["0021"] = "02";
              if (uni2107_0022_0.Checked) obj510.dicDoorPorperty["0022"] = "01";
              if (uni2107_0022_1.Checked) obj510.dicDoorPorperty["0022"] = "02";
              obj510.dicDoorPorperty["0023"] = uni2107_0023.SelectedIndex.ToString("X2");
              // obj510 serializes the dictionary into _eeData, which replaces the previous block.
              // That block is stored and later sent by btnOtherParam_Click.
              obj510.doSET_MCODE2106(ref _eeData);
              str02104 = CommMsg.Bytes2HexStr(_eeData, false);
              _IAddToDatabase.SaveParameterToDB(_DeviceProfile, _eeData);
              #endregion

              #region SET_UIFORMAT 06
              // Unlike the mcode fields, this value is stored as a decimal string.
              obj510.dicUI05["0007"] = uni2007_0007.SelectedIndex.ToString();
              obj510.doSET_UIFORMAT2006(ref _eeBell);


              // The stored record is the UI block with a 0x0B byte in front of it.
              byte[] strccc = new byte[_eeBell.Length + 1];
              Array.Copy(_eeBell, 0, strccc, 1, _eeBell.Length);
              strccc[0] = 0x0B;
              _IAddToDatabase.SetEE_Bell(_DeviceProfile.DeviceProfile, strccc);
              // _eeBell is replaced by whatever the database returns. btnOtherParam_Click later
              // sends that array minus its first byte.
              _eeBell = _IAddToDatabase.GetEE_Bell(_DeviceProfile.DeviceProfile);
              #endregion

              #region SETIO 06 IO
              // stUniDoorIO is filled from the current _eeShift only when it has never been
              // parsed, so that fields not set below keep the device's values.
              if (obj510.stUniDoorIO == null) obj510.doGET_DOORIO2104(_eeShift, ref ORetnCmdStatus);

              // The fields below convert UI units to device units. Seconds are multiplied by 10
              // (2.5 → 25), 65535 means "not driven / silent", and combo index 2 for push, handle
              // and sensor becomes 255. Alarm index 1 means 65535, index 0 means 0, and index 2
              // means the seconds value ×10. DetectAlarm is the index plus 1.
              if (uni2104_02_0.SelectedIndex == 1) //門繼電器時間。如果不驅動，填"FFFF"
              {
                  obj510.stUniDoorIO[0].iDoorRelay = (int)(uni2104_0002.Value * 10);
              }
              else
              {
                  obj510.stUniDoorIO[0].iDoorRelay = 65535;
              }
              //開門提示音時間。如果不發聲，填"FFFF"
              obj510.stUniDoorIO[0].iDoorAlarm = uni2104_03_0.SelectedIndex == 1 ? 65535 : uni2104_03_0.SelectedIndex == 0 ? 0 : (int)(uni2104_03_1.Value * 10);
              //出門按鈕狀態
              obj510.stUniDoorIO[0].iDoorPush = uni2104_0004.SelectedIndex == 2 ? 255 : uni2104_0004.SelectedIndex;
              //手把信號狀態
              obj510.stUniDoorIO[0].iDoorCase = uni2104_0005.SelectedIndex == 2 ? 255 : uni2104_0005.SelectedIndex;
              //門磁開關狀態
              obj510.stUniDoorIO[0].iDoorSensor = uni2104_0006.SelectedIndex == 2 ? 255 : uni2104_0006.SelectedIndex;
              //開門信號偵測時間(1-255)
              obj510.stUniDoorIO[0].iDoorDetectTime = (int)(uni2104_0007.Value * 10);
              //開啟關門告警時間
              obj510.stUniDoorIO[0].iDoorDetectAlarm = uni2104_0008.SelectedIndex + 1;

              // The door-I/O block is rebuilt from stUniDoorIO and becomes the new _eeShift for
              // both the database and a later device write.
              _eeShift = obj510.doSET_DOORIO2103();
              _IAddToDatabase.SetEE_Shift(_DeviceProfile.DeviceProfile, _eeShift);
              #endregion

              #region SETPINGTIME & IN/OUT mode for special model  
              // Any negative index, such as -1 for no selection, is stored as 0.
              _eePingTime = 0 < UserPW_CBox.SelectedIndex ? UserPW_CBox.SelectedIndex : 0;
              _IAddToDatabase.SetEE_PingTime(_DeviceProfile.DeviceProfile, _eePingTime);

              //2901	出入模式
              //RAC-510同樣也有2901
              if (_DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-920") >= 0 || _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-510") >= 0 || _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-520") >= 0 || _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-530") >= 0 || _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-930") >= 0)
              {
                  // The update runs for device types whose Devicetype_id contains any of the
                  // listed names. It stores the two combo indexes as R0INOUT and R1INOUT.
                  // EscapeSqlLiteral doubles quotes in the id inside the literal.
                  string sqlcmd = @" update  DeployDevice  set R0INOUT='" + Convert.ToString(comboBox5.SelectedIndex) + "', R1INOUT='" + Convert.ToString(comboBox6.SelectedIndex) + "'  where 1=1  and DeployDevice_Id='" + EscapeSqlLiteral(_DeviceProfile.DeviceProfile.Objid) + "' ";
                  op.ExecuteNoQuery(sqlcmd);
              }
              //在updateconfig之前，必須要將DeployDevice的R0INOUT值先改好。
              if (_DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("RAC-510") >= 0 || _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("HAC-510") >= 0 || _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("HAC-512") >= 0 || _DeviceProfile.DeviceProfile.Devicetype_id.IndexOf("HAC-C2") >= 0)
              {
                  // Types containing RAC-510 also match the block above, so for them this update
                  // runs second and overwrites R0INOUT and R1INOUT. The values come from the 0021
                  // radio choice: first option → 0/1, otherwise 1/0.
                  if (uni2107_0021_0.Checked)
                      op.ExecuteNoQuery(@"update DeployDevice set R0INOUT='0', R1INOUT='1' where 1=1  and DeployDevice_Id='" + EscapeSqlLiteral(_DeviceProfile.DeviceProfile.Objid) + "' ");
                  else
                      op.ExecuteNoQuery(@"update DeployDevice set R0INOUT='1', R1INOUT='0' where 1=1  and DeployDevice_Id='" + EscapeSqlLiteral(_DeviceProfile.DeviceProfile.Objid) + "' ");
              }
              #endregion

              // Set only while btnOtherParam_Click is calling, so that flow shows a single
              // message.
              if (!bsaveparanomessage)
              {
                  CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_schsetupMsg01"));
              }
          }

          /// <summary>
          /// Turns the value into text and doubles every single quote, so it can sit inside a '...'
          /// SQL literal. A null conversion result becomes "".
          /// </summary>
          private static string EscapeSqlLiteral(object value)
          {
              string text = Convert.ToString(value);
              return text == null ? "" : text.Replace("'", "''");
          }

          /// <summary>
          /// True only for text made of the digits 0-9, and also for the empty string, because *
          /// allows zero characters. An empty card field therefore takes the hex-encoding branch in
          /// btnSave_Click.
          /// </summary>
          public bool IsNumber(string strNum)
          {
              return System.Text.RegularExpressions.Regex.IsMatch(strNum, "^[0-9]*$");
          }

          /// <summary>
          /// Reads door I/O, UI format, mcode and system info from the device in that order. It
          /// fills _eeShift, _eeBell and _eeData and sets the controls. The first failed read
          /// closes the channel, shows its error code and stops, so later blocks stay unchanged.
          /// </summary>
          private void btnGetOtherParam_Click(object sender, EventArgs e)
          {
              if (_DeviceProfile == null) return;
              byte[] eeData = new byte[256];
              CommMsg.FillMemory(eeData, eeData.Length, 0);

              int ORetnDataLen = 0;
              int ORetnCmdStatus = -1;
              setDeviceComm();
              byte[] eeCommand = new byte[10];
              int Ret = -1;
              uint CommId = 0;
              Ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommId);
              clDeviceInfo.CommHandle = CommId;

              // Each read sends one byte of eeCommand, which is zero because the array is new.
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_GET_IO_2104, eeCommand, 1, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              if (Ret == 0)
              {
                  // _eeShift takes the whole response at its returned length. btnOtherParam_Click
                  // later strips two leading bytes and one trailing byte from it.
                  Array.Resize(ref _eeShift, ORetnDataLen);
                  Array.Copy(eeData, 0, _eeShift, 0, ORetnDataLen);

                  obj510.doGET_DOORIO2104(_eeShift, ref ORetnCmdStatus);

                  // This reverses btnSave_Click's mapping. 65535 selects "not driven", and any
                  // other value selects "driven" and shows the value divided by 10 (35 → 3.5).
                  if (obj510.stUniDoorIO[0].iDoorRelay == 65535)
                  {
                      uni2104_02_0.SelectedIndex = 0;
                  }
                  else
                  {
                      uni2104_02_0.SelectedIndex = 1;
                      uni2104_0002.Value = Convert.ToDecimal(obj510.stUniDoorIO[0].iDoorRelay) / 10;
                  }
                  //開門提示音時間。如果不發聲，填"FFFF"
                  if (obj510.stUniDoorIO[0].iDoorAlarm == 0)
                  {
                      uni2104_03_0.SelectedIndex = 0;
                  }
                  else
                  {
                      if (obj510.stUniDoorIO[0].iDoorAlarm == 65535)
                      {
                          uni2104_03_0.SelectedIndex = 1;
                      }
                      else
                      {
                          uni2104_03_0.SelectedIndex = 2;
                      }
                  }
                  // Alarm 0 selects index 0 and 65535 selects index 1. Any other value selects
                  // index 2 and shows the value divided by 10. In the lines below, push, handle
                  // and sensor values of 2 or more (such as 255) select index 2, and DetectAlarm
                  // is shown as index value − 1.
                  if (uni2104_03_0.SelectedIndex == 2) uni2104_03_1.Value = Convert.ToDecimal(obj510.stUniDoorIO[0].iDoorAlarm) / 10;
                  //出門按鈕狀態
                  uni2104_0004.SelectedIndex = obj510.stUniDoorIO[0].iDoorPush < 2 ? obj510.stUniDoorIO[0].iDoorPush : 2;
                  //手把信號狀態
                  uni2104_0005.SelectedIndex = obj510.stUniDoorIO[0].iDoorCase < 2 ? obj510.stUniDoorIO[0].iDoorCase : 2;
                  //門磁開關狀態
                  uni2104_0006.SelectedIndex = obj510.stUniDoorIO[0].iDoorSensor < 2 ? obj510.stUniDoorIO[0].iDoorSensor : 2;
                  //開門信號偵測時間(1-255)
                  uni2104_0007.Value = Convert.ToDecimal(obj510.stUniDoorIO[0].iDoorDetectTime) / 10;
                  //DoorCloseAlarm = iDoorDetectAlarm
                  uni2104_0008.SelectedIndex = obj510.stUniDoorIO[0].iDoorDetectAlarm - 1;
                  // The relay index is set again with the same rule as above, so the final state
                  // is the same either way.
                  uni2104_02_0.SelectedIndex = obj510.stUniDoorIO[0].iDoorRelay == 65535 ? 0 : 1;

              }
              else
              {
                  lnkComm.doCloseChannel(CommId);
                  CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), Ret.ToString()));
                  return;
              }
              //GETUIFORMAT
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_GET_UIFORMAT_2007, eeCommand, 1, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              // The UI block is taken from response offset 2. The array is sized to the full
              // response length, and ORetnDataLen − 2 bytes are copied to its start.
              if (Ret == 0)
              {
                  Array.Resize(ref _eeBell, ORetnDataLen);
                  Array.Copy(eeData, 2, _eeBell, 0, ORetnDataLen - 2);
                  obj510.doGET_UIFORMAT2007(_eeBell, ref ORetnCmdStatus);
                  // The value is converted as decimal. A conversion error or an index out of range
                  // is swallowed, and the combo keeps its previous selection.
                  try
                  {
                      uni2007_0007.SelectedIndex = Convert.ToInt16(obj510.dicUI05["0007"]);
                  }
                  catch
                  {
                  }
              }
              else
              {
                  lnkComm.doCloseChannel(CommId);
                  CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), Ret.ToString()));
                  return;
              }

              #region GETMCODE 07 mcode
              // The mcode read goes through the same channel and buffer, so each command's result
              // must be copied out before the next command overwrites eeData.
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_GET_MCODE_2107, eeCommand, 1, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              if (Ret == 0)
              {
                  // _eeData keeps the full response, including its two leading bytes, which
                  // btnOtherParam_Click skips when sending. The parser gets only the bytes after
                  // those two.
                  Array.Resize(ref _eeData, ORetnDataLen);
                  Array.Copy(eeData, 0, _eeData, 0, ORetnDataLen);
                  byte[] tmpData = new byte[ORetnDataLen - 2];
                  Array.Copy(eeData, 2, tmpData, 0, ORetnDataLen - 2);
                  obj510.doGET_MCODE2107(tmpData, tmpData.Length, ref ORetnCmdStatus);
                  uni2107_0004.SelectedIndex = Convert.ToInt16(obj510.dicDoorPorperty["0004"], 16);
                  // Each card field is decoded from hex to text. NUL characters become spaces, and
                  // then every space is removed, so padding and any real spaces disappear.
                  uni2107_0011.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510.dicDoorPorperty["0011"])).Replace('\0', ' ').Replace(" ", "");
                  uni2107_0012.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510.dicDoorPorperty["0012"])).Replace('\0', ' ').Replace(" ", "");
                  uni2107_0013.Text = CommMsg.ByteArrayToString(CommMsg.HexStrToBytes(obj510.dicDoorPorperty["0013"])).Replace('\0', ' ').Replace(" ", "");
                  uni2107_0014.SelectedIndex = Convert.ToInt16(obj510.dicDoorPorperty["0014"], 16);
                  uni2107_0016.SelectedIndex = Convert.ToInt16(obj510.dicDoorPorperty["0016"], 16);
                  uni2107_0017.SelectedIndex = Convert.ToInt16(obj510.dicDoorPorperty["0017"], 16);
                  // Most fields are parsed as base-16 strings, matching the "X2" format used when
                  // saving.
                  uni2107_0019.Value = Convert.ToInt32(obj510.dicDoorPorperty["0019"], 16);

                  // Keys 0020-0022 are parsed as decimal. Their values "00" to "03" read the same
                  // in either base. A value outside the listed cases leaves the radio buttons
                  // unchanged.
                  switch (Convert.ToInt16(obj510.dicDoorPorperty["0020"]))
                  {
                      case 0:
                          uni2107_0020_0.Checked = true;
                          break;
                      case 1:
                          uni2107_0020_1.Checked = true;
                          break;
                      case 2:
                          uni2107_0020_2.Checked = true;
                          break;
                      case 3:
                          uni2107_0020_3.Checked = true;
                          break;
                  }

                  // Both 0 and 1 select the first option, so a stored 0 is written back as "01" on
                  // the next save.
                  switch (Convert.ToInt16(obj510.dicDoorPorperty["0021"]))
                  {
                      case 0:
                          uni2107_0021_0.Checked = true;
                          break;
                      case 1:
                          uni2107_0021_0.Checked = true;
                          break;
                      case 2:
                          uni2107_0021_1.Checked = true;
                          break;
                  }

                  switch (Convert.ToInt16(obj510.dicDoorPorperty["0022"]))
                  {
                      case 0:
                          uni2107_0022_0.Checked = true;
                          break;
                      case 1:
                          uni2107_0022_0.Checked = true;
                          break;
                      case 2:
                          uni2107_0022_1.Checked = true;
                          break;
                  }
                  uni2107_0023.SelectedIndex = Convert.ToInt16(obj510.dicDoorPorperty["0023"], 16);
                  // 0010 and 0018 go out as "0000" (index 0) or "FFFF".
                  uni2107_0010.SelectedIndex = obj510.dicDoorPorperty["0010"] == "0000" ? 0 : 1;
                  uni2107_0018.SelectedIndex = obj510.dicDoorPorperty["0018"] == "0000" ? 0 : 1;
              }
              else
              {
                  lnkComm.doCloseChannel(CommId);
                  CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), Ret.ToString()));
                  return;
              }
              #endregion


              #region GETINFO
              // CMD_SET_INFO_2001 is sent with a one-byte payload, and the response is parsed by
              // doGET_INFO2001. Only key 001E is used, as the card-mode index. Conversion or range
              // errors are ignored.
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_INFO_2001, eeCommand, 1, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              if (Ret == 0)
              {
                  obj510.doGET_INFO2001(eeData, ref ORetnCmdStatus);
                  try
                  {
                      CardMode_CBox.SelectedIndex = Convert.ToInt16(obj510.dicSYS01["001E"]);
                  }
                  catch { }
              }
              else
              {
                  lnkComm.doCloseChannel(CommId);
                  CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), Ret.ToString()));
                  return;
              }

              #endregion
              // The ping-time value is reloaded from the database, not from the device.
              _eePingTime = _IAddToDatabase.GetEE_PingTime(_DeviceProfile.DeviceProfile);

              lnkComm.doCloseChannel(CommId);
              CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));
          }

          private void RWM_Read_Btn_Click(object sender, EventArgs e)
          {
          }

          private void RWM_Write_Btn_Click(object sender, EventArgs e)
          {
          }

          /// <summary>
          /// Reads the Mifare settings and passes them to the reader control. The response is cut
          /// to ORetnDataLen, and its first byte is dropped by shifting the rest down one place.
          /// The array keeps its length.
          /// </summary>
          private void btnGetMifare_Click(object sender, EventArgs e)
          {
              if (_DeviceProfile == null) return;
              byte[] eeData = new byte[256];
              CommMsg.FillMemory(eeData, eeData.Length, 0);

              int ORetnDataLen = 0;
              int ORetnCmdStatus = -1;
              setDeviceComm();
              byte[] eeCommand = new byte[10];
              int Ret = -1;
              uint CommId = 0;
              Ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommId);
              clDeviceInfo.CommHandle = CommId;
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_GET_MIFARE_CL_210D, eeCommand, 1, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              if (Ret != 0)
              {
                  lnkComm.doCloseChannel(CommId);
                  CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), Ret.ToString()));
              }
              else
              {
                  Array.Resize(ref eeData, ORetnDataLen);
                  Array.Copy(eeData, 1, eeData, 0, ORetnDataLen - 1);
                  uc86MifareReader1.DataInputUni(eeData);
                  lnkComm.doCloseChannel(CommId);
                  CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
              }
          }

          /// <summary>
          /// Sends the reader control's current Mifare block as the payload, with its full length.
          /// </summary>
          private void btnSetMifare_Click(object sender, EventArgs e)
          {
              if (_DeviceProfile == null) return;
              byte[] eeData = new byte[256];
              CommMsg.FillMemory(eeData, eeData.Length, 0);

              int ORetnDataLen = 0;
              int ORetnCmdStatus = -1;
              setDeviceComm();
              byte[] eeCommand = new byte[10];
              int Ret = -1;
              uint CommId = 0;
              Ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommId);
              clDeviceInfo.CommHandle = CommId;

              // eeCommand is replaced by the control's array, so the 10-byte buffer above is not
              // used here.
              eeCommand = uc86MifareReader1.DataOutputUni();
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_MIFARE_CL_210C, eeCommand, eeCommand.Length, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              lnkComm.doCloseChannel(CommId);

              // The channel is already closed here. Failure means either a transport error or a
              // non-zero command status, but only Ret is shown.
              if (Ret != 0 | ORetnCmdStatus != 0)
              {
                  CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), Ret.ToString()));
              }
              else
                  CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
          }

          /// <summary>
          /// Reads the device clock and shows it as yyyy/MM/dd HH:mm:ss, using the same two-digit
          /// padding as SetTime. The channel is closed after either message.
          /// </summary>
          private void btnGetDateTime_Click(object sender, EventArgs e)
          {
              if (_DeviceProfile == null) return;
              byte[] eeData = new byte[256];
              CommMsg.FillMemory(eeData, eeData.Length, 0);

              int ORetnDataLen = 0;
              int ORetnCmdStatus = -1;
              setDeviceComm();
              byte[] eeCommand = new byte[10];
              int Ret = -1;
              uint CommId = 0;
              Ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommId);
              clDeviceInfo.CommHandle = CommId;

              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_GET_DATETIME_2003, eeCommand, 1, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              if (Ret == 0)
              {
                  DateTime dateTime = new DateTime();
                  obj510.doGET_DATETIME2003(eeData, ref dateTime, ref ORetnCmdStatus);
                  string month = "0" + dateTime.Month.ToString();
                  month = month.Substring(month.Length - 2, 2);
                  string day = "0" + dateTime.Day.ToString();
                  day = day.Substring(day.Length - 2, 2);
                  string retlongdatetime = dateTime.Year.ToString() + "/" + month + "/" + day + dateTime.ToString(" HH:mm:ss");
                  CommMsg.Myinformation(string.Format("{0}\n{1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC007", "Get Time OK"), retlongdatetime));
              }
              else
              {
                  CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "RAC008", "Error Code of Get Time"), Ret.ToString()));
              }
              lnkComm.doCloseChannel(CommId);
          }

          /// <summary>
          /// Sends CMD_ACITON_RELOAD_2110 with the two-byte payload 1, 1. Only Ret decides the
          /// message; ORetnCmdStatus is not checked.
          /// </summary>
          private void btnInitAnti_Click(object sender, EventArgs e)
          {
              if (_DeviceProfile == null) return;
              byte[] eeData = new byte[256];
              CommMsg.FillMemory(eeData, eeData.Length, 0);

              int ORetnDataLen = 0;
              int ORetnCmdStatus = -1;
              setDeviceComm();
              byte[] eeCommand = new byte[10];
              int Ret = -1;
              uint CommId = 0;
              Ret = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref CommId);
              clDeviceInfo.CommHandle = CommId;
              // Only these two bytes are sent, because the length argument is 2.
              eeCommand[0] = 1; eeCommand[1] = 1;
              Ret = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_ACITON_RELOAD_2110, eeCommand, 2, eeData, ref ORetnDataLen, ref ORetnCmdStatus);
              lnkComm.doCloseChannel(CommId);
              if (Ret == 0) CommMsg.Myinformation(MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
              else CommMsg.Myinformation(string.Format("{0}, {1}", MultiLanguage.HDLanguageResource.GetControlText(this.Name, "uc68E005", "Failure"), Ret.ToString()));

          }


      }
  }
