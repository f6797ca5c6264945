/*
 * Decodes a 16-byte device version record into version numbers, a BCD-coded date and card, swipe
 * and door counts, and formats them as a multi-line text report. The constructor does all parsing
 * at once, using BCD2DEC for the date bytes; toString only reads the stored fields, so later
 * property changes show in its output.
 */
using System;

namespace SDKLibrary
{
    public class GcuVersion
    {
        private int _versionType = 0x00;
        private int _mainVer = 0x00;
        private int _subVer = 0x00;
        private int _beta = 0x00;
        private int _year = 0x00;
        private int _month = 0x00;
        private int _day = 0x00;
        private int _cardCount = 0x00;
        private int _swipCount = 0x00;
        private int _doorCount = 0x00;


        //增加成员变量的构造，参数必须为16byte.
        public GcuVersion(byte[] inBa)
        {
            // Byte positions are fixed: 0 to 3 are version fields, 4 to 6 the date and 15 the door
            // count; an array shorter than 16 bytes throws IndexOutOfRangeException.
            _versionType = inBa[0];
            _mainVer = inBa[1];
            _subVer = inBa[2];
            _beta = inBa[3];
            // Date bytes are packed BCD, so 0x12 decodes to 12, not 18.
            _year = BCD2DEC(inBa[4]);
            _month = BCD2DEC(inBa[5]);
            _day = BCD2DEC(inBa[6]);
            _cardCount = inBa[7] + (inBa[8] << 8) + (inBa[9] << 16) + (inBa[10]);
            _swipCount = inBa[11] + (inBa[12] << 8) + (inBa[13] << 16) + (inBa[14]);
            _doorCount = inBa[15];
        }

        //重新定义字符串输出方式，输出Gcu版本信息.
        public string toString()
        {
            string outStr = "Access System\n";
            // The year is printed as 2000 plus the stored two-digit value, padded to four digits;
            // month and day are padded to two.
            outStr += String.Format("Version:{0}.{1} Bate {2} Date {3:D4}/{4:D2}/{5:D2}", _mainVer, _subVer, _beta, 2000 + _year, _month, _day) +'\n';

            outStr += String.Format("Door:{0}", _doorCount)+'\n';
            outStr += "CardCount:" + Convert.ToString(_cardCount)+'\n';
            outStr += "SwipCount:" + Convert.ToString(_swipCount) + '\n';
            return outStr;
        }

        /// <summary>
        /// Gcu装置版本属性表，可根据需要修改
        /// </summary>
        public int VersionType {
            get { return _versionType; }
            set { _versionType = value; }
        }

        public int MainVer {
            get { return _mainVer; }
            set { _mainVer = value; }
        }

        public int SubVer {
            get { return _subVer; }
            set { _subVer = value; }
        }

        public int Beta {
            get { return _beta; }
            set { _beta = value; }
        }

        public int Year {
            get { return _year; }
            set { _year = value; }
        }

        public int Month {
            get { return _month; }
            set { _month = value; }
        }

        public int Day {
            get { return _day; }
            set { _day = value; }
        }


        public int CardCount {
            get { return _cardCount; }
            set { _cardCount = value; }
        }

        public int SwipCount {
            get { return _swipCount; }
            set { _swipCount = value; }
        }

        public int DoorCount {
            get { return _doorCount; }
            set { _doorCount = value; }
        }


        public static int BCD2DEC(int x)
        {
            // The high nibble gives tens and the low nibble units, so 0x47 gives 4*10+7 = 47;
            // nibbles above 9 are not rejected, so 0x1A gives 20.
            return ((x & 0xf0) >> 4) * 10 + (x & 0x0f);
        }
    }
}
