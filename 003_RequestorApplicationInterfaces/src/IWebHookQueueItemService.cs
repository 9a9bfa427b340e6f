/*
 * Declares a web hook queue: inserting an item, querying the items, and deleting one by id.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IWebHookQueueItemService
    {
        /// <summary>
        /// Takes the automation event id, target url, body, form method, an optional content type,
        /// credentials and an authentication flag.
        /// </summary>
        void Insert(int automationEventId, string url, string body, FormMethodEnum formMethod, ContentTypeEnum? contentType, string userName, string password, bool authentication);

        IQueryable<WebHookQueueItem> WebHookQueueItemQueryable();

        void Delete(int id);
    }
}
