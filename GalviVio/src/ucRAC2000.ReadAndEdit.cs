/*
 * Reads the settings of a two-door access controller into this editing form. It also switches the
 * form between viewing and editing, handles the two add-door check boxes, and fills time-group
 * combo boxes. tsbDataRead_Click looks up the device's connection by id and sends a few commands.
 * It decodes one reply block into the controls by fixed byte offsets, loads a Wiegand table from
 * EEPROM, reports the result and then calls tsbSave_Click. toolStripButton1_Click puts the form
 * into edit mode through OpenControl, and CloseControl undoes it. These handlers share the form
 * state selectNode, RAC2000Handle, c4600 and dstTimeGroup.
 */
#region
using MultiLanguage;
#endregion

#region


using System;
using GalviVio.Properties;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ConnectionData;
using BelleBex;
#endregion

namespace GalviVio
{
	public partial class ucRAC2000 : HDLanguageUserControl
	{
		#region 读取控制器
		/// <summary>
		/// 读取控制器
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsbDataRead_Click ( object sender, EventArgs e )
		{
			// The three device buttons stay disabled while the exchange runs, so a second read or
			// a download cannot start on the same device. Every path below turns them back on.
			btnSetTime.Enabled = false;
			tsbDataDownLoad.Enabled = false;
			tsbDataRead.Enabled = false;
			String strAnswer = "";
			Int32 dwrc = -1;
			Boolean ret = false;
			// myRW sends the commands and reads memory, and myEx builds command payloads.
			// thisLoadDevice resolves the connection info from the id typed in the form.
			clDeviceRW myRW = new clDeviceRW ( );
			clDeviceExchange myEx = new clDeviceExchange ( );
            clLoadDevice thisLoadDevice = new clLoadDevice();

            // The connection info is looked up by the device id in txtDeployDeviceId. Anything
            // other than exactly one match enables the buttons again and returns at once.
            SDKLibrary.clDeviceCommunicationInfo[] ConnStrAll = thisLoadDevice.doLoad("", thisLoadDevice.doAddDeviceId("", txtDeployDeviceId.Text), "");
            if (ConnStrAll.Length != 1) { btnSetTime.Enabled = true; tsbDataDownLoad.Enabled = true; tsbDataRead.Enabled = true; return; }

            // Command 30 is read first. Its answer alone sets the HID reader box: the exact reply
            // "01" checks it, and any other reply, including an empty one, clears it.
            ret = myRW.doSendCMD(ref ConnStrAll[0], 30, "R", "", ref strAnswer, ref dwrc);
            cbHIDReader.Checked = (strAnswer == "01");
			{
                // Command 11 is first written with the payload from doGenRAC2000SetEEPoint(0, 0)
                // and then read back. The read overwrites strAnswer, so only the reply from the
                // second call is decoded below.
                ret = myRW.doSendCMD(ref ConnStrAll[0], 11, "W", myEx.doGenRAC2000SetEEPoint(0, 0), ref strAnswer, ref dwrc);

				// 读取数据
                ret = myRW.doSendCMD(ref ConnStrAll[0], 11, "R","", ref strAnswer, ref dwrc);
				
                    // readValue is 256 zero bytes unless the reply has text; then it becomes the
                    // decoded reply with that reply's own length. Array.Copy throws if the array
                    // is shorter than an offset plus its length. This means the serial case needs
                    // at least 146 bytes, and the other cases need at least 109.
                    byte[] readValue = new byte[256];
                    if (strAnswer.Length > 0)
                    {
                        readValue = CommLibrary.CommMsg.HexStrToBytes(strAnswer);
                    }
					// Only the success of the command 11 read decides whether anything is decoded.
					// If it fails, no field changes, no message is shown and CloseChannel is not
					// reached. The buttons are still re-enabled and the save still runs.
					if (ret )
					{
                        // devno and the loop counter dorr1 are set up here, but neither changes
                        // the result of the read.
						int dorr1 = 0;
						int idata = 0;
						// The loop runs idata from 0 to 21, but only the cases 0, 2, 4, 5, 6, 8,
						// 11, 20 and 21 do work, and the rest fall to the empty default. Each case
						// reads its own byte range of readValue, so the order of the cases does
						// not matter.
						for (idata = 0; idata < 22; idata++)
						{
							int i;
							int tmpi;
							byte[] data1 = new byte [255];
							int rtn = 0;
							// Convert.ToInt32 runs on every pass. A device number that is not
							// numeric throws a FormatException on the first pass, before any field
							// is filled.
							int devno = Convert.ToInt32 ( txtDeployDevice_No.Text );
							switch ( idata )
							{
								case 0:
									{
										// Bytes 8 to 35 of the block hold two 14-byte card fields:
										// the master card in bytes 8 to 21 and the duress card in
										// bytes 22 to 35.
										Array.Copy ( readValue, 8, data1, 0, 28 );
										if ( rtn == 0 )
										{
											txtMasterCard.Text = "";
                                            // For this device type each card is stored as hex
                                            // digits padded with F. Each byte becomes two hex
                                            // characters, and the text is cut at the first F. For
                                            // example, the bytes 12 34 5F FF give "12345FFF",
                                            // which becomes "12345".
                                            if (txtDeviceType.Text == "RAC-2000G")
                                            {
                                                string temp = "";
                                                for (tmpi = 0; tmpi < 14; tmpi++)
                                                {
                                                    temp += data1[tmpi].ToString("X2");
                                                }
                                                // IndexOf returns 0 when the very first digit is F.
                                                // The test needs a value above 0, so in that case
                                                // the whole 28-character string is kept rather than
                                                // cut to nothing.
                                                if (temp.IndexOf("F") > 0)
                                                {
                                                    txtMasterCard.Text = temp.Substring(0, temp.IndexOf("F"));
                                                }
                                                else
                                                {
                                                    txtMasterCard.Text = temp;
                                                }
                                                temp = "";
                                                for (tmpi = 14; tmpi < 28; tmpi++)
                                                {
                                                    temp += data1[tmpi].ToString("X2");
                                                }
                                                if (temp.IndexOf("F") > 0)
                                                {
                                                    txtDuressCard.Text = temp.Substring(0, temp.IndexOf("F"));
                                                }
                                                else
                                                {
                                                    txtDuressCard.Text = temp;
                                                }
                                            }
                                            else
                                            {
                                                // Other device types store the cards as characters.
                                                // Each byte that is not 0xFF is appended as one
                                                // character, so FF padding is simply dropped.
                                                this.txtMasterCard.Text = "";
                                                for (i = 0; i < 14; i++)
                                                {
                                                    if (data1[i] != 0xFF)
                                                    {
                                                        this.txtMasterCard.Text += (Char) data1[i];
                                                    }
                                                }
                                                // Null characters become spaces, and TrimEnd with an
                                                // empty array trims whitespace. Trailing nulls
                                                // therefore vanish, while a null inside the text
                                                // stays as a space.
                                                this.txtMasterCard.Text = this.txtMasterCard.Text.Replace ( '\0',' ' ).TrimEnd ( new char[0] );

                                                this.txtDuressCard.Text = "";
                                                for (i = 0; i < 14; i++)
                                                {
                                                    if (data1[14 + i] != 0xFF)
                                                    {
                                                        this.txtDuressCard.Text += (Char)data1[14 + i];
                                                    }
                                                }
                                                this.txtDuressCard.Text = this.txtDuressCard.Text.Replace('\0', ' ').TrimEnd(new char[0]);
                                            }
										}
										else
										{
											txtMasterCard.Text = "err";
											txtDuressCard.Text = "err";
										}

									}
									break;
								case 11:
									{
										// Bytes 4 to 7 are four single-byte numbers shown in
										// decimal: the take-effect code start and count, then the
										// compare code start and count.
										Array.Copy ( readValue, 4, data1, 0, 4 );

										txtTakeEffectCodeStart.Text = Convert.ToString ( data1[0] );
										txtTakeEffectCodeNo.Text = Convert.ToString ( data1[1] );
										txtCompareEffectCodeStart.Text = Convert.ToString ( data1[2] );
										txtCompareEffectCodeNo.Text = Convert.ToString ( data1[3] );
									}
									break;
								case 2:
									{
										// Bytes 36 to 51 hold the duress-code option. Byte 36 is
										// the on/off flag, where any nonzero value checks the box.
										// Byte 37 is skipped, and bytes 38 to 51 are the 14-byte
										// code.
										Array.Copy ( readValue, 36, data1, 0, 16 );
										//init data
										int n = Int32.Parse ( data1[0].ToString () );
										if ( n == 0 )
										{
											chbSDuressCode.Checked = false;
										}
										else
										{
											chbSDuressCode.Checked = true;
										}
										if ( rtn == 0 )
										{
                                            if (txtDeviceType.Text == "RAC-2000G")
                                            {
                                                string temp = "";
                                                // The code is decoded like the card numbers above.
                                                // For this device type it is hex cut at the first F;
                                                // for other types it is characters with 0xFF dropped
                                                // and trailing nulls trimmed.
                                                for (tmpi = 2; tmpi < 16; tmpi++)
                                                {
                                                    temp += data1[tmpi].ToString("X2");
                                                }
                                                if (temp.IndexOf("F") > 0)
                                                {
                                                    txtDuressCode.Text = temp.Substring(0, temp.IndexOf("F"));
                                                }
                                                else
                                                {
                                                    txtDuressCode.Text = temp;
                                                }

                                            }
                                            else
                                            {
                                                this.txtDuressCode.Text = "";
                                                for (i = 2; i < 16; i++)
                                                {
                                                    if (data1[i] != 0xFF)
                                                    {
                                                        this.txtDuressCode.Text += (Char)data1[i];
                                                    }
                                                }
                                                this.txtDuressCode.Text = this.txtDuressCode.Text.Replace('\0', ' ').TrimEnd(new char[0]);
                                            }
										}
										else
										{
											txtDuressCode.Text = "err";
										}
									}									
									break;
								case 4:
									{
										Array.Copy ( readValue, 52, data1, 0, 16 );
										if ( rtn == 0 )
										{

											// Bytes 52 and 53 are the door 1 and door 2 times as
											// plain byte values (0 to 255). Bytes 54 to 67 are a
											// 14-byte field decoded the same way as the card
											// numbers.
											txtDoor1Time.Text = data1[0].ToString ();
											txtDoor2Time.Text = data1[1].ToString ();
                                            if (txtDeviceType.Text == "RAC-2000G")
                                            {
                                                string temp = "";
                                                for (tmpi = 2; tmpi < 16; tmpi++)
                                                {
                                                    temp += data1[tmpi].ToString("X2");
                                                }
                                                if (temp.IndexOf("F") > 0)
                                                {
                                                    txtParam12.Text = temp.Substring(0, temp.IndexOf("F"));
                                                }
                                                else
                                                {
                                                    txtParam12.Text = temp;
                                                }
                                            }
                                            else
                                            {
                                                txtParam12.Text = "";
                                                for (i = 2; i < 16; i++)
                                                {
                                                    if (data1[i] != 0xFF)
                                                    {
                                                        this.txtParam12.Text += (Char)data1[i];
                                                    }
                                                }
                                                this.txtParam12.Text = this.txtParam12.Text.Replace('\0', ' ').TrimEnd(new char[0]);
                                            }
										}
										else
										{
											txtParam12.Text = "err";
										}
									}
									break;
								case 6:
									{
										// The baud rate is only read over a serial link. It comes
										// from byte 145, which is an ASCII digit from '1' to '6'.
										// Any other value leaves the combo box as it was; a digit
										// chooses the matching rate in the list.
										if (rdbComPort.Checked == true)
										{
											Array.Copy(readValue, 145, data1, 0, 1);
											if (rtn == 0)
											{
												char speed = (Char)data1[0];
												string strTmp = speed.ToString();
												if (strTmp == "1") { cmbBaudRate.Text = "1200"; };
												if (strTmp == "2") { cmbBaudRate.Text = "2400"; };
												if (strTmp == "3") { cmbBaudRate.Text = "4800"; };
												if (strTmp == "4") { cmbBaudRate.Text = "9600"; };
												if (strTmp == "5") { cmbBaudRate.Text = "19200"; };
												if (strTmp == "6") { cmbBaudRate.Text = "38400"; };
											};
										}
										else
											rtn = 0;
									}
									break;
								case 8:
									{
										// Bytes 96 to 108 of the block hold the door detect times,
										// the option bits, the error counts, the sensor byte,
										// anti-passback, the duplicate-card seconds and the
										// two-door lock.
										Array.Copy ( readValue, 96, data1, 0, 13 );
										if ( rtn == 0 )
										{

											// Within this slice, data1[0] and data1[1] are
											// readValue[96] and readValue[97].
											txtDoor1DetectTime.Text = data1[0].ToString ();
											txtDoor2DetectTime.Text = data1[1].ToString ();
											// Byte 98 is read as a number from 0 to 7 and spelled
											// as three binary digits. strbit[2] is the lowest bit
											// (overflow alarm) and strbit[1] is the next bit (data
											// overwrite). For example, 6 gives "110", which clears
											// the overflow alarm and checks data overwrite. A
											// value above 7 leaves strbit empty, and both boxes
											// keep their state.
											String bit1 = data1[2].ToString();
											string strbit ;
											strbit = string.Empty;
											if (bit1 == "0") strbit = "000";
											if (bit1 == "1") strbit = "001";
											if (bit1 == "2") strbit = "010";
											if (bit1 == "3") strbit = "011";
											if (bit1 == "4") strbit = "100";
											if (bit1 == "5") strbit = "101";
											if (bit1 == "6") strbit = "110";
											if (bit1 == "7") strbit = "111";

											if (!string.IsNullOrEmpty(strbit))
											{
												if (strbit[2].ToString() == "1")
													this.chbOverFlowAlarm.Checked = true;
												else
													this.chbOverFlowAlarm.Checked = false;
												if (strbit[1].ToString() == "1")
													this.chbDataOverWrite.Checked = true;
												else
													this.chbDataOverWrite.Checked = false;
											}
											// Bytes 99 and 100 are the maximum wrong count and the
											// over-error count. Byte 101 is not used.
											this.txtMaxWrongNo.Text = data1[3].ToString();
											this.txtOverErrNo.Text = data1[4].ToString();
											// data1[6] is readValue[102], one sensor byte for both
											// doors. The low nibble sets door 1 and the high
											// nibble sets door 2, each mapped to a combo index: 0
											// gives 0, 2 gives 1, 1 gives 2 and 3 gives 3. For
											// example, 0x12 selects index 1 for door 1 and index 2
											// for door 2. Any other byte leaves both selections as
											// they were.
											short temp;
											temp = 6;
											if (data1[temp] == 0x00)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 0;
												cmbDoor2StartCaseSensor.SelectedIndex = 0;
											}
											if (data1[temp] == 0x20)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 0;
												cmbDoor2StartCaseSensor.SelectedIndex = 1;
											}
											if (data1[temp] == 0x10)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 0;
												cmbDoor2StartCaseSensor.SelectedIndex = 2;
											}
											if (data1[temp] == 0x30)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 0;
												cmbDoor2StartCaseSensor.SelectedIndex = 3;
											}

											if (data1[temp] == 0x02)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 1;
												cmbDoor2StartCaseSensor.SelectedIndex = 0;
											}
											if (data1[temp] == 0x01)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 2;
												cmbDoor2StartCaseSensor.SelectedIndex = 0;
											}
											if (data1[temp] == 0x03)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 3;
												cmbDoor2StartCaseSensor.SelectedIndex = 0;
											}

