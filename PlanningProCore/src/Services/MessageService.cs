/*
 * Implements IMessageService by returning the message list read from a MessageRepository that is
 * created once in the constructor.
 */
using System.Collections.Generic;

using PlanningProCore.Interfaces;
using PlanningProCore.Repositories;

using PlanningProLibrary.Models;

namespace PlanningProCore.Services
{
    public class MessageService : IMessageService
    {
        #region variables

        // Objects
        private readonly MessageRepository messageRepository;

        #endregion

        public MessageService()
        {
            messageRepository = new MessageRepository();
        }

        #region BASIC SERVICES

        public IList<Message> GetMessages()
        {
            return messageRepository.GetMessages();
        }

        #endregion
    }
}
