/*
 * Saves and validates the custom form values attached to a ticket, and builds a query for old spam
 * tickets. SaveCustomForms groups the submitted values by the form that owns each field and
 * validates every group through ValidateCustomForm. It then updates the rows the ticket already
 * has, inserts the new ones and commits them with one SaveChanges. Last-activity refresh and
 * automation events run only when a value differed. All validation overloads end in one private
 * method that checks the submitted values against a list of field definitions and joins every
 * problem into a single error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using LinqKit;
using Requestor.Application.Interfaces;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using System.Data.Entity;

namespace Requestor.Application.Services
{
    public partial class TicketService : ITicketService
    {
        #region CustomForms
        public OperationMessage SaveCustomForms(Ticket ticket, List<CustomFormFieldDataTicket> customFormFieldsInTicket, bool isOperator, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // An empty list is rejected before any query runs. A null list throws here.
            if (customFormFieldsInTicket.Count == 0)
            {
                return new OperationMessage(Localization.YouDidNotSendAnyData, MessageType.Error);
            }

            var ids = customFormFieldsInTicket.Select(s => s.CustomFormFieldId);

            // Grouping by CustomFormId lets each form be validated against its own definitions.
            // Ids that match no field appear in no group, so they are not validated here.
            var customFormFieldsGroupByCustomFormId = _customFormFieldRepository.Query().Where(cff => ids.Contains(cff.Id)).GroupBy(g => g.CustomFormId).ToList();

            foreach (var groupFields in customFormFieldsGroupByCustomFormId)
            {
                var customFormFieldIds = groupFields.Select(s => s.Id);

                // closeToFinish is passed as false, so RequiredWhenFinished fields are not
                // enforced on save. The first form that fails stops the save before anything is
                // written.
                var validate = ValidateCustomForm(customFormFieldsInTicket.Where(w => customFormFieldIds.Contains(w.CustomFormFieldId)).ToList(), groupFields.Key, false, isOperator);

                if (!validate.Success)
                {
                    return validate;
                }
            }

            var ticketCustomFormsDb = _customFormFieldDataTicketRepository.Query().Where(x => x.TicketId == ticket.Id).ToList();

            var changed = false;

            // The intersection gives the fields that were submitted and are already stored, so
            // these rows are updated in place. Single throws if either list holds two values for
            // the same field id.
            foreach (var cffstUpdateId in customFormFieldsInTicket.Select(x => x.CustomFormFieldId).Intersect(ticketCustomFormsDb.Select(x => x.CustomFormFieldId)))
            {
                var cffstDb = ticketCustomFormsDb.Single(x => x.CustomFormFieldId == cffstUpdateId);
                var cffstNew = customFormFieldsInTicket.Single(x => x.CustomFormFieldId == cffstUpdateId);

                // The comparison runs before the overwrite below; otherwise the stored and new
                // values would always be equal.
                if (cffstDb.DecimalValue != cffstNew.DecimalValue || cffstDb.DateValue != cffstNew.DateValue ||
                    cffstDb.CheckBoxValue != cffstNew.CheckBoxValue || cffstDb.IntegerValue != cffstNew.IntegerValue ||
                    cffstDb.SelectedCustomFormFieldItemId != cffstNew.SelectedCustomFormFieldItemId || cffstDb.TextBoxValue != cffstNew.TextBoxValue)
                {
                    changed = true;
                }

                cffstDb.DecimalValue = cffstNew.DecimalValue;
                cffstDb.DateValue = cffstNew.DateValue;
                cffstDb.CheckBoxValue = cffstNew.CheckBoxValue;
                cffstDb.IntegerValue = cffstNew.IntegerValue;
                cffstDb.SelectedCustomFormFieldItemId = cffstNew.SelectedCustomFormFieldItemId;
                cffstDb.TextBoxValue = cffstNew.TextBoxValue;

                // Walks the field's defined items and copies each submitted item checkbox value
                // onto the stored row. oldCffiDataDb holds the submitted item and newCffiDataDb
                // the stored one. An item without submitted data keeps its stored value, and
                // stored item data is never removed here.
                var cff = _customFormFieldRepository.Get(cffstUpdateId);
                foreach (var cffi in cff.CustomFormFieldItems.ToList())
                {
                    // When the submitted row carries no item data, no item values are touched.
                    if (cffstNew.CustomFormFieldItemsData != null)
                    {
                        var oldCffiDataDb = cffstNew.CustomFormFieldItemsData.FirstOrDefault(x => x.CustomFormFieldItemId == cffi.Id);
                        if (oldCffiDataDb != null)
                        {
                            var newCffiDataDb = cffstDb.CustomFormFieldItemsData.FirstOrDefault(x => x.CustomFormFieldItemId == cffi.Id);
                            if (newCffiDataDb == null)
                            {
                                cffstDb.CustomFormFieldItemsData.Add(new CustomFormFieldItemData()
                                {
                                    CustomFormFieldId = cffstUpdateId,
                                    CustomFormFieldItemId = cffi.Id,
                                    CheckBoxValue = oldCffiDataDb.CheckBoxValue
                                });
                                changed = true;
                            }
                            else
                            {
                                if (newCffiDataDb.CheckBoxValue != oldCffiDataDb.CheckBoxValue)
                                {
                                    changed = true;
                                }

                                newCffiDataDb.CheckBoxValue = oldCffiDataDb.CheckBoxValue;
                            }
                        }
                    }
                }

                _customFormFieldDataTicketRepository.Update(cffstDb);
            }

            // Except yields the submitted field ids that have no stored row yet, without
            // duplicates, and these rows are inserted. Stored rows that were not submitted are
            // neither updated nor removed.
            foreach (var cffstDeleteId in customFormFieldsInTicket.Select(x => x.CustomFormFieldId).Except(ticketCustomFormsDb.Select(x => x.CustomFormFieldId)))
            {
                var cffstIn = customFormFieldsInTicket.Single(x => x.CustomFormFieldId == cffstDeleteId);
                // Sets TicketId so the inserted row belongs to this ticket, whatever the caller
                // put there.
                cffstIn.TicketId = ticket.Id;
                cffstIn.CustomFormFieldId = cffstDeleteId;
                _customFormFieldDataTicketRepository.Insert(cffstIn);
                changed = true;
            }

            // One commit writes all updates and inserts together, and it runs even when nothing
            // changed.
            _unitOfWork.SaveChanges();

            // Resubmitting exactly the stored values leaves changed false, so the activity date
            // stays as it is and no automation runs.
            if (changed)
            {
                RefreshLastActivityDate(ticket);

                Core.AutomationEvent.AutomationEventActionCore.CheckAndRunAutomationEvents(ticket, AutomationEventSourceEnum.TicketCustomFormChange, actionInterfaceSource);
            }

            return new OperationMessage(MessageType.Success);
        }

        /// <summary>
        /// Validates against a single form's fields that are not disabled, as the repository
        /// selects them for operators or requestors.
        /// </summary>
        public OperationMessage ValidateCustomForm(List<CustomFormFieldDataTicket> cffsit, int customFormId, bool closeToFinish, bool isOperator)
        {
            var cffs = _customFormFieldRepository.GetCustomFormsFieldsForCustomFormNotDisabled(customFormId, isOperator);
            return ValidateCustomForms(cffsit, cffs, closeToFinish);
        }

        /// <summary>
        /// Validate the custom forms of a service
        /// </summary>
        public OperationMessage ValidateCustomForms(int ticketId, bool closeToFinish)
        {
            // Validates the values already stored for the ticket. ServiceId.Value throws when the
            // ticket has no service.
            var cffsit = _customFormFieldDataTicketRepository.Query().Where(x => x.TicketId == ticketId).ToList();

            var ticket = _ticketRepository.Get(ticketId);

            return ValidateCustomForms(cffsit, ticket.ServiceId.Value, ticket.TicketType, closeToFinish);
        }

        private OperationMessage ValidateCustomForms(List<CustomFormFieldDataTicket> cffsit, int serviceId, TicketTypeEnum ticketType, bool closeToFinish)
        {
            // Field definitions come from the service and ticket type, so every form of the
            // service is checked at once.
            var cffs = _customFormFieldDataTicketRepository.GetCustomFormsFieldsForService(serviceId, ticketType);

            return ValidateCustomForms(cffsit, cffs, closeToFinish);
        }

        /// <summary>
        /// Walks the definitions, not the submitted values, so values for undefined fields are
        /// ignored. Every message is collected on its own line, and the method does not stop at the
        /// first one.
        /// </summary>
        private OperationMessage ValidateCustomForms(List<CustomFormFieldDataTicket> cffsit, List<CustomFormField> cffs, bool closeToFinish)
        {
            var sb = new StringBuilder();

            foreach (var cff in cffs)
            {
                // SingleOrDefault throws if two submitted values share a field id.
                var cffst = cffsit.SingleOrDefault(x => x.CustomFormFieldId == cff.Id);

                // Example: Required false, RequiredWhenFinished true and closeToFinish true make
                // the field required. With closeToFinish false it stays optional.
                var isRequired = cff.Required || (cff.RequiredWhenFinished && closeToFinish);

                // Label fields never hold a value, so they are never required.
                if (cff.Type != CustomFieldTypeEnum.Label)
                {
                    // A required field fails when its row is missing or the property used by its
                    // type is empty. A type not listed here passes as long as a row exists.
                    if (isRequired && (cffst == null ||
                        (cff.Type == CustomFieldTypeEnum.DropDown && !cffst.SelectedCustomFormFieldItemId.HasValue) ||
                        (cff.Type == CustomFieldTypeEnum.Decimal && !cffst.DecimalValue.HasValue) ||
                        (cff.Type == CustomFieldTypeEnum.Numeric && !cffst.IntegerValue.HasValue) ||
                        (cff.Type == CustomFieldTypeEnum.Time && !cffst.IntegerValue.HasValue) ||
                        ((cff.Type == CustomFieldTypeEnum.OptinList || cff.Type == CustomFieldTypeEnum.Textbox || cff.Type == CustomFieldTypeEnum.RegularExpression || cff.Type == CustomFieldTypeEnum.Url) && string.IsNullOrEmpty(cffst.TextBoxValue))))
                    {
                        sb.AppendLine(string.Format(Localization.CustomFieldRequired, cff.Title));
                    }
                    else if (isRequired && cff.Type == CustomFieldTypeEnum.Date)
                    {
                        // cffst cannot be null here because a missing row already matched the
                        // first branch. A required date with no parsed value gets the date-format
                        // message.
                        if (!cffst.DateValue.HasValue)
                        {
                            sb.AppendLine(string.Format(Localization.CustomFieldMustBeDate, cff.Title));
                        }
                    }
                }

                // The format checks run for optional fields too, but only when a row was
                // submitted.
                if (cffst != null)
                {
                    switch (cff.Type)
                    {
                        case CustomFieldTypeEnum.Decimal:
                            // A null parsed value with non-empty raw text means the text did not
                            // parse. For example, TextBoxValue "abc" with DecimalValue null gives
                            // an error, while both empty gives none.
                            if (!cffst.DecimalValue.HasValue && !string.IsNullOrEmpty(cffst.TextBoxValue))
                            {
                                sb.AppendLine(string.Format(Localization.CustomFieldMustBeDecimal, cff.Title));
                            }
                            break;
                        case CustomFieldTypeEnum.Numeric:
                            if (!cffst.IntegerValue.HasValue && !string.IsNullOrEmpty(cffst.TextBoxValue))
                            {
                                sb.AppendLine(string.Format(Localization.CustomFieldMustBeInteger, cff.Title));
                            }
                            break;
                        case CustomFieldTypeEnum.Date:
                            if (!cffst.DateValue.HasValue && !string.IsNullOrEmpty(cffst.TextBoxValue))
                            {
                                sb.AppendLine(string.Format(Localization.CustomFieldMustBeDate, cff.Title));
                            }
                            break;
                        case CustomFieldTypeEnum.Time:
                            if (!cffst.IntegerValue.HasValue && !string.IsNullOrEmpty(cffst.TextBoxValue))
                            {
                                sb.AppendLine(string.Format(Localization.CustomFieldMustBeTime, cff.Title));
                            }
                            break;
                        case CustomFieldTypeEnum.Url:
                            var regexUri = new Regex(@"^(\w+:\/\/|(www\.)).*$", RegexOptions.IgnoreCase);
                            if (!string.IsNullOrEmpty(cffst.TextBoxValue) && !regexUri.IsMatch(cffst.TextBoxValue))
                            {
                                sb.AppendLine(string.Format(Localization.CustomFieldMustBeRegularValid, cff.Title));
                            }
                            break;
                        case CustomFieldTypeEnum.RegularExpression:
                            // The ^ and $ force the configured pattern to match the whole text.
                            // The Regex is built before the empty checks, so an invalid pattern
                            // throws here.
                            var regex = new Regex("^" + cff.RegularExpression + "$");
                            if (!string.IsNullOrEmpty(cff.RegularExpression) && !string.IsNullOrEmpty(cffst.TextBoxValue) && !regex.IsMatch(cffst.TextBoxValue))
                            {
                                sb.AppendLine(string.Format(Localization.CustomFieldMustBeRegularValid, cff.Title));
                            }
                            break;

                    }
                }
            }

            // Success only when no check appended a message.
            if (sb.Length == 0)
            {
                return new OperationMessage(MessageType.Success);
            }

            return new OperationMessage(sb.ToString(), MessageType.Error);
        }
        #endregion

        public IQueryable<Ticket> GetSpamTicketsToDelete(int days)
        {
            // Example: days 30 sets the cutoff 30 days before the current UTC time. A ticket
            // qualifies only if it is flagged as spam and was flagged before the cutoff.
            var daysBefore = DateTime.UtcNow.AddDays(-days);

            // The query is returned unexecuted, so the caller decides when it runs and what it
            // does with the tickets.
            return _ticketRepository.Query().Where(wh =>
                wh.MarkedAsSpamUtc < daysBefore &&
                wh.MarkedAsSpam);
        }
    }
}
