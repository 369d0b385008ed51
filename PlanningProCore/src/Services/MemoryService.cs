/*
 * Forwards memory list, update, insert and remove calls to a MemoryRepository created per service
 * instance, and returns the repository's results unchanged.
 */
using System.Collections.Generic;

using PlanningProCore.Repositories;

using PlanningProLibrary.Models;

namespace PlanningProCore.Services
{
    public class MemoryService
    {
        #region variables

        // Objects
        private readonly MemoryRepository memoryRepository;

        #endregion


        public MemoryService()
        {
            memoryRepository = new MemoryRepository();
        }

        #region BASIC SERVICES

        public IList<Memory> GetMemorys()
        {
            return memoryRepository.GetMemorys();
        }

        public bool Update(Memory newItem)
        {
            // Update calls the repository's UpdateMemory and returns its boolean as is.
            return memoryRepository.UpdateMemory(newItem);
        }

        public Memory Add(Memory newItem)
        {
            return memoryRepository.Add(newItem);
        }

        public bool Remove(long ID)
        {
            return memoryRepository.Remove(ID);
        }

        #endregion
    }
}
