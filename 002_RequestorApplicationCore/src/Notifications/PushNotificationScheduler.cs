// Stands in for the push services of the devices (Android, iOS, Web): they cannot be reached here,
// so a pending notification is handed over by logging it, then removed from the queue.
using Requestor.Application.Core.Log;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;

namespace Requestor.Application.Core.Notifications
{
    /// <summary>
    /// Sends the queued push notifications to the registered client instances; Stop ends the runs.
    /// </summary>
    public static class PushNotificationScheduler
    {
        private static readonly object runLock = new object();
        private static bool stopped = false;

        public static int Run()
        {
            int processedRecordsCount = 0;
            DateTime start = DateTime.UtcNow;
            string errorMessage = null;

            lock (runLock)
            {
                if (stopped)
                    return 0;

                IClientInstanceService clientInstanceService = IoCWorker.Resolve<IClientInstanceService>();
                try
                {
                    foreach (ClientInstancePushNotification notification in clientInstanceService.GetPushNotificationsToSend())
                    {
                        Logs.AddInfoLog(string.Format("Push notification to {0} ({1}): {2}", notification.ClientInstanceId, notification.Platform, notification.Message));
                        clientInstanceService.RemovePushNotification(notification.Id);
                        processedRecordsCount++;
                    }
                }
                catch (Exception e)
                {
                    errorMessage = e.Message;
                    Logs.AddErrorLog(e);
                }
                finally
                {
                    IoCWorker.Resolve<ISchedulerService>().UpdateSchedulerLog(SchedulerLogTypeEnum.PushNotifications, errorMessage == null ? "OK" : errorMessage, DateTime.UtcNow - start, processedRecordsCount, start);
                }
            }

            return processedRecordsCount;
        }

        public static void Stop()
        {
            lock (runLock)
            {
                stopped = true;
            }
        }
    }
}
