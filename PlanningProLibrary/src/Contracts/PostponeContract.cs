/*
 * Groups the inputs of a postponement: a day count, a start date, a deadline that may be null, and
 * either all users or one user ID.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace PlanningProLibrary.Contracts
{
    public class PostponeContract
    {
        public int NumberOfDays { set; get; }
        public DateTime DateFrom { set; get; }
        public DateTime? DeadLineDate { set; get; }
        public bool AllUser { set; get; }
        public long IDUser { set; get; }
    }
}
