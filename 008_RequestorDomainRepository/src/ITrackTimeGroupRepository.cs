/*
 * Combines the generic repository over TrackTimeGroup with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITrackTimeGroupRepository : IGenericRepository<TrackTimeGroup>, IRepositoryBase
    {
    }
}
