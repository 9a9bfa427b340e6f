/*
 * Turns one stored view rule into a LINQ expression over TicketListResult that the ticket list
 * query can filter by. PreparePredicate picks the ticket property from the rule's field and
 * converts each stored value: enum casts, user keys through UserKeyOf, UTC thresholds and local
 * dates moved to UTC. It then hands the values, with a per-value match, to Combine. Combine joins
 * those matches according to the operator. TextPredicate and DatePredicate choose the comparison
 * for subject and date fields before calling Combine, and every result is expanded with LinqKit so
 * the Invoke calls inside it are inlined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {
        /// <summary>
        /// Builds the filter of one view rule (its children are joined by CreatePredicateFromTree).
        /// A rule with several values matches when any value matches; IsNot and DoesNotContain
        /// match when no value matches. Dates picked by the user are read in the user's time zone.
        /// Fields the list cannot filter by throw NotSupportedException.
        /// </summary>
        private Expression<Func<TicketListResult, bool>> PreparePredicate(ViewRule viewRule, string userProviderKey, TimeZoneInfo userTimeZoneInfo, ref List<OperatorWithExpressionFunctionContainer> collectionForBuildPredicate, ref bool conditionHasSomeSLARule)
        {
            // A rule without values becomes an empty list, so Combine yields a filter that matches
            // no ticket for positive operators and every ticket for IsNot or DoesNotContain;
            // DatePredicate takes this list as it is.
            var values = viewRule.ViewRuleValues != null ? viewRule.ViewRuleValues.ToList() : new List<ViewRuleValue>();
            // Besides going to Combine, the operator is captured by the two hour-based cases,
            // which pick their comparison direction from it.
            var op = viewRule.RuleOperator;

            // Most cases drop values that lack the needed typed part; TicketService, Customer and
            // Priority keep them, so such a value compares the ticket's id with null.
            switch (viewRule.RuleField)
            {
                case ViewRuleFieldEnum.TicketType:
                    // Stored ints are cast straight to the enum, e.g. a RuleValueInt of 2 becomes
                    // (TicketTypeEnum)2; the four enum cases after this one follow the same
                    // pattern.
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => (TicketTypeEnum)v.RuleValueInt.Value), t => x => x.ticket.TicketType == t);
                case ViewRuleFieldEnum.TicketSummaryState:
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => (TicketSummaryStateEnum)v.RuleValueInt.Value), s => x => x.ticket.TicketSummaryState == s);
                case ViewRuleFieldEnum.TicketStates:
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => (TicketStateEnum)v.RuleValueInt.Value), s => x => x.ticket.TicketState == s);
                case ViewRuleFieldEnum.TicketEscalationState:
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => (TicketEscalationStateEnum)v.RuleValueInt.Value), s => x => x.ticket.TicketEscalationState == s);
                case ViewRuleFieldEnum.Source:
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => (TicketSourceEnum)v.RuleValueInt.Value), s => x => x.ticket.TicketSource == s);
                case ViewRuleFieldEnum.TicketService:
                    // With the values 5 and null under Is, a ticket matches when ServiceId == 5 or
                    // ServiceId == null.
                    return Combine(op, values.Select(v => v.RuleValueInt), id => x => x.ticket.ServiceId == id);
                case ViewRuleFieldEnum.Department:
                    // Each department id becomes the collection GetDepartmentServicesInDepth
                    // returns for it; a ticket without a service never matches, so under IsNot it
                    // always passes.
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => GetDepartmentServicesInDepth(v.RuleValueInt.Value)), ids => x => x.ticket.ServiceId.HasValue && ids.Contains(x.ticket.ServiceId.Value));
                case ViewRuleFieldEnum.Customer:
                    return Combine(op, values.Select(v => v.RuleValueInt), id => x => x.ticket.CustomerId == id);
                case ViewRuleFieldEnum.TicketClient:
                    // UserKeyOf maps CURRENT_USER to the viewing user and EMPTY_VALUE to null, so
                    // an EMPTY_VALUE value matches tickets with a null SubmitterKey; the operator
                    // and specialist cases work the same way.
                    return Combine(op, values.Select(v => UserKeyOf(v, userProviderKey)), key => x => x.ticket.SubmitterKey == key);
                case ViewRuleFieldEnum.TicketOperator:
                    return Combine(op, values.Select(v => UserKeyOf(v, userProviderKey)), key => x => x.ticket.SolverKey == key);
                case ViewRuleFieldEnum.TicketSpecialist:
                    return Combine(op, values.Select(v => UserKeyOf(v, userProviderKey)), key => x => x.ticket.Escalated2ndLineSupportKey == key);
                case ViewRuleFieldEnum.Invited:
                    // Matches when any invitation on the ticket names the key; under IsNot, only
                    // when none does.
                    return Combine(op, values.Select(v => UserKeyOf(v, userProviderKey)), key => x => x.ticket.TicketInvitations.Any(i => i.InvitedUserProviderKey == key));
                case ViewRuleFieldEnum.Watched:
                    // Always measured against the viewing user: true matches tickets this user
                    // watches, false those the user does not.
                    return Combine(op, values.Where(v => v.RuleValueBoolean.HasValue).Select(v => v.RuleValueBoolean.Value), b => x => x.ticket.TicketWatches.Any(w => w.UserProviderKey == userProviderKey) == b);
                case ViewRuleFieldEnum.TicketUserMessageRead:
                    // The flag is compared inverted: true matches rows whose unread is false, and
                    // false matches unread rows.
                    return Combine(op, values.Where(v => v.RuleValueBoolean.HasValue).Select(v => v.RuleValueBoolean.Value), b => x => x.unread != b);
                case ViewRuleFieldEnum.Spam:
                    return Combine(op, values.Where(v => v.RuleValueBoolean.HasValue).Select(v => v.RuleValueBoolean.Value), b => x => x.ticket.MarkedAsSpam == b);
                case ViewRuleFieldEnum.TicketTags:
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => v.RuleValueInt.Value), id => x => x.ticket.TicketTags.Any(tt => tt.Tag_Id == id));
                case ViewRuleFieldEnum.Products:
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => v.RuleValueInt.Value), id => x => x.ticket.ProductItems.Any(pi => pi.ProductId == id));
                case ViewRuleFieldEnum.ProductsCategories:
                    // Goes through each product item's product, so a ticket with several products
                    // matches when any one of them is in the category.
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => v.RuleValueInt.Value), id => x => x.ticket.ProductItems.Any(pi => pi.Product.ProductCategoryId == id));
                case ViewRuleFieldEnum.Portal:
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => v.RuleValueInt.Value), id => x => x.ticket.PortalItem.PortalId == id);
                case ViewRuleFieldEnum.TicketCreatedByOperator:
                    // True matches tickets that have an OperatorKey, false those that have none.
                    return Combine(op, values.Where(v => v.RuleValueBoolean.HasValue).Select(v => v.RuleValueBoolean.Value), b => x => (x.ticket.OperatorKey != null) == b);
                // The threshold is now minus the hours, fixed when Combine enumerates the values,
                // not when the query runs. With 24 at noon UTC, IsLessThan keeps activity after
                // noon of the previous day; every other operator keeps activity before it, negated
                // under IsNot.
                case ViewRuleFieldEnum.HoursSinceUpdate:
                    // More hours since the last activity means an earlier activity date.
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => (DateTime?)DateTime.UtcNow.AddHours(-v.RuleValueInt.Value)),
                        d => op == ViewRuleOperatorEnum.IsLessThan ? (Expression<Func<TicketListResult, bool>>)(x => x.ticket.LastActivityDateUtc > d) : x => x.ticket.LastActivityDateUtc < d);
                case ViewRuleFieldEnum.HoursTillDeadLine:
                    // The threshold is now plus the hours. IsLessThan keeps deadlines before it,
                    // past deadlines included, so 8 matches tickets due within eight hours or
                    // already overdue; other operators keep deadlines after it.
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => (DateTime?)DateTime.UtcNow.AddHours(v.RuleValueInt.Value)),
                        d => op == ViewRuleOperatorEnum.IsLessThan ? (Expression<Func<TicketListResult, bool>>)(x => x.ticket.DeadlineUTC < d) : x => x.ticket.DeadlineUTC > d);
                case ViewRuleFieldEnum.InventoryConfigurationItem:
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => v.RuleValueInt.Value), id => x => x.ticket.ConfigurationItems.Any(ci => ci.Id == id));
                case ViewRuleFieldEnum.Category:
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => v.RuleValueInt.Value), id => x => x.ticket.CategoryItems.Any(ci => ci.Id == id));
                case ViewRuleFieldEnum.ReminderPeriod:
                    // The stored int is read as a DatePeriodEnum and turned into a range. Only the
                    // viewing user's reminders count, and the range is half-open: FromUtc is
                    // included, UntilUtc is not.
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => GetDatesFromAndUntilForDatePeriod((DatePeriodEnum)v.RuleValueInt.Value)), d => x => x.ticket.TicketReminders.Any(r => r.UserProviderKey == userProviderKey && r.DateTimeUtc >= d.FromUtc && r.DateTimeUtc < d.UntilUtc));
                case ViewRuleFieldEnum.CustomField:
                    {
                        int? customFieldId = viewRule.CustomFieldId;
                        // Every value is kept. Each becomes an And of its non-null parts tested
                        // against one row of the rule's custom field. A value with only
                        // RuleValueInt set checks just SelectedCustomFieldItemId; a value with no
                        // parts matches any ticket that has a row for the field.
                        return Combine(op, values, v =>
                        {
                            // Copied into locals so the expression tree below captures plain
                            // values; each null part turns its own test into true.
                            string text = v.RuleValueString; int? item = v.RuleValueInt; long? number = v.RuleValueLong; double? dec = v.RuleValueDecimal; bool? check = v.RuleValueBoolean; DateTime? day = v.RuleValueDateTime;
                            return x => x.ticket.CustomFieldsInTicket.Any(cf => cf.CustomFieldId == customFieldId
                                && (text == null || cf.TextBoxValue == text) && (item == null || cf.SelectedCustomFieldItemId == item) && (number == null || cf.IntegerValue == number)
                                && (dec == null || cf.DecimalValue == dec) && (check == null || cf.CheckBoxValue == check) && (day == null || cf.DateValue == day));
                        });
                    }
                case ViewRuleFieldEnum.CustomFormField:
                    {
                        int? customFormFieldId = viewRule.CustomFormFieldId;
                        // Same matching as the custom field case, over the CustomFormFieldsData
                        // rows of the rule's CustomFormFieldId.
                        return Combine(op, values, v =>
                        {
                            string text = v.RuleValueString; int? item = v.RuleValueInt; long? number = v.RuleValueLong; double? dec = v.RuleValueDecimal; bool? check = v.RuleValueBoolean; DateTime? day = v.RuleValueDateTime;
                            return x => x.ticket.CustomFormFieldsData.Any(cf => cf.CustomFormFieldId == customFormFieldId
                                && (text == null || cf.TextBoxValue == text) && (item == null || cf.SelectedCustomFormFieldItemId == item) && (number == null || cf.IntegerValue == number)
                                && (dec == null || cf.DecimalValue == dec) && (check == null || cf.CheckBoxValue == check) && (day == null || cf.DateValue == day));
                        });
                    }
                case ViewRuleFieldEnum.Priority:
                    {
                        int? priorityId = viewRule.PriorityId;
                        // The rule names the priority and each value one of its values; both must
                        // hold on the same TicketPriorities row, and a null value matches a null
                        // PriorityValueId.
                        return Combine(op, values.Select(v => v.RuleValueInt), id => x => x.ticket.TicketPriorities.Any(tp => tp.PriorityId == priorityId && tp.PriorityValueId == id));
                    }
                case ViewRuleFieldEnum.Subject:
                    // Null strings are dropped before TextPredicate picks the string comparison.
                    return TextPredicate(op, values.Select(v => v.RuleValueString).Where(s => s != null));
                case ViewRuleFieldEnum.CreatedDate:
                    // Each date case passes its column as an expression, which DatePredicate
                    // invokes inside every comparison.
                    return DatePredicate(op, values, userTimeZoneInfo, x => x.ticket.CreatedUTC);
                case ViewRuleFieldEnum.MarkedAsSolvedDate:
                    return DatePredicate(op, values, userTimeZoneInfo, x => x.ticket.MarkedAsSolvedUTC);
                case ViewRuleFieldEnum.ClosedDate:
                    return DatePredicate(op, values, userTimeZoneInfo, x => x.ticket.ClosedUTC);
                case ViewRuleFieldEnum.LastActivityDate:
                    return DatePredicate(op, values, userTimeZoneInfo, x => x.ticket.LastActivityDateUtc);
                case ViewRuleFieldEnum.PostponedDate:
                    return DatePredicate(op, values, userTimeZoneInfo, x => x.ticket.PostponedUntilUtc);
                case ViewRuleFieldEnum.CreatedPeriod:
                    // Same half-open period range as ReminderPeriod, applied to the creation time;
                    // PostponedPeriod below applies it to PostponedUntilUtc.
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => GetDatesFromAndUntilForDatePeriod((DatePeriodEnum)v.RuleValueInt.Value)), d => x => x.ticket.CreatedUTC >= d.FromUtc && x.ticket.CreatedUTC < d.UntilUtc);
                case ViewRuleFieldEnum.PostponedPeriod:
                    return Combine(op, values.Where(v => v.RuleValueInt.HasValue).Select(v => GetDatesFromAndUntilForDatePeriod((DatePeriodEnum)v.RuleValueInt.Value)), d => x => x.ticket.PostponedUntilUtc >= d.FromUtc && x.ticket.PostponedUntilUtc < d.UntilUtc);
                default:
                    // Any field without a case above fails here rather than quietly filtering
                    // nothing.
                    throw new NotSupportedException("View rule field " + viewRule.RuleField + " cannot filter the ticket list.");
            }
        }

        /// <summary>
        /// The user key a rule value names: the current user for CURRENT_USER, null (nobody) for
        /// EMPTY_VALUE, else the stored key.
        /// </summary>
        private static string UserKeyOf(ViewRuleValue value, string userProviderKey)
        {
            if (value.RuleValueSpecial == TicketConditionSpecialValueEnum.CURRENT_USER) return userProviderKey;
            if (value.RuleValueSpecial == TicketConditionSpecialValueEnum.EMPTY_VALUE) return null;
            // Any other special value, or none, falls back to the stored string key.
            return value.RuleValueString;
        }

        /// <summary>
        /// Only these two operators turn Combine into its no-value-matches form; every other
        /// operator, comparisons included, takes the any-value-matches form.
        /// </summary>
        private static bool IsNegative(ViewRuleOperatorEnum op)
        {
            return op == ViewRuleOperatorEnum.IsNot || op == ViewRuleOperatorEnum.DoesNotContain;
        }

        /// <summary>
        /// Any value matches (seed false, joined with Or); for negative operators no value matches
        /// (seed true, negated values joined with And).
        /// </summary>
        private static Expression<Func<TicketListResult, bool>> Combine<TValue>(ViewRuleOperatorEnum op, IEnumerable<TValue> values, Func<TValue, Expression<Func<TicketListResult, bool>>> match)
        {
            bool negative = IsNegative(op);
            // The seed is the neutral element of the join that follows: false for Or, true for
            // And.
            Expression<Func<TicketListResult, bool>> predicate = negative ? PredicateBuilder.New<TicketListResult>(true) : PredicateBuilder.New<TicketListResult>(false);
            // The values are enumerated here, so the Select lambdas of the caller
            // (DateTime.UtcNow, GetDepartmentServicesInDepth, period ranges) run once per build,
            // at this point.
            foreach (TValue value in values)
            {
                var one = match(value);
                // With values A and B, Is gives false || A || B, and IsNot gives true && !A && !B.
                predicate = negative ? predicate.And(one.Not()) : predicate.Or(one);
            }
            // Expand inlines the Invoke calls that Or, And and DatePredicate leave in the tree, so
            // the query provider receives a plain expression.
            return predicate.Expand();
        }

        /// <summary>
        /// Chooses the string test on Subject by operator; DoesNotContain reuses the Contains test
        /// and Combine negates it.
        /// </summary>
        private static Expression<Func<TicketListResult, bool>> TextPredicate(ViewRuleOperatorEnum op, IEnumerable<string> values)
        {
            switch (op)
            {
                case ViewRuleOperatorEnum.Contains:
                case ViewRuleOperatorEnum.DoesNotContain:
                    return Combine(op, values, s => x => x.ticket.Subject.Contains(s));
                case ViewRuleOperatorEnum.BeginsWith:
                    return Combine(op, values, s => x => x.ticket.Subject.StartsWith(s));
                case ViewRuleOperatorEnum.EndsWith:
                    return Combine(op, values, s => x => x.ticket.Subject.EndsWith(s));
                default:
                    // Is, IsNot and every operator without its own case compare the whole subject;
                    // under IsNot, Combine negates the comparison.
                    return Combine(op, values, s => x => x.ticket.Subject == s);
            }
        }

        private static Expression<Func<TicketListResult, bool>> DatePredicate(ViewRuleOperatorEnum op, List<ViewRuleValue> values, TimeZoneInfo userTimeZoneInfo, Expression<Func<TicketListResult, DateTime?>> date)
        {
            // A picked value is reset to Unspecified kind and read as wall-clock time in the
            // user's zone, because ConvertTimeToUtc throws for a Utc or Local kind that does not
            // match the zone. A midnight picked two hours ahead of UTC becomes 22:00 UTC of the
            // previous day.
            var dates = values.Where(v => v.RuleValueDateTime.HasValue)
                .Select(v => (DateTime?)TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(v.RuleValueDateTime.Value, DateTimeKind.Unspecified), userTimeZoneInfo));
            switch (op)
            {
                // IsBefore and IsLessThan share one strict comparison, and IsAfter and
                // IsGreaterThan share another; a ticket whose date is null fails each of them.
                case ViewRuleOperatorEnum.IsBefore:
                case ViewRuleOperatorEnum.IsLessThan:
                    return Combine(op, dates, d => x => date.Invoke(x) < d);
                case ViewRuleOperatorEnum.IsAfter:
                case ViewRuleOperatorEnum.IsGreaterThan:
                    return Combine(op, dates, d => x => date.Invoke(x) > d);
                case ViewRuleOperatorEnum.IsGreaterOrEqual:
                    return Combine(op, dates, d => x => date.Invoke(x) >= d);
                // Any operator without its own case above, not only Is and IsNot, lands here.
                default:
                    // Is / IsNot compare the whole day the user picked.
                    return Combine(op, dates, d =>
                    {
                        // d always has a value here because undated values were filtered out.
                        // Continuing the example, d is 22:00 UTC the day before the picked day and
                        // next is 22:00 UTC on the picked day.
                        DateTime? next = d.Value.AddDays(1);
                        return x => date.Invoke(x) >= d && date.Invoke(x) < next;
                    });
            }
        }
    }
}
