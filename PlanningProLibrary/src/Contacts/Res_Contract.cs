/*
 * Holds one contract of a resource. Its start and end dates are kept as "yyyy-MM-dd" strings in
 * DateIn and DateOut. DateInInternal and DateOutInternal expose them as DateTime, parsing on read
 * and formatting on write.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;

namespace PlanningProLibrary.Contacts
{
    public class Res_Contract
    {
        public Int64 ID { get; set; }
        public Int64 IDResource { get; set; }
        public String TypeContract { get; set; }
        public String Job { get; set; }
        public DateTime DateInInternal
        {
            get
            {
                if(DateIn == null)
                {
                    // Assigning through the setter writes today's date into DateIn, so reading
                    // replaces a null or bad DateIn. This first read returns the current time of
                    // day, and later reads return midnight.
                    return DateInInternal = DateTime.Now;
                }
                DateTime dateIn;
                // AllowLeadingWhite accepts leading spaces but not trailing text, a time or
                // another layout. Any of those falls to the else branch and overwrites DateIn.
                bool ok = DateTime.TryParseExact(DateIn, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AllowLeadingWhite, out dateIn);
                if (ok)
                    return dateIn;
                else
                    return DateInInternal = DateTime.Now;
            }
            set
            {
                DateIn = value.ToString("yyyy-MM-dd"); 
            }
        }
        public String DateIn { get; set; }
       
        public DateTime DateOutInternal
        {
            get
            {
                if (DateOut == null)
                {
                    // A missing or unparseable DateOut (a contract still open) reads as today
                    // and, unlike DateIn, is left as it is.
                    return DateTime.Now;
                }
                DateTime dateOut;
                bool ok = DateTime.TryParseExact(DateOut, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AllowLeadingWhite, out dateOut);
                if (ok)
                    return dateOut;
                else
                    return DateTime.Now;
            }
            set
            {
                DateOut = value.ToString("yyyy-MM-dd");
            }
        }
        public String DateOut { get; set; }
        
    }
}
