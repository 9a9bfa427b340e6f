/*
 * Exposes TrackTimeRecordsPrintSchema entities through the generic repository, adding no members
 * of its own.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TrackTimeRecordsPrintSchemaRepository : GenericRepository<TrackTimeRecordsPrintSchema>, ITrackTimeRecordsPrintSchemaRepository
    {
    }
}
