/*
 * Unit tests of domain rules that need no database: ticket references, state summaries, priority
 * and risk matrices, deadlines and progress, per-user ticket rights, time-of-day intervals,
 * scheduler day lists, user names, role ranking, chat sessions and report column encoding. Each
 * test builds entities in memory and asserts what their properties and static helpers compute. The
 * expected values therefore serve as the specification of these rules, and changing a rule means
 * changing the matching assertion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Roles;
using Requestor.Application.Security;
using Xunit;
using Chat = Requestor.Domain.Model.Chat;

namespace Requestor.Tests
{
    public class DomainTests
    {
        [Fact]
        public void TicketRef_ShownForEachTypeParsesBack()
        {
            // Plain tickets are numbered by Id, the other types by their own counter.
            Assert.Equal("TIC-000042", new Ticket { Id = 42, TicketTypeIdREF = 7, TicketType = TicketTypeEnum.EndUserTicket }.TicketREF);
            // Every type other than the plain end-user ticket uses TicketTypeIdREF, here 7,
            // instead of Id 42, and pads the number to six digits.
            Assert.Equal("INC-000007", new Ticket { Id = 42, TicketTypeIdREF = 7, TicketType = TicketTypeEnum.Incident }.TicketREF);
            // A number wider than six digits is written in full, not cut to six.
            Assert.Equal("CHG-1234567", new Ticket { Id = 1, TicketTypeIdREF = 1234567, TicketType = TicketTypeEnum.Change }.TicketREF);
            // This overload takes Id, type and type counter in that order and picks between the
            // two numbers the same way the property does.
            Assert.Equal("REQ-000007", Ticket.GetTicketREF(42, TicketTypeEnum.ServiceRequest, 7));
            // noLeadingZeros drops the padding: 42 instead of 000042.
            Assert.Equal("TIC-42", Ticket.GetTicketREF(42, TicketTypeEnum.EndUserTicket, 7, noLeadingZeros: true));

            // Round trip over the five types, padded and unpadded.
            foreach (TicketTypeEnum type in new[] { TicketTypeEnum.EndUserTicket, TicketTypeEnum.Incident, TicketTypeEnum.ServiceRequest, TicketTypeEnum.Problem, TicketTypeEnum.Change })
            {
                foreach (bool noLeadingZeros in new[] { false, true })
                {
                    // This overload takes the type first and prints the given number directly, so
                    // 42 must come back whichever type is used.
                    string reference = Ticket.GetTicketREF(type, 42, noLeadingZeros);
                    Assert.True(Ticket.ParseTicketREF(reference, out TicketTypeEnum parsedType, out int parsedNumber), reference);
                    Assert.Equal(type, parsedType);
                    Assert.Equal(42, parsedNumber);
                }
            }
        }

        [Fact]
        public void ParseTicketREF_AcceptsCaseAndSeparatorVariants_RejectsTheRest()
        {
            // Parsing trims outer spaces, ignores case and accepts a space as the separator.
            Assert.True(Ticket.ParseTicketREF("  req 5 ", out TicketTypeEnum type, out int number));
            Assert.Equal(TicketTypeEnum.ServiceRequest, type);
            Assert.Equal(5, number);
            // Leading zeros are read as the plain number, 000003 giving 3.
            Assert.True(Ticket.ParseTicketREF("pro-000003", out type, out number));
            Assert.Equal(TicketTypeEnum.Problem, type);
            Assert.Equal(3, number);

            // Rejected cases: a number with no prefix, an unknown prefix, a doubled separator, a
            // second reference after the first, and a number beyond the int range.
            foreach (string bad in new[] { "42", "XYZ-42", "INC--42", "INC-42 INC-43", "INC-99999999999" })
            {
                Assert.False(Ticket.ParseTicketREF(bad, out type, out number), bad);
                // A failed parse still resets the out number to zero.
                Assert.Equal(0, number);
            }
        }

        [Fact]
        public void TicketState_SetsTheSummaryState()
        {
            // Sample states of every ticket type and the summary each must report; states of
            // different types share the same summaries.
            var expected = new Dictionary<TicketStateEnum, TicketSummaryStateEnum>
            {
                { TicketStateEnum.TicketInQueue, TicketSummaryStateEnum.Registered },
                { TicketStateEnum.ChangeRegistered, TicketSummaryStateEnum.Registered },
                { TicketStateEnum.IncidentAssigned, TicketSummaryStateEnum.Registered },
                { TicketStateEnum.ProblemInvestigated, TicketSummaryStateEnum.Registered },
                { TicketStateEnum.IncidentSolved, TicketSummaryStateEnum.Solved },
                { TicketStateEnum.ChangeImplementationDone, TicketSummaryStateEnum.Solved },
                { TicketStateEnum.ServiceRequestPostponed, TicketSummaryStateEnum.Postponed },
                { TicketStateEnum.IncidentSuspended, TicketSummaryStateEnum.WaitingForSubmitterResponse },
                { TicketStateEnum.ProblemAccepted, TicketSummaryStateEnum.SolutionApproved },
                { TicketStateEnum.TicketClosed, TicketSummaryStateEnum.Closed },
                { TicketStateEnum.ChangeClosed, TicketSummaryStateEnum.Closed },
            };
            foreach (var pair in expected)
            {
                // Only TicketState is set, so nothing else can influence the summary, and the
                // state's name in the message shows which one failed.
                var ticket = new Ticket { TicketState = pair.Key };
                Assert.True(pair.Value == ticket.TicketSummaryState, pair.Key.ToString());
            }
        }

        [Fact]
        public void Priority_AndChangeRisk_FollowTheMatrixOfTheirInputs()
        {
            // A Priority set directly does not survive: as soon as urgency changes while impact is
            // unknown, the priority becomes null.
            var ticket = new Ticket { Priority = PriorityEnum.Low };
            ticket.Urgency = UrgencyEnum.High;
            Assert.Null(ticket.Priority);
            ticket.Impact = ImpactEnum.High;
            // High urgency with high impact gives Critical, and lowering urgency to Medium drops
            // it to High.
            Assert.Equal(PriorityEnum.Critical, ticket.Priority);
            ticket.Urgency = UrgencyEnum.Medium;
            Assert.Equal(PriorityEnum.High, ticket.Priority);
            ticket.Impact = ImpactEnum.Low;
            ticket.Urgency = UrgencyEnum.Low;
            // Low urgency with low impact is the bottom of the matrix, VeryLow.
            Assert.Equal(PriorityEnum.VeryLow, ticket.Priority);
            ticket.Impact = null;
            // Clearing either input clears the priority again.
            Assert.Null(ticket.Priority);

            ticket.ChangeRiskProbability = ProbabilityEnum.Medium;
            Assert.Null(ticket.ChangeRiskCategory);
            ticket.ChangeImpact = ImpactEnum.Low;
            // The risk category follows the same pattern: Medium probability with Low change
            // impact gives Low, and clearing an input gives null.
            Assert.Equal(RiskCategoryEnum.Low, ticket.ChangeRiskCategory);
            ticket.ChangeRiskProbability = null;
            Assert.Null(ticket.ChangeRiskCategory);
        }

        [Fact]
        public void Deadline_ExceededAndProgress()
        {
            DateTime now = DateTime.UtcNow;
            // A ticket without a deadline never counts as exceeded.
            Assert.False(new Ticket { CreatedUTC = now.AddDays(-2) }.IsOrWasDeadlineExceeded());
            Assert.False(new Ticket { DeadlineUTC = now.AddHours(1) }.IsOrWasDeadlineExceeded());
            Assert.True(new Ticket { DeadlineUTC = now.AddHours(-1) }.IsOrWasDeadlineExceeded());
            // Closed without a solved time is not counted as exceeded, even with the deadline
            // behind it.
            Assert.False(new Ticket { DeadlineUTC = now.AddHours(-1), Closed = true }.IsOrWasDeadlineExceeded());
            // Solved an hour after the deadline still counts as exceeded once closed.
            Assert.True(new Ticket { DeadlineUTC = now.AddHours(-2), MarkedAsSolvedUTC = now.AddHours(-1), Closed = true }.IsOrWasDeadlineExceeded());
            // Solved before the deadline is not exceeded, although that deadline has passed since.
            Assert.False(new Ticket { DeadlineUTC = now.AddHours(-1), MarkedAsSolvedUTC = now.AddHours(-2) }.IsOrWasDeadlineExceeded());

            // Without a deadline there is no progress value.
            Assert.Null(new Ticket { CreatedUTC = now }.ProgressPercentage);
            int? progress = new Ticket { CreatedUTC = now.AddHours(-4), DeadlineUTC = now.AddHours(6) }.ProgressPercentage;
            // Four of ten hours have passed, and 4 / 10 is 40 %; the range of 39 to 41 allows for
            // rounding and the time spent running the test.
            Assert.InRange(progress.Value, 39, 41);
            // A deadline already passed is capped at 100.
            Assert.Equal(100, new Ticket { CreatedUTC = now.AddHours(-4), DeadlineUTC = now.AddHours(-1) }.ProgressPercentage);
            // A creation time still in the future is floored at 0.
            Assert.Equal(0, new Ticket { CreatedUTC = now.AddHours(2), DeadlineUTC = now.AddHours(1) }.ProgressPercentage);
        }

        [Fact]
        public void TicketRights_DependOnSolverManagerAndState()
        {
            // The service's only manager manages incidents, and the factory gives each assertion a
            // fresh incident with its own solver and submitter.
            var service = new Service { Managers = new List<ServiceManager> { new ServiceManager { UserProviderKey = "manager", TicketType = TicketTypeEnum.Incident } } };
            Func<Ticket> incident = () => new Ticket { TicketType = TicketTypeEnum.Incident, ServiceId = 1, Service = service, SolverKey = "solver", SubmitterKey = "submitter" };

            // The solver and the incident manager may change the type; the submitter may not.
            Assert.True(incident().CanChangeTicketType("solver"));
            Assert.True(incident().CanChangeTicketType("manager"));
            Assert.False(incident().CanChangeTicketType("submitter"));
            var problem = incident();
            problem.TicketType = TicketTypeEnum.Problem;
            // A manager of incidents has no such right over a problem of the same service.
            Assert.False(problem.CanChangeTicketType("manager"));
            var closed = incident();
            closed.Closed = true;
            // Closing the ticket removes the right even from the solver.
            Assert.False(closed.CanChangeTicketType("solver"));
            var escalated = incident();
            escalated.Escalated2ndLineSupportKey = "second";
            // Once the ticket is escalated to second line, the solver loses the type change, while
            // the escalated user and the submitter may still change the subject.
            Assert.False(escalated.CanChangeTicketType("solver"));
            Assert.True(escalated.CanChangeSubject("second"));
            Assert.True(escalated.CanChangeSubject("submitter"));
            // An end-user ticket's type cannot be changed by its solver.
            Assert.False(new Ticket { TicketType = TicketTypeEnum.EndUserTicket, ServiceId = 1, Service = service, SolverKey = "solver" }.CanChangeTicketType("solver"));

            // An open ticket cannot be archived; once closed, the manager may archive it.
            Assert.False(incident().CanArchive("solver", false));
            Assert.True(closed.CanArchive("manager", false));
            // A true second argument lets any user archive a closed ticket; without it, an
            // unrelated user may not.
            Assert.True(closed.CanArchive("someone", true));
            Assert.False(closed.CanArchive("someone", false));
            closed.Archived = true;
            // An archived ticket cannot be archived again, but it can be unarchived, and a ticket
            // that is not archived cannot be unarchived even with the flag.
            Assert.False(closed.CanArchive("solver", false));
            Assert.True(closed.CanUnarchive("solver", false));
            Assert.False(incident().CanUnarchive("solver", true));
        }

        [Fact]
        public void WorkingInterval_ParsedTimesBoundHalfOpenRange()
        {
            Assert.True(TimeOfDay.TryParse("08:00", out TimeOfDay from));
            // Seconds are accepted in the input and dropped, so "16:30:59" prints as 16:30.
            Assert.True(TimeOfDay.TryParse("16:30:59", out TimeOfDay till));
            Assert.Equal("16:30", till.ToString());
            Assert.False(TimeOfDay.TryParse("half past", out TimeOfDay bad));
            // A failed parse leaves null in the out value.
            Assert.Null(bad);
            // Comparison operators and Equals work on the time value, not on the instance.
            Assert.True(from < till);
            Assert.False(from >= till);
            Assert.True(new TimeOfDay(16, 30) == till);
            Assert.True(new TimeOfDay(16, 30).Equals(till));
            // Comparing with null returns false instead of throwing.
            Assert.False(till == null);

            // The interval is half-open: 08:00 is inside, while 16:30, its end, is outside.
            var interval = Interval<TimeOfDay>.Create(from, till);
            Assert.True(interval.IsInRange(new TimeOfDay(8, 0)));
            Assert.True(interval.IsInRange(new TimeOfDay(16, 29)));
            Assert.False(interval.IsInRange(new TimeOfDay(16, 30)));
            Assert.False(interval.IsInRange(new TimeOfDay(7, 59)));

            // Hours must lie in 0 to 23 and minutes in 0 to 59.
            Assert.Throws<ArgumentOutOfRangeException>(() => new TimeOfDay(24, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => new TimeOfDay(-1, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => new TimeOfDay(10, 60));
            // Both parts are padded to two digits.
            Assert.Equal("07:05", new TimeOfDay(7, 5).ToString());
        }

        [Fact]
        public void TimeOfDay_EqualTimesAreFoundInASet()
        {
            // Equal times must hash alike; otherwise the set would miss the lookup and accept the
            // duplicate.
            var times = new HashSet<TimeOfDay> { new TimeOfDay(8, 0), new TimeOfDay(16, 30) };
            Assert.True(times.Contains(new TimeOfDay(16, 30)));
            Assert.False(times.Add(new TimeOfDay(8, 0)));
        }

        [Fact]
        public void ChangeStates_HoldEveryChangeState()
        {
            // Change states are numbered 5xx, as TicketStateEnum says.
            foreach (TicketStateEnum state in Enum.GetValues(typeof(TicketStateEnum)))
            {
                // Integer division by 100 gives the hundreds digit, so a state numbered 5xx yields
                // 5, and ChangeStates must hold exactly those states.
                Assert.True(((int)state / 100 == 5) == TicketStateEnumExtensions.ChangeStates.Contains(state), state.ToString());
            }
        }

        [Fact]
        public void TicketScheduler_StoresDayListsWithoutZeros()
        {
            // Zeros are dropped when a list is stored, while other values, even a day in month of
            // 32, are kept in their order.
            var scheduler = new TicketScheduler { DaysOfWeek = new List<int> { 5, 0, 1, 3 }, DaysInMonth = new List<int> { 32, 1 }, Months = new List<int> { 0 } };
            // The stored form joins the values with semicolons.
            Assert.Equal("5;1;3", scheduler.SelectedDaysOfWeek);
            Assert.Equal(new List<int> { 5, 1, 3 }, scheduler.DaysOfWeek);
            Assert.Equal(new List<int> { 32, 1 }, scheduler.DaysInMonth);
            // A list of zeros alone is stored as null and reads back as an empty list.
            Assert.Null(scheduler.SelectedMonths);
            Assert.Empty(scheduler.Months);
            scheduler.NthDaysOfWeekInMonth = null;
            Assert.Null(scheduler.SelectedNthDaysOfWeekInMonth);
            // Empty entries in the stored text are skipped when it is read back.
            scheduler.SelectedNthDaysOfWeekInMonth = "1;;5;";
            Assert.Equal(new List<int> { 1, 5 }, scheduler.NthDaysOfWeekInMonth);
        }

        [Fact]
        public void UserNames_JoinGivenPartsOrFallBackToLogin()
        {
            // An empty middle name is left out, and the login and domain are not used while any
            // name part is given.
            Assert.Equal("Jan Novak", User.CreateFullName("Jan", "", "Novak", "jnovak", "DOM"));
            Assert.Equal("Jan Karel Novak", User.CreateFullName("Jan", "Karel", "Novak", "jnovak", null));
            // With no name parts, the full name is the bracketed domain\login, or the login alone
            // when the domain is empty.
            Assert.Equal(@"[DOM\jnovak]", User.CreateFullName(null, null, null, "jnovak", "DOM"));
            Assert.Equal("[jnovak]", User.CreateFullName("", null, "", "jnovak", ""));

            var user = new User { UserName = "jnovak", Domain = "DOM", UserDetail = new UserDetail { FirstName = "Jan", LastName = "Novak" } };
            // The name properties read the names from UserDetail.
            Assert.Equal("Novak Jan", user.FullName_LastNameFirst);
            Assert.Equal("Jan Novak [jnovak]", user.FullName_FirstAndLastAndUserName);
            Assert.Equal("Jan Novak", user.FullName_PreferDisplayName);
            user.UserDetail.DisplayName = "Honza";
            // Once a display name is set, both display-name properties prefer it.
            Assert.Equal("Honza", user.FullName_PreferDisplayName);
            Assert.Equal("Honza", user.FullName_PreferDisplayName_ElseLastNameFirst);
            var bare = new User { UserName = "jnovak", Domain = "DOM" };
            // A user without details falls back to the bracketed login.
            Assert.Equal(@"[DOM\jnovak]", bare.FullName);
            Assert.Equal("[jnovak]", bare.FullName_LastNameFirst);
        }

        [Fact]
        public void GetHighestRole_PicksTheStrongestKnownRole()
        {
            // Each name is wrapped in a RequestorRole, and the highest known role wins.
            Func<string[], RolesEnum?> highest = names => User.GetHighestRole(names.Select(n => new RequestorRole(n, null)).ToList());
            // The ranking runs Administrator, SuperOperator, Operator, SmartUser, EndUser.
            Assert.Equal(RolesEnum.Administrator, highest(new[] { "EndUser", "Administrator", "Operator" }));
            Assert.Equal(RolesEnum.SuperOperator, highest(new[] { "Operator", "SuperOperator" }));
            Assert.Equal(RolesEnum.Operator, highest(new[] { "SmartUser", "Operator" }));
            Assert.Equal(RolesEnum.SmartUser, highest(new[] { "EndUser", "SmartUser" }));
            Assert.Equal(RolesEnum.EndUser, highest(new[] { "EndUser" }));
            // Names are matched by case, so "administrator" is unknown; no known role, or no list
            // at all, gives null.
            Assert.Null(highest(new[] { "administrator", "Guest" }));
            Assert.Null(User.GetHighestRole(null));
        }

        [Fact]
        public void ChatUserSession_RemembersWhetherTheLastConnectionWasLeftOnPurpose()
        {
            // The hub's disconnect: ChatMemoryStorage.RemoveConnection takes the user's connection away.
            var user = new Chat.ChatAuthenticatedUser("operator-key", "Otto Operator");
            var session = new Chat.ChatSession("session-1");
            // The factory builds the user session for the session id; the assertions further on
            // show that the reconnect reuses this same instance.
            var userSession = user.AddConnection(new Chat.ChatAuthenticatedConnection("connection-1", "operator-key", "session-1"), session, (u, s) => new Chat.ChatUserSession(u, s));

            // false means the connection dropped without the user leaving, so the session turns
            // inactive but not deliberately.
            user.RemoveConnection(new Chat.ChatAuthenticatedConnection("connection-1", "operator-key", "session-1"), false);
            Assert.False(userSession.IsActive);
            Assert.False(userSession.IsInactiveDeliberately);
            Assert.False(user.IsInactiveDeliberately);

            user.AddConnection(new Chat.ChatAuthenticatedConnection("connection-2", "operator-key", "session-1"), session, (u, s) => new Chat.ChatUserSession(u, s));
            // true marks the departure as deliberate, and it is recorded on the session created
            // first.
            user.RemoveConnection(new Chat.ChatAuthenticatedConnection("connection-2", "operator-key", "session-1"), true);
            Assert.True(userSession.IsInactiveDeliberately);

            // Two sessions of the user whose hashes collide stay apart.
            var ids = Enumerable.Range(0, 300000).Select(i => "session-" + i).GroupBy(id => Chat.ChatUserSession.ComputeHash("operator-key", id)).First(g => g.Count() > 1).ToList();
            // The ids searched above are two session ids with the same ComputeHash for this user
            // key, among up to 300000 candidates; First throws if none collide.
            user.AddConnection(new Chat.ChatAuthenticatedConnection("connection-3", "operator-key", ids[0]), new Chat.ChatSession(ids[0]), (u, s) => new Chat.ChatUserSession(u, s));
            // The second colliding id must get its own session rather than the first one's.
            Assert.Equal(ids[1], user.AddConnection(new Chat.ChatAuthenticatedConnection("connection-4", "operator-key", ids[1]), new Chat.ChatSession(ids[1]), (u, s) => new Chat.ChatUserSession(u, s)).Session.SessionId);
            // The first session can still be found by its own id.
            Assert.Equal(ids[0], user.GetUserSession(ids[0]).Session.SessionId);
        }

        [Fact]
        public void ReportColumn_TypeValueRoundTripsWithItsTargetId()
        {
            // Each stored text, whether a typed column with its target id after a colon or a plain
            // enum number, must come back unchanged.
            foreach (string value in new[] { "CustomField:7", "CustomFormField:8", "Sla:3", "SlaInTimeCount:3", "SlaBreachedCount:4", "SlaGoalTimeOut:5", "SlaOverTime:6", "Priority:2", "Category:9", "3" })
            {
                var column = new ReportColumn { ColumnFieldTypeValue = value };
                Assert.Equal(value, column.ColumnFieldTypeValue);
            }
            // Parsing fills the column type and the id of its target.
            var sla = new ReportColumn { ColumnFieldTypeValue = "SlaInTimeCount:11" };
            Assert.Equal(ColumnFieldEnum.SlaInTimeCount, sla.ColumnFieldType);
            Assert.Equal(11, sla.SlaId);
            var categories = new ReportColumn { ColumnFieldTypeValue = "Category:4" };
            // The text "Category" maps to the Categories value.
            Assert.Equal(ColumnFieldEnum.Categories, categories.ColumnFieldType);
            Assert.Equal(4, categories.CategoryId);
            // A bare number is read as the enum's integer value.
            Assert.Equal(ColumnFieldEnum.ReportedBy, new ReportColumn { ColumnFieldTypeValue = "3" }.ColumnFieldType);
            // Setting only the type writes the plain number form.
            Assert.Equal(((int)ColumnFieldEnum.Sla).ToString(), new ReportColumn { ColumnFieldType = ColumnFieldEnum.Sla }.ColumnFieldTypeValue);
        }
    }
}
