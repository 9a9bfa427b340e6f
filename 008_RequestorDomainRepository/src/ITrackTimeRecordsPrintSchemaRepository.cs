/*
 * Combines the generic repository over TrackTimeRecordsPrintSchema with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITrackTimeRecordsPrintSchemaRepository : IGenericRepository<TrackTimeRecordsPrintSchema>, IRepositoryBase
    {
    }
}
