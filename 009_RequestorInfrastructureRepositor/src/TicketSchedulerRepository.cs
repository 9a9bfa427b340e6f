/*
 * Repository for TicketScheduler rows, with a timer update that copies the run dates onto the
 * stored row.
 */
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketSchedulerRepository
        : GenericRepository<TicketScheduler>, ITicketSchedulerRepository
    {
        public void UpdateFromTimer(TicketScheduler scheduler)
        {
            // This uses its own short-lived context, and only LastRunDate and NextRun are copied
            // from the passed scheduler; its other values are not written.
            using (var db = new RequestorDBContext())
            {
                var group = db.TicketSchedulers.Find(scheduler.Id);
                group.LastRunDate = scheduler.LastRunDate;
                group.NextRun = scheduler.NextRun;
                Update(group);
                db.SaveChanges();
            }
        }
    }
}
