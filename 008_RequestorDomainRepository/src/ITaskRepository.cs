/*
 * Generic task CRUD plus QueryIncludeTicketAndTaskTrackTimeRecords, a parameterless deferred
 * IQueryable of tasks.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITaskRepository : IGenericRepository<Model.Entities.Task>, IRepositoryBase
    {
        IQueryable<Model.Entities.Task> QueryIncludeTicketAndTaskTrackTimeRecords();
    }
}
