/*
 * Task repository that adds one query, which loads each task together with its Ticket and
 * TaskTrackTimeRecords.
 */
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TaskRepository : GenericRepository<Task>, ITaskRepository
    {
        public IQueryable<Task> QueryIncludeTicketAndTaskTrackTimeRecords()
        {
            // The query is returned unexecuted, so callers can add filters before the includes
            // run.
            return dbSet.Include(x => x.Ticket).Include(x => x.TaskTrackTimeRecords);
        }
    }

}
