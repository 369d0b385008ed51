/*
 * Forwards team list, update, add-by-name and remove calls to a TeamRepository owned by each
 * service instance, and returns the repository's results unchanged.
 */
using System.Collections.Generic;

using PlanningProCore.Repositories;

using PlanningProLibrary.Models;

namespace PlanningProCore.Services
{
    public class TeamService
    {
        private readonly TeamRepository teamRepository;

        public TeamService()
        {
            teamRepository = new TeamRepository();
        }

        #region BASIC SERVICES

        public IList<Team> GetTeams()
        {
            return teamRepository.GetTeams();
        }

        public bool SetTeam(Team newTeam)
        {
            return teamRepository.SetTeam(newTeam);
        }

        /// <summary>
        /// Only the name is passed on; the repository builds and returns the new Team.
        /// </summary>
        public Team AddTeam(string newName)
        {
            return teamRepository.AddTeam(newName);
        }

        public bool RemoveTeam(long ID)
        {
            return teamRepository.RemoveTeam(ID);
        }

        #endregion
    }
}
