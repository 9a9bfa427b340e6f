using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketSchedulerLogRepository : GenericRepository<TicketSchedulerLog>, ITicketSchedulerLogRepository
    {
        /// <summary>
        /// The entry is queued through the base Insert, and SaveChanges is then called on the
        /// context created here.
        /// </summary>
        public void InsertTicketSchedulerLog(TicketSchedulerLog log)
        {
            using (RequestorDBContext context = new RequestorDBContext())
            {
                Insert(log);
                context.SaveChanges();
            }

        }

    }
}
