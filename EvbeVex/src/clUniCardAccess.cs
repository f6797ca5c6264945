/*
 * Holds one record's worth of fields as a mutable object: each private field is exposed by a
 * public property whose getter returns it and whose setter overwrites it, with no checks,
 * conversion or side effects. No constructor is declared, so a new instance starts with every
 * string null, every int zero and the DateTime at its default. Callers must set what they need
 * before reading it. No member reads another, so the order of assignment does not matter.
 */
using System;

namespace EvbeVex
{
    /// <summary>
    /// Declares no Equals or ToString override, so two instances holding equal values still compare
    /// unequal by reference.
    /// </summary>
    public class clUniCardAccess
    {
        private string cardno;
        private int cardtype;
        private string password;
        private string displaymsg;
        /// <summary>
        /// Checkholiday and Checkweektime are plain ints rather than bool, so any int value is
        /// stored unchanged, not just 0 or 1.
        /// </summary>
        private int checkholiday;
        private int checkweektime;
        /// <summary>
        /// Grouptype is a string while Groupcode is an int, and nothing in the class ties one to
        /// the other.
        /// </summary>
        private string grouptype;
        private int groupcode;
        /// <summary>
        /// Left unset, this is default(DateTime), which is DateTime.MinValue. The setter keeps the
        /// time-of-day and Kind exactly as given, with no truncation to a date.
        /// </summary>
        private DateTime validdate;
        private int holidayindex;
        private string forcecode;
        private string elevatorcode;
        private string fp1;
        private string fp2;
        private string fv1;
        private string fv2;
        /// <summary>
        /// Timezones is kept as one string. Nothing here splits or parses it, so its format is set
        /// entirely by the code that reads and writes it.
        /// </summary>
        private string timezones;
        private string fp51;

        private string fp52;

        private string face;

        /// <summary>
        /// The setter accepts null or empty strings, and an unset Cardno reads back as null.
        /// </summary>
        public string Cardno
        {
            get
            {
                return cardno;
            }
            set
            {
                cardno = value;
            }
        }

        public int Cardtype
        {
            get
            {
                return cardtype;
            }
            set
            {
                cardtype = value;
            }
        }

        /// <summary>
        /// Password is held and returned exactly as set; nothing here hashes, trims or masks it.
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        public string Displaymsg
        {
            get
            {
                return displaymsg;
            }
            set
            {
                displaymsg = value;
            }
        }

        public int Checkholiday
        {
            get
            {
                return checkholiday;
            }
            set
            {
                checkholiday = value;
            }
        }

        public int Checkweektime
        {
            get
            {
                return checkweektime;
            }
            set
            {
                checkweektime = value;
            }
        }

        public string Grouptype
        {
            get
            {
                return grouptype;
            }
            set
            {
                grouptype = value;
            }
        }

        public int Groupcode
        {
            get
            {
                return groupcode;
            }
            set
            {
                groupcode = value;
            }
        }

        public DateTime Validdate
        {
            get
            {
                return validdate;
            }
            set
            {
                validdate = value;
            }
        }

        public int Holidayindex
        {
            get
            {
                return holidayindex;
            }
            set
            {
                holidayindex = value;
            }
        }

        public string Forcecode
        {
            get
            {
                return forcecode;
            }
            set
            {
                forcecode = value;
            }
        }

        public string Elevatorcode
        {
            get
            {
                return elevatorcode;
            }
            set
            {
                elevatorcode = value;
            }
        }

        public string Fp1
        {
            get
            {
                return fp1;
            }
            set
            {
                fp1 = value;
            }
        }

        public string Fp2
        {
            get
            {
                return fp2;
            }
            set
            {
                fp2 = value;
            }
        }

        public string Fv1
        {
            get
            {
                return fv1;
            }
            set
            {
                fv1 = value;
            }
        }

        public string Fv2
        {
            get
            {
                return fv2;
            }
            set
            {
                fv2 = value;
            }
        }

        public string Timezones
        {
            get
            {
                return timezones;
            }
            set
            {
                timezones = value;
            }
        }

        public string Fp51
        {
            get
            {
                return fp51;
            }
            set
            {
                fp51 = value;
            }
        }

        public string Fp52
        {
            get
            {
                return fp52;
            }
            set
            {
                fp52 = value;
            }
        }

        /// <summary>
        /// Like the other string properties, Face stores whatever reference it is given, so null
        /// and empty stay distinct.
        /// </summary>
        public string Face
        {
            get
            {
                return face;
            }
            set
            {
                face = value;
            }
        }
    }
}
