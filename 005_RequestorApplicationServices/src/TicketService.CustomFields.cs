/*
 * Edits tickets and answers queries about them, using repositories and a unit of work shared
 * across this partial class. Moving a resolution time is checked against the creation and closure
 * times, then copied into the matching state log entry before SLAs are refreshed. Posted custom
 * field values are merged into stored rows, and stored values are checked against the active,
 * non-system field definitions. Other methods manage invitations, record resolution and RFC text
 * with its author, return message previews behind an access check, and build archive queries by
 * age; some call SaveChanges themselves, while others stage changes without saving here.
 */
using LinqKit;
using PhoneNumbers;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Requestor.Application.Services
{
    public partial class TicketService : ITicketService
    {
        /// <summary>
        /// The checks run in order and the first failure wins: a resolution time must already
        /// exist, the new time must not be before creation, and on a closed ticket it must not be
        /// after closure. For example, a ticket created at 10:00 and closed at 12:00, moved to
        /// 13:00, gets ResolutionTimeMustBeLessThanClosureTime and Error. On success the message
        /// stays null and the type is Success.
        /// </summary>
        public OperationMessage ChangeResolutionTime(int ticketId, DateTime markedAsSolvedUtc, string userFullName, string userProviderKey)
        {
            var ticket = _ticketRepository.Get(ticketId);
            bool bRes = false;
            string strMessage = null;

            if (ticket.MarkedAsSolvedUTC == null)
                strMessage = Localization.TicketHasNoResolutionTime;
            else if (markedAsSolvedUtc < ticket.CreatedUTC)
                strMessage = Localization.ResolutionTimeMustBeGreaterThanCreationTime;
            else if (ticket.ClosedUTC != null && markedAsSolvedUtc > ticket.ClosedUTC.GetValueOrDefault())
                strMessage = Localization.ResolutionTimeMustBeLessThanClosureTime;
            else
            {               
                // The new time and the system message are saved before the ticket type is checked,
                // so an unknown type still keeps the new time but reports Error.
                ticket.MarkedAsSolvedUTC = markedAsSolvedUtc;
                InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketResolutionTimeChanged, true, userFullName, userProviderKey);
                _unitOfWork.SaveChanges();
                bRes = true;
                TicketStateEnum? ticketStateSolved = null;
                // Maps each ticket type to the state that marks it as solved; for a Change this is
                // ChangeImplementationDone.
                switch (ticket.TicketType)
                {
                    case TicketTypeEnum.Incident:
                        ticketStateSolved = TicketStateEnum.IncidentSolved;
                        break;
                    case TicketTypeEnum.Problem:
                        ticketStateSolved = TicketStateEnum.ProblemResolved;
                        break;
                    case TicketTypeEnum.ServiceRequest:
                        ticketStateSolved = TicketStateEnum.ServiceRequestSolved;
                        break;
                    case TicketTypeEnum.Change:
                        ticketStateSolved = TicketStateEnum.ChangeImplementationDone;
                        break;
                    default:
                        bRes = false;
                        strMessage = "ChangeResolutionTime() switch unknown ticket type";
                        break;
                }
                if (bRes && ticketStateSolved != null)
                {                   
                    // The most recent log entry for the solved state takes the new time, so the
                    // state history agrees with MarkedAsSolvedUTC. This is saved before the
                    // ticket's active SLAs are refreshed.
                    TicketStateLog log = ticket.TicketStateLogs.OrderByDescending(x => x.EnteredUtc).FirstOrDefault(x => x.TicketState == ticketStateSolved.Value);
                    log.EnteredUtc = markedAsSolvedUtc;
                    _unitOfWork.SaveChanges();

                    //refresh all SLAs for this ticket
                    _slaService.RefreshActiveTicketSlas(ticket);
                }
               
            }
            return new OperationMessage(strMessage, bRes ? MessageType.Success : MessageType.Error);
        }

        /// <summary>
        /// An empty input returns before any query. Rows are matched by CustomFieldId: ids on both
        /// sides have their value columns copied onto the stored row, and ids only in the input are
        /// inserted. Stored rows missing from the input are left as they are, and SaveChanges is
        /// not called here.
        /// </summary>
        public void SaveCustomFields(int ticketId, List<CustomFieldInTicket> customFieldsInTicket)
        {
            if (customFieldsInTicket.Count == 0) return;

            var dbCustomFieldsInTicket = _customFieldInTicketRepository.Query().Where(x => x.TicketId == ticketId).ToList();

            //same id
            foreach (var customFieldId in customFieldsInTicket.Select(x => x.CustomFieldId).Intersect(dbCustomFieldsInTicket.Select(x => x.CustomFieldId)))
            {
                // Single needs exactly one entry per id on each side, so a CustomFieldId repeated
                // in the input or in the stored rows throws InvalidOperationException.
                CustomFieldInTicket dbcf = dbCustomFieldsInTicket.Single(x => x.CustomFieldId == customFieldId);
                CustomFieldInTicket cf = customFieldsInTicket.Single(x => x.CustomFieldId == customFieldId);
                dbcf.DecimalValue = cf.DecimalValue;
                dbcf.CheckBoxValue = cf.CheckBoxValue;
                dbcf.IntegerValue = cf.IntegerValue;
                dbcf.SelectedCustomFieldItemId = cf.SelectedCustomFieldItemId;
                dbcf.TextBoxValue = cf.TextBoxValue;
              
                _customFieldInTicketRepository.Update(dbcf);
            }

            //not same id, just insert
            foreach (var customFieldId in customFieldsInTicket.Select(x => x.CustomFieldId).Except(dbCustomFieldsInTicket.Select(x => x.CustomFieldId)))
            {          
                var cf = customFieldsInTicket.Single(x => x.CustomFieldId == customFieldId);
                // The caller's own object is inserted, after being bound to this ticket.
                cf.TicketId = ticketId;
                _customFieldInTicketRepository.Insert(cf);
            }
        }

        public List<CustomFieldsAndData> GetCustomFieldsForNewTicket(bool onlyEndUser, int? ticketId)
        {
            return _ticketRepository.GetCustomFieldsForNewTicket(onlyEndUser, ticketId);
        }

        /// <summary>
        /// Adds one error line for each failed check and returns true only when none failed; errors
        /// is always set, and is empty on success. Only active, non-system definitions are checked,
        /// in their Order, so messages follow display order, and stored values for other fields are
        /// ignored.
        /// </summary>
        public bool ValidateCustomFields(int ticketId, out string errors)
        {
            StringBuilder sbErrors = new StringBuilder();

            var cftis = _customFieldInTicketRepository.Query().Where(x => x.TicketId == ticketId).ToList();

            var customFields = _customFieldRepository.Query().Where(x => x.Active && !x.System).OrderBy(x => x.Order).ToList();
           
            foreach (var cf in customFields)
            {
                CustomFieldInTicket cfit = cftis.SingleOrDefault(x => x.CustomFieldId == cf.Id);
                // Checkboxes are never required. A required field fails when it has no stored row,
                // or when the column that fits its type is empty. A Date field that has a row but
                // no DateValue gets the date message here in place of the required one.
                if (cf.CustomFieldType != CustomFieldTypeEnum.CheckBox && cf.OperatorRequired)
                {
                    if (cfit == null ||
                        (cf.CustomFieldType == CustomFieldTypeEnum.DropDown && !cfit.SelectedCustomFieldItemId.HasValue ||
                        (cf.CustomFieldType == CustomFieldTypeEnum.Decimal && !cfit.DecimalValue.HasValue ||
                        (cf.CustomFieldType == CustomFieldTypeEnum.Numeric && !cfit.IntegerValue.HasValue ||
                        (cf.CustomFieldType == CustomFieldTypeEnum.Time && !cfit.IntegerValue.HasValue ||
                        (
                        (cf.CustomFieldType == CustomFieldTypeEnum.Textbox || cf.CustomFieldType == CustomFieldTypeEnum.MultiLine || cf.CustomFieldType == CustomFieldTypeEnum.RegularExpression || cf.CustomFieldType == CustomFieldTypeEnum.Url) && string.IsNullOrEmpty(cfit.TextBoxValue)))))))
                    {
                        sbErrors.AppendLine(string.Format(Localization.CustomFieldRequired, cf.OperatorTitle));
                    }
                    else if (cf.CustomFieldType == CustomFieldTypeEnum.Date)
                    {
                        if (!cfit.DateValue.HasValue)
                        {
                            sbErrors.AppendLine(string.Format(Localization.CustomFieldMustBeDate, cf.OperatorTitle));
                        }
                    }
                }
                // Format checks run on every stored row, required or not. A typed column that is
                // empty while TextBoxValue has text is reported. For example, a required Numeric
                // field with TextBoxValue "abc" and no IntegerValue gets two lines,
                // CustomFieldRequired and CustomFieldMustBeInteger.
                if (cfit != null)
                {
                    switch (cf.CustomFieldType)
                    {
                        case CustomFieldTypeEnum.Decimal:
                            if (!(cfit.DecimalValue.HasValue || string.IsNullOrEmpty(cfit.TextBoxValue)))
                            {
                                sbErrors.AppendLine(string.Format(Localization.CustomFieldMustBeDecimal, cf.OperatorTitle));
                            }
                            break;
                        case CustomFieldTypeEnum.Numeric:
                            if (!(cfit.IntegerValue.HasValue || string.IsNullOrEmpty(cfit.TextBoxValue)))
                            {
                                sbErrors.AppendLine(string.Format(Localization.CustomFieldMustBeInteger, cf.OperatorTitle));
                            }
                            break;
                        case CustomFieldTypeEnum.Date:
                            if (!(cfit.DateValue.HasValue || string.IsNullOrEmpty(cfit.TextBoxValue)))
                            {
                                sbErrors.AppendLine(string.Format(Localization.CustomFieldMustBeDate, cf.OperatorTitle));
                            }
                            break;
                        case CustomFieldTypeEnum.Time:
                            if (!(cfit.IntegerValue.HasValue || string.IsNullOrEmpty(cfit.TextBoxValue)))
                            {
                                sbErrors.AppendLine(string.Format(Localization.CustomFieldMustBeTime, cf.OperatorTitle));
                            }
                            break;
                        case CustomFieldTypeEnum.Url:
                            Regex urlRegex = new Regex("^(\\w+:\\/\\/|(www\\.)).*$", RegexOptions.IgnoreCase);
                            if (!(string.IsNullOrEmpty(cfit.TextBoxValue) || urlRegex.IsMatch(cfit.TextBoxValue)))
                            {
                                sbErrors.AppendLine(string.Format(Localization.CustomFieldMustBeRegularValid, cf.OperatorTitle));
                            }
                            break;
                        case CustomFieldTypeEnum.RegularExpression:
                            // The stored pattern is wrapped in ^ and $, so it must match the whole
                            // value and not only part of it. Empty values pass.
                            Regex rgx = new Regex("^" + cf.RegularExpression + "$");
                            if (!(string.IsNullOrEmpty(cfit.TextBoxValue) || rgx.IsMatch(cfit.TextBoxValue)))
                            {
                                sbErrors.AppendLine(string.Format(Localization.CustomFieldMustBeRegularValid, cf.OperatorTitle));
                            }
                            break;
                    }
                }
            }

            errors = sbErrors.ToString();
            return sbErrors.Length == 0;
        }

        /// <summary>
        /// Clears the mailbox reference on each ticket that points to it; SaveChanges is not called
        /// here.
        /// </summary>
        public void SetServiceMailboxToNull(int serviceMailboxId)
        {
            IQueryable<Ticket> tickets = _ticketRepository.Query().Where(t => t.ServiceMailboxId == serviceMailboxId);
            foreach (var ticket in tickets)
            {
                ticket.ServiceMailboxId = null;
            }
        }

        /// <summary>
        /// True only for an invitation with the same ticket, initiator and invited user.
        /// </summary>
        public bool TicketInvitationExists(string initiatorUserProviderKey, string invitedUserProviderKey, int ticketId)
        {
            return _ticketInvitationRepository.Query().Where(x => x.TicketId == ticketId && x.InitiatorUserProviderKey == initiatorUserProviderKey && x.InvitedUserProviderKey == invitedUserProviderKey).Any();
        }

        /// <summary>
        /// CreatedUTC is set here, replacing any value the caller gave, and the insert is saved at
        /// once.
        /// </summary>
        public void TicketInvitationCreate(TicketInvitation ticketInvitation)
        {
            ticketInvitation.CreatedUTC = DateTime.UtcNow;
            _ticketInvitationRepository.Insert(ticketInvitation);

            _unitOfWork.SaveChanges();
        }

        public void TicketInvitationRemove(int ticketInvitationId)
        {
            var tih = _ticketInvitationRepository.Get(ticketInvitationId);
            _ticketInvitationRepository.Delete(ticketInvitationId);
            _unitOfWork.SaveChanges();
        }

        public TicketInvitation TicketInvitationGet(int ticketInvitationId)
        {
            return _ticketInvitationRepository.Get(ticketInvitationId);
        }

        /// <summary>
        /// ResolutionEdited becomes true only when a resolution had been written before, so the
        /// first write leaves it false and later writes set it true. The time and author are
        /// replaced on each call, and the name is cut to 256 characters. SaveChanges is not called
        /// here.
        /// </summary>
        public void SetTicketResolution(int ticketId, string resolutionText, string userProviderKey, string fullName)
        {
            var dbTicket = _ticketRepository.Get(ticketId);
            dbTicket.ResolutionEdited = dbTicket.ResolutionModifiedUTC != null;
            dbTicket.ResolutionText = resolutionText;
            dbTicket.ResolutionModifiedUTC = DateTime.UtcNow;
            dbTicket.ResolutionUserProviderKey = userProviderKey;
            dbTicket.ResolutionFullName = StringUtils.Truncate(fullName, 256, false);
            _ticketRepository.Update(dbTicket);
        }

        /// <summary>
        /// Same pattern as the resolution, for the RFC text: RfcEdited is false on the first write
        /// and true after.
        /// </summary>
        public void SetTicketRfc(int ticketId, string rfcText, string userProviderKey, string fullName)
        {
            var dbTicket = _ticketRepository.Get(ticketId);
            dbTicket.RfcEdited = dbTicket.RfcModifiedUTC != null;
            dbTicket.RfcText = rfcText;
            dbTicket.RfcModifiedUTC = DateTime.UtcNow;
            dbTicket.RfcUserProviderKey = userProviderKey;
            dbTicket.RfcFullName = StringUtils.Truncate(fullName, 256, false);
            _ticketRepository.Update(dbTicket);
        }

        public TicketUserMessage GetFirstTicketUserMessage(int ticketId)
        {
            // Returns null when there is no first message that isn't deleted; SingleOrDefault
            // throws if there is more than one.
            return _ticketUserMessageRepository.Query().Where(x => x.TicketId == ticketId && x.FirstMessage && !x.Deleted).SingleOrDefault();
        }

        public string GetFirstTicketUserMessagePreview(int ticketId, int max_length)
        {
            // Cuts the body to max_length characters inside the query, so only the preview is
            // selected.
            return _ticketUserMessageRepository.Query().Where(x => x.TicketId == ticketId && x.FirstMessage && !x.Deleted).Select(x => x.Body.Substring(0, max_length)).SingleOrDefault();
        }

        public TicketUserMessage GetFirstTicketUserMessage(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            // Goes through the message query that takes the caller's user key and role flags, then
            // keeps only user messages.
            return _ticketMessageRepository.QueryTicketMessages(userProviderKey, isOperator, isSuperOperator).OfType<TicketUserMessage>().Where(x => x.TicketId == ticketId && x.FirstMessage && !x.Deleted).SingleOrDefault();
        }

        public string GetFirstPublicTicketUserMessagePreview(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, int max_length)
        {
            // On a failed access check, the text "Access denied." is returned in place of a
            // preview; null means the ticket has no public first message. Private messages are
            // excluded, and FirstOrDefault does not throw on duplicates, unlike the overloads
            // above.
            if (_ticketRepository.CanAccessTicket(ticketId, userProviderKey, isOperator, isSuperOperator, BaseTicketSetEnum.Standard))
            {
                return _ticketMessageRepository.Query().OfType<TicketUserMessage>().Where(x => x.TicketId == ticketId && x.FirstMessage && !x.Deleted && !x.Private).Select(x => x.Body.Substring(0, max_length)).FirstOrDefault();
            }
            else
            {
                return "Access denied.";
            }
        }

        public string GetLastPublicTicketUserMessagePreview(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, int max_length)
        {
            if (_ticketRepository.CanAccessTicket(ticketId, userProviderKey, isOperator, isSuperOperator, BaseTicketSetEnum.Standard))
            {
                // The latest public, non-deleted message by CreatedUTC gives the preview, under
                // the same access rule as the first message preview.
                return _ticketMessageRepository.Query().OfType<TicketUserMessage>().Where(x => x.TicketId == ticketId && !x.Deleted && !x.Private).OrderByDescending(x => x.CreatedUTC).Select(x => x.Body.Substring(0, max_length)).FirstOrDefault();
            }
            else
            {
                return "Access denied.";
            }
        }

        public IQueryable<TicketMessage> QueryTicketMessages(string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            return _ticketMessageRepository.QueryTicketMessages(userProviderKey, isOperator, isSuperOperator);
        }

        public IQueryable<TicketUserMessage> QueryTicketUserMessages()
        {
            return _ticketUserMessageRepository.Query();
        }


        /// <summary>
        /// Starts from tickets that are closed and not yet archived. The cutoff is now minus
        /// months, then minus days, and the comparison is strict, so with months 2 and days 10 a
        /// ticket qualifies only if its chosen time is more than two months and ten days old. An
        /// unknown mode throws before any query runs.
        /// </summary>
        private IQueryable<Ticket> QueryTicketsToArchive(ArchiveModeEnum archiveMode, int months, int days)
        {
            var query = _ticketRepository.Query().Where(t => !t.Archived && t.Closed);

            var past = DateTime.UtcNow.AddMonths(-months).AddDays(-days);

            switch (archiveMode)
            {
                case ArchiveModeEnum.FromCreation:
                    {
                        query = query.Where(x => x.CreatedUTC < past);
                        break;
                    }
                case ArchiveModeEnum.FromClosure:
                    {
                        // Tickets with no ClosedUTC never meet this comparison, so they are not
                        // selected.
                        query = query.Where(x => x.ClosedUTC < past);
                        break;
                    }
                default:
                    {
                        throw new Exception(string.Format("GetTicketsToArchive uknown ArchiveMode {0}", archiveMode));
                    }
            }
            return query;
        }

        /// <summary>
        /// Shares the filter with the count below; this one loads the matching tickets, while the
        /// count runs in the query.
        /// </summary>
        public List<Ticket> GetTicketsToArchive(ArchiveModeEnum archiveMode, int months, int days)
        {
            IQueryable<Ticket> query = QueryTicketsToArchive(archiveMode, months, days);
            return query.ToList();
        }

        public int GetTicketsToArchiveCount(ArchiveModeEnum archiveMode, int months, int days)
        {
            IQueryable<Ticket> query = QueryTicketsToArchive(archiveMode, months, days);
            return query.Count();
        }

        public int GetActiveTicketsCount()
        {
            // Active means not archived, so it counts open and closed tickets alike; together with
            // the archived count it adds up to GetTicketsCount.
            IQueryable<Ticket> query = _ticketRepository.Query().Where(x => !x.Archived);                   
            return query.Count();
        }

        public int GetArchivedTicketsCount()
        {            
            IQueryable<Ticket> query = _ticketRepository.Query().Where(x => x.Archived);           
            return query.Count();
        }

        public int GetTicketsCount()
        {                      
            return _ticketRepository.Query().Count();
        }
    }
}
