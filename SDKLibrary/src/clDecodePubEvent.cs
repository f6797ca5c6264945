/*
 * doDecode picks a decoder by device-type string and returns the list that decoder builds; unknown
 * types, HDP-100, and null or empty data give an empty list. Every decoder treats bData[0] as a
 * record count, copies the rest into a working buffer and walks it record by record. At
 * model-specific offsets it reads flags, an event code, a packed timestamp and a card field into
 * clPubEvent objects. Most decoders step to the next record by the record's first byte plus one,
 * while HDE-100 uses a fixed 18-byte stride. A walk stops when the count is reached, the offset
 * reaches iDataLen, or HasBytes finds the record truncated, so a short buffer yields the records
 * decoded up to that point.
 */
using System;
using System.Collections.Generic;

namespace SDKLibrary
{
    /// <summary>
    /// 用于解析 Console、Wiegand、RS485 控制器 或 总线式控制器的 484接口。
    /// </summary>
    public class clDecodePubEvent
    {
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="bData">要解析的数据</param>
        /// <param name="iDataLen">数据长度</param>
        /// <param name="iNodeNo">节点号</param>
        /// <param name="sDeviceType">设备的类型</param>
        /// <returns></returns>
        public List<clPubEvent> doDecode(byte[] bData,int iDataLen,int iNodeNo,string sDeviceType)
        {
            List<clPubEvent> myPubEvents = new List<clPubEvent>();
            if (bData == null || bData.Length == 0) return myPubEvents;
            // Matching is exact and case-sensitive. HAC-510, HAC-512 and RAC-510 share the RAC-340
            // decoder.
            switch (sDeviceType)
            {
                case "RAC-340":
                    myPubEvents = Decode340(bData, iNodeNo, iDataLen);
                    break;
                case "HAC-510":
                case "HAC-512":
                case "RAC-510":
                    myPubEvents = Decode340(bData, iNodeNo, iDataLen);
                    break;
                case "HDE-100":
                    myPubEvents = DecodeHDE100(bData, iNodeNo, iDataLen);
                    break;
                case "RAC-940":
                    myPubEvents = Decode940(bData, iNodeNo, iDataLen);
                    break;
                case "RAC-2000":
                    myPubEvents = Decode2000(bData, iNodeNo, iDataLen);
                    break;
                case "RAC-2000G":
                    myPubEvents = Decode2000G(bData, iNodeNo, iDataLen);
                    break;
                case "RAC-2400":
                    myPubEvents = Decode2400(bData, iNodeNo, iDataLen);
                    break;
                case "RAC-4600":
                    myPubEvents = Decode4600(bData, iNodeNo, iDataLen);
                    break;
                case "HDP-100":
                    break;
            }
            return myPubEvents;
        }

        //判断缓冲区中从 iStart 开始是否还有 iCount 个字节
        private static bool HasBytes(byte[] buffer, int iStart, int iCount)
        {
            // Written as iStart <= Length - iCount so that no addition can overflow. With a
            // 10-byte buffer, start 2 and count 8 pass but count 9 fails; negative values always
            // fail.
            return iStart >= 0 && iCount >= 0 && iStart <= buffer.Length - iCount;
        }

