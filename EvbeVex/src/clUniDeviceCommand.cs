/*
 * Builds the byte payloads that add cards to a device and sends single commands over a
 * LinkDeviceCommand channel. Every add-card builder writes a card count. Then, for each card, it
 * writes the 16-byte card id, a flag byte that grows as items are appended, and items mostly laid
 * out as a one-byte tag, a two-byte length and the value. It ends with 0x00. The command methods
 * run doUniCommnad between doLogin and doLogout when Needlogin is set, and succeed only when its
 * return value and the device error code are both 0. The Wiegand helpers fill DicWiegand and a
 * 480-byte table from brace groups, and write the dictionary back out.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SDKLibrary;
using CommLibrary;

namespace EvbeVex
{
    /// <summary>
    /// Each instance keeps one channel helper, one payload helper and the Wiegand dictionary. The
    /// add-card builders read none of these fields, so they keep no state between calls.
    /// </summary>
    public class clUniDeviceCommand
    {
        /// <summary>
        /// Starts as a new, empty info object and is replaced only by doSET_FLOOR_CTRL26_04, which
        /// then sends and closes through it.
        /// </summary>
        private SDKLibrary.clDeviceCommunicationInfo clDeviceInfo = new SDKLibrary.clDeviceCommunicationInfo();
        /// <summary>
        /// One channel helper serves every command method on this instance, so all calls made
        /// through the same instance go through it.
        /// </summary>
        private SDKLibrary.CommunicateTools.LinkDeviceCommand lnkComm = new SDKLibrary.CommunicateTools.LinkDeviceCommand();
        /// <summary>
        /// Encodes the date-time and login payloads and decodes the date-time reply for the command
        /// methods below.
        /// </summary>
        private clUniRAC510 obj510 = new clUniRAC510();

        public byte[] bWiegand;

        /// <summary>
        /// Holds the key/value pairs taken from the last string given to doImplodeWiegand;
        /// doExportWiegandDicString turns them back into that form.
        /// </summary>
        private Dictionary<string, string> _dicWiegand = new Dictionary<string, string>();
        /// <summary>
        /// Exposes the dictionary for reading and replacement. If null is assigned here, the next
        /// doImplodeWiegand throws when it calls Clear.
        /// </summary>
        public Dictionary<string, string> DicWiegand
        {
            get { return _dicWiegand; }
            set { _dicWiegand = value; }
        }
        /// <summary>
        /// Builds the add-card record for one card. The cursor i walks a buffer of imaxsize - 8
        /// bytes, and each step moves i past exactly the bytes it wrote. The flag byte after the
        /// card id starts at 6 with a password and 5 without, one for each base item below. It then
        /// rises by one per extra time-zone tag, two for F1 and F2, and one each for FA1, FA3 and a
        /// 10-byte validity. A record larger than the buffer makes the writes throw.
        /// </summary>
        public byte[] doCMD_ADDCARD_2201(NormalCard inCard, int imaxsize)
        {
            // Is set to the same offset as FlagPasswordPosition, the flag byte just after the card
            // id, so either name reaches the byte raised later.
            int PasswordFlagPosition = 0; 

            // Example: imaxsize 1024 gives a 1016-byte working buffer, which is cut down at the
            // end to the bytes actually written.
            imaxsize = imaxsize - 8;
            int i = 0;
            byte[] mydata = new byte[imaxsize];
            // A single-card record starts with a card count of 1.
            mydata[i] = 0x01;
            i++;
            // bUniCardId must hold at least 16 bytes; only the first 16 are copied, starting at
            // offset 1.
            Array.Copy(inCard.bUniCardId, 0, mydata, i, 16);
            i = i + 16;

            // The flag byte is written now but raised later as optional items are appended, so its
            // offset is kept.
            int FlagPasswordPosition = i;

            // Password must be non-null here, because its Length is read directly.
            if (inCard.Password.Length > 0)
            {
                mydata[i] = 6; //個人密碼認證
                PasswordFlagPosition = i;
                i++;

                mydata[i] = 3; //密碼數值
                i++;

                byte[] bLen;
                // The length is cast to 16 bits, so the two bytes are the low byte first on a
                // little-endian machine: a 6-character password writes 06 00.
                bLen = BitConverter.GetBytes((Int16)inCard.Password.Length);

                Array.Copy(bLen, 0, mydata, i, 2); //密碼長度
                i = i + 2;
                // Copies Password.Length bytes from bUniPassword, so bUniPassword must hold at
                // least one byte per password character.
                Array.Copy(inCard.bUniPassword, 0, mydata, i, inCard.Password.Length);
                i = i + inCard.Password.Length;

                
            }
            else
            {
                mydata[i] = 5;  //無個人密碼認證
                PasswordFlagPosition = i;
                i++;

            }

            // A null MultiTimeIndex becomes an empty string so that the IndexOf tests below can
            // run.
            if (inCard.MultiTimeIndex == null)
            {
                inCard.MultiTimeIndex = "";
            }

            // Only a comma after position 0 counts as a list. Each entry past the first, up to four
            // entries, adds one to the item count, so "3,5,7" adds 2.
            if (inCard.MultiTimeIndex.IndexOf(",") > 0)
            {
                string[] tmTimeZone = inCard.MultiTimeIndex.Split(new char[] { ',' });

                mydata[FlagPasswordPosition] = Convert.ToByte(Convert.ToInt16(mydata[FlagPasswordPosition]) + Math.Min(tmTimeZone.Length, 4) - 1);
            }

            //時區2
            mydata[i] = 2;
            i++;

            byte[] bicard ;
            // Items use a one-byte tag, a two-byte length and the value. Here tag 2 takes length 1
            // from the low two bytes of BitConverter.GetBytes(1), which is 01 00 on a
            // little-endian machine, followed by the status byte.
            bicard = BitConverter.GetBytes(1);
             

           Array.Copy(bicard , 0, mydata, i, 2);//卡片類型
            i = i + 2;

            // 0x81 is kept when status matches none of the three CardStatus values tested below.
            // Each test overwrites it only on a match.
            mydata[i] = 0x81;
            if (inCard.status == (int)CardStatus.一般卡)
                mydata[i] = 3;
            if (inCard.status == (int)CardStatus.強制卡)
                mydata[i] = 8;
            if (inCard.status == (int)CardStatus.禁用卡)
                mydata[i] = 9;
            i++;

            inCard.doGenCard14();
            byte[] UniCard14;
            // The name item comes whole from doUniGenAuthItem, built from ParamAuth.卡片姓名, 16 and
            // bCardName16, after doGenCard14 has run on the card. The cursor moves by the returned
            // array's length, whatever layout it has.
            UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.卡片姓名, 16, inCard.bCardName16);
            Array.Copy(UniCard14 , 0, mydata, i, UniCard14 .Length);//卡片姓名
            i = i + UniCard14.Length;

            
            mydata[i] = 5;//有效期
            i++;

            // Tags 5 and 6 each carry one flag byte: 1 when bIsHoliday or bIsTz is true, otherwise
            // the 0 left in the freshly allocated, zero-filled array.
            bicard = BitConverter.GetBytes(1);
            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i = i + 2;
            if (inCard.bIsHoliday == true) 
                mydata[i] = 1;
            i++;

            mydata[i] = 6;//假日時區
            i++;

            // The same two-byte length 1 held in bicard is reused for tag 6.
            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i = i + 2;
            if (inCard.bIsTz == true) 
                mydata[i] = 1;
            i++;

            // The list branch writes tag 160 with the first entry, then tags 161, 162 and 163 with
            // the second, third and fourth entries; anything past the fourth is ignored. Example:
            // "3,5,7" writes 160→3, 161→5 and 162→7, each with length 2 and a 16-bit value. An
            // empty or non-numeric entry makes Convert.ToInt16 throw FormatException.
            if (inCard.MultiTimeIndex.IndexOf(",") > 0)
            {
                string[] tmTimeZone = inCard.MultiTimeIndex.Split(new char[] { ',' });


                // Even for a list, tag 160 comes first, and its length 2 covers exactly one 16-bit
                // value.
                mydata[i] = 160;
                i++;
                bicard = BitConverter.GetBytes(2);
                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i = i + 2;

                if (tmTimeZone.Length > 1)
                {
                    bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[0]));
                }
                else
                {
                    bicard = BitConverter.GetBytes(inCard.timeIndex + 1);
                }
                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i = i + 2;

                if (tmTimeZone.Length > 1)
                {
                    mydata[i] = 161;
                    i++;
                    bicard = BitConverter.GetBytes(2);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;

                    bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[1]));
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;
                }

                if (tmTimeZone.Length > 2)
                {
                    mydata[i] = 162;
                    i++;
                    bicard = BitConverter.GetBytes(2);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;

                    bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[2]));
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;
                }

                if (tmTimeZone.Length > 3)
                {
                    mydata[i] = 163;
                    i++;
                    bicard = BitConverter.GetBytes(2);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;

                    bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[3]));
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;
                }

            }
            else
            {
                // With no list, a single tag 160 carries timeIndex + 1, so timeIndex 0 is written
                // as 01 00. A lone number such as "7", or text starting with a comma, reaches this
                // branch and is not used.
                mydata[i] = 160;
                i++;
                bicard = BitConverter.GetBytes(2);
                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i = i + 2;

                bicard = BitConverter.GetBytes(inCard.timeIndex + 1);
                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i = i + 2;
            }            

            // F1 and F2 are appended only when F1 has data and bUseFP is set. Both are passed with
            // a fixed length of 386, and together they add 2 to the flag byte.
            if ((inCard.F1 != null) && (inCard.F1.Length > 0) && (inCard.bUseFP == true))
            {
                int iLen = 386;
                UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.特徵資料一, iLen, inCard.F1);
                Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//F1 相片
                i = i + UniCard14.Length;

                UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.特徵資料二, iLen, inCard.F2);
                Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//F1 相片
                i = i + UniCard14.Length;

                mydata[PasswordFlagPosition] += 2;
            }

            //  進場相片
            if ((inCard.FA1 != null) && (inCard.FA1.Length > 0) && (inCard.bUseFP == true))
            {
                // FA1's item is sized by FA1's own array length, not a fixed length as for F1 and
                // F2.
                int iLen = inCard.FA1 .Length ;

                UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.進場相片一, iLen, inCard.FA1);
                Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//FA1 相片
                i = i + UniCard14.Length;

                mydata[PasswordFlagPosition] += 1;
            }
            //  進場相片
            if ((inCard.FA3 != null) && (inCard.FA3.Length > 0) && (inCard.bUseFP == true))
            {
                int iLen = inCard.FA3.Length;

                UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.進場相片一, iLen, inCard.FA3);
                Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//FA3 相片
                i = i + UniCard14.Length;

                mydata[PasswordFlagPosition] += 1;
            }

            // The validity item is appended only when bUniValidTime holds exactly 10 bytes. Null
            // or any other length leaves it out and the flag byte unchanged.
            if (inCard.bUniValidTime != null)
            {
                if (inCard.bUniValidTime.Length == 10)
                {
                    UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.有效期限, 10, inCard.bUniValidTime);
                    Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);
                    i = i + UniCard14.Length;

                    mydata[PasswordFlagPosition] += 1;
                }
            }

            // The 0x00 closes the record. Resizing to i + 1 keeps it and drops the unused tail of
            // the working buffer.
            mydata[i] = 0x00;

            
            
            Array.Resize(ref mydata, i + 1);


            return mydata;
        }

        /// <summary>
        /// Builds a one-card record like doCMD_ADDCARD_2201, but all time zones go under one tag
        /// whose number and size follow the entry count. The flag byte starts at 5 with a password
        /// and 4 without. It gains 1 when MultiTimeIndex has a comma after position 0, then rises
        /// for F1/F2, FA1, FA3 and validity as in the single-zone builder.
        /// </summary>
        public byte[] doCMD_ADDCARD_2201_MultiDoor(NormalCard inCard, int imaxsize)
        {
            imaxsize = imaxsize - 8;
            int i = 0;
            byte[] mydata = new byte[imaxsize];
            mydata[i] = 0x01;
            i++;
            Array.Copy(inCard.bUniCardId, 0, mydata, i, 16);
            i = i + 16;

            int FlagPasswordPosition = i;

            if (inCard.Password.Length > 0)
            {
                mydata[i] = 5;//個人密碼認證
                i++;

                mydata[i] = 3; //密碼數值
                i++;

                byte[] bLen;
                bLen = BitConverter.GetBytes((Int16)inCard.Password.Length);

                Array.Copy(bLen, 0, mydata, i, 2); //密碼長度
                i = i + 2;
                Array.Copy(inCard.bUniPassword, 0, mydata, i, inCard.Password.Length);
                i = i + inCard.Password.Length;

                
            }
            else
            {
                mydata[i] = 4;  //無個人密碼認證
                i++;

            }

            if (inCard.MultiTimeIndex == null)
            {
                inCard.MultiTimeIndex = "";
            }

            // Here any list adds just 1 to the flag byte, however many entries it has.
            if (inCard.MultiTimeIndex.IndexOf(",") > 0)
            {
                mydata[FlagPasswordPosition] = Convert.ToByte(Convert.ToInt16(mydata[FlagPasswordPosition]) + 1);
            }

            //時區2
            mydata[i] = 2;
            i++;

            byte[] bicard;
            bicard = BitConverter.GetBytes(1);


            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i = i + 2;

            mydata[i] = 0x81;
            if (inCard.status == (int)CardStatus.一般卡)
                mydata[i] = 3;
            if (inCard.status == (int)CardStatus.強制卡)
                mydata[i] = 8;
            if (inCard.status == (int)CardStatus.禁用卡)
                mydata[i] = 9;
            i++;

            inCard.doGenCard14();
            byte[] UniCard14;
            UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.卡片姓名, 16, inCard.bCardName16);
            Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//卡片姓名
            i = i + UniCard14.Length;


            mydata[i] = 5;//有效期
            i++;

            bicard = BitConverter.GetBytes(1);
            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i = i + 2;
            if (inCard.bIsHoliday == true)
                mydata[i] = 1;
            i++;

            mydata[i] = 6;//假日時區
            i++;

            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i = i + 2;
            if (inCard.bIsTz == true)
                mydata[i] = 1;
            i++;

            // Split always returns at least one element, so an empty MultiTimeIndex reaches case 1
            // as a single empty string.
            string[] tmTimeZone = inCard.MultiTimeIndex.Split(new char[] { ',' });
            // The entry count picks the tag and the number of slots. One entry gives 160 with 1
            // slot, 2 gives 161 with 2, 3–4 give 162 with 4, 5–8 give 163 with 8, and more give
            // 164 with 16. The length field is twice the slot count, unused slots are 0 and
            // entries past 16 are dropped. Example: "3,5,7" writes 162, length 08 00, then 03 00
            // 05 00 07 00 00 00.
            switch (tmTimeZone.Length)
            {
                case 0:
                case 1:
                    mydata[i] = 160;
                    i++;
                    bicard = BitConverter.GetBytes(2);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;
                    for (int p = 0; p < 1; p++)
                    {
                        // A lone entry is written as given, so "7" gives 7 rather than 8. Only an
                        // empty string falls back to timeIndex + 1.
                        if ((p < tmTimeZone.Length) && (tmTimeZone[0].Length > 0))
                        {
                            bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[0]));
                        }
                        else
                        {
                            bicard = BitConverter.GetBytes(inCard.timeIndex + 1);
                        }
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;
                    }
                    break;
                case 2:
                    mydata[i] = 161;
                    i++;
                    bicard = BitConverter.GetBytes(4);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;
                    for (int p = 0; p < 2; p++)
                    {
                        if (p < tmTimeZone.Length)
                        {
                            // Each entry must parse as a 16-bit number; an empty or non-numeric
                            // entry such as in "3,,5" makes Convert.ToInt16 throw FormatException.
                            bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[p]));
                        }
                        else
                        {
                            bicard = BitConverter.GetBytes(0);
                        }
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;
                    }
                    break;
                case 3:
                case 4:
                    mydata[i] = 162;
                    i++;
                    bicard = BitConverter.GetBytes(8);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;
                    for (int p = 0; p < 4; p++)
                    {
                        if (p < tmTimeZone.Length)
                        {
                            bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[p]));
                        }
                        else
                        {
                            bicard = BitConverter.GetBytes(0);
                        }
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;
                    }
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    mydata[i] = 163;
                    i++;
                    bicard = BitConverter.GetBytes(16);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;
                    for (int p = 0; p < 8; p++)
                    {
                        if (p < tmTimeZone.Length)
                        {
                            bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[p]));
                        }
                        else
                        {
                            bicard = BitConverter.GetBytes(0);
                        }
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;
                    }
                    break;
                default:
                    mydata[i] = 164;
                    i++;
                    bicard = BitConverter.GetBytes(32);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;
                    for (int p = 0; p < 16; p++)
                    {
                        if (p < tmTimeZone.Length)
                        {
                            bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[p]));
                        }
                        else
                        {
                            bicard = BitConverter.GetBytes(0);
                        }
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;
                    }
                    break;
            }

            // After the time-zone tag, the F1/F2, FA1, FA3 and validity items follow and raise the
            // flag byte exactly as in the single-zone builder.
            if ((inCard.F1 != null) && (inCard.F1.Length > 0) && (inCard.bUseFP == true))
            {
                int iLen = 386;
                UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.特徵資料一, iLen, inCard.F1);
                Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//F1 相片
                i = i + UniCard14.Length;

                UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.特徵資料二, iLen, inCard.F2);
                Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//F1 相片
                i = i + UniCard14.Length;

                mydata[FlagPasswordPosition] += 2;
            }

            //  進場相片
            if ((inCard.FA1 != null) && (inCard.FA1.Length > 0) && (inCard.bUseFP == true))
            {
                int iLen = inCard.FA1.Length;

                UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.進場相片一, iLen, inCard.FA1);
                Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//FA1 相片
                i = i + UniCard14.Length;

                mydata[FlagPasswordPosition] += 1;
            }
            //  進場相片
            if ((inCard.FA3 != null) && (inCard.FA3.Length > 0) && (inCard.bUseFP == true))
            {
                int iLen = inCard.FA3.Length;

                UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.進場相片一, iLen, inCard.FA3);
                Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//FA3 相片
                i = i + UniCard14.Length;

                mydata[FlagPasswordPosition] += 1;
            }


            if (inCard.bUniValidTime != null)
            {
                if (inCard.bUniValidTime.Length == 10)
                {
                    UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.有效期限, 10, inCard.bUniValidTime);
                    Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);
                    i = i + UniCard14.Length;

                    mydata[FlagPasswordPosition] += 1;
                }
            }

            mydata[i] = 0x00;

            
            
            Array.Resize(ref mydata, i + 1);

            string myString = CommMsg.Bytes2HexStr(mydata);  

            return mydata;
        }

        /// <summary>
        /// Builds one record for several cards: a leading count byte, each card's block in array
        /// order, then a single 0x00. Each block follows the single-card layout, except that
        /// passwords shorter than 4 characters are padded to 4 bytes. An empty array gives 00 00.
        /// More than 255 cards make Convert.ToByte throw OverflowException. All cards share the one
        /// buffer of imaxsize - 8 bytes.
        /// </summary>
        public byte[] doCMD_ADDCARD_2201(NormalCard[] inCard, int imaxsize)
        {
            // Is set again for every card, so F1/F2, FA1 and validity raise the current card's
            // flag byte and not an earlier one.
            int PasswordFlagPosition = 0;

            imaxsize = imaxsize - 8;
            int i = 0;
            byte[] mydata = new byte[imaxsize];
            mydata[i] = Convert.ToByte(inCard.Length);
            i++;
            for (int x = 0; x < inCard.Length; x++)
            {
                Array.Copy(inCard[x].bUniCardId, 0, mydata, i, 16);
                i = i + 16;

                int FlagPasswordPosition = i;

                // A null Password becomes an empty string before its length is read.
                if (inCard[x].Password == null) inCard[x].Password = "";
                if (inCard[x].Password.Length > 0)
                {
                    mydata[i] = 6; //個人密碼認證
                    PasswordFlagPosition = i;
                    i++;

                    mydata[i] = 3; //密碼數值
                    i++;

                    // Short passwords are zero-padded: "12" writes length 04 00, the two password
                    // bytes and two zeros. bUniPassword must then hold no more than 4 bytes to fit
                    // the pad array.
                    if (inCard[x].Password.Length < 4)
                    {
                        byte[] bPw = new byte[4];
                        byte[] bLen;
                        bLen = BitConverter.GetBytes((Int16)4);

                        Array.Copy(bLen, 0, mydata, i, 2); //密碼長度
                        i = i + 2;
                        Array.Copy(inCard[x].bUniPassword, 0, bPw, 0, inCard[x].bUniPassword.Length);
                        Array.Copy(bPw, 0, mydata, i, bPw.Length);
                        i = i + bPw.Length;
                    }
                    else
                    {
                        byte[] bLen;
                        // Passwords of 4 or more characters are written at their own length, as in
                        // the single-card builder.
                        bLen = BitConverter.GetBytes((Int16)inCard[x].Password.Length);

                        Array.Copy(bLen, 0, mydata, i, 2); //密碼長度
                        i = i + 2;
                        Array.Copy(inCard[x].bUniPassword, 0, mydata, i, inCard[x].Password.Length);
                        i = i + inCard[x].Password.Length;
                    }
                }
                else
                {
                    mydata[i] = 5;  //無個人密碼認證
                    PasswordFlagPosition = i;
                    i++;

                }

                if (inCard[x].MultiTimeIndex == null)
                {
                    inCard[x].MultiTimeIndex = "";
                }
                if (inCard[x].MultiTimeIndex.IndexOf(",") > 0)
                {
                    string[] tmTimeZone = inCard[x].MultiTimeIndex.Split(new char[] { ',' });

                    mydata[FlagPasswordPosition] = Convert.ToByte(Convert.ToInt16(mydata[FlagPasswordPosition]) + Math.Min(tmTimeZone.Length, 4) - 1);
                }

                //時區2
                mydata[i] = 2;
                i++;

                byte[] bicard;
                bicard = BitConverter.GetBytes(1);


                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i = i + 2;

                mydata[i] = 0x81;
                if (inCard[x].status == (int)CardStatus.一般卡)
                    mydata[i] = 3;
                if (inCard[x].status == (int)CardStatus.強制卡)
                    mydata[i] = 8;
                if (inCard[x].status == (int)CardStatus.禁用卡)
                    mydata[i] = 9;
                i++;

                inCard[x].doGenCard14();
                byte[] UniCard14;
                UniCard14 = inCard[x].doUniGenAuthItem((int)ParamAuth.卡片姓名, 16, inCard[x].bCardName16);
                Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//卡片姓名
                i = i + UniCard14.Length;


                mydata[i] = 5;//有效期
                i++;

                bicard = BitConverter.GetBytes(1);
                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i = i + 2;
                if (inCard[x].bIsHoliday == true)
                    mydata[i] = 1;
                i++;

                mydata[i] = 6;//假日時區
                i++;

                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i = i + 2;
                if (inCard[x].bIsTz == true)
                    mydata[i] = 1;
                i++;

                // The time-zone tags follow the same rules as the single-card builder, evaluated
                // separately for each card.
                if (inCard[x].MultiTimeIndex.IndexOf(",") > 0)
                {
                    string[] tmTimeZone = inCard[x].MultiTimeIndex.Split(new char[] { ',' });

                    mydata[i] = 160;
                    i++;
                    bicard = BitConverter.GetBytes(2);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;

                    if (tmTimeZone.Length > 1)
                    {
                        bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[0]));
                    }
                    else
                    {
                        bicard = BitConverter.GetBytes(inCard[x].timeIndex + 1);
                    }
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;

                    if (tmTimeZone.Length > 1)
                    {
                        mydata[i] = 161;
                        i++;
                        bicard = BitConverter.GetBytes(2);
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;

                        bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[1]));
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;
                    }

                    if (tmTimeZone.Length > 2)
                    {
                        mydata[i] = 162;
                        i++;
                        bicard = BitConverter.GetBytes(2);
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;

                        bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[2]));
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;
                    }

                    if (tmTimeZone.Length > 3)
                    {
                        mydata[i] = 163;
                        i++;
                        bicard = BitConverter.GetBytes(2);
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;

                        bicard = BitConverter.GetBytes(Convert.ToInt16(tmTimeZone[3]));
                        Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                        i = i + 2;
                    }
                }
                else
                {
                    mydata[i] = 160;
                    i++;
                    bicard = BitConverter.GetBytes(2);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;

                    bicard = BitConverter.GetBytes(inCard[x].timeIndex + 1);
                    Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                    i = i + 2;
                }

                if ((inCard[x].F1 != null) && (inCard[x].F1.Length > 0) && (inCard[x].bUseFP == true))
                {
                    int iLen = 386;
                    UniCard14 = inCard[x].doUniGenAuthItem((int)ParamAuth.特徵資料一, iLen, inCard[x].F1);
                    Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//F1 相片
                    i = i + UniCard14.Length;

                    UniCard14 = inCard[x].doUniGenAuthItem((int)ParamAuth.特徵資料二, iLen, inCard[x].F2);
                    Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//F1 相片
                    i = i + UniCard14.Length;

                    mydata[PasswordFlagPosition] += 2;
                }

                //  進場相片
                if ((inCard[x].FA1 != null) && (inCard[x].FA1.Length > 0) && (inCard[x].bUseFP == true))
                {
                    int iLen = inCard[x].FA1.Length;

                    UniCard14 = inCard[x].doUniGenAuthItem((int)ParamAuth.進場相片一, iLen, inCard[x].FA1);
                    Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//FA1 相片
                    i = i + UniCard14.Length;

                    mydata[PasswordFlagPosition] += 1;
                }

                if (inCard[x].bUniValidTime != null)
                {
                    if (inCard[x].bUniValidTime.Length == 10)
                    {
                        UniCard14 = inCard[x].doUniGenAuthItem((int)ParamAuth.有效期限, 10, inCard[x].bUniValidTime);
                        Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);
                        i = i + UniCard14.Length;

                        mydata[PasswordFlagPosition] += 1;
                    }
                }

            }

            //結尾
            mydata[i] = 0x00;

            
            
            // One terminator follows the last card rather than each card, so cards [A, B] give 02,
            // A's block, B's block, 00.
            Array.Resize(ref mydata, i + 1);


            return mydata;
        }

        /// <summary>
        /// Builds a short one-card record: count 1, the card id, and a flag byte of 2 with a
        /// password or 1 without. Then come the status item and, with a password, the tag 3
        /// password item, then 0x00. No name, holiday, time-zone or validity items appear in this
        /// form.
        /// </summary>
        public byte[] doCMD_ADDCARD_2201_510(NormalCard inCard, int imaxsize)
        {
            imaxsize = imaxsize - 8;
            int i = 0;
            byte[] mydata = new byte[imaxsize];
            mydata[i] = 0x01;
            i++;
            Array.Copy(inCard.bUniCardId, 0, mydata, i, 16);
            i = i + 16;

            int FlagPasswordPosition = i;

            FlagPasswordPosition = i;
            if (inCard.Password.Length > 0)
            {
                mydata[i] = 2;//個人密碼認證
                i++;
            }
            else
            {
                mydata[i] = 1;  //無個人密碼認證
                i++;
            }           

            //時區2
            mydata[i] = 2;
            i++;

            byte[] bicard;
            bicard = BitConverter.GetBytes(1);


            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i = i + 2;

            mydata[i] = 0x81;
            if (inCard.status == (int)CardStatus.一般卡)
                mydata[i] = 3;
            if (inCard.status == (int)CardStatus.強制卡)
                mydata[i] = 8;
            if (inCard.status == (int)CardStatus.禁用卡)
                mydata[i] = 9;

            // The cursor is left on the status byte. The step past it happens at the start of the
            // password block or, without a password, just before the terminator. Example without a
            // password: the flag is at offset 17, tag 2 at 18, the length at 19–20 and the status
            // at 21. The terminator goes at 22, giving a 23-byte record.
            if (inCard.Password.Length > 0)
            {
                i++;
                mydata[i] = 3; //密碼數值
                i++;

                byte[] bLen;
                bLen = BitConverter.GetBytes((Int16)inCard.Password.Length);

                Array.Copy(bLen, 0, mydata, i, 2); //密碼長度
                i = i + 2;
                Array.Copy(inCard.bUniPassword, 0, mydata, i, inCard.Password.Length);
                i = i + inCard.Password.Length;
            }

            //結尾
            if (inCard.Password.Length == 0)
                i++;
            mydata[i] = 0x00;
            Array.Resize(ref mydata, i + 1);

            string showResult = CommLibrary.CommMsg.Bytes2HexStr(mydata);

            return mydata;
        }

        /// <summary>
        /// Builds a one-card record for the elevator form. Status bit 0x01 picks status byte 3
        /// (otherwise 0x81), bit 0x04 sets the tag 5 flag and bit 0x08 the tag 6 flag. Tag 13 with
        /// ElvAuth and tag 160 with timeIndex follow, then the optional validity item. The flag
        /// byte starts at 7 with a password and 6 without, one per item written, and gains 1 for
        /// validity.
        /// </summary>
        public byte[] doCMD_ADDCARD_2201_EVL(NormalCard inCard, int imaxsize)
        {
            int FalgPosition;

            imaxsize -= 8;
            int i = 0;
            byte[] mydata = new byte[imaxsize];
            mydata[i] = 0x01;
            i++;

            Array.Copy(inCard.bUniCardId, 0, mydata, i, 16);
            i += 16;

            FalgPosition = i;

            // A null Password is turned into an empty string before its length is tested.
            if (inCard.Password == null)
            {
                inCard.Password = "";
            }
            if (inCard.Password.Length > 0)
            {
                mydata[i] = 7; //個人密碼認證
                i++;

                mydata[i] = 3; //密碼數值
                i++;

                byte[] bLen;
                bLen = BitConverter.GetBytes((Int16)inCard.Password.Length);

                Array.Copy(bLen, 0, mydata, i, 2); //密碼長度
                i += 2;
                Array.Copy(inCard.bUniPassword, 0, mydata, i, inCard.Password.Length);
                i += inCard.Password.Length;
            }
            else
            {
                mydata[i] = 6;  //無個人密碼認證
                i++;

            }

            //時區2
            mydata[i] = 2;
            i++;

            byte[] bicard;
            bicard = BitConverter.GetBytes(1);


            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i += 2;

            // Example: status 0x05 gives status byte 3, a tag 5 flag of 1 and a tag 6 flag of 0.
            if ((inCard.status & 0x01) == 1)
                mydata[i] = 3;
            else
                mydata[i] = 0x81;

            i++;

            inCard.doGenCard14();

            byte[] UniCard14;
            UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.卡片姓名, 16, inCard.bCardName16);
            Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//卡片姓名
            i += UniCard14.Length;

            mydata[i] = 5;//有效期
            i++;

            bicard = BitConverter.GetBytes(1);
            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i += 2;
            if ((inCard.status & 0x04) == 0x04)
                mydata[i] = 1;
            i++;

            mydata[i] = 6;//假日時區
            i++;

            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i += 2;
            if ((inCard.status & 0x08) == 0x08)
                mydata[i] = 1;
            i++;

            mydata[i] = 13; // Card Contorl的功能options
            i++;

            // The length field is always the bytes 20 and 0, while the cursor moves by
            // ElvAuth.Count(), so ElvAuth is expected to hold 20 bytes. One that runs past the
            // buffer end makes Array.Copy throw.
            mydata[i] = 20; //表示Control的功能options會有20byte
            mydata[i + 1] = 0;
            Array.Copy(inCard.ElvAuth, 0, mydata, i + 2, inCard.ElvAuth.Count());
            i = i + 2 + inCard.ElvAuth.Count();

            mydata[i] = 160;
            i++;
            bicard = BitConverter.GetBytes(2);
            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i += 2;

            // timeIndex goes out unchanged here, while the non-elevator builders send timeIndex +
            // 1: timeIndex 3 is written as 03 00.
            bicard = BitConverter.GetBytes(inCard.timeIndex);
            Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
            i += 2;

            if (inCard.bUniValidTime != null)
            {
                if (inCard.bUniValidTime.Length == 10)
                {
                    UniCard14 = inCard.doUniGenAuthItem((int)ParamAuth.有效期限, 10, inCard.bUniValidTime);
                    Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);
                    i += UniCard14.Length;

                    mydata[FalgPosition]++;
                }
            }

            mydata[i] = 0x00;

            Array.Resize(ref mydata, i + 1);                       

            return mydata;
        }

        /// <summary>
        /// Multi-card form of the elevator builder: a count byte, each card's block in array order
        /// with its own flag byte, and one 0x00 at the end. More than 255 cards make Convert.ToByte
        /// throw OverflowException.
        /// </summary>
        public byte[] doCMD_ADDCARD_2201_EVL(NormalCard[] inCard, int imaxsize)
        {
            int FalgPosition;

            imaxsize -= 8;
            int i = 0;
            byte[] mydata = new byte[imaxsize];
            mydata[i] = Convert.ToByte(inCard.Length);
            i++;
            for (int x = 0; x < inCard.Length; x++)
            { 
                Array.Copy(inCard[x].bUniCardId, 0, mydata, i, 16);
                i += 16;

                // Is reset for each card, so a card's validity item raises only that card's flag
                // byte.
                FalgPosition = i;

                if (inCard[x].Password == null)
                {
                    inCard[x].Password = "";
                }
                if (inCard[x].Password.Length > 0)
                {
                    mydata[i] = 7; //個人密碼認證
                    i++;

                    mydata[i] = 3; //密碼數值
                    i++;

                    byte[] bLen;
                    bLen = BitConverter.GetBytes((Int16)inCard[x].Password.Length);

                    Array.Copy(bLen, 0, mydata, i, 2); //密碼長度
                    i += 2;
                    Array.Copy(inCard[x].bUniPassword, 0, mydata, i, inCard[x].Password.Length);
                    i += inCard[x].Password.Length;
                }
                else
                {
                    mydata[i] = 6;  //無個人密碼認證
                    i++;

                }

                //時區2
                mydata[i] = 2;
                i++;

                byte[] bicard;
                bicard = BitConverter.GetBytes(1);


                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i += 2;

                if ((inCard[x].status & 0x01) == 1)
                    mydata[i] = 3;
                else
                    mydata[i] = 0x81;

                i++;

                byte[] UniCard14;
                inCard[x].doGenCard14();
                UniCard14 = inCard[x].doUniGenAuthItem((int)ParamAuth.卡片姓名, 16, inCard[x].bCardName16);
                Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);//卡片姓名
                i += UniCard14.Length;

                mydata[i] = 5;//有效期
                i++;

                bicard = BitConverter.GetBytes(1);
                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i += 2;
                if ((inCard[x].status & 0x04) == 0x04)
                    mydata[i] = 1;
                i++;

                mydata[i] = 6;//假日時區
                i++;

                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i += 2;
                if ((inCard[x].status & 0x08) == 0x08)
                    mydata[i] = 1;
                i++;

                mydata[i] = 13; // Card Contorl的功能options
                i++;

                mydata[i] = 20; //表示Control的功能options會有20byte
                mydata[i + 1] = 0;
                Array.Copy(inCard[x].ElvAuth, 0, mydata, i + 2, inCard[x].ElvAuth.Count());
                i = i + 2 + inCard[x].ElvAuth.Count();

                mydata[i] = 160;
                i++;
                bicard = BitConverter.GetBytes(2);
                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i += 2;

                bicard = BitConverter.GetBytes(inCard[x].timeIndex);
                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i += 2;

                if (inCard[x].bUniValidTime != null)
                {
                    if (inCard[x].bUniValidTime.Length == 10)
                    {
                        UniCard14 = inCard[x].doUniGenAuthItem((int)ParamAuth.有效期限, 10, inCard[x].bUniValidTime);
                        Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);
                        i += UniCard14.Length;

                        mydata[FalgPosition]++;
                    }
                }

            }
            mydata[i] = 0x00;

            Array.Resize(ref mydata, i + 1);

            return mydata;
        }

        /// <summary>
        /// Multi-card form of the short record. Each block holds the card id, the flag byte, the
        /// status item and the optional password item. It can also hold the 10-byte validity item,
        /// which raises the flag byte by 1. Status follows bit 0x01, as in the elevator builders,
        /// rather than CardStatus.
        /// </summary>
        public byte[] doCMD_ADDCARD_2201_510(NormalCard[] inCard, int imaxsize)
        {
            imaxsize -= 8;

            int i = 0;
            byte[] mydata = new byte[imaxsize];
            // An empty array gives 00 00; more than 255 cards make Convert.ToByte throw
            // OverflowException.
            mydata[i] = Convert.ToByte(inCard.Length);
            i++;
            for (int x = 0; x < inCard.Length; x++)
            {

                // The null check runs before anything is written, so every later Password.Length
                // read sees a string.
                if (inCard[x].Password == null)
                {
                    inCard[x].Password = "";
                }
                Array.Copy(inCard[x].bUniCardId, 0, mydata, i, 16);
                i = i + 16;

                // The flag byte offset is kept per card, so a validity item raises only this
                // card's count.
                int FalgPosition = i;
                int FlagPasswordPosition;

                FlagPasswordPosition = i;
                if (inCard[x].Password.Length > 0)
                {
                    mydata[i] = 2;//個人密碼認證
                    i++;
                }
                else
                {
                    mydata[i] = 1;  //無個人密碼認證
                    i++;
                }

                //時區2
                mydata[i] = 2;
                i++;

                byte[] bicard;
                bicard = BitConverter.GetBytes(1);


                Array.Copy(bicard, 0, mydata, i, 2);//卡片類型
                i = i + 2;

                if ((inCard[x].status & 0x01) == 1)
                    mydata[i] = 3;
                else
                    mydata[i] = 0x81;
                // The cursor moves past the status byte at once here, so the terminator needs no
                // catch-up step as in the one-card short form.
                i++;

                if (inCard[x].Password.Length > 0)
                {
                    mydata[i] = 3; //密碼數值
                    i++;

                    byte[] bLen;
                    bLen = BitConverter.GetBytes((Int16)inCard[x].Password.Length);

                    Array.Copy(bLen, 0, mydata, i, 2); //密碼長度
                    i = i + 2;
                    Array.Copy(inCard[x].bUniPassword, 0, mydata, i, inCard[x].Password.Length);
                    i = i + inCard[x].Password.Length;
                }
                if (inCard[x].bUniValidTime != null)
                {
                    if (inCard[x].bUniValidTime.Length == 10)
                    {
                        byte[] UniCard14;
                        UniCard14 = inCard[x].doUniGenAuthItem((int)ParamAuth.有效期限, 10, inCard[x].bUniValidTime);
                        Array.Copy(UniCard14, 0, mydata, i, UniCard14.Length);
                        i = i + UniCard14.Length;

                        mydata[FalgPosition]++;
                    }
                }
            }
            //結尾
            mydata[i] = 0x00;
            Array.Resize(ref mydata, i + 1);

            return mydata;
        }



        /// <summary>
        /// Opens a channel, stores its handle in inDeviceInfo (now also held in clDeviceInfo),
        /// sends bEvl as the elevator control command and closes the channel, clearing the handle.
        /// Success needs both the transport result and the device error code to be 0.
        /// </summary>
        public bool doSET_FLOOR_CTRL26_04(clDeviceCommunicationInfo inDeviceInfo, byte[] bEvl)
        {
            bool bResult = false;

            // The reply goes into a zeroed 256-byte buffer; only the return value and the device
            // code are examined afterwards.
            byte[] bResponse = new byte[256];
            CommMsg.FillMemory(bResponse, bResponse.Length, 0);
            clDeviceInfo = inDeviceInfo;
            int iResponse = 0;
            int iErrCode = -1;
            byte[] inData = new byte[10];

            int iRes = -1;
            uint loginHandle = 0;
            iRes = lnkComm.doOpenChannel(clDeviceInfo.Address, clDeviceInfo.AddressExt, ref loginHandle);
            clDeviceInfo.CommHandle = loginHandle;

            int iRetVal = 0;
            iRetVal = lnkComm.doUniCommnad(clDeviceInfo, UniCommandList.Cmd.CMD_SET_ELEVATOR_CTRL, bEvl, bEvl.Length, bResponse, ref iResponse, ref iErrCode);
            // The channel is closed before the outcome is checked, so a command that fails still
            // closes it.
            lnkComm.doCloseChannel(ref clDeviceInfo);

            // iErrCode starts at -1, so a code the call never sets keeps the result false; &
            // evaluates both operands.
            if ((iRetVal == 0) & (iErrCode == 0))
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Opens a channel to Address and AddressExt and stores the handle in the caller's object
        /// even when the open fails. Returns true when doOpenChannel returns 0 or more. iErrCode is
        /// left as passed.
        /// </summary>
        public bool doConnect(ref clDeviceCommunicationInfo inDeviceInfo, ref int iErrCode)
        {
            bool bResult = false;

            uint loginHandle = 0; //UInt32
            int iRes = lnkComm.doOpenChannel(inDeviceInfo.Address, inDeviceInfo.AddressExt, ref loginHandle);

            inDeviceInfo.CommHandle = loginHandle;


            if (iRes >= 0)
            {
                bResult = true;
               
            }

            return bResult;
        }

        /// <summary>
        /// Closes the channel described by inDeviceInfo and returns true when doCloseChannel
        /// returns 0 or more. The ref reaches only this method's own parameter, so a replacement
        /// made through it never reaches the caller's variable. iErrCode is left as passed.
        /// </summary>
        public bool doDisConnect(clDeviceCommunicationInfo inDeviceInfo,  ref int iErrCode)
        {
            bool bResult = false;
            int iRes = lnkComm.doCloseChannel(ref inDeviceInfo);
            if (iRes >= 0)
            {
                bResult = true; 
            }
            return bResult; 
        }

        /// <summary>
        /// Sets the device clock: obj510 encodes inDT and CMD_SET_DATETIME sends it, with success
        /// only when the call result and the device code are both 0. With Needlogin set, doLogin
        /// runs first and doLogout after. The device code stays in iCmdErrCode; iErrCode is left as
        /// passed, since neither doLogin nor doLogout writes it.
        /// </summary>
        public bool doSET_DATETIME2002(clDeviceCommunicationInfo inDeviceInfo,DateTime inDT , ref int iErrCode)
        {
            bool bResult = false;

            byte[] bResponse = new byte[256];
            CommMsg.FillMemory(bResponse, bResponse.Length, 0);

            int iResponse = 0;
            int iCmdErrCode = -1;
            byte[] inData = new byte[10];

            if (inDeviceInfo.Needlogin)
            {
                doLogin(ref inDeviceInfo, ref iErrCode);
            }


            // This replaces the 10-byte array made above, so the payload size is whatever
            // doCMD_SET_DATETIME_2002 returns.
            inData = obj510.doCMD_SET_DATETIME_2002(inDT);

            int iRetVal = lnkComm.doUniCommnad(inDeviceInfo, UniCommandList.Cmd.CMD_SET_DATETIME, inData, inData.Length, bResponse,  ref iResponse,  ref iCmdErrCode);


            if ((iRetVal == 0) & (iCmdErrCode == 0))
            {
                bResult = true; 
            }

            if (inDeviceInfo.Needlogin)
            {
                doLogout(inDeviceInfo, ref iErrCode);
            }
            return bResult; 
        }


        /// <summary>
        /// Reads the device clock. Only when the call and the device code are both 0 is bResponse
        /// handed to obj510.doGET_DATETIME2003, which fills outDT and supplies the return value.
        /// Otherwise the result is false and this method leaves outDT as passed.
        /// </summary>
        public bool doGET_DATETIME2003(clDeviceCommunicationInfo inDeviceInfo, ref DateTime outDT, ref int iErrCode)
        {
            bool bResult = false;
            byte[] bResponse = new byte[256];
            CommMsg.FillMemory(bResponse, bResponse.Length, 0);
            int iResponse = 0;
            int iCmdErrCode = -1;
            byte[] inData = new byte[10];
            int iRes = -1;

            if (inDeviceInfo.Needlogin)
            {
                doLogin(ref inDeviceInfo, ref iErrCode);
            }

            // The command carries no data, so an empty array with length 0 is sent.
            inData = new byte[0];

            
            
            int iRetVal = lnkComm.doUniCommnad(inDeviceInfo, UniCommandList.Cmd.CMD_GET_DATETIME, inData, inData.Length, bResponse, ref iResponse, ref iCmdErrCode);

            if ((iRetVal == 0) & (iCmdErrCode == 0))
            {
                bResult = obj510.doGET_DATETIME2003(bResponse, ref outDT, ref iCmdErrCode);
            }
            if (inDeviceInfo.Needlogin)
            {
                doLogout(inDeviceInfo, ref iErrCode); 
            }

            return bResult;
        }


      

       

        /// <summary>
        /// Reports success at once without contacting the device and leaves inDeviceInfo and
        /// iErrCode unchanged. The Needlogin branches in the command methods therefore send nothing
        /// before their command.
        /// </summary>
        public bool doLogin(ref clDeviceCommunicationInfo inDeviceInfo, ref int iErrCode)
        {
            return true;
        }

        /// <summary>
        /// Sends CMD_LOGOUT with Loginid converted by CommMsg.HexStrToBytes. Returns true only when
        /// the call and the device code are both 0. An empty Loginid sends nothing and returns
        /// false. The callers in this class do not read the result.
        /// </summary>
        public bool doLogout(clDeviceCommunicationInfo inDeviceInfo, ref int iErrCode)
        {
            bool bResult = false;

            byte[] bResponse = new byte[256];

            int iResponse = 0;
            int iCmdErrCode = 0;

            // Loginid must be non-null, because its Length is read.
            if (inDeviceInfo.Loginid.Length > 0)
            {
                byte[] bLogin = CommMsg.HexStrToBytes(inDeviceInfo.Loginid);

                int iRet = lnkComm.doUniCommnad(inDeviceInfo , UniCommandList.Cmd.CMD_LOGOUT, bLogin, bLogin.Length, bResponse, ref iResponse, ref iCmdErrCode);

                if ((iRet == 0) & (iCmdErrCode == 0))
                {
                    bResult = true;
                }
            }
            return bResult;
        }


        /// <summary>
        /// Sends CMD_GET_INFO with a one-byte payload. On success, it resizes outData to the reply
        /// length iResponse and copies that many bytes from bResponse. iErrCode receives the device
        /// code on success and failure alike, and the later doLogout does not change it.
        /// </summary>
        public bool doGET_INFO2001(clDeviceCommunicationInfo inDeviceInfo, ref byte[] outData, ref int iErrCode)
        {
            bool bResult = false;

            byte[] bResponse = new byte[256];
            int iResponse = 0;
            int iCmdErrCode = 0;

            if (inDeviceInfo.Needlogin)
            {
                doLogin(ref inDeviceInfo, ref iErrCode);
            }

            // A new byte[1] is zero-filled, so the payload is the single byte 0x00.
            byte[] inData = new byte[1];

            int iRetVal = lnkComm.doUniCommnad(inDeviceInfo, UniCommandList.Cmd.CMD_GET_INFO, inData, inData.Length, bResponse, ref iResponse, ref iCmdErrCode);


            if ((iRetVal == 0) & (iCmdErrCode == 0))
            {
                // Array.Resize creates a new array when outData is null, so the caller may pass
                // null.
                Array.Resize(ref outData, iResponse);
                Array.Copy(bResponse, 0, outData, 0, iResponse);

                iErrCode = iCmdErrCode;
                bResult = true; 
            }
            else
            {
                iErrCode = iCmdErrCode;
            }

            if (inDeviceInfo.Needlogin)
            {
                doLogout(inDeviceInfo, ref iErrCode);
            }

            return bResult;
        }


        /// <summary>
        /// Follows the same steps as doGET_INFO2001 but sends CMD_GET_TOTOLLOG. One zero byte goes
        /// out, the reply is copied into outData at its reported length, and the device code is
        /// returned in iErrCode.
        /// </summary>
        public bool doGET_TOTAL2200(clDeviceCommunicationInfo inDeviceInfo, ref byte[] outData, ref int iErrCode)
        {
            bool bResult = false;

            byte[] bResponse = new byte[256];
            int iResponse = 0;
            int iCmdErrCode = 0;

            if (inDeviceInfo.Needlogin)
            {
                doLogin(ref inDeviceInfo, ref iErrCode);
            }

            byte[] inData = new byte[1];
            int iRetVal = lnkComm.doUniCommnad(inDeviceInfo, UniCommandList.Cmd.CMD_GET_TOTOLLOG, inData, inData.Length, bResponse, ref iResponse, ref iCmdErrCode);


            if ((iRetVal == 0) & (iCmdErrCode == 0))
            {
                Array.Resize(ref outData, iResponse);
                Array.Copy(bResponse, 0, outData, 0, iResponse);

                iErrCode = iCmdErrCode;
                bResult = true; 
            }
            else
            {
                iErrCode = iCmdErrCode;
            }
            if (inDeviceInfo.Needlogin)
            {
                doLogout(inDeviceInfo, ref iErrCode); 
            }

            return bResult;
        }


        /// <summary>
        /// Sends CMD_CHG_LOGIN with a payload that obj510.doCMD_LOGIN builds from the new user and
        /// password. doCMD_LOGIN may set iErrCode, but both result branches then overwrite it with
        /// the device code.
        /// </summary>
        public bool doCHG_ACPW200B(clDeviceCommunicationInfo inDeviceInfo, string inNewLoginUser, string inNewLoginPassword, ref int iErrCode)
        {
            bool bResult = false;

            byte[] bResponse = new byte[256];
            int iResponse = 0;
            int iCmdErrCode = 0;

            if (inDeviceInfo.Needlogin)
            {
                doLogin(ref inDeviceInfo, ref iErrCode);
            }

            byte[] inData = obj510.doCMD_LOGIN(inNewLoginUser, inNewLoginPassword , ref iErrCode);
            int iRetVal = lnkComm.doUniCommnad(inDeviceInfo, UniCommandList.Cmd.CMD_CHG_LOGIN, inData, inData.Length, bResponse, ref iResponse, ref iCmdErrCode);


            if ((iRetVal == 0) & (iCmdErrCode == 0))
            {
                iErrCode = iCmdErrCode;
                bResult = true; 
            }
            else
            {
                iErrCode = iCmdErrCode;
            }
            if (inDeviceInfo.Needlogin)
            {
                doLogout(inDeviceInfo, ref iErrCode); 
            }
            return bResult;
        }


        /// <summary>
        /// Parses groups such as {key:value} from sWiegand72. DicWiegand is cleared, then each
        /// group's key and value are added to it. Each value, with its commas removed, is converted
        /// by CommMsg.HexStrToBytes. Its first 10 bytes fill slot n of the 480-byte result at
        /// offset n × 10, so the second group lands at offset 10 and at most 48 groups fit. Slots
        /// with no group stay 0.
        /// </summary>
        public byte[] doImplodeWiegand(string sWiegand72)
        {
            ArrayList myList = new ArrayList();

            byte[] bTemp = new byte[480];

            // The lazy ".+?" stops at the first closing brace, so "{a:1}{b:2}" yields two matches.
            // Since "." does not match a line break, a group split across lines is not found.
            MatchCollection mcAll = Regex.Matches(sWiegand72, "{.+?}", RegexOptions.IgnoreCase);

            DicWiegand.Clear();
            int ip = 0;

            foreach (Match mc in mcAll)
            {
                string[] tmpString = mc.Value.Substring(1, mc.Length - 2).Split( new char[] { ':' });
                // A repeated key makes Dictionary.Add throw ArgumentException, and a group with no
                // colon makes tmpString[1] throw IndexOutOfRangeException. Text after a second
                // colon is dropped.
                DicWiegand.Add(tmpString[0] , tmpString[1] );

                byte[] tlv = CommMsg.HexStrToBytes(tmpString[1].Replace(",", ""));
                // The converted value must give at least 10 bytes or Array.Copy throws; any extra
                // bytes are ignored. A 49th group would run past the 480-byte buffer and also
                // throw.
                Array.Copy(tlv, 0, bTemp, ip * 10, 10);

                ip++;
            }

            return bTemp;
            
        }

        /// <summary>
        /// Writes DicWiegand as {key:value} groups joined by ";", for example {A:01,02};{B:03}. An
        /// empty dictionary gives an empty string. The ";" separators sit outside the braces, so
        /// doImplodeWiegand reads the string back into the same pairs.
        /// </summary>
        public string doExportWiegandDicString()
        {
            
            string sDicWiegand = "";
            sDicWiegand = string.Join(";", DicWiegand.Select(x => "{" + x.Key + ":" + x.Value + "}").ToArray());

            return sDicWiegand;
        }
    }
}
