/*
 * Declares print schemas for time records: get, delete and set as default by id, query all
 * schemas, and insert or update a schema together with its column list.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface ITrackTimeRecordsPrintSchemaService
    {
        TrackTimeRecordsPrintSchema Get(int id);

        /// <summary>
        /// Insert and Update both take the schema and its column list in one call.
        /// </summary>
        void Insert(TrackTimeRecordsPrintSchema trackTimeRecordsPrintSchema, List<TrackTimeRecordsPrintSchemaColumn> trackTimeRecordsPrintSchemaColumns);

        void Update(TrackTimeRecordsPrintSchema trackTimeRecordsPrintSchema, List<TrackTimeRecordsPrintSchemaColumn> trackTimeRecordsPrintSchemaColumns);

        void SetAsDefault(int id);

        IQueryable<TrackTimeRecordsPrintSchema> TrackTimeRecordsPrintSchemasQueryable();

        void Delete(int id);
    }
}