        //解析RAC-340
        private List<clPubEvent> Decode340(byte[] bData,int iNodeNo,int iDataLen)
        {
            //偏移两个字节，0为事件的总长度，1为事件数据的数量
            List<clPubEvent> myPubEvents = new List<clPubEvent>();
            // The loop is a do-while, so a count byte of 0 still decodes one record before the
            // iStep check ends it. iDataLen is compared against offsets in the trimmed buffer, not
            // in bData.
            int iCount = bData[0];
            byte[] buffer = new byte[bData.Length - 1];
            Array.Copy(bData, 1, buffer, 0, bData.Length - 1);
            int iIndex = 0;
            int iStep = 0;
            do
            {
                // Ten bytes cover the fixed part read below: the length, the card-length nibble,
                // the event byte, six time bytes and the flag byte at offset 9.
                if (!HasBytes(buffer, iIndex, 10)) break;
                clPubEvent myPubEvent = new clPubEvent();
                // The high nibble of byte 1 gives the card length in bytes (0 to 15). Byte 2 holds
                // the event code in its low nibble and the sequence number in its high nibble, so
                // 0x52 gives event "02" and sequence "5".
                int iCardLen = buffer[iIndex + 1] / 16; //卡号长度
                int iEventCode = buffer[iIndex + 2] & 0x0f;
                int iSeq = buffer[iIndex + 2] / 16;
                // The six bytes at offsets 3 to 8 are decoded in the RAC340 time format.
                byte[] timeBuffer = new byte[6];
                Array.Copy(buffer, iIndex + 3, timeBuffer, 0, 6);
                DateTime dDate = SDKLibrary.CommunicateTools.ADraromexBase.GetTimeFrom6Bytes(timeBuffer, "RAC340");
                myPubEvent.EventCode = iEventCode.ToString("X2"); //传入的事件代码为2位
                myPubEvent.EventDate = dDate;
                myPubEvent.Seq = iSeq.ToString();
                myPubEvent.ReaderNo = iNodeNo.ToString();
                int iLen = buffer[iIndex + 9];
                // A flag byte of 128 or more marks a hex card. Its bytes start at offset 10 and
                // the hex text is cut to the flag minus 128 characters, so flag 0x88 with 5 card
                // bytes keeps 8 of 10 hex digits.
                if (iLen >= 128)  //卡号是HEX类型
                {
                    iLen -= 128;
                    if (!HasBytes(buffer, iIndex + 10, iCardLen)) break;
                    byte[] bCard = new byte[iCardLen];
                    Array.Copy(buffer, iIndex + 10, bCard, 0, iCardLen);
                    string sCard = CommLibrary.CommMsg.Bytes2HexStr(bCard, false);
                    sCard = sCard.Substring(0, sCard.Length <= iLen ? sCard.Length : iLen);
                    myPubEvent.EventCard = sCard;
                }
                else
                {
                    // Otherwise the card is read as one character per byte, iCardLen bytes
                    // starting at offset 9.
                    if (!HasBytes(buffer, iIndex + 9, iCardLen)) break;
                    string sCard = "";
                    for (int i = 0; i < iCardLen; i++)
                    {
                        sCard += Convert.ToChar(buffer[iIndex + 9 + i]);
                    }
                    myPubEvent.EventCard = sCard;
                }
                myPubEvents.Add(myPubEvent);
                // Byte 0 of each record is its length, not counting itself; a length byte of 0
                // advances by just one byte.
                iIndex += buffer[iIndex] + 1;
                iStep++;
                if (iStep >= iCount) break;
            } while (iIndex < iDataLen);
            return myPubEvents;
        }

