/*
 * Marks tickets as archived on a schedule and writes the outcome of each run to the scheduler log.
 * The archive mode, months and days from the loaded configuration select the tickets to archive. A
 * static flag makes a call return 0 while an earlier run has not reached its finally block. The
 * flag is cleared there, so an exception cannot leave later runs blocked. The method returns -1
 * when archiving is disabled, otherwise the number of tickets archived.
 */
using Requestor.Application.Core.Config;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Log;

namespace Requestor.Application.Core.Schedulers
{
    public static class ArchiveScheduler
    {
        #region Dependency injection

        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();

        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();

        #endregion Dependency injection

        /// <summary>
        /// Set for the length of a run; while it is set, Run returns 0 at once without touching the
        /// scheduler log.
        /// </summary>
        private static bool semaphor = false;

        /// <summary>
        /// Archive scheduler
        /// </summary>
        /// <returns></returns>
        public static int Run()
        {
            // When archiving is disabled the method returns -1 before the flag is set, and no
            // scheduler log entry is written.
            if (!RequestorConfig.loadedConfig.Archive.Active)
            {
                return -1;
            }

            int ret = 0;

            if (semaphor)
            {
                return ret;
            }

            semaphor = true;

            DateTime executionStart = DateTime.UtcNow;
            string error = null;
            try
            {
                var tickets = _ticketService.GetTicketsToArchive(RequestorConfig.loadedConfig.Archive.ArchiveMode, RequestorConfig.loadedConfig.Archive.Months, RequestorConfig.loadedConfig.Archive.Days);
                // ret is set only after SetArchived returns, so an exception inside it leaves the
                // logged count at 0.
                if (tickets.Any() == true)
                {
                    _ticketService.SetArchived(tickets);
                    ret = tickets.Count;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;

                Logs.AddErrorLog(ex);
            }
            finally
            {
                // Cleared in finally so that a failed run still lets the next call proceed.
                semaphor = false;

                // Logs "OK" or the exception message, with the run's duration, the archived count
                // and the UTC start time.
                _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.Archiving, error == null ? "OK" : error, DateTime.UtcNow - executionStart, ret, executionStart);
            }

            return ret;
        }

    }
}
