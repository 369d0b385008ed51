/*
 * Maps a DayOff table row: a caption, a colour and a day kept as a "yyyy-MM-dd" string in date.
 * DateDayOff parses that string on read and formats it on write, which drops the time of day.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;

namespace PlanningProLibrary.Models
{
    [Table("DayOff")]
    public class DayOff
    {
        public long ID { get; set; }
        public string Caption { get; set; }
        public Int64 Color { get; set; }
        public DateTime DateDayOff
        {
            get
            {
                if(date != null)
                {
                    DateTime date2;
                    bool ok = DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AllowLeadingWhite, out date2);
                    // On a failed parse, and on null below, assigning through the setter writes
                    // today's date into date, so reading replaces a bad value. That first read
                    // returns the current time of day, and later reads return midnight.
                    if (ok)
                        return date2;
                    else
                        return DateDayOff = DateTime.Now;
                }
                else
                {
                    return DateDayOff = DateTime.Now;
                }
            }
            set
            {
                 date = value.ToString("yyyy-MM-dd");
            }
        }
        public string date { get; set; }

    }
}