        //解析HDE-100
        private List<clPubEvent> DecodeHDE100(byte[] bData, int iNodeNo, int iDataLen)
        {
            List<clPubEvent> myPubEvents = new List<clPubEvent>();
            int iCount = bData[0];
            byte[] buffer = new byte[bData.Length - 1];
            Array.Copy(bData, 1, buffer, 0, bData.Length - 1);
            int iIndex = 0; //偏移两个字节，0为事件的总长度，1为事件数据的数量
            int iStep = 0;
            do
            {
                // Nine bytes cover offsets 0 to 8, the most the IO-input branch reads.
                if (!HasBytes(buffer, iIndex, 9)) break;
                clPubEvent myPubEvent = new clPubEvent();
                int iCardLen = buffer[iIndex + 6] / 16; //卡号长度
                int iEvent = buffer[iIndex + 5];
                // The timestamp is packed into bytes 1 to 4, and the event number sits in byte 5.
                DateTime dDate = SDKLibrary.CommunicateTools.ADraromexBase.GetTimeFrom4Bytes(buffer[iIndex + 1], buffer[iIndex + 2], buffer[iIndex + 3], buffer[iIndex + 4]);
                myPubEvent.EventDate = dDate;
                myPubEvent.ReaderNo = iNodeNo.ToString();
                //显示IO输入事件
                if (iEvent == 0)
                {
                    // Event 0 is an IO input. Its code joins bytes 6, 7 and, if nonzero, 8 as hex,
                    // so 01 02 00 gives "0102" and 01 02 03 gives "010203"; no card is stored.
                    myPubEvent.EventCode = buffer[iIndex + 6].ToString("X2") + buffer[iIndex + 7].ToString("X2") + ((buffer[iIndex + 8] == 0) ? "" : buffer[iIndex + 8].ToString("X2"));
                }
                else
                {
                    myPubEvent.EventCode = iEvent.ToString("X2");
                    // Byte 6 is both the hex flag and, through its high nibble, the card length.
                    // Hex card bytes follow at offset 7.
                    int iLen = buffer[iIndex + 6];
                    if (iLen >= 128)  //卡号是HEX类型
                    {
                        iLen -= 128;
                        if (!HasBytes(buffer, iIndex + 7, iCardLen)) break;
                        byte[] bCard = new byte[iCardLen];
                        Array.Copy(buffer, iIndex + 7, bCard, 0, iCardLen);
                        string sCard = CommLibrary.CommMsg.Bytes2HexStr(bCard, false);
                        sCard = sCard.Substring(0, sCard.Length <= iLen ? sCard.Length : iLen);
                        myPubEvent.EventCard = sCard;
                    }
                    else
                    {
                        string sCard = "";
                        // Character cards start at offset 6 and stop at a zero byte, after 12
                        // characters, or at the end of the buffer, whichever comes first.
                        for (int i = 0; i < 12 && iIndex + 6 + i < buffer.Length; i++)
                        {
                            if (buffer[iIndex + 6 + i] == 0) break;
                            sCard += Convert.ToChar(buffer[iIndex + 6 + i]);
                        }
                        myPubEvent.EventCard = sCard;
                    }
                }
                myPubEvents.Add(myPubEvent);
                // Records are taken to be 18 bytes apart, whatever their first byte says.
                iIndex += 18;
                iStep++;
                if (iStep >= iCount) break;
            } while (iIndex < iDataLen);
            return myPubEvents;
        }

