/*
 * Exposes TrackTimeRecord entities through the generic repository with no added members.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TrackTimeRecordRepository : GenericRepository<TrackTimeRecord>, ITrackTimeRecordRepository
    {
    }
}
