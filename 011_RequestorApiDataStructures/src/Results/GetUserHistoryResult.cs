/*
 * Returns a user's history as a paged collection of entries, each with a username, a UTC date, an
 * IP and a nullable EventSourceEnum source.
 */
using Requestor.Domain.Model.Enumerations;
using System;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// UserHistory result
    /// </summary>
    public partial class GetUserHistoryResult
    {
        public PagedData<UserHistory> History { get; set; }


        public partial class UserHistory
        {
            public string Username { get; set; }
            public DateTime DateUtc { get; set; }
            public string Ip { get; set; }
            public EventSourceEnum? Source { get; set; }
        }
    }

}