											if (data1[temp] == 0x22)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 1;
												cmbDoor2StartCaseSensor.SelectedIndex = 1;
											}
											if (data1[temp] == 0x12)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 1;
												cmbDoor2StartCaseSensor.SelectedIndex = 2;
											}
											if (data1[temp] == 0x32)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 1;
												cmbDoor2StartCaseSensor.SelectedIndex = 3;
											}

											if (data1[temp] == 0x21)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 2;
												cmbDoor2StartCaseSensor.SelectedIndex = 1;
											}
											if (data1[temp] == 0x11)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 2;
												cmbDoor2StartCaseSensor.SelectedIndex = 2;
											}
											if (data1[temp] == 0x31)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 2;
												cmbDoor2StartCaseSensor.SelectedIndex = 3;
											}

											if (data1[temp] == 0x23)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 3;
												cmbDoor2StartCaseSensor.SelectedIndex = 1;
											}
											if (data1[temp] == 0x13)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 3;
												cmbDoor2StartCaseSensor.SelectedIndex = 2;
											}
											if (data1[temp] == 0x33)
											{
												cmbDoor1StartCaseSensor.SelectedIndex = 3;
												cmbDoor2StartCaseSensor.SelectedIndex = 3;
											}
											// data1[8], which is readValue[104], is used directly
											// as the anti-passback index. It must be a valid item
											// index of cmbAnti, because setting SelectedIndex
											// outside the list throws.
											cmbAnti.SelectedIndex = Int32.Parse(data1[temp + 2].ToString());
											{

												// Byte 12 (temp + 6) is the two-door lock.
												if (Int32.Parse(data1[temp + 6].ToString()) > 0)
													this.chbTwoDoorLock.Checked = true;
												else
													this.chbTwoDoorLock.Checked = false;
											}
											// data1[9] is readValue[105], shown as the
											// duplicate-card seconds.
											this.txtDuplicateCardSec.Text = data1[9].ToString();
										}
										else
										{
											txtDoor1DetectTime.Text = "err";
											txtDoor2DetectTime.Text = "err";
											txtMaxWrongNo.Text = "err";
											txtDuplicateCardSec.Text = "err";
										}
									}
									break;
								case 5:
									{
										// Bytes 88 and 89 are a big-endian 16-bit count. For
										// example, 0x01 0x2C gives 1*256 + 44 = 300. The result
										// ranges from 0 to 65535.
										Array.Copy ( readValue, 88, data1, 0, 2 );

										if ( rtn == 0 )
										{
											byte a = data1[1];
											byte b = data1[0];
											int c = (b << 8) + a;
											this.txtMaxNormalCardNo.Text = Convert.ToString( Convert.ToInt16(data1[0])*256+Convert.ToInt16(data1[1])); 
										}
										else
										{
											this.txtMaxNormalCardNo.Text = "err";
										}
									}
									break;
								case 20:
									{
										// Bytes 93 to 95 hold the illegal-card flags, the
										// release-code flag and the door alarm byte. In byte 93
										// the low nibble is door 1 and the high nibble is door 2.
										// Only 0x00, 0x01, 0x10 and 0x11 are recognised, and any
										// other value leaves both boxes unchanged.
										Array.Copy ( readValue, 93, data1, 0, 3 );
										if ( data1[0] == 0x00 )
										{
											chkIlleagleCard1.Checked = false;
											chkIlleagleCard2.Checked = false;
										}
										if ( data1[0] == 0x01 )
										{
											chkIlleagleCard1.Checked = true;
											chkIlleagleCard2.Checked = false;
										}
										if ( data1[0] == 0x11 )
										{
											chkIlleagleCard1.Checked = true;
											chkIlleagleCard2.Checked = true;
										}
										if ( data1[0] == 0x10 )
										{
											chkIlleagleCard1.Checked = false;
											chkIlleagleCard2.Checked = true;
										}

										// Only a byte value of exactly 1 checks the release-code
										// box. Any other value, including 2 or 0xFF, clears it.
										if ( data1[1].ToString () == "1" )
										{
											chbRelaseCode1.Checked = true;
										}
										else
										{
											chbRelaseCode1.Checked = false;
										}
										// Byte 95 uses the same nibble mapping as the sensor byte
										// in case 8. The low nibble picks the door 1 alarm index
										// and the high nibble picks the door 2 index, with 2
										// giving 1 and 1 giving 2. Unlisted values change nothing.
										if ( data1[2] == 0x00 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 0;
											cmbStartOpenDoor2Alarm.SelectedIndex = 0;
										}
										if ( data1[2] == 0x20 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 0;
											cmbStartOpenDoor2Alarm.SelectedIndex = 1;
										}
										if ( data1[2] == 0x10 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 0;
											cmbStartOpenDoor2Alarm.SelectedIndex = 2;
										}
										if ( data1[2] == 0x30 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 0;
											cmbStartOpenDoor2Alarm.SelectedIndex = 3;
										}
										if ( data1[2] == 0x02 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 1;
											cmbStartOpenDoor2Alarm.SelectedIndex = 0;
										}
										if ( data1[2] == 0x01 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 2;
											cmbStartOpenDoor2Alarm.SelectedIndex = 0;
										}
										if ( data1[2] == 0x03 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 3;
											cmbStartOpenDoor2Alarm.SelectedIndex = 0;
										}

										if ( data1[2] == 0x22 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 1;
											cmbStartOpenDoor2Alarm.SelectedIndex = 1;
										}
										if ( data1[2] == 0x12 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 1;
											cmbStartOpenDoor2Alarm.SelectedIndex = 2;
										}
										if ( data1[2] == 0x32 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 1;
											cmbStartOpenDoor2Alarm.SelectedIndex = 3;
										}

										if ( data1[2] == 0x21 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 2;
											cmbStartOpenDoor2Alarm.SelectedIndex = 1;
										}
										if ( data1[2] == 0x11 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 2;
											cmbStartOpenDoor2Alarm.SelectedIndex = 2;
										}
										if ( data1[2] == 0x31 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 2;
											cmbStartOpenDoor2Alarm.SelectedIndex = 3;
										}

										if ( data1[2] == 0x23 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 3;
											cmbStartOpenDoor2Alarm.SelectedIndex = 1;
										}
										if ( data1[2] == 0x13 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 3;
											cmbStartOpenDoor2Alarm.SelectedIndex = 2;
										}
										if ( data1[2] == 0x33 )
										{
											cmbStartDoor1SensorAlarm.SelectedIndex = 3;
											cmbStartOpenDoor2Alarm.SelectedIndex = 3;
										}
									}
									break;
								// This case reads readValue[103] directly rather than through
								// data1. Bit 0 sets door 1 and bit 4 sets door 2, so for example
								// 0x11 checks both boxes and 0x10 checks only door 2.
								case 21:
									{
										//for continue first card unlock
										ckContinueFirstCard1.Checked = (readValue[103]&0x01)==0x01;
                                        ckContinueFirstCard2.Checked = (readValue[103] & 0x10) == 0x10;
									}
									break;
								default:
									{
									}
									break;
							}
							// ErrList receives the case index together with rtn for any case that
							// leaves rtn nonzero.
							if ( rtn != 0 ) //如果有一个读出失败则将错误信息列出
							{
								string strLog = idata + " read data err  err code : " + rtn + " read";
								ErrList ( strLog );
								dorr1++;
							}
						}
						string readStr = "";
						// After the block is decoded, 480 bytes of EEPROM starting at 0x1A00 are
						// read as hex text and handed to c4600, which fills c4600.DicWiegand. The
						// ret tested below now comes from this read alone.
						ret = myRW.doGetMemData(ref ConnStrAll[0], "EEPROM", 0x1A00, 480, ref readStr, ref dwrc);
						c4600.doExplodeWiegand(CommLibrary.CommMsg.HexStrToBytes(readStr));
						
						// The entries are copied into a List because a DataGridView binds to a
						// list, not a dictionary. A new list on each read also gives the grid a
						// fresh source.
						List<KeyValuePair<string, string>> oldList = new List<KeyValuePair<string, string>>();
						oldList.AddRange(c4600.DicWiegand);
						dgvWiegand.DataSource = oldList;
						// CurrentRow is null when the grid has no rows. The resulting exception is
						// swallowed, so an empty Wiegand table is not an error here.
						try
						{

							int dgvFocusId = -1;
							dgvFocusId = dgvWiegand.CurrentRow.Index;
							if (dgvFocusId >= 0) dgvWiegand.CurrentCell = dgvWiegand.Rows[dgvFocusId].Cells[0];
						}
						catch { }


						// The message depends only on whether the EEPROM read succeeded. A failed
						// Wiegand read shows the first text even though the block fields above
						// were already filled.
						if (!ret)
						{
                            MessageBox.Show(GetString("STR_DORLEVIADevice_011"), GetString("STR_DORLEVIADevice_017"));
						}
						else
						{
                            MessageBox.Show(GetString("STR_DORLEVIADevice_012"), GetString("STR_DORLEVIADevice_017"));
						 }

						// The channel is closed only on the path where the command 11 read
						// succeeded. The early return and the failed-read path do not reach this
						// call.
						CloseChannel(RAC2000Handle);
					}
				}
			btnSetTime.Enabled = true;
			tsbDataDownLoad.Enabled = true;
			tsbDataRead.Enabled = true;
            // The buttons come back before the save handler runs, and the save runs whether or not
            // the read succeeded. The only exception is the early return when no single connection
            // matched.
            tsbSave_Click(this, e);
			// The node saved in selectNode is reselected, and every node is repainted so that only
			// it looks highlighted. The try below absorbs the case where no node is selected.
			tvwRAC2000.SelectedNode = selectNode;
			foreach (TreeNode nd in tvwRAC2000.Nodes)
			{
				nd.BackColor = SystemColors.Window;
				nd.ForeColor = SystemColors.WindowText;
			}
			try
			{
				tvwRAC2000.SelectedNode.BackColor = SystemColors.ActiveCaption;
				tvwRAC2000.SelectedNode.ForeColor = SystemColors.ActiveCaptionText;
			}
			catch
			{

			}
		}
		#endregion

        #region 添加认能（编辑）
        /// <summary>
        /// 添加/编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            #region 值不为空
            // An empty device id makes the handler do nothing, and no selected node makes it
            // return. Both checks come before any control changes, so the form stays in viewing
            // mode.
            if (txtDeployDeviceId.Text.Length == 0)
                {
                }
                else
                {
                    #region 如果选中的节点不为空
                    if (tvwRAC2000.SelectedNode == null)
                    {
                        return;
                    }
                    else
                    {
                        #region 添加控件设置
                        // Edit mode locks the device buttons, add, delete and the tree, so the
                        // user cannot move to another device or start a read with unsaved edits.
                        // Only Cancel and Save stay usable to leave this mode.
                        btnSetTime.Enabled = false;
                        tsbDataDownLoad.Enabled = false;
                        tsbDataRead.Enabled = false;
                        stpBtnAdd.Enabled = false;
                        toolStripButton1.Enabled = false;
                        tspBtnDelete.Enabled = false;
                        tvwRAC2000.Enabled = false;


                        //控件设置为可编辑
                        stbCancel.Enabled = true;
                        tsbSave.Enabled = true;
                        cbHIDReader.Enabled = true;
                        ckContinueFirstCard1.Enabled = true;
                        ckContinueFirstCard2.Enabled = true;
                        // OpenControl turns on all four connection fields, and the radio checks
                        // that follow turn off the pair that does not apply. This order must stay.
                        // If neither radio is checked, all four fields remain enabled.
                        OpenControl();
                        if (rdbComPort.Checked == true)
                        {
                            cbmCOM.Enabled = true;
                            cmbBaudRate.Enabled = true;
                            txtIPAddress.Enabled = false;
                            txtIpPort.Enabled = false;
                        }
                        if (rdbTCP.Checked == true)
                        {
                            cbmCOM.Enabled = false;
                            cmbBaudRate.Enabled = false;
                            txtIPAddress.Enabled = true;
                            txtIpPort.Enabled = true;
                        }
                        #endregion


               //treeview节点颜色处理
                        tvwRAC2000.SelectedNode = selectNode;
                        // Unlike the read handler, this repaint is not wrapped in a try.
                        // selectNode must not be null here, or reading SelectedNode throws.
                        foreach (TreeNode nd in tvwRAC2000.Nodes)
                        {
                            nd.BackColor = SystemColors.Window;
                            nd.ForeColor = SystemColors.WindowText;
                        }
                        tvwRAC2000.SelectedNode.BackColor = SystemColors.ActiveCaption;
                        tvwRAC2000.SelectedNode.ForeColor = SystemColors.ActiveCaptionText;
                    }
                    #endregion
                }
                #endregion
        }
        #endregion

        #region 编辑控件去除
        /// <summary>
        /// 编辑控件去除
        /// </summary>
        private void CloseControl ( )
		{
			// This returns every settings field to the disabled, viewing state. Apart from the
			// holiday box, which only this method touches, it mirrors OpenControl. Cancel and Save
			// are not changed here.
			cmbStartDoor1SensorAlarm.Enabled = false;
			chkIlleagleCard1.Enabled = false;
			cmbStartOpenDoor2Alarm.Enabled = false;
			chkIlleagleCard2.Enabled = false;
			txtDoor1Time.Enabled = false;
			txtDoor2Time.Enabled = false;

			cmbAnti.Enabled = false;
			cmbDoor1StartCaseSensor.Enabled = false;
			cmbDoor2StartCaseSensor.Enabled = false;


			txtDeployDevice_No.Enabled = false;
			txtDeployDeviceName.Enabled = false;
			chkHoliday.Enabled = false;
			rdbComPort.Enabled = false;
			rdbTCP.Enabled = false;
			txtIPAddress.Enabled = false;
			txtIpPort.Enabled = false;
			cbmCOM.Enabled = false;
			cmbBaudRate.Enabled = false;
			chbTwoDoorLock.Enabled = false;
			chbRelaseCode1.Enabled = false;
			chbDataOverWrite.Enabled = false;
			chbSDuressCode.Enabled = false;
			chbOverFlowAlarm.Enabled = false;
			txtMasterCard.Enabled = false;
			txtDuressCard.Enabled = false;
			txtDuressCode.Enabled = false;
			txtParam12.Enabled = false;
			txtMaxWrongNo.Enabled = false;
			txtMaxNormalCardNo.Enabled = false;
			txtTakeEffectCodeStart.Enabled = false;
			txtTakeEffectCodeNo.Enabled = false;
			txtCompareEffectCodeStart.Enabled = false;
			txtCompareEffectCodeNo.Enabled = false;
			txtOverErrNo.Enabled = false;
			txtDoorName1.Enabled = false;
			txtDoor1DetectTime.Enabled = false;
			chkDoor1SwipPass.Enabled = false;
			ckContinueFirstCard1.Enabled = false;
            ckContinueFirstCard2.Enabled = false;
			txtDoorName2.Enabled = false;
			txtDoor2DetectTime.Enabled = false;
			chkDoor2SwipPass.Enabled = false;
			chkAddDoor1.Enabled = false;
			chkDoor2.Enabled = false;
			chkDoor1.Enabled = false;
			chekAddDoor2.Enabled = false;
			txtDoorName1.Enabled = false;
			txtDoorName2.Enabled = false;
			txtDuplicateCardSec.Enabled = false;
		}
		#endregion

		#region 添加认能控件添加

		/// <summary>
		/// 添加认能控件添加
		/// </summary>
		private void OpenControl ( )
		{
			// This enables every settings field for editing. The holiday box is left as it is, so
			// a caller that needs it enabled must set it itself.
			cmbStartDoor1SensorAlarm.Enabled = true;
			chkIlleagleCard1.Enabled = true;
			cmbStartOpenDoor2Alarm.Enabled = true;
			chkIlleagleCard2.Enabled = true;
			txtDoor1Time.Enabled = true;
			txtDoor2Time.Enabled = true;

			cmbAnti.Enabled = true;
			cmbDoor1StartCaseSensor.Enabled = true;
			cmbDoor2StartCaseSensor.Enabled = true;


			txtDeployDevice_No.Enabled = true;
			txtDeployDeviceName.Enabled = true;
			rdbComPort.Enabled = true;
			rdbTCP.Enabled = true;
			txtIPAddress.Enabled = true;
			txtIpPort.Enabled = true;
			cbmCOM.Enabled = true;
			cmbBaudRate.Enabled = true;
			chbTwoDoorLock.Enabled = true;
			chbRelaseCode1.Enabled = true;
			chbDataOverWrite.Enabled = true;
			chbSDuressCode.Enabled = true;
			chbOverFlowAlarm.Enabled = true;
			txtMasterCard.Enabled = true;
			txtDuressCard.Enabled = true;
			txtDuressCode.Enabled = true;
			txtParam12.Enabled = true;
			txtMaxWrongNo.Enabled = true;
			txtMaxNormalCardNo.Enabled = true;
			txtTakeEffectCodeStart.Enabled = true;
			txtTakeEffectCodeNo.Enabled = true;
			txtCompareEffectCodeStart.Enabled = true;
			txtCompareEffectCodeNo.Enabled = true;
			txtOverErrNo.Enabled = true;
			txtDoor1DetectTime.Enabled = true;
			chkDoor1SwipPass.Enabled = true;
			ckContinueFirstCard1.Enabled = true;
			ckContinueFirstCard2.Enabled = true;
			txtDoor2DetectTime.Enabled = true;
			chkDoor2SwipPass.Enabled = true;
			chkAddDoor1.Enabled = true;
			chkDoor2.Enabled = true;
			chkDoor1.Enabled = true;
			chekAddDoor2.Enabled = true;
			txtDoorName1.Enabled = true;
			txtDoorName2.Enabled = true;
			txtDuplicateCardSec.Enabled = true;
		}
		#endregion

		#region 往专用门控制器后面添加门
		/// <summary>
		/// 往专用门控制器后面添加门
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkDoor1_CheckedChanged ( object sender, EventArgs e )
		{
            // Checking the box makes the door name editable. The literal text "null" is replaced
            // with the device name plus "-1", so a device named Gate gets "Gate-1". Any other name
            // is kept.
            if (chkDoor1.Checked)
            {
                txtDoorName1.ReadOnly = false;
                if (txtDoorName1.Text == "null")
                {
                    txtDoorName1.Text = txtDeployDeviceName.Text + "-1";
                }
            }
            else
            {
                txtDoorName1.ReadOnly = true;
                // Unchecking makes the name read-only again and looks the door id up in the door
                // table. Single quotes in the id are doubled so they stay inside the SQL literal.
                string strSQL = "select * from door where doorid = '" + lbeDoorID1.Text.Replace("'", "''") + "'";
                // A matching row only raises a message. The box stays unchecked and no record is
                // changed here.
                DataTable thisTable = AccessDB.Query(strSQL).Tables[0];
                if (thisTable.Rows.Count > 0)
                {
                    MessageBox.Show(GetString("STR_DORLEVIADevice_019"), GetString("STR_DORLEVIADevice_017"));
                }
            }

		}

		/// <summary>
		/// This is the door 2 counterpart of chkDoor1_CheckedChanged. It uses txtDoorName2 with the
		/// suffix "-2" and looks up lbeDoorID2.
		/// </summary>
		private void chekAddDoor2_CheckedChanged ( object sender, EventArgs e )
		{
            if (chekAddDoor2.Checked)
            {
                txtDoorName2.ReadOnly = false;
                if (txtDoorName2.Text == "null")
                {
                    txtDoorName2.Text = txtDeployDeviceName.Text + "-2";
                }
            }
            else
            {
                txtDoorName2.ReadOnly = true;
                string strSQL = "select * from door where doorid = '" + lbeDoorID2.Text.Replace("'", "''") + "'";
                DataTable thisTable = AccessDB.Query(strSQL).Tables[0];
                if (thisTable.Rows.Count > 0)
                {
                    MessageBox.Show(GetString("STR_DORLEVIADevice_019"), GetString("STR_DORLEVIADevice_017"));
                }
            }
		}

        /// <summary>
        /// 向下拉列表添加显示时间组
        /// </summary>
        /// <param name="cmb">下拉列表</param>
        private void GetTimeGroup(ComboBox cmb)
        {
            // The blank row is inserted into a copy, so dstTimeGroup itself is left unchanged.
            // Each combo box given to this method gets its own table.
            DataSet dst = dstTimeGroup.Copy();
            if (dstTimeGroup != null)
            {
                if (dstTimeGroup.Tables[0].Rows.Count >= 0)
                {
                    // A row with id "-1" and an empty name goes first, so the list opens on an
                    // empty choice, and "-1" is the value read back when no time group is chosen.
                    DataRow dr = dst.Tables[0].NewRow();
                    dr["TimeSecGP_Id"] = "-1";
                    dr["TimeSecGpName"] = "";
                    dst.Tables[0].Rows.InsertAt(dr, 0);
                    // DisplayMember and ValueMember are set before DataSource, so the combo box
                    // binds with the right columns from the start.
                    cmb.DisplayMember = "TimeSecGpName";
                    cmb.ValueMember = "TimeSecGP_Id";
                    cmb.DataSource = dst.Tables[0];
                }
            }
        }
        #endregion
    }
}
