/*
 * Declares the contract for writing one log record per automation action applied to a ticket, plus
 * a single query for reading the records back. Every write method starts with the same four
 * values: the action, the automation event id, its source and the ticket. Every write method also
 * ends with an error flag that defaults to false, so a caller only supplies it for a failed step.
 * The narrower methods each add just the data one kind of action carries, while the wide Insert
 * overload takes every field at once.
 */
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IAutomationEventLogService
    {
        /// <summary>
        /// Shortest form, with no payload beyond the four shared values and the error flag.
        /// </summary>
        void Insert(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, bool error = false);

        void InsertPriority(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, PriorityTypeEnum? priorityType, string priorityImpactName, string priorityUrgencyName, string priorityValueName, bool error = false);

        void InsertService(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, string serviceName, bool error = false);

        void InsertTag(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, string tagName, bool error = false);

        /// <summary>
        /// Catch-all overload holding every payload field. ticketType, priorityType and set are
        /// nullable, so fields that do not apply to the action can be passed as null instead of an
        /// arbitrary enum or bool value.
        /// </summary>
        void Insert(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, User user, Customer customer, TrackTimeRecord trackTimeRecord,
            CustomForm customForm,
            TicketTypeEnum? ticketType, PriorityTypeEnum? priorityType, string priorityImpactName, string priorityUrgencyName, string priorityValueName, string tagName, string serviceName, string solverFullName, string email, string subject, string noteText, string categoryName, string categoryItemName,
            bool? set,
            string response,
            string errorMessage,
            bool error = false);

        void InsertSolver(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, string solverFullName, bool error = false);

        void InsertTicketType(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, TicketTypeEnum? value, bool error = false);

        void InsertEmail(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, string subject, string email, bool error = false);

        void InsertNote(AutomationEventActionEnum action, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, string note, bool error = false);

        /// <summary>
        /// Takes the CategoryItem entity itself, unlike the priority, service and tag methods,
        /// which take name strings.
        /// </summary>
        void InsertCategoryItem(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, CategoryItem categoryItem, bool error = false);

        void AddPrefixToSubject(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, string subject, bool error = false);

        void AddSetSubject(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, string subject, bool error = false);

        /// <summary>
        /// Here set is a plain bool, while the wide Insert takes it as bool?.
        /// </summary>
        void InsertSpam(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket, bool set, bool error = false);

        /// <summary>
        /// Because the result is IQueryable, filters and paging chained by the caller are composed
        /// into the query before it runs.
        /// </summary>
        IQueryable<AutomationEventLog> GetAllAsQueryable();

        void InsertWebRequest(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
            User user,
            Customer customer,
            TrackTimeRecord trackTimeRecord,
            string response, bool error = false);

        /// <summary>
        /// Carries an errorMessage string next to the error flag, like the wide Insert does.
        /// </summary>
        void InsertSetForm(AutomationEventActionEnum actionType, int automationEventId, AutomationEventSourceEnum eventSource, Ticket ticket,
            CustomForm customFrom, string errorMessage, bool error = false);
    }
}
