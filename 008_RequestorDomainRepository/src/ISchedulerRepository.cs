/*
 * Scheduler log access on the narrower EntityBase CRUD contract: a log count, an update keyed by
 * log type with run details, and a nullable newest KB article date.
 */
using System;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Repository
{
    public interface ISchedulerRepository : IGenericRepositoryThreadSafe<SchedulerLog>, IRepositoryBase
    {
        int GetAllSchedulerLogsCount();

        void UpdateSchedulerLog(SchedulerLogTypeEnum schedulerLogType, string result,
            TimeSpan duration, int itemsProcessed, DateTime lastRunUTC);

        DateTime? GetNewestKbArticle();
    }
}
