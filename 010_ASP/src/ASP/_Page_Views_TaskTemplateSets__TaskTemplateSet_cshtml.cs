/*
 * Renders the edit form for one task-template set and the table of its tasks as HTML, then adds a
 * script block that restores the form's multi-select values in the browser. Execute writes markup
 * in document order. It starts with a hidden Id, a required name box and three multi-selects bound
 * to SelectedTicketTypes, SelectedServices and SelectedTicketStates, then writes one table row for
 * each entry in Model.Tasks. Each task cell shows readable text beside a hidden input whose class
 * names the field and whose value is the stored key, so every row carries both forms. Owner and
 * assignee cells choose between a special value and a user key, and the key is resolved to a name
 * through MembershipR. The closing script serializes the state lists for each ticket kind and the
 * current selections with Json.NET, and pushes them into the selects once the document is ready.
 */
using System;
using System.Web;
using System.Web.WebPages;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
namespace ASP
{
    using System;
    using System.Web;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using Requestor.Application.Core.Localization;
    using Requestor.Application.Security;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;

using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Enumerations;

using LocalResources.TaskTemplateSets;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Extensions;

using Newtonsoft.Json;

    
    /// <summary>
    /// Strongly typed MVC view over TaskTemplateSetModel. All output happens in Execute, which
    /// reads Model and the Html helpers and writes straight to the page's output in a single pass,
    /// with no state kept between requests.
    /// </summary>
    public class _Page_Views_TaskTemplateSets__TaskTemplateSet_cshtml : System.Web.Mvc.WebViewPage<TaskTemplateSetModel>
    {
        public _Page_Views_TaskTemplateSets__TaskTemplateSet_cshtml()
        {
        }
        /// <summary>
        /// Exposes the running application as global_asax. The cast throws InvalidCastException if
        /// Context.ApplicationInstance is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page from top to bottom. Literal markup goes out unencoded through
        /// WriteLiteral. Model values go through Write, which HTML-encodes plain strings but passes
        /// IHtmlString results, such as Html.Raw and the Html helpers, through unchanged.
        /// </summary>
        public override void Execute()
        {

            
            #line 21 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
       // Sends the set's Id back in a hidden field named Id, so a posted form tells which set it
       // edits; a new set posts whatever default Id the model holds.
       Write(Html.HiddenFor(m => m.Id));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 23 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
  

            
            #line default
            #line hidden
// One section holds the whole editor: the settings table comes first, then a divider, then the
// tasks table.
WriteLiteral("<section");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\r\n    <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n        <h2>");

            
            #line 28 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
       Write(_TaskTemplateSet.TaskTemplate);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n        <table");

WriteLiteral(" class=\"body-form full-width\"");

WriteLiteral(">\r\n            <tr>\r\n                <th");

WriteLiteral(" style=\"min-width:160px;\"");

WriteLiteral(">\r\n                    ");

            
            #line 33 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
               Write(_TaskTemplateSet.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </th>\r\n                <td>\r\n                    ");

            
            #line 35 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
               // The anonymous object adds the HTML5 required attribute, so the browser refuses to
               // submit the form while the Name box is empty.
               Write(Html.TextBoxFor(m => m.Name, new { required = "required"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <th>\r\n           " +
"         ");

            
            #line 41 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
               Write(_TaskTemplateSet.TypeOfTickets);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </th>\r\n                <td>\r\n                    ");

            
            #line 43 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
               // Multi-select whose id and name come from SelectedTicketTypes, with options taken
               // from Model.TickteTypes and placeholder text from _TaskTemplateSet.AllTypes. The
               // closing script finds it by that id to restore the chosen values.
               Write(Html.DropDownListFor(m => m.SelectedTicketTypes, Model.TickteTypes, new { @class = "searchable", multiple = "multiple", placeholder = _TaskTemplateSet.AllTypes}));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <th>\r" +
"\n                    ");

            
            #line 48 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
               Write(_TaskTemplateSet.Services);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </th>\r\n                <td>\r\n                    ");

            
            #line 50 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
               // DropDownServiceTreeFor takes the same expression, list and attributes as
               // DropDownListFor. The closing script addresses this control as #SelectedServices
               // when it restores the chosen services.
               Write(Html.DropDownServiceTreeFor(m => m.SelectedServices, Model.Services, new { multiple = "multiple" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <th>\r" +
"\n                    ");

            
            #line 55 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
               Write(_TaskTemplateSet.States);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </th>\r\n                <td>\r\n                    ");

            
            #line 57 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
               // States multi-select with no placeholder. The id SelectedTicketStates comes from
               // the property, and the closing script sets its value by that id.
               Write(Html.DropDownListFor(m => m.SelectedTicketStates, Model.TicketStates, new { @class = "searchable", multiple = "multiple"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n\r\n        <hr");

WriteLiteral(" class=\"hr-edge\"");

WriteLiteral(" />\r\n\r\n        <h2>");

            
            #line 63 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
       Write(_TaskTemplateSet.Tasks);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n        <p>\r\n            <a");

WriteLiteral(" id=\"aNewTask\"");

// The New link runs the page-level JavaScript function openNewTaskDialog, so a script defining
// that function must be on the page for the link to do anything.
WriteLiteral(" href=\"javascript:openNewTaskDialog();\"");

WriteLiteral(" class=\"button-blue\"");

WriteLiteral(">");

            
            #line 65 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                                                                    Write(_TaskTemplateSet.New);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n        </p>\r\n\r\n        <table");

WriteLiteral(" class=\"table table-bordered\"");

WriteLiteral(">\r\n            <thead>\r\n                <tr>\r\n                    <th>\r\n         " +
"               ");

            
            #line 71 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                   // The tasks table has eight header columns in this order: name, description,
                   // owner, folder, assigned, days to deadline, priority and actions. Each row
                   // written below fills exactly these eight cells in the same order.
                   Write(_TaskTemplateSet.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                    <th>\r\n                        " +
"");

            
            #line 73 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                   Write(_TaskTemplateSet.Description);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                    <th>\r\n                        " +
"");

            
            #line 75 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                   Write(_TaskTemplateSet.Owner);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                    <th>\r\n                        " +
"");

            
            #line 77 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                   Write(_TaskTemplateSet.Folder);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                    <th>\r\n                        " +
"");

            
            #line 79 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                   Write(_TaskTemplateSet.Assigned);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                    <th>\r\n                        " +
"");

            
            #line 81 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                   Write(_TaskTemplateSet.NumberOfDaysToDeadline);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                    <th>\r\n                        " +
"");

            
            #line 83 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                   Write(_TaskTemplateSet.Priority);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                    <th");

WriteLiteral(" class=\"center\"");

WriteLiteral(">\r\n                        ");

            
            #line 85 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                   Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                </tr>\r\n            </thead>\r\n    " +
"        <tbody");

// The fixed id TableTaskBody gives script one handle on all task rows and the hidden inputs inside
// them.
WriteLiteral(" id=\"TableTaskBody\"");

WriteLiteral(">\r\n");

            
            #line 90 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                
            
            #line default
            #line hidden
            
            #line 90 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                 // A null Tasks collection renders an empty tbody instead of throwing a
                 // NullReferenceException. An empty collection gives the same empty body.
                 if (Model.Tasks != null)
                {
                    
            
            #line default
            #line hidden
            
            #line 92 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                     // One row for each task, in collection order. The folder column shows
                     // CategoryName and the deadline column shows Term.
                     foreach (var task in Model.Tasks)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <tr>\r\n                            <td>\r\n  " +
"                              ");

            
            #line 95 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                   Write(task.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\'task-name\'");

// The hidden task-name input repeats the name as its value. WriteAttribute HTML-encodes the value
// before placing it between the single quotes, and a null value leaves the value attribute out
// altogether.
WriteAttribute("value", Tuple.Create(" value=\'", 3626), Tuple.Create("\'", 3644), Tuple.Create(Tuple.Create("", 3634), Tuple.Create<System.Object, System.Int32>(task.Name, 3634), false)
);

WriteLiteral(" />\r\n                            </td>\r\n                            <td>\r\n    " +
"                            ");

            
            #line 98 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                   Write(task.Description);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\'task-description\'");

WriteAttribute("value", Tuple.Create(" value=\'", 3847), Tuple.Create("\'", 3872), Tuple.Create(Tuple.Create("", 3855), Tuple.Create<System.Object, System.Int32>(task.Description, 3855), false)
);

WriteLiteral(" />\r\n                            </td>\r\n                            <td>\r\n");

            
            #line 101 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                   // Owner cell rule: a non-null OwnerSpecialValue wins, so a task
                                   // that has both values shows only the special one. If it is
                                   // null and Owner is null or empty, the cell stays blank and has
                                   // no task-owner input, so the row carries no owner value at
                                   // all.
                                   if (task.OwnerSpecialValue != null)
                                    {

            
            #line default
            #line hidden
            
            #line 103 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                      // Value is read only after the null check above, so it
                                      // cannot throw InvalidOperationException. Languages.GetText
                                      // turns it into display text in the current language.
                                      Write(Languages.GetText(task.OwnerSpecialValue.Value));

            
            #line default
            #line hidden
WriteLiteral("                                    <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\'task-owner\'");

// The hidden value is the special value's ToString() rather than its display text, so the stored
// form does not change with the user's language.
WriteAttribute("value", Tuple.Create(" value=\'", 4214), Tuple.Create("\'", 4262), Tuple.Create(Tuple.Create("", 4222), Tuple.Create<System.Object, System.Int32>(task.OwnerSpecialValue.Value.ToString(), 4222), false)
);

WriteLiteral(" />\r\n");

            
            #line 104 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 107 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                   if (!string.IsNullOrEmpty(task.Owner))
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 109 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                   // Resolves the provider key in task.Owner through MembershipR,
                                   // once for the null test and once for FullName. A key that
                                   // matches no user writes an empty string, but the hidden input
                                   // below still holds the key.
                                   Write(MembershipR.GetUserByUserProviderKey(task.Owner, false, null) == null ? String.Empty : MembershipR.GetUserByUserProviderKey(task.Owner, false, null).FullName);

            
            #line default
            #line hidden
WriteLiteral("                                        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\'task-owner\'");

// The owner hidden input carries the raw provider key from task.Owner, not the full name shown
// beside it.
WriteAttribute("value", Tuple.Create(" value=\'", 4802), Tuple.Create("\'", 4821), Tuple.Create(Tuple.Create("", 4810), Tuple.Create<System.Object, System.Int32>(task.Owner, 4810), false)
);

WriteLiteral(" />\r\n");

            
            #line 110 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                    }

                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n                            <td>\r\n    " +
"                            ");

            
            #line 114 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                   // The folder column shows CategoryName, while its hidden
                                   // task-category input holds CategoryId. The row therefore keeps
                                   // the key as well as the label.
                                   Write(task.CategoryName);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"task-category\"");

WriteAttribute("value", Tuple.Create(" value=\"", 5096), Tuple.Create("\"", 5120), Tuple.Create(Tuple.Create("", 5104), Tuple.Create<System.Object, System.Int32>(task.CategoryId, 5104), false)
);

WriteLiteral(">\r\n                            </td>\r\n                            <td>\r\n");

            
            #line 116 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                   // The assigned cell follows the same three-way rule as the
                                   // owner cell. A special value comes first, then a non-empty
                                   // user key resolved to FullName, and otherwise the cell is
                                   // empty with no task-assigned input.
                                   if (task.AssignedSpecialValue != null)
                                    {

            
            #line default
            #line hidden
            
            #line 118 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                      Write(Languages.GetText(task.AssignedSpecialValue.Value));

            
            #line default
            #line hidden
WriteLiteral("                                    <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\'task-assigned\'");

WriteAttribute("value", Tuple.Create(" value=\'", 5469), Tuple.Create("\'", 5520), Tuple.Create(Tuple.Create("", 5477), Tuple.Create<System.Object, System.Int32>(task.AssignedSpecialValue.Value.ToString(), 5477), false)
);

WriteLiteral(" />\r\n");

            
            #line 119 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 122 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                   if (!string.IsNullOrEmpty(task.Assigned))
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 124 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                   // A key in task.Assigned that MembershipR cannot resolve shows
                                   // as empty text, yet the task-assigned input still receives the
                                   // key itself.
                                   Write(MembershipR.GetUserByUserProviderKey(task.Assigned, false, null) == null ? String.Empty : MembershipR.GetUserByUserProviderKey(task.Assigned, false, null).FullName);

            
            #line default
            #line hidden
WriteLiteral("                                        <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\'task-assigned\'");

WriteAttribute("value", Tuple.Create(" value=\'", 6072), Tuple.Create("\'", 6094), Tuple.Create(Tuple.Create("", 6080), Tuple.Create<System.Object, System.Int32>(task.Assigned, 6080), false)
);

WriteLiteral(" />\r\n");

            
            #line 125 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                    }

                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n                            <td>\r\n        " +
"                        ");

            
            #line 129 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                       // Term appears unchanged both as the visible deadline value
                                       // and in the task-term hidden input.
                                       Write(task.Term);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\'task-term\'");

WriteAttribute("value", Tuple.Create(" value=\'", 6357), Tuple.Create("\'", 6375), Tuple.Create(Tuple.Create("", 6365), Tuple.Create<System.Object, System.Int32>(task.Term, 6365), false)
);

WriteLiteral(" />\r\n                            </td>\r\n                            <td>\r\n    " +
"                            ");

            
            #line 132 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                   Write(task.PriorityName);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                <input");

WriteLiteral(" type=\'hidden\'");

WriteLiteral(" class=\'task-priority-value\'");

// PriorityName is shown while the task-priority-value input keeps task.Priority itself. This
// mirrors the name and id split of the folder column.
WriteAttribute("value", Tuple.Create(" value=\'", 6582), Tuple.Create("\'", 6604), Tuple.Create(Tuple.Create("", 6590), Tuple.Create<System.Object, System.Int32>(task.Priority, 6590), false)
);

WriteLiteral(" />\r\n                            </td>\r\n                            <td");

WriteLiteral(" class=\"center\"");

WriteLiteral(">\r\n                                <a");

// The edit and delete anchors point at javascript:void(0), so clicking them goes nowhere. Any
// action has to come from script bound to the editLink and deleteLink classes. Their tooltips use
// the global Edit and Delete texts.
WriteLiteral(" data-toggle=\'tooltip\'");

WriteAttribute("title", Tuple.Create(" title=\'", 6750), Tuple.Create("\'", 6786), Tuple.Create(Tuple.Create("", 6758), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Edit, 6758), false)
);

WriteLiteral(" href=\'javascript:void(0)\'");

WriteLiteral(" class=\'jqgrid-bootstrap-table-edit editLink\'");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-pencil-square-o fa-lg\"");

WriteLiteral("></i></a>&nbsp;&nbsp;<a");

WriteLiteral(" class=\'deleteLink jqgrid-bootstrap-table-delete\'");

WriteLiteral(" data-toggle=\'tooltip\'");

WriteAttribute("title", Tuple.Create(" title=\'", 6991), Tuple.Create("\'", 7029), Tuple.Create(Tuple.Create("", 6999), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete, 6999), false)
);

