using System;
using System.Windows.Forms;

namespace ClassLibraryGroup.DraromexUC.HTA860
{
    /// <summary>
    /// 時刻 (HH:mm): a time picker whose value is read and set as hour and minute, or as a
    /// TimeSpan; the date part stays 2000-01-01.
    /// </summary>
    public class ucTimeOfDay : DateTimePicker
    {
        public ucTimeOfDay()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "HH:mm";
            ShowUpDown = true;
            Value = new DateTime(2000, 1, 1, 0, 0, 0);
        }

        public int UI_Hour
        {
            get { return Value.Hour; }
            set { Value = new DateTime(2000, 1, 1, value, Value.Minute, 0); }
        }

        public int UI_Minute
        {
            get { return Value.Minute; }
            set { Value = new DateTime(2000, 1, 1, Value.Hour, value, 0); }
        }

        public TimeSpan UI_TimeSpan
        {
            get { return new TimeSpan(Value.Hour, Value.Minute, 0); }
            set { Value = new DateTime(2000, 1, 1, value.Hours, value.Minutes, 0); }
        }
    }

    /// <summary>日期 (MM/dd): a date picker whose value is read and set as month and day.</summary>
    public class ucDateOfYear : DateTimePicker
    {
        public ucDateOfYear()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "MM/dd";
            ShowUpDown = true;
            Value = new DateTime(2000, 1, 1);
        }

        public int UI_Month
        {
            get { return Value.Month; }
            set { Value = new DateTime(2000, value, Math.Min(Value.Day, DateTime.DaysInMonth(2000, value))); }
        }

        public int UI_Day
        {
            get { return Value.Day; }
            set { Value = new DateTime(2000, Value.Month, value); }
        }
    }

    /// <summary>時長 (mm:ss): a duration picker read and set as minute and second, or as a TimeSpan.</summary>
    public class ucTimeOfHour : DateTimePicker
    {
        public ucTimeOfHour()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "mm:ss";
            ShowUpDown = true;
            Value = new DateTime(2000, 1, 1, 0, 0, 0);
        }

        public int UI_Minute
        {
            get { return Value.Minute; }
            set { Value = new DateTime(2000, 1, 1, 0, value, Value.Second); }
        }

        public int UI_Second
        {
            get { return Value.Second; }
            set { Value = new DateTime(2000, 1, 1, 0, Value.Minute, value); }
        }

        public TimeSpan UI_TimeSpan
        {
            get { return new TimeSpan(0, Value.Minute, Value.Second); }
            set { Value = new DateTime(2000, 1, 1, 0, value.Minutes, value.Seconds); }
        }
    }
}
