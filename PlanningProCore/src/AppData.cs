using PlanningProLibrary.Models;
using System;
using System.Collections.Generic;

namespace PlanningProCore
{
    /// <summary>
    /// Values shared with the host program, which sets them before using the services and views.
    /// </summary>
    public static class AppData
    {
        public static string DataPath { get; set; }
        public static string MessagesPath { get; set; }
        public static IList<Message> MessagesList { get; set; }
        /// <summary>
        /// "1" tells the host that data changed.
        /// </summary>
        public static string DataReturn { get; set; }
        public static long IDUser { get; set; }
        public static DateTime DateStart { get; set; }
    }
}
