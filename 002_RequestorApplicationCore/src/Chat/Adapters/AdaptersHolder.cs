/*
 * Maps each chat session type to one adapter instance, which Lazy creates on the first lookup and
 * then reuses for every later call. Lazy's default mode creates it only once, even when first
 * lookups run at the same time.
 */
using Requestor.Domain.Model.Chat;
using System;
using System.Collections.Generic;

namespace Requestor.Application.Core.Chat.Adapters
{
    static class AdaptersHolder
    {
        static readonly IDictionary<ChatSessionType, Lazy<IChatSessionAdapter>> _adapters = new Dictionary<ChatSessionType, Lazy<IChatSessionAdapter>>
        {
            [ChatSessionType.Regular] = new Lazy<IChatSessionAdapter>(() => new ChatSessionAdapter()),
            [ChatSessionType.Guest] = new Lazy<IChatSessionAdapter>(() => new ChatGuestSessionAdapter()),
            [ChatSessionType.Messenger] = new Lazy<IChatSessionAdapter>(() => new ChatMessengerSessionAdapter()),
            [ChatSessionType.Facebook] = new Lazy<IChatSessionAdapter>(() => new ChatFacebookSessionAdapter())
        };

        public static IChatSessionAdapter GetChatSessionAdapter(ChatSessionType sessionType)
        {
            // A session type with no entry here makes the indexer throw KeyNotFoundException.
            return _adapters[sessionType].Value;
        }
    }
}
