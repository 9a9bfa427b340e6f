/*
 * Renders the ticket-to-ticket navigation bar: a "position / total" counter and previous/next
 * buttons that call the client-side TicketNavigate with -1 or +1. The counter is hidden unless
 * both CurrentPosition and TotalCount are set. Each button is disabled by its own model flag.
 */
using System;
using System.Web.Mvc;
using System.Web.WebPages;
using System.Web.WebPages.Instrumentation;
using RequestorWebMVC.Models;

namespace ASP
{
    using RequestorWebMVC;
    public class _Page_Views_Tickets__TicketView_TicketNavigation_cshtml : WebViewPage<TicketNavigationModel>
    {
        public _Page_Views_Tickets__TicketView_TicketNavigation_cshtml()
        {
        }

        protected global_asax ApplicationInstance
        {
            get { return (global_asax)(object)Context.ApplicationInstance; }
        }

        public override void Execute()
        {
            WriteLiteral("<div id=\"ticket-navigation-numbers\"");
            // If either value is null the class is "hidden", and if both are set it is "inline".
            // The strong and span elements are written in both cases.
            WriteHtmlAttribute("class", Model.CurrentPosition == null || Model.TotalCount == null ? "hidden" : "inline");
            WriteLiteral(">\r\n    <strong id=\"lbTicketNavigationCurrentPosition\">");
            Write(Model.CurrentPosition);
            WriteLiteral("</strong>&thinsp;/&thinsp;<span id=\"lbTicketNavigationTotalCount\">");
            Write(Model.TotalCount);
            WriteLiteral("</span>\r\n</div>\r\n\r\n<div class=\"btn-group\">\r\n");

            WriteLiteral("    <a id=\"js-ticket-navigation-previous\" class=\"btn btn-default btn-sm\" ");
            // Writes a bare disabled attribute into the anchor tag when ShowPrevious is false, and
            // nothing otherwise; ShowNext works the same way below.
            Write(!Model.ShowPrevious ? "disabled" : "");
            WriteLiteral(" href=\"javascript:TicketNavigate(-1);\"><i class=\"fas fa-chevron-left fa-fw\"></i></a>\r\n");

            WriteLiteral("    <a id=\"js-ticket-navigation-next\" class=\"btn btn-default btn-sm\" ");
            Write(!Model.ShowNext ? "disabled" : "");
            WriteLiteral(" href=\"javascript:TicketNavigate(+1);\"><i class=\"fas fa-chevron-right fa-fw\"></i></a>\r\n");

            WriteLiteral("</div>\r\n\r\n");
        }

        /// <summary>
        /// Writes the attribute name, then the HTML-encoded value between double quotes, the same
        /// way as the SLA view's helper.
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
