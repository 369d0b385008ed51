/*
 * Passes day-off reads, updates, inserts and removals to a DayOffRepository created per service
 * instance, and returns the repository's results unchanged.
 */
using System.Collections.Generic;

using PlanningProCore.Repositories;

using PlanningProLibrary.Models;

namespace PlanningProCore.Services
{
    public class DayOffService
    {
        private readonly DayOffRepository dayOffRepository;

        public DayOffService()
        {
            // Creating the repository runs the ServiceBase constructor, which opens the static
            // connection the first time a data path is set.
            dayOffRepository = new DayOffRepository();
        }

        #region BASIC SERVICES

        public IList<DayOff> GetDayOffs()
        {
            return dayOffRepository.GetDayOffs();
        }

        public bool UpdateDayOff(DayOff item)
        {
            return dayOffRepository.UpdateDayOff(item);
        }

        public DayOff Add(DayOff item)
        {
            return dayOffRepository.Add(item);
        }

        public bool Remove(long ID)
        {
            return dayOffRepository.Remove(ID);
        }

        #endregion
    }
}
