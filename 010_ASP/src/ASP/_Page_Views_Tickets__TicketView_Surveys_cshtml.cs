/*
 * Renders each survey in Model.ExistSurveys through the "_TicketView-Survey" partial inside a
 * .ticket-surveys container, then appends a script. That script listens on the container for
 * clicks on .survey-url elements, so links produced by the partial are covered. Such a click shows
 * the element's Bootstrap popover filled with its data-url value and tries to copy that URL,
 * showing or hiding #survey-link-copied by the result.
 */
using System.Web.Mvc;
using System.Web.Mvc.Html;
using Requestor.Application.Interfaces;

namespace ASP
{
    public class _Page_Views_Tickets__TicketView_Surveys_cshtml : WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {
        /// <summary>
        /// The click handler reads an existing popover from data('bs.popover'), so one must already
        /// be attached to each .survey-url element. stopPropagation keeps the html click handler
        /// from hiding the popover that was just shown.
        /// </summary>
        private const string SurveyScript =
            "<script>\r\n" +
            "    $(document).ready(function () {\r\n" +
            "        $('.ticket-surveys').on('click', \".survey-url\", function (event) {\r\n" +
            "            var popover = $(this).data('bs.popover');\r\n" +
            "            $(this).popover('show');\r\n" +
            "            popover.setContent();\r\n" +
            "            $(\".survey-link-url-popover\").text($(this).data(\"url\"));\r\n" +
            "            popover.$tip.addClass(popover.options.placement);\r\n" +
            "\r\n" +
            "            if (copyToClipboard($(this).data(\"url\"))) {\r\n" +
            "                $('#survey-link-copied').show();\r\n" +
            "            }\r\n" +
            "            else {\r\n" +
            "                $('#survey-link-copied').hide();\r\n" +
            "            }\r\n" +
            "\r\n" +
            "            event.stopPropagation(); //to prevent $('html').click\r\n" +
            "        });\r\n" +
            "\r\n" +
            "        $('html').click(function () {\r\n" +
            "            $('.survey-url').popover('hide');\r\n" +
            "        });\r\n" +
            "    });\r\n" +
            "</script>";

        public override void Execute()
        {
            WriteLiteral("<div class=\"ticket-surveys\">\r\n");
            // With no surveys, the container is left empty, but the script is still written.
            foreach (SurveyWithInformationAboutSending survey in Model.ExistSurveys)
            {
                WriteLiteral("        <div class=\"ticket-survey\">\r\n");
                // RenderPartial writes straight to the page output, so each survey's markup lands
                // inside its own wrapper div.
                Html.RenderPartial("_TicketView-Survey", survey);
                WriteLiteral("\r\n        </div>\r\n");
            }
            WriteLiteral("</div>\r\n\r\n");
            WriteLiteral(SurveyScript);
        }
    }
}