        //解析RAC-940
        private List<clPubEvent> Decode940(byte[] bData, int iNodeNo, int iDataLen)
        {
            List<clPubEvent> myPubEvents = new List<clPubEvent>();
            int iCount = bData[0];
            byte[] buffer = new byte[bData.Length - 1];
            Array.Copy(bData, 1, buffer, 0, bData.Length - 1);
            int iIndex = 0;
            int iStep = 0;
            do
            {
                if (!HasBytes(buffer, iIndex, 9)) break;
                clPubEvent myPubEvent = new clPubEvent();
                int iCardLen = buffer[iIndex + 1] / 16; //卡号长度
                int iEvent = buffer[iIndex + 2];
                byte[] timeBuffer = new byte[6];
                // Only four of the six slots are filled; the timestamp is the four bytes at
                // offsets 3 to 6.
                Array.Copy(buffer, iIndex + 3, timeBuffer, 0, 4);
                DateTime dDate = SDKLibrary.CommunicateTools.ADraromexBase.GetTimeFrom4Bytes(timeBuffer[0], timeBuffer[1], timeBuffer[2], timeBuffer[3]);
                myPubEvent.EventCode = iEvent.ToString("X2");
                myPubEvent.EventDate = dDate;
                myPubEvent.Seq = "";
                // Bit 3 of byte 1 selects an input record. Its code is bytes 7 and 8 in hex, no
                // card is read, and the reader number is bit 1 alone, "0" or "1".
                if ((buffer[iIndex + 1] & 8) == 0x08)
                {
                    myPubEvent.EventCode = buffer[iIndex + 7].ToString("X2") + buffer[iIndex + 8].ToString("X2");
                    myPubEvent.EventCard = "";
                    myPubEvent.ReaderNo = Convert.ToString((buffer[iIndex + 1] & 2) >> 1);
                    myPubEvent.EventShift = "";
                    myPubEvent.IsKey = "0";
                    myPubEvent.IsCompress = "0";
                }
                else
                {
                    myPubEvent.ReaderNo = iNodeNo.ToString();
                    myPubEvent.EventShift = buffer[iIndex + 7].ToString("X2");
                    // For card records, byte 1 is a bit field: bit 0 is the key flag, bit 1
                    // in/out, bit 2 compressed, and the high nibble the card length.
                    myPubEvent.IsKey = Convert.ToString(buffer[iIndex + 1] & 1);
                    myPubEvent.InOut = Convert.ToString((buffer[iIndex + 1] & 2) >> 1);
                    myPubEvent.ReaderNo = Convert.ToString((buffer[iIndex + 1] & 2) >> 1);
                    // The reader number ends up as bit 1 plus one in four digits, so bit 1 clear
                    // gives "0001" and set gives "0002".
                    myPubEvent.ReaderNo = (Convert.ToInt16(myPubEvent.ReaderNo) + 1).ToString("0000");
                    myPubEvent.IsCompress = Convert.ToString((buffer[iIndex + 1] & 4) >> 2);
                    // Byte 7 is the shift and byte 8 the card flag. Hex cards start at offset 9,
                    // character cards at offset 8.
                    int iLen = buffer[iIndex + 8];
                    if (iLen >= 128)  //卡号是HEX类型
                    {
                        iLen -= 128;
                        if (!HasBytes(buffer, iIndex + 9, iCardLen)) break;
                        byte[] bCard = new byte[iCardLen];
                        Array.Copy(buffer, iIndex + 9, bCard, 0, iCardLen);
                        string sCard = CommLibrary.CommMsg.Bytes2HexStr(bCard, false);
                        sCard = sCard.Substring(0, sCard.Length <= iLen ? sCard.Length : iLen);
                        myPubEvent.EventCard = sCard;
                    }
                    else
                    {
                        if (!HasBytes(buffer, iIndex + 8, iCardLen)) break;
                        string sCard = "";
                        for (int i = 0; i < iCardLen; i++)
                        {
                            sCard += Convert.ToChar(buffer[iIndex + 8 + i]);
                        }
                        myPubEvent.EventCard = sCard;
                    }
                }
                myPubEvents.Add(myPubEvent);
                iIndex += buffer[iIndex] + 1;
                iStep++;
                if (iStep >= iCount) break;
            } while (iIndex < iDataLen);
            return myPubEvents;
        }

