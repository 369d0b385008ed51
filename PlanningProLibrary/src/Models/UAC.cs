/*
 * Holds one user's account data and permission fields, with the permissions held as Int64 rather
 * than bool. The ID is a string, unlike the numeric IDs of the other models, and no Table
 * attribute is set.
 */
using System;

namespace PlanningProLibrary.Models
{
    public class UAC
    {
        public string ID { set; get; }
        public string UserName { set; get; }
        public string NickName { set; get; }
        public Int64 Admin { set; get; }
        public string FullName { set; get; }
        public string PassWord { set; get; }
        public Int64 CanAdd { set; get; }
        public Int64 CanDelete { set; get; }
        public Int64 CanChange { set; get; }
        public Int64 OpenResources { set; get; }
        public Int64 OpenCustomers { set; get; }
        public Int64 OpenSettings { set; get; }
        public string ShowTeam { set; get; }
    }
}
