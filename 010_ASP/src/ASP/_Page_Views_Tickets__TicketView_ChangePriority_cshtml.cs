/*
 * Renders the panel for changing a ticket's priority, along with the script that drives it.
 * Execute writes the markup in order: a priority dropdown bound to the model's PriorityId, a
 * required-field message, and the name and description when only one priority exists. It then
 * writes hidden containers for a loading spinner, a simple value list and an urgency/impact
 * matrix. The embedded script posts the chosen priority to
 * Tickets/ChangePriorityLoadPriorityValues and fills whichever container matches the returned
 * PriorityType. The matrixRecords map is shared: LoadPriorityValues rebuilds it on each load, and
 * the urgency/impact change handler reads it to pick the priority value to show.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.WebPages;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Enumerations;
using RequestorWebMVC;
using RequestorWebMVC.Models;

namespace ASP
{
    /// <summary>
    /// Strongly typed to ChangePriorityModel, whose PriorityId, PrioritiesItems and Priorities feed
    /// the markup below.
    /// </summary>
    public class _Page_Views_Tickets__TicketView_ChangePriority_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ChangePriorityModel>
    {
        public _Page_Views_Tickets__TicketView_ChangePriority_cshtml()
        {
        }
        /// <summary>
        /// Casts the request's application object to global_asax; the cast throws
        /// InvalidCastException if the running application is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Output is written strictly top to bottom, so element order in the response follows the
        /// call order here. The closing script looks elements up by the ids written earlier, so
        /// those ids must stay in step with it.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("<div");

// The wrapper gets class "hidden" when PrioritiesItems has exactly one entry, so a lone choice is
// not offered as a visible dropdown; otherwise the class value is empty. The false flag marks the
// value as non-literal, so it is HTML-encoded.
WriteAttribute("class", Tuple.Create(" class=\"", 57), Tuple.Create("\"", 116)
, Tuple.Create(Tuple.Create("", 65), Tuple.Create<System.Object, System.Int32>((Model.PrioritiesItems.Count == 1 ? "hidden" : "")
, 65), false)
);

WriteLiteral(">\r\n    <span>");


            
            #line 5 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
             // Label text comes from localized resources, so it follows the current UI culture.
             Write(LocalResources.Tickets._TicketView.SelectPriority);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    ");

WriteLiteral("\r\n");

WriteLiteral("    ");


            
            #line 11 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
// The script attaches select2 and its change handler through the id ddlChangePriority-Priority, so
// renaming it here breaks both. The initial selection follows Model.PriorityId, and the script
// treats a value of "-1" as no priority chosen.
Write(Html.DropDownListFor(m => m.PriorityId, Model.PrioritiesItems, new { id = "ddlChangePriority-Priority", @class = "full-width" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div");

// Starts hidden; LoadPriorityValues shows it when called with "-1" and hides it for any other id.
WriteLiteral(" id=\"lbChangePriority_PriorityRequired\"");

WriteLiteral(" class=\"hidden valid-error\"");

WriteLiteral(">");


            
            #line 12 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
                                                                             Write(LocalResources.Tickets._TicketView_ChangePriority.PriorityRequired);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n    <br />\r\n    <br />\r\n</div>\r\n\r\n");


            
            #line 16 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
 // With exactly one entry in Priorities, its name and description are printed as plain text below
 // the selector block.
 if (Model.Priorities.Count == 1)
{
    // First() cannot throw here because the count check guarantees one element.
    var p = Model.Priorities.First();
    
            
            #line default
            #line hidden
WriteLiteral("    <div><strong>");


            
            #line 18 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
            // Write HTML-encodes the name and the description, so any markup in them appears as
            // text.
            Write(p.Name);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n");


WriteLiteral("    <div><small>");


            
            #line 19 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
             Write(p.Description);

            
            #line default
            #line hidden
WriteLiteral("</small></div>\r\n");


            
            #line 20 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

// Shown while the POST for priority values is in flight; the request's always callback hides it
// after both success and failure.
WriteLiteral(" id=\"change-priority-loading\"");

WriteLiteral(" class=\"loading-32 hidden\"");

WriteLiteral("></div>\r\n\r\n<div");

// Block used when the server answers with PriorityType SimplePriority: a single list of values to
// pick from.
WriteLiteral(" id=\"change-priority-select-priority-value\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <span>");


            
            #line 25 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
     Write(LocalResources.Tickets._TicketView_ChangePriority.PriorityValue);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    <select");

// Each option keeps its colour in jQuery data rather than in an attribute. formatSelect2Priority
// reads the colour back from the option element to draw a swatch before the name, and copies the
// option's title onto the wrapper when one exists. It returns an HTML string, used for both the
// shown selection and the result list.
WriteLiteral(" id=\"ddlChangePriority-PriorityValue\"");

WriteLiteral(" class=\"full-width\"");

WriteLiteral(" style=\"width: 250px;\"");

WriteLiteral(">\r\n    </select>\r\n</div>\r\n\r\n<div");

// Block used when PriorityType is PriorityMatrix: the user picks urgency and impact, and the
// resulting priority value is shown rather than chosen directly.
WriteLiteral(" id=\"change-priority-select-urgency-and-impact\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <table>\r\n        <tr>\r\n            <td>");


            
            #line 33 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
           Write(LocalResources.Tickets._TicketView_ChangePriority.Urgency);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            <td>\r\n                <select");

// Changing urgency or impact looks up matrixRecords with the key urgencyId + "," + impactId. The
// map is filled using array keys, which JavaScript turns into the same comma-joined string, so
// urgency 3 with impact 5 gives "3,5" both ways. A pair missing from the map yields undefined, no
// value div matches it, and every value stays hidden.
WriteLiteral(" id=\"ddlChangePriority-PriorityUrgency\"");

WriteLiteral(" class=\"priority-urgency-select full-width\"");

WriteLiteral(" style=\"width: 250px;\"");

WriteLiteral(">\r\n                </select>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>");


            
            #line 39 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
           Write(LocalResources.Tickets._TicketView_ChangePriority.Impact);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            <td>\r\n                <select");

// Filled from PriorityImpacts in the same way as the urgency list; options the server flags as
// Selected arrive preselected.
WriteLiteral(" id=\"ddlChangePriority-PriorityImpact\"");

WriteLiteral(" class=\"priority-impact-select full-width\"");

WriteLiteral(" style=\"width: 250px;\"");

WriteLiteral(">\r\n                </select>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>");


            
            #line 45 "..\..\Views\Tickets\_TicketView_ChangePriority.cshtml"
           Write(LocalResources.Tickets._TicketView_ChangePriority.Priority);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            <td>\r\n                <div");

// Each returned value gets a div with a coloured icon and a label, tagged with
// data-priority-value-id. A div stays hidden unless the server marked it Selected, so the matrix
// first shows the ticket's current value.
WriteLiteral(" id=\"change-priority-matrix-priority-values\"");

WriteLiteral(" style=\"width: 250px;\"");

WriteLiteral(">\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n\r\n<div");

// Starts hidden, and both change handlers hide it again whenever the priority, urgency or impact
// changes.
WriteLiteral(" id=\"lbChangePriorityError\"");

WriteLiteral(" class=\"valid-error hidden\"");

// On ready, the script turns the priority dropdown into a select2 with no search box and, unless
// its value is "-1", loads values at once, so a preselected priority shows its options without a
// change event. LoadPriorityValues hides both blocks, destroys any select2 widget before emptying
// each select so a fresh one is built on the new options, clears matrixRecords, then posts
// ticketId and priorityId. An unknown PriorityType or a failed request raises an alert with the
// type or the response text.
WriteLiteral("></div>\r\n\r\n<script>\r\n    $(document).ready(function () {\r\n\r\n        $(\"#ddlChangePriority-P" +
"riority\").select2({\r\n            minimumResultsForSearch: -1,\r\n            dropdownAu" +
"toWidth: true,\r\n        });\r\n\r\n        $(\'#ddlChangePriority-Priority\').change(function ()" +
" {\r\n            LoadPriorityValues($(this).val());\r\n            $(\'#lbChangePriorityEr" +
"ror\').hide();\r\n        });\r\n\r\n        $(\"#ddlChangePriority-PriorityUrgency, #ddlChangePriori" +
"ty-PriorityImpact\").change(function () {\r\n            var priorityUrgencyId = $(\'#ddlCha" +
"ngePriority-PriorityUrgency\').val();\r\n            var priorityImpactId = $(\'#ddlChange" +
"Priority-PriorityImpact\').val();\r\n            var priorityValueId = matrixRecords[priori" +
"tyUrgencyId + \",\" + priorityImpactId];\r\n            $(\'#change-priority-matrix-priority-v" +
"alues .priority-value\').hide();\r\n            $(\'#change-priority-matrix-priority-values .p" +
"riority-value[data-priority-value-id=\"\' + priorityValueId + \'\"]\').show();\r\n            $" +
"(\'#lbChangePriorityError\').hide();\r\n        });\r\n\r\n        //init\r\n        if ($(\'#ddlCha" +
"ngePriority-Priority\').val() != \"-1\") {\r\n            LoadPriorityValues($(\'#ddlChangePr" +
"iority-Priority\').val());\r\n        }\r\n    });\r\n\r\n    function LoadPriorityValues(priority" +
"Id) {\r\n        $(\'#lbChangePriority_PriorityRequired\').hide();\r\n\r\n        var divPriorit" +
"ySimple = $(\'#change-priority-select-priority-value\');\r\n        var divPriorityMatrix =" +
" $(\'#change-priority-select-urgency-and-impact\');\r\n        divPrioritySimple.hide();\r\n  " +
"      divPriorityMatrix.hide();\r\n\r\n        var ddlPriorityValues = $(\'#ddlChangePriority-" +
"PriorityValue\');\r\n        if (ddlPriorityValues.data(\'select2\')) { ddlPriorityValues.sel" +
"ect2(\'destroy\'); }\r\n        ddlPriorityValues.empty();\r\n\r\n        var ddlPriorityUrgencie" +
"s = $(\'#ddlChangePriority-PriorityUrgency\');\r\n        if (ddlPriorityUrgencies.data(\'selec" +
"t2\')) { ddlPriorityUrgencies.select2(\'destroy\'); }\r\n        ddlPriorityUrgencies.empty();\r" +
"\n\r\n        var ddlPriorityImpacts = $(\'#ddlChangePriority-PriorityImpact\');\r\n        if (" +
"ddlPriorityImpacts.data(\'select2\')) { ddlPriorityImpacts.select2(\'destroy\'); }\r\n        dd" +
"lPriorityImpacts.empty();\r\n\r\n        var divMatrixPriorityValues = $(\'#change-priority-mat" +
"rix-priority-values\');\r\n        divMatrixPriorityValues.empty();\r\n\r\n        matrixReco" +
"rds = {};\r\n\r\n        if (priorityId != \"-1\") {\r\n            $(\'#change-priority-loading\').sho" +
"w();\r\n\r\n            $.post(\r\n            RQ_URL + \'/Tickets/ChangePriorityLoadPriorityVa" +
"lues\',\r\n            {\r\n                ticketId: ticketId,\r\n                priorityId: pri" +
"orityId,\r\n            },\r\n            function (data) {\r\n\r\n                if (data.Priority" +
"Type == \'SimplePriority\') {\r\n\r\n                    $(data.PriorityValues).each(function (" +
") {\r\n                        var option =\r\n                            $(document.createElem" +
"ent(\'option\'))\r\n                            .attr(\'value\', this.Id)\r\n                       " +
"     .attr(\'title\', this.Description)\r\n                            .data(\'color\', this.Colo" +
"r)\r\n                            .text(this.Name);\r\n\r\n                        if (this.Selecte" +
"d) {\r\n                            option.attr(\'selected\', \'selected\');\r\n                   " +
"     }\r\n\r\n                        option.appendTo(ddlPriorityValues);\r\n                   " +
" });\r\n\r\n                    $(ddlPriorityValues).select2({\r\n                        minimu" +
"mResultsForSearch: -1,\r\n                        formatSelection: formatSelect2Priority,\r\n  " +
"                      formatResult: formatSelect2Priority,\r\n                        dropdown" +
"AutoWidth: true,\r\n                    });\r\n\r\n                    divPrioritySimple.show();\r" +
"\n                }\r\n                else if (data.PriorityType == \'PriorityMatrix\') {\r\n   " +
"                 $(data.PriorityUrgencies).each(function () {\r\n                        var" +
" option =\r\n                            $(document.createElement(\'option\'))\r\n                 " +
"           .attr(\'value\', this.Id)\r\n                            .attr(\'title\', this.Descript" +
"ion)\r\n                            .text(this.Name);\r\n\r\n                        if (this.Sele" +
"cted) {\r\n                            option.attr(\'selected\', \'selected\');\r\n                  " +
"      }\r\n\r\n                        option.appendTo(ddlPriorityUrgencies);\r\n               " +
"     });\r\n\r\n                    $(data.PriorityImpacts).each(function () {\r\n                " +
"        var option =\r\n                            $(document.createElement(\'option\'))\r\n    " +
"                        .attr(\'value\', this.Id)\r\n                            .attr(\'title\'," +
" this.Description)\r\n                            .text(this.Name);\r\n\r\n                    " +
"    if (this.Selected) {\r\n                            option.attr(\'selected\', \'selected\');" +
"\r\n                        }\r\n\r\n                        option.appendTo(ddlPriorityImpacts)" +
";\r\n                    });\r\n\r\n                    $([ddlPriorityUrgencies, ddlPriorityImpa" +
"cts]).select2({\r\n                        minimumResultsForSearch: -1,\r\n                    " +
"    dropdownAutoWidth: true,\r\n                    });\r\n\r\n                    $(data.Pri" +
"orityValues).each(function () {\r\n                        var outerDiv =\r\n                 " +
"           $(document.createElement(\'div\'))\r\n                            .attr(\'title\', th" +
"is.Description)\r\n                            .attr(\'data-priority-value-id\', this.Id)\r\n    " +
"                        .addClass(\'priority-value\');\r\n\r\n                        var innerD" +
"iv =\r\n" +
"                            $(document.createElement(\'div\'))\r\n                            " +
".addClass(\'priority-value-icon\')\r\n                            .css(\'background-color\', this" +
".Color);\r\n\r\n                        var label =\r\n                            $(document.cre" +
"ateElement(\'span\'))\r\n                            .addClass(\'label\')\r\n                      " +
"      .text(this.Name);\r\n\r\n                        outerDiv.append(innerDiv).append(\' \').app" +
"end(label);\r\n\r\n                        if (!this.Selected) {\r\n                            out" +
"erDiv.addClass(\'hidden\');\r\n                        }\r\n\r\n                        outerDiv.app" +
"endTo(divMatrixPriorityValues);\r\n                    });\r\n\r\n                    $(data.Pri" +
"orityMatrixRecords).each(function () {\r\n                        matrixRecords[[this.Priori" +
"tyUrgencyId, this.PriorityImpactId]] = this.PriorityValueId;\r\n                    });\r\n\r" +
"\n                    divPriorityMatrix.show();\r\n                }\r\n                else\r\n   " +
"                 alert(\'LoadPriorityValues() UNKNOWN priority type: \' + data.PriorityType);" +
"\r\n            },\r\n            \"json\"\r\n            )\r\n            .fail(function (error)" +
" { alert(error.responseText); })\r\n            .done(function () { })\r\n            .alway" +
"s(function () {\r\n                $(\'#change-priority-loading\').hide();\r\n            });\r" +
"\n        }\r\n        else {\r\n            $(\'#lbChangePriority_PriorityRequired\').show();\r" +
"\n        }\r\n\r\n    }\r\n\r\n    function formatSelect2Priority(item) {\r\n        var originalO" +
"ption = item.element;\r\n        var originalText = item.text;\r\n        var originalTitle = " +
"$(originalOption).attr(\'title\');\r\n        var hasTitle = typeof originalTitle !== typeof u" +
"ndefined && originalTitle !== false;\r\n        var outerDiv = $(document.createElement(\'div\'));\r\n" +
"        if (hasTitle) { outerDiv.attr(\'title\', originalTitle); }\r\n" +
"        var iconDiv = $(document.createElement(\'div\')).addClass(\'select2-option-priority\').css(\'background-color\', $(originalOption).data(\'color\'));\r\n" +
"        outerDiv.append(iconDiv).append(document.createTextNode(originalText));\r\n" +
"        return outerDiv.prop(\'outerHTML\');\r\n    }" +
"\r\n\r\n    var matrixRecords = {};\r\n\r\n\r\n</script>");

        }
    }
}
