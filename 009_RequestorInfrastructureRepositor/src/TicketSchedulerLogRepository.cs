using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketSchedulerLogRepository : GenericRepository<TicketSchedulerLog>, ITicketSchedulerLogRepository
    {
        /// <summary>
        /// The entry is added to the context created here, and SaveChanges is then called on
        /// that same context.
        /// </summary>
        public void InsertTicketSchedulerLog(TicketSchedulerLog log)
        {
            using (RequestorDBContext context = new RequestorDBContext())
            {
                context.Set<TicketSchedulerLog>().Add(log);
                context.SaveChanges();
            }

        }

    }
}
