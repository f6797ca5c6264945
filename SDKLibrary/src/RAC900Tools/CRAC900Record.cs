/*
 * Builds one event record from a raw buffer of at least 24 bytes, reading the event code, a
 * six-byte timestamp and the shift. Depending on the event code it then reads either a card and
 * site number or an address, each as a big-endian 16-bit value. A null or shorter buffer leaves
 * the defaults set in Initialize. CardID and ToString format those fields for display, choosing
 * card or address output by the same event codes the parser uses.
 */
using System;

namespace SDKLibrary.RAC900Tools

{
    public class CRAC900Record
    {
        private int mEvent;
        private DateTime mTime;
        private int mAddr;
        private int mShift;
        private int mSite;
        private int mCard;

        public int Event
        {
            get { return mEvent;}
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

        public string CardID
        {
            // The site fills the high 16 bits and the card the low 16, printed as ten decimal
            // digits. For example, site 1 and card 2 give 65538, shown as 0000065538.
            get { return ((UInt32)((mSite << 16 & 0xffff0000) + (mCard & 0xffff))).ToString("D10"); }
        }

        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("Time:").Append(mTime.ToString("MM/dd HH:mm:ss")).Append(", ");
            builder.Append("Event:").Append(mEvent.ToString("X")).Append(", ");
            builder.Append("Shift:").Append(mShift.ToString()).Append(", ");
            if (mEvent == 0x03)
                builder.Append("Card ID:").Append(CardID);
            else if (mEvent == 0x0b)
                builder.Append("Address:").Append(mAddr.ToString("D5"));
            else
                builder.Append("Unknow").Append(mAddr.ToString("D5"));
            return builder.ToString();
        }

        public CRAC900Record()
        {
            Initialize(null);
        }

        public CRAC900Record(byte[] inBuffer)
        {
            Initialize(inBuffer);
        }

        private void Initialize(byte[] inBuffer)
        {
            // These defaults apply to both constructors and remain in place whenever the buffer is
            // null or too short.
            mEvent = 0x03;
            mTime = new DateTime(2000, 1, 1, 0, 0, 0);
            mAddr = 0x3ff; mShift = 0;
            mSite = 0; mCard = 0;
            if (inBuffer == null || inBuffer.Length < 24) return;
            mEvent = inBuffer[3];
            // The time is taken from bytes 5 to 7 and 9 to 11; byte 8 is not read.
            mTime = FenrimexTools.CFenrimexDevice.GetTimeFrom6Bytes(inBuffer[5], inBuffer[6], inBuffer[7],
                inBuffer[9], inBuffer[10], inBuffer[11]);
            mShift = inBuffer[15];
            if (mEvent == 0x03)
            {
                // Card and site are big-endian: bytes 13 and 14 with 0x12 and 0x34 give card
                // 0x1234.
                mCard = inBuffer[13];
                mCard = (mCard << 8) + inBuffer[14];
                mSite = inBuffer[19];
                mSite = (mSite << 8) + inBuffer[20];
            }
            else if (mEvent == 0x0b)
            {
                mAddr = inBuffer[13];
                mAddr = (mAddr << 8) + inBuffer[14];
            }
            else
            {
                mAddr = inBuffer[13];
                mAddr = (mAddr << 8) + inBuffer[14];
                mSite = inBuffer[19];
                mSite = (mSite << 8) + inBuffer[20];
                // The trailing card value needs byte 24, so it is read only from buffers of 25
                // bytes or more.
                if (inBuffer.Length > 24)
                {
                    mCard = inBuffer[23];
                    mCard = (mCard << 8) + inBuffer[24];
                }
            }
        }
    }
}
