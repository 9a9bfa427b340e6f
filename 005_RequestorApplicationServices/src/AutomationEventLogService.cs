/*
 * Records automation-event activity as AutomationEventLog rows. Each specialised method fills in
 * only the arguments for one kind of action and passes the rest as null to the 25-parameter
 * Insert. That Insert derives a display name from the first object supplied, builds the row,
 * commits it through the unit of work and then purges old entries. The repository and unit of work
 * are injected once and shared by every call, and GetAllAsQueryable exposes the stored rows for
 * reading.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Linq;

namespace Requestor.Application.Services
{
    public class AutomationEventLogService : IAutomationEventLogService
    {
        private readonly IAutomationEventLogRepository _automationEventLogRepository;
        /// <summary>
        /// Each full Insert calls SaveChanges on this right after adding the row, so the entry is
        /// committed before the purge step runs.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public AutomationEventLogService(IAutomationEventLogRepository automationEventLogRepository,
                                        IUnitOfWork unitOfWork)
        {
            _automationEventLogRepository = automationEventLogRepository;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Ticket-only entry: the row gets the ticket reference as ObjectName and the error flag,
        /// with every other detail left empty.
        /// </summary>
        public void Insert(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
                            bool error)
        {
            Insert(action, automationEventId, eventSource, ticket, null, null, null,
                    null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, error);
        }

        /// <summary>
        /// The priority type and the impact, urgency and value names go into their matching
        /// columns, while the ticket supplies TicketId and ObjectName.
        /// </summary>
        public void InsertPriority(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
                                    PriorityTypeEnum? priorityType, string priorityImpactName, string priorityUrgencyName, string priorityValueName,
                                    bool error)
        {
            Insert(action, automationEventId, eventSource, ticket, null, null, null,
                    null, null, priorityType, priorityImpactName, priorityUrgencyName, priorityValueName, null, null, null, null, null, null,
                    null, null, null, null, null, error);
        }

        /// <summary>
        /// Every other overload funnels into this writer. A null argument leaves its column empty.
        /// Only ticket, user, customer and trackTimeRecord affect derived fields, and error is
        /// stored as given whether or not errorMessage is set.
        /// </summary>
        public void Insert(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, User user,
                            Customer customer, TrackTimeRecord trackTimeRecord, CustomForm customForm, TicketTypeEnum? ticketType, PriorityTypeEnum? priorityType,
                            string priorityImpactName, string priorityUrgencyName, string priorityValueName, string tagName, string serviceName,
                            string solverFullName, string email, string subject, string noteText, string categoryName, string categoryItemName,
                            bool? set, string response, string errorMessage, bool error)
        {
            // ObjectName comes from the first non-null of ticket, user, customer and time record,
            // in that order. For example, with both a ticket and a customer it is the ticket's
            // TicketREF. If all four are null it stays null.
            string objectName = null;

            if (ticket != null)
            {
                objectName = ticket.TicketREF;
            }
            else if (user != null)
            {
                objectName = user.FullName;
            }
            else if (customer != null)
            {
                objectName = customer.Name;
            }
            else if (trackTimeRecord != null)
            {
                // Only the time-record description is passed through StringUtils.Truncate with a
                // 256 limit; the other names are copied as they are.
                objectName = StringUtils.Truncate(trackTimeRecord.Description, 256, true);
            }

            // The customer, time-record and user links are dropped for the CustomerCreated,
            // TrackTimeRecordCreated and UserCreated sources respectively, even when that object is supplied.
            // The object's name can still appear in ObjectName when no higher-priority object is
            // given.
            _automationEventLogRepository.Insert(new AutomationEventLog
            {
                AutomationEventId = automationEventId,
                Action = action,
                CustomerId = customer != null && (eventSource != AutomationEventSourceEnum.CustomerCreated) ? (int?)customer.Id : null,
                TrackTimeRecordId = trackTimeRecord != null && (eventSource != AutomationEventSourceEnum.TrackTimeRecordCreated) ? (int?)trackTimeRecord.Id : null,
                TicketId = ticket?.Id,
                CustomFormId = customForm?.Id,
                ErrorMessage = errorMessage,
                ObjectName = objectName,
                ServiceName = serviceName,
                TagName = tagName,
                Note = noteText,
                Email = email,
                PriorityImpactName = priorityImpactName,
                PriorityTypeEnum = priorityType,
                PriorityUrgencyName = priorityUrgencyName,
                PriorityValueName = priorityValueName,
                SolverFullName = solverFullName,
                CategoryItemName = categoryItemName,
                CategoryName = categoryName,
                Subject = subject,
                TicketType = ticketType,
                Response = response,
                Set = set,
                Error = error,
                CreatedUtc = DateTime.UtcNow,
                EventSource = eventSource,
                UserProviderKey = user != null && eventSource != AutomationEventSourceEnum.UserCreated ? user.Id : null
            });

            // Because the commit happens first, the new row is already saved even if
            // DeleteAfterDays throws afterwards.
            _unitOfWork.SaveChanges();

            // The configured retention is applied each time anything is logged, which costs one
            // extra repository call per entry.
            DeleteAfterDays();
        }

        /// <summary>
        /// Stores the email address and subject alongside the ticket; no note or response text is
        /// recorded.
        /// </summary>
        public void InsertEmail(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
                                    string subject, string email, bool error)
        {
            Insert(action, automationEventId, eventSource, ticket, null, null, null,
                    null, null, null, null, null, null, null, null, null, email, subject, null, null,
                    null, null, null, null, error);
        }

        /// <summary>
        /// Only the service name is added to the ticket-based entry.
        /// </summary>
        public void InsertService(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
                                    string serviceName, bool error)
        {
            Insert(action, automationEventId, eventSource, ticket, null, null, null,
                    null, null, null, null, null, null, null, serviceName, null, null, null, null, null,
                    null, null, null, null, error);
        }

        /// <summary>
        /// The solver is recorded by full name, not by id, so the log keeps the name as it was
        /// passed in when the action ran.
        /// </summary>
        public void InsertSolver(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
                                    string solverFullName, bool error)
        {
            Insert(action, automationEventId, eventSource, ticket, null, null, null,
                    null, null, null, null, null, null, null, null, solverFullName, null, null, null, null,
                    null, null, null, null, error);
        }

        /// <summary>
        /// Only the tag name is added to the ticket-based entry.
        /// </summary>
        public void InsertTag(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
                                    string tagName, bool error)
        {
            Insert(action, automationEventId, eventSource, ticket, null, null, null,
                    null, null, null, null, null, null, tagName, null, null, null, null, null, null,
                    null, null, null, null, error);
        }

        /// <summary>
        /// ticketType is passed through as nullable, so a null value leaves the TicketType column
        /// empty.
        /// </summary>
        public void InsertTicketType(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
                                    TicketTypeEnum? ticketType, bool error)
        {
            Insert(action, automationEventId, eventSource, ticket, null, null, null,
                    null, ticketType, null, null, null, null, null, null, null, null, null, null, null,
                    null, null, null, null, error);
        }

        /// <summary>
        /// The note parameter lands in the full Insert's noteText slot and is stored in the Note
        /// column.
        /// </summary>
        public void InsertNote(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
                                    string note, bool error)
        {
            Insert(action, automationEventId, eventSource, ticket, null, null, null,
                    null, null, null, null, null, null, null, null, null, null, null, note, null,
                    null, null, null, null, error);
        }

        /// <summary>
        /// The repository's query is returned as is. Filtering or paging that the caller adds is
        /// composed onto it before it is enumerated.
        /// </summary>
        public IQueryable<AutomationEventLog> GetAllAsQueryable()
        {
            return _automationEventLogRepository.Query();
        }

        /// <summary>
        /// AutomationEventDays is read from the loaded RequestorConfig on every call, so a changed
        /// setting applies to the next purge. Which rows are removed is decided by the repository's
        /// DeleteLogsAfterDays.
        /// </summary>
        public void DeleteAfterDays()
        {
            _automationEventLogRepository.DeleteLogsAfterDays(RequestorConfig.loadedConfig.ClearLogsSettings.AutomationEventDays);
        }

        /// <summary>
        /// The category name is read through categoryItem.Category, so a null categoryItem, or one
        /// whose Category is null, throws before anything is logged.
        /// </summary>
        public void InsertCategoryItem(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource,
                                        Ticket ticket, CategoryItem categoryItem, bool error)
        {
            Insert(actionType, automationEventId, eventSource, ticket, null, null, null,
                    null, null, null, null, null, null, null, null, null, null, null, null,
                    categoryItem.Category.Name, categoryItem.Name, null, null, null, error);
        }

        /// <summary>
        /// Stores only the subject. The row matches what AddSetSubject writes except for the action
        /// value passed in, so actionType is the only thing that tells the two apart.
        /// </summary>
        public void AddPrefixToSubject(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource,
                                        Ticket ticket, string subject, bool error)
        {
            Insert(actionType, automationEventId, eventSource, ticket, null, null, null,
                    null, null, null, null, null, null, null, null, null, null, subject, null,
                    null, null, null, null, null, error);
        }

        /// <summary>
        /// Uses the same argument mapping as AddPrefixToSubject, with the subject in the Subject
        /// column and nothing else besides the ticket.
        /// </summary>
        public void AddSetSubject(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource,
                                        Ticket ticket, string subject, bool error)
        {
            Insert(actionType, automationEventId, eventSource, ticket, null, null, null,
                    null, null, null, null, null, null, null, null, null, null, subject, null,
                    null, null, null, null, null, error);
        }

        /// <summary>
        /// The non-nullable set flag fills the nullable Set column, so spam entries always have Set
        /// filled while the other wrappers leave it null.
        /// </summary>
        public void InsertSpam(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
                                bool set, bool error)
        {
            Insert(actionType, automationEventId, eventSource, ticket, null, null, null,
                    null, null, null, null, null, null, null, null, null, null, null, null,
                    null, null, set, null, null, error);
        }

        /// <summary>
        /// This is the only wrapper that passes user, customer and time record. When ticket is
        /// null, ObjectName can therefore come from any of them, and the link-dropping rules for
        /// the UserCreated, CustomerCreated and TrackTimeRecordCreated sources take effect. The
        /// response text is stored in Response.
        /// </summary>
        public void InsertWebRequest(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
            User user, Customer customer, TrackTimeRecord trackTimeRecord, string response, bool error)
        {
            Insert(actionType, automationEventId, eventSource, ticket, user, customer, trackTimeRecord,
                    null, null, null, null, null, null, null, null, null, null,
                    null, null, null, null, null, response, null, error);
        }

        /// <summary>
        /// This is the only wrapper that supplies errorMessage and CustomFormId. error stays a
        /// separate flag, so a message can be stored while error is false.
        /// </summary>
        public void InsertSetForm(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
                                    CustomForm customForm, string errorMessage, bool error)
        {
            Insert(actionType, automationEventId, eventSource, ticket, null, null, null,
                    customForm, null, null, null, null, null, null, null, null, null,
                    null, null, null, null, null, null, errorMessage, error);
        }
    }
}
