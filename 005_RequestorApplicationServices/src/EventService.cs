/*
 * Records and queries user activity events through an event repository and a unit of work. Writes
 * go through the repository and are committed with SaveChanges. Reads return IQueryable sequences
 * whose filters are added only when needed, so callers can still add ordering or paging before the
 * query runs. Inserting an event first fills it in from the membership user, then trims old
 * history.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Interfaces;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
  public class EventService : IEventService
  {
    private readonly IEventRepository _eventRepository;
    private readonly IUnitOfWork _unitOfWork;

    public EventService(IEventRepository eventRepository, IUnitOfWork unitOfWork)
    {
      this._eventRepository = eventRepository;
      this._unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Logging is best-effort: an empty provider key or an unknown user returns without writing
    /// anything, and any exception goes to Logs.AddErrorLog instead of reaching the caller.
    /// </summary>
    public void InsertUserActivityLog(Event data)
    {
      try
      {
        if (string.IsNullOrEmpty(data.UserProviderKey))
          return;
        MembershipUserR userByUserProviderKey = MembershipR.GetUserByUserProviderKey(data.UserProviderKey);
        if (userByUserProviderKey == null)
          return;
        data.FullName = userByUserProviderKey.FullName;
        // Browser and Os are cut to 256 characters and Ip to 16 before the insert; for example, a
        // 300-character browser string is stored as its first 256 characters.
        data.Browser = StringUtils.Truncate(data.Browser, 256);
        data.Ip = StringUtils.Truncate(data.Ip, 16);
        data.Os = StringUtils.Truncate(data.Os, 256);
        _eventRepository.Insert(data);
        _unitOfWork.SaveChanges();
        // Trimming runs only after the new event has been saved, and it uses EventsHistoryDays
        // from the loaded configuration. If it throws, the error is logged, but the insert is
        // already committed.
        _eventRepository.DeleteHistoryAfterDays(RequestorConfig.loadedConfig.ClearLogsSettings.EventsHistoryDays);
      }
      catch (Exception ex)
      {
        Logs.AddErrorLog(ex);
      }
    }

    /// <summary>
    /// Each optional filter is applied only when it has a value. Both date bounds are inclusive, so
    /// an event whose DateAddUTC equals either bound still matches.
    /// </summary>
    public IQueryable<Event> GetActivityForUserQuery(
      string userProviderKey,
      EventTypeEnum? type,
      DateTime? dateFromUTC,
      DateTime? dateToUTC)
    {
      IQueryable<Event> query = _eventRepository.Query().Where(at => at.UserProviderKey == userProviderKey);
      if (type.HasValue)
        query = query.Where(x => (int) x.Type == (int) type.Value);
      if (dateFromUTC.HasValue)
        query = query.Where(x => x.DateAddUTC >= dateFromUTC.Value);
      if (dateToUTC.HasValue)
        query = query.Where(x => x.DateAddUTC <= dateToUTC.Value);
      return query;
    }

    public IQueryable<Event> GetAllAsQueryable() => _eventRepository.Query();

    public IQueryable<EventListResult> GetAllAsQueryable(
      string userProviderKey,
      DateTime? timeFromUtc,
      DateTime? timeUntilUtc,
      List<string> userProviderKeys,
      List<int> customers,
      List<EventTypeEnum> types,
      string ip)
    {
      // The caller's operator and super-operator flags come from the membership lookup of
      // userProviderKey. They are passed to FilterBy together with the other filters, unchanged.
      MembershipUserR userByUserProviderKey = MembershipR.GetUserByUserProviderKey(userProviderKey);
      return _eventRepository.FilterBy(userByUserProviderKey.UserProviderKey, userByUserProviderKey.IsOperator, userByUserProviderKey.IsSuperOperator, timeFromUtc, timeUntilUtc, userProviderKeys, customers, types, ip);
    }

    public List<Event> GetAllAsList() => _eventRepository.GetAll();

    /// <summary>
    /// The deletion is committed at once through SaveChanges.
    /// </summary>
    public void Delete(int id)
    {
      _eventRepository.Delete(id);
      _unitOfWork.SaveChanges();
    }

    /// <summary>
    /// Applies the same optional, inclusive filters as GetActivityForUserQuery, but across every
    /// user's events.
    /// </summary>
    public IQueryable<Event> GetActivityForTimePeriodQuery(
      EventTypeEnum? type,
      DateTime? dateFromUTC,
      DateTime? dateToUTC)
    {
      IQueryable<Event> query = _eventRepository.Query();
      if (type.HasValue)
        query = query.Where(x => (int) x.Type == (int) type.Value);
      if (dateFromUTC.HasValue)
        query = query.Where(x => x.DateAddUTC >= dateFromUTC.Value);
      if (dateToUTC.HasValue)
        query = query.Where(x => x.DateAddUTC <= dateToUTC.Value);
      return query;
    }
  }
}
