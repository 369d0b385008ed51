/*
 * Maps a Memory table row laid out like DayOff: a caption, a colour and a "yyyy-MM-dd" string in
 * Date, read and written as DateTime through DateMemory.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;

namespace PlanningProLibrary.Models
{
    [Table("Memory")]
    public class Memory
    {
        public long ID { get; set; }
        public string Caption { get; set; }
        public Int64 Color { get; set; }
        public DateTime DateMemory
        {
            get
            {
                if (Date != null)
                {
                    DateTime date2;
                    bool ok = DateTime.TryParseExact(Date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AllowLeadingWhite, out date2);
                    // On a failed parse, and on null below, the setter stores today's date in
                    // Date, so reading replaces a bad value. That first read keeps the current
                    // time of day, and later reads give midnight.
                    if (ok)
                        return date2;
                    else
                        return DateMemory = DateTime.Now;
                }
                else
                {
                    return DateMemory = DateTime.Now;
                }
            }
            set
            {
                Date = value.ToString("yyyy-MM-dd");
            }
        }
        public string Date { get; set; }

    }
}
