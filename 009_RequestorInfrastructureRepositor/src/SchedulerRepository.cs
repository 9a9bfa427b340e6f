/*
 * Keeps scheduler bookkeeping, with each method opening and disposing its own RequestorDBContext:
 * counting log rows, adding a run's results to a scheduler type's log row, and finding the latest
 * knowledge base article change.
 */
using System;
using System.Linq;

using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Enumerations;
using System.Data.Entity;

namespace Requestor.Infrastructure.Repository.EF
{
    public class SchedulerRepository : GenericRepositoryThreadSafe<SchedulerLog>, ISchedulerRepository
    {
        public int GetAllSchedulerLogsCount()
        {
            using (var context = new RequestorDBContext())
            {
                return context.SchedulerLogs.Count();
            }
        }

        public void UpdateSchedulerLog(SchedulerLogTypeEnum schedulerLogType, string result, TimeSpan duration, int itemsProcessed, DateTime lastRunUTC)
        {
            using (var context = new RequestorDBContext())
            {
                // Get and Update come from the base class. RunCount rises by one per call and
                // ItemsProcessed accumulates, while a missing row is not created.
                var schedlog = Get(schedulerLogType);
                if (schedlog != null)
                {
                    schedlog.LastRunUTC = lastRunUTC;
                    schedlog.LastResult = result;
                    schedlog.LastDuration = duration;
                    schedlog.RunCount++;
                    schedlog.ItemsProcessed += itemsProcessed;
                    Update(schedlog);
                }
                context.SaveChanges();
            }
        }

        public DateTime? GetNewestKbArticle()
        {
            using (var context = new RequestorDBContext())
            {
                // A constant group key yields one maximum in one query, taking each article's
                // LastUpdatedUTC when set and otherwise its CreatedUTC.
                return context.KbArticles.GroupBy(kba => true, kba => kba.LastUpdatedUTC != null ? kba.LastUpdatedUTC.Value : kba.CreatedUTC).Select(g => g.Max()).SingleOrDefault();
            }
        }
    }
}
