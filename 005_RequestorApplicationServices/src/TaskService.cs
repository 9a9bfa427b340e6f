/*
 * Runs the application-level operations on tasks and task categories: creating, editing and
 * querying tasks; owner-only category changes; per-user category ordering; and picking tasks whose
 * reminders are due. Methods stage changes through the repositories or on entities they loaded,
 * then commit with SaveChanges on the injected unit of work. When a task gets an assignee, the
 * code looks up that user through MembershipR and asks the email filter service whether it may
 * notify them. Only if the filter allows it does NotificationCore queue the email.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Interfaces;
using Requestor.Domain.Repository;
using System.Linq.Expressions;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Users;

namespace Requestor.Application.Services
{
    public class TaskService : ITaskService
    {
        private ITaskRepository _taskRepository;
        private ITaskTrackTimeRecordRepository _taskTrackTimeRecordRepository;
        private ITaskCategoryRepository _taskCategoryRepository;
        private ITaskCategoryUserSettingsRepository _taskCategoryUserSettingRepository;
        /// <summary>
        /// Only DeleteCategory uses this, to detach templates from a category before it is removed.
        /// </summary>
        private ITaskTemplateRepository _taksTemplateRepository;
        /// <summary>
        /// Consulted before each assignment email is queued; a false answer suppresses the email
        /// but not the task save.
        /// </summary>
        private INotificationEmailFilterService _notificationEmailFilterService;
        private IUnitOfWork _unitOfWork;

        /// <summary>
        /// Stores the dependencies without null checks, so a missing one fails only when a method
        /// first uses it.
        /// </summary>
        public TaskService(ITaskRepository taskRepository, ITaskTrackTimeRecordRepository taskTrackTimeRecordRepository, IUnitOfWork unitOfWork, ITaskCategoryRepository taskCategoryRepository, ITaskCategoryUserSettingsRepository taskCategoryUserSettingRepository,
            ITaskTemplateRepository taskTemplateRepository, INotificationEmailFilterService notificationEmailFilterService)
        {
            this._taskRepository = taskRepository;
            this._taskTrackTimeRecordRepository = taskTrackTimeRecordRepository;
            this._unitOfWork = unitOfWork;
            this._taskCategoryRepository = taskCategoryRepository;
            this._taskCategoryUserSettingRepository = taskCategoryUserSettingRepository;
            this._taksTemplateRepository = taskTemplateRepository;
            this._notificationEmailFilterService = notificationEmailFilterService;
        }

        /// <summary>
        /// Returns a materialized list, empty when no task matches; tasks whose TicketId is null
        /// never match.
        /// </summary>
        public List<Domain.Model.Entities.Task> GetForTicket(int ticketId)
        {
            return _taskRepository.Query().Where(x => x.TicketId == ticketId).ToList();
        }

        /// <summary>
        /// Builds the entity with CreatedUtc set to the current UTC time and attaches the given
        /// time records as they are. It saves, then may queue an assignment email to the assignee.
        /// </summary>
        public void AddTask(int? categoryId, int? ticketId, string name, string description, string userProviderKey, string userFullName, string assignedTo, string assignedToFullName, DateTime? dueUTC, DateTime? startDateUtc,
            TaskPriorityEnum taskPriority, bool notification, DateTime? notificationUTC, List<TaskTrackTimeRecord> taskTrackTimeRecords)
        {
            var newTask = new Domain.Model.Entities.Task
                              {
                                  CreatedUtc = DateTime.UtcNow,
                                  TicketId = ticketId,
                                  Name = name,
                                  Description = description,
                                  StartDateUtc = startDateUtc,
                                  UserProviderKey = userProviderKey,
                                  UserFullName = userFullName,
                                  AssignedTo = assignedTo,
                                  AssignedToFullName = assignedToFullName,
                                  DueUTC = dueUTC,
                                  TaskPriority = taskPriority,
                                  TaskCategoryId = categoryId,
                                  Notification = notification,
                                  NotificationUTC = notificationUTC,
                                  TaskTrackTimeRecords = taskTrackTimeRecords
                              };
            _taskRepository.Insert(newTask);
            _unitOfWork.SaveChanges();
            //This needs to be done after generation of task id.
            if (!String.IsNullOrEmpty(newTask.AssignedTo))
            {
                // AssignedTo must resolve to a membership user, because its User.Email is read
                // directly.
                var assignedUser = MembershipR.GetUserByUserProviderKey(newTask.AssignedTo);
                if (!String.IsNullOrEmpty(assignedUser.User.Email))
                {
                    if (_notificationEmailFilterService.CanSendNotification(assignedUser.User.Email, NotificationResourceEnum.TaskAssignedToMe))
                    {
                        // The arguments are the recipient address and name, the resource type, the
                        // creator's user, the task, and the assignee's user, which is looked up a
                        // second time here.
                        NotificationCore.InsertEmailToQueue(assignedUser.User.Email, newTask.AssignedToFullName, NotificationResourceEnum.TaskAssignedToMe, MembershipR.GetUserByUserProviderKey(newTask.UserProviderKey), newTask,
                            MembershipR.GetUserByUserProviderKey(newTask.AssignedTo));
                    }
                }
            }
        }

        public void DeleteTask(int taskId)
        {
            _taskRepository.Delete(taskId);
        }

        public Domain.Model.Entities.Task Get(int taskId)
        {
            return _taskRepository.Get(taskId);
        }

        /// <summary>
        /// Overwrites every editable field of an existing task but leaves CreatedUtc alone. It
        /// replaces the time records only when a list is supplied, saves once, and emails the
        /// assignee only when the assignee changed.
        /// </summary>
        public void EditTask(int? categoryId, int taskId, int? ticketId, string name, string description, string userProviderKey, string userFullName, string assignedTo, string assignedToFullName, DateTime? dueUTC,
            DateTime? startDateUtc, TaskPriorityEnum taskPriority, bool notification, DateTime? notificationUTC, List<TaskTrackTimeRecord> taskTrackTimeRecords)
        {
            // The result is used without a null check, so taskId must refer to an existing task.
            var task = _taskRepository.Get(taskId);
            // The old assignee and notification time are captured before being overwritten,
            // because the reminder flag and the email decision compare against them.
            var taskAssignedTo = task.AssignedTo;
            var originalNotificationUtc = task.NotificationUTC;
            task.TicketId = ticketId;
            task.StartDateUtc = startDateUtc;
            task.Description = description;
            task.Name = name;
            task.UserProviderKey = userProviderKey;
            task.UserFullName = userFullName;
            task.AssignedTo = assignedTo;
            task.AssignedToFullName = assignedToFullName;
            task.DueUTC = dueUTC;
            task.TaskPriority = taskPriority;
            task.Notification = notification;
            task.TaskCategoryId = categoryId;
            // Example: a reminder was sent for 10:00. If the notification time stays 10:00, the
            // flag stays true. If it moves to 11:00, the flag becomes false, so
            // GetTasksForReminder can pick the task up again.
            task.ReminderEmailWasSent = (task.ReminderEmailWasSent && originalNotificationUtc == notificationUTC); //If it was already sent and the notification was not changed. DO NOT change the ReminderEmailWasSent flag
            task.NotificationUTC = notificationUTC;
            _taskRepository.Update(task);
            // Null keeps the existing records untouched; an empty list deletes them all and
            // inserts nothing.
            if (taskTrackTimeRecords != null)
            {
                // ToList takes a snapshot, so deleting records doesn't alter the collection being
                // enumerated.
                foreach (var rec in task.TaskTrackTimeRecords.ToList())
                {
                    _taskTrackTimeRecordRepository.Delete(rec);
                }

                foreach (var update in taskTrackTimeRecords)
                {
                    // Setting the navigation property links each incoming record to this task
                    // before it is inserted.
                    update.Task = task;
                    _taskTrackTimeRecordRepository.Insert(update);
                }
            }

            _unitOfWork.SaveChanges();
            // Reassigning to the same user or clearing the assignee sends nothing; only a new,
            // non-empty assignee is notified.
            if (!String.IsNullOrEmpty(task.AssignedTo) && taskAssignedTo != task.AssignedTo)
            {
                var assignedUser = MembershipR.GetUserByUserProviderKey(task.AssignedTo);

                if (!String.IsNullOrEmpty(assignedUser.User.Email))
                {
                    if (_notificationEmailFilterService.CanSendNotification(assignedUser.User.Email, NotificationResourceEnum.TaskAssignedToMe))
                    {
                        NotificationCore.InsertEmailToQueue(assignedUser.User.Email, task.AssignedToFullName, NotificationResourceEnum.TaskAssignedToMe, MembershipR.GetUserByUserProviderKey(task.UserProviderKey), task, MembershipR.GetUserByUserProviderKey(task.AssignedTo));
                    }
                }
            }
        }

        /// <summary>
        /// A missing task is ignored silently. This method does not call SaveChanges itself.
        /// </summary>
        public void MarkComplete(int taskId, bool markComplete)
        {
            var task = _taskRepository.Get(taskId);
            if (task != null)
            {
                task.MarkComplete = markComplete;
                _taskRepository.Update(task);
            }
        }

        /// <summary>
        /// The query is deferred: callers can compose further filters, and it runs only when
        /// enumerated.
        /// </summary>
        public IQueryable<Domain.Model.Entities.Task> QueryTasks()
        {
            return _taskRepository.QueryIncludeTicketAndTaskTrackTimeRecords();
        }

        /// <summary>
        /// Which categories are visible depends on whether the membership user is an operator.
        /// </summary>
        public List<TaskCategory> GetCategoriesForUser(string userProviderKey)
        {
            var membershipUser = MembershipR.GetUserByUserProviderKey(userProviderKey);
            return _taskCategoryRepository.GetTaskCategories(userProviderKey, membershipUser.IsOperator).ToList();
        }

        /// <summary>
        /// Gathers operator-group ids from every category visible to the user, skipping categories
        /// without groups. Example: groups {1,2} and {2,3} yield 1, 2 and 3 once each.
        /// </summary>
        public List<int> GetTasksOperatorGroupsForUser(string userProviderKey)
        {
            var operatorGroups = new List<int>();
            var assignedcategories = GetCategoriesForUser(userProviderKey);
            foreach (var category in assignedcategories)
            {
                if (category.OperatorGroups != null && category.OperatorGroups.Any())
                {
                    operatorGroups.AddRange(category.OperatorGroups.Select(g => g.Id));
                }
            }
            return operatorGroups.Distinct().ToList();
        }

        /// <summary>
        /// Commits immediately, so the category has its generated id when this returns.
        /// </summary>
        public void InsertCategory(TaskCategory category)
        {
            _taskCategoryRepository.Insert(category);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Only the owner may update; anyone else gets false and nothing changes. The id must
        /// exist, since the loaded category is used without a null check.
        /// </summary>
        public bool UpdateCategory(int id, TaskCategory category, string userProviderKey)
        {
            var updatedCategory = _taskCategoryRepository.Get(id);
            if (updatedCategory.UserProviderKey == userProviderKey)
            {
                updatedCategory.Color = category.Color;
                updatedCategory.Name = category.Name;
                // Each loaded collection is emptied before its reference is replaced with the
                // caller's collection.
                updatedCategory.OperatorGroups.Clear();
                updatedCategory.OperatorGroups = category.OperatorGroups;
                updatedCategory.Share = category.Share;
                updatedCategory.ShareType = category.ShareType;
                updatedCategory.TaskCategoryUsers.Clear();
                updatedCategory.TaskCategoryUsers = category.TaskCategoryUsers;
                _unitOfWork.SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the owner may delete. Tasks and templates pointing at the category are detached and
        /// saved first, so the category is no longer referenced when its delete is committed.
        /// </summary>
        public bool DeleteCategory(int id, string userProviderKey)
        {
            var deleteCategory = _taskCategoryRepository.Get(id);
            if (deleteCategory.UserProviderKey == userProviderKey)
            {
                var tasks = _taskRepository.Query().Where(wh => wh.TaskCategoryId == id).ToList();
                foreach (var task in tasks)
                {
                    task.TaskCategoryId = null;
                }
                var taskTemplates = _taksTemplateRepository.Query().Where(wh => wh.CategoryId == id).ToList();
                foreach (var template in taskTemplates)
                {
                    // Unlike tasks, templates also lose their assignee settings along with the
                    // category.
                    template.CategoryId = null;
                    template.AssignedTo = null;
                    template.AssignedSpecialValue = null;
                }
                _unitOfWork.SaveChanges();
                _taskCategoryRepository.Delete(deleteCategory);
                _unitOfWork.SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when the id doesn't exist or the category isn't visible to this user.
        /// </summary>
        public TaskCategory GetCategory(int id, string userProviderKey)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            return _taskCategoryRepository.GetTaskCategories(userProviderKey, user.IsOperator).FirstOrDefault(fr => fr.Id == id);
        }

        /// <summary>
        /// Visibility uses the caller-supplied operator flag rather than a membership lookup. If
        /// either the category or the task is missing, the call does nothing.
        /// </summary>
        public void ChangeCategory(int id, int taskId, string userProviderKey, bool isOperator)
        {
            var category = _taskCategoryRepository.GetTaskCategories(userProviderKey, isOperator).FirstOrDefault(fr => fr.Id == id);
            var task = _taskRepository.Get(taskId);
            if (task != null && category != null)
            {
                task.TaskCategoryId = id;
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Stores a per-user order for categories, with positions taken from the order of
        /// sortedIds. Each existing category is saved as it is handled.
        /// </summary>
        public void SortNote(List<int> sortedIds, string userProviderKey)
        {
            if (sortedIds == null)
            {
                return;
            }
            int index = 0;
            foreach (var id in sortedIds)
            {
                var findSortings = _taskCategoryUserSettingRepository.Query().FirstOrDefault(wh => wh.UserProviderKey == userProviderKey && wh.TaskCategoryId == id);

                // Ids with no category are skipped and don't consume a position. Example: [5, 9,
                // 7] with no category 9 gives 5 index 0 and 7 index 1.
                var findCategory = _taskCategoryRepository.Get(id);
                if (findCategory != null)
                {
                    if (findSortings != null)
                    {
                        findSortings.Index = index;
                    }
                    else
                    {
                        _taskCategoryUserSettingRepository.Insert(new TaskCategoryUserSettings
                        {
                            Index = index,
                            TaskCategoryId = id,
                            UserProviderKey = userProviderKey
                        });
                    }
                    // Saving inside the loop makes a repeated id find the setting just inserted.
                    // Example: [4, 4] leaves category 4 with index 1 and a single setting row.
                    _unitOfWork.SaveChanges();
                    index++;
                }
            }
        }
        /// <summary>
        /// Selects tasks with notification enabled, no reminder sent yet, and a notification time
        /// at or before now. It only selects them and does not set ReminderEmailWasSent.
        /// </summary>
        public List<Domain.Model.Entities.Task> GetTasksForReminder()
        {
            var nowDateUtc = DateTime.UtcNow;
            return _taskRepository.Query().Where(wh => wh.ReminderEmailWasSent == false && wh.Notification && wh.NotificationUTC <= nowDateUtc).ToList();
        }
    }
}
