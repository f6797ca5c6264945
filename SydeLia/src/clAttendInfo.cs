/*
 * Holds the configured times and the recorded results for one attendance shift that can have two
 * sessions, class1 and class2. It also keeps status strings, flex, late and early limits, and
 * overtime figures. Almost every member is a plain get/set pair over a private field with no
 * checks, so callers fill the object in directly. docheckclass2 derives the read-only
 * Bisclass2active flag from the class1 and class2 duty times, so it has to be called after those
 * times are set and again whenever they change. The two conversion helpers snap a DateTime to the
 * first or last second of its minute.
 */
using System;

namespace SydeLia
{
    /// <summary>
    /// DateTime fields that are never assigned keep default(DateTime), which is DateTime.MinValue,
    /// and docheckclass2 reads that value as a class2 start time that has not been set.
    /// </summary>
    class clAttendInfo
    {
        private string _attclassno;
        private DateTime _dtbegintime;
        private DateTime _dtclass1dutyon;
        private DateTime _dtclass1dutyoff;
        private DateTime _dtclass1midon;
        private DateTime _dtclass1midoff;
        private DateTime _dtclass1midtime;
        private DateTime _dtclass1swipon;
        private DateTime _dtclass1swipoff;
        private DateTime _dtclass1midswipon;
        private DateTime _dtclass1midswipoff;
        private DateTime _dtclass1endtime;
        private DateTime _dtclass2begintime;
        private DateTime _dtclass2dutyon;
        private DateTime _dtclass2dutyoff;
        private DateTime _dtclass2midtime;
        private DateTime _dtclass2swipon;
        private DateTime _dtclass2swipoff;
        private DateTime _dtendtime;
        private bool _bisflex;
        private bool _bisovernight;
        private DateTime _dtclass1latestart;
        private DateTime _dtclass1lateend;
        private DateTime _dtclass2latestart;
        private DateTime _dtclass2lateend;
        private DateTime _dtclass1early;
        private DateTime _dtclass2early;
        private string _sclass1dutyonstatus;
        private string _sclass1dutyoffstatus;
        private string _sclass2dutyonstatus;
        private string _sclass2dutyoffstatus;
        private DateTime _dtclass1flexstop;
        private int _ibeginmins;
        private int _iearlymins;
        private int _iflexmins;
        private bool _isshift2;
        private short _ihourMidReset;
        private DateTime _dtOTstarttime;
        private DateTime _dtOTendtime;
        private decimal _dOTHours;
        private bool _bisclass2active;
        public string Attclassno { get => _attclassno; set => _attclassno = value; }
        public DateTime Dtbegintime { get => _dtbegintime; set => _dtbegintime = value; }
        public DateTime Dtclass1dutyon { get => _dtclass1dutyon; set => _dtclass1dutyon = value; }
        public DateTime Dtclass1dutyoff { get => _dtclass1dutyoff; set => _dtclass1dutyoff = value; }
        public DateTime Dtclass1midon { get => _dtclass1midon; set => _dtclass1midon = value; }
        public DateTime Dtclass1midoff { get => _dtclass1midoff; set => _dtclass1midoff = value; }
        public DateTime Dtclass1midtime { get => _dtclass1midtime; set => _dtclass1midtime = value; }
        public DateTime Dtclass1swipon { get => _dtclass1swipon; set => _dtclass1swipon = value; }
        public DateTime Dtclass1swipoff { get => _dtclass1swipoff; set => _dtclass1swipoff = value; }
        public DateTime Dtclass1midswipon { get => _dtclass1midswipon; set => _dtclass1midswipon = value; }
        public DateTime Dtclass1midswipoff { get => _dtclass1midswipoff; set => _dtclass1midswipoff = value; }
        public DateTime Dtclass1endtime { get => _dtclass1endtime; set => _dtclass1endtime = value; }
        public DateTime Dtclass2begintime { get => _dtclass2begintime; set => _dtclass2begintime = value; }
        public DateTime Dtclass2dutyon { get => _dtclass2dutyon; set => _dtclass2dutyon = value; }
        public DateTime Dtclass2dutyoff { get => _dtclass2dutyoff; set => _dtclass2dutyoff = value; }
        public DateTime Dtclass2midtime { get => _dtclass2midtime; set => _dtclass2midtime = value; }
        public DateTime Dtclass2swipon { get => _dtclass2swipon; set => _dtclass2swipon = value; }
        public DateTime Dtclass2swipoff { get => _dtclass2swipoff; set => _dtclass2swipoff = value; }
        public DateTime Dtendtime { get => _dtendtime; set => _dtendtime = value; }
        public bool Bisflex { get => _bisflex; set => _bisflex = value; }
        public bool Bisovernight { get => _bisovernight; set => _bisovernight = value; }
        public DateTime Dtclass1latestart { get => _dtclass1latestart; set => _dtclass1latestart = value; }
        public DateTime Dtclass1lateend { get => _dtclass1lateend; set => _dtclass1lateend = value; }
        public DateTime Dtclass2latestart { get => _dtclass2latestart; set => _dtclass2latestart = value; }
        public DateTime Dtclass2lateend { get => _dtclass2lateend; set => _dtclass2lateend = value; }
        public DateTime Dtclass1early { get => _dtclass1early; set => _dtclass1early = value; }
        public DateTime Dtclass2early { get => _dtclass2early; set => _dtclass2early = value; }
        public string Sclass1dutyonstatus { get => _sclass1dutyonstatus; set => _sclass1dutyonstatus = value; }
        public string Sclass1dutyoffstatus { get => _sclass1dutyoffstatus; set => _sclass1dutyoffstatus = value; }
        public string Sclass2dutyonstatus { get => _sclass2dutyonstatus; set => _sclass2dutyonstatus = value; }
        public string Sclass2dutyoffstatus { get => _sclass2dutyoffstatus; set => _sclass2dutyoffstatus = value; }
        public DateTime Dtclass1flexstop { get => _dtclass1flexstop; set => _dtclass1flexstop = value; }
        public int Ibeginmins { get => _ibeginmins; set => _ibeginmins = value; }
        public int Iearlymins { get => _iearlymins; set => _iearlymins = value; }
        public int Iflexmins { get => _iflexmins; set => _iflexmins = value; }
        public bool Isshift2 { get => _isshift2; set => _isshift2 = value; }
        public short HourMidReset { get => _ihourMidReset; set => _ihourMidReset = value; }
        public DateTime DtOTstarttime { get => _dtOTstarttime; set => _dtOTstarttime = value; }
        public DateTime DtOTendtime { get => _dtOTendtime; set => _dtOTendtime = value; }
        public decimal dOTHours { get => _dOTHours; set => _dOTHours = value; }
        /// <summary>
        /// There is no setter, so only docheckclass2 changes this flag. It stays false until that
        /// method runs.
        /// </summary>
        public bool Bisclass2active { get => _bisclass2active; }
        /// <summary>
        /// Clears the flag first, so any path that fails the checks below leaves it false. Example:
        /// class1 off duty at 12:00 and class2 from 13:00 to 17:00 gives true. Moving class2 on
        /// duty to 11:00 overlaps class1 and gives false.
        /// </summary>
        public void docheckclass2()
        {
            _bisclass2active = false;
            try
            {
                // The non-short-circuit & evaluates both comparisons. The class2 on-duty time must
                // differ from the default DateTime, and off duty must be strictly later, so equal
                // on and off times count as no class2.
                if (!(_dtclass2dutyon == new DateTime()) & _dtclass2dutyoff > _dtclass2dutyon)
                {
                    // The class2 start must be strictly after the class1 off-duty time. A class2
                    // that starts exactly when class1 ends is not marked active.
                    if (_dtclass2dutyon > _dtclass1dutyoff)
                    {
                        _bisclass2active = true;//Have class2 actived, and not mix class2
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a string with the seconds forced to 00 and parses it back with Convert.ToDateTime
        /// under the current culture, which also drops any fraction of a second. Example:
        /// 08:15:42.7 becomes 08:15:00.
        /// </summary>
        public DateTime doConverToMinsMin00(DateTime dtIn)
        {
            return Convert.ToDateTime(dtIn.ToString("yyyy-MM-dd HH:mm:00"));
        }
        /// <summary>
        /// Uses the same string round trip with the seconds forced to 59. Example: 08:15:03 becomes
        /// 08:15:59.000, so the result can serve as an inclusive end for that minute. Times later
        /// than that inside the same second are not covered.
        /// </summary>
        public DateTime doConverToMinsMax59(DateTime dtIn)
        {
            return Convert.ToDateTime(dtIn.ToString("yyyy-MM-dd HH:mm:59"));
        }
    }
}
