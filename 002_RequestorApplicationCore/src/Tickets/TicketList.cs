/*
 * Turns a sort key from the ticket list into an ordering on an Entity Framework query of
 * TicketListResult rows, where each row carries its ticket under "ticket". A fixed set of exact
 * keys and the prefixed keys of the form "Prefix:id[:type]" get hand-built orderings, and any
 * other key is treated as a property path. Most hand-built orderings put a presence key (does the
 * value exist?) ahead of the value itself. The priority key alone looks outside the query: it
 * resolves a priority service from the IoC container and reads the priority's definition before
 * building the ordering.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using System.Linq;
using System.Data.Entity;
using System.Linq.Expressions;
using Requestor.IoC;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Interfaces;
using System;

namespace Requestor.Application.Core.Tickets
{
    /// <summary>
    /// Stateless holder for the ticket list's sorting logic; it keeps no fields, so calls do not
    /// affect one another.
    /// </summary>
    public static class TicketList
    {
        /// <summary>
        /// The exact keys are compared first and the prefixed keys after, with the property-path
        /// branch as fallback. Each branch begins with OrderBy or OrderByDescending, so the result
        /// is ordered by this method's keys rather than by any ordering the caller added earlier. A
        /// null sortBy fails every equality test and then throws at the first StartsWith call. A
        /// malformed prefixed key throws while being split or parsed.
        /// </summary>
        public static IQueryable<TicketListResult> MakeSorting(IQueryable<TicketListResult> query, string sortBy, bool sortByDesc)
        {
            // SQL & Entity Framework is able to order by default NULL values, but we want NULLS to be at the END of the sort. We addjust the ordering.
            if(sortBy == "ticket.DeadlineUTC")
            {
                // Descending on HasValue puts tickets with a deadline first in both directions,
                // because true sorts after false. The deadline itself then follows the requested
                // direction, so ascending gives earliest deadline first and tickets without one
                // last.
                if (sortByDesc)
                {
                    query = query.OrderByDescending(sortBy + ".HasValue").ThenByDescending(sortBy);
                }
                else
                {
                    query = query.OrderByDescending(sortBy + ".HasValue").ThenBy(sortBy);
                }
            }
            else if(sortBy == "ticket.TicketSummaryState")
            {
                // Closed is the primary key: ascending lists open tickets (Closed false) before
                // closed ones, and descending does the reverse. TicketSummaryState and then
                // TicketState break ties in the same direction.
                if (sortByDesc)
                {
                    query = query.OrderByDescending(x => x.ticket.Closed).ThenByDescending(sortBy).ThenByDescending(x => x.ticket.TicketState);
                }
                else
                {
                    query = query.OrderBy(x => x.ticket.Closed).ThenBy(sortBy).ThenBy(x => x.ticket.TicketState);
                }
            }
            else if(sortBy == "progress")
            {
                // Progress is minutes elapsed since creation divided by minutes from creation to
                // deadline. Both are int?, so the division is whole-number: 90 minutes elapsed on
                // a 60-minute span gives 1, and 30 minutes elapsed gives 0. A null deadline makes
                // the divisor and the result null.
                var exp = (Expression<Func<TicketListResult, int?>>)(x => DbFunctions.DiffMinutes(x.ticket.CreatedUTC, DateTime.UtcNow) / DbFunctions.DiffMinutes(x.ticket.CreatedUTC, x.ticket.DeadlineUTC));

                // The DeadlineUTC presence key is applied before the ratio, so tickets without a
                // deadline, whose ratio is null, come after all others in either direction.
                if (sortByDesc)
                {
                    query = query.OrderByDescending("ticket.DeadlineUTC.HasValue").ThenByDescending(exp);
                }
                else
                {
                    query = query.OrderByDescending("ticket.DeadlineUTC.HasValue").ThenBy(exp);
                }
            }
            else if (sortBy == "TimeToMarkedAsSolved")
            {
                // Whole minutes from creation to being marked as solved: created at minute 0 and
                // solved at minute 150 gives 150. Unsolved tickets yield null.
                var exp = (Expression<Func<TicketListResult, int?>>)(x => DbFunctions.DiffMinutes(x.ticket.CreatedUTC, x.ticket.MarkedAsSolvedUTC));

                // The MarkedAsSolvedUTC presence key comes first, so unsolved tickets follow
                // solved ones whichever direction is asked for.
                if (sortByDesc)
                {
                    query = query.OrderByDescending("ticket.MarkedAsSolvedUTC.HasValue").ThenByDescending(exp);
                }
                else
                {
                    query = query.OrderByDescending("ticket.MarkedAsSolvedUTC.HasValue").ThenBy(exp);
                }
            }
            else if (sortBy == "TimeToClosed")
            {
                // Whole minutes from creation to closing, null while the ticket is open. As above,
                // the ClosedUTC presence key puts open tickets after closed ones in both
                // directions.
                var exp = (Expression<Func<TicketListResult, int?>>)(x => DbFunctions.DiffMinutes(x.ticket.CreatedUTC, x.ticket.ClosedUTC));

                if (sortByDesc)
                {
                    query = query.OrderByDescending("ticket.ClosedUTC.HasValue").ThenByDescending(exp);
                }
                else
                {
                    query = query.OrderByDescending("ticket.ClosedUTC.HasValue").ThenBy(exp);
                }
            }
            else if (sortBy.StartsWith("CustomFieldId"))
            {
                // Expected form is "CustomFieldId:<id>:<type>". For example,
                // "CustomFieldId:12:Numeric" gives id 12 and type Numeric. A missing segment
                // throws IndexOutOfRangeException, a non-numeric id FormatException, and an
                // unknown type name ArgumentException.
                var tokens = sortBy.Split(':');
                var customFieldId = int.Parse(tokens[1]);
                var type = (CustomFieldTypeEnum)Enum.Parse(typeof(CustomFieldTypeEnum), tokens[2]);
                // The type picks which value column of the ticket's field entry is compared. The
                // entry is the first one for this field id whose CustomField is Active. An
                // inactive field therefore yields null, the same as a ticket with no entry for it.
                switch(type)
                {
                    // Drop-down fields compare the selected item's Text. In the ascending branch
                    // the Text != null key comes first, then ThenBy on the text, so tickets with
                    // no selection follow those with one.
                    case CustomFieldTypeEnum.DropDown:
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).SelectedCustomFieldItem.Text != null).OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).SelectedCustomFieldItem.Text) 
                                            : query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).SelectedCustomFieldItem.Text != null).ThenBy(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).SelectedCustomFieldItem.Text);
                        break;
                    // Check boxes compare the nullable CheckBoxValue, with HasValue as the
                    // presence key.
                    case CustomFieldTypeEnum.CheckBox:
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).CheckBoxValue.HasValue).OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).CheckBoxValue)
                                            : query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).CheckBoxValue.HasValue).ThenBy(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).CheckBoxValue);
                        break;
                    // Numeric fields compare the nullable IntegerValue, with HasValue as the
                    // presence key.
                    case CustomFieldTypeEnum.Numeric:
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).IntegerValue.HasValue).OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).IntegerValue)
                                            : query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).IntegerValue.HasValue).ThenBy(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).IntegerValue);
                        break;
                    // Decimal fields compare DecimalValue in the same way.
                    case CustomFieldTypeEnum.Decimal:
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).DecimalValue.HasValue).OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).DecimalValue)
                                            : query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).DecimalValue.HasValue).ThenBy(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).DecimalValue);
                        break;
                    // Date fields compare DateValue in the same way.
                    case CustomFieldTypeEnum.Date:
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).DateValue.HasValue).OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).DateValue)
                                            : query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).DateValue.HasValue).ThenBy(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).DateValue);
                        break;
                    // Every other type name, including text boxes, falls here and compares
                    // TextBoxValue, with a non-null test as the presence key.
                    default:
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).TextBoxValue != null).OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).TextBoxValue)
                                            : query.OrderByDescending(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).TextBoxValue != null).ThenBy(x => x.ticket.CustomFieldsInTicket.FirstOrDefault(y => y.CustomField.Active && y.CustomFieldId == customFieldId).TextBoxValue);
                        break;
                }
            }
            else if (sortBy.StartsWith("CustomFormFieldId"))
            {
                // Same key form as custom fields: "CustomFormFieldId:<id>:<type>". Entries are
                // matched by form field id, and those whose CustomFormField is Disabled are
                // skipped.
                var tokens = sortBy.Split(':');
                var customFormFieldId = int.Parse(tokens[1]);
                var type = (CustomFieldTypeEnum)Enum.Parse(typeof(CustomFieldTypeEnum), tokens[2]);
                // In each case below the value key is added with ThenBy or ThenByDescending. The
                // presence key therefore stays primary in both directions, and tickets without a
                // value come last.
                switch (type)
                {
                    case CustomFieldTypeEnum.DropDown:
                        // Drop-down form fields compare the selected item's Title rather than a
                        // stored value column.
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).SelectedCustomFormFieldItem.Title != null).ThenByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).SelectedCustomFormFieldItem.Title)
                                            : query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).SelectedCustomFormFieldItem.Title != null).ThenBy(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).SelectedCustomFormFieldItem.Title);
                        break;
                    case CustomFieldTypeEnum.CheckBox:
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).CheckBoxValue.HasValue).ThenByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).CheckBoxValue)
                                            : query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).CheckBoxValue.HasValue).ThenBy(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).CheckBoxValue);
                        break;
                    case CustomFieldTypeEnum.Numeric:
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).IntegerValue.HasValue).ThenByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).IntegerValue)
                                            : query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).IntegerValue.HasValue).ThenBy(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).IntegerValue);
                        break;
                    case CustomFieldTypeEnum.Decimal:
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).DecimalValue.HasValue).ThenByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).DecimalValue)
                                            : query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).DecimalValue.HasValue).ThenBy(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).DecimalValue);
                        break;
                    case CustomFieldTypeEnum.Date:
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).DateValue.HasValue).ThenByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).DateValue)
                                            : query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).DateValue.HasValue).ThenBy(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).DateValue);
                        break;
                    default:
                        // Types not listed above, including plain text, compare TextBoxValue.
                        query = sortByDesc ? query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).TextBoxValue != null).ThenByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).TextBoxValue)
                                            : query.OrderByDescending(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).TextBoxValue != null).ThenBy(x => x.ticket.CustomFormFieldsData.FirstOrDefault(y => !y.CustomFormField.Disabled && y.CustomFormFieldId == customFormFieldId).TextBoxValue);
                        break;
                }
            }
            else if (sortBy.StartsWith("SlaId"))
            {
                // Expected form is "SlaId:<id>", for example "SlaId:3". Only the second segment is
                // read.
                var tokens = sortBy.Split(':');
                var slaId = int.Parse(tokens[1]);

                // The presence key asks whether any TicketSlas row references this SLA. The value
                // comes from the row with the highest HistoryIndex: rows with index 1 (600
                // seconds) and index 2 (120 seconds) give 120. Tickets without the SLA get null,
                // but the presence key has already placed them after the others.
                query = sortByDesc ? query.OrderByDescending(x => x.ticket.TicketSlas.Where(y => y.Sla.Id == slaId).Any()).ThenByDescending(x => x.ticket.TicketSlas.Where(y => y.Sla.Id == slaId).Any() ? x.ticket.TicketSlas.Where(y => y.Sla.Id == slaId).OrderByDescending(y => y.HistoryIndex).FirstOrDefault().LastComputedTimeLeftInSeconds : (long?)null)
                                   : query.OrderByDescending(x => x.ticket.TicketSlas.Where(y => y.Sla.Id == slaId).Any()).ThenBy(x => x.ticket.TicketSlas.Where(y => y.Sla.Id == slaId).Any() ? x.ticket.TicketSlas.Where(y => y.Sla.Id == slaId).OrderByDescending(y => y.HistoryIndex).FirstOrDefault().LastComputedTimeLeftInSeconds : (long?)null);

            }
            else if (sortBy.StartsWith("PriorityId"))
            {
                // Expected form is "PriorityId:<id>"; only the second segment is read.
                var tokens = sortBy.Split(':');
                var priorityId = int.Parse(tokens[1]);

                // The service is resolved on every call through the container. It is used only to
                // read the priority definition, not inside the query.
                IPriorityService priorityService = IoCWorker.Resolve<IPriorityService>();

                // This starting expression yields null for every row. It stays in place when the
                // priority is not found or its type is neither simple nor matrix, and then only
                // the presence key orders the rows.
                Expression<Func<TicketListResult, int?>> priorityValueExpression = x => null;

                // The definition is loaded here, once and outside the query. Its PriorityType
                // decides which value expression gets built.
                var priority = priorityService.Get(priorityId);

                if(priority != null)
                {
                    if(priority.PriorityType == PriorityTypeEnum.SimplePriority)
                    {
                        // For a simple priority, the value is PriorityValue.Index of the ticket's
                        // first priority entry for this id, or null when the ticket has none.
                        priorityValueExpression = x => x.ticket.TicketPriorities.Where(y => y.Priority.Id == priorityId).Any() ? x.ticket.TicketPriorities.Where(y => y.Priority.Id == priorityId).FirstOrDefault().PriorityValue.Index : (int?) null;
                    }
                    else if(priority.PriorityType == PriorityTypeEnum.PriorityMatrix)
                    {
                        // For a matrix priority, the ticket's entry supplies an urgency id and an
                        // impact id. The value is PriorityValue.Index of the first matrix record
                        // matching both: urgency 2 with impact 5 picks the record for (2, 5). The
                        // result is null when the ticket has no entry, its priority is not a
                        // matrix, or no record matches.
                        priorityValueExpression = x => x.ticket.TicketPriorities.Where(y => y.Priority.Id == priorityId).Any() && x.ticket.TicketPriorities.Where(y => y.Priority.Id == priorityId).FirstOrDefault().Priority.PriorityType == PriorityTypeEnum.PriorityMatrix && x.ticket.TicketPriorities.Where(y => y.Priority.Id == priorityId).FirstOrDefault().Priority.PriorityMatrixRecords.Where(y => y.PriorityUrgencyId == x.ticket.TicketPriorities.Where(z => z.Priority.Id == priorityId).FirstOrDefault().PriorityUrgencyId && y.PriorityImpactId == x.ticket.TicketPriorities.Where(z => z.Priority.Id == priorityId).FirstOrDefault().PriorityImpactId).Any() ? x.ticket.TicketPriorities.Where(y => y.Priority.Id == priorityId).FirstOrDefault().Priority.PriorityMatrixRecords.Where(y => y.PriorityUrgencyId == x.ticket.TicketPriorities.Where(z => z.Priority.Id == priorityId).FirstOrDefault().PriorityUrgencyId && y.PriorityImpactId == x.ticket.TicketPriorities.Where(z => z.Priority.Id == priorityId).FirstOrDefault().PriorityImpactId).FirstOrDefault().PriorityValue.Index : (int?)null;
                    }
                }

                // Tickets carrying this priority come first in both directions. The chosen value
                // expression then orders them in the requested direction.
                query = sortByDesc ? query.OrderByDescending(x => x.ticket.TicketPriorities.Where(y => y.Priority.Id == priorityId).Any()).ThenByDescending(priorityValueExpression)
                                   : query.OrderByDescending(x => x.ticket.TicketPriorities.Where(y => y.Priority.Id == priorityId).Any()).ThenBy(priorityValueExpression);
            }
            else
            {
                // Any other key is used directly as a property path. No presence key is added
                // here, so null placement is left to the database default.
                // The grid names a ticket's column as the ticket does ("Id"); the list's rows hold
                // the ticket under "ticket".
                if (typeof(TicketListResult).GetProperty(sortBy.Split('.')[0]) == null) sortBy = "ticket." + sortBy;
                // The path is rooted by now. "Id" was rewritten to "ticket.Id", and "ticket.Id"
                // was kept because its first segment already names a TicketListResult property;
                // only that first segment is checked.
                if (sortByDesc)
                {
                    query = query.OrderByDescending(sortBy);
                }
                else
                {
                    query = query.OrderBy(sortBy);
                }
            }

            // No SQL runs here. The ordering takes effect when the caller enumerates the returned
            // query.
            return query;
        }
    }
}
