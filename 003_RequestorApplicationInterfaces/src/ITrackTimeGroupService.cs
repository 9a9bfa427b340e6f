/*
 * Declares the operations on track time groups: get, edit, delete and archive one group by its int
 * id, create one and get an int back, or query all groups.
 */
using Requestor.Domain.Model.Entities;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface ITrackTimeGroupService
    {
        TrackTimeGroup Get(int id);

        int Create(TrackTimeGroup trackTimeGroup);

        void Edit(TrackTimeGroup trackTimeGroup);

        void Delete(int id);

        IQueryable<TrackTimeGroup> TrackTimeGroupsQueryable();

        void SetArchived(int id, bool archived);
    }
}
