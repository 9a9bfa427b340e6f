/*
 * Declares the contract for ticket schedulers and their logs: scheduler create, read, update and
 * delete, writing and listing logs, and recording timer-driven runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Interfaces
{
    public interface ITicketSchedulerService
    {
        IQueryable<TicketScheduler> AllSchedulers();
        TicketScheduler Get(int id);
        void Insert(TicketScheduler ticketScheduler);
        void Update(TicketScheduler ticketScheduler, List<TicketSchedulerPriority> priorities);
        void Delete(int id);
        /// <summary>
        /// Takes a run's result text, duration, item count and UTC time, identified by log type
        /// rather than by scheduler id.
        /// </summary>
        void UpdateTimerScheduler(SchedulerLogTypeEnum schedulerLogType, string result, TimeSpan duration, int itemsProcessed, DateTime lastRunUTC);
        void InsertSchedulerLog(TicketSchedulerLog insertLog);
        IEnumerable<TicketSchedulerLog> AllLogs();

        void UpdateFromTimer(TicketScheduler scheduler);

    }
}
