/*
 * Declares the contract for a ticket service that creates tickets and messages, reads tickets,
 * messages and attachments, builds ticket lists and changes ticket fields, relations, tags,
 * reminders and linked records. Many read and permission members take the same caller triple of a
 * user provider key plus isOperator and isSuperOperator flags, so the caller's identity and role
 * travel with each call. Tickets are addressed by an int id in most members and by a string
 * reference in others; GetTicketId and GetTicketREF map one to the other. Several queries return
 * IQueryable, so callers can add filters, sorting or paging before the query is run.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    /// <summary>
    /// The interface has no properties and no events, so every result reaches callers through
    /// return values or out parameters. Several members have many adjacent parameters of the same
    /// type, where a swapped positional argument still compiles, so named arguments are the safer
    /// way to call them.
    /// </summary>
    public interface ITicketService
    {
        /// <summary>
        /// Takes no user or role arguments, so nothing in its signature lets it narrow the result
        /// to what one caller may see; QueryWithRights is the member that takes the caller triple.
        /// </summary>
        System.Linq.IQueryable<Requestor.Domain.Model.Entities.Ticket> TicketAsQueryable();
        /// <summary>
        /// The smallest InsertTicket overload: one body string with an html flag, and no
        /// delivered-email, outbound-email, portal or package data. subject, submitterKey,
        /// operatorKey and solverKey are four strings in a row, so swapping two of them by position
        /// compiles without error. Because ticketREF and ticketId are out parameters, C# requires
        /// every implementation to assign both before it returns normally.
        /// </summary>
        void InsertTicket(Requestor.Domain.Model.Enumerations.TicketTypeEnum ticketType, System.Nullable<Requestor.Domain.Model.Enumerations.TicketSubTypeEnum> ticketSubType, System.Nullable<int> serviceId, System.Nullable<int> serviceMailboxId, string subject, string submitterKey, string operatorKey, string solverKey, string body, bool html, Requestor.Domain.Model.Enumerations.TicketSourceEnum source, System.Collections.Generic.List<Requestor.Domain.Model.DataTypes.Attachment> attachments, System.Nullable<Requestor.Domain.Model.Enumerations.ProbabilityEnum> changeRiskProbability, System.Nullable<Requestor.Domain.Model.Enumerations.ImpactEnum> changeImpact, string relatedTicketREF, System.Nullable<Requestor.Domain.Model.Enumerations.TicketRelationTypeEnum> relationType, System.Nullable<bool> relationTypeIsParent, System.Collections.Generic.List<Requestor.Domain.Model.Entities.CustomFieldInTicket> customFieldsInTicket, System.Collections.Generic.List<Requestor.Domain.Model.Entities.CustomFormFieldDataTicket> customFormFieldsInTicket, System.Nullable<System.DateTime> deadlineUtc, System.Nullable<int> customerId, bool isMobileDevice, System.Collections.Generic.List<string> inviteUserProviderKeys, System.Collections.Generic.List<Requestor.Domain.Model.Entities.ConfigurationItem> configurationItems, System.Collections.Generic.List<Requestor.Domain.Model.Entities.TicketPriority> ticketPriorities, System.Nullable<System.DateTime> createdUtc, System.Nullable<System.DateTime> startSolvingUtc,
            System.Collections.Generic.List<int> categoryItems,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource,
            System.Collections.Generic.List<int> productItems,
            out string ticketREF,
            out int ticketId);
        /// <summary>
        /// Differs from the first overload by taking the body as separate bodyPlaintext and
        /// bodyHtml strings and by adding the delivered-email fields (unique id, sender, and To,
        /// ReplyTo, Cc and Bcc arrays) plus markAsSpam. It has no portal ids, submit mode,
        /// outbound-email or package parameters.
        /// </summary>
        void InsertTicket(Requestor.Domain.Model.Enumerations.TicketTypeEnum ticketType, System.Nullable<Requestor.Domain.Model.Enumerations.TicketSubTypeEnum> ticketSubType, System.Nullable<int> serviceId, System.Nullable<int> serviceMailboxId, string subject, string submitterKey, string operatorKey, string solverKey, string bodyPlaintext, string bodyHtml, bool html, Requestor.Domain.Model.Enumerations.TicketSourceEnum source, System.Collections.Generic.List<Requestor.Domain.Model.DataTypes.Attachment> attachments, System.Nullable<Requestor.Domain.Model.Enumerations.ProbabilityEnum> changeRiskProbability, System.Nullable<Requestor.Domain.Model.Enumerations.ImpactEnum> changeImpact, string relatedTicketREF, System.Nullable<Requestor.Domain.Model.Enumerations.TicketRelationTypeEnum> relationType, System.Nullable<bool> relationTypeIsParent, System.Collections.Generic.List<Requestor.Domain.Model.Entities.CustomFieldInTicket> customFieldsInTicket, System.Collections.Generic.List<Requestor.Domain.Model.Entities.CustomFormFieldDataTicket> customFormFieldsInTicket, System.Nullable<System.DateTime> deadlineUtc, System.Nullable<int> customerId, bool isMobileDevice, System.Collections.Generic.List<string> inviteUserProviderKeys, System.Collections.Generic.List<Requestor.Domain.Model.Entities.ConfigurationItem> configurationItems, System.Collections.Generic.List<Requestor.Domain.Model.Entities.TicketPriority> ticketPriorities, System.Nullable<System.DateTime> createdUtc, System.Nullable<System.DateTime> startSolvingUtc, string deliveredEmailUniqueId, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName deliveredEmailFrom, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailTo, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailReplyTo, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailCc, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailBcc, System.Collections.Generic.List<int> categoryItems, bool markAsSpam,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource, System.Collections.Generic.List<int> productItems, out string ticketREF, out int ticketId);
        /// <summary>
        /// This overload adds portal item and category ids, a submit mode and a separate
        /// first-message author. It also adds outbound-email recipients and galsabex package numbers,
        /// but takes no delivered-email data.
        /// </summary>
        void InsertTicket(Requestor.Domain.Model.Enumerations.TicketTypeEnum ticketType, System.Nullable<Requestor.Domain.Model.Enumerations.TicketSubTypeEnum> ticketSubType, System.Nullable<int> serviceId, System.Nullable<int> serviceMailboxId, System.Nullable<int> portalItemId, System.Nullable<int> portalCategoryId, string subject, string submitterKey, string operatorKey, string solverKey, Requestor.Domain.Model.Enumerations.TicketSubmitModeEnum ticketSubmitMode, string firstMessageUserProviderKey, string bodyPlaintext, string bodyHtml, bool html, Requestor.Domain.Model.Enumerations.TicketSourceEnum source, System.Collections.Generic.List<Requestor.Domain.Model.DataTypes.Attachment> attachments, System.Nullable<Requestor.Domain.Model.Enumerations.ProbabilityEnum> changeRiskProbability, System.Nullable<Requestor.Domain.Model.Enumerations.ImpactEnum> changeImpact, string relatedTicketREF, System.Nullable<Requestor.Domain.Model.Enumerations.TicketRelationTypeEnum> relationType, System.Nullable<bool> relationTypeIsParent, System.Collections.Generic.List<Requestor.Domain.Model.Entities.CustomFieldInTicket> customFieldsInTicket, System.Collections.Generic.List<Requestor.Domain.Model.Entities.CustomFormFieldDataTicket> customFormFieldsInTicket, System.Nullable<System.DateTime> deadlineUtc, System.Nullable<int> customerId, bool isMobileDevice, System.Collections.Generic.List<string> inviteUserProviderKeys, System.Collections.Generic.List<Requestor.Domain.Model.Entities.ConfigurationItem> configurationItems, System.Collections.Generic.List<Requestor.Domain.Model.Entities.TicketPriority> ticketPriorities, System.Nullable<System.DateTime> createdUtc, System.Nullable<System.DateTime> startSolvingUtc, bool sentViaOutboundEmail, string sentViaOutboundEmailFrom, string[] sentViaOutboundEmailTo, string[] sentViaOutboundEmailCc, string[] sentViaOutboundEmailBcc, System.Collections.Generic.List<int> categoryItems, System.Collections.Generic.List<string> galsabexPackageNumbers,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource,
            System.Collections.Generic.List<int> productItems, out string ticketREF, out int ticketId);
        /// <summary>
        /// The widest InsertTicket overload, combining the portal, submit-mode,
        /// first-message-author, outbound-email and package parameters of the previous overload
        /// with the delivered-email fields and markAsSpam of the second one. The new reference and
        /// id come back through the same two out parameters as the other overloads.
        /// </summary>
        void InsertTicket(Requestor.Domain.Model.Enumerations.TicketTypeEnum ticketType, System.Nullable<Requestor.Domain.Model.Enumerations.TicketSubTypeEnum> ticketSubType, System.Nullable<int> serviceId, System.Nullable<int> serviceMailboxId, System.Nullable<int> portalItemId, System.Nullable<int> portalCategoryId, string subject, string submitterKey, string operatorKey, string solverKey, Requestor.Domain.Model.Enumerations.TicketSubmitModeEnum ticketSubmitMode, string firstMessageUserProviderKey, string bodyPlaintext, string bodyHtml, bool html, Requestor.Domain.Model.Enumerations.TicketSourceEnum source, System.Collections.Generic.List<Requestor.Domain.Model.DataTypes.Attachment> attachments, System.Nullable<Requestor.Domain.Model.Enumerations.ProbabilityEnum> changeRiskProbability, System.Nullable<Requestor.Domain.Model.Enumerations.ImpactEnum> changeImpact, string relatedTicketREF, System.Nullable<Requestor.Domain.Model.Enumerations.TicketRelationTypeEnum> relationType, System.Nullable<bool> relationTypeIsParent, System.Collections.Generic.List<Requestor.Domain.Model.Entities.CustomFieldInTicket> customFieldsInTicket, System.Collections.Generic.List<Requestor.Domain.Model.Entities.CustomFormFieldDataTicket> customFormFieldsInTicket, System.Nullable<System.DateTime> deadlineUtc, System.Nullable<int> customerId, bool isMobileDevice, System.Collections.Generic.List<string> inviteUserProviderKeys, System.Collections.Generic.List<Requestor.Domain.Model.Entities.ConfigurationItem> configurationItems, System.Collections.Generic.List<Requestor.Domain.Model.Entities.TicketPriority> ticketPriorities, System.Nullable<System.DateTime> createdUtc, System.Nullable<System.DateTime> startSolvingUtc, string deliveredEmailUniqueId, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName deliveredEmailFrom, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailTo, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailReplyTo, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailCc, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailBcc, bool sentViaOutboundEmail, string sentViaOutboundEmailFrom, string[] sentViaOutboundEmailTo, string[] sentViaOutboundEmailCc, string[] sentViaOutboundEmailBcc, System.Collections.Generic.List<int> categoryItems, System.Collections.Generic.List<string> galsabexPackageNumbers, bool markAsSpam,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource,
            System.Collections.Generic.List<int> productItems, out string ticketREF, out int ticketId);
        /// <summary>
        /// Takes the source ticket by its string reference and returns the reference of the
        /// resulting ticket through the out parameter; serviceId here is a plain int, not nullable
        /// as in InsertTicket.
        /// </summary>
        void ConvertTicket(string fromTicketREF, Requestor.Domain.Model.Enumerations.TicketTypeEnum ticketType, int serviceId, string subject, string userProviderKey, string userFullName, System.Collections.Generic.List<Requestor.Domain.Model.Entities.CustomFieldInTicket> customFieldsInTicket, out string ticketREF);
        /// <summary>
        /// Same as the overload above, but without a subject or custom field list among its inputs.
        /// </summary>
        void ConvertTicket(string fromTicketREF, Requestor.Domain.Model.Enumerations.TicketTypeEnum ticketType, int serviceId, string userProviderKey, string userFullName, out string ticketREF);
        /// <summary>
        /// Unlike ChangeRiskCategory and ChangeDeadline, it addresses the ticket by int id and
        /// returns an OperationMessage instead of void. priorityId is required, while the urgency,
        /// impact and value ids may each be null.
        /// </summary>
        Requestor.Domain.Model.OperationMessages.OperationMessage ChangeTicketPriority(int ticketId, int priorityId, System.Nullable<int> priorityUrgencyId, System.Nullable<int> priorityImpactId, System.Nullable<int> priorityValueId, string userFullName, string userProviderKey);
        /// <summary>
        /// Both probability and impact are nullable, so null is a value a caller can pass for
        /// either one; the ticket is addressed by its string reference.
        /// </summary>
        void ChangeRiskCategory(string ticketREF, string operatorFullName, string operatorUserProviderKey, System.Nullable<Requestor.Domain.Model.Enumerations.ProbabilityEnum> probability, System.Nullable<Requestor.Domain.Model.Enumerations.ImpactEnum> impact);
        /// <summary>
        /// deadlineUTC is nullable, so callers may pass null as well as a concrete UTC time.
        /// </summary>
        void ChangeDeadline(string ticketREF, string operatorFullName, string operatorUserProviderKey, System.Nullable<System.DateTime> deadlineUTC);
        /// <summary>
        /// The simplest InsertUserMessage overload: one body string, no delivered-email or
        /// outbound-email data. All four overloads return an int and end with exceptConnectionId,
        /// which defaults to null when omitted. firstMessage, isPrivate, isForwarded and
        /// isMobileDevice are four bools in a row, so a misplaced positional argument still
        /// compiles.
        /// </summary>
        int InsertUserMessage(int ticketId, string submitterKey, string submitterFullName, string submitterNoteBesideName, string operatorKey, string subject, string body, bool html, bool firstMessage, bool isPrivate, bool isForwarded, bool isMobileDevice, Requestor.Domain.Enumerations.TicketUserMessageSourceEnum source, System.Collections.Generic.List<Requestor.Domain.Model.DataTypes.Attachment> attachments,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource,
            string exceptConnectionId = null);
        /// <summary>
        /// Adds the outbound-email data (flag, nullable mailbox id, sender and To, Cc and Bcc
        /// arrays) to the single-body form; it takes no delivered-email data.
        /// </summary>
        int InsertUserMessage(int ticketId, string submitterKey, string submitterFullName, string submitterNoteBesideName, string operatorKey, string subject, string body, bool html, bool firstMessage, bool isPrivate, bool isForwarded, bool isMobileDevice, Requestor.Domain.Enumerations.TicketUserMessageSourceEnum source, System.Collections.Generic.List<Requestor.Domain.Model.DataTypes.Attachment> attachments, bool sentViaOutboundEmail, System.Nullable<int> serviceMailBoxId, string sentViaOutboundEmailFrom, string[] sentViaOutboundEmailTo, string[] sentViaOutboundEmailCc, string[] sentViaOutboundEmailBcc,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource,
            string exceptConnectionId = null);
        /// <summary>
        /// Takes the body as a plaintext and html pair and adds the delivered-email fields, but has
        /// no outbound-email parameters.
        /// </summary>
        int InsertUserMessage(int ticketId, string submitterKey, string submitterFullName, string submitterNoteBesideName, string operatorKey, string subject, string bodyPlaintext, string bodyHtml, bool html, bool firstMessage, bool isPrivate, bool isForwarded, bool isMobileDevice, Requestor.Domain.Enumerations.TicketUserMessageSourceEnum source, System.Collections.Generic.List<Requestor.Domain.Model.DataTypes.Attachment> attachments, string deliveredEmailUniqueId, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName deliveredEmailFrom, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailTo, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailReplyTo, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailCc, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailBcc,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource,
            string exceptConnectionId = null);
        /// <summary>
        /// The widest overload, with the split body, the delivered-email fields and the
        /// outbound-email fields together. Of the four overloads, only 44 and 50 take
        /// serviceMailBoxId.
        /// </summary>
        int InsertUserMessage(int ticketId, string submitterKey, string submitterFullName, string submitterNoteBesideName, string operatorKey, string subject, string bodyPlaintext, string bodyHtml, bool html, bool firstMessage, bool isPrivate, bool isForwarded, bool isMobileDevice, Requestor.Domain.Enumerations.TicketUserMessageSourceEnum source, System.Collections.Generic.List<Requestor.Domain.Model.DataTypes.Attachment> attachments, string deliveredEmailUniqueId, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName deliveredEmailFrom, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailTo, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailReplyTo, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailCc, Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName[] deliveredEmailBcc, bool sentViaOutboundEmail, System.Nullable<int> serviceMailBoxId, string sentViaOutboundEmailFrom, string[] sentViaOutboundEmailTo, string[] sentViaOutboundEmailCc, string[] sentViaOutboundEmailBcc,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource,
            string exceptConnectionId = null);
        /// <summary>
        /// These three overloads take the Ticket entity rather than an id, plus a resource enum and
        /// the isPrivate flag, followed by zero, one or two pairs of codeBook and userProviderKey
        /// strings.
        /// </summary>
        void InsertSysMessage(Requestor.Domain.Model.Entities.Ticket ticket, Requestor.Domain.Model.Enumerations.TicketSysMessageResourceEnum resource, bool isPrivate);
        void InsertSysMessage(Requestor.Domain.Model.Entities.Ticket ticket, Requestor.Domain.Model.Enumerations.TicketSysMessageResourceEnum resource, bool isPrivate, string codeBook1, string userProviderKey1);
        /// <summary>
        /// Each codeBook string is paired with the user key after it; passing the pairs in the
        /// wrong order still compiles, since all four are strings.
        /// </summary>
        void InsertSysMessage(Requestor.Domain.Model.Entities.Ticket ticket, Requestor.Domain.Model.Enumerations.TicketSysMessageResourceEnum resource, bool isPrivate, string codeBook1, string userProviderKey1, string codeBook2, string userProviderKey2);
        /// <summary>
        /// Looks up by int id alone, with no user or role arguments.
        /// </summary>
        Requestor.Domain.Model.Entities.Ticket GetTicket(int id);
        /// <summary>
        /// With both defaults, GetTicket("X") binds here. A call with a third bool argument,
        /// GetTicket(ref, key, true), also binds here and sets setNotificationAsRead to true; it
        /// does not mean isOperator, because the role-based overload below requires four arguments.
        /// </summary>
        Requestor.Domain.Model.Entities.Ticket GetTicket(string ticketREF, string userProviderKey = null, bool setNotificationAsRead = false);
        /// <summary>
        /// Chosen when both role flags are passed, for example GetTicket(ref, key, true, false) for
        /// an operator who is not a super operator.
        /// </summary>
        Requestor.Domain.Model.Entities.Ticket GetTicket(string ticketREF, string userProviderKey, bool isOperator, bool isSuperOperator);
        /// <summary>
        /// Same as the overload above, but takes the ticket by int id instead of by its string
        /// reference.
        /// </summary>
        Requestor.Domain.Model.Entities.Ticket GetTicket(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator);
        /// <summary>
        /// The return type is int?, so a null result is possible and callers must check HasValue
        /// before using the id.
        /// </summary>
        System.Nullable<int> GetTicketId(string ticketREF);
        string GetTicketREF(int ticketId);
        /// <summary>
        /// These two overloads test for a ticket by int id or by string reference and return a bool
        /// instead of an entity.
        /// </summary>
        bool TicketExists(int ticketId);
        bool TicketExists(string ticketREF);
        string GetMyTicketRefFromOtherTicketRef(string otherTicketRef);
        /// <summary>
        /// Takes a list of ids and returns a list, with the caller triple applied to the whole
        /// batch.
        /// </summary>
        System.Collections.Generic.List<Requestor.Domain.Model.Entities.Ticket> GetTickets(System.Collections.Generic.List<int> ticketIds, string userProviderKey, bool isOperator, bool isSuperOperator);
        /// <summary>
        /// Addresses the ticket by its type plus an int ticketTypeIdREF instead of the ticket id;
        /// unlike the overload below, it takes no baseTicketSet argument.
        /// </summary>
        bool CanAccessTicket(Requestor.Domain.Model.Enumerations.TicketTypeEnum ticketType, int ticketTypeIdREF, string userProviderKey, bool isOperator, bool isSuperOperator);
        /// <summary>
        /// When baseTicketSet is omitted, the check is made against the Standard set, so callers that
        /// need a wider set must pass it explicitly.
        /// </summary>
        bool CanAccessTicket(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, Requestor.Domain.Enumerations.BaseTicketSetEnum baseTicketSet = Requestor.Domain.Enumerations.BaseTicketSetEnum.Standard);
        /// <summary>
        /// Checks a single message by its own id rather than by its ticket id.
        /// </summary>
        bool CanAccessTicketMessage(int ticketMessageId, string userProviderKey, bool isOperator, bool isSuperOperator);
        /// <summary>
        /// Argument order differs from the members around it: the caller triple comes first and the
        /// Ticket entity comes last.
        /// </summary>
        bool CanUserSeePrivateMessages(string userProviderKey, bool isOperator, bool isSuperOperator, Requestor.Domain.Model.Entities.Ticket ticket);
        /// <summary>
        /// Both GetTicketForTicketView overloads return a TicketViewResult and leave
        /// setNotificationAsRead false unless the caller passes true; they differ only in taking an
        /// int id or a string reference.
        /// </summary>
        Requestor.Domain.Model.DataTypes.TicketViewResult GetTicketForTicketView(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, bool setNotificationAsRead = false);
        Requestor.Domain.Model.DataTypes.TicketViewResult GetTicketForTicketView(string ticketREF, string userProviderKey, bool isOperator, bool isSuperOperator, bool setNotificationAsRead = false);
        /// <summary>
        /// Takes only the Ticket entity, with no user or role arguments.
        /// </summary>
        Requestor.Domain.Model.DataTypes.TicketAccessResult GetTicketAccess(Requestor.Domain.Model.Entities.Ticket ticket);
        /// <summary>
        /// Takes no user or role arguments; the desc flag selects the ordering of the returned
        /// list.
        /// </summary>
        System.Collections.Generic.List<Requestor.Domain.Model.Entities.TicketUserMessage> GetTicketUserMessagesForEmailHistory(int ticketId, bool desc);
        /// <summary>
        /// Adds the caller triple and an explicit includePrivateMessages flag. Both precede desc,
        /// so the last three parameters are adjacent bools that compile in any order.
        /// </summary>
        System.Collections.Generic.List<Requestor.Domain.Model.Entities.TicketUserMessage> GetTicketUserMessagesForEmailHistory(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, bool includePrivateMessages, bool desc);
        Requestor.Domain.Model.Entities.TicketUserMessage GetLastTicketUserMessageForEmailHistory(int ticketId);
        /// <summary>
        /// The parameter order here is isOperator, isSuperOperator, userProviderKey, unlike most
        /// members, where the key comes first. Swapping the two flags still compiles. attGuids
        /// defaults to null when omitted. It returns an IQueryable of attachment entities, while
        /// the next member returns an IEnumerable of Attachment data values.
        /// </summary>
        IQueryable<Requestor.Domain.Model.Entities.TicketUserMessageAttachment> GetTicketAttachments(int id, bool isOperator, bool isSuperOperator, string userProviderKey, IEnumerable<Guid> attGuids = null);
        IEnumerable<Requestor.Domain.Model.DataTypes.Attachment> GetTicketDataAttachments(int id, bool isOperator, bool isSuperOperator, string userProviderKey, IEnumerable<Guid> attGuids = null);
        /// <summary>
        /// Takes no attGuids filter; the int id parameter is named only id, so the name alone does
        /// not say whether it is a ticket or a message id.
        /// </summary>
        IEnumerable<Requestor.Domain.Model.DataTypes.Attachment> GetUserMessageDataAttachments(int id, bool isOperator, bool isSuperOperator, string userProviderKey);
        /// <summary>
        /// fileNameGuid is a string here, while DeleteAttachment takes the same concept as a
        /// System.Guid, so callers convert between the two forms.
        /// </summary>
        Requestor.Domain.Model.DataTypes.Attachment GetAttachment(string fileNameGuid);
        /// <summary>
        /// Passing null for archived is allowed by the nullable type, as a third choice besides
        /// true and false. baseTicketSet defaults to Standard.
        /// </summary>
        System.Linq.IQueryable<Requestor.Domain.Model.DataTypes.TicketListResult> QueryTicketList(string userProviderKey, bool isOperator, bool isSuperOperator, System.Nullable<bool> archived, Requestor.Domain.Enumerations.BaseTicketSetEnum baseTicketSet = Requestor.Domain.Enumerations.BaseTicketSetEnum.Standard);
        /// <summary>
        /// Extends the first QueryTicketList overload with a list of view rules and the user's
        /// TimeZoneInfo, and keeps the same nullable archived argument and Standard default for
        /// baseTicketSet.
        /// </summary>
        System.Linq.IQueryable<Requestor.Domain.Model.DataTypes.TicketListResult> QueryTicketList(System.Collections.Generic.List<Requestor.Domain.Model.Entities.ViewRule> viewRules, string userProviderKey, bool isOperator, bool isSuperOperator, System.TimeZoneInfo userTimeZoneInfo, System.Nullable<bool> archived, Requestor.Domain.Enumerations.BaseTicketSetEnum baseTicketSet = Requestor.Domain.Enumerations.BaseTicketSetEnum.Standard);
        /// <summary>
        /// Takes a stored view by id instead of a rule list. It has no baseTicketSet parameter, so
        /// callers cannot choose a set through this overload.
        /// </summary>
        System.Linq.IQueryable<Requestor.Domain.Model.DataTypes.TicketListResult> QueryTicketList(int viewId, string userProviderKey, bool isOperator, bool isSuperOperator, System.TimeZoneInfo userTimeZoneInfo, System.Nullable<bool> archived);
        /// <summary>
        /// Like the rule-list QueryTicketList overload, but with no archived or baseTicketSet
        /// parameters.
        /// </summary>
        System.Linq.IQueryable<Requestor.Domain.Model.DataTypes.TicketListResult> QueryForReport(System.Collections.Generic.List<Requestor.Domain.Model.Entities.ViewRule> viewRules, string userProviderKey, bool isOperator, bool isSuperOperator, System.TimeZoneInfo userTimeZoneInfo);
        /// <summary>
        /// Takes the same inputs as the viewId form of QueryTicketList plus a ticket id, and
        /// returns a bool instead of a query.
        /// </summary>
        bool DoesTicketHitView(int ticketId, int viewId, string userProviderKey, bool isOperator, bool isSuperOperator, System.TimeZoneInfo userTimeZoneInfo, System.Nullable<bool> archived);
        void WorkflowUpdateTicket(Requestor.Domain.Model.Entities.Ticket ticket);
        /// <summary>
        /// datetime defaults to null, as it does in the escalation-log member below.
        /// </summary>
        void CreateTicketChangeStateLog(Requestor.Domain.Model.Entities.Ticket ticket, System.Nullable<System.DateTime> datetime = null);
        void CreateTicketChangeStateEscalationLog(Requestor.Domain.Model.Entities.Ticket ticket, System.Nullable<System.DateTime> datetime = null);
        /// <summary>
        /// A draft is keyed by user, ticket and the viaEmail flag; ClearMessageDraft takes the same
        /// three keys.
        /// </summary>
        void SaveMessageDraft(string userProviderKey, int ticketId, string bodyHtml, bool viaEmail);
        void ClearMessageDraft(string userProviderKey, int ticketId, bool viaEmail);
        /// <summary>
        /// Takes no viaEmail argument and returns a list, so drafts for both viaEmail values can
        /// appear in one result.
        /// </summary>
        System.Collections.Generic.List<Requestor.Domain.Model.Entities.TicketUserMessageDraft> LoadMessageDrafts(string userProviderKey, int ticketId);
        void RenameSubject(int ticketId, string userProviderKey, string userFullName, string subject);
        /// <summary>
        /// Has no user key or full name, unlike RenameSubject above; the ticket id and the new
        /// subject are its only inputs.
        /// </summary>
        void RenameSubjectByAutomation(int ticketId, string subject);
        Requestor.Domain.Model.Entities.TicketUserMessage GetTicketUserMessage(int messageId, string userProviderKey);
        /// <summary>
        /// The original flag is passed through as a plain bool; the signature alone does not show
        /// how it changes the returned string.
        /// </summary>
        string LoadTicketUserMessageRequestorQuote(int messageId, bool original, string userProviderKey);
        /// <summary>
        /// EditMessage, DeleteMessage and DeleteMessageAfterSplit return bool and end with an
        /// optional exceptConnectionId that defaults to null.
        /// </summary>
        bool EditMessage(int messageId, string userProviderKey, string body, bool html,
            string exceptConnectionId = null);
        bool DeleteMessage(int messageId, string userProviderKey,
            string exceptConnectionId = null);
        /// <summary>
        /// Adds the id of the split ticket to the inputs of DeleteMessage.
        /// </summary>
        bool DeleteMessageAfterSplit(int messageId, int splitTicketId, string userProviderKey,
            string exceptConnectionId = null);
        bool DeleteAttachment(System.Guid fileNameGuid, string userProviderKey);
        /// <summary>
        /// Returns a bool and also hands back the saved attachment entities through an out list,
        /// which every implementation must assign before it returns normally.
        /// </summary>
        bool SaveAttachments(int messageId, string userProviderKey, List<Requestor.Domain.Model.DataTypes.Attachment> attachments, out List<TicketUserMessageAttachment> ticketUserMessageAttachments);
        /// <summary>
        /// Returns a string that matches the fileId parameter of GetDataAttachmentsArchive, so the
        /// pair is meant to be called in that order.
        /// </summary>
        string PrepareDataAttachmentsArchive(IEnumerable<Requestor.Domain.Model.DataTypes.Attachment> attachments);
        /// <summary>
        /// FileStream implements IDisposable, so whoever consumes the returned stream should
        /// dispose it, for example with a using block.
        /// </summary>
        FileStream GetDataAttachmentsArchive(string fileId);
        void SetTicketAsRead(int ticketId, string userProviderKey);
        /// <summary>
        /// Takes an exceptUserProviderKey rather than a target user, unlike SetTicketAsRead, which
        /// takes one user key.
        /// </summary>
        void SetTicketAsUnread(int ticketId, string exceptUserProviderKey);
        /// <summary>
        /// Has the same parameters as TicketRelationAdd and returns a bool, so it can be called
        /// first to test the same relation before adding it.
        /// </summary>
        bool TicketRelationCanAdd(string userProviderKey, int ticketIdFrom, int ticketIdTo, Requestor.Domain.Model.Enumerations.TicketRelationTypeEnum relationType);
        void TicketRelationAdd(string userProviderKey, int ticketIdFrom, int ticketIdTo, Requestor.Domain.Model.Enumerations.TicketRelationTypeEnum relationType);
        /// <summary>
        /// Takes only the two ticket ids, with no relation type or user key, unlike the add and
        /// can-add members.
        /// </summary>
        void TicketRelationRemove(int ticketIdFrom, int ticketIdTo);
        /// <summary>
        /// perc is a plain int; the signature does not bound its range.
        /// </summary>
        List<Ticket> GetTicketsToSlaNotificate(int perc);
        /// <summary>
        /// userProviderKey defaults to null when omitted; the result comes back as an
        /// OperationMessage.
        /// </summary>
        OperationMessage DeleteTicket(int ticketId, string userProviderKey = null);
        /// <summary>
        /// cancellation defaults to false, matching the same optional flag on CloseTicket.
        /// </summary>
        bool CanCloseTicket(Ticket ticket, string userProviderKey, bool cancellation = false);
        /// <summary>
        /// After actionInterfaceSource come five optional arguments in order: cancellation, reason,
        /// force, automation and the notification-blocking flag. CloseTicket(id, key, src, true)
        /// therefore sets cancellation, not force, and reaching force by position needs a reason
        /// value such as null before it.
        /// </summary>
        OperationMessage CloseTicket(int ticketId, string userProviderKey,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource,
            bool cancellation = false, string reason = null, bool force = false, bool automation = false, bool blockSatisfactionAndSurveyAndEmailAndPushNotifications = false);
        /// <summary>
        /// Takes the Ticket entity and requires the notification-blocking flag, which CloseTicket
        /// leaves optional.
        /// </summary>
        void CloseTicketFromWorkflow(Ticket ticket, string userProviderKey, bool blockSatisfactionAndSurveyAndEmailAndPushNotifications);
        /// <summary>
        /// reason is required here, while CloseTicket takes it as an optional argument that
        /// defaults to null.
        /// </summary>
        OperationMessage CancelTicket(int ticketId, string userProviderKey, string reason,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource);
        /// <summary>
        /// Returns messages through the caller triple, while QueryTicketUserMessages below takes no
        /// user or role arguments.
        /// </summary>
        IQueryable<TicketMessage> QueryTicketMessages(string userProviderKey, bool isOperator, bool isSuperOperator);
        IQueryable<TicketUserMessage> QueryTicketUserMessages();
        /// <summary>
        /// The optional automation event comes last and defaults to null.
        /// </summary>
        OperationMessage ChangeService(int ticketId, string userProviderKey, string userFullName,
            int serviceId, Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource, Requestor.Domain.Model.Entities.AutomationEvent automation = null);
        /// <summary>
        /// ticketType is nullable, so null is a value callers may pass. Because out ticketREF sits
        /// before the optional automation argument, a positional call must supply the out argument
        /// before it can reach automation.
        /// </summary>
        OperationMessage ChangeServiceOrTicketType(int ticketId, string userProviderKey, string userFullName, int serviceId, TicketTypeEnum? ticketType, string solverKey, bool forceAssignRight,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource,
            out string ticketREF, Requestor.Domain.Model.Entities.AutomationEvent automation = null);
        /// <summary>
        /// The signature has no forceRight flag or actionInterfaceSource, unlike AssignOperator and
        /// SetOperator.
        /// </summary>
        OperationMessage ChangeOperator(int ticketId, string userProviderKey, string userFullName, string solverProviderKey, Requestor.Domain.Model.Entities.AutomationEvent automationEvent = null);
        /// <summary>
        /// Takes no userFullName, which SetOperator below requires; otherwise the two share the
        /// same parameters.
        /// </summary>
        OperationMessage AssignOperator(int ticketId, string userProviderKey,
            string solverProviderKey, bool forceRight,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource, Requestor.Domain.Model.Entities.AutomationEvent automationEvent = null);
        OperationMessage SetOperator(int ticketId, string userProviderKey,
            string userFullName, string solverProviderKey, bool forceRight,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource, Requestor.Domain.Model.Entities.AutomationEvent automationEvent = null);
        /// <summary>
        /// The specialist is passed as a key and full name pair, in the same order as the caller's
        /// own key and name.
        /// </summary>
        void ChangeSpecialist(int ticketId, string userProviderKey, string userFullName,
            string specialistProviderKey, string specialistFullName);
        /// <summary>
        /// customerId is nullable, so null is a value callers may pass.
        /// </summary>
        void ChangeSubmitter(int ticketId, string userProviderKey, string userFullName, string submitterProviderKey, int? customerId);
        /// <summary>
        /// ChangeCreationTime, ChangeStartSolvingTime and ChangeResolutionTime take a non-nullable
        /// DateTime followed by the user's full name and then the key, the reverse of the
        /// key-then-name order used by most other members.
        /// </summary>
        OperationMessage ChangeCreationTime(int ticketId, DateTime createdUtc, string userFullName, string userProviderKey);
        OperationMessage ChangeStartSolvingTime(int ticketId, DateTime startSolvingUtc, string userFullName, string userProviderKey);
        OperationMessage ChangeResolutionTime(int ticketId, DateTime markedAsSolvedUtc, string userFullName, string userProviderKey);
        void SaveCustomFields(int ticketId, List<CustomFieldInTicket> customFieldsInTicket);
        /// <summary>
        /// ticketId is nullable, so null is a value callers may pass; onlyEndUser is a plain bool.
        /// </summary>
        List<CustomFieldsAndData> GetCustomFieldsForNewTicket(bool onlyEndUser, int? ticketId);
        /// <summary>
        /// Returns a bool and puts its message text in the out errors string, which every
        /// implementation must assign before it returns normally.
        /// </summary>
        bool ValidateCustomFields(int ticketId, out string errors);
        void SetServiceMailboxToNull(int serviceMailboxId);
        /// <summary>
        /// Checks by initiator, invited user and ticket, so the same invited user under a different
        /// initiator is a separate key.
        /// </summary>
        bool TicketInvitationExists(string initiatorUserProviderKey, string invitedUserProviderKey, int ticketId);
        void TicketInvitationCreate(TicketInvitation ticketInvitation);
        void TicketInvitationRemove(int ticketInvitationId);
        TicketInvitation TicketInvitationGet(int ticketInvitationId);
        /// <summary>
        /// SetTicketResolution and SetTicketRfc share one shape: ticket id, text, user key, then
        /// full name.
        /// </summary>
        void SetTicketResolution(int ticketId, string resolutionText, string userProviderKey, string fullName);
        void SetTicketRfc(int ticketId, string rfcText, string userProviderKey, string fullName);
        TicketUserMessage GetFirstTicketUserMessage(int ticketId);
        /// <summary>
        /// The overload without user arguments; max_length is a plain int whose range the signature
        /// does not bound.
        /// </summary>
        string GetFirstTicketUserMessagePreview(int ticketId, int max_length);
        /// <summary>
        /// Adds the caller triple to GetFirstTicketUserMessage; the one-argument overload above
        /// takes no user or role arguments.
        /// </summary>
        TicketUserMessage GetFirstTicketUserMessage(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator);
        string GetFirstPublicTicketUserMessagePreview(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, int max_length);
        string GetLastPublicTicketUserMessagePreview(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, int max_length);
        /// <summary>
        /// Takes an archive mode plus separate months and days ints; GetTicketsToArchiveCount below
        /// takes the same three arguments and returns only a count.
        /// </summary>
        List<Ticket> GetTicketsToArchive(Requestor.Domain.Model.Enumerations.ArchiveModeEnum archiveMode, int months, int days);
        /// <summary>
        /// userFullName defaults to null and force to false; the caller passes isSuperOperator
        /// directly, without the isOperator flag used elsewhere.
        /// </summary>
        OperationMessage SetArchived(Ticket ticket, bool archived, string userProviderKey, bool isSuperOperator, string userFullName = null, bool force = false);
        /// <summary>
        /// This overload takes only a list of tickets, with no archived flag, user key or result
        /// value.
        /// </summary>
        void SetArchived(List<Requestor.Domain.Model.Entities.Ticket> tickets);
        int GetTicketsToArchiveCount(Requestor.Domain.Model.Enumerations.ArchiveModeEnum archiveMode, int months, int days);
        int GetActiveTicketsCount();
        int GetArchivedTicketsCount();
        int GetTicketsCount();
        bool WasThereAnyTicket();
        void RefreshLastActivityDate(Ticket ticket);
        /// <summary>
        /// CanEditMessage, CanDeleteMessage and CanSplitTicket take the message entity first and
        /// the user key second.
        /// </summary>
        bool CanEditMessage(TicketUserMessage ticketUserMessage, string userProviderKey);
        bool CanDeleteMessage(TicketUserMessage ticketUserMessage, string userProviderKey);
        bool CanSplitTicket(Requestor.Domain.Model.Entities.TicketUserMessage ticketUserMessage, string userProviderKey);
        IQueryable<Ticket> Query();
        /// <summary>
        /// Takes the caller triple, unlike Query above, which takes no arguments.
        /// </summary>
        IQueryable<Ticket> QueryWithRights(string userProviderKey, bool isOperator, bool isSuperOperator);
        IQueryable<TicketSysMessage> AllSystemMessageAsQueryable();
        /// <summary>
        /// Checks a unique id within one mailbox id, so the same unique id under another mailbox is
        /// a separate key.
        /// </summary>
        bool DoesAlreadyExistFreshEmailUniqueIdInTicketUserMessages(int mailboxId, string uniqueId);
        bool IsThereAnyEmailAddressTraceInMessages(int ticketId, string emailAddress);
        List<int> GetTicketRelatedTicketsWhichHasParent(List<int> ticketIds);
        /// <summary>
        /// onlyTreeRelations defaults to false when omitted.
        /// </summary>
        List<TicketRelatedTicket> GetTicketRelatedTickets(int ticketId, bool onlyTreeRelations = false);
        List<int> GetTicketRelatedTicketsSubticket(int ticketId);
        List<Ticket> GetUnclosedSubtickets(int ticketId);
        Ticket GetParentTicket(int ticketId);
        Ticket GetTicketRootParent(int ticketId);
        /// <summary>
        /// days is a plain int; the signature does not bound its range.
        /// </summary>
        IQueryable<Ticket> GetSpamTicketsToDelete(int days);
        bool CanSaveCustomForms(Ticket ticket);
        /// <summary>
        /// Takes the Ticket entity and a list of form field data, and returns its outcome as an
        /// OperationMessage.
        /// </summary>
        OperationMessage SaveCustomForms(Ticket ticket, List<CustomFormFieldDataTicket> customFormFieldsInTicket, bool isOperator, ActionInterfaceSourceEnum actionInterfaceSource);
        /// <summary>
        /// Validates one form by id against a field list passed in, while ValidateCustomForms below
        /// takes only a ticket id and the closeToFinish flag.
        /// </summary>
        OperationMessage ValidateCustomForm(List<CustomFormFieldDataTicket> cffsit, int customFormId, bool closeToFinish,
            bool userIsTicketSubmitter);
        OperationMessage ValidateCustomForms(int ticketId, bool closeToFinish);
        /// <summary>
        /// createdUTC is a required DateTime, while closedUTC, manualDeadlineUTC, urgency, impact
        /// and ticketState are nullable. The delivered-email fields here are a sender address
        /// string and name plus lists, not the arrays used by InsertTicket. The new id comes back
        /// through the out ticketId parameter.
        /// </summary>
        void ImportTicket(TicketTypeEnum ticketType, TicketSubTypeEnum? ticketSubType, int? serviceId, string subject, string submitterUserProviderKey, string submitterFullName, string submitterFullNameLastNameFirst, string solverUserProviderKey, string solverFullName, string solverFullNameLastNameFirst, string body, bool html, TicketSourceEnum source, UrgencyEnum? urgency, ImpactEnum? impact, ProbabilityEnum? changeRiskProbability, ImpactEnum? changeImpact, DateTime? manualDeadlineUTC, DateTime createdUTC, DateTime? closedUTC, int? customerId, List<Requestor.Domain.Model.DataTypes.Attachment> attachments, string deliveredEmailFrom, string deliveredEmailFromFriendlyName, List<Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName> deliveredEmailsTo, List<Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName> deliveredEmailsCc, List<Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName> deliveredEmailsReplyTo, ServiceMailbox serviceMailbox, TicketStateEnum? ticketState, out int ticketId);
        /// <summary>
        /// The outbound-email parameters here are spelled sendViaOutboundEmail, not
        /// sentViaOutboundEmail as in InsertUserMessage. The method returns void, so unlike
        /// InsertUserMessage it gives back no int.
        /// </summary>
        void ImportUserMessage(int ticketId, string userProviderKey, string userFullName, string body, bool html, bool firstMessage, bool isPrivate, DateTime createdUTC, List<Requestor.Domain.Model.DataTypes.Attachment> attachments, string deliveredEmailFrom, string deliveredEmailFromFriendlyName, List<Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName> deliveredEmailsTo, List<Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName> deliveredEmailsCc, List<Requestor.Domain.Model.DataTypes.EmailAddressWithFriendlyName> deliveredEmailsReplyTo, bool sendViaOutboundEmail, string sendViaOutboundEmailFrom, string[] sendViaOutboundEmailTo, string[] sendViaOutboundEmailCc, string[] sendViaOutboundEmailBcc);
        /// <summary>
        /// Each value kind has its own nullable parameter: text, decimal, integer, checkbox and
        /// selected item id.
        /// </summary>
        void ImportCustomFieldInTicket(int ticketId, int customFieldId, string textBoxValue, double? decimalValue, long? integerValue, bool? checkBoxValue, int? selectedCustomFieldItemId);
        /// <summary>
        /// Adds a nullable DateTime value to the value kinds of ImportCustomFieldInTicket above.
        /// </summary>
        void ImportCustomFormFieldInTicket(int ticketId, int customFormFieldId, string textBoxValue, double? decimalValue, long? integerValue, bool? checkBoxValue, DateTime? dateValue, int? selectedCustomFormFieldItemId);
        List<string> GetSubmitterFullNamesFromTickets();
        List<string> GetSolverFullNamesFromTickets();
        void TicketWatchAdd(string userProviderKey, int ticketId);
        void TicketWatchRemove(string userProviderKey, int ticketId);
        bool TicketWatchExists(string userProviderKey, int ticketId);
        /// <summary>
        /// Takes one primary ticket id and a list of other ids. fullName_PreferDisplayName is the
        /// only name parameter, and sendInvitationsToManagers is a required flag.
        /// </summary>
        void Merge(int primaryTicketId, List<int> ticketIds, string userProviderKey, string fullName_PreferDisplayName, bool sendInvitationsToManagers,
            Requestor.Domain.Enumerations.ActionInterfaceSourceEnum actionInterfaceSource);
        /// <summary>
        /// Takes a list of configuration item ids, while ConfigurationItemRemove below takes a
        /// single id.
        /// </summary>
        void ConfigurationItemsAdd(int ticketId, List<int> configurationItemsIds);
        void ConfigurationItemRemove(int ticketId, int configurationItemId);
        bool HasUserAnyTicket(string userProviderKey);
        /// <summary>
        /// AddVote and DeleteVote both return an int; the signatures do not say what that int
        /// holds.
        /// </summary>
        int AddVote(int id, string userProviderKey, string fullName);
        int DeleteVote(int id, string userProviderKey);
        List<TicketVote> VotesForTicket(int id);
        /// <summary>
        /// SetTagsToTicket, SetTagsToTickets, AddTagsToTickets and RemoveTagsToTickets take tags as
        /// a list of strings and return an int, while AddTagToTicket and RemoveTagFromTicket
        /// further down take a single tag id.
        /// </summary>
        int SetTagsToTicket(int id, List<string> tags, string userProviderKey);
        int SetTagsToTickets(List<int> ids, List<string> tags, string userProviderKey);
        int AddTagsToTickets(List<int> ids, List<string> tags, string userProviderKey);
        int RemoveTagsToTickets(List<int> ids, List<string> tags, string userProviderKey);
        /// <summary>
        /// ticketMessageId is nullable; the view rule field and the acting user key follow it.
        /// </summary>
        void SendTicketHasChangedEvent(int ticketId, Requestor.Domain.Model.Enumerations.TicketChangeEnum whatHasChanged, int? ticketMessageId,
            Domain.Model.Enumerations.ViewRuleFieldEnum viewConditionThatCouldInfluenceView, string whoDidItUserProviderKey);
        /// <summary>
        /// Insert returns the note entity and takes an optional exceptConnectionId that defaults to
        /// null, as Update and the delete member do.
        /// </summary>
        TicketStickyNote InsertTicketStickyNote(int ticketId, string text, string color, bool isPrivate, string userProviderKey, string exceptConnectionId = null);
        TicketStickyNote UpdateTicketStickyNote(int id, string text, string color, bool isPrivate, string userProviderKey, string exceptConnectionId = null);
        /// <summary>
        /// The member name is spelled Detete, so callers must use that spelling.
        /// </summary>
        void DeteteTicketStickyNote(int id, string userProviderKey, string exceptConnectionId = null);
        /// <summary>
        /// Takes no exceptConnectionId, unlike the other sticky note writes.
        /// </summary>
        void SetTicketStickyColor(int id, string color, string userProviderKey);
        /// <summary>
        /// Takes isOperator but no isSuperOperator flag.
        /// </summary>
        TicketStickyNote GetLastTicketStickyNote(int ticketId, string userProviderKey, bool isOperator);
        IQueryable<TicketStickyNote> AllTicketStickyNotes();
        /// <summary>
        /// The caller triple is ordered isOperator, isSuperOperator, ids, then userProviderKey,
        /// which differs from most members.
        /// </summary>
        IQueryable<TicketStickyNote> SearchForTicketStickyNote(bool isOperator, bool isSuperOperator, List<int> ids, string userProviderKey);
        /// <summary>
        /// Takes the ticket identifier as a string, not an int.
        /// </summary>
        SatisfactionResult GetTicketSatisfaction(string id);
        IQueryable<TicketMetrics> GetAllMetricsAsQueryable();
        /// <summary>
        /// Takes a TimeSpan duration and a metrics enum for one ticket id.
        /// </summary>
        void InsertTicketMetric(int ticketId, TimeSpan duration, TicketMetricsEnum metrics);
        List<UserTicketRightBoxOrder> GetRightBoxOrder(string userProviderKey);
        /// <summary>
        /// Takes two parallel lists, types in order and show flags; the signature does not require
        /// the two to have the same length.
        /// </summary>
        void ChangeRightBoxesOrder(List<int> typesInOrder, List<bool> typesShow, string userProviderKey);
        IQueryable<ChatSessionInTicket> GetChatSessionsAsQueryable(int id);
        /// <summary>
        /// Returns an int, while RemoveGalsabexPackageFromTicket takes an int packageId, so the
        /// returned value can be kept for a later removal.
        /// </summary>
        int AddGalsabexPackageToTicket(string packageNumber, int ticketId);
        void RemoveGalsabexPackageFromTicket(int packageId, int ticketId);
        GalsabexPackage GetGalsabexPackage(int packageId);
        /// <summary>
        /// Searches by free text and returns an IQueryable of tickets rather than package entities.
        /// </summary>
        IQueryable<Ticket> SearchGalsabexPackage(string searchText);
        /// <summary>
        /// This overload takes the Ticket entity, a single nullable value and a nullable category,
        /// and returns a bool.
        /// </summary>
        bool SetCategoryItems(Ticket ticket, int? value, string userProviderKey, int? category, ActionInterfaceSourceEnum actionInterfaceSource);
        /// <summary>
        /// This overload takes an id, a required category id and a list of values, and returns
        /// void.
        /// </summary>
        void SetCategoryItems(int ticketId, int categoryId, List<int> values, ActionInterfaceSourceEnum actionInterfaceSource);
        /// <summary>
        /// SetTicketAsSpam returns a bool for one ticket; SetTicketsAsSpam returns void for a list.
        /// </summary>
        bool SetTicketAsSpam(int ticketId, bool spam);
        void SetTicketsAsSpam(List<int> ticketIds, bool spam);
        /// <summary>
        /// A reminder is keyed by ticket and user; DeleteReminder and Reminder use the same two
        /// keys.
        /// </summary>
        void SetReminder(int ticketId, DateTime dateTimeUtc, string userProviderKey);
        void DeleteReminder(int ticketId, string userProviderKey);
        System.Linq.IQueryable<Requestor.Domain.Model.Entities.TicketReminder> TicketRemindersQueryable();
        TicketReminder Reminder(int ticketId, string userProviderKey);
        /// <summary>
        /// dateUnitedWithTime is nullable, so null is a value callers may pass.
        /// </summary>
        void SetPostponedUntil(int ticketId, DateTime? dateUnitedWithTime, string userProviderKey);
        void AddTagToTicket(int tagId, int ticketId, string whoDidItUserProviderKey);
        void RemoveTagFromTicket(int tagId, int ticketId);
        /// <summary>
        /// DeleteProductItem removes one item and returns void, while DeleteProductItems takes a
        /// list and returns an OperationMessage.
        /// </summary>
        void DeleteProductItem(int ticketId, int productItemId, string userProviderKey);
        OperationMessage DeleteProductItems(int ticketId, List<int> productItemId, string userProviderKey);
        /// <summary>
        /// Despite the singular name, it takes a list of product item ids.
        /// </summary>
        OperationMessage AddProductItem(int ticketId, List<int> productItemId, string userProviderKey);
        List<TicketProductItemModel> ProductItemsForTicket(int ticketId);


    }
}
