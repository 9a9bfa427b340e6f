/*
 * Holds paging plus user criteria: user name, email, one nullable flag per role, and a UTC
 * last-updated range. Each role flag is a nullable bool, so true, false and unset are three
 * distinct values.
 */
using System;
using Requestor.Domain.Enumerations;

namespace RequestorApiDataStructures.Posts
{
    public class UsersFilterPost
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public string UserName { get; set; }

        public string Email { get; set; }

        public bool? IsEndUser { get; set; }

        public bool? IsSmartUser { get; set; }

        public bool? IsOperator { get; set; }

        public bool? IsSuperOperator { get; set; }

        public bool? IsAdministrator { get; set; }

        public DateTime? LastUpdatedDateFromUtc { get; set; }

        public DateTime? LastUpdatedDateUntilUtc { get; set; }
    }
}