WriteLiteral(" href=\'javascript:void(0)\'");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-trash-o fa-lg\"");

WriteLiteral("></i></a>\r\n                            </td>\r\n                        </tr>\r\n");

            
            #line 137 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                    }

            
            #line default
            #line hidden
            
            #line 138 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                }

            
            #line default
            #line hidden
// Closes the tasks table and the section. The closing tags are written whether or not any rows
// were produced.
WriteLiteral("            </tbody>\r\n        </table>\r\n    </div>\r\n</section>\r\n\r\n");

            
            #line 146 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"

// Copies the five state properties, one for each ticket kind, into locals before the script block.
// Each is then serialized into a JavaScript variable with a matching name.
var stateForEndUserTicket = Model.StateForEndUserTicket;
var stateForChange = Model.StateForChange;
var stateForIncident = Model.StateForIncident;
var stateForProblem = Model.StateForProblem;
var stateForServiceRequest = Model.StateForServiceRequest;


            
            #line default
            #line hidden
// Each option object pairs a fixed id with localized text. Html.Raw writes the text without HTML
// encoding because it lands inside a JavaScript string literal rather than in HTML content.
WriteLiteral("<script>\r\n    var ticket_submitter_select2_data_option = { id: \"TICKET_SUBMITTER\", text: \"");

            
            #line 153 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                          Write(Html.Raw(Languages.GetText(TicketActionSpecialValueEnum.TICKET_SUBMITTER)));

            
            #line default
            #line hidden
