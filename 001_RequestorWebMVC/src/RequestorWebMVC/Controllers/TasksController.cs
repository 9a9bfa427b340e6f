using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Tasks (the module the menu and the ticket page's tasks box reach): the user's tasks, a task
    /// added (to a ticket or on its own), marked complete or not, deleted, through ITaskService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Operator")]
    [RequestorModuleAuthorize]
    public class TasksController : Controller
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITaskService _taskService;

        public TasksController(IUnitOfWork unitOfWork, ITaskService taskService)
        {
            _unitOfWork = unitOfWork;
            _taskService = taskService;
        }

        /// <summary>
        /// The user's tasks box (_Tasks): of the chosen source (those the user owns or is assigned
        /// when none), open ones by due date; the completed ones counted.
        /// </summary>
        public ActionResult Index(TasksModel model)
        {
            return View(LoadTasks(model));
        }

        /// <summary>
        /// The completed part of the tasks box, posted by its "include completed" check box.
        /// </summary>
        [HttpPost]
        public ActionResult LoadTasksCompleted(TasksModel model)
        {
            return PartialView("_TasksCompleted", LoadTasks(model));
        }

        /// <summary>
        /// The time records of a task (_TaskTrackTimeRecords), oldest first.
        /// </summary>
        public ActionResult TaskTrackTimeRecords(int id)
        {
            var task = _taskService.Get(id);
            var records = task == null ? new List<TaskTrackTimeRecordModel>()
                : task.TaskTrackTimeRecords.OrderBy(x => x.Id).Select(x => new TaskTrackTimeRecordModel { Id = x.Id, Description = x.Description, DurationInSecond = x.DurationInSeconds }).ToList();
            return PartialView("_TaskTrackTimeRecords", records);
        }

        private TasksModel LoadTasks(TasksModel model)
        {
            var user = MembershipR.GetUser();
            var query = _taskService.QueryTasks();
            switch (model.SourceType)
            {
                case TaskSourceEnum.MyTasks:
                    query = query.Where(x => x.UserProviderKey == user.UserProviderKey);
                    break;
                case TaskSourceEnum.AssignedToMe:
                    query = query.Where(x => x.AssignedTo == user.UserProviderKey);
                    break;
                case TaskSourceEnum.Category:
                    query = query.Where(x => x.TaskCategoryId == model.CategoryId && (x.UserProviderKey == user.UserProviderKey || x.AssignedTo == user.UserProviderKey));
                    break;
                default:
                    query = query.Where(x => x.UserProviderKey == user.UserProviderKey || x.AssignedTo == user.UserProviderKey);
                    break;
            }
            model.Tasks = query.OrderBy(x => x.MarkComplete).ThenBy(x => x.DueUTC).ToList();
            model.Count = model.Tasks.Count(x => x.MarkComplete);
            return model;
        }

        /// <summary>
        /// A new task, owned by the user, assigned to assignedTo (the user when empty); due is in
        /// the user's time zone. Back to the ticket when it belongs to one.
        /// </summary>
        [HttpPost]
        public ActionResult New(int? ticketId, string name, string description, string assignedTo, DateTime? due, TaskPriorityEnum taskPriority = TaskPriorityEnum.Medium)
        {
            var user = MembershipR.GetUser();
            var assigned = string.IsNullOrEmpty(assignedTo) ? user : MembershipR.GetUserByUserProviderKey(assignedTo) ?? user;
            if (!string.IsNullOrWhiteSpace(name))
            {
                _taskService.AddTask(null, ticketId, name, description, user.UserProviderKey, user.FullName, assigned.UserProviderKey, assigned.FullName,
                    due == null ? null : (DateTime?)TimeZoneInfo.ConvertTimeToUtc(due.Value, user.TimeZone), null, taskPriority, false, null, null);
                _unitOfWork.SaveChanges();
            }
            return Back(ticketId);
        }

        [HttpPost]
        public ActionResult MarkComplete(int id, bool markComplete)
        {
            var task = _taskService.Get(id);
            _taskService.MarkComplete(id, markComplete);
            _unitOfWork.SaveChanges();
            return Back(task?.TicketId);
        }

        [HttpPost]
        public ActionResult Delete(int id)
        {
            var ticketId = _taskService.Get(id)?.TicketId;
            _taskService.DeleteTask(id);
            _unitOfWork.SaveChanges();
            return Back(ticketId);
        }

        private ActionResult Back(int? ticketId)
        {
            if (ticketId != null)
                return RedirectToAction("Show", "Tickets", new { id = Requestor.IoC.IoCWorker.Resolve<ITicketService>().GetTicketREF(ticketId.Value) });
            return RedirectToAction("Index");
        }
    }
}
