/*
 * Maps one row of the Resource table onto plain get/set properties with no logic. Strings start
 * null and numbers start at zero.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace PlanningProLibrary.Models
{
    [Table("Resource")]
    public class Resource
    {
        public Int64 ID { set; get; }
        /// <summary>
        /// IsEquipment, Ordre, CDI, SpecialHour, BackColor and SendNotification are Int64, not
        /// bool, so nothing here limits them to 0 and 1.
        /// </summary>
        public Int64 IsEquipment { set; get; }
        public Int64 Ordre { set; get; }
        public string Nom { set; get; }
        public string VorName { set; get; }
        public string SurNom { set; get; }
        public string Address1 { set; get; }
        public string Address2 { set; get; }
        public string cp { set; get; }
        public string Ville { set; get; }
        public string Tel { set; get; }
        public string email { set; get; }
        public string Portable { set; get; }
        public string Emploi { set; get; }
        /// <summary>
        /// HourlyRate and HoursByMonth are doubles, as in Customer.
        /// </summary>
        public double HourlyRate { set; get; }
        public Int64 CDI { set; get; }
        /// <summary>
        /// Birthday and datUpdated are non-nullable, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime Birthday { set; get; }
        public Int64 SpecialHour { set; get; }
        public string Info { set; get; }
        public Int64 BackColor { set; get; }
        public string NumSecu { set; get; }
        public string Fichier { set; get; }
        public string iCalendar { set; get; }
        public string iCalendarID { set; get; }
        public double HoursByMonth { set; get; }
        public DateTime datUpdated { set; get; }
        public Int64 SendNotification { get; set; }





    }
}
