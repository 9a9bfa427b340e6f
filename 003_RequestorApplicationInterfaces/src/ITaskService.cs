/*
 * Declares the application-layer contract for tasks: looking them up by id or ticket, querying
 * them, adding, editing, deleting and completing them, and managing task categories. Most category
 * calls take a user provider key beside the ids, and ChangeCategory also takes an operator flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Interfaces
{
    public interface ITaskService
    {
        List<Task> GetForTicket(int ticketId);

        void AddTask(int? categoryId, int? ticketId, string name, string description, string userProviderKey, string userFullName, string assignedTo, string assignedToFullName, DateTime? dueUTC, DateTime? startDateUtc, TaskPriorityEnum taskPriority, bool notification, DateTime? notificationUTC, List<TaskTrackTimeRecord> taskTrackTimeRecords);
        void DeleteTask(int taskId);
        Task Get(int taskId);
        /// <summary>
        /// EditTask takes the same arguments as AddTask, with taskId added after categoryId. The
        /// category, ticket and date arguments are nullable in both signatures.
        /// </summary>
        void EditTask(int? categoryId, int taskId, int? ticketId, string name, string description, string userProviderKey, string userFullName, string assignedTo, string assignedToFullName, DateTime? dueUTC, DateTime? startDateUtc, TaskPriorityEnum taskPriority, bool notification, DateTime? notificationUTC, List<TaskTrackTimeRecord> taskTrackTimeRecords);
        void MarkComplete(int taskId, bool markComplete);

        /// <summary>
        /// Returns IQueryable rather than a list, so callers can add further LINQ filters before
        /// the query runs.
        /// </summary>
        IQueryable<Task> QueryTasks();
        List<TaskCategory> GetCategoriesForUser(string userProviderKey);
        bool UpdateCategory(int id, TaskCategory category, string userProviderKey);
        void InsertCategory(TaskCategory category);
        bool DeleteCategory(int id, string userProviderKey);
        TaskCategory GetCategory(int id, string userProviderKey);
        void ChangeCategory(int id, int taskId, string userProviderKey, bool isOperator);
        void SortNote(List<int> sortedIds, string userProviderKey);
        List<Task> GetTasksForReminder();
        List<int> GetTasksOperatorGroupsForUser(string userProviderKey);
    }
}
