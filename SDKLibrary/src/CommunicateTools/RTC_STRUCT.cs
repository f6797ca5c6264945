/*
 * Holds a real-time-clock reading as eight one-byte fields, so the struct occupies eight bytes.
 */
namespace SDKLibrary.CommunicateTools {
    internal struct RTC_STRUCT {
        public byte Years;
        public byte Months;
        public byte Days;
        public byte Date;
        public byte Hours;
        public byte Minutes;
        public byte Seconds;
        public byte reserve;

    }
}
