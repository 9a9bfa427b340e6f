/*
 * Chat messenger user access returning ChatMessengerVirtualSession summaries for one user key
 * through two IEnumerable queries, one with a ByOperators suffix and one without. Every non-string
 * session value is nullable: last activity, unspotted count, last message dates and last unspotted
 * message type. Callers must therefore test these for null rather than assume zero or a default
 * date.
 */
using System;
using System.Collections.Generic;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public class ChatMessengerVirtualSession
    {
        public string OperatorProviderKey { get; set; }

        public DateTime? LastActivity { get; set; }

        public int? UnspottedMessagesCount { get; set; } 

        public DateTime? LastMessageDate { get; set; }

        public DateTime? LastUnspottedMessageDate { get; set; } 

        public ChatMessageType? LastUnspottedMessageType { get; set; }

        public string LastUnspottedMessageText { get; set; }

        public string LastUnspottedMessageSenderProviderKey { get; set; }

        public string LastUnspottedMessageSenderFullName { get; set; }
    }

    public interface IChatMessengerUserRepository : IGenericRepository<ChatMessengerUser>, IRepositoryBase
    {
        IEnumerable<ChatMessengerVirtualSession> GetChatMessengerVirtualPeerSessionsByOperators(string userProviderKey);

        IEnumerable<ChatMessengerVirtualSession> GetChatMessengerVirtualPeerSessions(string userProviderKey);
    }
}
