/*
 * Collects the form's door, bell, relay and anti-passback settings, encodes them into device
 * parameter blocks through RacDevice and HtaDevice, and stores the results in the database. Save
 * runs a fixed chain: bell format into _eeBell, door I/O into _eeShift, relay into _eeDaySave,
 * door properties into _eeData, anti-passback into _eeAnti, then the shift and bell tables and the
 * DeployDevice row. The toolbar handlers open a channel to the device from the profile's address,
 * send one command and close the channel again. Writing first calls Save and sends only the bell
 * block, and only when _saveOk shows Save finished. Reading parses the reply into _eeBell and sets
 * the bell radio buttons from it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SDKLibrary;
using CommLibrary;
using BusinessObjectAccess;
using ClassLibraryGroup;
using System.Collections.Generic;
using ClassLibraryGroup.DeviceProfiles;
using MultiLanguage;

namespace FendaLin
{
	public partial class Hac100Form : ClassLibraryGroup.Forms.frmTemplate
	{
		public void Save()
		{
			// Cleared first so that any exception below leaves the flag false;
			// tsbSetSysParam_Click sends nothing unless it ends up true.
			_saveOk = false;
			try
			{
				int iLen=0;

				// Each nested conditional takes the first checked radio in order; if none is
				// checked the value falls back to 0.
				RacDevice.dicUI05["0002"] =Convert.ToString((BellTypeRadio0.Checked?0:(BellTypeRadio1.Checked?1:(BellTypeRadio2.Checked?2:0))));
				RacDevice.dicUI05["0003"] =Convert.ToString((BellSoundRadio0.Checked?0:(BellSoundRadio1.Checked?1:(BellSoundRadio2.Checked?2:(BellSoundRadio3.Checked?3:(BellSoundRadio4.Checked?4:(BellSoundRadio5.Checked?5:0)))))));
				RacDevice.dicUI05["0004"] =Convert.ToString((BellVolumeRadio0.Checked?0:(BellVolumeRadio1.Checked?1:(BellVolumeRadio2.Checked?2:0))));
				// Written as two hex digits, so a duration of 10 becomes "0A";
				// tsbGetSysParam_Click parses it back with base 16.
				RacDevice.dicUI05["0006"] =Convert.ToInt32(BellDurationUpDown.Value).ToString("X2");
				RacDevice.dicUI05["0007"] =Convert.ToString(BellAutoRadio0.Checked?0:1);
				RacDevice.dicUI05["0008"] =Convert.ToString(BellTestRadio0.Checked?0:1);
				RacDevice.dicUI05["0009"] =Convert.ToString((BellRingRadio0.Checked?0:(BellRingRadio1.Checked?1:(BellRingRadio2.Checked?2:0))));
				RacDevice.dicUI05["0011"] =Convert.ToString((BellCycleRadio0.Checked?0:(BellCycleRadio1.Checked?1:(BellCycleRadio2.Checked?2:(BellCycleRadio3.Checked?3:0)))));

				if(_eeBell==null)
					_eeBell=new byte[ 72];
				// Encodes the dicUI05 entries into _eeBell in place, which is then stored as the
				// device's bell block.
				RacDevice.doSET_UIFORMAT2006(ref _eeBell);
				_IAddToDatabase.SetEE_Bell(_DeviceProfile.DeviceProfile, _eeBell);
				//SDK_Shift
				if(_eeShift==null)
					_eeShift=new byte[ 72];
				// When no door I/O record is loaded yet, it is parsed from the current _eeShift
				// bytes so unedited fields keep their stored values.
				if (RacDevice.stUniDoorIO == null)
					RacDevice.doGET_DOORIO2104(_eeShift, ref iLen);
				// An empty array gets one element so index 0 below can be written.
				if(RacDevice.stUniDoorIO.Length==0)
					RacDevice.stUniDoorIO=new EvbeVex.strUniDoorIO[1];
				
				// Times are stored in tenths, so 2.5 becomes 25; mode index 0 writes 0xFFFF and
				// ignores the time box, which is why that box is only enabled for index 1.
				RacDevice.stUniDoorIO[0].iDoorRelay = (DoorRelayModeCombo.SelectedIndex == 0) ? 0xFFFF : (int)(DoorRelayTimeUpDown.Value * 10);
				// Alarm mode index 1 gives 0xFFFF, index 0 gives 0, and any other index uses the
				// time in tenths (3.0 becomes 30).
				RacDevice.stUniDoorIO[0].iDoorAlarm = (DoorAlarmModeCombo.SelectedIndex == 1) ? 0xFFFF : (DoorAlarmModeCombo.SelectedIndex == 0) ? 0 : (int)(DoorAlarmTimeUpDown.Value * 10);
				// Index 2 is sent as 0xFF; indexes 0 and 1 are sent unchanged.
				RacDevice.stUniDoorIO[0].iDoorPush = (DoorPushCombo.SelectedIndex == 2) ? 0xFF : DoorPushCombo.SelectedIndex;
				// Index 1 gives 0xFF; every other index, including 0, gives 1.
				RacDevice.stUniDoorIO[0].iDoorCase = (DoorCaseCombo.SelectedIndex == 1) ? 0xFF : 1;
				RacDevice.stUniDoorIO[0].iDoorSensor = (DoorSensorModeCombo.SelectedIndex == 4) ? 0xFF : DoorSensorModeCombo.SelectedIndex;
				RacDevice.stUniDoorIO[0].iDoorDetectTime = (int)(DoorDetectTimeUpDown.Value * 10);
				// Stored one higher than the list index, so the first entry is sent as 1.
				RacDevice.stUniDoorIO[0].iDoorDetectAlarm = DoorDetectAlarmCombo.SelectedIndex + 1;
				RacDevice.stUniDoorIO[0].iDoorRelayMode = DoorOutputModeCombo.SelectedIndex;
				// The encoder returns a new array that replaces _eeShift rather than filling it in
				// place.
				_eeShift = RacDevice.doSET_DOORIO2103();
				_IAddToDatabase.SetEE_Shift(_DeviceProfile.DeviceProfile, _eeShift);
				//SDK_Save
				if(_eeDaySave==null)
					_eeDaySave=new byte[ 72];
				// Same load-then-edit pattern as the door I/O record: parse the stored relay bytes
				// only if nothing is loaded.
				if(RacDevice.stUniRelay==null)
					RacDevice.doGET_RELAY2101(_eeDaySave, ref iLen);
				if(RacDevice.stUniRelay.Length==0)RacDevice.stUniRelay=new EvbeVex.strUniRelay[1];
				
				RacDevice.stUniRelay[0].iDoorRelayTime = (int)(DoorOutputTimeUpDown.Value * 10);
				_eeDaySave = RacDevice.doSET_RELAY2100();
				_IAddToDatabase.SetEE_Holiday(_DeviceProfile.DeviceProfile, _eeDaySave);
				//SDK_Parameter
				if(_eeData==null)
					_eeData=new byte[ 72];
				// The first two bytes of _eeData are skipped before parsing, so the parser sees a
				// buffer two bytes shorter.
				if (RacDevice.dicDoorPorperty == null)
				{
					RacDevice.dicDoorPorperty = new System.Collections.Generic.Dictionary<string,string>();
					byte[] _eeData1 = new byte[_eeData.Length - 2];
					System.Array.Copy(_eeData, 2, _eeData1, 0, _eeData.Length - 2);
					RacDevice.doGET_MCODE2107(_eeData1, _eeData1.Length, ref iLen);
				}
				if(RacDevice.dicDoorPorperty.Count==0)
					RacDevice.dicDoorPorperty=new System.Collections.Generic.Dictionary<string,string> ();

				string sZeroPad = "00000000000000000000000000000000";
				// Check boxes become "01" or "00".
				RacDevice.dicDoorPorperty["0003"] = (DoorAutoCheck.Checked?1:0).ToString("X2");
				RacDevice.dicDoorPorperty["0004"] = (DoorForceCheck.Checked?1:0).ToString("X2");
				RacDevice.dicDoorPorperty["0005"] = (DoorEnableCheck.Checked?1:0).ToString("X2");
				RacDevice.dicDoorPorperty["0014"] = (DoorLockCheck.Checked?1:0).ToString("X2");
				RacDevice.dicDoorPorperty["0015"] = (DoorAlarmCheck.Checked?1:0).ToString("X2");
				RacDevice.dicDoorPorperty["0016"] = (DoorSirenCheck.Checked?1:0).ToString("X2");

				// Index goes out as four hex digits with the low byte first, so index 5 becomes
				// "0500" and 300 (0x012C) becomes "2C01"; InitializeUI reads them back in the same order.
				RacDevice.dicDoorPorperty["0002"] = DoorTypeCombo.SelectedIndex.ToString("X4").Substring(2, 2) + DoorTypeCombo.SelectedIndex.ToString("X4").Substring(0, 2);
				// Index 0x81 (129) is sent as "FFFF"; every other index uses the same
				// low-byte-first form as the door type.
				RacDevice.dicDoorPorperty["0006"] = DoorLockModeCombo.SelectedIndex.Equals(0x81) ? "FFFF" : DoorLockModeCombo.SelectedIndex.ToString("X4").Substring(2, 2) + DoorLockModeCombo.SelectedIndex.ToString("X4").Substring(0, 2);
				RacDevice.dicDoorPorperty["0018"] = DoorLinkCombo.SelectedIndex.ToString("X4").Substring(2, 2) + DoorLinkCombo.SelectedIndex.ToString("X4").Substring(0, 2);
				RacDevice.dicDoorPorperty["0009"] = DoorScheduleCombo.SelectedIndex.ToString("X4").Substring(2, 2) + DoorScheduleCombo.SelectedIndex.ToString("X4").Substring(0, 2);
				RacDevice.dicDoorPorperty["0010"] = DoorGroupCombo.SelectedIndex.ToString("X4").Substring(2, 2) + DoorGroupCombo.SelectedIndex.ToString("X4").Substring(0, 2);

				// Hex-digit text that IsNumber rejects (a hex card number) is stored as "8E" plus
				// the raw text, padded with zeros and cut to 32 characters; other text goes through
				// the hex conversion instead, as raw non-hex text would void the whole block's hex.
				if (!IsNumber(DoorCodeOneText.Text) && CommMsg.isCheckHex(DoorCodeOneText.Text))
				{
					string _tmp="00000000000000000000000000000000";
					RacDevice.dicDoorPorperty["0011"] = ("8E" + DoorCodeOneText.Text.ToString()+_tmp).Substring (0, 32);
				}
				else
				{
					// Other text is turned into bytes and written as hex, then padded with zeros
					// and cut to 32 characters, so longer input is truncated.
					RacDevice.dicDoorPorperty["0011"] = (CommMsg.Bytes2HexStr(CommMsg.StringToByteArray(DoorCodeOneText.Text), false) + sZeroPad).Substring(0, 32);
				}

				// Codes two and three follow the same two encodings as code one.
				if (!IsNumber(DoorCodeTwoText.Text) && CommMsg.isCheckHex(DoorCodeTwoText.Text))
				{
					string _tmp="00000000000000000000000000000000";
					RacDevice.dicDoorPorperty["0012"] = ("8E" + DoorCodeTwoText.Text.ToString()+_tmp).Substring (0, 32);
				}
				else
				{
					RacDevice.dicDoorPorperty["0012"] = (CommMsg.Bytes2HexStr(CommMsg.StringToByteArray(DoorCodeTwoText.Text), false) + sZeroPad).Substring(0, 32);
				}
				if (!IsNumber(DoorCodeThreeText.Text) && CommMsg.isCheckHex(DoorCodeThreeText.Text))
				{
					string _tmp="00000000000000000000000000000000";
					RacDevice.dicDoorPorperty["0013"] = ("8E" + DoorCodeThreeText.Text.ToString()+_tmp).Substring (0, 32);
				}
				else
				{
					RacDevice.dicDoorPorperty["0013"] = (CommMsg.Bytes2HexStr(CommMsg.StringToByteArray(DoorCodeThreeText.Text), false) + sZeroPad).Substring(0, 32);
				}

				// A value of 200 becomes "C8".
				RacDevice.dicDoorPorperty["0019"] = Convert.ToInt16(DoorValueUpDown.Value).ToString("X2");
				// If neither of the first two radios is checked, the third value 2 is used.
				RacDevice.dicDoorPorperty["0017"] = (DoorInputRadioFirst.Checked?0:(DoorInputRadioSecond.Checked?1:2)).ToString("X2");
				RacDevice.dicDoorPorperty["0020"] = (DoorModeRadio0.Checked?0:(DoorModeRadio1.Checked?1:(DoorModeRadio2.Checked?2:3))).ToString("X2");
				// Index 0 is sent as "01" and any other index as "02"; DoSaveDeployDevice stores
				// the raw index of these same combos.
				RacDevice.dicDoorPorperty["0021"] = (comboBox1.SelectedIndex==0?"01":"02");
				RacDevice.dicDoorPorperty["0022"] = (comboBox2.SelectedIndex==0?"01":"02");
				RacDevice.dicDoorPorperty["0023"] = (DoorTamperCheck.Checked?"01":"00");
				// Encodes dicDoorPorperty into _eeData in place before it is saved.
				RacDevice.doSET_MCODE2106(ref _eeData);
				_IAddToDatabase.SaveParameterToDB(_DeviceProfile, _eeData);
				//SDK_Anti_Passback
				if(_eeAnti==null)
					_eeAnti=new byte[ 72];
					
				if (HtaDevice.dicDoorPorperty == null)
				{
					// Fills the anti-passback parameters from the stored _eeAnti bytes when none
					// are loaded yet.
					HtaDevice.doGET_TAPARAM2509(_eeAnti, _eeAnti.Length, ref iLen);
				}
				if (HtaDevice.dicDoorPorperty.Count == 0)
					HtaDevice.dicDoorPorperty = new System.Collections.Generic.Dictionary<string, string>();
				sZeroPad = "00000000000000000000000000000000";
				// This value is replaced below after the new parameters are encoded; only
				// the encoded form reaches the database.
				string jb_data = CommMsg.Bytes2HexStr(_eeAnti, false);

				// Only these two entries change; doSET_TAPARAM2508 then re-encodes the whole
				// dicTaParam into _eeAnti in place.
				HtaDevice.dicTaParam["0011-1"] = AntiPassbackFirstCombo.SelectedIndex.ToString("X2");
				HtaDevice.dicTaParam["0012-1"] = AntiPassbackSecondCombo.SelectedIndex.ToString("X2");
				HtaDevice.doSET_TAPARAM2508(ref _eeAnti);

				jb_data = CommMsg.Bytes2HexStr(_eeAnti, false);
				// Stores the encoded block as hex text and resets Param1 to a fixed string of
				// twenty zeros.
				dbOperation.ExecuteNoQuery("UPDATE DeployDevice SET EEAnti='" + jb_data +"', Param1='00000000000000000000' WHERE DeployDevice_Id='" + SqlText(_DeviceProfile.DeviceProfile.Objid) + "'");
				//SDK_Time Shift definition
				doSaveShift(idxshift);
				doSaveBell(idxbell);

				// Quotes are doubled once here and the result is reused in every statement below.
				string jb_DeviceID = SqlText(_DeviceProfile.DeviceProfile.Objid);
				//SDK_Time Shift definition
				int jb_count = (int)dbOperation.ExecuteScalar("SELECT COUNT(*) FROM UniShift WHERE DeployDevice_Id='" + jb_DeviceID + "'");
				// With exactly 32 stored rows each shift is updated by its key; any other count,
				// for example 31, deletes all rows for the device and inserts one row per entry of
				// dicHTAShift.
				if (jb_count == 32)
				{
					ArrayList lstSql = new ArrayList();
					foreach (KeyValuePair<int, EvbeVex.strUniShift> _data in HtaDevice.dicHTAShift)
					{
						lstSql.Add(string.Format("UPDATE UniShift set  ShiftCode ='{0}', shift_time='{1}',shift_message='{2}'  WHERE DeployDevice_Id='{3}' and Shift_No={4}",SqlText(_data.Value.sShiftCode),SqlText(_data.Value.sActionTime),SqlText(_data.Value.sDisplay),jb_DeviceID, _data.Key.ToString() ));
					}

					dbOperation.ExecuteNoQuery(lstSql, true);
				}
				else
				{
					string jb_deleknew = "DELETE FROM UniShift where DeployDevice_Id='" + jb_DeviceID + "'";
					dbOperation.ExecuteNoQuery(jb_deleknew);
					//SDK_Time Shift definition
					ArrayList lstnewSql = new ArrayList();
					foreach (KeyValuePair<int, EvbeVex.strUniShift> _data in HtaDevice.dicHTAShift)
					{
						lstnewSql.Add(string.Format(" insert into UniShift( DeployDevice_Id,Shift_No,ShiftCode,shift_time,shift_message ) values ( '{0}',{1},'{2}','{3}','{4}' )", jb_DeviceID, _data.Key.ToString(), SqlText(_data.Value.sShiftCode), SqlText(_data.Value.sActionTime), SqlText(_data.Value.sDisplay)));
					}
					dbOperation.ExecuteNoQuery(lstnewSql, true);
				}

				// The bell table follows the same rule: 32 rows are updated in place, any other
				// count is deleted and rebuilt.
				jb_count = (int)dbOperation.ExecuteScalar("SELECT COUNT(*) FROM UniBell WHERE DeployDevice_Id='" + jb_DeviceID + "'");
				if (jb_count == 32)
				{
					ArrayList lstSql = new ArrayList();
					foreach (KeyValuePair<int, EvbeVex.strUniBell> _data in HtaDevice.dicHTABell)
					{
						lstSql.Add("UPDATE UniBell set bell_time='" + SqlText(_data.Value.sActionTime) +
							"',bell_second='" + SqlText(_data.Value.sActionMS) +
							"',bell_w1='" + _data.Value.iW1.ToString() +
							"',bell_w2='" + _data.Value.iW2.ToString() +
							"',bell_w3='" + _data.Value.iW3.ToString() +
							"',bell_w4='" + _data.Value.iW4.ToString() +
							"',bell_w5='" + _data.Value.iW5.ToString() +
							"',bell_w6='" + _data.Value.iW6.ToString() +
							"',bell_w7='" + _data.Value.iW7.ToString() +
							"' WHERE DeployDevice_Id='" + jb_DeviceID + "' and Bell_No=" + _data.Key.ToString());
					}

					dbOperation.ExecuteNoQuery(lstSql, true);
				}
				else
				{
					string jb_deleknew = "DELETE FROM UniBell where DeployDevice_Id='" + jb_DeviceID + "'";
					dbOperation.ExecuteNoQuery(jb_deleknew);
					//SDK_Bell Shift definition
					ArrayList lstnewSql = new ArrayList();
					foreach (KeyValuePair<int, EvbeVex.strUniBell> _data in HtaDevice.dicHTABell)
					{
						// bell_second is written without quotes, and Convert.ToInt32 throws on
						// non-numeric text, which ends Save through the catch with _saveOk still
						// false.
						string sql = " insert into UniBell( DeployDevice_Id,Bell_No,bell_time,bell_second,bell_w1,bell_w2,bell_w3,bell_w4,bell_w5,bell_w6,bell_w7 ) values ( '{0}',{1},'{2}',{3},'{4}','{5}','{6}','{7}','{8}','{9}','{10}' )";
						jb_deleknew = string.Format(sql, jb_DeviceID, _data.Key.ToString(),
							SqlText(_data.Value.sActionTime), Convert.ToInt32(_data.Value.sActionMS),
							_data.Value.iW1.ToString(),
							_data.Value.iW2.ToString(),
							_data.Value.iW3.ToString(),
							_data.Value.iW4.ToString(),
							_data.Value.iW5.ToString(),
							_data.Value.iW6.ToString(),
							_data.Value.iW7.ToString()
							);
						lstnewSql.Add(jb_deleknew);
					}
					dbOperation.ExecuteNoQuery(lstnewSql, true);
				}
				// The relay in/out choices are written last, after the parameter blocks and
				// tables.
				DoSaveDeployDevice(_DeviceProfile.DeviceProfile.Objid);
				// Reached only when every step above finished without an exception.
				_saveOk = true;
			}
			catch (Exception ex)
			{
				// Any failure is only shown as a message; the database changes made before it stay
				// as they are.
				CommMsg.Myinformation(ex.Message);
			}
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal; null is
		/// returned unchanged.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		private void DoSaveDeployDevice(string strDeviceID)
		{
			// An empty id skips the update.
			if (strDeviceID.Length > 0)
			{
				string sql = " update  DeployDevice  set R0INOUT='" + Convert.ToString(comboBox1.SelectedIndex) + "', R1INOUT='" + Convert.ToString(comboBox2.SelectedIndex) + "' where DeployDevice_Id='" + SqlText(strDeviceID) + "' ";
				dbOperation.ExecuteNoQuery(sql);
			}
		}

		/// <summary>
		/// The button only calls Save and does not contact the device.
		/// </summary>
		public void btnSave_Click(object sender, System.EventArgs e)
		{
			Save();
		}

		/// <summary>
		/// Shared with the toolbar handlers: setDeviceComm fills the address, port and node, and
		/// each handler stores its channel handle here before sending.
		/// </summary>
		SDKLibrary.clDeviceCommunicationInfo clDeviceInfo = new SDKLibrary.clDeviceCommunicationInfo();
		SDKLibrary.CommunicateTools.LinkDeviceCommand lnkComm = new SDKLibrary.CommunicateTools.LinkDeviceCommand();
		int commIndex=255;
		int len=1;
		int _iPos = 1;
		int _iLen = 1;
		/// <summary>
		/// Working copies of the parameter blocks, kept between Save and the device read and write
		/// handlers.
		/// </summary>
		byte[] _eeData=new byte[ 128];
		byte[] _eeBell=new byte[ 72];
		byte[] _eeShift=new byte[ 72];
		protected byte[] _eeDaySave=new byte[ 64];
		byte[] _eeAnti=new byte[ 72];
		byte[] _eeContinue=new byte[ 72];
		int idxshift = 0;
		int idxbell = 0;
		/// <summary>
		/// Set by Save and checked by tsbSetSysParam_Click before anything is sent.
		/// </summary>
		private bool _saveOk = false;
		Operation dbOperation = new Operation();
		CAdd2Db_RAC340 _IAddToDatabase = new CAdd2Db_RAC340();
		EvbeVex.clUniRAC510 RacDevice = new EvbeVex.clUniRAC510();
		EvbeVex.clUniHTA500 HtaDevice = new EvbeVex.clUniHTA500();
		EvbeVex.clUniDevice objUni = new EvbeVex.clUniDevice();

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent runs first so the form's controls exist before the later calls.
		/// </summary>
		public Hac100Form()
		{
			//
			// Windows 表單設計工具支援的必要項
			//
			InitializeComponent();
			doloadcomb();

			if(this.EnableLang)
				MultiLang(_xmlHashtable);
		}

		/// <summary>
		/// Needs a device profile; Save runs first and the device is contacted only if it
		/// succeeded.
		/// </summary>
		private void tsbSetSysParam_Click(object sender, System.EventArgs e)
		{
			if (_DeviceProfile == null) return;
			HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
			Save();
			if (!_saveOk) return;

			byte[] data = new byte[256];
			CommMsg.FillMemory(data, data.Length, 0);
			int _rlen = 0;
			int _res = -1;
			setDeviceComm();

			// The bell block is copied so the send buffer is separate from _eeBell.
			byte[] _ee = new byte[_eeBell.Length];

			// open comm channel
			int OpenCommErrorCode = -1;
			uint hPipeChannelOut = 0;

			OpenCommErrorCode = lnkComm.doOpenChannel(
				clDeviceInfo.Address,
				clDeviceInfo.AddressExt,
				ref hPipeChannelOut);

			// doUniCommnad takes the open channel from clDeviceInfo, so the handle must be stored
			// before the command.
			clDeviceInfo.CommHandle = hPipeChannelOut;
			
			// call SDK function! ! Write EE
			System.Array.Copy(_eeBell, 0, _ee, 0, _eeBell.Length);

			int rt = 0;
			rt = lnkComm.doUniCommnad(clDeviceInfo , UniCommandList.Cmd.cmdSET_UIFORMAT2006 ,_ee,  _ee.Length, data, ref _rlen, ref _res);

			// close comm channel				
			if ((rt != 0) || (data[1] != 0x00))
			{              
				lnkComm.doCloseChannel(hPipeChannelOut);
				CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), rt.ToString()));
            }
            else
            {
				lnkComm.doCloseChannel(hPipeChannelOut);
                CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
            }
		}

		/// <summary>
		/// Builds the connection target from the device profile; the port or baud rate is passed as
		/// the address extension text.
		/// </summary>
		private void setDeviceComm()
		{
			string ip = string.Empty;
			int port = -1;
			int device = -1;
			this.TryGetParameters(ref ip, ref port, ref device);

			clDeviceInfo.Address = ip;
			clDeviceInfo.AddressExt = port.ToString() ;
			clDeviceInfo.Nodeid = device;               
		}

		/// <summary>
		/// Connection type "0" reads the IP port and any other type reads the baud rate; if that
		/// value cannot be converted, for example an empty string, the port falls back to 4660 or
		/// 19200 for the same two cases.
		/// </summary>
		private void TryGetParameters(ref string outIP, ref int outPort, ref int outNode)
		{
			outIP = _DeviceProfile.DeviceProfile.Deploydevice_ip;

			try
			{
				if (_DeviceProfile.DeviceProfile.Deployconntype == "0") // 0 = ethernet
				{
					outPort = Convert.ToInt32(_DeviceProfile.DeviceProfile.Ip_port);
					
				}
				else
				{
					outPort = Convert.ToInt32(_DeviceProfile.DeviceProfile.Baudrate);
				}
				
			}
			catch
			{
				if (_DeviceProfile.DeviceProfile.Deployconntype == "0") // 0 = ethernet
				{
					outPort = 4660;
				}
				else
				{
					outPort = 19200;
				}
			}

			outNode = _DeviceProfile.DeviceProfile.Deploydevice_no;
		}

		/// <summary>
		/// Reads the bell format block from the device and shows it on the form; nothing is saved
		/// to the database.
		/// </summary>
		private void tsbGetSysParam_Click(object sender, System.EventArgs e)
		{
			if (_DeviceProfile == null) return;
			HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");

			byte[] data = new byte[256];
			CommMsg.FillMemory(data, data.Length, 0);
			int rlen = 0;
			int res = -1;
			setDeviceComm();

			byte[] temp = new byte[10];

			// open comm channel
			int OpenCommErrorCode = -1;
			uint hPipeChannelOut = 0;

			OpenCommErrorCode = lnkComm.doOpenChannel(
				clDeviceInfo.Address,
				clDeviceInfo.AddressExt,
				ref hPipeChannelOut);

			clDeviceInfo.CommHandle = hPipeChannelOut;
			
			int rt = 0;
			// Sends one byte from a zeroed buffer as the request payload.
			rt = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.cmdGET_UIFORMAT2007 , temp,  1, data, ref rlen, ref res);

			// close comm channel				
			if (rt == 0)
			{
				//get data OK
				//call ee Code analyze
				Array.Resize<byte>(ref  _eeBell, rlen);
				// The reply is copied from offset 2 into _eeBell resized to rlen, and its first
				// byte is set to 0 before parsing.
				Array.Copy(data, 2, _eeBell, 0, rlen);
				_eeBell[0] = 0x00;
				RacDevice.doGET_UIFORMAT2007(_eeBell, ref res);
				
				try
				{
					// Each switch checks the radio for the parsed value; values outside the listed
					// cases leave the radios unchanged, and any parse error is ignored, leaving
					// the remaining controls as they were.
					switch (Convert.ToInt16(RacDevice.dicUI05["0002"]))
					{
						case 0:
							BellTypeRadio0.Checked = true;
							break;
						case 1:
							BellTypeRadio1.Checked = true;
							break;
						case 2:
							BellTypeRadio2.Checked = true;
							break;
					}
					switch (Convert.ToInt16(RacDevice.dicUI05["0003"]))
					{
						case 0:
							BellSoundRadio0.Checked = true;
							break;
						case 1:
							BellSoundRadio1.Checked = true;
							break;
						case 2:
							BellSoundRadio2.Checked = true;
							break;
						case 3:
							BellSoundRadio3.Checked = true;
							break;
						case 4:
							BellSoundRadio4.Checked = true;
							break;
						case 5:
							BellSoundRadio5.Checked = true;
							break;
					}
					switch (Convert.ToInt16(RacDevice.dicUI05["0004"]))
					{
						case 0:
							BellVolumeRadio0.Checked = true;
							break;
						case 1:
							BellVolumeRadio1.Checked = true;
							break;
						case 2:
							BellVolumeRadio2.Checked = true;
							break;
					}
					groupLanguage.Focus();
					// Parsed as hex to match how Save writes it, so "0A" gives 10.
					BellDurationUpDown.Value = Convert.ToInt32(RacDevice.dicUI05["0006"], 16);
					switch (Convert.ToInt16(RacDevice.dicUI05["0007"]))
					{
						case 0:
							BellAutoRadio0.Checked = true;
							break;
						case 1:
							BellAutoRadio1.Checked = true;
							break;
					}
					switch (Convert.ToInt16(RacDevice.dicUI05["0008"]))
					{
						case 0:
							BellTestRadio0.Checked = true;
							break;
						case 1:
							BellTestRadio1.Checked = true;
							break;
					}
					switch (Convert.ToInt16(RacDevice.dicUI05["0009"]))
					{
						case 0:
							BellRingRadio0.Checked = true;
							break;
						case 1:
							BellRingRadio1.Checked = true;
							break;
						case 2:
							BellRingRadio2.Checked = true;
							break;
					}
					switch (Convert.ToInt16(RacDevice.dicUI05["0011"]))
					{
						case 0:
							BellCycleRadio0.Checked = true;
							break;
						case 1:
							BellCycleRadio1.Checked = true;
							break;
						case 2:
							BellCycleRadio2.Checked = true;
							break;
						case 3:
							BellCycleRadio3.Checked = true;
							break;
					}
				}
				catch
				{

				}
				
			}
			else
			{              
				lnkComm.doCloseChannel(hPipeChannelOut);
				CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), rt.ToString()));
				// The failure path closes the channel and returns early; the success path closes
				// it below.
				return;
                
            }
            lnkComm.doCloseChannel(hPipeChannelOut);
            CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));
		}



		/// <summary>
		/// Asks for confirmation first and does nothing unless the answer is Yes and a device
		/// profile is set.
		/// </summary>
		private void tsbSysInitialize_Click(object sender, System.EventArgs e)
		{
			HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
			if (MessageBox.Show(HDLanguageResource.GetControlText(this.Name, "ucHAC100_2008_01", "Read OK"), HDLanguageResource.GetControlText(this.Name, "ucHAC100_2008", "Read OK"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				if (_DeviceProfile == null) return;
				byte[] data = new byte[256];
				CommMsg.FillMemory(data, data.Length, 0);
				int _rlen = 0;
				int _res = -1;
				setDeviceComm();

				byte[] _ee = new byte[10];

				// open comm channel
				int OpenCommErrorCode = -1;
				uint hPipeChannelOut = 0;

				OpenCommErrorCode = lnkComm.doOpenChannel(
					clDeviceInfo.Address,
					clDeviceInfo.AddressExt,
					ref hPipeChannelOut);

				clDeviceInfo.CommHandle = hPipeChannelOut;

				// Two bytes of the buffer are sent as the payload of the recovery command.
				_ee[0] = 0x04;
				_ee[1] = 0xFF;

				int rt = 0;
				rt = lnkComm.doUniCommnad(clDeviceInfo , UniCommandList.Cmd.cmdSET_UIRECOVERY2008 , _ee, 2, data, ref _rlen, ref _res);

				// close comm channel				
				if ((rt != 0) || (data[1] != 0x00))
				{				
					lnkComm.doCloseChannel(hPipeChannelOut);
					CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E005"), rt.ToString()));
                }
                else
                {
					lnkComm.doCloseChannel(hPipeChannelOut);				
                    CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
                }
			}
		}

		private void uni2104_02_0_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The relay time box is only used when Save reads mode index 1.
			DoorRelayTimeUpDown.Enabled = (DoorRelayModeCombo.SelectedIndex.Equals(1));
		}

		private void uni2104_03_0_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The alarm time box is only used when Save reads alarm mode index 2.
			DoorAlarmTimeUpDown.Enabled = (DoorAlarmModeCombo.SelectedIndex.Equals(2));
		}

		/// <summary>
		/// Fills the schedule combos so that index 0 is "None" and index i is the i-th TimeGroup
		/// row by id; Save writes that index, not the group id.
		/// </summary>
		private void WeekScheduleBinding()
		{
			DoorTypeCombo.Items.Clear();
			DoorLockModeCombo.Items.Clear();
			DoorScheduleCombo.Items.Clear();
			DoorGroupCombo.Items.Clear();
			DoorLinkCombo.Items.Clear();
            
			string sql = "select TimeSecGP_Id,TimeSecGpName from TimeGroup where ModuleType='0' order by TimeSecGP_Id";
			Operation obj = new Operation();
			DataTable TimeGroupTable = obj.ExecuteQueryDataTable(sql);
			object[] obj1 = new object[TimeGroupTable.Rows.Count + 1];
			obj1.SetValue("None", 0);
			for (int i = 0; i < TimeGroupTable.Rows.Count; i++)
			{

				// Each entry is the group id followed by its name in brackets, or the id alone
				// when the name is empty.
				obj1.SetValue(TimeGroupTable.Rows[i]["TimeSecGP_Id"] + (TimeGroupTable.Rows[i]["TimeSecGpName"].ToString().Length > 0 ? "[" + TimeGroupTable.Rows[i]["TimeSecGpName"].ToString() + "]" : ""), i + 1);
			}
			DoorTypeCombo.Items.AddRange(obj1);
			DoorLockModeCombo.Items.AddRange(obj1);
			// The lock mode list gets one more entry after the time groups, at index row count +
			// 1.
			DoorLockModeCombo.Items.Add(HDLanguageResource.GetControlText(this.Name, "ucHAC100_2007_08_1", "鎖定按鍵"));
			DoorScheduleCombo.Items.AddRange(obj1);
			DoorGroupCombo.Items.AddRange(obj1);
			DoorLinkCombo.Items.AddRange(obj1);

		}
    }
}
