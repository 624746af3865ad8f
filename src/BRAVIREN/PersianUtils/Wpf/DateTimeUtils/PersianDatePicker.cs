using System;
using System.Globalization;
using System.Windows.Controls;

namespace BRAVIREN.PersianUtils.Wpf.DateTimeUtils
{
    /// <summary>
    /// A date box that shows and takes the Persian solar date as yyyy/MM/dd; EnSelectedDate is the
    /// same day as a DateTime.
    /// </summary>
    public class PersianDatePicker : TextBox
    {
        private static readonly PersianCalendar _calendar = new PersianCalendar();
        private DateTime _time;

        public PersianDatePicker()
        {
            EnSelectedDate = DateTime.Now;
        }

        public DateTime EnSelectedDate
        {
            get
            {
                string[] parts = Text.Split('/');
                int year, month, day;
                if (parts.Length != 3 || !int.TryParse(parts[0], out year) || !int.TryParse(parts[1], out month)
                    || !int.TryParse(parts[2], out day))
                    return _time;
                try
                {
                    return _calendar.ToDateTime(year, month, day, _time.Hour, _time.Minute, _time.Second, 0);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return _time;
                }
            }
            set
            {
                // A page made without a date (DateTime.MinValue) lies before the Persian calendar
                // and is shown as today.
                _time = value < _calendar.MinSupportedDateTime ? DateTime.Now : value;
                Text = string.Format("{0:0000}/{1:00}/{2:00}", _calendar.GetYear(_time), _calendar.GetMonth(_time),
                    _calendar.GetDayOfMonth(_time));
            }
        }
    }
}
