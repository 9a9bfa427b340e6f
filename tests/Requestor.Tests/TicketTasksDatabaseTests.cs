/*
 * Checks the task service on tickets against the migrated database: a task added with its time
 * records is read back, and a task marked complete stays complete. Each test saves its own
 * incident with InsertTicket, calls ITaskService and then IUnitOfWork.SaveChanges, and drops the
 * thread's DbContext before the final read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The ticket's tasks and their time records, and the ticket page's box order, through the program's own
    /// services as IoCWorker joins them.
    /// </summary>
    [Collection("database")]
    public class TicketTasksDatabaseTests
    {
        /// <summary>
        /// Saves an incident with the given subject and counter at once, so the returned ticket's
        /// Id can be passed to AddTask.
        /// </summary>
        private static Ticket InsertTicket(string subject, int number)
        {
            var ticket = new Ticket { Subject = subject, TicketType = TicketTypeEnum.Incident, TicketTypeIdREF = number, CreatedUTC = DateTime.UtcNow };
            IoCWorker.Resolve<ITicketRepository>().Insert(ticket);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            return ticket;
        }

        [Fact]
        public void TaskAddedToTicket_IsAmongTheTicketsTasks_WithItsTimeRecords()
        {
            var ticket = InsertTicket("Task holder", 9301);
            // One time record of 5400 seconds, an hour and a half, which is read back through Get
            // at the end.
            var records = new List<TaskTrackTimeRecord> { new TaskTrackTimeRecord { Description = "Cabling", DurationInSeconds = 5400 } };
            // Most of AddTask's arguments are null. The test supplies only the ticket Id, task
            // name, owner key and name, priority, a false flag and the time records.
            IoCWorker.Resolve<ITaskService>().AddTask(null, ticket.Id, "Check printer", null, "owner-key", "Owner", null, null,
                null, null, TaskPriorityEnum.Medium, false, null, records);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            // Single fails unless the ticket has exactly one task. The time records are then
            // checked on the task returned by Get, not on the one from GetForTicket.
            var task = IoCWorker.Resolve<ITaskService>().GetForTicket(ticket.Id).Single();
            Assert.Equal("Check printer", task.Name);
            Assert.False(task.MarkComplete);
            Assert.Equal(5400, IoCWorker.Resolve<ITaskService>().Get(task.Id).TaskTrackTimeRecords.Single().DurationInSeconds);
        }

        [Fact]
        public void TaskMarkedComplete_StaysCompleted()
        {
            var ticket = InsertTicket("Completed task holder", 9302);
            IoCWorker.Resolve<ITaskService>().AddTask(null, ticket.Id, "Replace toner", null, "owner-key", "Owner", null, null,
                null, null, TaskPriorityEnum.Low, false, null, null);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // The new task's Id is read back first, because MarkComplete takes an Id. A second
            // SaveChanges stores the change before the context is dropped.
            var id = IoCWorker.Resolve<ITaskService>().GetForTicket(ticket.Id).Single().Id;
            IoCWorker.Resolve<ITaskService>().MarkComplete(id, true);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            Assert.True(IoCWorker.Resolve<ITaskService>().Get(id).MarkComplete);
        }
    }
}
