/*
 * Adds deletion of queue item logs based on a day count.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
	public interface IWebHookQueueItemRepository : IGenericRepository<WebHookQueueItem>
	{
		void DeleteLogsAfterDays(int days);
	}
}
