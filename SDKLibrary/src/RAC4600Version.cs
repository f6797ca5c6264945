/*
 * Decodes a device version record from a byte array into integer fields, exposes them as
 * read-write properties, and formats a localized two-line summary. The constructor reads fixed
 * offsets once. Setters change only the stored ints, and toString reads them again on each call.
 */
using System.Windows.Forms;

namespace SDKLibrary
{
    public class RAC4600Version
    {
        int _versionType = 0;
        int _mainVer = 0;
        int _subVer = 0;
        int _beta = 0;
        int _year = 0;
        int _month = 0;
        int _day = 0;
        int _cardCount = 0;
        int _swipCount = 0;
        int _doorCount = 0;
        int _deviceinfo = 0;

        /// <summary>
        /// Needs at least 17 bytes (indexes 0 to 16), or array indexing throws. Bytes 4 to 6 are
        /// packed BCD and pass through BCD2DEC; the other bytes are taken as raw values.
        /// </summary>
        public RAC4600Version(byte[] inBa)
        {
            _versionType = inBa[0];
            _mainVer = inBa[1];
            _subVer = inBa[2];
            _beta = inBa[3];
            _year = BCD2DEC(inBa[4]);
            _month = BCD2DEC(inBa[5]);
            _day = BCD2DEC(inBa[6]);
            // Bytes 7 to 10 and bytes 11 to 14 each feed one count, with the second and third byte
            // of each group shifted left by 8 and 16 bits.
            _cardCount = inBa[7] + (inBa[8] << 8) + (inBa[9] << 16) + inBa[10];
            _swipCount = inBa[11] + (inBa[12] << 8) + (inBa[13] << 16) + inBa[14];
            _doorCount = inBa[15];
            _deviceinfo = inBa[16];
        }

        /// <summary>
        /// Line one joins localized labels with main.sub version and the date, with the year
        /// rebuilt as 2000 plus the stored value; year 25, month 3, day 7 gives 2025/03/07. Line
        /// two fills the localized RACVersion2 pattern with the card and swipe counts and an empty
        /// third argument.
        /// </summary>
        public string toString()
        {
            string strTemp = "";

            strTemp += string.Format(CommLibrary.CommMsg.GetTextSTRINGS("012") + "{0}.{1}  \n" + CommLibrary.CommMsg.GetTextSTRINGS("013") + " {3:D4}/{4:D2}/{5:D2}", 
				_mainVer,
				_subVer,
				_beta,
				2000+ _year ,
				_month,
				 _day) + '\n';
            strTemp += string.Format(CommLibrary.CommMsg.GetTextFormsUI("RACVersion2"),
				_cardCount.ToString(),
				_swipCount.ToString(), "") + '\n';
            return strTemp;
        }
        public int VersionType
        {
            get { return _versionType; }
            set { _versionType = value; }
        }
        public int MainVer
        {
            get { return _mainVer; }
            set { _mainVer = value; }
        }
        public int SubVer
        {
            get { return _subVer; }
            set { _subVer = value; }
        }
        public int Beta
        {
            get { return _beta; }
            set { _beta = value; }
        }
        public int Year
        {
            get { return _year; }
            set { _year = value; }
        }
        public int Month
        {
            get { return _month; }
            set { _month = value; }
        }
        public int Day
        {
            get { return _day; }
            set { _day = value; }
        }
        public int CardCount
        {
            get { return _cardCount; }
            set { _cardCount = value; }
        }
        public int SwipCount
        {
            get { return _swipCount; }
            set { _swipCount = value; }
        }
        public int DoorCount
        {
            get { return _doorCount; }
            set { _doorCount = value; }
        }
        public int Deviceinfo
        {
            get { return _deviceinfo; }
            set { _deviceinfo = value; }
        }
        /// <summary>
        /// Turns one packed-BCD byte into a decimal from its high and low nibbles; 0x25 gives
        /// 2*10+5 = 25. The masks drop any bits above the low byte.
        /// </summary>
        public static int BCD2DEC(int x)
        {
            return ((x & 0xf0) >> 4) * 10 + (x & 0x0f);
        }
    }
}