WriteLiteral("\" };\r\n    var ticket_solver_select2_data_option = { id: \"TICKET_SOLVER\", text: \"");

            
            #line 154 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                                       Write(Html.Raw(Languages.GetText(TicketActionSpecialValueEnum.ObjectCategorySolver)));

            
            #line default
            #line hidden
WriteLiteral("\" };\r\n\r\n    var endUserTicket =");

            
            #line 156 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                      // Json.NET turns each state property into a JavaScript literal that becomes
                      // a page-level variable. For example, a list holding 3 and 5 produces var
                      // endUserTicket =[3,5]; and a null property produces var endUserTicket
                      // =null;.
                      Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(stateForEndUserTicket)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var change =");

            
            #line 157 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                 Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(stateForChange)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var incident =");

            
            #line 158 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                  Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(stateForIncident)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var problem =");

            
            #line 159 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                  Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(stateForProblem)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var serviceRequest =");

            
            #line 160 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                          Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(stateForServiceRequest)));

            
            #line default
            #line hidden
// After document ready, each multi-select receives its model selection. The jQuery val method with
// an array selects every option whose value appears in it. Triggering change lets any widget bound
// to the element redraw to match.
WriteLiteral(";\r\n\r\n    $(document).ready(function () {\r\n\r\n        $(\"#SelectedTicketTypes\")." +
"val(");

            
            #line 163 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
       // SelectedTicketTypes is written as a JSON array. For example, the ids 1 and 4 become [1,4]
       // and select the options with those values. A null list becomes the literal null.
       Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(Model.SelectedTicketTypes)));

            
            #line default
            #line hidden
