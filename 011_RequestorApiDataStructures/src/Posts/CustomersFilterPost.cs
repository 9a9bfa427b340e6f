/*
 * Holds paging and customer criteria. Every criterion beyond PageIndex and PageSize is a nullable
 * value or a string, so each one can be omitted, and the date bounds are named as UTC.
 */
using System;

namespace RequestorApiDataStructures.Posts
{
    public class CustomersFilterPost
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public string Name { get; set; }

        public int? CustomerGroupId { get; set; }
        public string Email { get; set; }

        public string EmailDomain { get; set; }

        public DateTime? LastUpdatedDateFromUtc { get; set; }

        public DateTime? LastUpdatedDateUntilUtc { get; set; }
    }
}
