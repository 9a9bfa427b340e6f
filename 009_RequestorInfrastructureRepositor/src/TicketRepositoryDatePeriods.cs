/*
 * Computes UTC From/Until bounds for named date periods, measured from local midnights, and
 * provides a helper that prepares how ticket-list filter predicates are combined. Week starts
 * follow the current thread culture's first day of week. In every pair, Until is the start of the
 * following period. The rule helper swaps the combinator and seed for negative operators before
 * predicates are combined.
 */
using LinqKit;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Linq.Expressions;
using System.Threading;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {
        private DatesFromAndUntilContainer GetDatesFromAndUntilForDatePeriod(DatePeriodEnum datePeriod)
        {
            var dateAtMidnightToday = DateTime.Today;
            // Local midnight is converted to UTC so bounds line up with local days; in UTC+2,
            // local midnight becomes 22:00 UTC on the previous date.
            var utcDatePrevMidnight = dateAtMidnightToday.ToUniversalTime();
            var utcDateNextMidnight = utcDatePrevMidnight.AddDays(1);

            var utcDateThisWeekStart = GetStartOfWeek().ToUniversalTime();
            var utcDateThisMonthStart = new DateTime(dateAtMidnightToday.Year, dateAtMidnightToday.Month, 1).ToUniversalTime();
            var utcDateThisYearStart = new DateTime(dateAtMidnightToday.Year, 1, 1).ToUniversalTime();

            var utcDatePrevWeekStart = utcDateThisWeekStart.AddDays(-7);
            var utcDatePrevMonthStart = utcDateThisMonthStart.AddMonths(-1);
            var utcDatePrevYearStart = utcDateThisYearStart.AddYears(-1);

            var utcDateNextWeekStart = utcDateThisWeekStart.AddDays(7);
            var utcDateNextMonthStart = utcDateThisMonthStart.AddMonths(1);
            var utcDateNextYearStart = utcDateThisYearStart.AddYears(1);

            // Consecutive periods share a boundary, so PreviousWeek's Until equals ThisWeek's
            // From.
            switch (datePeriod)
            {
                case DatePeriodEnum.Today: return new DatesFromAndUntilContainer { FromUtc = utcDatePrevMidnight, UntilUtc = utcDateNextMidnight };
                case DatePeriodEnum.Yesterday: return new DatesFromAndUntilContainer { FromUtc = utcDatePrevMidnight.AddDays(-1), UntilUtc = utcDatePrevMidnight };
                case DatePeriodEnum.ThisWeek: return new DatesFromAndUntilContainer { FromUtc = utcDateThisWeekStart, UntilUtc = utcDateNextWeekStart };
                case DatePeriodEnum.ThisMonth: return new DatesFromAndUntilContainer { FromUtc = utcDateThisMonthStart, UntilUtc = utcDateNextMonthStart };
                case DatePeriodEnum.ThisYear: return new DatesFromAndUntilContainer { FromUtc = utcDateThisYearStart, UntilUtc = utcDateNextYearStart };

                case DatePeriodEnum.PreviousWeek: return new DatesFromAndUntilContainer { FromUtc = utcDatePrevWeekStart, UntilUtc = utcDateThisWeekStart };
                case DatePeriodEnum.PreviousMonth: return new DatesFromAndUntilContainer { FromUtc = utcDatePrevMonthStart, UntilUtc = utcDateThisMonthStart };
                case DatePeriodEnum.PreviousYear: return new DatesFromAndUntilContainer { FromUtc = utcDatePrevYearStart, UntilUtc = utcDateThisYearStart };

                // Enum values not listed here throw instead of yielding bounds.
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Matches the signature of LinqKit's PredicateBuilder.And and Or, so either can be
        /// assigned and passed by reference.
        /// </summary>
        private delegate Expression<Func<TicketListResult, bool>> AndOrOr(Expression<Func<TicketListResult, bool>> exp1, Expression<Func<TicketListResult, bool>> exp2);

        private void PrepareFunctionForRuleAndSetOperator(ViewRule viewRule, ref AndOrOr andOrOr, ref Expression<Func<TicketListResult, bool>> function)
        {
            // Negative operators flip the seed and combinator: these start from false and are
            // joined with Or. Other operators keep the values passed in.
            if (viewRule.RuleOperator == ViewRuleOperatorEnum.DoesNotContain || viewRule.RuleOperator == ViewRuleOperatorEnum.IsNot)
            {
                andOrOr = PredicateBuilder.Or<TicketListResult>;
                // False is the identity for Or, so the combined result is true only when at least
                // one added predicate holds.
                function = x => false;
            }
        }

        private DateTime GetStartOfWeek()
        {
            // Depends on the thread culture, so the same day can fall in different weeks for
            // different cultures.
            var firstDayOfWeek = Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            var today = DateTime.Today;
            // DayOfWeek subtraction gives days since week start; with a Monday start and today
            // Sunday, diff is 0 - 1 = -1, becomes 6, and the week starts six days back.
            var diff = today.DayOfWeek - firstDayOfWeek;
            if (diff < 0)
                diff += 7;

            return today.AddDays(-1 * diff).Date;
        }
    }
}
