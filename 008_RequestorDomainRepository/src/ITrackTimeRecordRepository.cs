/*
 * Combines the generic repository over TrackTimeRecord with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITrackTimeRecordRepository : IGenericRepository<TrackTimeRecord>, IRepositoryBase
    {
    }
}
