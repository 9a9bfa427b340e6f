/*
 * Combines the generic repository over TaskTrackTimeRecord with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITaskTrackTimeRecordRepository : IGenericRepository<TaskTrackTimeRecord>, IRepositoryBase
    {
    }
}
