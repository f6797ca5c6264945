/*
 * Reads and writes per-reader settings and Wiegand bit tables on a device through lnkComm, and
 * handles a few grid and combo box events. Each handler that talks to the device calls
 * setDeviceComm, opens a channel, stores the handle and node number in clDeviceInfo, sends one or
 * more Uni200F, Uni2109 or Uni210A commands, closes the channel and reports through
 * CommMsg.Myinformation. Reader writes build a struUni200FSend header, serialize it and append an
 * item-code payload. The reader read decodes its reply into struSReaderR100 and fills the same
 * controls the writes read from, so the flag bits and the ID text round-trip. The Wiegand read
 * refills cUniDeviceCommand.DicWiegand and the grid, and the Wiegand write sends each grid row.
 */
namespace WCLDevice24
{
    using ClassLibraryGroup;
    using ClassLibraryGroup.DraromexUC;
    using ClassLibraryGroup.TreeNodes;
    using CommLibrary;
    using MultiLanguage;
    using SDKLibrary;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;

    public partial class ucHAC4200N : ucTemplate24
    {
        /// <summary>
        /// Writes the same settings to each reader numbered 1 up to the item count of
        /// tsbCombReader, opening and closing a channel per reader, and shows one result line per
        /// reader at the end. Only the count of the combo box entries is used, not their text.
        /// </summary>
        private void tsbReaderSetAll_Click(object sender, EventArgs e)
        {
            int count = this.tsbCombReader.Items.Count;
            // Indexed by reader number, so slot 0 stays unused and the array has count + 1
            // entries.
            string[] strArray = new string[count + 1];
            string str = "";
            string str2 = "";
            for (int i = 1; i < (count + 1); i++)
            {
                int num3 = 0;
                int num4 = -1;
                bool flag = true;
                bool flag2 = true;
                this.setDeviceComm();
                byte[] buffer = new byte[0x400];
                byte[] buffer2 = new byte[0xff];
                int num5 = -1;
                uint commHandle = 0;
                // The channel is opened here and closed at the end of the loop body, so each
                // reader's four sends use their own handle.
                num5 = lnkComm.doOpenChannel(this.clDeviceInfo.Address, this.clDeviceInfo.AddressExt, ref commHandle);
                this.clDeviceInfo.CommHandle = commHandle;
                this.clDeviceInfo.Nodeid = this._DeviceProfile.DeviceProfile.Deploydevice_no;
                struUni200FSend structure = new struUni200FSend
                {
                    channelno = 1,
                    readertimeout = new byte[2]
                };
                // Two-byte fields are sent low byte first, so this timeout is 100 + 0 * 256 = 100.
                structure.readertimeout[0] = Convert.ToByte(100);
                structure.readertimeout[1] = Convert.ToByte(0);
                structure.readernodeno = new byte[2];
                // Reader number split into low and high byte; reader 300 gives 300 % 256 = 44 and
                // 300 / 256 = 1.
                structure.readernodeno[0] = Convert.ToByte(i % 0x100);
                structure.readernodeno[1] = (byte)(i / 0x100);
                // The set handlers send commandrw 2 and the read handler sends 1.
                structure.commandrw = 2;
                // datalength counts the payload bytes after the header: the item code, the flag
                // byte and the trailing 0xff, so 3.
                int length = 3;
                structure.datalength = new byte[2];
                structure.datalength[0] = Convert.ToByte(length & 0xff);
                structure.datalength[1] = Convert.ToByte(length >> 8);
                // Each checked box ORs in one bit; boxes 010 and 013 checked give 1 | 8 = 9. Bit
                // 0x40 has no box, so it is sent clear. The read handler unpacks the same bits.
                byte num7 = 0;
                if (this.ucReaderW4_010.Checked)
                {
                    num7 = Convert.ToByte(num7 | 1);
                }
                if (this.ucReaderW4_011.Checked)
                {
                    num7 = Convert.ToByte(num7 | 2);
                }
                if (this.ucReaderW4_012.Checked)
                {
                    num7 = Convert.ToByte(num7 | 4);
                }
                if (this.ucReaderW4_013.Checked)
                {
                    num7 = Convert.ToByte(num7 | 8);
                }
                if (this.ucReaderW4_014.Checked)
                {
                    num7 = Convert.ToByte(num7 | 0x10);
                }
                if (this.ucReaderW4_015.Checked)
                {
                    num7 = Convert.ToByte(num7 | 0x20);
                }
                if (this.ucReaderW4_017.Checked)
                {
                    num7 = Convert.ToByte(num7 | 0x80);
                }
             
                byte[] src = clCreateCommandStruct.StructToBytes(structure);
                byte[] buffer4 = new byte[] { 4, num7, 0xff };
                // The buffer is cut to exactly header plus payload, so buffer.Length passed as the
                // send length matches what datalength declares.
                Array.Resize<byte>(ref buffer, src.Length + buffer4.Length);
                Array.Copy(src, 0, buffer, 0, src.Length);
                Array.Copy(buffer4, 0, buffer, src.Length, buffer4.Length);
                int num8 = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni200F, buffer, buffer.Length, buffer2, ref num3, ref num4);
                // flag stays true only while every send so far returned 0 or left -1001 in num4,
                // so one failing send marks the whole reader as failed.
                flag &= (num8 == 0) || (num4 == -1001);

             
                // Second write: item 0x18 with the value of ucReaderW24, a two-byte payload.
                length = 2;
                structure.datalength = new byte[2];
                structure.datalength[0] = Convert.ToByte(length & 0xff);
                structure.datalength[1] = Convert.ToByte(length >> 8);
                src = clCreateCommandStruct.StructToBytes(structure);
                buffer4 = new byte[] { 0x18, Convert.ToByte(ucReaderW24.Value) };
                Array.Resize<byte>(ref buffer, src.Length + buffer4.Length);
                Array.Copy(src, 0, buffer, 0, src.Length);
                Array.Copy(buffer4, 0, buffer, src.Length, buffer4.Length);
                num8 = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni200F, buffer, buffer.Length, buffer2, ref num3, ref num4);
                flag &= (num8 == 0) || (num4 == -1001);


