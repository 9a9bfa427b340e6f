/*
 * Snapshot of a chat hub's state: init time, active user count, the current user and all users. It
 * also holds user sessions grouped by a string key, serialized through a custom converter, and
 * guest sessions listed separately.
 */
using Newtonsoft.Json;
using Requestor.Domain.Model.Chat;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.Hubs.Chat
{
    public struct ChatHubSummary
    {
        public DateTime? InitDateTime;

        public int? ActiveUsersCount;

        public IChatUser MyUser;

        public IEnumerable<IChatUser> Users;

        [JsonConverter(typeof(GroupingJsonConverter))]
        public IEnumerable<IGrouping<string, IChatUserSession>> CoupledUserSessions;
        
        public IEnumerable<IChatUserSession> SecludedGuestUserSessions;
    }
}
