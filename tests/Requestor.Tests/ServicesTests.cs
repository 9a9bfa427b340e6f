/*
 * Unit tests for the application services that use no database. Repositories are Moq mocks, or
 * lists wrapped by Rows, where Query reads the list and Insert appends to it, so a test can
 * inspect what a service wrote. NewTicketService builds the real TicketService by reflection: each
 * constructor parameter takes a given dependency of a fitting type or else a new loose mock. Other
 * services are built with null for the dependencies a test does not reach. The one test that
 * replaces RequestorConfig.loadedConfig restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Application.Services;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using Xunit;

namespace Requestor.Tests
{
    // Shares RequestorConfig.loadedConfig with WebTests: not run beside them.
    [Collection("RequestorConfig")]
    public class ServicesTests
    {
        /// <summary>
        /// A working day with a lunch break: 8:00 to 11:30 and 12:30 to 17:00, in the calendar's
        /// local time.
        /// </summary>
        private static CalendarWeekDay OfficeDay(DayOfWeek day)
        {
            return new CalendarWeekDay
            {
                DayOfWeek = (int)day,
                WorkingDay = true,
                CalendarWorkingIntervals = new List<CalendarWorkingInterval>
                {
                    new CalendarWorkingInterval { Interval = Interval<TimeOfDay>.Create(new TimeOfDay(8, 0), new TimeOfDay(11, 30)) },
                    new CalendarWorkingInterval { Interval = Interval<TimeOfDay>.Create(new TimeOfDay(12, 30), new TimeOfDay(17, 0)) },
                },
            };
        }

        [Fact]
        public void IsWorkingTime_FollowsWeekDaysIntervalsAndHolidaysInCalendarZone()
        {
            const int calendarId = 9101;
            // Only Monday, Tuesday, Saturday and Sunday are defined. Saturday works all day,
            // Sunday is off, and the two-day holiday falls on a Monday and a Tuesday.
            var calendar = new Calendar
            {
                Id = calendarId,
                TimeZoneValue = "Europe/Prague",
                CalendarWeekDays = new List<CalendarWeekDay>
                {
                    OfficeDay(DayOfWeek.Monday),
                    OfficeDay(DayOfWeek.Tuesday),
                    new CalendarWeekDay { DayOfWeek = (int)DayOfWeek.Saturday, WorkingDay = true, AllDay = true },
                    new CalendarWeekDay { DayOfWeek = (int)DayOfWeek.Sunday, WorkingDay = false },
                },
                CalendarHolidays = new List<CalendarHoliday> { new CalendarHoliday { FromDate = new DateTime(2024, 12, 23), UntilDate = new DateTime(2024, 12, 24) } },
            };
            var repository = new Mock<ICalendarRepository>();
            // In case the service loads the calendar by its id, the mock returns the same object.
            repository.Setup(r => r.LoadCompleteCalendar(calendarId)).Returns(calendar);
            var service = new CalendarService(repository.Object, null, null);

            // Prague is UTC+1 in winter; 6 January 2025 is a Monday.
            Assert.True(service.IsWorkingTime(new DateTime(2025, 1, 6, 7, 0, 0, DateTimeKind.Utc), calendar));
            // 6:59 UTC is 7:59 local time, one minute before the first interval starts.
            Assert.False(service.IsWorkingTime(new DateTime(2025, 1, 6, 6, 59, 0, DateTimeKind.Utc), calendar));
            // 10:45 UTC is 11:45 local time, inside the lunch break.
            Assert.False(service.IsWorkingTime(new DateTime(2025, 1, 6, 10, 45, 0, DateTimeKind.Utc), calendar));
            // 15:59 UTC is 16:59 local time, the last minute of the afternoon. 16:00 UTC is 17:00
            // local time, which no longer counts, so an interval's end is excluded.
            Assert.True(service.IsWorkingTime(new DateTime(2025, 1, 6, 15, 59, 0, DateTimeKind.Utc), calendar));
            Assert.False(service.IsWorkingTime(new DateTime(2025, 1, 6, 16, 0, 0, DateTimeKind.Utc), calendar));
            // Sunday 23:30 UTC is Monday 00:30 in Prague; Saturday works all day, Sunday not at all.
            Assert.False(service.IsWorkingTime(new DateTime(2025, 1, 5, 23, 30, 0, DateTimeKind.Utc), calendar));
            // 2:00 UTC on the Saturday is 3:00 local time, still inside a day that works all day.
            Assert.True(service.IsWorkingTime(new DateTime(2025, 1, 4, 2, 0, 0, DateTimeKind.Utc), calendar));
            Assert.False(service.IsWorkingTime(new DateTime(2025, 1, 5, 12, 0, 0, DateTimeKind.Utc), calendar));
            // The holiday covers Monday 23 and Tuesday 24 December, both days included.
            Assert.False(service.IsWorkingTime(new DateTime(2024, 12, 23, 9, 0, 0, DateTimeKind.Utc), calendar));
            Assert.False(service.IsWorkingTime(new DateTime(2024, 12, 24, 15, 0, 0, DateTimeKind.Utc), calendar));
            // The following Monday at 10:00 local time lies outside the holiday and inside the
            // first interval.
            Assert.True(service.IsWorkingTime(new DateTime(2024, 12, 30, 9, 0, 0, DateTimeKind.Utc), calendar));
        }

        /// <summary>A repository mock over a list: Query reads it, Insert adds to it.</summary>
        private static Mock<TRepository> Rows<TRepository, T>(List<T> rows) where TRepository : class, IGenericRepository<T>
        {
            var repository = new Mock<TRepository>();
            // Returns the list through a lambda, so each Query call also sees rows inserted since
            // the setup.
            repository.Setup(r => r.Query()).Returns(() => rows.AsQueryable());
            // Appends the very object passed in, so the test can check and change the row the
            // service created.
            repository.Setup(r => r.Insert(It.IsAny<T>())).Callback<T>(rows.Add);
            return repository;
        }

        /// <summary>The real TicketService; dependencies not given are loose mocks.</summary>
        private static TicketService NewTicketService(params object[] dependencies)
        {
            // Single: TicketService is expected to have exactly one public constructor.
            var constructor = typeof(TicketService).GetConstructors().Single();
            // Each parameter takes the first given dependency that its type accepts, so the order
            // of the arguments does not matter. A parameter with no match gets the Object of a new
            // loose Mock of that type, whose members return default values.
            return (TicketService)constructor.Invoke(constructor.GetParameters()
                .Select(p => dependencies.FirstOrDefault(p.ParameterType.IsInstanceOfType)
                    ?? ((Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(p.ParameterType))).Object)
                .ToArray());
        }

        private static TicketStateLog StateLog(DateTime enteredUtc, TicketStateEnum state)
        {
            return new TicketStateLog { EnteredUtc = enteredUtc, TicketState = state };
        }

        [Fact]
        public void CloseTicketFromWorkflow_ClosesIntoTheTypesClosedState_NotWithAnOpenSubticket()
        {
            // An accepted incident that is escalated to second-line support; closing it must also
            // end the escalation.
            var incident = new Ticket { Id = 1, TicketType = TicketTypeEnum.Incident, TicketState = TicketStateEnum.IncidentAccepted, TicketEscalationState = TicketEscalationStateEnum.InSolution, FunctionEscalatedTo2ndLineSupport = true };
            var parent = new Ticket { Id = 2, TicketType = TicketTypeEnum.ServiceRequest, TicketState = TicketStateEnum.ServiceRequestAccepted };
            // The parent's subticket is closed, but that one's own subticket is still open.
            var relations = new List<TicketRelatedTicket>
            {
                new TicketRelatedTicket { TicketIdFrom = 2, TicketIdTo = 3, TicketTo = new Ticket { Id = 3, Closed = true }, RelationType = TicketRelationTypeEnum.TreeRelation },
                new TicketRelatedTicket { TicketIdFrom = 3, TicketIdTo = 4, TicketTo = new Ticket { Id = 4 }, RelationType = TicketRelationTypeEnum.TreeRelation },
            };
            var stateLogs = new List<TicketStateLog>();
            var approvals = new Mock<IApprovalService>();
            var slas = new Mock<ISlaService>();
            // Relations and state logs are lists the test can read back. Approvals and SLAs are
            // mocks checked with Verify.
            var service = NewTicketService(Rows<ITicketRelatedTicketRepository, TicketRelatedTicket>(relations).Object,
                Rows<ITicketStateLogRepository, TicketStateLog>(stateLogs).Object, approvals.Object, slas.Object);

            service.CloseTicketFromWorkflow(incident, null, true);
            Assert.True(incident.Closed);
            Assert.Equal(TicketStateEnum.IncidentClosed, incident.TicketState);
            Assert.Equal(TicketEscalationStateEnum.EscalationFinished, incident.TicketEscalationState);
            Assert.False(incident.FunctionEscalatedTo2ndLineSupport);
            var log = Assert.Single(stateLogs);
            Assert.Equal(TicketStateEnum.IncidentClosed, log.TicketState);
            // The state log's entry time is the ticket's closing time, not a separate timestamp.
            Assert.Equal(incident.ClosedUTC, log.EnteredUtc);
            slas.Verify(s => s.FinishActiveTicketSlas(incident));

            // Closing it again changes nothing.
            DateTime? closedUtc = incident.ClosedUTC;
            service.CloseTicketFromWorkflow(incident, null, true);
            // The closing time is kept and no second log is written. Together with the check
            // below, approvals were deleted only once over both calls.
            Assert.Equal(closedUtc, incident.ClosedUTC);
            Assert.Single(stateLogs);
            approvals.Verify(a => a.DeleteActiveTicketApprovals(1), Times.Once());

            service.CloseTicketFromWorkflow(parent, null, true);
            // Ticket 4, open under the closed subticket 3, keeps the parent open. The parent stays
            // in its accepted state and its approvals are not deleted.
            Assert.False(parent.Closed);
            Assert.Equal(TicketStateEnum.ServiceRequestAccepted, parent.TicketState);
            approvals.Verify(a => a.DeleteActiveTicketApprovals(2), Times.Never());
        }

        [Fact]
        public void TicketMessages_EditOwnDeleteAsManagerSplitAsSolver()
        {
            // Saves the static config, which ServicesTests shares with other tests, so the finally
            // block can put it back even when an assert fails.
            RequestorConfig savedConfig = RequestorConfig.loadedConfig;
            try
            {
                // Edit, delete and split are all allowed, so each check below depends only on the
                // message, the ticket and the user.
                RequestorConfig.loadedConfig = new RequestorConfig { TicketMessageAllowEdit = true, TicketMessageAllowDelete = true, TicketAllowSplit = true };
                var ticket = new Ticket
                {
                    TicketType = TicketTypeEnum.Incident,
                    SolverKey = "solver",
                    Service = new Service { Managers = new List<ServiceManager> { new ServiceManager { UserProviderKey = "manager", TicketType = TicketTypeEnum.Incident } } },
                };
                Func<string, string, bool, TicketUserMessage> message = (author, operatorKey, first) =>
                    new TicketUserMessage { Ticket = ticket, UserProviderKey = author, OperatorKey = operatorKey, FirstMessage = first, Source = TicketUserMessageSourceEnum.Web };
                var service = NewTicketService();

                // A plain web reply written by the user themselves, not the first message and not
                // private.
                var reply = message("user", null, false);
                Assert.True(service.CanEditMessage(reply, "user"));
                Assert.True(service.CanDeleteMessage(reply, "user"));
                // The manager may delete the user's reply but not edit it. The solver may not
                // delete it.
                Assert.False(service.CanEditMessage(reply, "manager"));
                Assert.True(service.CanDeleteMessage(reply, "manager"));
                Assert.False(service.CanDeleteMessage(reply, "solver"));
                // Written by an operator in the user's name: the operator's message.
                var onBehalf = message("user", "solver", false);
                Assert.True(service.CanEditMessage(onBehalf, "solver"));
                Assert.False(service.CanEditMessage(onBehalf, "user"));
                // The first message is never deleted; mails stay as they came.
                var first = message("user", null, true);
                Assert.True(service.CanEditMessage(first, "user"));
                Assert.False(service.CanDeleteMessage(first, "manager"));
                var mail = message("user", null, false);
                mail.Source = TicketUserMessageSourceEnum.Email;
                Assert.False(service.CanEditMessage(mail, "user"));
                Assert.False(service.CanDeleteMessage(mail, "manager"));
                // Only the solver splits, from a public reply that isn't the first message.
                Assert.True(service.CanSplitTicket(reply, "solver"));
                Assert.False(service.CanSplitTicket(reply, "manager"));
                Assert.False(service.CanSplitTicket(first, "solver"));
                // A private reply cannot be split off, even by the solver.
                reply.Private = true;
                Assert.False(service.CanSplitTicket(reply, "solver"));

                // A new message. The config is first switched off entirely, then switched back on
                // with the ticket closed; both ways block editing and deleting.
                var later = message("user", null, false);
                RequestorConfig.loadedConfig = new RequestorConfig();
                Assert.False(service.CanEditMessage(later, "user"));
                Assert.False(service.CanDeleteMessage(later, "user"));
                RequestorConfig.loadedConfig = new RequestorConfig { TicketMessageAllowEdit = true, TicketMessageAllowDelete = true };
                ticket.Closed = true;
                Assert.False(service.CanEditMessage(later, "user"));
                Assert.False(service.CanDeleteMessage(later, "manager"));
            }
            finally
            {
                RequestorConfig.loadedConfig = savedConfig;
            }
        }

        [Fact]
        public void ChangeTicketPriority_MatrixTakesUrgencyAndImpact_LogsOldAndNewValue_RefreshesSlas()
        {
            // The urgency object is set only on the matrix record that maps urgency 2 to High, so
            // the assert below shows where the ticket's new urgency comes from.
            var urgent = new PriorityUrgency { Id = 2, Name = "Urgent" };
            var priority = new Priority
            {
                Id = 5,
                Name = "Impact x urgency",
                PriorityType = PriorityTypeEnum.PriorityMatrix,
                PriorityMatrixRecords = new List<PriorityMatrixRecord>
                {
                    new PriorityMatrixRecord { PriorityUrgencyId = 1, PriorityImpactId = 1, PriorityValue = new PriorityValue { Id = 1, Name = "Low" } },
                    new PriorityMatrixRecord { PriorityUrgencyId = 2, PriorityImpactId = 1, PriorityUrgency = urgent, PriorityValue = new PriorityValue { Id = 2, Name = "High" } },
                },
            };
            // The ticket starts at urgency 1 and impact 1, which the matrix maps to Low.
            var ticketPriority = new TicketPriority { PriorityId = 5, Priority = priority, PriorityUrgencyId = 1, PriorityImpactId = 1 };
            var ticket = new Ticket { Id = 7, TicketType = TicketTypeEnum.Incident, TicketTypeIdREF = 3 };
            ticket.TicketPriorities.Add(ticketPriority);
            var tickets = new Mock<ITicketRepository>();
            tickets.Setup(r => r.Get(7)).Returns(ticket);
            var priorities = new Mock<IPriorityRepository>();
            priorities.Setup(r => r.Get(5)).Returns(priority);
            var sysMessages = new List<TicketSysMessage>();
            var events = new Mock<IEventService>();
            var slas = new Mock<ISlaService>();
            var service = NewTicketService(tickets.Object, priorities.Object, Rows<ITicketSysMessageRepository, TicketSysMessage>(sysMessages).Object, events.Object, slas.Object);

            // The same urgency and impact as before: an Information message comes back and no
            // system message is written.
            OperationMessage unchanged = service.ChangeTicketPriority(7, 5, 1, 1, null, "Olga Operator", "olga");
            Assert.Equal(MessageType.Information, unchanged.Type);
            Assert.Empty(sysMessages);

            // Urgency 2 with impact 1 moves the value from Low to High. The ticket's urgency
            // object is taken from the matching matrix record.
            OperationMessage changed = service.ChangeTicketPriority(7, 5, 2, 1, null, "Olga Operator", "olga");
            Assert.True(changed.Success);
            Assert.Same(urgent, ticketPriority.PriorityUrgency);
            var sysMessage = Assert.Single(sysMessages);
            Assert.Equal(TicketSysMessageResourceEnum.TicketPriorityChanged, sysMessage.Resource);
            // The system message carries the operator's display name, the priority's name, then
            // the old value and the new value, in that order.
            Assert.Equal(new[] { "Olga Operator", "Impact x urgency", "Low", "High" }, new[] { sysMessage.CodeBook1, sysMessage.CodeBook2, sysMessage.CodeBook3, sysMessage.CodeBook4 });
            events.Verify(e => e.InsertUserActivityLog(It.Is<Event>(x => x.Type == EventTypeEnum.ChangePriority && x.OldValue == "Low" && x.NewValue == "High" && x.TicketId == 7)));
            // The SLAs are refreshed exactly once, for the change only, not for the call that
            // changed nothing.
            slas.Verify(s => s.RefreshActiveTicketSlas(ticket, It.IsAny<SlaTypeEnum?>(), It.IsAny<int?>()), Times.Once());
        }

        [Fact]
        public void TicketRelationCanAdd_RefusesSelfDuplicatesSecondParentAndCycles()
        {
            // Tree relations run from 1 down to 2 and from 2 down to 3. Tickets 5 and 6 are linked
            // two-way.
            var relations = new List<TicketRelatedTicket>
            {
                new TicketRelatedTicket { TicketIdFrom = 1, TicketIdTo = 2, RelationType = TicketRelationTypeEnum.TreeRelation },
                new TicketRelatedTicket { TicketIdFrom = 2, TicketIdTo = 3, RelationType = TicketRelationTypeEnum.TreeRelation },
                new TicketRelatedTicket { TicketIdFrom = 5, TicketIdTo = 6, RelationType = TicketRelationTypeEnum.TwoWayRelation },
            };
            var service = NewTicketService(Rows<ITicketRelatedTicketRepository, TicketRelatedTicket>(relations).Object);

            // A ticket cannot be related to itself, and an existing two-way link is refused in
            // either direction.
            Assert.False(service.TicketRelationCanAdd("u", 4, 4, TicketRelationTypeEnum.TwoWayRelation));
            Assert.False(service.TicketRelationCanAdd("u", 5, 6, TicketRelationTypeEnum.TwoWayRelation));
            Assert.False(service.TicketRelationCanAdd("u", 6, 5, TicketRelationTypeEnum.TwoWayRelation));
            // A two-way link between tickets in different trees is allowed.
            Assert.True(service.TicketRelationCanAdd("u", 6, 1, TicketRelationTypeEnum.TwoWayRelation));
            // A subticket has one parent, and no ticket becomes a subticket of its own subticket.
            Assert.False(service.TicketRelationCanAdd("u", 4, 3, TicketRelationTypeEnum.TreeRelation));
            Assert.False(service.TicketRelationCanAdd("u", 3, 1, TicketRelationTypeEnum.TreeRelation));
            Assert.True(service.TicketRelationCanAdd("u", 3, 4, TicketRelationTypeEnum.TreeRelation));
            // Ticket 1 has no parent yet, so it may go under the unrelated ticket 4.
            Assert.True(service.TicketRelationCanAdd("u", 4, 1, TicketRelationTypeEnum.TreeRelation));
        }

        private static SlaService NewSlaService(ICalendarService calendarService, IUnitOfWork unitOfWork = null, ITicketSlaRepository ticketSlaRepository = null)
        {
            // Only the unit of work, the ticket SLA repository and the calendar service are
            // supplied. The tests pass only while the code paths they call need no other
            // dependency.
            return new SlaService(unitOfWork, null, null, null, ticketSlaRepository, null, null, null, null, null, calendarService);
        }

        [Fact]
        public void SlaBreach_CountsWorkingMinutesOutsidePausedStates()
        {
            var start = new DateTime(2025, 3, 3, 8, 0, 0, DateTimeKind.Utc);
            var calendar = new Calendar { Id = 1 };
            var calendarService = new Mock<ICalendarService>();
            calendarService.Setup(c => c.IsWorkingTime(It.IsAny<DateTime>(), calendar)).Returns(true);
            var service = NewSlaService(calendarService.Object);
            var sla = new Sla { StopInPosponedState = true };
            var ticket = new Ticket { TicketType = TicketTypeEnum.ServiceRequest };
            // The ticket is assigned at minute 0, postponed at minute 30 and assigned again at
            // minute 70. The SLA runs from minute 0 to minute 90 against a 60-minute goal.
            ticket.TicketStateLogs.Add(StateLog(start, TicketStateEnum.ServiceRequestAssigned));
            ticket.TicketStateLogs.Add(StateLog(start.AddMinutes(30), TicketStateEnum.ServiceRequestPostponed));
            ticket.TicketStateLogs.Add(StateLog(start.AddMinutes(70), TicketStateEnum.ServiceRequestAssigned));
            var ticketSla = new TicketSla { Active = true, Sla = sla, Ticket = ticket, StartUtc = start, EndUtc = start.AddMinutes(90), SlaGoal = new SlaGoal { TimeOut = TimeSpan.FromMinutes(60), Calendar = calendar } };

            // 30 + 20 minutes count against the 60-minute goal: in time.
            Assert.False(service.HasTimeLeft(ticketSla));
            // Not paused while postponed: all 90 minutes count.
            sla.StopInPosponedState = false;
            // With pauses off, all 90 minutes count, which is more than 60, and HasTimeLeft
            // returns true.
            Assert.True(service.HasTimeLeft(ticketSla));
            // Minutes outside working time don't count: with the first 30 off, exactly the goal is used up, still in time.
            calendarService.Setup(c => c.IsWorkingTime(It.Is<DateTime>(t => t < start.AddMinutes(30)), calendar)).Returns(false);
            // Only minutes 30 to 90 count, which makes 60, exactly the goal and not over it, so
            // the result is false again.
            Assert.False(service.HasTimeLeft(ticketSla));
            // A finished one is judged by the time it had left.
            ticketSla.Active = false;
            // An inactive SLA is judged only by its stored EndTimeLeft: one minute below zero
            // gives true, five minutes left gives false.
            ticketSla.EndTimeLeft = TimeSpan.FromMinutes(-1);
            Assert.True(service.HasTimeLeft(ticketSla));
            ticketSla.EndTimeLeft = TimeSpan.FromMinutes(5);
            Assert.False(service.HasTimeLeft(ticketSla));
        }

        [Fact]
        public void SlaTimeLeft_ComputedSavedAndReusedForAMinute_StopsAtTheMinimumCounterLimit()
        {
            var start = new DateTime(2025, 3, 3, 8, 0, 0, DateTimeKind.Utc);
            var calendar = new Calendar { Id = 1 };
            var calendarService = new Mock<ICalendarService>();
            calendarService.Setup(c => c.IsWorkingTime(It.IsAny<DateTime>(), calendar)).Returns(true);
            var unitOfWork = new Mock<IUnitOfWork>();
            var ticketSlas = new Mock<ITicketSlaRepository>();
            var service = NewSlaService(calendarService.Object, unitOfWork.Object, ticketSlas.Object);
            Func<Sla, TicketSla> running = sla => new TicketSla
            {
                Active = true, Sla = sla, Ticket = new Ticket { TicketType = TicketTypeEnum.Incident }, StartUtc = start, EndUtc = start.AddMinutes(90),
                SlaGoal = new SlaGoal { TimeOut = TimeSpan.FromMinutes(60), Calendar = calendar },
            };

            // An incident with no state logs, running 90 working minutes against a 60-minute goal.
            var ticketSla = running(new Sla());
            // 60 - 90 = -30 minutes. The end of the range becomes the pointer, and the record is
            // updated and saved once.
            Assert.Equal(TimeSpan.FromMinutes(-30), service.GetTimeLeftAndSave(ticketSla));
            Assert.Equal(start.AddMinutes(90), ticketSla.LastComputedPointerUtc);
            ticketSlas.Verify(r => r.Update(ticketSla), Times.Once());
            unitOfWork.Verify(u => u.SaveChanges(), Times.Once());
            // Asked again within the minute: the saved value, not recomputed nor saved again.
            ticketSla.EndUtc = start.AddMinutes(30);
            // Recomputed, the new EndUtc at minute 30 would give +30. Getting the cached -30 with
            // no further Update shows the saved value was reused.
            Assert.Equal(TimeSpan.FromMinutes(-30), service.GetTimeLeftAndSave(ticketSla));
            ticketSlas.Verify(r => r.Update(ticketSla), Times.Once());

            var limited = running(new Sla { MinimumCounterLimit = TimeSpan.FromMinutes(10) });
            // With a 10-minute minimum, counting stops when 10 minutes remain, at minute 50. The
            // pointer is set there and the exceeded flag is raised.
            Assert.Equal(TimeSpan.FromMinutes(10), service.GetTimeLeft(limited));
            Assert.True(limited.MinimumCounterLimitExceeded);
            Assert.Equal(start.AddMinutes(50), limited.LastComputedPointerUtc);

            var finished = running(new Sla());
            finished.Active = false;
            finished.EndTimeLeft = TimeSpan.FromMinutes(12);
            // An inactive SLA returns its stored EndTimeLeft without computing anything.
            Assert.Equal(TimeSpan.FromMinutes(12), service.GetTimeLeft(finished));
        }

        [Fact]
        public void SlaState_FinishedPausedOrRunning()
        {
            // No calendar service: the state comes only from the flags, the state logs and the
            // times.
            var service = NewSlaService(null);
            var sla = new Sla { StopInPosponedState = true };
            var ticket = new Ticket { TicketType = TicketTypeEnum.Incident };
            // Assigned two hours ago and postponed one hour ago: the latest log is the one that
            // decides.
            ticket.TicketStateLogs.Add(StateLog(DateTime.UtcNow.AddHours(-2), TicketStateEnum.IncidentAssigned));
            ticket.TicketStateLogs.Add(StateLog(DateTime.UtcNow.AddHours(-1), TicketStateEnum.IncidentPostponed));
            var ticketSla = new TicketSla { Active = true, Sla = sla, Ticket = ticket, StartUtc = DateTime.UtcNow.AddHours(-3) };

            Assert.Equal(TicketSlaStateEnum.Paused, service.GetTicketSlaState(ticketSla));
            sla.StopInPosponedState = false;
            Assert.Equal(TicketSlaStateEnum.Running, service.GetTicketSlaState(ticketSla));
            // A closed state log pauses the SLA too, even with pauses for postponed state switched
            // off.
            ticket.TicketStateLogs.Add(StateLog(DateTime.UtcNow.AddMinutes(-5), TicketStateEnum.IncidentClosed));
            Assert.Equal(TicketSlaStateEnum.Paused, service.GetTicketSlaState(ticketSla));
            // A solved time, or an EndUtc set, makes the state Finished whatever the logs say.
            ticket.MarkedAsSolvedUTC = DateTime.UtcNow;
            Assert.Equal(TicketSlaStateEnum.Finished, service.GetTicketSlaState(ticketSla));
            ticket.MarkedAsSolvedUTC = null;
            ticketSla.EndUtc = DateTime.UtcNow;
            Assert.Equal(TicketSlaStateEnum.Finished, service.GetTicketSlaState(ticketSla));
        }

        [Fact]
        public void SatisfactionRating_OnlyBySubmitter_ChangeableUntilCompletedUnlessEditable()
        {
            var satisfaction = new Satisfaction { Id = 3 };
            // Option 31 rates 1 and option 32 rates 0, and both belong to satisfaction 3. Ticket 8
            // was submitted by the key used as the rating user below.
            var good = new SatisfactionOption { Id = 31, SatisfactionId = 3, Value = 1, Satisfaction = satisfaction };
            var bad = new SatisfactionOption { Id = 32, SatisfactionId = 3, Value = 0, Satisfaction = satisfaction };
            var options = new Mock<ISatisfactionOptionRepository>();
            options.Setup(r => r.Get(31)).Returns(good);
            options.Setup(r => r.Get(32)).Returns(bad);
            var tickets = new Mock<ITicketRepository>();
            tickets.Setup(r => r.Get(8)).Returns(new Ticket { Id = 8, SubmitterKey = "anna" });
            var ratings = new List<TicketSatisfaction>();
            var service = new SatisfactionService(null, new Mock<IUnitOfWork>().Object, null, options.Object,
                Rows<ITicketSatisfactionRepository, TicketSatisfaction>(ratings).Object, null, tickets.Object, null, null, null);

            // A user other than the submitter cannot rate the ticket, so nothing is inserted.
            service.SaveTicketSatisfaction(31, 8, "ben");
            Assert.Empty(ratings);

            service.SaveTicketSatisfaction(31, 8, "anna");
            var rating = Assert.Single(ratings);
            // The rating takes the satisfaction id from the option, and the option's value as a
            // double.
            Assert.Equal(new object[] { 3, 31, 1.0, "anna" }, new object[] { rating.SatisfactionId, rating.SatisfactionOptionId, rating.Value, rating.UserProviderKey });
            Assert.False(string.IsNullOrEmpty(rating.UrlHash));
            // The stored row has no Satisfaction set, so it is set here for the calls that follow.
            rating.Satisfaction = satisfaction;
            service.SaveTicketSatisfaction(32, 8, "ben");
            Assert.Equal(31, rating.SatisfactionOptionId);

            // The submitter changes the rating in place. There is still one row, now option 32
            // with value 0.
            service.SaveTicketSatisfaction(32, 8, "anna");
            Assert.Single(ratings);
            Assert.Equal(32, rating.SatisfactionOptionId);
            Assert.Equal(0.0, rating.Value);

            // A comment completes the rating. After that a new choice is ignored until the
            // satisfaction allows users to edit.
            service.SaveTicketSatisfactionComment(32, 8, "anna", "Too slow");
            Assert.True(rating.IsCompleted);
            Assert.Equal("Too slow", rating.Text);
            service.SaveTicketSatisfaction(31, 8, "anna");
            Assert.Equal(32, rating.SatisfactionOptionId);
            satisfaction.CanUserEdit = true;
            service.SaveTicketSatisfaction(31, 8, "anna");
            Assert.Equal(31, rating.SatisfactionOptionId);
        }

        [Fact]
        public void SatisfactionCsat_ShareOfSatisfiedCompletedAnswers()
        {
            var csat = new Satisfaction { MetricsType = SatisfactionMetricsEnum.Csat };
            var nps = new Satisfaction { MetricsType = SatisfactionMetricsEnum.Nps };
            Func<Satisfaction, string, double, bool, TicketSatisfaction> answer = (satisfaction, user, value, completed) =>
                new TicketSatisfaction { Satisfaction = satisfaction, UserProviderKey = user, Value = value, IsCompleted = completed };
            // The first user's completed CSAT answers are 1, 0.75, 0.625 and 0.5; a fifth answer
            // is not completed, and a sixth belongs to an NPS satisfaction.
            var answers = new List<TicketSatisfaction>
            {
                answer(csat, "anna", 1, true), answer(csat, "anna", 0.75, true), answer(csat, "anna", 0.625, true), answer(csat, "anna", 0.5, true),
                answer(csat, "anna", 0, false), answer(nps, "anna", 0, true), answer(csat, "ben", 0, true),
                answer(csat, "carl", 1, true), answer(csat, "carl", 0.75, true), answer(csat, "carl", 0.25, true),
            };
            var service = new SatisfactionService(null, null, null, null, Rows<ITicketSatisfactionRepository, TicketSatisfaction>(answers).Object, null, null, null, null, null);

            // 1, 0.75 and 0.625 count as satisfied but 0.5 does not, so 3 of 4 gives 75. The
            // uncompleted answer and the NPS answer are left out.
            Assert.Equal(75, service.GetMetricsValueForUser("anna", SatisfactionMetricsEnum.Csat));
            // 1 and 0.75 count but 0.25 does not: 2 of 3 is 66.7, rounded to 67.
            Assert.Equal(67, service.GetMetricsValueForUser("carl", SatisfactionMetricsEnum.Csat));
            Assert.Equal(0, service.GetMetricsValueForUser("ben", SatisfactionMetricsEnum.Csat));
            // Only the first user has an NPS answer, so only for that user does a metrics value
            // exist.
            Assert.True(service.ExistMetricsValueForUser("anna", SatisfactionMetricsEnum.Nps));
            Assert.False(service.ExistMetricsValueForUser("ben", SatisfactionMetricsEnum.Nps));
        }

        [Fact]
        public void ApprovalVote_RoundDecidedByItsMode()
        {
            var ticketApprovals = new Mock<ITicketApprovalRepository>();
            var service = new ApprovalService(new Mock<IUnitOfWork>().Object, null, null, null, ticketApprovals.Object, null, null, null, null);
            // Each round is one approving item for four users. Setting up a new round makes Get(1)
            // return it, so every vote below goes to the latest round.
            Func<ApprovalModeEnum, double, TicketApproval> round = (mode, percentage) =>
            {
                var approval = new TicketApproval
                {
                    Ticket = new Ticket { TicketType = TicketTypeEnum.ServiceRequest, TicketState = TicketStateEnum.ServiceRequestConfirmed },
                    TicketApprovalItems = new List<TicketApprovalItem>
                    {
                        new TicketApprovalItemApproving
                        {
                            ApproveMode = mode, ApprovePercentage = percentage,
                            Users = new[] { "a", "b", "c", "d" }.Select(u => new TicketApprovalItemApprovingUser { UserProviderKey = u }).ToList(),
                        },
                    },
                };
                ticketApprovals.Setup(r => r.Get(1)).Returns(approval);
                return approval;
            };

            // More than 50 %: two of four is not enough, three are.
            var percent = round(ApprovalModeEnum.MoreThanPercentage, 50);
            // Two approvals and one refusal out of four. Even with the last vote still to come, 50
            // % is not more than 50 %, so the round stays open.
            foreach (var vote in new[] { Tuple.Create("a", true), Tuple.Create("b", true), Tuple.Create("c", false) })
            {
                service.TicketApproveVote(vote.Item1, 1, vote.Item2, ActionInterfaceSourceEnum.Web);
                Assert.False(percent.Finished);
            }
            // The fourth approval makes 3 of 4, which is 75 %, so the round is finished and
            // approved with a time stamp.
            service.TicketApproveVote("d", 1, true, ActionInterfaceSourceEnum.Web);
            Assert.True(percent.Finished);
            Assert.True(percent.Approved);
            Assert.NotNull(percent.ApprovedOrNotUTC);

            // All: one refusal declines the round.
            var all = round(ApprovalModeEnum.All, 0);
            service.TicketApproveVote("a", 1, true, ActionInterfaceSourceEnum.Web);
            Assert.False(all.Finished);
            service.TicketApproveVote("b", 1, false, ActionInterfaceSourceEnum.Web);
            Assert.True(all.Finished);
            Assert.False(all.Approved);
            // A later vote does not reopen the finished round.
            service.TicketApproveVote("b", 1, true, ActionInterfaceSourceEnum.Web);
            Assert.True(all.Finished);

            // At least one: declined only once everybody has refused.
            var any = round(ApprovalModeEnum.AtLeastOne, 0);
            // Three refusals out of four still leave one possible approval, so the round stays
            // open.
            foreach (string user in new[] { "a", "b", "c" })
                service.TicketApproveVote(user, 1, false, ActionInterfaceSourceEnum.Web);
            Assert.False(any.Finished);
            service.TicketApproveVote("d", 1, true, ActionInterfaceSourceEnum.Web);
            Assert.True(any.Finished);
            Assert.True(any.Approved);
        }

        [Fact]
        public void TicketPageIframes_FillTicketPlaceholdersUrlEncoded()
        {
            // Iframe 2 has the lower index and is for operators only. Iframe 3 is inactive and
            // must never appear.
            var iframes = new List<Iframe>
            {
                new Iframe { Id = 1, Index = 1, Active = true, IframeArea = IframeAreaEnum.TicketView, Url = "https://crm/x?t={{TICKET_REF}}&s={{TICKET_SUBJECT}}&m={{SUBMITTER_EMAIL}}&c={{SUBMITTER_FIELD_4}}&o={{SOLVER_EMAIL}}&u={{USER_ID}}" },
                new Iframe { Id = 2, Index = 0, Active = true, OperatorsOnly = true, IframeArea = IframeAreaEnum.TicketView, Url = "https://ops/{{TICKET_ID}}" },
                new Iframe { Id = 3, Index = 2, Active = false, IframeArea = IframeAreaEnum.TicketView, Url = "https://off" },
            };
            var userFields = new Mock<IUserFieldRepository>();
            // Field 4 is a custom drop-down, so its placeholder takes the title of the item the
            // user chose.
            userFields.Setup(r => r.Get(4)).Returns(new UserField { Id = 4, FieldType = UserFieldTypeEnum.Custom, CustomFieldType = CustomFieldTypeEnum.DropDown });
            var submitter = new User
            {
                Id = "anna", Email = "anna@example.com", Phones = new List<UserPhone>(),
                UserFieldData = new List<UserFieldData> { new UserFieldData { UserFieldId = 4, UserFieldItem = new UserFieldItem { Title = "Gold & Silver" } } },
            };
            var ticket = new Ticket { Id = 42, TicketType = TicketTypeEnum.Incident, TicketTypeIdREF = 7, Subject = "Printer down", Submitter = submitter, SubmitterKey = "anna" };
            var service = new IframeService(null, Rows<IIframeRepository, Iframe>(iframes).Object, null, userFields.Object);

            var forOperator = service.GetIframes(IframeAreaEnum.TicketView, "olga", true, "Olga", LanguageEnum.en, ticket);
            // Sorted by Index, so iframe 2 comes before iframe 1, and the inactive one is left
            // out.
            Assert.Equal(new[] { 2, 1 }, forOperator.Select(x => x.Iframe.Id));
            Assert.Equal("https://ops/42", forOperator[0].ReplacedUrlEncoded);
            // Values are URL-encoded: a space becomes +, & becomes %26 and @ becomes %40. The
            // reference is built from the type's prefix and TicketTypeIdREF 7, padded to six
            // digits. SOLVER_EMAIL stays as written because the ticket has no solver, and USER_ID
            // is the viewer's key.
            Assert.Equal("https://crm/x?t=INC-000007&s=Printer+down&m=anna%40example.com&c=Gold+%26+Silver&o={{SOLVER_EMAIL}}&u=olga", forOperator[1].ReplacedUrlEncoded);

            var forUser = service.GetIframes(IframeAreaEnum.TicketView, "anna", false, "Anna", LanguageEnum.en, ticket);
            // A viewer who is not an operator gets only the iframe that is not marked
            // OperatorsOnly.
            Assert.Equal(new[] { 1 }, forUser.Select(x => x.Iframe.Id));
        }

        [Fact]
        public void TicketPageIframes_EncodeTheUsersFullName()
        {
            var iframes = new List<Iframe> { new Iframe { Id = 1, Active = true, IframeArea = IframeAreaEnum.TicketView, Url = "https://crm/x?n={{USER_FULLNAME}}" } };
            var service = new IframeService(null, Rows<IIframeRepository, Iframe>(iframes).Object, null, null);

            var result = service.GetIframes(IframeAreaEnum.TicketView, "olga", true, "Olga Novak", LanguageEnum.en, new Ticket { Id = 42 });
            // The full name comes from the fifth argument, and its space is encoded as +.
            Assert.Equal("https://crm/x?n=Olga+Novak", result.Single().ReplacedUrlEncoded);
        }

        [Fact]
        public void CustomFormValidation_AcceptsAnyTextWhenNoPatternIsSet()
        {
            // A regular-expression field with no pattern set, checked by a service built with
            // every dependency null.
            var field = new CustomFormField { Id = 5, Title = "Asset tag", Type = CustomFieldTypeEnum.RegularExpression };
            var service = new CustomFormService(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);

            var result = service.ValidateCustomForms(new List<CustomFormFieldData> { new CustomFormFieldDataTicket { CustomFormFieldId = 5, TextBoxValue = "PC-0042" } }, new List<CustomFormField> { field });
            Assert.True(result.Success);
        }

        [Fact]
        public void GroupReport_CountsTicketsOpenAndClosedPerService()
        {
            var network = new Service { Id = 1, Name = "Network" };
            var mail = new Service { Id = 2, Name = "Mail" };
            Func<Service, bool, TicketListResult> ticket = (service, closed) =>
                new TicketListResult { ticket = new Ticket { ServiceId = service.Id, Service = service, Closed = closed } };
            // Four tickets: three for Network, two of them open, and one closed ticket for Mail.
            var tickets = new[] { ticket(network, false), ticket(network, true), ticket(mail, true), ticket(network, false) }.AsQueryable();
            var byService = new ReportColumn { ColumnFieldType = ColumnFieldEnum.Service };
            var columns = new[] { ColumnFieldEnum.GroupByCount, ColumnFieldEnum.GroupByCountOpen, ColumnFieldEnum.GroupByCountClose }
                .Select(c => new ReportColumn { ColumnFieldType = c }).Prepend(byService).ToList();
            var reports = new ReportService(null, null, null, null, null, null, null, null, null, null);

            // Takes the grouping column, the sort key as a string and all columns. Each row is an
            // object that holds one property per column and is read by reflection.
            var rows = reports.GroupReport(tickets, new List<ReportColumn> { byService }, "Key.ServiceName", columns).Cast<object>()
                .Select(row => string.Join("/", new[] { "Service", "GroupByCount", "GroupByCountOpen", "GroupByCountClose" }.Select(name => row.GetType().GetProperty(name).GetValue(row))));
            // Rows are sorted by service name, so Mail comes first. Network has 3 tickets in all,
            // 2 open and 1 closed.
            Assert.Equal(new[] { "Mail/1/0/1", "Network/3/2/1" }, rows);
        }

        [Fact]
        public void GroupReport_ShowsAnSlaColumnListedTwiceOnce()
        {
            var network = new Service { Id = 1, Name = "Network" };
            var tickets = new[] { new TicketListResult { ticket = new Ticket { ServiceId = 1, Service = network, TicketSlas = new List<TicketSla> { new TicketSla { SlaId = 3 } } } } }.AsQueryable();
            var byService = new ReportColumn { ColumnFieldType = ColumnFieldEnum.Service };
            // The same SLA count column is listed twice and must give one row property, named from
            // the column value without its colon.
            var columns = new List<ReportColumn> { byService, new ReportColumn { ColumnFieldTypeValue = "SlaInTimeCount:3" }, new ReportColumn { ColumnFieldTypeValue = "SlaInTimeCount:3" } };
            var reports = new ReportService(null, null, null, null, null, null, null, null, null, null);

            var row = reports.GroupReport(tickets, new List<ReportColumn> { byService }, "Key.ServiceName", columns).Cast<object>().Single();
            Assert.NotNull(row.GetType().GetProperty("SlaInTimeCount3"));
        }
    }
}