        //解析RAC-2000
        private List<clPubEvent> Decode2000(byte[] bData, int iNodeNo, int iDataLen)
        {
            List<clPubEvent> myPubEvents = new List<clPubEvent>();
            int iCount = bData[0];
            byte[] buffer = new byte[bData.Length - 1];
            Array.Copy(bData, 1, buffer, 0, bData.Length - 1);
            int iIndex = 0;
            int iStep = 0;
            do
            {
                if (!HasBytes(buffer, iIndex, 8)) break;
                clPubEvent myPubEvent = new clPubEvent();
                int iCardLen = buffer[iIndex + 1] / 16; //卡号长度
                int iEvent = buffer[iIndex + 2];
                int iEvent8 = buffer[iIndex + 1] & 8;
                // Bit-3 records read bytes 7 and 8 for the code, so they need nine bytes instead
                // of eight.
                if (iEvent8 == 0x08 && !HasBytes(buffer, iIndex, 9)) break;
                byte[] timeBuffer = new byte[6];
                Array.Copy(buffer, iIndex + 3, timeBuffer, 0, 4);
                DateTime dDate = SDKLibrary.CommunicateTools.ADraromexBase.GetTimeFrom4Bytes(timeBuffer[0], timeBuffer[1], timeBuffer[2], timeBuffer[3]);
                if (iEvent8 == 0x08)
                {
                    myPubEvent.EventCode = buffer[iIndex + 7].ToString("X2") + buffer[iIndex + 8].ToString("X2");
                }
                else
                {
                    myPubEvent.EventCode = iEvent.ToString("X2");
                }
                myPubEvent.EventDate = dDate;
                myPubEvent.Seq = "";
                // Bits 1 and 2 of byte 1 give reader 1 to 4. For example, 0x16 masks to 6, shifts
                // to 3 and becomes "4". In/out uses bit 1 alone.
                myPubEvent.ReaderNo = (((buffer[iIndex + 1] & 6) >> 1) + 1).ToString();
                myPubEvent.EventShift = "0";
                myPubEvent.IsKey = Convert.ToString(buffer[iIndex + 1] & 1);
                myPubEvent.InOut = Convert.ToString((buffer[iIndex + 1] & 2) >> 1);
                myPubEvent.IsCompress = "";
                // Card parsing runs for every record, so a bit-3 record whose card would overrun
                // the buffer still ends the loop; its card text is cleared only afterwards.
                int iLen = buffer[iIndex + 7];
                if (iLen >= 128)  //卡号是HEX类型
                {
                    iLen -= 128;
                    if (!HasBytes(buffer, iIndex + 8, iCardLen)) break;
                    byte[] bCard = new byte[iCardLen];
                    Array.Copy(buffer, iIndex + 8, bCard, 0, iCardLen);
                    string sCard = CommLibrary.CommMsg.Bytes2HexStr(bCard, false);
                    // The hex text is cut to the shorter of its own length and the flag minus 128,
                    // the same result as the other decoders with the comparison reversed.
                    sCard = sCard.Substring(0, sCard.Length >= iLen ? iLen : sCard.Length);
                    myPubEvent.EventCard = sCard;
                }
                else
                {
                    if (!HasBytes(buffer, iIndex + 7, iCardLen)) break;
                    string sCard = "";
                    for (int i = 0; i < iCardLen; i++)
                    {
                        sCard += Convert.ToChar(buffer[iIndex + 7 + i]);
                    }
                    myPubEvent.EventCard = sCard;
                }
                if (iEvent8 == 0x08) myPubEvent.EventCard = "";
                myPubEvents.Add(myPubEvent);
                iIndex += buffer[iIndex] + 1;
                iStep++;
                if (iStep >= iCount) break;
            } while (iIndex < iDataLen);
            return myPubEvents;
        }

        //解析RAC-2000G
        private List<clPubEvent> Decode2000G(byte[] bData, int iNodeNo, int iDataLen)
        {
            List<clPubEvent> myPubEvents = new List<clPubEvent>();
            int iCount = bData[0];
            byte[] buffer = new byte[bData.Length - 1];
            Array.Copy(bData, 1, buffer, 0, bData.Length - 1);
            int iIndex = 0;
            int iStep = 0;
            do
            {
                // Only seven bytes are required up front, because here the card starts at offset 7
                // with no flag byte.
                if (!HasBytes(buffer, iIndex, 7)) break;
                clPubEvent myPubEvent = new clPubEvent();
                int iCardLen = buffer[iIndex + 1] / 16; //卡号长度
                int iEvent = buffer[iIndex + 2];
                int iEvent8 = buffer[iIndex + 1] & 8;
                if (iEvent8 == 0x08 && !HasBytes(buffer, iIndex, 9)) break;
                byte[] timeBuffer = new byte[6];
                Array.Copy(buffer, iIndex + 3, timeBuffer, 0, 4);
                DateTime dDate = SDKLibrary.CommunicateTools.ADraromexBase.GetTimeFrom4Bytes(timeBuffer[0], timeBuffer[1], timeBuffer[2], timeBuffer[3]);
                if (iEvent8 == 0x08)
                {
                    myPubEvent.EventCode = buffer[iIndex + 7].ToString("X2") + buffer[iIndex + 8].ToString("X2");
                }
                else
                {
                    myPubEvent.EventCode = iEvent.ToString("X2");
                }
                myPubEvent.EventDate = dDate;
                myPubEvent.Seq = "";
                myPubEvent.ReaderNo = (((buffer[iIndex + 1] & 6) >> 1) + 1).ToString();
                myPubEvent.EventShift = "0";
                myPubEvent.IsKey = Convert.ToString(buffer[iIndex + 1] & 1);
                myPubEvent.InOut = Convert.ToString((buffer[iIndex + 1] & 2) >> 1);
                myPubEvent.IsCompress = "";
                // The card is always read as hex, at most 5 bytes, and the text is cut before its
                // first 'F'. A card whose hex text is 12345FFFFF becomes "12345".
                byte[] bCard = new byte[(iCardLen > 5) ? (5) : iCardLen];
                if (!HasBytes(buffer, iIndex + 7, bCard.Length)) break;
                Array.Copy(buffer, iIndex + 7, bCard, 0, (iCardLen > 5) ? (5) : iCardLen);
                string sCard = CommLibrary.CommMsg.Bytes2HexStr(bCard, false);
                sCard = sCard.Substring(0, (sCard.IndexOf('F') >= 0) ? (sCard.IndexOf('F')) : sCard.Length);
                myPubEvent.EventCard = sCard;
                if (iEvent8 == 0x08) myPubEvent.EventCard = "";
                myPubEvents.Add(myPubEvent);
                iIndex += buffer[iIndex] + 1;
                iStep++;
                if (iStep >= iCount) break;
            } while (iIndex < iDataLen);
            return myPubEvents;
        }

