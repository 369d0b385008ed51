/*
 * Gives list, update, add-by-name and remove access to qualifications by forwarding each call to a
 * QualificationRepository created per service instance.
 */
using System.Collections.Generic;

using PlanningProCore.Repositories;

using PlanningProLibrary.Models;

namespace PlanningProCore.Services
{
    public class QualificationService
    {
        #region variables

        private readonly QualificationRepository qualificationRepository;

        #endregion

        public QualificationService()
        {
            qualificationRepository = new QualificationRepository();
        }

        #region BASIC SERVICES

        public IList<Qualification> GetQualifications()
        {
            return qualificationRepository.GetQualifications();
        }

        public bool SetQualification(Qualification newItem)
        {
            return qualificationRepository.SetQualification(newItem);
        }

        /// <summary>
        /// Only a name is supplied; the Qualification returned by the repository is passed back to
        /// the caller.
        /// </summary>
        public Qualification AddQualification(string newName)
        {
            return qualificationRepository.AddQualification(newName);
        }

        public bool RemoveQualification(long ID)
        {
            return qualificationRepository.RemoveQualification(ID);
        }

        #endregion
    }
}
