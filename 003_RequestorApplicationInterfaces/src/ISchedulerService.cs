/*
 * Declares access to scheduler logs keyed by SchedulerLogTypeEnum: reading one log or all of them,
 * counting them, an insert-if-not-exists call, and recording a run's result text, duration,
 * processed item count and UTC last-run time, plus a nullable newest kb article date.
 */
namespace Requestor.Application.Interfaces
{
    #region

    using System;
    using System.Collections.Generic;

    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;

    #endregion

    public interface ISchedulerService
    {
        SchedulerLog GetSchedulerLog(SchedulerLogTypeEnum schedulerLogType);

        List<SchedulerLog> GetAllSchedulerLogs();

        int GetAllSchedulerLogsCount();

        void InsertSchedulerLogIfNotExists(SchedulerLog schedulerLog);

        void UpdateSchedulerLog(
            SchedulerLogTypeEnum schedulerLogType,
            string result,
            TimeSpan duration,
            int itemsProcessed,
            DateTime lastRunUTC);

        /// <summary>
        ///     Gets the newest kb article date.
        /// </summary>
        /// <returns></returns>
        DateTime? GetNewestKbArticle();
    }
}