        //解析RAC-2400
        private List<clPubEvent> Decode2400(byte[] bData, int iNodeNo, int iDataLen)
        {            
            List<clPubEvent> myPubEvents = new List<clPubEvent>();
            int iCount = bData[0];
            byte[] buffer = new byte[bData.Length - 1];
            Array.Copy(bData, 1, buffer, 0, bData.Length - 1);
            int iIndex = 0;
            int iStep = 0;
            do
            {
                // Same layout as the RAC-940 card record, but with no input-record branch and with
                // the node number as the reader.
                if (!HasBytes(buffer, iIndex, 9)) break;
                clPubEvent myPubEvent = new clPubEvent();
                int iCardLen = buffer[iIndex + 1] / 16; //卡号长度
                int iEvent = buffer[iIndex + 2];
                byte[] timeBuffer = new byte[6];
                Array.Copy(buffer, iIndex + 3, timeBuffer, 0, 4);
                DateTime dDate = SDKLibrary.CommunicateTools.ADraromexBase.GetTimeFrom4Bytes(timeBuffer[0], timeBuffer[1], timeBuffer[2], timeBuffer[3]);
                myPubEvent.EventCode = iEvent.ToString("X2");
                myPubEvent.EventDate = dDate;
                myPubEvent.Seq = "";
                myPubEvent.ReaderNo = iNodeNo.ToString();
                myPubEvent.EventShift = buffer[iIndex + 7].ToString("X2");
                myPubEvent.IsKey = Convert.ToString(buffer[iIndex + 1] & 1);
                myPubEvent.InOut = Convert.ToString((buffer[iIndex + 1] & 2) >> 1);
                myPubEvent.IsCompress = Convert.ToString((buffer[iIndex + 1] & 4) >> 2);
                int iLen = buffer[iIndex + 8];
                if (iLen >= 128)  //卡号是HEX类型
                {
                    iLen -= 128;
                    if (!HasBytes(buffer, iIndex + 9, iCardLen)) break;
                    byte[] bCard = new byte[iCardLen];
                    Array.Copy(buffer, iIndex + 9, bCard, 0, iCardLen);
                    string sCard = CommLibrary.CommMsg.Bytes2HexStr(bCard, false);
                    sCard = sCard.Substring(0, sCard.Length <= iLen ? sCard.Length : iLen);
                    myPubEvent.EventCard = sCard;
                }
                else
                {
                    if (!HasBytes(buffer, iIndex + 8, iCardLen)) break;
                    string sCard = "";
                    for (int i = 0; i < iCardLen; i++)
                    {
                        sCard += Convert.ToChar(buffer[iIndex + 8 + i]);
                    }
                    myPubEvent.EventCard = sCard;
                }
                myPubEvents.Add(myPubEvent);
                iIndex += buffer[iIndex] + 1;
                iStep++;
                if (iStep >= iCount) break;
            } while (iIndex < iDataLen);
            return myPubEvents;
        }

