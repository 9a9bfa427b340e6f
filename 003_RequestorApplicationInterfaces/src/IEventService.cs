/*
 * Declares the event log: one Event is inserted at a time, deleted by id, and read as a query or a
 * list. The filtered queries take a nullable event type and nullable UTC bounds, so any of these
 * can be left open. The widest overload also narrows by user keys, customers, types and IP; types
 * and IP default to null.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.DataTypes;

#endregion

namespace Requestor.Application.Interfaces
{
    public interface IEventService
    {
        void InsertUserActivityLog(Event data);

        IQueryable<Event> GetAllAsQueryable();

        List<Event> GetAllAsList();

        void Delete(int id);
        
        IQueryable<Event> GetActivityForUserQuery(string userProviderKey, EventTypeEnum? type, DateTime? dateFromUTC, DateTime? dateToUTC);

        IQueryable<Event> GetActivityForTimePeriodQuery(EventTypeEnum? type, DateTime? dateFromUTC, DateTime? dateToUTC);

        IQueryable<EventListResult> GetAllAsQueryable(string userProviderKey, DateTime? timeFromUtc, DateTime? timeUntilUtc, List<string> userProviderKeys, List<int> customers, List<EventTypeEnum> types = null, string ip = null);
    }
}
