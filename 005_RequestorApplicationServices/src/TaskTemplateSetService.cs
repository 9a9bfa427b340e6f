/*
 * Manages task template sets and turns them into concrete tasks on tickets. Create, update and
 * delete go through the repositories and commit through the shared unit of work. Index is kept as
 * a display order: a new set goes after the highest index, and a deletion renumbers the rest.
 * Update and Delete remove the child ticket types, ticket states and task templates explicitly,
 * saving after each group before touching the set itself. InitiateTasksFromTemplateSets picks
 * every set whose filters match a ticket and that has not already produced tasks on it, then
 * inserts one task per template.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;
using System;
using Requestor.Application.Core.Users;
using Task = Requestor.Domain.Model.Entities.Task;

namespace Requestor.Application.Services
{
	public class TaskTemplateSetService : ITaskTemplateSetService
	{
		private readonly ITaskTemplateSetRepository _taskTemplateSetRepository;
		private readonly ITaskTemplateRepository _taskTemplateRepository;
		private readonly ITaskRepository _taskRepository;
		private readonly ITaskTemplateSetTicketStateRepository _taskTemplateSetTicketStateRepository;
		private readonly ITaskTemplateSetTicketTypeRepository _taskTemplateSetTicketTypeRepository;
		private readonly IUnitOfWork _unitOfWork;

		public TaskTemplateSetService(ITaskTemplateSetRepository taskTemplateSetRepository,
			IUnitOfWork unitOfWork, ITaskTemplateRepository taskTemplateRepository, ITaskTemplateSetTicketStateRepository taskTemplateSetTicketStateRepository, ITaskTemplateSetTicketTypeRepository taskTemplateSetTicketTypeRepository, ITaskRepository taskRepository)
		{
			_taskTemplateRepository = taskTemplateRepository;
			_taskTemplateSetTicketStateRepository = taskTemplateSetTicketStateRepository;
			_taskTemplateSetTicketTypeRepository = taskTemplateSetTicketTypeRepository;
			_taskTemplateSetRepository = taskTemplateSetRepository;
			_taskRepository = taskRepository;
			_unitOfWork = unitOfWork;
		}

		public void Insert(TaskTemplateSet taskTemplate)
		{
			// Places the new set after the current highest index, or at 0 when there are none;
			// with indices 0, 1 and 4 the new set gets 5. Gaps left this way are closed only by
			// Reindex, which runs after a delete.
			taskTemplate.Index = _taskTemplateSetRepository.Query().Any() ? _taskTemplateSetRepository.Query().Max(mx => mx.Index) + 1 : 0;
			_taskTemplateSetRepository.Insert(taskTemplate);
			_unitOfWork.SaveChanges();
		}

		public List<TaskTemplateSet> GetAll()
		{
			return _taskTemplateSetRepository.GetAll();
		}

		public TaskTemplateSet Get(int id)
		{
			// Returns null when no set has this id.
			return _taskTemplateSetRepository.Query().FirstOrDefault(fr => fr.Id == id);
		}

		public void Update(int id, TaskTemplateSet taskTemplateSet)
		{
			// Edits the tracked entity rather than attaching the incoming one, replacing each
			// child collection in turn.
			TaskTemplateSet model = Get(id);
			model.Name = taskTemplateSet.Name;

			// Services are only unlinked, not deleted, so the service records themselves remain.
			model.Services.Clear();
			model.Services = taskTemplateSet.Services;
			_unitOfWork.SaveChanges();

			// ToList snapshots the children so deleting them does not alter the collection being
			// iterated; the old rows are deleted before the incoming collection is assigned.
			foreach (TaskTemplateSetTicketType child in model.TicketTypes.ToList())
			{
				_taskTemplateSetTicketTypeRepository.Delete(child);
			}

			model.TicketTypes.Clear();
			model.TicketTypes = taskTemplateSet.TicketTypes;
			_unitOfWork.SaveChanges();

			foreach (TaskTemplateSetTicketState child in model.TicketStates.ToList())
			{
				_taskTemplateSetTicketStateRepository.Delete(child);
			}

			model.TicketStates.Clear();
			model.TicketStates = taskTemplateSet.TicketStates;
			_unitOfWork.SaveChanges();

			// Old task templates are deleted outright; the new ones come entirely from the
			// argument.
			foreach (TaskTemplate child in model.Tasks.ToList())
			{
				_taskTemplateRepository.Delete(child);
			}
			model.Tasks.Clear();
				
			model.Tasks = taskTemplateSet.Tasks;
			_unitOfWork.SaveChanges();

			_taskTemplateSetRepository.Update(model);
			_unitOfWork.SaveChanges();
		}

		public void Delete(int id)
		{
			TaskTemplateSet model = Get(id);
			// Children are removed in the same order as in Update: services are unlinked, then
			// ticket types, ticket states and task templates are deleted, and each group is saved
			// separately.
			model.Services.Clear();
			_unitOfWork.SaveChanges();


			foreach (TaskTemplateSetTicketType child in model.TicketTypes.ToList())
			{
				_taskTemplateSetTicketTypeRepository.Delete(child);
			}

			model.TicketTypes.Clear();
			_unitOfWork.SaveChanges();


			foreach (TaskTemplateSetTicketState child in model.TicketStates.ToList())
			{
				_taskTemplateSetTicketStateRepository.Delete(child);
			}

			model.TicketStates.Clear();
			_unitOfWork.SaveChanges();

			foreach (TaskTemplate child in model.Tasks.ToList())
			{
				_taskTemplateRepository.Delete(child);
			}
			model.Tasks.Clear();
			_unitOfWork.SaveChanges();

			// Tasks already created from this set on tickets are kept but detached, so they no
			// longer refer to the deleted set.
			foreach (Task task in model.TicketTasks)
			{
				task.TaskTemplateSetId = null;
			}

			_taskTemplateSetRepository.Delete(id);
			_unitOfWork.SaveChanges();
			// Renumbers the remaining sets so their indices run contiguously from 0.
			Reindex();
		}

		private void Reindex() //After an Insert or Delete of a TaskTemplateSet the Index should be unique. Reindexes the TaskTemplateSets
		{
			// Assigns 0, 1, 2 and so on in the order GetAll returns the sets; if they come back
			// with indices 0, 2, 3 in that order, they become 0, 1, 2.
			int index = 0;
			List<TaskTemplateSet> taskTemplateSets = _taskTemplateSetRepository.GetAll();
			foreach (TaskTemplateSet taskTemplateSet in taskTemplateSets)
			{
				taskTemplateSet.Index = index;
				index = index + 1;
				_taskTemplateSetRepository.Update(taskTemplateSet);
			}
			_unitOfWork.SaveChanges();
		}

		public void InitiateTasksFromTemplateSets(Ticket ticket)
		{
			if (ticket.Tasks == null)
			{
				ticket.Tasks = new List<Task>();
			}
			// These are the ids of sets that already produced tasks on this ticket; those sets are
			// skipped, so calling this again does not duplicate their tasks.
			var taskTemplateSetIds  = ticket.Tasks.Where(sl => sl.TaskTemplateSetId.HasValue).Select(sl=>sl.TaskTemplateSetId).ToList();
			// A set applies when each of its ticket type, service and ticket state lists is either
			// empty, meaning no restriction, or contains the ticket's value. Templates come out
			// ordered by their set's Index, then by their own Index.
			List<TaskTemplate> taskTemplates = _taskTemplateSetRepository.Query()
				.Where(tts =>
					(!tts.TicketTypes.Any() || tts.TicketTypes.Any(an => an.TicketType == ticket.TicketType)) &&
					(!tts.Services.Any() || tts.Services.Any(an => an.Id == ticket.ServiceId)) &&
					(!tts.TicketStates.Any() || tts.TicketStates.Any(an => an.TicketState == ticket.TicketState)) && !taskTemplateSetIds.Contains(tts.Id)
				)
				.SelectMany(sl => sl.Tasks)
				.OrderBy(@or => @or.TaskTemplateSet.Index)
				.ThenBy(th => th.Index).ToList();
			foreach (TaskTemplate taskTemplate in taskTemplates)
			{
				if (ticket.Tasks == null)
				{
					ticket.Tasks = new List<Task>();
				}
				// The due date is NumberOfDays after the current UTC time, so 3 gives a due date
				// three days ahead; a missing NumberOfDays leaves it null.
				DateTime? date = null;
				if (taskTemplate.NumberOfDays != null)
				{
					date = DateTime.UtcNow.AddDays(taskTemplate.NumberOfDays.Value);
				}
				

				// When a special value is set, the assignee is the ticket's submitter or solver;
				// otherwise it is the template's fixed AssignedTo. Any other special value leaves
				// it null.
				string val = null;
				if (taskTemplate.AssignedSpecialValue != null)
				{
					switch (taskTemplate.AssignedSpecialValue.Value)
					{
						case TicketActionSpecialValueEnum.TICKET_SUBMITTER:
							val = ticket.SubmitterKey;
							break;
						case TicketActionSpecialValueEnum.TICKET_SOLVER:
							val = ticket.SolverKey;
							break;
					}
				}
				else
				{
					val = taskTemplate.AssignedTo;
				}

				// The task's user is resolved the same way, falling back to the template's
				// UserProviderKey.
				string user = null;
				if (taskTemplate.UserSpecialValue != null)
				{
					switch (taskTemplate.UserSpecialValue.Value)
					{
						case TicketActionSpecialValueEnum.TICKET_SUBMITTER:
							user = ticket.SubmitterKey;
							break;
						case TicketActionSpecialValueEnum.TICKET_SOLVER:
							user = ticket.SolverKey;
							break;
					}
				}
				else
				{
					user = taskTemplate.UserProviderKey;
				}

				// A template whose user is empty or not found by MembershipR produces no task. The
				// assignee is optional, and its full name is null when it cannot be resolved.
				if (!string.IsNullOrEmpty(user) && MembershipR.GetUserByUserProviderKey(user) != null)
				{
					_taskRepository.Insert(new Task
					{
						MarkComplete = false,
						CreatedUtc = DateTime.UtcNow,
						Name = taskTemplate.Name,
						TicketId = ticket.Id,
						TaskCategoryId = taskTemplate.CategoryId,
						TaskPriority = taskTemplate.TaskPriority,
						TaskTemplateSetId = taskTemplate.TaskTemplateSetId,
						Description = taskTemplate.Description,
						DueUTC = date,
						 UserProviderKey = user,
						UserFullName = MembershipR.GetUserByUserProviderKey(user).FullName,
						AssignedTo = val,
						AssignedToFullName = !string.IsNullOrEmpty(val)
							&& MembershipR.GetUserByUserProviderKey(val) != null
							? MembershipR.GetUserByUserProviderKey(val).FullName
							: null
					});
				}
			}

			// All inserted tasks are committed together in a single save.
			_unitOfWork.SaveChanges();
		}
	}
}
