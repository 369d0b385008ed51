/*
 * Contract for a source that supplies the full list of text messages.
 */
using PlanningProLibrary.Models;
using System.Collections.Generic;

namespace PlanningProCore.Interfaces
{
    public interface IMessageService
    {
        IList<Message> GetMessages();
    }
}
