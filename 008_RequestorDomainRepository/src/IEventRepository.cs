/*
 * Event history access: generic CRUD, a purge by age in days, and a deferred IQueryable of
 * EventListResult rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IEventRepository : IGenericRepository<Event>, IRepositoryBase
    {
        void DeleteHistoryAfterDays(int days);

        /// <summary>
        /// Time bounds are nullable and expected in UTC; user keys, customers and event types
        /// filter as lists beside a single IP string.
        /// </summary>
        IQueryable<EventListResult> FilterBy(string userProviderKey, bool isOperator, bool isSuperOperator,
            DateTime? timeFromUtc, DateTime? timeUntilUtc, List<string> userProviderKeys, List<int> customers,
            List<EventTypeEnum> types, string ip);
    }
}