WriteLiteral(").trigger(\"change\");\r\n        $(\"#SelectedTicketStates\").val(");

            
            #line 164 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
                 // States are restored the same way from SelectedTicketStates. Options whose
                 // values are absent from the array end up unselected.
                 Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(Model.SelectedTicketStates)));

            
            #line default
            #line hidden
WriteLiteral(").trigger(\"change\");\r\n        $(\"#SelectedServices\").val(");

            
            #line 165 "..\..\TaskTemplateSets\_TaskTemplateSet.cshtml"
              // Restores the chosen services by serializing SelectedServices into the val call on
              // the service tree control.
              Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(Model.SelectedServices)));

            
            #line default
            #line hidden
// Sets up select2 on the dialog's priority select with full width and with the search box turned
// off by minimumResultsForSearch: Infinity. The style block that follows keeps the spin buttons of
// number inputs visible in WebKit browsers.
WriteLiteral(").trigger(\"change\");\r\n\r\n        $(\"#DialogTaskPriorityValue\").select2({\r\n      " +
"      minimumResultsForSearch: Infinity,\r\n            width: \'100%\',\r\n            " +
"placeholder: function () {\r\n                $(this).data(\'placeholder\');\r\n    " +
"        }\r\n        });\r\n    });\r\n</script>\r\n\r\n<style>\r\n    input[type=number]::" +
"-webkit-inner-spin-button {\r\n        opacity: 1;\r\n    }\r\n</style>");

        }
    }
}
#pragma warning restore 1591
