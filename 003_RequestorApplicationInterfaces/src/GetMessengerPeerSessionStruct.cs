/*
 * Value type for one messenger session, holding its SessionId, its ChatMessage sequence and, per
 * user, a GetMessengerSpotStruct with a timestamp and message id; default instances hold null
 * sequences.
 */
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public struct GetMessengerPeerSessionStruct
    {
        public string SessionId { get; set; }
        public IEnumerable<ChatMessage> Messages { get; set; }

        public IEnumerable<GetMessengerSpotStruct> UserSessionsSpots { get; set; }

        public struct GetMessengerSpotStruct
        {
            public string UserProviderKey { get; set; }
            public DateTime SpotTimestamp { get; set; }
            public int SpotMessageId { get; set; }
        }
    }
}
