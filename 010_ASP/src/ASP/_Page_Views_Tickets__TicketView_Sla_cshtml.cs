/*
 * Renders the SLA panel of a ticket view as HTML. For each SLA the current user may see, Execute
 * takes the entry with the highest history index for that SLA. It asks the resolved ISlaService
 * for that entry's time left and state, then writes one block with state tags, a countdown or
 * elapsed figure, the goal time and a strip of earlier history entries. An SLA whose time left
 * comes back null is skipped entirely. Every attribute value goes through WriteHtmlAttribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Web.WebPages;
using System.Web.WebPages.Instrumentation;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;

namespace ASP
{
    using RequestorWebMVC;
    public class _Page_Views_Tickets__TicketView_Sla_cshtml : WebViewPage<TicketViewModel>
    {
        public _Page_Views_Tickets__TicketView_Sla_cshtml()
        {
        }

        /// <summary>
        /// Returns the running HttpApplication cast to the site's global_asax type, going through
        /// object first.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get { return (global_asax)(object)Context.ApplicationInstance; }
        }

        public override void Execute()
        {
            WriteLiteral("\r\n<div class=\"sla-table\">\r\n\r\n");

            // Non-operators see only SLAs not flagged OperatorsOnly. For each SlaId, only the row
            // whose HistoryIndex equals that SLA's maximum survives, and older rounds appear later
            // as history. Active entries come first, because true sorts after false and the order
            // is descending; the rest are ordered by EndTimeLeftInSeconds ascending.
            foreach (TicketSla ticketSla in Model.TicketViewResult.ticket.TicketSlas.Where(x => (Model.loggedUser.IsOperator || !x.Sla.OperatorsOnly) && x.HistoryIndex == Model.TicketViewResult.ticket.TicketSlas.Where(y => y.SlaId == x.SlaId).Select(y => y.HistoryIndex).Max()).OrderByDescending(x => x.Active).ThenBy(x => x.EndTimeLeftInSeconds).ToList())
            {
                // A null result means no block is written for this SLA.
                TimeSpan? timeLeft = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.ISlaService>().GetTimeLeftAndSave(ticketSla);

                if (timeLeft != null)
                {
                    // Uses the live goal's timeout, or the timeout stored on the ticket SLA when
                    // SlaGoal is null.
                    TimeSpan? slaGoalTimeOut = ticketSla.SlaGoal != null ? ticketSla.SlaGoal.TimeOut : ticketSla.SlaGoalTimeOut;

                    List<string> slaTags = new List<string>();

                    TicketSlaStateEnum ticketSlaState = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.ISlaService>().GetTicketSlaState(ticketSla);

                    // Zero counts as breached, which matches the title below, where "ok" needs
                    // strictly positive ticks. The breached tag is added alongside the state tag,
                    // so a paused SLA past its limit gets both sla-tag-breached and
                    // sla-tag-paused.
                    if (timeLeft.Value.Ticks <= 0)
                    {
                        slaTags.Add("sla-tag-breached");
                    }

                    // Any state other than these three adds no tag.
                    switch (ticketSlaState)
                    {
                        case TicketSlaStateEnum.Running:
                            slaTags.Add("sla-tag-running");
                            break;
                        case TicketSlaStateEnum.Paused:
                            slaTags.Add("sla-tag-paused");
                            break;
                        case TicketSlaStateEnum.Finished:
                            slaTags.Add("sla-tag-finished");
                            break;
                        default:
                            break;
                    }

                    string title = String.Format("{0}, {1}", Languages.GetText(ticketSlaState), timeLeft.Value.Ticks > 0 ? GlobalResources.Sla.ok : GlobalResources.Sla.breached);

                    WriteLiteral("        <div class=\"sla-view-issue\">\r\n            <div class=\"sla-tag-container\"");
                    WriteHtmlAttribute("title", title);
                    WriteLiteral(">\r\n                <div");
                    WriteHtmlAttribute("class", "sla-tag " + String.Join(" ", slaTags));
                    WriteLiteral(">\r\n                    <div class=\"sla-direction\"><i");
                    // The arrow points down for down-counters and up for every other mode.
                    WriteHtmlAttribute("class", "fa fa-long-arrow-" + (ticketSla.Sla.CounterMode == SlaCounterModeEnum.DownCounter ? "down" : "up"));
                    WriteLiteral(" aria-hidden=\"true\"");
                    WriteHtmlAttribute("title", Languages.GetText(ticketSla.Sla.CounterMode));
                    WriteLiteral("></i></div>\r\n");

                    if (ticketSla.Sla.CounterMode == SlaCounterModeEnum.DownCounter)
                    {
                        WriteLiteral("                            <span");
                        WriteHtmlAttribute("title", String.Format("{0}{1}", ticketSla.MinimumCounterLimitExceeded ? "< " : "", StringUtils.TimeSpan2Text(timeLeft.Value, dontShowSeconds: false)));
                        WriteLiteral(" class=\"sla-tag-duration\">\r\n                                ");
                        // Shows hours:minutes of the absolute time left, with a minus prefix when
                        // it is negative. Hours are the truncated TotalHours, so they can exceed
                        // 24: -1h30m gives "-1:30", and 26h05m gives "26:05".
                        Write(String.Format("{0}{1}{2}:{3:00}", ticketSla.MinimumCounterLimitExceeded ? "< " : "", timeLeft.Value < TimeSpan.Zero ? "-" : "", (int)timeLeft.Value.Duration().TotalHours, timeLeft.Value.Duration().Minutes));
                        WriteLiteral("\r\n                            </span>\r\n");
                    }
                    else if (ticketSla.Sla.CounterMode == SlaCounterModeEnum.UpCounter && slaGoalTimeOut.HasValue)
                    {
                        // Up-counters show elapsed time as goal minus time left, with no sign, and
                        // only when a goal timeout exists. For an 8h goal, 2h left gives "6:00"
                        // and -1h left gives "9:00".
                        WriteLiteral("                            <span");
                        WriteHtmlAttribute("title", String.Format("{0}{1}", ticketSla.MinimumCounterLimitExceeded ? "> " : "", StringUtils.TimeSpan2Text(slaGoalTimeOut.Value - timeLeft.Value, dontShowSeconds: false)));
                        WriteLiteral(" class=\"sla-tag-duration\">\r\n                                ");
                        Write(String.Format("{0}{1}:{2:00}", ticketSla.MinimumCounterLimitExceeded ? "> " : "", (int)(slaGoalTimeOut.Value - timeLeft.Value).Duration().TotalHours, (slaGoalTimeOut.Value - timeLeft.Value).Duration().Minutes));
                        WriteLiteral("\r\n                            </span>\r\n");
                    }

                    WriteLiteral("                </div>\r\n            </div>\r\n            <div class=\"sla-view-info\">\r\n                <div class=\"sla-view-name\">");
                    Write(ticketSla.Sla.Name);
                    WriteLiteral("</div>\r\n                \r\n");

                    // The goal line appears only when a timeout is known. The calendar tooltip
                    // names the goal's calendar, or the stored calendar name when there is no
                    // goal.
                    if (slaGoalTimeOut.HasValue)
                    {
                        WriteLiteral("                    <div>\r\n                        ");
                        Write(LocalResources.Tickets._TicketView_Sla.inTime);
                        WriteLiteral(" ");
                        Write(Html.Raw(StringUtils.TimeSpan2Html(slaGoalTimeOut.Value, dontShowSeconds: false)));
                        WriteLiteral("\r\n                        <span class=\"sla-calendar-icon\"");
                        WriteHtmlAttribute("title", ticketSla.SlaGoal != null ? ticketSla.SlaGoal.Calendar.Name : ticketSla.CalendarName);
                        WriteLiteral("></span>\r\n                    </div>\r\n");
                    }

                    WriteLiteral("            </div>\r\n\r\n");

                    // History holds inactive entries of the same SLA that have a lower history
                    // index and a recorded end time left; the loop below repeats this filter and
                    // orders the entries oldest first.
                    if (Model.TicketViewResult.ticket.TicketSlas.Where(x => x.SlaId == ticketSla.SlaId && !x.Active && x.HistoryIndex < ticketSla.HistoryIndex && x.EndTimeLeftInSeconds.HasValue).Any())
                    {
                        WriteLiteral("                <div class=\"sla-history\">\r\n");

                        foreach (TicketSla ticketSlaHistory in Model.TicketViewResult.ticket.TicketSlas.Where(x => x.SlaId == ticketSla.SlaId && !x.Active && x.HistoryIndex < ticketSla.HistoryIndex && x.EndTimeLeftInSeconds.HasValue).OrderBy(x => x.HistoryIndex).ToList())
                        {
                            // The filter admits only entries whose EndTimeLeftInSeconds has a
                            // value.
                            TimeSpan timeSpan = ticketSlaHistory.EndTimeLeft.Value;

                            StringBuilder sb = new StringBuilder();
                            // The tooltip shows start and end converted from UTC to the viewer's
                            // time zone in short "g" format, with "?" when there is no end. A new
                            // line then gives the remaining or elapsed time.
                            sb.Append(TimeZoneInfo.ConvertTimeFromUtc(ticketSlaHistory.StartUtc, Model.loggedUser.TimeZone).ToString("g"));
                            sb.Append(" – ");
                            sb.Append(ticketSlaHistory.EndUtc.HasValue ? TimeZoneInfo.ConvertTimeFromUtc(ticketSlaHistory.EndUtc.Value, Model.loggedUser.TimeZone).ToString("g") : "?");
                            sb.AppendLine();

                            if (ticketSla.Sla.CounterMode == SlaCounterModeEnum.DownCounter)
                            {
                                // The counter mode and the limit-exceeded prefix come from the
                                // current ticketSla, not from the history entry.
                                sb.Append(String.Format(LocalResources.Tickets._TicketView_Sla.RemainingTime + ": {0}{1}", ticketSla.MinimumCounterLimitExceeded ? "< " : "", StringUtils.TimeSpan2Text(timeSpan, dontShowSeconds: false)));
                            }
                            else if (ticketSla.Sla.CounterMode == SlaCounterModeEnum.UpCounter && ticketSlaHistory.SlaGoalTimeOut != null)
                            {
                                // Elapsed time is the entry's stored goal timeout minus its end
                                // time left.
                                sb.Append(String.Format(LocalResources.Tickets._TicketView_Sla.ElapsedTime + ": {0}{1}", ticketSla.MinimumCounterLimitExceeded ? "> " : "", StringUtils.TimeSpan2Text(ticketSlaHistory.SlaGoalTimeOut.Value - timeSpan, dontShowSeconds: false)));
                            }

                            WriteLiteral("                        <div");
                            // An end time left of zero or less marks the item expired; anything
                            // else marks it in time.
                            WriteHtmlAttribute("class", "sla-history-item " + (timeSpan.Ticks <= 0 ? "sla-history-expired" : "sla-history-intime"));
                            WriteHtmlAttribute("title", sb.ToString());
                            WriteLiteral("></div>\r\n");
                        }

                        WriteLiteral("                </div>\r\n");
                    }

                    WriteLiteral("        </div>\r\n");
                }
            }

            WriteLiteral("\r\n</div>\r\n\r\n\r\n\r\n\r\n");
        }

        /// <summary>
        /// Wraps WriteAttribute for a single-valued attribute, writing ` name="`, then the value,
        /// then `"`. The false literal flag makes Razor HTML-encode the value.
        /// </summary>
        private void WriteHtmlAttribute(string name, object value)
        {
            WriteAttribute(name,
                new PositionTagged<string>(" " + name + "=\"", 0),
                new PositionTagged<string>("\"", 0),
                new AttributeValue(new PositionTagged<string>(String.Empty, 0), new PositionTagged<object>(value, 0), false));
        }
    }
}
