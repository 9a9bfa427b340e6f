/*
 * Sends satisfaction e-mails on a schedule through the satisfaction service, passing it the
 * configured base URL. The service's return value becomes the logged count. A static flag makes
 * overlapping calls return 0 without logging, and the flag is cleared in finally. Every run that
 * proceeds writes one scheduler log entry, with "OK" or the exception message.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;

namespace Requestor.Application.Core.Schedulers
{
    public static class SatisfactionScheduler
    {
        #region Dependency injection

        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();

        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();

        private static ISatisfactionService _satisfactionService = IoCWorker.Resolve<ISatisfactionService>();

        #endregion Dependency injection

        /// <summary>
        /// Set for the length of a run; while it is set, Run returns 0 without calling the service
        /// or the log.
        /// </summary>
        private static bool semaphor = false;

        /// <summary>
        /// Satisfaction scheduler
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
                // If the service throws, ret stays 0 and the exception message is logged instead
                // of "OK".
                ret = _satisfactionService.SendSatisfactionEmails(RequestorConfig.loadedConfig.BaseUrl);
            }
            catch (Exception ex)
            {
                error = ex.Message;

                Logs.AddErrorLog(ex);
            }
            finally
            {
                // Cleared before logging, so the flag is reset even if writing the log entry
                // fails.
                semaphor = false;

                _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.Satisfaction, error == null ? "OK" : error, DateTime.UtcNow - executionStart, ret, executionStart);
            }

            return ret;
        }
    }
}
