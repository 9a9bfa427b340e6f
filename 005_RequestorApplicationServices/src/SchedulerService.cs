/*
 * Gives the application layer access to scheduler run records by forwarding each call to an
 * injected repository. The log type acts as the lookup key, and only the insert path adds logic of
 * its own.
 */
using System;
using System.Collections.Generic;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;


namespace Requestor.Application.Services
{
    public class SchedulerService : ISchedulerService
    {
        /// <summary>
        /// Set once by the constructor; every method delegates here and the service keeps no other
        /// state.
        /// </summary>
        private ISchedulerRepository _schedulerLogRepository;

        public SchedulerService(
          ISchedulerRepository schedulerLogRepository)
        {
            _schedulerLogRepository = schedulerLogRepository;
        }

        #region Public methods

        public SchedulerLog GetSchedulerLog(SchedulerLogTypeEnum schedulerLogType)
        {
            var schedulerLog = _schedulerLogRepository.Get(schedulerLogType);
            return schedulerLog;
        }

        public List<SchedulerLog> GetAllSchedulerLogs()
        {
            var result = _schedulerLogRepository.GetAll();
            return result;
        }

        public int GetAllSchedulerLogsCount()
        {
            var result = _schedulerLogRepository.GetAllSchedulerLogsCount();
            return result;
        }

        /// <summary>
        /// Looks up by the record's type first and inserts only when nothing is found, so an
        /// existing record for that type is left unchanged.
        /// </summary>
        public void InsertSchedulerLogIfNotExists(SchedulerLog schedulerLog)
        {
            var dbSchedulerLog = _schedulerLogRepository.Get(schedulerLog.SchedulerLogType);
            if (dbSchedulerLog == null)
            {
                _schedulerLogRepository.Insert(schedulerLog);
            }
        }

        /// <summary>
        /// Passes the run outcome straight to the repository without first looking up a record for
        /// the type.
        /// </summary>
        public void UpdateSchedulerLog(SchedulerLogTypeEnum schedulerLogType, string result, TimeSpan duration, int itemsProcessed, DateTime lastRunUTC)
        {
            _schedulerLogRepository.UpdateSchedulerLog(schedulerLogType, result, duration, itemsProcessed, lastRunUTC);
        }

        public DateTime? GetNewestKbArticle()
        {
            var result = _schedulerLogRepository.GetNewestKbArticle();
            return result;
        }

        #endregion
    }
}
