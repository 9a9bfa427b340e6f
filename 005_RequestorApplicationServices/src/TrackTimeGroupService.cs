/*
 * Manages track-time groups: lookup, creation, editing, archiving and deletion, with each write
 * committed through the shared unit of work. Deleting a group also uses the time-record repository
 * to detach the group's records before the group is removed.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Application.Interfaces;
using Requestor.Domain.Repository;
using System.Linq;

namespace Requestor.Application.Services
{
  public class TrackTimeGroupService : ITrackTimeGroupService
  {
    private readonly ITrackTimeGroupRepository _trackTimeGroupRepository;
    private readonly ITrackTimeRecordRepository _trackTimeRecordRepository;
    private readonly IUnitOfWork _unitOfWork;

    public TrackTimeGroupService(ITrackTimeGroupRepository trackTimeGroupRepository, ITrackTimeRecordRepository trackTimeRecordRepository, IUnitOfWork unitOfWork)
    {
      this._trackTimeGroupRepository = trackTimeGroupRepository;
      this._trackTimeRecordRepository = trackTimeRecordRepository;
      this._unitOfWork = unitOfWork;
    }

    public TrackTimeGroup Get(int id) => _trackTimeGroupRepository.Get(id);

    /// <summary>
    /// The Id is read after SaveChanges, so a key the store assigns on save is the one returned.
    /// </summary>
    public int Create(TrackTimeGroup trackTimeGroup)
    {
      _trackTimeGroupRepository.Insert(trackTimeGroup);
      _unitOfWork.SaveChanges();
      return trackTimeGroup.Id;
    }

    /// <summary>
    /// Only Name, Description, Color, Code and IsArchived are copied onto the stored entity. An Id
    /// with no stored group makes the call return without changes.
    /// </summary>
    public void Edit(TrackTimeGroup trackTimeGroup)
    {
      TrackTimeGroup entity = _trackTimeGroupRepository.Get(trackTimeGroup.Id);
      if (entity == null)
        return;
      entity.Name = trackTimeGroup.Name;
      entity.Description = trackTimeGroup.Description;
      entity.Color = trackTimeGroup.Color;
      entity.Code = trackTimeGroup.Code;
      entity.IsArchived = trackTimeGroup.IsArchived;
      _trackTimeGroupRepository.Update(entity);
      _unitOfWork.SaveChanges();
    }

    public void Delete(int id)
    {
      // ToList loads all matching records before any is changed. Each record's group link is then
      // set to null, and these updates are committed with the group deletion by the single
      // SaveChanges below.
      foreach (TrackTimeRecord t in _trackTimeRecordRepository.Query().Where(wh => wh.TrackTimeGroupId == id).ToList())
        t.TrackTimeGroupId = new int?();
      _trackTimeGroupRepository.Delete(id);
      _unitOfWork.SaveChanges();
    }

    public IQueryable<TrackTimeGroup> TrackTimeGroupsQueryable() => _trackTimeGroupRepository.Query();

    /// <summary>
    /// A missing id is ignored. Unlike Edit, no Update call comes before SaveChanges here.
    /// </summary>
    public void SetArchived(int id, bool archived)
    {
      TrackTimeGroup entity = _trackTimeGroupRepository.Get(id);
      if (entity == null)
        return;
      entity.IsArchived = archived;
      _unitOfWork.SaveChanges();
    }
  }
}
