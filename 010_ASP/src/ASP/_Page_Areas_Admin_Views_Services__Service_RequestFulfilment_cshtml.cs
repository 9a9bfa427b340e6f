#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Dynamic;
    using System.Net.Http;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Requestor.Domain.Model.Enumerations;
    using RequestorWebMVC;
    using RequestorWebMVC.LibExtensions;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    
    /// <summary>
    /// _Page_Areas_Admin_Views_Services__Service_RequestFulfilment_cshtml
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/Services/_Service_RequestFulfilment.cshtml")]
    public class _Page_Areas_Admin_Views_Services__Service_RequestFulfilment_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.ServiceModel>
    {
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

public _Page_Areas_Admin_Views_Services__Service_RequestFulfilment_cshtml()
{
}


        public override void Execute()
        {
WriteLiteral("\r\n<div class=\"new-help-box right\" style=\"max-width: 50%;\">\r\n    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n    <div class=\"content\">\r\n");

WriteLiteral("        ");

            
            #line 5 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
   Write(LocalResources.Tickets.New.ServiceRequestDescription);

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n");

WriteLiteral("\r\n<div id=\"dialogServiceRequestWorkflow\" class=\"hidden\" title=\"");

            
            #line 8 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                             Write(LocalResources.Services._Service.ServiceRequestManagementWorkflow);

#line default
#line hidden
WriteLiteral("\">\r\n    <div class=\"workflow-diagram\">\r\n");

            
            #line 10 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
   Html.RenderPartial("_Workflow" + TicketTypeEnum.ServiceRequest, new WorkflowServiceRequestModel()
        {
            WfDisableServiceRequestAssignedState = Model.WfDisableServiceRequestAssignedState,
            WfDisableServiceRequestConfirmedState = Model.WfDisableServiceRequestConfirmedState,
            WfDisableServiceRequestCompletedState = Model.WfDisableServiceRequestCompletedState,
            WfDisableServiceRequestTakeFromQueueAction = Model.WfDisableServiceRequestTakeFromQueueAction,
            WfDisableServiceRequestFinishSolutionAction = Model.WfDisableServiceRequestFinishSolutionAction,
            WfDisableServiceRequestPostponeAction = Model.WfDisableServiceRequestPostponeAction,
            WfDoServiceRequestCompleteActionBySubmittersMessage = Model.WfDoServiceRequestCompleteActionBySubmittersMessage,
            WfDoServiceRequestCancelPostponementActionBySubmittersMessage = Model.WfDoServiceRequestCancelPostponementActionBySubmittersMessage,
            WfDisableServiceRequestAcceptedState = Model.WfDisableServiceRequestAcceptedState
        });

#line default
#line hidden
WriteLiteral("\r\n        <div class=\"service-workflow-checkboxes\">\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 27 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.WfDisableServiceRequestAssignedState, new { id = "cbWfDisableServiceRequestAssignedState" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

            
            #line 28 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.LabelFor(m => m.WfDisableServiceRequestAssignedState, new { @for = "cbWfDisableServiceRequestAssignedState" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 31 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.WfDisableServiceRequestTakeFromQueueAction, new { id = "cbWfDisableServiceRequestTakeFromQueueAction" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

            
            #line 32 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.LabelFor(m => m.WfDisableServiceRequestTakeFromQueueAction, new { @for = "cbWfDisableServiceRequestTakeFromQueueAction"}));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 35 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.WfDisableServiceRequestConfirmedState, new { id = "cbWfDisableServiceRequestConfirmedState" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

            
            #line 36 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.LabelFor(m => m.WfDisableServiceRequestConfirmedState, new { @for = "cbWfDisableServiceRequestConfirmedState"}));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 39 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.WfDisableServiceRequestFinishSolutionAction, new { id = "cbWfDisableServiceRequestFinishSolutionAction" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

            
            #line 40 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.LabelFor(m => m.WfDisableServiceRequestFinishSolutionAction, new { @for = "cbWfDisableServiceRequestFinishSolutionAction" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 43 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.WfDisableServiceRequestPostponeAction, new { id = "cbWfDisableServiceRequestPostponeAction" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

            
            #line 44 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.LabelFor(m => m.WfDisableServiceRequestPostponeAction, new { @for = "cbWfDisableServiceRequestPostponeAction" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 47 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.WfDisableServiceRequestCompletedState, new { id = "cbWfDisableServiceRequestCompletedState" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

            
            #line 48 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.LabelFor(m => m.WfDisableServiceRequestCompletedState, new { @for = "cbWfDisableServiceRequestCompletedState" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 51 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.WfDoServiceRequestCompleteActionBySubmittersMessage, new { id = "cbWfDoServiceRequestCompleteActionBySubmittersMessage" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

            
            #line 52 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.LabelFor(m => m.WfDoServiceRequestCompleteActionBySubmittersMessage, new { @for = "cbWfDoServiceRequestCompleteActionBySubmittersMessage" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 55 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.WfDoServiceRequestCancelPostponementActionBySubmittersMessage, new { id = "cbWfDoServiceRequestCancelPostponementActionBySubmittersMessage" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

            
            #line 56 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.LabelFor(m => m.WfDoServiceRequestCancelPostponementActionBySubmittersMessage, new { @for = "cbWfDoServiceRequestCancelPostponementActionBySubmittersMessage" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 59 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.WfDisableServiceRequestAcceptedState, new { id = "cbWfDisableServiceRequestAcceptedState" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

            
            #line 60 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.LabelFor(m => m.WfDisableServiceRequestAcceptedState, new { @for = "cbWfDisableServiceRequestAcceptedState" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<h2><label>");

            
            #line 65 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
      Write(Html.CheckBoxFor(m => m.EnableRequestFulfilment, new { id = "cbEnableRequestFulfilment" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 65 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                      Write(LocalResources.Services._Service.RequestFulfilment);

#line default
#line hidden
WriteLiteral("</label></h2>\r\n\r\n<div id=\"divRequestFulfilment\" class=\"");

            
            #line 67 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                    Write(Model.EnableRequestFulfilment ? "" : "hidden");

#line default
#line hidden
WriteLiteral(" margin-left-bigger\">\r\n\r\n    <div class=\"margin-bottom-big\">\r\n        <a id=\"aServiceRequestWorkflowDialog\" href=\"javascript:void(0);\" class=\"btn btn-secondary btn-lg\"><i class=\"fa fa-sitemap\" aria-hidden=\"true\"></i> ");

            
            #line 70 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                Write(LocalResources.Services._Service.Workflow);

#line default
#line hidden
WriteLiteral("</a>\r\n    </div>\r\n\r\n    <table class=\"plain-form\">\r\n        <tr>\r\n            <th>");

            
            #line 74 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(LocalResources.Services._Service.Managers);

#line default
#line hidden
WriteLiteral("</th>\r\n            <td class=\"actions\"><a id=\"aAddRemoveOperatorsServiceRequestManagers\" href=\"javascript:void(0);\">");

            
            #line 75 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                    Write(LocalResources.Services._Service.AddRemoveOperators);

#line default
#line hidden
WriteLiteral("</a></td>\r\n        </tr>\r\n        <tr>\r\n            <td colspan=\"2\">\r\n                <div class=\"info\">");

            
            #line 79 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                             Write(LocalResources.Services._Service.ServiceRequestManagerInfo);

#line default
#line hidden
WriteLiteral("</div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n\r\n    <div id=\"divServiceRequestManagers\">\r\n        <div id=\"divOperatorsServiceRequestManagers\">\r\n        </div>\r\n        <div class=\"valid-error hidden\">");

            
            #line 86 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                   Write(LocalResources.Services._Service.ManagerRequired);

#line default
#line hidden
WriteLiteral("</div>\r\n    </div>\r\n    <div id=\"dialog-addremoveOperatorsServiceRequestManagers\" title=\"");

            
            #line 88 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                              Write(LocalResources.Services._Service.Managers);

#line default
#line hidden
WriteLiteral("\" class=\"service-dialog hidden\">\r\n");

WriteLiteral("        ");

            
            #line 89 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
   Write(Html.UsersAjaxSelect2For(m => m.OperatorsServiceRequestManagers, Model.OperatorsServiceRequestManagersSelectedList, new { id ="ddlOperatorsServiceRequestManagers", @class = "form-control" }));

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <div class=\"checkboxoptions\">\r\n        <p><strong><abbr title=\"");

            
            #line 93 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                             Write(LocalResources.Services._Service.FirstLineSupportTooltip);

#line default
#line hidden
WriteLiteral("\">");

            
            #line 93 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                         Write(LocalResources.Services._Service.FirstLineSupport);

#line default
#line hidden
WriteLiteral("</abbr></strong> (");

            
            #line 93 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                     Write(LocalResources.Services._Service.Operators);

#line default
#line hidden
WriteLiteral(")</p>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 95 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowSelectSolverBySubmitterForServiceRequests));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 95 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                   Write(Html.LabelFor(m => m.AllowSelectSolverBySubmitterForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 98 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowTakeSolutionForServiceRequests));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 98 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                         Write(Html.LabelFor(m => m.AllowTakeSolutionForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 101 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowDeadlineForServiceRequests, new { @class = "allowDeadline" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 101 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                    Write(Html.LabelFor(m => m.AllowDeadlineForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 104 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowChangeDeadlineForServiceRequests, new { @class = "allowChangeDeadline"}));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 104 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                          Write(Html.LabelFor(m => m.AllowChangeDeadlineForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 107 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowEnterCreationDateForServiceRequests));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 107 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                               Write(Html.LabelFor(m => m.AllowEnterCreationDateForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 110 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowEnterStartSolvingDateForServiceRequests));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 110 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                    Write(Html.LabelFor(m => m.AllowEnterStartSolvingDateForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 113 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowChangeCreationDateTimeForServiceRequests));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 113 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                     Write(Html.LabelFor(m => m.AllowChangeCreationDateTimeForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 116 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowChangeStartSolvingDateTimeForServiceRequests));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 116 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                          Write(Html.LabelFor(m => m.AllowChangeStartSolvingDateTimeForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 119 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowChangeResolutionDateTimeForServiceRequests));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 119 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                         Write(Html.LabelFor(m => m.AllowChangeResolutionDateTimeForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n\r\n    <p><strong>");

            
            #line 123 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
        Write(LocalResources.Services._Service.OperatorsAccessToTickets);

#line default
#line hidden
WriteLiteral("</strong></p>\r\n    <div><label>");

            
            #line 124 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
          Write(Html.RadioButtonFor(m => m.ServiceRequest1stLineSupportLimitedAccess, false, new { id = "rbServiceRequest1stLineSupportLimitedAccessAccessAll" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 124 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                 Write(LocalResources.Services._Service.AllOperatorsHaveAccess);

#line default
#line hidden
WriteLiteral("</label></div>\r\n    <div>\r\n        <div><label>");

            
            #line 126 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
              Write(Html.RadioButtonFor(m => m.ServiceRequest1stLineSupportLimitedAccess, true, new { id = "rbServiceRequest1stLineSupportLimitedAccessAccessListed" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 126 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                       Write(LocalResources.Services._Service.SelectedOperatorsOnly);

#line default
#line hidden
WriteLiteral("</label></div>\r\n\r\n        <div id=\"divServiceRequest1stLineSupportLimitedAccess\" class=\"margin-left-bigger ");
            
            #line 128 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                       Write(!Model.ServiceRequest1stLineSupportLimitedAccess ? "hidden" : "");

#line default
#line hidden
WriteLiteral("\">\r\n            <div class=\"margin-top\">\r\n                <strong>");

            
            #line 130 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                   Write(LocalResources.Services._Service.Solution);

#line default
#line hidden
WriteLiteral("</strong>\r\n                <div class=\"help-block\">\r\n                    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                    ");

            
            #line 133 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
               Write(LocalResources.Services._Service.OperatorsCanHandleTickets);

#line default
#line hidden
WriteLiteral("\r\n                </div>\r\n                <div class=\"service-operator-list\">\r\n                    <i class=\"fa fa-list\" aria-hidden=\"true\"></i>\r\n                    <span>");

            
            #line 137 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                     Write(LocalResources.Services._Service.ListOfOperators);

#line default
#line hidden
WriteLiteral(":</span>\r\n                    <span class=\"actions\" style=\"margin-left: 20px;\">\r\n                        <a id=\"aaddremoveOperatorGroupsServiceRequest\" href=\"javascript:void(0);\">");

            
            #line 139 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                         Write(LocalResources.Services._Service.AddRemoveOperatorGroups);

#line default
#line hidden
WriteLiteral("</a>\r\n                        <a id=\"aaddremoveOperatorsServiceRequest\" href=\"javascript:void(0);\">");

            
            #line 140 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                     Write(LocalResources.Services._Service.AddRemoveOperators);

#line default
#line hidden
WriteLiteral("</a>\r\n                    </span>\r\n                    <div id=\"divServiceRequestOperatorGroupsAndOperators\" class=\"margin-left\"></div>\r\n                </div>\r\n            </div>\r\n            <div class=\"margin-top-big\">\r\n                <strong>");

            
            #line 145 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                   Write(LocalResources.Services._Service.ReadOnly);

#line default
#line hidden
WriteLiteral("</strong>\r\n                <div class=\"help-block\">\r\n                    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                    ");

            
            #line 148 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
               Write(LocalResources.Services._Service.ReadOnlyInfo);

#line default
#line hidden
WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    <div><label>");

            
            #line 151 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                          Write(Html.RadioButtonFor(m => m.ServiceRequestReadOnlyAccessMode, TicketReadOnlyAccessModeEnum.OwnedOnly));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 151 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                   Write(LocalResources.Services._Service.NobodyElse);

#line default
#line hidden
WriteLiteral("</label></div>\r\n                    <div><label>");

            
            #line 152 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                          Write(Html.RadioButtonFor(m => m.ServiceRequestReadOnlyAccessMode, TicketReadOnlyAccessModeEnum.AllUsersProducts));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 152 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                   Write(LocalResources.Services._Service.AllOtherOperators);

#line default
#line hidden
WriteLiteral("</label></div>\r\n                    <div><label>");

            
            #line 153 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                          Write(Html.RadioButtonFor(m => m.ServiceRequestReadOnlyAccessMode, TicketReadOnlyAccessModeEnum.ListedOperatorGroupsOnly));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 153 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                              Write(LocalResources.Services._Service.Listed);

#line default
#line hidden
WriteLiteral("</label></div>\r\n                </div>\r\n                <div id=\"divServiceRequest1stLineSupportLimitedAccessReadOnlyMode\" class=\"service-operator-list margin-left-big ");
            
            #line 155 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                             Write(Model.ServiceRequestReadOnlyAccessMode != TicketReadOnlyAccessModeEnum.ListedOperatorGroupsOnly ? "hidden" : "");

#line default
#line hidden
WriteLiteral("\">\r\n                    <i class=\"fa fa-list\" aria-hidden=\"true\"></i>\r\n                    <span>");

            
            #line 157 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                     Write(LocalResources.Services._Service.ListOfOperators);

#line default
#line hidden
WriteLiteral(":</span>\r\n                    <span class=\"actions\" style=\"margin-left: 20px;\">\r\n                        <a id=\"aAddRemoveOperatorGroupsServiceRequestReadOnlyMode\" href=\"javascript:void(0);\">");

            
            #line 159 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                        Write(LocalResources.Services._Service.AddRemoveOperatorGroups);

#line default
#line hidden
WriteLiteral("</a>\r\n                        <a id=\"aAddRemoveOperatorsServiceRequestReadOnlyMode\" href=\"javascript:void(0);\">");

            
            #line 160 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                    Write(LocalResources.Services._Service.AddRemoveOperators);

#line default
#line hidden
WriteLiteral("</a>\r\n                    </span>\r\n                    <div id=\"divOperatorGroupsAndOperatorsServiceRequestReadOnlyMode\" class=\"margin-left-big\"></div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div class=\"margin-top\">\r\n");

WriteLiteral("        ");

            
            #line 166 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
   Write(Html.CheckBoxFor(m => m.AllowAccessToOtherOperatorsServiceRequests));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 166 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                               Write(Html.LabelFor(m => m.AllowAccessToOtherOperatorsServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <div id=\"dialog-addremoveOperatorGroupsServiceRequest\" title=\"");

            
            #line 169 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                           Write(LocalResources.Services._Service.OperatorGroupsServiceRequestDialogTitle);

#line default
#line hidden
WriteLiteral("\" class=\"service-dialog hidden\">\r\n        <p><i>");

            
            #line 170 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
         Write(LocalResources.Services._Service.OperatorGroupsServiceRequestDialogText);

#line default
#line hidden
WriteLiteral(":</i></p>\r\n");

WriteLiteral("        ");

            
            #line 171 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
   Write(Html.CheckBoxListFor(m => m.OperatorGroupsServiceRequest1stLineSupportSelectedPost,
        m => m.OperatorGroups, c => c.Id, c => c.NameWithIcon, m => m.OperatorGroupsServiceRequestSelected));

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <div id=\"dialog-addremoveOperatorsServiceRequest\" title=\"");

            
            #line 174 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                    Write(LocalResources.Services._Service.Operators);

#line default
#line hidden
WriteLiteral("\" class=\"service-dialog hidden\">\r\n");

WriteLiteral("        ");

            
            #line 175 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
   Write(Html.UsersAjaxSelect2For(m => m.OperatorsServiceRequest, Model.OperatorsServiceRequestSelectedList, new { id = "ddlOperatorsServiceRequest", @class = "form-control" }));

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <div id=\"dialog-addremoveOperatorGroupsServiceRequestReadOnlyMode\" title=\"");

            
            #line 178 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                           Write(LocalResources.Services._Service.OperatorGroupsReadOnlyModeTitle);

#line default
#line hidden
WriteLiteral("\" class=\"service-dialog hidden\">\r\n        <p><i>");

            
            #line 179 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
         Write(LocalResources.Services._Service.OperatorGroupsServiceRequestDialogText);

#line default
#line hidden
WriteLiteral(":</i></p>\r\n");

WriteLiteral("        ");

            
            #line 180 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
   Write(Html.CheckBoxListFor(m => m.OperatorGroupsServiceRequestReadOnlyModeSelectedPost,
            m => m.OperatorGroups, c => c.Id, c => c.NameWithIcon, m => m.OperatorGroupsServiceRequestReadOnlyModeSelected));

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <div id=\"dialog-addremoveOperatorsServiceRequestReadOnlyMode\" title=\"");

            
            #line 183 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                           Write(LocalResources.Services._Service.OperatorsReadOnlyModeTitle);

#line default
#line hidden
WriteLiteral("\" class=\"service-dialog hidden\">\r\n");

WriteLiteral("        ");

            
            #line 184 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
   Write(Html.UsersAjaxSelect2For(m => m.OperatorsServiceRequestReadOnlyMode, Model.OperatorsServiceRequestReadOnlyModeSelectedList, new { id = "ddlOperatorsServiceRequestReadOnlyMode", @class = "form-control" }));

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <hr />\r\n\r\n    <div>\r\n        <p><strong><abbr title=\"");

            
            #line 189 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                             Write(LocalResources.Services._Service.SecondLineSupportTooltip);

#line default
#line hidden
WriteLiteral("\">");

            
            #line 189 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                          Write(LocalResources.Services._Service.SecondLineSupport);

#line default
#line hidden
WriteLiteral("</abbr></strong> (");

            
            #line 189 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                       Write(LocalResources.Services._Service.Specialists);

#line default
#line hidden
WriteLiteral(")</p>\r\n        <p>\r\n            <div>\r\n");

WriteLiteral("                ");

            
            #line 192 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.ServiceRequestEnableEscalation, new { id = "cbServiceRequestEnableEscalation" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 192 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                  Write(Html.LabelFor(m => m.ServiceRequestEnableEscalation, new { @class = "checkbox", @for = "cbServiceRequestEnableEscalation" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div");

WriteAttribute("class", Tuple.Create(" class=\"", 15403), Tuple.Create("\"", 15502)
            
            #line 194 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
, Tuple.Create(Tuple.Create("", 15411), Tuple.Create<System.Object, System.Int32>("serviceRequest-second-line-support"
            
            #line default
            #line hidden
, 15411), false)
            
            #line 194 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                              , Tuple.Create(Tuple.Create(" ", 15445), Tuple.Create<System.Object, System.Int32>(!Model.ServiceRequestEnableEscalation ? "hidden" : ""
            
            #line default
            #line hidden
, 15446), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 195 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.ServiceRequestSpecialistCanControlWorkflow, new { id = "cbServiceRequestSpecialistCanControlWorkflow" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 195 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                            Write(Html.LabelFor(m => m.ServiceRequestSpecialistCanControlWorkflow, new { @class = "checkbox", @for = "cbServiceRequestSpecialistCanControlWorkflow" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n            <div");

WriteAttribute("class", Tuple.Create(" class=\"", 15839), Tuple.Create("\"", 15938)
            
            #line 197 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
, Tuple.Create(Tuple.Create("", 15847), Tuple.Create<System.Object, System.Int32>("serviceRequest-second-line-support"
            
            #line default
            #line hidden
, 15847), false)
            
            #line 197 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                              , Tuple.Create(Tuple.Create(" ", 15881), Tuple.Create<System.Object, System.Int32>(!Model.ServiceRequestEnableEscalation ? "hidden" : ""
            
            #line default
            #line hidden
, 15882), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 198 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
           Write(Html.CheckBoxFor(m => m.ServiceRequestSpecialistCanAddInternalMessagesOnly, new { id = "cbServiceRequestSpecialistCanAddInternalMessagesOnly" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 198 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                         Write(Html.LabelFor(m => m.ServiceRequestSpecialistCanAddInternalMessagesOnly, new { @class = "checkbox", @for = "cbServiceRequestSpecialistCanAddInternalMessagesOnly" }));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n        </p>\r\n    </div>\r\n\r\n    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 16327), Tuple.Create("\"", 16426)
            
            #line 203 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
, Tuple.Create(Tuple.Create("", 16335), Tuple.Create<System.Object, System.Int32>("serviceRequest-second-line-support"
            
            #line default
            #line hidden
, 16335), false)
            
            #line 203 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                              , Tuple.Create(Tuple.Create(" ", 16369), Tuple.Create<System.Object, System.Int32>(!Model.ServiceRequestEnableEscalation ? "hidden" : ""
            
            #line default
            #line hidden
, 16370), false)
);

WriteLiteral(">\r\n        <p><strong>");

            
            #line 204 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
        Write(LocalResources.Services._Service.SpecialistsAccessToTickets);

#line default
#line hidden
WriteLiteral("</strong></p>\r\n        <div><label>");

            
            #line 205 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
          Write(Html.RadioButtonFor(m => m.ServiceRequest2ndLineSupportLimitedAccess, false, new { id = "rbServiceRequest2ndLineSupportLimitedAccessAll" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 205 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                 Write(LocalResources.Services._Service.AllOperatorsCanBeSpecialist);

#line default
#line hidden
WriteLiteral("</label></div>\r\n        <div>\r\n            <div><label>");

            
            #line 207 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                  Write(Html.RadioButtonFor(m => m.ServiceRequest2ndLineSupportLimitedAccess, true, new { id = "rbServiceRequest2ndLineSupportLimitedAccessListed" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 207 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                           Write(LocalResources.Services._Service.SelectedOperatorsOnly);

#line default
#line hidden
WriteLiteral("</label></div>\r\n            <div id=\"divServiceRequest2ndLineSupportLimitedAccess\" class=\"margin-left-bigger ");
            
            #line 208 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                           Write(!Model.ServiceRequest2ndLineSupportLimitedAccess ? "hidden" : "");

#line default
#line hidden
WriteLiteral("\">\r\n                <div class=\"margin-top\">\r\n                    <div class=\"service-operator-list\">\r\n                        <i class=\"fa fa-list\" aria-hidden=\"true\"></i>\r\n                        <span>");

            
            #line 212 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                         Write(LocalResources.Services._Service.ListOfSpecialists);

#line default
#line hidden
WriteLiteral(":</span>\r\n                        <span class=\"actions\" style=\"margin-left: 20px;\">\r\n                            <a id=\"aAddRemoveOperatorGroupsServiceRequest2ndLineSupport\" href=\"javascript:void(0);\">");

            
            #line 214 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                      Write(LocalResources.Services._Service.AddRemoveOperatorGroups);

#line default
#line hidden
WriteLiteral("</a>\r\n                            <a id=\"aAddRemoveOperatorsServiceRequest2ndLineSupport\" href=\"javascript:void(0);\">");

            
            #line 215 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                   Write(LocalResources.Services._Service.AddRemoveOperators);

#line default
#line hidden
WriteLiteral("</a>\r\n                        </span>\r\n                        <div id=\"divOperatorGroupsAndOperatorsServiceRequest2ndLineSupport\" class=\"margin-left\"></div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n\r\n    <div id=\"dialog-addremoveOperatorGroupsServiceRequest2ndLineSupport\" title=\"");

            
            #line 223 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                         Write(LocalResources.Services._Service.OperatorGroupsServiceRequest2ndLineSupportDialogTitle);

#line default
#line hidden
WriteLiteral("\" class=\"service-dialog hidden\">\r\n        <p><i>");

            
            #line 224 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
         Write(LocalResources.Services._Service.OperatorGroupsServiceRequest2ndLineSupportDialogText);

#line default
#line hidden
WriteLiteral(":</i></p>\r\n");

WriteLiteral("        ");

            
            #line 225 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
   Write(Html.CheckBoxListFor(m => m.OperatorGroupsServiceRequest2ndLineSupportSelectedPost,
        m => m.OperatorGroups, c => c.Id, c => c.NameWithIcon, m => m.OperatorGroupsServiceRequest2ndLineSupportSelected));

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <div id=\"dialog-addremoveOperatorsServiceRequest2ndLineSupport\" title=\"");

            
            #line 228 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                     Write(LocalResources.Services._Service.OperatorsDialog2ndLineSupportTitle);

#line default
#line hidden
WriteLiteral("\" class=\"service-dialog hidden\">\r\n");

WriteLiteral("        ");

            
            #line 229 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
   Write(Html.UsersAjaxSelect2For(m => m.OperatorsServiceRequest2ndLineSupport, Model.OperatorsServiceRequest2ndLineSupportSelectedList, new { id = "ddlOperatorsServiceRequest2ndLineSupport", @class = "form-control" }));

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <div class=\"margin-top-big\"></div>\r\n    <hr />\r\n\r\n    <div class=\"checkboxoptions\">\r\n        <p><strong>");

            
            #line 236 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
        Write(LocalResources.Services._Service.Options);

#line default
#line hidden
WriteLiteral("</strong></p>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 238 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.ServiceRequestEnableCancellation));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 238 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                   Write(Html.LabelFor(m => m.ServiceRequestEnableCancellation, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 241 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.EnableInventoryForServiceRequests, new { @class = "cb-enable-inventory" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 241 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                       Write(Html.LabelFor(m => m.EnableInventoryForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("<label");

WriteAttribute("class", Tuple.Create(" class=\"", 19823), Tuple.Create("\"", 19908)
            
            #line 241 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                                  , Tuple.Create(Tuple.Create("", 19831), Tuple.Create<System.Object, System.Int32>("label-for-radio"
            
            #line default
            #line hidden
, 19831), false)
            
            #line 241 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                                                  , Tuple.Create(Tuple.Create(" ", 19846), Tuple.Create<System.Object, System.Int32>(!Model.EnableInventoryForServiceRequests ? "disabled" : ""
            
            #line default
            #line hidden
, 19847), false)
);

WriteLiteral(">, ");

            
            #line 241 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                       Write(LocalResources.Services._Service.youCanSelect);

#line default
#line hidden
WriteLiteral("</label>\r\n            <label");

WriteAttribute("class", Tuple.Create(" class=\"", 19986), Tuple.Create("\"", 20071)
            
            #line 242 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                           , Tuple.Create(Tuple.Create("", 19994), Tuple.Create<System.Object, System.Int32>("label-for-radio"
            
            #line default
            #line hidden
, 19994), false)
            
            #line 242 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                         , Tuple.Create(Tuple.Create(" ", 20009), Tuple.Create<System.Object, System.Int32>(!Model.EnableInventoryForServiceRequests ? "disabled" : ""
            
            #line default
            #line hidden
, 20010), false)
);

WriteLiteral(">");

            
            #line 242 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                  Write(Html.RadioButtonFor(m => m.InventoryMultipleSelectionForServiceRequests, false, !Model.EnableInventoryForServiceRequests ? new { disabled = "disabled" } : null));

#line default
#line hidden

            
            #line 242 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                                                                                                       Write(LocalResources.Services._Service.oneItem);

#line default
#line hidden
WriteLiteral("</label>\r\n            <label");

WriteAttribute("class", Tuple.Create(" class=\"", 20303), Tuple.Create("\"", 20388)
            
            #line 243 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                           , Tuple.Create(Tuple.Create("", 20311), Tuple.Create<System.Object, System.Int32>("label-for-radio"
            
            #line default
            #line hidden
, 20311), false)
            
            #line 243 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                         , Tuple.Create(Tuple.Create(" ", 20326), Tuple.Create<System.Object, System.Int32>(!Model.EnableInventoryForServiceRequests ? "disabled" : ""
            
            #line default
            #line hidden
, 20327), false)
);

WriteLiteral(">");

            
            #line 243 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                  Write(Html.RadioButtonFor(m => m.InventoryMultipleSelectionForServiceRequests, true, !Model.EnableInventoryForServiceRequests ? new { disabled = "disabled" } : null));

#line default
#line hidden

            
            #line 243 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                                                                                                       Write(LocalResources.Services._Service.moreItems);

#line default
#line hidden
WriteLiteral(",</label>\r\n            <label");

WriteAttribute("class", Tuple.Create(" class=\"", 20622), Tuple.Create("\"", 20707)
            
            #line 244 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                           , Tuple.Create(Tuple.Create("", 20630), Tuple.Create<System.Object, System.Int32>("label-for-radio"
            
            #line default
            #line hidden
, 20630), false)
            
            #line 244 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                         , Tuple.Create(Tuple.Create(" ", 20645), Tuple.Create<System.Object, System.Int32>(!Model.EnableInventoryForServiceRequests ? "disabled" : ""
            
            #line default
            #line hidden
