/*
 * Sends queued webhook calls over HTTP one at a time, oldest first, and records the outcome on
 * each queue item. Run saves each Waiting item as Sending before its call, then as Sent or Error
 * with LastSentUtc after it. Send builds and performs the request and turns any failure into
 * false. Only Waiting items are picked up, so items left as Sending or Error are not sent again by
 * later runs. A static flag stops overlapping runs, and every run ends with one scheduler log
 * entry.
 */
using Requestor.Application.Core.Log;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Requestor.Application.Core.Schedulers
{
    /// <summary>
    /// Static job that sends the webhook calls queued by automation events (state Waiting) and
    /// records each one as Sent or Error. Returns how many were sent.
    /// </summary>
    public static class WebHookScheduler
    {
        #region Dependency injection

        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();

        private static IWebHookQueueItemRepository _webHookQueueItemRepository = IoCWorker.Resolve<IWebHookQueueItemRepository>();

        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();

        #endregion Dependency injection

        /// <summary>
        /// One client is shared by every call and run. A call still unanswered after 30 seconds
        /// fails, and Send returns false.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        private static bool semaphor = false;

        public static int Run()
        {
            int ret = 0;

            // Re-entry guard, as in the other schedulers: an overlapping run returns 0.
            if (semaphor)
            {
                return ret;
            }

            semaphor = true;

            DateTime executionStart = DateTime.UtcNow;
            string error = null;

            try
            {
                List<WebHookQueueItem> items = _webHookQueueItemRepository.Query()
                    .Where(i => i.State == WebHookQueueItemStateEnum.Waiting)
                    .OrderBy(i => i.CreatedUtc)
                    .ToList();

                foreach (WebHookQueueItem item in items)
                {
                    // Saved before the call, so if the run stops during the send, the item stays
                    // Sending instead of Waiting and a later run does not send it a second time.
                    item.State = WebHookQueueItemStateEnum.Sending;
                    _webHookQueueItemRepository.Update(item);
                    _unitOfWork.SaveChanges();

                    // Send catches its own exceptions, so a failed call does not end the loop;
                    // only repository or save errors do.
                    bool sent = Send(item);

                    item.State = sent ? WebHookQueueItemStateEnum.Sent : WebHookQueueItemStateEnum.Error;
                    item.LastSentUtc = DateTime.UtcNow;
                    _webHookQueueItemRepository.Update(item);
                    _unitOfWork.SaveChanges();

                    if (sent)
                    {
                        ret++;
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;

                Logs.AddErrorLog(ex);
            }
            finally
            {
                semaphor = false;

                _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.SendWebhookQueue, error == null ? "OK" : error, DateTime.UtcNow - executionStart, ret, executionStart);
            }

            return ret;
        }

        /// <summary>
        /// Sends one call: GET carries no body, POST carries the body with the chosen content type.
        /// Basic authentication is added only when the item asks for it. A non-success status
        /// counts as an error.
        /// </summary>
        private static bool Send(WebHookQueueItem item)
        {
            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(item.FormMethod == FormMethodEnum.Get ? HttpMethod.Get : HttpMethod.Post, item.Url))
                {
                    if (item.FormMethod == FormMethodEnum.Post)
                    {
                        // Xml and Json map to their media types, and any other content type is
                        // sent as text/plain. A null body is sent as an empty one.
                        string mediaType = item.ContentType == ContentTypeEnum.Xml ? "application/xml"
                            : item.ContentType == ContentTypeEnum.Json ? "application/json" : "text/plain";
                        request.Content = new StringContent(item.Body ?? string.Empty, Encoding.UTF8, mediaType);
                    }

                    if (item.Authentication)
                    {
                        // The credentials are user:password in UTF-8, base64-encoded. For example,
                        // "a" and "b" give "a:b" and the header Basic YTpi. A null name or
                        // password becomes empty in string.Format.
                        string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", item.UserName, item.Password)));
                        request.Headers.Authorization = new AuthenticationHeaderValue("Basic", credentials);
                    }

                    using (HttpResponseMessage response = _httpClient.SendAsync(request).Result)
                    {
                        // Only 2xx status codes count as success; any other code is logged with
                        // the item id, the URL and the numeric status.
                        if (!response.IsSuccessStatusCode)
                        {
                            Logs.AddErrorLog(string.Format("WebHook {0} {1}: {2}", item.Id, item.Url, (int)response.StatusCode));
                        }

                        return response.IsSuccessStatusCode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Network errors and the timeout arrive here, because .Result wraps them in an
                // exception, and they count as a failed send.
                Logs.AddErrorLog(string.Format("WebHook {0} {1}", item.Id, item.Url), ex);
                return false;
            }
        }
    }
}
