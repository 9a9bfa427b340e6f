/*
 * Records when an item was last changed and by which user.
 */
using System;

namespace RequestorWebMVC.Models.Shared
{
    public class LastUpdatedModel
    {
        public DateTime? LastUpdated;
        public string LastUpdatedByUserProviderKey;
        public string LastUpdatedByUserFullName;
    }
}