                // The third write reuses the buffer of the second, with the same header and
                // payload size, so only the item code and value are overwritten in place.
                buffer4[0] = 0x19;
                buffer4[1] = Convert.ToByte(ucReaderW25.Value);
                Array.Copy(buffer4, 0, buffer, src.Length, buffer4.Length);
                num8 = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni200F, buffer, buffer.Length, buffer2, ref num3, ref num4);
                flag &= (num8 == 0) || (num4 == -1001);

                src = clCreateCommandStruct.StructToBytes(structure);
                structure.datalength = new byte[2];
                // One byte for item code 0x16 plus one per character of the ID text; a
                // 10-character ID gives length 11.
                length = this.ucReaderW22.Text.Length +1;
                structure.datalength[0] = Convert.ToByte(length & 0xff);
                structure.datalength[1] = Convert.ToByte(length >> 8);
                src = clCreateCommandStruct.StructToBytes(structure);
                Array.Resize<byte>(ref buffer, src.Length + this.ucReaderW22.Text.Length);
                Array.Resize<byte>(ref buffer4, this.ucReaderW22.Text.Length + 1);
                buffer4[0] = 0x16;
                try
                {
                    // The text must parse as an unsigned 64-bit number before its bytes are
                    // copied. If it does not, the ID is not sent and the reader is reported as
                    // failed; an empty ID goes as zeros. ASCII gives one byte per character, which
                    // matches the length worked out above.
                    ulong num9 = Convert.ToUInt64(ucReaderW22.Text);
                    byte[] bytes = Encoding.ASCII.GetBytes(ucReaderW22.Text);
                    Array.Copy(bytes, 0, buffer4, 1, bytes.Length);
                }
                catch
                {
                    // Reached on any parse failure, including an empty box, since Convert.ToUInt64
                    // throws on an empty string. flag2 stays true only for text that is empty or
                    // made only of NUL characters, so that ID write still goes out.
                    flag2 = ucReaderW22.Text.Trim('\0').Length == 0;
                }
                Array.Resize<byte>(ref buffer, src.Length + buffer4.Length);
                Array.Copy(src, 0, buffer, 0, src.Length);
                Array.Copy(buffer4, 0, buffer, src.Length, buffer4.Length);
                // When flag2 is false the ID write is skipped and num8 still holds the third
                // write's result, but the reader is reported as failed either way.
                if (flag2)
                {
                    num8 = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni200F, buffer, buffer.Length, buffer2, ref num3, ref num4);
                }


                lnkComm.doCloseChannel(commHandle);
                // The result shown for a reader covers all four sends, and an ID that is not
                // sent counts as a failure.
                if (flag && flag2 && num8 == 0)
                {
                    // num8 and num4 here come from the last send made, which is the ID write when
                    // it went out.
                    strArray[i] = HDLanguageResource.GetControlText(this.Name, "uc68E004", "設定成功");
                }
                else if (flag && flag2 && num4 == -1001)
                {
                    strArray[i] = HDLanguageResource.GetControlText(this.Name, "uc68E004", "設定成功");
                }
                else
                {
                    strArray[i] = HDLanguageResource.GetControlText(this.Name, "uc68E005", "設定失敗");
                }
            }
            // Builds one line per reader in the form label[number]:result, for example label[2]
            // followed by the failure text for a reader whose writes did not all succeed.
            str = CommMsg.GetUniqueText("APP_LanmeLorV4_Class_ucElevatorDeviceSetUp_Text_Control_lblReaderId");
            for (int j = 1; j < (count + 1); j++)
            {
                str2 = str2 + str + "[" + j.ToString() + "]:" + strArray[j] + "\r\n";
            }
            // All readers are reported in one message after the loop, so nothing is shown until
            // every reader has been tried.
            CommMsg.Myinformation(CommMsg.GetUniqueText("APP_STRINGS_StringResource_String_007") + "\r\n" + str2);
         


        }
        /// <summary>
        /// Reads the settings of the one reader chosen in tsbCombReader with a commandrw 1 request
        /// and fills the flag boxes, the ID text and the two numeric values from the reply.
        /// </summary>
        private void tsbReaderGet_Click(object sender, EventArgs e)
        {
            int pages = 0;
            int tempcommand = -1;
            this.setDeviceComm();
            byte[] Data = new byte[1024];
            byte[] Comm = new byte[255];
            int iret = -1;
            uint hCommm = 0;
            iret = lnkComm.doOpenChannel(this.clDeviceInfo.Address, this.clDeviceInfo.AddressExt, ref hCommm);
            this.clDeviceInfo.Nodeid = this._DeviceProfile.DeviceProfile.Deploydevice_no;
            this.clDeviceInfo.CommHandle = hCommm;
            struUni200FSend structure = new struUni200FSend();
            structure.channelno = 1;
            structure.readertimeout = new byte[2];
            structure.readertimeout[0] = Convert.ToByte(100);
            structure.readertimeout[1] = Convert.ToByte(0);
            structure.readernodeno = new byte[2];
            // tsbCombReader.Text must parse as a whole number. It is split into low and high byte
            // the same way the write handlers split it.
            structure.readernodeno[0] = (byte)(Convert.ToInt32(this.tsbCombReader.Text) % 0x100);
            structure.readernodeno[1] = (byte)(Convert.ToInt32(this.tsbCombReader.Text) / 0x100);
            structure.commandrw = 1;
            // The read request carries a one-byte payload, so datalength is 1.
            int length = 1;
            structure.datalength = new byte[2];
            structure.datalength[0] = (byte)(length & 0xff);
            structure.datalength[1] = (byte)(length >> 8);
            byte[] src = clCreateCommandStruct.StructToBytes(structure);
            byte[] buffer1 = new byte[1];
            buffer1[0] = Convert.ToByte(100);
            byte[] dst = buffer1;
            Array.Resize<byte>(ref Data, src.Length + dst.Length);
            Array.Copy(src, 0, Data, 0, src.Length);
            Array.Copy(dst, 0, Data, src.Length, dst.Length);
            int iret2 = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni200F, Data, Data.Length, Comm, ref pages, ref tempcommand);
            // A pages value of 8 or less is treated as failure even if the call returned 0, and
            // the message then shows -1.
            if (pages <= 8)
            {
                iret2 = -1;
            }
          
            if (iret2 == 0)
            {
                Console.WriteLine(CommMsg.Bytes2HexStr(Comm, true));
                // Growing Comm by 30 keeps the 30-byte copy that starts at offset 8 inside the
                // array.
                Array.Resize<byte>(ref Comm, Comm.Length + 0x1e);
                byte[] dataB = new byte[30];
                // The reader record starts at reply byte 8 and is 30 bytes long; BytesToStruct
                // maps it onto struSReaderR100.
                Array.Copy(Comm, 8, dataB, 0, 30);
                struSReaderR100 tr = new struSReaderR100();

                tr = (struSReaderR100)clCreateCommandStruct.BytesToStruct(dataB, typeof(struSReaderR100));
                listBox1.Items.Insert(0, "裝置碼:" + tr.machinecode.ToString("X2"));

                listBox1.Items.Insert(0, "版本:" + tr.mainversion.ToString("X2") + "." + tr.subversion.ToString("X2"));

             
                // Unpacks the flag byte with the same bit per box that the write handlers pack;
                // bit 0x40 has no box.
                this.ucReaderW4_010.Checked = (tr.Write4[0] & 1) == 1;
                this.ucReaderW4_011.Checked = (tr.Write4[0] & 2) == 2;
                this.ucReaderW4_012.Checked = (tr.Write4[0] & 4) == 4;
                this.ucReaderW4_013.Checked = (tr.Write4[0] & 8) == 8;
                this.ucReaderW4_014.Checked = (tr.Write4[0] & 0x10) == 0x10;
                this.ucReaderW4_015.Checked = (tr.Write4[0] & 0x20) == 0x20;
                this.ucReaderW4_017.Checked = (tr.Write4[0] & 0x80) == 0x80;


                // 0xff bytes in the ID become 0 first, since ASCII decoding would show them as
                // '?'. The resulting NUL characters are what the write handlers trim when they
                // decide whether an ID that fails to parse counts as empty.
                for (int i = 0; i < tr.Write22.Length; i++)
                {
                    if (tr.Write22[i] == 0xff)
                    {
                        tr.Write22[i] = 0;
                    }
                }
                this.ucReaderW22.Text = Encoding.ASCII.GetString(tr.Write22);
                this.ucReaderW24.Value = tr.Write24;
                this.ucReaderW25.Value = tr.Write25;
                CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E006", "Read OK"));
            }
            else
            {
                CommMsg.Myinformation(string.Format("{0}, {1}", HDLanguageResource.GetControlText(this.Name, "uc68E003", "Failure"), iret2.ToString()));

            }
            // The channel is closed after the result message on both paths.
            lnkComm.doCloseChannel(hCommm);
          


        }

        /// <summary>
        /// Same four writes as the set-all handler, but only for the reader chosen in
        /// tsbCombReader. The message reflects all four writes.
        /// </summary>
        private void tsbReaderSetOne_Click(object sender, EventArgs e)
        {
            int pages = 0;
            int tempcommand = -1;
            this.setDeviceComm();
            byte[] Data = new byte[1024];
            byte[] Comm = new byte[255];
            int iret = -1;
            uint hCommm = 0;
            iret = lnkComm.doOpenChannel(this.clDeviceInfo.Address, this.clDeviceInfo.AddressExt, ref hCommm);
            this.clDeviceInfo.CommHandle = hCommm;
            this.clDeviceInfo.Nodeid = this._DeviceProfile.DeviceProfile.Deploydevice_no;
            bool flag = true;
            bool flag2 = true;
            struUni200FSend structure = new struUni200FSend();
            structure.channelno = 1;
            structure.readertimeout = new byte[2];
            structure.readertimeout[0] = Convert.ToByte(100);
            structure.readertimeout[1] = Convert.ToByte(0);
            structure.readernodeno = new byte[2];
            // The reader number comes from the combo box text, split low byte then high byte;
            // reader 5 gives 5 and 0.
            structure.readernodeno[0] = (byte)(Convert.ToInt32(this.tsbCombReader.Text) % 0x100);
            structure.readernodeno[1] = (byte)(Convert.ToInt32(this.tsbCombReader.Text) / 0x100);
            structure.commandrw = 2;
            int length = 3;
            structure.datalength = new byte[2];
            structure.datalength[0] = (byte)(length & 0xff);
            structure.datalength[1] = (byte)(length >> 8);
            // Flag bits are packed exactly as in the set-all handler, bit 0x40 included as clear.
            byte num5 = 0;
            if (this.ucReaderW4_010.Checked)
            {
                num5 = Convert.ToByte(num5 | 1);
            }
            if (this.ucReaderW4_011.Checked)
            {
                num5 = Convert.ToByte(num5 | 2);
            }
            if (this.ucReaderW4_012.Checked)
            {
                num5 = Convert.ToByte(num5 | 4);
            }
            if (this.ucReaderW4_013.Checked)
            {
                num5 = Convert.ToByte(num5 | 8);
            }
            if (this.ucReaderW4_014.Checked)
            {
                num5 = Convert.ToByte(num5 | 0x10);
            }
            if (this.ucReaderW4_015.Checked)
            {
                num5 = Convert.ToByte(num5 | 0x20);
            }
            if (this.ucReaderW4_017.Checked)
            {
                num5 = Convert.ToByte(num5 | 0x80);
            }
            byte[] src = clCreateCommandStruct.StructToBytes(structure);
            byte[] buffer = new byte[3];
            buffer[0] = 4;
            buffer[1] = num5;
            buffer[2] = 0xff;
            byte[] dst = buffer;
            Array.Resize<byte>(ref Data, src.Length + dst.Length);
            Array.Copy(src, 0, Data, 0, src.Length);
            Array.Copy(dst, 0, Data, src.Length, dst.Length);
            int iret2 = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni200F, Data, Data.Length, Comm, ref pages, ref tempcommand);
            // Each write ANDs its outcome into flag, and -1001 in tempcommand also counts as
            // success.
            flag &= (iret2 == 0) || (tempcommand == -1001);

            length = 2;
            structure.datalength = new byte[2];
            structure.datalength[0] = (byte)(length & 0xff);
            structure.datalength[1] = (byte)(length >> 8);
            src = clCreateCommandStruct.StructToBytes(structure);
            dst = new byte[] { 0x18, Convert.ToByte(ucReaderW24.Value) };
            Array.Resize<byte>(ref Data, src.Length + dst.Length);
            Array.Copy(src, 0, Data, 0, src.Length);
            Array.Copy(dst, 0, Data, src.Length, dst.Length);
            iret2 = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni200F, Data, Data.Length, Comm, ref pages, ref tempcommand);
            flag &= (iret2 == 0) || (tempcommand == -1001);

            // The ucReaderW25 write reuses Data and dst from the previous write and overwrites
            // only the item code and value.
            dst[0] = 0x19;
            dst[1] = Convert.ToByte(ucReaderW25.Value);
            Array.Copy(dst, 0, Data, src.Length, dst.Length);
            iret2 = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni200F, Data, Data.Length, Comm, ref pages, ref tempcommand);
            flag &= (iret2 == 0) || (tempcommand == -1001);


            structure.datalength = new byte[2];
            // The payload is item code 0x16 plus the ASCII text. If the text does not parse as a
            // UInt64, the ID is not sent and failure is shown; an empty ID goes as zeros.
            length = ucReaderW22.Text.Length + 1;
            structure.datalength[0] = (byte)(length & 0xff);
            structure.datalength[1] = (byte)(length >> 8);
            src = clCreateCommandStruct.StructToBytes(structure);
            Array.Resize<byte>(ref Data, src.Length + ucReaderW22.Text.Length);
            Array.Resize<byte>(ref dst, ucReaderW22.Text.Length + 1);
            dst[0] = 0x16;
            try
            {
                ulong num9 = Convert.ToUInt64(ucReaderW22.Text);
                byte[] bytes = Encoding.ASCII.GetBytes(ucReaderW22.Text);
                Array.Copy(bytes, 0, dst, 1, bytes.Length);
            }
            catch
            {
                // Any parse failure lands here. flag2 stays true only for text that is empty or
                // made only of NUL characters, so that ID is still sent.
                flag2 = ucReaderW22.Text.Trim('\0').Length == 0;
            }
            Array.Resize<byte>(ref Data, src.Length + dst.Length);
            Array.Copy(src, 0, Data, 0, src.Length);
            Array.Copy(dst, 0, Data, src.Length, dst.Length);
            if (flag2)
            {
                iret2 = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni200F, Data, Data.Length, Comm, ref pages, ref tempcommand);
            }

            lnkComm.doCloseChannel(hCommm);
            // iret2 and tempcommand come from the last send made; when the ID write was skipped
            // flag2 is already false and failure is shown.
            if (flag && flag2 && iret2 == 0)
            {
                CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E004", "設定成功"));
            }
            else
            {
                if (flag && flag2 && tempcommand == -1001)
                {

                    CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E004", "設定成功"));
                }
                else
                {
                    CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E005", "設定失敗"));

                }

            }



      
        }

        /// <summary>
        /// Writes every row of dgvWiegand to the device with Uni2109 and stops at the first send
        /// that does not return 0.
        /// </summary>
        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            if (this._DeviceProfile == null)
            {
                return;
            }
            // Reloads the Forms/UI text table before any message text is built.
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
            // The save handler runs first with bflagset set, so whatever it commits to the grid is
            // done before the rows are read below.
            this.bflagset = true;
            this.btnSaveWiegand_Click(sender, e);
            
            byte[] Comm = new byte[0x100];
            CommMsg.FillMemory(Comm, Comm.Length, 0);
            int pages = 0;
            int num2 = -1;
            this.setDeviceComm();
            byte[] sendData = new byte[12];
            int num3 = -1;
	 

			uint hCommm = 0;
			num3 = lnkComm.doOpenChannel(this.clDeviceInfo.Address, this.clDeviceInfo.AddressExt, ref hCommm);
			this.clDeviceInfo.CommHandle = hCommm;
			this.clDeviceInfo.Nodeid = this._DeviceProfile.DeviceProfile.Deploydevice_no;
			try
			{
				foreach (DataGridViewRow row in this.dgvWiegand.Rows)
				{
					// WiegandKey holds text such as Bit26, which becomes the value 26 in byte 0.
					sendData[0] = Convert.ToByte(Convert.ToInt16(row.Cells["WiegandKey"].Value.ToString().Replace("Bit", "")));
					// WiegandValue is hex text separated by commas or spaces. Its first byte holds
					// two flags and the next nine bytes are sent unchanged.
					byte[] src = CommMsg.HexStrToBytes(row.Cells["WiegandValue"].Value.ToString().Replace(",", "").Replace(" ", ""));
					// Flag bits 0 and 1 go out as separate bytes: a first byte of 0x03 sets both
					// to 1, and 0x02 sets only sendData[2]. The Wiegand read handler joins them
					// back as Comm[2] + Comm[3] * 2.
					sendData[1] = Convert.ToByte(src[0] & 1);
					sendData[2] = Convert.ToByte((src[0] & 2) >> 1);
					// The value must hold at least 10 bytes; a shorter value makes Array.Copy
					// throw, and the catch below reports it.
					Array.Copy(src, 1, sendData, 3, 9);
					int num6 = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni2109, sendData, 12, Comm, ref pages, ref num2);
					// On a failed send the channel is closed and the handler returns with the
					// error code; the finally block still runs on that return.
					if (num6 != 0)
					{
						lnkComm.doCloseChannel(hCommm);
						CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), num6.ToString()));
						return;
					}
				}
			}
			catch (Exception ex)
			{
				CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003") + ex.Message);
			}
			finally
			{
				lnkComm.doCloseChannel(hCommm);
			}
			CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E004", "OK"));
           
        }

        /// <summary>
        /// Reads the Wiegand table from the device with Uni210A for each key of
        /// cUniDeviceCommand.DicWiegand, writes the replies back into that dictionary and redraws
        /// the grid and bit boxes.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            if (this._DeviceProfile == null)
            {
                return;
            }
            HDLanguageResource.XmlHashtable = HDLanguageResource.ReadResource("Forms", "UI");
            byte[] Comm = new byte[0x100];
            CommMsg.FillMemory(Comm, Comm.Length, 0);
            int pages = 0;
            int num2 = -1;
            this.setDeviceComm();
            byte[] sendData = new byte[10];
            int num3 = -1;
	 

			uint hCommm = 0;
			num3 = lnkComm.doOpenChannel(this.clDeviceInfo.Address, this.clDeviceInfo.AddressExt, ref hCommm);
			this.clDeviceInfo.CommHandle = hCommm;
			this.clDeviceInfo.Nodeid = this._DeviceProfile.DeviceProfile.Deploydevice_no;
			try
			{
				// Enumerates a clone, so that assigning into DicWiegand inside the loop does not
				// change the collection being enumerated.
				foreach (KeyValuePair<string, string> keyValuePair in clDictionaryClone.CloneDictionaryCloningValues<string, string>(cUniDeviceCommand.DicWiegand))
				{
					// A key of Bitxx has no number and is skipped.
					if (keyValuePair.Key.Replace("Bit", "") == "xx")
						continue;

					sendData[0] = Convert.ToByte(Convert.ToInt16(keyValuePair.Key.Replace("Bit", "")));

					// Only the first byte, the number from the key, is sent, so the request length
					// is 1.
					int ret = lnkComm.doUniCommnad(this.clDeviceInfo, UniCommandList.Cmd.Uni210A, sendData, 1, Comm, ref pages, ref num2);
					if (ret == 0)
					{
						byte[] buffer3 = new byte[10];
						// Rebuilds the flag byte from reply bytes 2 and 3; Comm[2] = 1 and Comm[3]
						// = 1 give 1 + 2 = 3. The nine bytes from Comm[4] follow, matching the row
						// layout the write handler sends.
						buffer3[0] = Convert.ToByte(Comm[2] + (Comm[3] * 2));
						Array.Copy(Comm, 4, buffer3, 1, 9);
						// Spaces in the hex text become commas, then the next line drops its final
						// character.
						cUniDeviceCommand.DicWiegand[keyValuePair.Key] = CommMsg.Bytes2HexStr(buffer3, true).Replace(" ", ",");
						cUniDeviceCommand.DicWiegand[keyValuePair.Key] = cUniDeviceCommand.DicWiegand[keyValuePair.Key].Substring(0, cUniDeviceCommand.DicWiegand[keyValuePair.Key].Length - 1);
					}
					else
					{
						lnkComm.doCloseChannel(hCommm);
						CommMsg.Myinformation(string.Format("{0}, {1}", CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003"), ret.ToString()));
						return;
					}
				}
				// The grid is rebuilt from the refreshed dictionary before the current row is
				// decoded.
				this.doRefreshWiegand(cUniDeviceCommand.doExportWiegandDicString());
				this.dgvWiegand.Refresh();
				try
				{
					// Errors in this block, such as no current row, are swallowed, so the read
					// still ends with its success message.
					string data = this.dgvWiegand.CurrentRow.Cells["WiegandValue"].Value.ToString();
					byte[] buffer4 = clExchangeByteString.HexStrToBytes(data.Replace(",", ""));
					// Drops the first eight binary digits, which are the flag byte, so check box
					// cb_N reflects digit N of the remaining digits.
					string str4 = clExchangeByteString.Bytes2BinStr(buffer4).Substring(8);
					for (int i = 0; i < this.panel2.Controls.Count; i++)
					{
						if (this.panel2.Controls[i].GetType() == typeof(CheckBox))
						{
							CheckBox control = (CheckBox)this.panel2.Controls[i];
							// Only check boxes whose names contain cb_ take part; the rest of each
							// name must be a number used as the digit index.
							if (control.Name.IndexOf("cb_") < 0)
							{
								continue;
							}
							if (str4.Substring(Convert.ToInt16(control.Name.Replace("cb_", "")), 1) == "1")
							{
								control.Checked = true;
							}
							else
							{
								control.Checked = false;
							}
						}
					}
					this.lblwiegandbit.Text = "Wiegand " + this.dgvWiegand.CurrentRow.Cells["WiegandKey"].Value.ToString();
					// The flag byte sets the two boxes from bits 0 and 1, the same bits the write
					// handler splits out.
					this.cbWiegandEnable.Checked = (buffer4[0] & 1) == 1;
					this.cbWiegandSpeical.Checked = (buffer4[0] & 2) == 2;
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				CommMsg.Myinformation(CommMsg.GetUniqueText("APP_Forms_Class_UI_Text_Control_uc68E003") + ex.Message);
			}
			finally
			{
				lnkComm.doCloseChannel(hCommm);
			}
			CommMsg.Myinformation(HDLanguageResource.GetControlText(this.Name, "uc68E006", "OK"));
        }

        private void uni2104_03_0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The second control is enabled only when the third entry, index 2, is chosen.
            this.uni2104_03_1.Enabled = this.uni2104_03_0.SelectedIndex.Equals(2);
        }

        private void uni2104_02_0_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enabled only for the second entry, index 1.
            this.uni2104_02_1.Enabled = this.uni2104_02_0.SelectedIndex.Equals(1);
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives RowIndex -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Column6 holds a code: 0301 offers the resource entry plus 1 to 8, 0302 the entry
            // plus 1 and 2, and any other code shows the door selector instead.
            switch (this.dataGridView1.Rows[e.RowIndex].Cells["Column6"].Value.ToString())
            {
                case "0301":
                    this.tsbDoorSelect.Visible = false;
                    this.tsbDataSelect.Visible = true;
                    this.tsbDataSelect.Items.Clear();
                    this.tsbDataSelect.Items.Add(CommMsg.GetUniqueText("APP_LorsaTiaV4_StringResource_String_STR_ucRAC2000DownLoad_001"));
                    for (int i = 1; i < 9; i++)
                    {
                        this.tsbDataSelect.Items.Add(i.ToString());
                    }
                    return;

                case "0302":
                    this.tsbDoorSelect.Visible = false;
                    this.tsbDataSelect.Visible = true;
                    this.tsbDataSelect.Items.Clear();
                    this.tsbDataSelect.Items.Add(CommMsg.GetUniqueText("APP_LorsaTiaV4_StringResource_String_STR_ucRAC2000DownLoad_001"));
                    this.tsbDataSelect.Items.Add("1");
                    this.tsbDataSelect.Items.Add("2");
                    return;
            }
            this.tsbDoorSelect.Visible = true;
            this.tsbDataSelect.Visible = false;

        }

        private void tabPage4_Click(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Saves the door being left before the controls are refilled for the new door, so edits
        /// made to the old door are kept.
        /// </summary>
        private void tsbSelectDoorNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative icurrentdoorindex means no door has been shown yet, so nothing is saved;
            // choosing the same door again also skips the save.
            if ((this.icurrentdoorindex != this.tsbSelectDoorNumber.SelectedIndex) && (this.icurrentdoorindex >= 0))
            {
                this.SaveDoorInfo(this.icurrentdoorindex);
            }
            this.doShow2104(this.tsbSelectDoorNumber.SelectedIndex);
            this.doShow2107(this.tsbSelectDoorNumber.SelectedIndex);
            // The index is updated only after both show calls, so the next change saves this door.
            this.icurrentdoorindex = this.tsbSelectDoorNumber.SelectedIndex;
            this.doloadInOut();
        }
    }
}
