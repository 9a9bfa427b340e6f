/*
 * Declares the ticket data contract on top of the generic repository. Most reads take the caller's
 * provider key with operator and super-operator flags, so the rights to apply travel with each
 * call. Methods that return IQueryable let callers add filters, sorting or paging before the query
 * runs. A ticket is addressed either by its id or by a ticket type plus a per-type reference
 * number, and GetTicketId and GetTicketREF convert between those forms. The remaining members
 * cover attachments, custom fields, SLA checks, views, archiving and portal cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Repository
{
  public interface ITicketRepository : IGenericRepository<Ticket>
  {
    IQueryable<Ticket> QueryWithRights(string userProviderKey, bool isOperator, bool isSuperOperator);
    /// <summary>
    /// baseTicketSet defaults to SuperOperator when omitted. archived is nullable, so callers can
    /// pass no archive filter value at all.
    /// </summary>
    IQueryable<TicketListResult> QueryWithServiceAndRights(string userProviderKey, bool isOperator, bool isSuperOperator, bool? archived, BaseTicketSetEnum baseTicketSet = BaseTicketSetEnum.SuperOperator);

    /// <summary>
    /// The overloads differ in how view filtering is supplied: none above, a stored view id here,
    /// or an explicit rule list next. The last two also take the user's time zone.
    /// </summary>
    IQueryable<TicketListResult> QueryWithServiceAndRights(int viewId, string userProviderKey, bool isOperator, bool isSuperOperator, TimeZoneInfo userTimeZoneInfo, bool? archived);
    IQueryable<TicketListResult> QueryWithServiceAndRights(List<ViewRule> viewRules, string userProviderKey, bool isOperator, bool isSuperOperator, TimeZoneInfo userTimeZoneInfo, bool? archived, BaseTicketSetEnum baseTicketSet);
    /// <summary>
    /// Takes the same inputs as the rule-list overload except archived and baseTicketSet.
    /// </summary>
    IQueryable<TicketListResult> QueryForReport(List<ViewRule> viewRules, string userProviderKey, bool isOperator, bool isSuperOperator, TimeZoneInfo userTimeZoneInfo);

    TicketViewResult GetTicketForTicketView(TicketTypeEnum ticketType, int ticketTypeIdREF, string userProviderKey, bool isOperator,
      bool isSuperOperator);

    /// <summary>
    /// Works from an already loaded Ticket instead of an id with user and rights arguments.
    /// </summary>
    TicketAccessResult GetTicketAccess(Ticket ticket);

    /// <summary>
    /// Return all CustomFields of SERVICES that user can choose when creating a ticket
    /// </summary>
    /// <param name="ticketId">Used only when editing ticket - sets assignedCustomFieldDataValues</param>
    List<CustomFieldsAndData> GetCustomFieldsForNewTicket(bool onlyEndUser, int? ticketId);

    List<TicketUserMessageAttachment> GetTicketAttachmentsAll(int id);

    /// <summary>
    /// attGuids is optional and defaults to null. Unlike GetTicketAttachmentsAll, this method takes
    /// the user and rights arguments.
    /// </summary>
    IQueryable<TicketUserMessageAttachment> GetTicketAttachments(int id, bool isOperator, bool isSuperOperator,
      string userProviderKey, IEnumerable<Guid> attGuids = null);

    IQueryable<TicketUserMessageAttachment> GetUserMessageAttachments(int id, bool isOperator, bool isSuperOperator,
      string userProviderKey);

    /// <summary>
    /// Returns tickets to Notificate about SLA breach
    /// </summary>
    List<Ticket> GetTicketsToSlaNotificate(int perc);

    /// <summary>
    /// This GetTicket overload takes no user or rights arguments, unlike the two that follow.
    /// </summary>
    Ticket GetTicket(TicketTypeEnum ticketType, int ticketTypeIdREF);

    Ticket GetTicket(TicketTypeEnum ticketType, int ticketTypeIdREF, string userProviderKey, bool isOperator,
      bool isSuperOperator);

    Ticket GetTicket(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator);

    bool TicketExists(TicketTypeEnum ticketType, int ticketTypeIdREF);

    int? GetTicketId(TicketTypeEnum ticketType, int ticketTypeIdREF);

    string GetTicketREF(int ticketId);

    /// <summary>
    /// Return operator's tickets (using ticketIds and ignoring others)
    /// - Aggregates ticket.TicketUserMessages
    /// - Aggregates ticket.TicketUserMessages.TicketUserMessageAttachments
    /// - Aggregates ticket.TicketUserMessages.TicketUserMessageAttachments.GroupLanguage
    /// </summary>
    List<Ticket> GetTickets(List<int> ticketIds, string userProviderKey, bool isOperator, bool isSuperOperator);

    bool CanAccessTicket(TicketTypeEnum ticketType, int ticketTypeIdREF, string userProviderKey, bool isOperator,
      bool isSuperOperator);

    /// <summary>
    /// This overload works by ticket id and adds baseTicketSet, which defaults to SuperOperator as
    /// in QueryWithServiceAndRights.
    /// </summary>
    bool CanAccessTicket(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, BaseTicketSetEnum baseTicketSet = BaseTicketSetEnum.SuperOperator);

    bool DoesTicketMeetSlaGoal(int ticketId, SlaGoal slaGoal);

    /// <summary>
    /// Takes the same inputs as the view-id QueryWithServiceAndRights overload, but checks a single
    /// ticket and returns a bool.
    /// </summary>
    bool DoesTicketHitView(int ticketId, int viewId, string userProviderKey, bool isOperator, bool isSuperOperator,
      TimeZoneInfo userTimeZoneInfo, bool? archived);

    IQueryable<Service> GetAllServicesWithTicketsForFilter(string userProviderKey, bool isOperator, bool isSuperOperator);

    IQueryable<Ticket> QueryTicketsForPriority(int priorityId);

    /// <summary>
    /// Archives all given tickets that CAN BE ARCHIVED
    /// </summary>
    void SetArchived(List<Ticket> tickets);

    /// <summary>
    /// Take a portal item id and a portal category id, respectively.
    /// </summary>
    void ClearPortalItems(int portalItemId);
    void ClearPortalCategories(int portalCategoryId);

    /// <summary>
    /// Returns a composable query selected by the given automation event.
    /// </summary>
    IQueryable<Ticket> GetTicketsForAutomationEvent(AutomationEvent automationEvent);
  }
}
