/*
 * Sits in front of DeleteRepository. It picks the team-filtered or unfiltered resource query, and
 * passes each soft-delete request through unchanged with the acting user's ID and the date range.
 */
using System;
using System.Collections.Generic;

using PlanningProCore.Repositories;

using PlanningProLibrary.Models;

namespace PlanningProCore.Services
{
    public class DeleteService
    {
        private readonly DeleteRepository deleteRepository;

        public DeleteService()
        {
            deleteRepository = new DeleteRepository();
        }

        #region BASIC SERVICES

        public IList<DeleteReponse> GetResources(DateTime dateFrom, DateTime dateTo, string teamAllowed)
        {
            // A null or empty teamAllowed selects the unfiltered overload, so an empty string
            // means all resources and not a team with an empty name.
            if (!string.IsNullOrEmpty(teamAllowed))
            {
                return deleteRepository.GetResources(dateFrom, dateTo, teamAllowed);
            }
            else
            {
                return deleteRepository.GetResources(dateFrom, dateTo);
            }
        }

        public bool DeleteAll(long UACId, DateTime dateFrom, DateTime dateTo)
        {
            // The boolean is true when at least one task was newly marked deleted.
            return deleteRepository.DeleteAll(UACId, dateFrom, dateTo);
        }

        public bool DeleteFromResourceID(long UACId, DateTime dateFrom, DateTime dateTo, long resourceID)
        {
            return deleteRepository.DeleteFromResourceID(UACId, dateFrom, dateTo, resourceID);
        }

        public bool DeleteFromTeamID(long UACId, DateTime dateFrom, DateTime dateTo, long teamID)
        {
            return deleteRepository.DeleteFromTeamID(UACId, dateFrom, dateTo, teamID);
        }


        #endregion
    }
}
