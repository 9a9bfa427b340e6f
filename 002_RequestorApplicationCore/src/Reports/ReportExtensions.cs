/*
 * Turns a grouped ticket query into a Dynamic LINQ projection whose columns depend on the
 * requested report columns. Each method builds a list of select expressions and a parallel
 * parameter list. It then projects every group into new(it.Key AS Key, ...), where each group
 * element exposes a ticket. Enum-based columns expand into one count per enum member, customer
 * columns into one count per customer, and SLA columns into filtered selections of the ticket's
 * SLA rows. The placeholder counter i and the parameters list always advance together, so @n
 * refers to parameters[n].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Enumerations;

namespace Requestor.Application.Core.Reports
{
    public static class ReportExtensions
    {
        /// <summary>
        /// Each ColumnFieldType adds its own select expressions. A type matched by no branch
        /// contributes none, and an empty list projects only Key.
        /// </summary>
        public static IQueryable SelectColumnsForTime(IQueryable query, List<ReportColumn> reportColumns)
        {
            List<string> dynamicSelects = new List<string>();
            int i = 0;
            List<object> parameters = new List<object>();
            foreach (var col in reportColumns)
            {
                // Adds one count per TicketSourceEnum member, aliased TicketSource plus the member
                // name; Count(predicate) counts the group's elements that satisfy it. With no
                // earlier columns, the first member is compared with @0 and stored as
                // parameters[0].
                if (col.ColumnFieldType == ColumnFieldEnum.TicketSource)
                {
                    var enumValues = Enum.GetValues(typeof(TicketSourceEnum));
                    for (int j = 0; j < enumValues.Length; j++)
                    {
                        TicketSourceEnum item = (TicketSourceEnum)enumValues.GetValue(j);

                        dynamicSelects.Add("Count(it.ticket.TicketSource == @" + i + ") AS TicketSource" + item);
                        i++;
                        parameters.Add(item);
                    }
                }
                else if (col.ColumnFieldType == ColumnFieldEnum.TicketType)
                {
                    // Same expansion as the ticket source column, over TicketTypeEnum, continuing
                    // the shared placeholder numbering.
                    var enumValues2 = Enum.GetValues(typeof(TicketTypeEnum));
                    for (int j = 0; j < enumValues2.Length; j++)
                    {
                        TicketTypeEnum item = (TicketTypeEnum)enumValues2.GetValue(j);

                        dynamicSelects.Add("Count(it.ticket.TicketType == @" + i + ") AS TicketType" + item);
                        i++;
                        parameters.Add(item);
                    }
                }
                else if (col.ColumnFieldType == ColumnFieldEnum.TicketSummaryState)
                {
                    // Same expansion over TicketSummaryStateEnum, continuing the numbering.
                    var enumValues2 = Enum.GetValues(typeof(TicketSummaryStateEnum));
                    for (int j = 0; j < enumValues2.Length; j++)
                    {
                        TicketSummaryStateEnum item = (TicketSummaryStateEnum)enumValues2.GetValue(j);

                        dynamicSelects.Add("Count(it.ticket.TicketSummaryState == @" + i + ") AS TicketSummaryState" + item);
                        i++;
                        parameters.Add(item);
                    }
                }
                else if (col.ColumnFieldType == ColumnFieldEnum.Customer)
                {
                    // The customer service is resolved on each call. The column gets one count of
                    // tickets without a customer, which needs no parameter, plus one count per
                    // customer from GetAll, aliased CustomerId plus that customer's Id.
                    var customerService = IoCWorker.Resolve<ICustomerService>();
                    dynamicSelects.Add("Count(it.ticket.CustomerId == null) AS CustomerIdWithOut");
                    foreach (var cust in customerService.GetAll())
                    {
                        dynamicSelects.Add("Count(it.ticket.CustomerId == @" + i + ") AS CustomerId" + cust.Id);
                        i++;
                        parameters.Add(cust.Id);
                    }
                }

                else if (col.ColumnFieldType == ColumnFieldEnum.TicketCountAdd)
                {
                    // The three ticket-count columns each give the plain group size under their
                    // own alias and take no parameter.
                    dynamicSelects.Add("Count() AS TicketCountAdd");
                }
                else if (col.ColumnFieldType == ColumnFieldEnum.TicketCountSolved)
                {
                    dynamicSelects.Add("Count() AS TicketCountSolved");
                }
                else if (col.ColumnFieldType == ColumnFieldEnum.TicketCountClosed)
                {
                    dynamicSelects.Add("Count() AS TicketCountClosed");
                }
                else if (col.ColumnFieldType == ColumnFieldEnum.SlaInTimeCount)
                {
                    // Selects the ticket's SLA rows for this column's SlaId rather than counting
                    // them. The alias is SlaInTimeCount plus the SlaId, and the SlaId becomes the
                    // next parameter.
                    if (dynamicSelects.IndexOf("Select(it.ticket.TicketSlas.Where(it.SlaId == @" + i + ")) AS SlaInTimeCount" + col.SlaId) == -1)
                    {
                        dynamicSelects.Add("Select(it.ticket.TicketSlas.Where(it.SlaId == @" + i + ")) AS SlaInTimeCount" + col.SlaId);
                        i++;
                        parameters.Add(col.SlaId);
                    }
                }
                else if (col.ColumnFieldType == ColumnFieldEnum.SlaBreachedCount)
                {
                    // Same selection as the in-time column, aliased SlaBreachedCount plus the
                    // SlaId.
                    if (dynamicSelects.IndexOf("Select(it.ticket.TicketSlas.Where(it.SlaId == @" + i + ")) AS SlaBreachedCount" + col.SlaId) == -1)
                    {
                        dynamicSelects.Add("Select(it.ticket.TicketSlas.Where(it.SlaId == @" + i + ")) AS SlaBreachedCount" + col.SlaId);
                        i++;
                        parameters.Add(col.SlaId);
                    }
                }
            }

            // Distinct drops repeated identical strings, such as Count() AS TicketCountAdd when
            // that column is listed twice. The parameters list is left whole, so the remaining @n
            // references still point at the right values. Example result: new(it.Key AS Key,
            // Count() AS TicketCountAdd ).
            var newQuery = query.Select("new(it.Key AS Key" + (dynamicSelects.Count > 0 ? ", " + string.Join(",", dynamicSelects.Distinct()) : "") + " )", parameters.Cast<object>().ToArray());

            return newQuery;
        }
  

        /// <summary>
        /// System reports expand only TicketState, into one count per TicketStateEnum member; every
        /// other requested column is ignored.
        /// </summary>
        public static IQueryable SelectColumnsForSystem(IQueryable query, List<ColumnFieldEnum> reportColumns)
        {
            List<string> dynamicSelects = new List<string>();
            int i = 0;
            List<object> parameters = new List<object>();
            foreach (var col in reportColumns)
            {
                if (col == ColumnFieldEnum.TicketState)
                {
                    var enumValues = Enum.GetValues(typeof(TicketStateEnum));
                    for (int j = 0; j < enumValues.Length; j++)
                    {
                        TicketStateEnum item = (TicketStateEnum)enumValues.GetValue(j);

                        dynamicSelects.Add("Count(it.ticket.TicketState == @" + i + ") AS TicketState" + item);
                        i++;
                        parameters.Add(item);
                    }
                }
            }

            // Same projection shape as SelectColumnsForTime, with Key first and the distinct
            // counts after it.
            var newQuery = query.Select("new(it.Key AS Key" + (dynamicSelects.Count > 0 ? ", " + string.Join(",", dynamicSelects.Distinct()) : "") + " )", parameters.Cast<object>().ToArray());

            return newQuery;
        }
    }
}
