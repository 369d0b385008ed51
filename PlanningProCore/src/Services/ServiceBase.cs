/*
 * Gives every derived repository one static DataService, shared by all instances, which the first
 * constructor creates and connects once AppData.DataPath is not empty.
 */
using Apps72.Dev.Data.DbMarshal;

using PlanningProCore.Helpers;

using PlanningProLibrary.Models;

using System;

namespace PlanningProCore.Services
{
    public abstract class ServiceBase
    {
        private static object lockObject = new object();
        protected static DataService dataService;


        public ServiceBase()
        {
            // The lock stops two constructors running at the same time from creating two services;
            // until a path is set, dataService stays null.
            lock (lockObject)
            {
                if (dataService == null && !String.IsNullOrEmpty(AppData.DataPath))
                {
                    dataService = new DataService();
                    dataService.Connection();
                }
            }
        }
        /// <summary>
        /// Disposes the static service that all instances share.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            dataService.Dispose();
        }
    }
}
