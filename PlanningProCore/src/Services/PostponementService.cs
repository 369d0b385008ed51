/*
 * Passes four kinds of PostponeContract update to a PostponementRepository created in the
 * constructor.
 */
using PlanningProCore.Repositories;

using PlanningProLibrary.Contracts;

namespace PlanningProCore.Services
{
    public class PostponementService
    {
        #region Constructor

        #region variables

        private readonly PostponementRepository postponementRepository;

        #endregion

        public PostponementService()
        {
            postponementRepository = new PostponementRepository();
        }

        #endregion

        #region BASIC SERVICES

        #region Update contract

        /// <summary>
        /// Each update method hands the same contract object to the repository method of the same
        /// name and returns that method's boolean unchanged; no validation or branching happens in
        /// this class.
        /// </summary>
        public bool UpdateNoDeadLineAllUser(PostponeContract item)
        {
            return postponementRepository.UpdateNoDeadLineAllUser(item);
        }

        public bool UpdateNoDeadLine(PostponeContract item)
        {
            return postponementRepository.UpdateNoDeadLine(item);
        }

        public bool UpdateAllUser(PostponeContract item)
        {
            return postponementRepository.UpdateAllUser(item);
        }

        public bool UpdateJustDeadLine(PostponeContract item)
        {
            return postponementRepository.UpdateJustDeadLine(item);
        }

        #endregion

        #endregion
    }
}
