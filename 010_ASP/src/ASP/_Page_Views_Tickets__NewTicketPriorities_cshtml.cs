/*
 * Renders one table row per priority of a new ticket, where the user picks a priority value either
 * from one dropdown or through an urgency and impact pair. Every form field of row i is named with
 * the current HtmlFieldPrefix and the index i, so model binding maps it to element i of the posted
 * list. For matrix priorities the server preselects the middle urgency and impact and shows only
 * the value badge that the matrix records give for that pair. A closing script turns the selects
 * into select2 controls and builds a lookup object from all matrix records. When urgency or impact
 * changes, the script uses that object to show the matching badge.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.UI;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.WebPages;

using System.Web.Mvc;
using RequestorWebMVC;
using System.Collections.Generic;
using ASP;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;
using Requestor.Domain.Model.Enumerations;


    /// <summary>
    /// The model is the list of priorities shown on the form; the view reads each element's
    /// Priority and that priority's value, urgency, impact and matrix record collections.
    /// </summary>
    public class _Page_Views_Tickets__NewTicketPriorities_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<RequestorWebMVC.Models.PriorityInTicketModel>> {
        public _Page_Views_Tickets__NewTicketPriorities_cshtml() {
        }
        
        /// <summary>
        /// Casts the running application object to global_asax; the cast throws
        /// InvalidCastException if the application is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the markup in two passes over the model: first a row per priority, then a script
        /// block whose lookup data comes only from the matrix priorities. An empty list writes no
        /// rows, and the script then holds an empty lookup object.
        /// </summary>
        public override void Execute() {
WriteLiteral("\r\n\r\n");

            
            #line 9 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
 // The loop runs by index, not foreach, because i is needed both for the Model[i] lambdas and for
 // the bracketed indexes in the field names.
 for (int i = 0; i < Model.Count; i++) {

            
            #line default
            #line hidden
// The trPriority class lets the script's change handler find the row of the select that changed,
// so it only shows or hides badges inside that row.
WriteLiteral("    <tr");

WriteLiteral(" class=\"trPriority\"");

WriteLiteral(">\r\n        <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 12 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
       // HiddenFor prefixes the name the same way the selects below do, so the PriorityId posts
       // with this row's chosen ids under the same list index.
       Write(Html.HiddenFor(m => m[i].PriorityId));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <span ");

            
            #line 13 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
              // The description is attribute-encoded before it is wrapped in quotes, and Raw stops
              // the quotes from being encoded again. A null or empty description writes no title
              // attribute at all.
              Write(Html.Raw(!string.IsNullOrEmpty(Model[i].Priority.Description) ? "title=\"" + Html.AttributeEncode(Model[i].Priority.Description) + "\"" : ""));

            
            #line default
            #line hidden
WriteLiteral(">");

            
            #line 13 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                                                                                                                    // Falls back to the shared resource text for
                                                                                                                                                    // "priority" when the priority has no name; Write
                                                                                                                                                    // HTML-encodes either string.
                                                                                                                                                    Write(!string.IsNullOrEmpty(Model[i].Priority.Name) ? Model[i].Priority.Name : GlobalResources.Global.Priority);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n        </th>\r\n        <td>\r\n");

            
            #line 16 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
  
                // The priority type picks the widget. Any type other than the two handled cases
                // writes a plain UNKNOWN label and posts no value for this row.
                switch (Model[i].Priority.PriorityType) {
                    case PriorityTypeEnum.SimplePriority: {

            
            #line default
            #line hidden
WriteLiteral("                <select");

WriteLiteral(" class=\"priority-select\"");

// The name joins the prefix, "[", i and "].PriorityValueId"; with prefix "Priorities" and i = 2 it
// reads Priorities[2].PriorityValueId. The parts flagged false are values and get HTML-encoded,
// the parts flagged true are written as literal text.
WriteAttribute("name", Tuple.Create(" name=\"", 735), Tuple.Create("\"", 802)
, Tuple.Create(Tuple.Create("", 742), Tuple.Create<System.Object, System.Int32>(ViewData.TemplateInfo.HtmlFieldPrefix
, 742), false)
, Tuple.Create(Tuple.Create("", 782), Tuple.Create("[", 782), true)
, Tuple.Create(Tuple.Create("", 783), Tuple.Create<System.Object, System.Int32>(i
, 783), false)
, Tuple.Create(Tuple.Create("", 785), Tuple.Create("].PriorityValueId", 785), true)
);

WriteLiteral(">\r\n");

            
            #line 20 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                        // Picks the middle index, and the lower of the two middles when the count
                        // is even. With 5 values, (5 - 0.5) / 2 = 2.25 truncates to 2; with 4
                        // values, 1.75 gives 1; with 1 value, 0.25 gives 0. With no values, -0.25
                        // truncates toward zero to 0. The result is matched against each value's
                        // Index, not its list position.
                        int pvSelectedIndex = (int)(((Model[i].Priority.PriorityValues.Count - 0.5) / 2));

            
            #line default
            #line hidden
            
            #line 21 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                         // Options are ordered by Index so the dropdown order follows the
                         // priority's own ranking. The data-color attribute is what
                         // formatSelect2Priority reads to draw the swatch.
                         foreach (var priorityValue in Model[i].Priority.PriorityValues.OrderBy(x => x.Index)) {

            
            #line default
            #line hidden
WriteLiteral("                            <option");

WriteLiteral(" data-color=\"");

            
            #line 22 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                     Write(priorityValue.Color);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1151), Tuple.Create("\"", 1174)
, Tuple.Create(Tuple.Create("", 1159), Tuple.Create<System.Object, System.Int32>(priorityValue.Description
, 1159), false)
);

WriteAttribute("value", Tuple.Create(" value=\"", 1175), Tuple.Create("\"", 1189)
, Tuple.Create(Tuple.Create("", 1183), Tuple.Create<System.Object, System.Int32>(priorityValue.Id
, 1183), false)
);

WriteLiteral(" ");

            
            #line 22 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                                                              // Writes the bare selected attribute on the option
                                                                                              // whose Index equals the middle index. If no value
                                                                                              // has that Index, no option is marked and the
                                                                                              // browser shows the first one.
                                                                                              Write(priorityValue.Index == pvSelectedIndex ? "selected" : "");

            
            #line default
            #line hidden
WriteLiteral(">");

            
            #line 22 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                                                                                     Write(priorityValue.Name);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n");

            
            #line 23 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n                </select>\r\n");

            
            #line 25 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                        break;
                    }

            
            #line default
            #line hidden
            
            #line 26 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                    // A matrix priority posts only an urgency id and an impact id. The value it
                    // shows is a display derived from those two ids and has no form field of its
                    // own.
                    case PriorityTypeEnum.PriorityMatrix: {

            
            #line default
            #line hidden
WriteLiteral("                <table>\r\n                    <tr>\r\n                        <td");

WriteLiteral(">");

            
            #line 29 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                Write(GlobalResources.Global.Urgency);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                        <td>\r\n                            <select");

WriteLiteral(" class=\"priority-urgency-select\"");

WriteAttribute("name", Tuple.Create(" name=\"", 1705), Tuple.Create("\"", 1774)
, Tuple.Create(Tuple.Create("", 1712), Tuple.Create<System.Object, System.Int32>(ViewData.TemplateInfo.HtmlFieldPrefix
, 1712), false)
, Tuple.Create(Tuple.Create("", 1752), Tuple.Create("[", 1752), true)
, Tuple.Create(Tuple.Create("", 1753), Tuple.Create<System.Object, System.Int32>(i
, 1753), false)
, Tuple.Create(Tuple.Create("", 1755), Tuple.Create("].PriorityUrgencyId", 1755), true)
);

WriteLiteral(">\r\n");

            
            #line 31 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                // Same middle-index rule as for simple priorities: 3 urgencies
                                // give (3 - 0.5) / 2 = 1.25, so index 1.
                                int puSelectedIndex = (int)(((Model[i].Priority.PriorityUrgencies.Count - 0.5) / 2));

            
            #line default
            #line hidden
            
            #line 32 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                // Single throws InvalidOperationException unless exactly one
                                // urgency has the middle index, so the urgencies must carry unique
                                // Index values that include it.
                                var selectedPriorityUrgencyId = Model[i].Priority.PriorityUrgencies.Single(x => x.Index == puSelectedIndex).Id;

            
            #line default
            #line hidden
            
            #line 33 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                // The option whose Index equals the middle index is marked
                                // selected, so the preselected option matches
                                // selectedPriorityUrgencyId, which is used in the matrix lookup
                                // below.
                                foreach (var priorityUrgency in Model[i].Priority.PriorityUrgencies.OrderBy(x => x.Index)) {

            
            #line default
            #line hidden
WriteLiteral("                                        <option");

WriteAttribute("title", Tuple.Create(" title=\"", 2323), Tuple.Create("\"", 2346)
, Tuple.Create(Tuple.Create("", 2331), Tuple.Create<System.Object, System.Int32>(priorityUrgency.Description
, 2331), false)
);

WriteAttribute("value", Tuple.Create(" value=\"", 2347), Tuple.Create("\"", 2361)
, Tuple.Create(Tuple.Create("", 2355), Tuple.Create<System.Object, System.Int32>(priorityUrgency.Id
, 2355), false)
);

WriteLiteral(" ");

            
            #line 34 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                                   Write(priorityUrgency.Index == puSelectedIndex ? "selected" : "");

            
            #line default
            #line hidden
WriteLiteral(">");

            
            #line 34 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                                                                     Write(priorityUrgency.Name);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n");

            
            #line 35 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </select>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td");

WriteLiteral(">");

            
            #line 40 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                Write(GlobalResources.Global.Impact);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                        <td>\r\n                            <select");

WriteLiteral(" class=\"priority-impact-select\"");

WriteAttribute("name", Tuple.Create(" name=\"", 2789), Tuple.Create("\"", 2857)
, Tuple.Create(Tuple.Create("", 2796), Tuple.Create<System.Object, System.Int32>(ViewData.TemplateInfo.HtmlFieldPrefix
, 2796), false)
, Tuple.Create(Tuple.Create("", 2836), Tuple.Create("[", 2836), true)
, Tuple.Create(Tuple.Create("", 2837), Tuple.Create<System.Object, System.Int32>(i
, 2837), false)
, Tuple.Create(Tuple.Create("", 2839), Tuple.Create("].PriorityImpactId", 2839), true)
);

WriteLiteral(">\r\n");

            
            #line 42 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                // Same middle-index rule, applied to the impacts; 2 impacts give
                                // (2 - 0.5) / 2 = 0.75, so index 0.
                                int piSelectedIndex = (int)(((Model[i].Priority.PriorityImpacts.Count - 0.5) / 2));

            
            #line default
            #line hidden
            
            #line 43 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                // As with urgencies, Single requires exactly one impact with the
                                // middle index and throws otherwise.
                                var selectedPriorityImpactId = Model[i].Priority.PriorityImpacts.Single(x => x.Index == piSelectedIndex).Id;

            
            #line default
            #line hidden
            
            #line 44 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                foreach (var priorityImpact in Model[i].Priority.PriorityImpacts.OrderBy(x => x.Index)) {

            
            #line default
            #line hidden
WriteLiteral("                                        <option");

WriteAttribute("title", Tuple.Create(" title=\"", 3403), Tuple.Create("\"", 3426)
, Tuple.Create(Tuple.Create("", 3411), Tuple.Create<System.Object, System.Int32>(priorityImpact.Description
, 3411), false)
);

WriteAttribute("value", Tuple.Create(" value=\"", 3427), Tuple.Create("\"", 3441)
, Tuple.Create(Tuple.Create("", 3435), Tuple.Create<System.Object, System.Int32>(priorityImpact.Id
, 3435), false)
);

WriteLiteral(" ");

            
            #line 45 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                                   Write(priorityImpact.Index == piSelectedIndex ? "selected" : "");

            
            #line default
            #line hidden
WriteLiteral(">");

            
            #line 45 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                                                                     Write(priorityImpact.Name);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n");

            
            #line 46 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </select>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td");

WriteLiteral(">");

            
            #line 51 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                Write(GlobalResources.Global.Priority);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                        <td>\r\n");

            
            #line 53 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                               // The initial value comes from the one matrix record matching both
                               // preselected ids. Single throws if the matrix has no record, or
                               // more than one, for that pair.
                               var selectedPriorityValueId = Model[i].Priority.PriorityMatrixRecords.Single(x => x.PriorityUrgencyId == selectedPriorityUrgencyId && x.PriorityImpactId == selectedPriorityImpactId).PriorityValueId;            
            
            #line default
            #line hidden
            
            #line 54 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                // Every value gets a badge, and all but the selected one carry the
                                // hidden class. The change handler can then switch badges
                                // client-side without asking the server.
                                foreach (var priorityValue in Model[i].Priority.PriorityValues.OrderBy(x => x.Index)) {

            
            #line default
            #line hidden
WriteLiteral("                                    <div");

WriteAttribute("title", Tuple.Create(" title=\"", 4287), Tuple.Create("\"", 4310)
, Tuple.Create(Tuple.Create("", 4295), Tuple.Create<System.Object, System.Int32>(priorityValue.Description
, 4295), false)
);

// The class is "priority-value" plus "hidden" for every value other than the one found in the
// matrix records.
WriteAttribute("class", Tuple.Create(" class=\"", 4311), Tuple.Create("\"", 4385)
, Tuple.Create(Tuple.Create("", 4319), Tuple.Create("priority-value", 4319), true)
            
            #line default
            #line hidden
            
            #line 55 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
, Tuple.Create(Tuple.Create(" ", 4333), Tuple.Create<System.Object, System.Int32>((selectedPriorityValueId != priorityValue.Id ? "hidden" : "")
            
            #line default
            #line hidden
, 4334), false)
);

// The script's change handler finds the badge to show by this data-priority-value-id attribute, so
// it must hold the same id that the matrix records map to.
WriteLiteral(" data-priority-value-id=\"");

            
            #line 55 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                                                                                                                                      Write(priorityValue.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><div");

WriteLiteral(" class=\"priority-value-icon\"");

// The inline background colour gives the badge the same colour the simple dropdown shows through
// data-color.
WriteAttribute("style", Tuple.Create(" style=\"", 4451), Tuple.Create("\"", 4487)
, Tuple.Create(Tuple.Create("", 4459), Tuple.Create("background-color:", 4459), true)
, Tuple.Create(Tuple.Create(" ", 4476), Tuple.Create<System.Object, System.Int32>(priorityValue.Color
, 4477), false)
, Tuple.Create(Tuple.Create("", 4486), Tuple.Create(";", 4486), true)
);

WriteLiteral("></div> <span>");

            
            #line 55 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                                                                                                                                                             Write(priorityValue.Name);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\r\n");

            
            #line 56 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </td>\r\n                    </tr>\r\n                </table>\r\n");

            
            #line 60 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                        break;
                    }

            
            #line default
            #line hidden
            
            #line 61 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                    // Reached for any PriorityType value other than SimplePriority and
                    // PriorityMatrix.
                    default: {

            
            #line default
            #line hidden
WriteLiteral("                <span>UNKNOWN</span>\r\n");

            
            #line 63 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                        break;
                    }
                }

            
            #line default
            #line hidden
// Closes the row with an extra empty cell after the widget cell.
WriteLiteral("        </td>\r\n        <td>\r\n        </td>\r\n    </tr>\r\n");

            
            #line 70 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
}

            
            #line default
            #line hidden
// The script is written once, after all rows, so the lookup object holds the records of every
// matrix priority in the list.
WriteLiteral("\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// minimumResultsForSearch of -1 hides the select2 search box. The change handler builds the key
// urgencyId + "," + impactId, looks up the value id, hides every badge in the row, then shows the
// one whose data id matches. formatSelect2Priority rebuilds each option as a colour swatch plus
// text, keeps the option's title as a tooltip, and returns the result as an HTML string. The
// handlers only read matrixesRecords on later change events, so the assignments written after them
// are already in place when they run.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\".priority-select\").select2({\r\n   " +
"         minimumResultsForSearch: -1,\r\n            formatSelection: formatSelect2" +
"Priority,\r\n            formatResult: formatSelect2Priority,\r\n            dropdo" +
"wnAutoWidth: true,\r\n        });\r\n\r\n        $(\".priority-urgency-select, .priori" +
"ty-impact-select\").select2({\r\n            minimumResultsForSearch: -1,\r\n       " +
"     dropdownAutoWidth: true,\r\n        });\r\n\r\n        $(\".priority-urgency-select," +
" .priority-impact-select\").change(function () {\r\n            var trPriority = $(" +
"this).closest(\'.trPriority\');\r\n            var priorityUrgencyId = trPriority.fi" +
"nd(\'.priority-urgency-select\').val();\r\n            var priorityImpactId = trPrior" +
"ity.find(\'.priority-impact-select\').val();\r\n            var priorityValueId = mat" +
"rixesRecords[priorityUrgencyId + \",\" + priorityImpactId];\r\n            trPriorit" +
"y.find(\'.priority-value\').hide();\r\n            trPriority.find(\'.priority-value[d" +
"ata-priority-value-id=\"\' + priorityValueId + \'\"]\').show();\r\n        });\r\n\r\n  " +
"      function formatSelect2Priority(item) {\r\n            var originalOption = it" +
"em.element;\r\n            var originalText = item.text;\r\n            var originalT" +
"itle = $(originalOption).attr(\'title\');\r\n            var hasTitle = typeof origi" +
"nalTitle !== typeof undefined && originalTitle !== false;\r\n            var resu" +
"lt = $(\'<div></div>\');\r\n            if (hasTitle) {\r\n                result.a" +
"ttr(\'title\', originalTitle);\r\n            }\r\n            result.append($(\'<div" +
" class=\"select2-option-priority\"></div>\').attr(\'style\', \'background-color: \' " +
"+ $(originalOption).data(\'color\')));\r\n            result.append(document.creat" +
"eTextNode(originalText));\r\n            return $(\'<div></div>\').append(result).h" +
"tml();\r\n        }\r\n\r\n    });\r\n\r\n    var m" +
"atrixesRecords = {};\r\n    //matrixes[[1, 2]] = 3;\r\n    //console.log(matrixes[\"1" +
",2\"]); // 3\r\n\r\n");

            
            #line 100 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
 // Only matrix priorities add entries; simple priorities need no client-side lookup.
 foreach (var priorityModel in Model.Where(x => x.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix)) {
            
            #line default
            #line hidden
            
            #line 101 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
     // Each record becomes one entry keyed only by its urgency and impact ids; records from
     // different matrix priorities share one object.
     foreach (var matrixRecord in priorityModel.Priority.PriorityMatrixRecords) {

            
            #line default
            #line hidden
WriteLiteral("            ");

// Writes an assignment with an array literal as the key. JavaScript turns that array into the
// string "urgencyId,impactId", so [[4, 7]] is stored under "4,7", the same key the change handler
// builds from the two select values.
WriteLiteral("\r\n            matrixesRecords[[");

            
            #line 103 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                        Write(matrixRecord.PriorityUrgencyId);

            
            #line default
            #line hidden
WriteLiteral(", ");

            
            #line 103 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                    Write(matrixRecord.PriorityImpactId);

            
            #line default
            #line hidden
WriteLiteral("]] = ");

            
            #line 103 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
                                                                               Write(matrixRecord.PriorityValueId);

            
            #line default
            #line hidden
WriteLiteral(";\r\n            ");

WriteLiteral("\r\n");

            
            #line 105 "..\..\Views\Tickets\_NewTicketPriorities.cshtml"
        }
    }

            
            #line default
            #line hidden
// Closes the script after the last matrix assignment; with no matrix priorities the object stays
// empty.
WriteLiteral("\r\n</script>");

        }
    }
}
#pragma warning restore 1591
