/*
 * Maps one row of the Customer table onto plain get/set properties, with no logic, validation or
 * defaults of its own. Strings start null, numbers start at zero and DateMAJ starts at
 * DateTime.MinValue.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace PlanningProLibrary.Models
{
    [Table("Customer")]
    public class Customer
    {
        public long ID { set; get; }
        public long IDSubItem { get; set; }
        public DateTime DateMAJ { set; get; }
        public string RS { set; get; }
        public string ZIP { set; get; }
        public string Address0 { set; get; }
        public string Address1 { set; get; }
        public string Address2 { set; get; }
        public string Ville { set; get; }
        public string Pays { set; get; }
        public string Tel { set; get; }
        public string Fax { set; get; }
        public string Email { set; get; }
        public string FileLink { set; get; }
        public string Status { set; get; }
        public string TVA { set; get; }
        public string Comment { set; get; }
        public Int64 Color { set; get; }
        public Int64 ForeColor { set; get; }
        /// <summary>
        /// hourlyRate, PourcentExtra and HoursByMonth are doubles, so sums of them can carry binary
        /// rounding error.
        /// </summary>
        public double hourlyRate { get; set; }
        public double PourcentExtra { get; set; }
        public double HoursByMonth { get; set; }
        /// <summary>
        /// The four free fields are plain strings, and this class checks neither their length nor
        /// their format.
        /// </summary>
        public String FreeField1 { get; set; }
        public String FreeField2 { get; set; }
        public String FreeField3 { get; set; }

        public String FreeField4 { get; set; }
        public Int64 Hide { get; set; }
        public Int64 SendNotification { get; set; }
    }
}