        //解析RAC-4600
        private List<clPubEvent> Decode4600(byte[] bData, int iNodeNo, int iDataLen)
        {
            List<clPubEvent> myPubEvents = new List<clPubEvent>();
            int iCount = bData[0];
            byte[] buffer = new byte[bData.Length - 1];
            Array.Copy(bData, 1, buffer, 0, bData.Length - 1);
            int iIndex = 0;
            int iStep = 0;
            do
            {
                if (!HasBytes(buffer, iIndex, 8)) break;
                clPubEvent myPubEvent = new clPubEvent();
                // Byte 0 serves both as the card length and as the stride to the next record.
                int iCardLen = buffer[iIndex];//卡长度 5:Byte;13:Unicode;15:HEX
                // Bit 5 of byte 1 marks a record whose code is bytes 7 and 8 in hex and whose card
                // is cleared; such records need nine bytes.
                int iEvent = buffer[iIndex + 1] & 0x20;
                if (iEvent == 0x20 && !HasBytes(buffer, iIndex, 9)) break;
                int iEvent2 = buffer[iIndex + 2]; //事件号
                byte[] timeBuffer = new byte[6];
                Array.Copy(buffer, iIndex + 3, timeBuffer, 0, 4);
                DateTime dDate = SDKLibrary.CommunicateTools.ADraromexBase.GetTimeFrom4Bytes(timeBuffer[0], timeBuffer[1], timeBuffer[2], timeBuffer[3]);
                if (iEvent == 0x20)
                {
                    myPubEvent.EventCode = buffer[iIndex + 7].ToString("X2") + buffer[iIndex + 8].ToString("X2");
                }
                else
                {
                    myPubEvent.EventCode = iEvent2.ToString("X2");
                }
                myPubEvent.EventDate = dDate;
                myPubEvent.Seq = "";
                //Bit0~2:door index;Bit3:请求类型;Bit4~5读头0类型Wiegand 26,Wiegand 34;Bit 6: 1:open by key;0:auto-open;Bit7: 电锁开关
                myPubEvent.ReaderNo = (buffer[iIndex + 1] & 0x07).ToString();
                myPubEvent.EventShift = "0";
                myPubEvent.IsKey = Convert.ToString((buffer[iIndex + 1] & 0x40) >> 6);
                myPubEvent.InOut = (Convert.ToInt16(myPubEvent.ReaderNo) % 2 == 1) ? "1" : "0";
                myPubEvent.IsCompress = "";
                // Byte 7 is the card flag; hex cards start at offset 8. Character cards begin at
                // offset 7 itself and stop at a zero byte, after iCardLen characters, or at the
                // buffer end.
                int iLen = buffer[iIndex + 7];
                if (iLen >= 128)  //卡号是HEX类型
                {
                    iLen -= 128;
                    if (!HasBytes(buffer, iIndex + 8, iCardLen)) break;
                    byte[] bCard = new byte[iCardLen];
                    Array.Copy(buffer, iIndex + 8, bCard, 0, iCardLen);
                    string sCard = CommLibrary.CommMsg.Bytes2HexStr(bCard, false);
                    sCard = sCard.Substring(0, (sCard.Length >= iLen) ? (iLen) : sCard.Length);
                    myPubEvent.EventCard = sCard;
                }
                else
                {
                    string sCard = "";
                    for (int i = 0; i < iCardLen && iIndex + 7 + i < buffer.Length; i++)
                    {
                        if (buffer[iIndex + 7 + i] == 0) break;
                        sCard += Convert.ToChar(buffer[iIndex + 7 + i]);
                    }
                    myPubEvent.EventCard = sCard;
                }
                // Bit-5 records keep no card, but a hex card that overruns the buffer has already
                // ended the loop before this line.
                if (iEvent == 0x20) myPubEvent.EventCard = "";
                myPubEvents.Add(myPubEvent);
                iIndex += buffer[iIndex] + 1;
                iStep++;
                if (iStep >= iCount) break;
            } while (iIndex < iDataLen);
            return myPubEvents;
        }
    }
}
