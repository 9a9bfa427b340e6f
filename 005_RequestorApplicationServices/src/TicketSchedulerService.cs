/*
 * Stores ticket schedulers and their run logs. Insert and Update compute NextRun with
 * TicketSchedulerHelper.NextDate from the scheduler's own settings before saving, so the stored
 * next run matches the submitted settings. Delete detaches the logs that reference a scheduler so
 * the log history survives its removal.
 */
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Schedulers;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
	public class TicketSchedulerService : ITicketSchedulerService
	{
		private readonly ITicketSchedulerRepository _ticketSchedulerRepository;
		private readonly ITicketSchedulerLogRepository _ticketSchedulerLogRepository;
		private readonly ISchedulerRepository _schedulerRepository;
		private readonly IUnitOfWork _unitOfWork;

		public TicketSchedulerService(ITicketSchedulerRepository ticketSchedulerRepository, IUnitOfWork unitOfWork, ISchedulerRepository schedulerRepository, ITicketSchedulerLogRepository ticketSchedulerLogRepository)
		{
			_ticketSchedulerRepository = ticketSchedulerRepository;
			_schedulerRepository = schedulerRepository;
			_unitOfWork = unitOfWork;
			_ticketSchedulerLogRepository = ticketSchedulerLogRepository;
		}

		public void Insert(TicketScheduler ticketScheduler)
		{
			ticketScheduler.NextRun = TicketSchedulerHelper.NextDate(ticketScheduler);
			_ticketSchedulerRepository.Insert(ticketScheduler);
			_unitOfWork.SaveChanges();
		}

		public void Update(TicketScheduler ticketScheduler, List<TicketSchedulerPriority> priorities)
		{
			ticketScheduler.NextRun = TicketSchedulerHelper.NextDate(ticketScheduler);

			// Priorities are replaced wholesale by the given list rather than merged.
			ticketScheduler.TicketSchedulerPriorities.Clear();
			ticketScheduler.TicketSchedulerPriorities = priorities;
			_ticketSchedulerRepository.Update(ticketScheduler);
			_unitOfWork.SaveChanges();
		}

		public void Delete(int id)
		{
			// Setting TicketSchedulerId to null on each log keeps the logs while removing their
			// link; both changes are committed in one save.
			List<TicketSchedulerLog> tickets = _ticketSchedulerLogRepository.Query().Where(tl => tl.TicketSchedulerId == id).ToList();
			foreach (TicketSchedulerLog ticketSchedulerLog in tickets)
			{
				ticketSchedulerLog.TicketSchedulerId = null;
			}
			_ticketSchedulerRepository.Delete(id);
			_unitOfWork.SaveChanges();
		}

		/// <summary>
		/// Returns the query unevaluated, so callers can filter it further before it runs.
		/// </summary>
		public IQueryable<TicketScheduler> AllSchedulers()
		{
			return _ticketSchedulerRepository.Query();
		}

		public TicketScheduler Get(int id)
		{
			return _ticketSchedulerRepository.Get(id);
		}

		public void UpdateTimerScheduler(SchedulerLogTypeEnum schedulerLogType, string result, TimeSpan duration, int itemsProcessed, DateTime lastRunUTC)
		{
			// Delegates straight to the scheduler repository and does not call SaveChanges here.
			_schedulerRepository.UpdateSchedulerLog(schedulerLogType, result, duration, itemsProcessed, lastRunUTC);

		}

		public void InsertSchedulerLog(TicketSchedulerLog insertLog)
		{
			// Unlike Insert, neither this method nor UpdateFromTimer calls SaveChanges, so
			// committing is left to the shared unit of work.
			_ticketSchedulerLogRepository.Insert(insertLog);
		}

		public IEnumerable<TicketSchedulerLog> AllLogs()
		{
			return _ticketSchedulerLogRepository.GetAll();
		}

		public void UpdateFromTimer(TicketScheduler scheduler)
		{
			// Stores the scheduler as given, without recomputing NextRun as Update does.
			_ticketSchedulerRepository.Update(scheduler);
		}
	}
}
