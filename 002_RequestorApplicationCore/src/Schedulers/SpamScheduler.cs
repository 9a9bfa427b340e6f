/*
 * Deletes spam tickets once they are older than the configured number of days and logs each run in
 * the scheduler log. When DeleteSpamAfterDays is not set, nothing is deleted and the log records
 * "OK" with a count of 0. Tickets are deleted one at a time through the ticket service. A static
 * flag makes overlapping calls return 0 without logging, and the flag is cleared in finally.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Tickets;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Log;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Core.Schedulers
{
    public static class SpamScheduler
    {
        #region Dependency injection

        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();

        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();

        #endregion Dependency injection

        /// <summary>
        /// Set for the length of a run; while it is set, Run returns 0 at once and writes no log
        /// entry.
        /// </summary>
        private static bool semaphor = false;

        /// <summary>
        /// Spam scheduler
        /// </summary>
        /// <returns></returns>
        public static int Run()
        {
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
                #region Auto delete spam

                if (RequestorConfig.loadedConfig.Spam.DeleteSpamAfterDays.HasValue == true)
                {
                    // ToList loads all matching tickets before any deletion, so the loop does not
                    // read from a query it is changing.
                    List<Ticket> list = _ticketService.GetSpamTicketsToDelete(RequestorConfig.loadedConfig.Spam.DeleteSpamAfterDays.Value).ToList();

                    if (list.Any() == true)
                    {
                        foreach (Ticket ticket in list)
                        {
                            // Each ticket is deleted by Id through the service, which receives
                            // null as its second argument.
                            _ticketService.DeleteTicket(ticket.Id, null);
                        }

                        // The count is set only after every deletion succeeds. An exception
                        // mid-loop logs 0 even though earlier tickets were already deleted.
                        ret = list.Count;
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                error = ex.Message;

                Logs.AddErrorLog(ex);
            }
            finally
            {
                // Cleared in finally so an exception cannot leave later runs skipped.
                semaphor = false;

                _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.ClearingSpam, error == null ? "OK" : error, DateTime.UtcNow - executionStart, ret, executionStart);
            }

            return ret;
        }

    }
}