, 20646), false)
);

WriteLiteral(">");

            
            #line 244 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                  Write(LocalResources.Services._Service.defaultCategory);

#line default
#line hidden
WriteLiteral(" ");

            
            #line 244 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                          Write(Html.DropDownListFor(m => m.InventoryDefaultCategoryIdForServiceRequests, Model.InventoryCategories, !Model.EnableInventoryForServiceRequests ? new { disabled = "disabled" } : null));

#line default
#line hidden
WriteLiteral(",</label>\r\n            <label");

WriteAttribute("class", Tuple.Create(" class=\"", 20970), Tuple.Create("\"", 21055)
            
            #line 245 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                           , Tuple.Create(Tuple.Create("", 20978), Tuple.Create<System.Object, System.Int32>("label-for-radio"
            
            #line default
            #line hidden
, 20978), false)
            
            #line 245 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                         , Tuple.Create(Tuple.Create(" ", 20993), Tuple.Create<System.Object, System.Int32>(!Model.EnableInventoryForServiceRequests ? "disabled" : ""
            
            #line default
            #line hidden
, 20994), false)
);

WriteLiteral(">");

            
            #line 245 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                  Write(Html.CheckBoxFor(m => m.InventoryRequiredForServiceRequests, !Model.EnableInventoryForServiceRequests ? new { disabled = "disabled" } : null));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 245 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                                                                           Write(Html.LabelFor(m => m.InventoryRequiredForServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("</label>\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 248 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowReactivateServiceRequests, new { @class = "cb-allow-reactivate" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 248 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                              Write(Html.LabelFor(m => m.AllowReactivateServiceRequests, new { @class = "checkbox" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 249 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.TextBoxFor(m => m.AllowReactivateServiceRequestsDays, !Model.AllowReactivateServiceRequests ? (object)new { @class = "spinner spinner-days input-text radius", @maxlength = "4", @size = "4", disabled = "disabled" } : new { @class = "spinner spinner-days input-text radius", @maxlength = "4", @size = "4" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 249 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                                                                                                                                                                                               Write(LocalResources.Services._Service.daysReactivation);

#line default
#line hidden
WriteLiteral(",\r\n");

WriteLiteral("            ");

            
            #line 250 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
       Write(Html.DisplayNameFor(m => m.ReactivationTypeBySubmitterServiceRequests));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 250 "C:\Users\developer\Documents\source\repos\Requestor\RequestorWebMVC\Areas\Admin\Views\Services\_Service_RequestFulfilment.cshtml"
                                                                                   Write(Html.EnumDropDownListFor(m => m.ReactivationTypeBySubmitterServiceRequests));

#line default
#line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n\r\n</div>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
