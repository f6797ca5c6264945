/*
 * Holds one polled event decoded from a device reply frame. Initialize sets defaults and then,
 * only for buffers of at least 24 bytes, reads the event type (byte 3), the time (bytes 5–11 via
 * CFenrimexDevice.GetTimeFrom6Bytes) and the shift (byte 15). Which other fields it fills depends
 * on the event type. ToString chooses what to print by the same event types.
 */
using System;
using System.Text;

namespace SDKLibrary.FenrimexTools
{
    public class CFenrimexRecord
    {
        #region == 內部資料成員 ==

        private int mEvent;
        private DateTime mTime;
        private int mAddr;
        private int mShift;
        private int mSite;
        private int mCard;

        #endregion

        #region == 外部資料界面 ==

        public int Event
        {
            get { return mEvent; }
            set { mEvent = value; }
        }

        public DateTime Time
        {
            get { return mTime; }
            set { mTime = value; }
        }

        public int Addr
        {
            get { return mAddr; }
            set { mAddr = value; }
        }

        public int Shift
        {
            get { return mShift; }
            set { mShift = value; }
        }

        public int Site
        {
            get { return mSite; }
            set { mSite = value; }
        }

        public int Card
        {
            get { return mCard; }
            set { mCard = value; }
        }

        /// <summary>
        /// Site forms the upper 16 bits and card the lower 16 bits. For example, site 1 and card 2
        /// give 65538, shown as "0000065538".
        /// </summary>
        public string CardID
        {
            get { return ((UInt32)(((mSite << 16) & 0xFFFF0000) + (mCard & 0xFFFF))).ToString("D10"); }
        }
        #endregion

        #region == 類別轉寫方法 ==

        public override string ToString()
        {
            StringBuilder tmpSB = new StringBuilder();
            tmpSB.Append("Time:").Append(mTime.ToString("MM/dd HH:mm:ss")).Append(", ");
            tmpSB.Append("Event:").Append(mEvent.ToString("X")).Append(", ");
            tmpSB.Append("Shift:").Append(mShift.ToString()).Append(", ");
            // Event 3 prints the combined card ID and event 11 the five-digit address; any other
            // type prints the address after the "Unknow" label. The event itself is shown in hex,
            // so 11 prints as "B".
            if (mEvent == 3)
                tmpSB.Append("Card ID:").Append(CardID);
            else if (mEvent == 11)
                tmpSB.Append("Address:").Append(mAddr.ToString("D5"));
            else
                tmpSB.Append("Unknow").Append(mAddr.ToString("D5"));
            return tmpSB.ToString();
        }
        #endregion

        #region == 建構與解構 ==

        public CFenrimexRecord()
        {
            Initialize(null);
        }

        public CFenrimexRecord(Byte[] inBuffer)
        {
            Initialize(inBuffer);
        }

        private void Initialize(Byte[] inBuffer)
        {
            // These defaults stay in place for the parameterless constructor and for any buffer
            // shorter than 24 bytes.
            mEvent = 3;
            mTime = new DateTime(2000, 1, 1, 0, 0, 0);
            mAddr = 1023;
            mShift = 0;
            mSite = 0;
            mCard = 0;

            if ((inBuffer == null) || (inBuffer.Length < 24))
                return;

            mEvent = inBuffer[3];
            mTime = CFenrimexDevice.GetTimeFrom6Bytes(inBuffer[5], inBuffer[6], inBuffer[7],
                inBuffer[9], inBuffer[10], inBuffer[11]);
            mShift = inBuffer[15];

            // Card and site numbers are big-endian byte pairs: bytes 13–14 hold the card and bytes
            // 19–20 the site. For example, 0x01 and 0x02 at bytes 13–14 give card 258.
            if (mEvent == 3)
            {
                mCard = inBuffer[13];
                mCard = mCard << 8;
                mCard += inBuffer[14];
                mSite = inBuffer[19];
                mSite = mSite << 8;
                mSite += inBuffer[20];
            }
            else if (mEvent == 11)
            {
                mAddr = inBuffer[13];
                mAddr = mAddr << 8;
                mAddr += inBuffer[14];
            }
            else
            {
                mAddr = inBuffer[13];
                mAddr = mAddr << 8;
                mAddr += inBuffer[14];

                mSite = inBuffer[19];
                mSite = mSite << 8;
                mSite += inBuffer[20];

                // The card pair at bytes 23–24 is read only when the buffer has more than 24
                // bytes, because index 24 needs a 25th byte.
                if (inBuffer.Length > 24)
                {
                    mCard = inBuffer[23];
                    mCard = mCard << 8;
                    mCard += inBuffer[24];
                }
            }


        }
        #endregion
    }
}
