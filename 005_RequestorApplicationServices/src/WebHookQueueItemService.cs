/*
 * Stores outgoing web hook calls as queue items that start in the Waiting state, and removes items
 * older than a configured retention period. Each insert commits the new item and then runs that
 * cleanup. The queue is exposed as an unfiltered query for other code to read.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class WebHookQueueItemService : IWebHookQueueItemService
    {
        private readonly IWebHookQueueItemRepository _webHookQueueItemRepository;
        private readonly IUnitOfWork _unitOfWork;

        public WebHookQueueItemService(IWebHookQueueItemRepository webHookQueueItemRepository, IUnitOfWork unitOfWork)
        {
            _webHookQueueItemRepository = webHookQueueItemRepository;
            _unitOfWork = unitOfWork;
        }

        public void Delete(int id)
        {
            _webHookQueueItemRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// CreatedUtc is set from the current UTC time. The new item is saved before
        /// DeleteAfterDays runs, so the cleanup uses the retention days read at that moment.
        /// </summary>
        public void Insert(int automationEventId, string url, string body, FormMethodEnum formMethod, ContentTypeEnum? contentType, string userName, string password, bool authentication)
        {
            _webHookQueueItemRepository.Insert(new WebHookQueueItem()
            {
                AutomationEventId = automationEventId,
                CreatedUtc = DateTime.UtcNow,
                Url = url,
                Body = body,
                State = WebHookQueueItemStateEnum.Waiting,
                Authentication = authentication,
                ContentType = contentType,
                Password = password,
                UserName = userName,
                FormMethod = formMethod
            });

            _unitOfWork.SaveChanges();

            DeleteAfterDays();
        }

        public void DeleteAfterDays()
        {
            // The retention period comes from the globally loaded configuration, which must
            // already be loaded when this runs.
            int deleteAfterDays = RequestorConfig.loadedConfig.ClearLogsSettings.WebHookQueueItemsHistoryDays;
            _webHookQueueItemRepository.DeleteLogsAfterDays(deleteAfterDays);
        }

        
        public IQueryable<WebHookQueueItem> WebHookQueueItemQueryable()
        {
            return _webHookQueueItemRepository.Query();
        }
    }
}
