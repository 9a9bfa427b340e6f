#pragma warning disable 1591

namespace ASP {
    using RequestorWebMVC;
    #line 2 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 3 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
    
    #line default
    #line hidden
    
    #line 4 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    
    #line 5 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 6 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
    
    #line default
    #line hidden
    
    #line 7 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 8 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 9 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    
    #line 10 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 11 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    using Requestor;
    using Requestor.Application.Core.Tickets;
    using Requestor.Domain.Model.Enumerations;
    using RequestorWebMVC.Models.Extensions;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_WorkflowActions.cshtml")]
    public class _Page_Views_Tickets__TicketView_WorkflowActions_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel> {
        public _Page_Views_Tickets__TicketView_WorkflowActions_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
            
            #line default
            #line hidden
WriteLiteral("\r\n");


WriteLiteral("\r\n         \r\n                          \r\n\r\n");



            
            #line 7 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                          

            
            #line default
            #line hidden
WriteLiteral(@"
        <div id=""dialog-ticketState""");

WriteAttribute("title", Tuple.Create(" title=\"", 478), Tuple.Create("\"", 522)
            
            #line 9 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
            , Tuple.Create(Tuple.Create("", 486), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Localization.Languages.GetText(Model.TicketType)
            
            #line default
            #line hidden
, 486), false)
);

WriteLiteral(" class=\"hidden\">\r\n            <div id=\"workflow-diagram\" style=\"min-width: 730px; min-h" +
"eight: 530px;\">\r\n            </div>\r\n        </div>\r\n\r\n        <script language=" +
"\"javascript\">\r\n            $(document).ready(function () {\r\n                $(\'#a" +
"TicketState\').click(function () {\r\n                    $(\"#workflow-diagram\").h" +
"tml(Localization_LoadingPleaseWait);\r\n                    $(\"#dialog-ticketState" +
"\").dialog(\'open\');\r\n                    $(\"#workflow-diagram\").load(\'");


            
            #line 24 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                         Write(Url.Action("GetTicketWorkflowSVG", "Tickets", new { id = Model.TicketViewResult.ticket.Id }));

            
            #line default
            #line hidden
WriteLiteral("\');\r\n                });\r\n            });\r\n        </script>\r\n\r\n");


            
            #line 29 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
         if (Model.AvailableSteps.Count > 0 || Model.canCancelTicket) {

            
            #line default
            #line hidden
WriteLiteral("        <div id=\"ticket-actions\">\r\n");


WriteLiteral("            ");


            
            #line 32 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
       Write(Html.HiddenFor(m => m.HiddenResolutionInDialog, new { id = "hiddenResolutionInDialog" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 33 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
             foreach (var availableStep in Model.AvailableSteps) {
                string icon = "";
                if (availableStep.Action == TicketActionEnum.CallbackManager1StLine || availableStep.Action == TicketActionEnum.CallbackRequester) {
                    icon = "fa fa-arrow-circle-o-right";
                } else if (availableStep.Action == TicketActionEnum.Process1stLineManager1StLine || availableStep.Action == TicketActionEnum.AddSolutionRequester) {
                    icon = "fa fa-arrow-circle-right";
                } else if (availableStep.Action == TicketActionEnum.ResolutionManager1StLine || availableStep.Action == TicketActionEnum.ResolutionRequester) {
                    icon = "fa fa-check";
                } else if (availableStep.Action == TicketActionEnum.ResolutionSolver1stLine || availableStep.Action == TicketActionEnum.ResolutionRequester2ndLine) {
                    icon = "fa fa-check";
                } else if (availableStep.Action == TicketActionEnum.ResolutionSolver2ndLine || availableStep.Action == TicketActionEnum.ResolutionManager2ndLine) {
                    icon = "fa fa-check";
                } else if (availableStep.Action == TicketActionEnum.CloseCreator || availableStep.Action == TicketActionEnum.CloseZendesk) {
                    icon = "fa fa-check";
                } else if (availableStep.Action == TicketActionEnum.CloseSupplierReturningClose || availableStep.Action == TicketActionEnum.CloseSupplierReturningCloseInternal) {
                    icon = "fa fa-check";
                } else if (availableStep.Action == TicketActionEnum.SupplierShipping || availableStep.Action == TicketActionEnum.SupplierShippingOver) {
                    icon = "fa fa-times";
                } else if (availableStep.Action == TicketActionEnum.Resume || availableStep.Action == TicketActionEnum.ResumeInternal) {
                    icon = "fa fa-play";
                } else if (availableStep.Action == TicketActionEnum.ProcessRequester2ndLine || availableStep.Action == TicketActionEnum.ProcessManager2ndLine) {
                    icon = "fa fa-play";
                } else if (availableStep.Action == TicketActionEnum.Continuation2ndLine || availableStep.Action == TicketActionEnum.Continuation2ndLineInternal) {
                    icon = "fa fa-play";
                } else if (availableStep.Action == TicketActionEnum.CloseManager1StLine || availableStep.Action == TicketActionEnum.CloseManager1StLineInternal) {
                    icon = "fa fa-sign-out fa-rotate-270";
                } else if (availableStep.Action == TicketActionEnum.TakeOverManager || availableStep.Action == TicketActionEnum.TakeOverSolver || availableStep.Action == TicketActionEnum.TakeOverZendeskManager || availableStep.Action == TicketActionEnum.TakeOverZendeskSolver) {
                    icon = "fa fa-user-plus";
                } else if (availableStep.Action == TicketActionEnum.Cancel || availableStep.Action == TicketActionEnum.CancelInternal || availableStep.Action == TicketActionEnum.CancelInternalManager || availableStep.Action == TicketActionEnum.CancelZendesk2ndLine) {
                    icon = "fa fa-times-circle";
                } else if (availableStep.Action == TicketActionEnum.ReOpen || availableStep.Action == TicketActionEnum.ReOpenInternal || availableStep.Action == TicketActionEnum.ReOpenInternal2ndLine || availableStep.Action == TicketActionEnum.ReOpenZendesk2ndLine) {
                    icon = "fa fa-recycle";
                } else if (availableStep.Action == TicketActionEnum.CloseSolver1stLine || availableStep.Action == TicketActionEnum.CloseSolver1stLineInternal) {
                    icon = "fa fa-check";
                } else if (availableStep.Action == TicketActionEnum.ProcessSolver1stLine || availableStep.Action == TicketActionEnum.ProcessSolver1stLineInternal) {
                    icon = "fa fa-times";
                } else if (availableStep.Action == TicketActionEnum.AssignITIncident) {
                    icon = "fa fa-times-circle";
                } else if (availableStep.Action == TicketActionEnum.AssignAndConvertToIncident) {
                    icon = "image-incident";
                } else if (availableStep.Action == TicketActionEnum.AssignAndConvertToRequest) {
                    icon = "image-service-request";
                }

                if (RequestorWebMVC.Models.TicketViewModel.ActionsPostpone.Contains(availableStep.Action)) {
                   
            
            #line default
            #line hidden
WriteLiteral("                        <div class=\"btn-group\">\r\n                            <button" +
" type=\"button\"");

WriteAttribute("class", Tuple.Create(" class=\"", 5663), Tuple.Create("\"", 5733)
, Tuple.Create(Tuple.Create("", 5671), Tuple.Create("workflow-action-", 5671), true)
, Tuple.Create(Tuple.Create("", 5687), Tuple.Create<System.Object, System.Int32>(availableStep.Action.ToString()
            
            #line 66 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
, 5687), false)
, Tuple.Create(Tuple.Create(" ", 5710), Tuple.Create("btn", 5711), true)
, Tuple.Create(Tuple.Create(" ", 5714), Tuple.Create("btn-inverse", 5715), true)
, Tuple.Create(Tuple.Create(" ", 5726), Tuple.Create("btn-sm", 5727), true)
);

WriteLiteral("><i");

WriteAttribute("class", Tuple.Create(" class=\"", 5737), Tuple.Create("\"", 5797)
            
            #line 66 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
, Tuple.Create(Tuple.Create("", 5745), Tuple.Create<System.Object, System.Int32>((!string.IsNullOrEmpty(icon) ? icon : "")
            
            #line default
            #line hidden
, 5745), false)
);

WriteLiteral("></i> <span>");


            
            #line 66 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                                                                                                                                                 Write(Requestor.Application.Core.Localization.Languages.GetText(availableStep.Action));

            
            #line default
            #line hidden
WriteLiteral("</span></button>\r\n                            " +
"<button type=\"button\" id=\"postpone-options\" class=\"btn btn-sm btn-inverse drop" +
"down-toggle\" data-toggle=\"dropdown\" aria-haspopup=\"true\" aria-expanded=\"false\">\r" +
"\n                                <span class=\"caret\"></span>\r\n                   " +
"             <span class=\"sr-only\">Toggle Dropdown</span>\r\n                     " +
"       </button>\r\n                            <ul class=\"dropdown-menu dropdow" +
"n-menu-right\">\r\n                                <li><a href=\"javascript:void(0)" +
"\" class=\"js-postpone js-later\" data-time=\"\" data-date=\"\"><i class=\"fa fa-fw fa" +
"-clock-o\" aria-hidden=\"true\"></i> ");


            
            #line 71 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                                                   Write(LocalResources.Tickets._TicketView.PostponeTo);

            
            #line default
            #line hidden
WriteLiteral(" <span class=\"link js-postpone-time-later\" onclick=\"openPostponeAddHours" +
"Dialog(event, this, false)\"></span></a></li>\r\n                             " +
"   <li><a href=\"javascript:void(0)\" class=\"js-postpone js-tomorrow\" data-time=\"" +
"\" data-date=\"");


            
            #line 72 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                        Write(Model.PostponeForTomorrow.ToShortDateString());

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fa fa-fw fa-coffee\" aria-hidden=\"true\"></i> ");


            
            #line 72 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                                                                                                                 Write(LocalResources.Tickets._TicketView.PostponeToTomorrow);

            
            #line default
            #line hidden
WriteLiteral(" ");


            
            #line 72 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                                                                                                                                                                                                           Write(Model.PostponeForTomorrow.ToString("ddd"));

            
            #line default
            #line hidden
WriteLiteral(" <span class=\"link js-postpone-tomorrow-time\" onclick=\"openPostponeTomorrow" +
"TimeDialog(event, this, false)\"></span></a></li>\r\n                             " +
"   <li><a href=\"javascript:void(0)\" class=\"js-postpone\" data-time=\"\" data-date=\"");


            
            #line 73 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                           Write(Model.PostponeForNextMonday.ToShortDateString());

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fa fa-fw fa-suitcase\" aria-hidden=\"true\"></i> ");


            
            #line 73 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                                                                                                                 Write(LocalResources.Tickets._TicketView.PostponeToNextWeek);

            
            #line default
            #line hidden
WriteLiteral(" <span class=\"link js-postpone-time\" onclick=\"openPostponeNextWeekTimeDialog" +
"(event, this, false)\"></span></a></li>\r\n                                <li><" +
"a href=\"javascript:void(0)\" class=\"js-set-time-postpone\"><i class=\"fa fa-fw fa-" +
"calendar-o\" aria-hidden=\"true\"></i> ");


            
            #line 74 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                                                                                                                                        Write(LocalResources.Tickets._TicketView.ChooseDateAndTime);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                                <li class=\"divider\"></li>\r\n           " +
"                     <li>\r\n                                    <label class=\"" +
"dropdown-menu-item checkbox\">\r\n                                        <input " +
"type=\"checkbox\" id=\"setReminderWorkflow\">\r\n");


WriteLiteral("                                        ");


            
            #line 79 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                   Write(LocalResources.Tickets._TicketView.RemindTheTicket);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </label>\r\n                         " +
"       </li>\r\n                            </ul>\r\n                        " +
"</div>\r\n");


            
            #line 83 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                } else {

            
            #line default
            #line hidden
WriteLiteral("                        <a href=\"javascript:void(0);\"");

WriteAttribute("class", Tuple.Create(" class=\"", 8323), Tuple.Create("\"", 8393)
, Tuple.Create(Tuple.Create("", 8331), Tuple.Create("workflow-action-", 8331), true)
, Tuple.Create(Tuple.Create("", 8347), Tuple.Create<System.Object, System.Int32>(availableStep.Action.ToString()
            
            #line 85 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
, 8347), false)
, Tuple.Create(Tuple.Create(" ", 8370), Tuple.Create("btn", 8371), true)
, Tuple.Create(Tuple.Create(" ", 8374), Tuple.Create("btn-inverse", 8375), true)
, Tuple.Create(Tuple.Create(" ", 8386), Tuple.Create("btn-sm", 8387), true)
);

WriteLiteral("><i");

WriteAttribute("class", Tuple.Create(" class=\"", 8397), Tuple.Create("\"", 8457)
            
            #line 85 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
, Tuple.Create(Tuple.Create("", 8405), Tuple.Create<System.Object, System.Int32>((!string.IsNullOrEmpty(icon) ? icon : "")
            
            #line default
            #line hidden
, 8405), false)
);

WriteLiteral("></i> <span>");


            
            #line 85 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                                                                                                                                Write(Requestor.Application.Core.Localization.Languages.GetText(availableStep.Action));

            
            #line default
            #line hidden
WriteLiteral("</span></a>\r\n");


            
            #line 86 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                    }
                    if (availableStep.Action == TicketActionEnum.TakeOverManager || availableStep.Action == TicketActionEnum.TakeOverSolver) {

            
            #line default
            #line hidden
WriteLiteral("                        <div id=\"dialog-action-");


            
            #line 88 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 8763), Tuple.Create("\"", 8802)
            
            #line 88 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                           , Tuple.Create(Tuple.Create("", 8771), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Localization.Languages.GetText(availableStep.Action)
            
            #line default
            #line hidden
, 8771), false)
);

WriteLiteral(" class=\"hidden\">\r\n");


WriteLiteral("                            ");


            
            #line 89 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                       Write(Html.DropDownListFor(m => m.ServiceIncident1stLineSolverKey, new SelectList(Model.ServiceIncident1stLineSolvers, "Key", "Value"),
                            new { id = "ddlServiceIncident1stLineSolverKey", @class = "full-width", style = "width: 450px;", placeholder = LocalResources.Tickets._TicketView.SelectOperator }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");


            
            #line 92 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                   Write(Html.HiddenFor(m => m.HiddenServiceIncident1stLineSolverKey, new { id = "hiddenServiceIncident1stLineSolverKey" }));

            
            #line default
            #line hidden
WriteLiteral("                        <script type=\"text/javascript\">\r\n\t     " +
"                       $(function () {\r\n                                    " +
"$(\"#ddlServiceIncident1stLineSolverKey\").select2({\r\n                         " +
"               width: \'resolve\',\r\n                                        pl" +
"aceholder: function () {\r\n                                            $(this)" +
".data(\'placeholder\');\r\n                                        },\r\n          " +
"                              escapeMarkup: function (markup) { return markup" +
"; },\r\n                                        templateResult: formatUsersForSe" +
"lect2AjaxElement, //protoze je seznam predem nahraty\r\n                        " +
"                templateSelection: formatUsersForSelect2AjaxElement,\r\n       " +
"                             });\r\n                                   \r\n      " +
"                              LoadServiceOperators($(\'#ddlServiceIncident1stLin" +
"eSolverKey\'), ");


            
            #line 110 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                Write(Model.TicketViewResult.ticket.Service.Id);

            
            #line default
            #line hidden
WriteLiteral(", \'");


            
            #line 110 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                                               Write(TicketTypeEnum.Incident.ToString());

            
            #line default
            #line hidden
WriteLiteral("\', 1, null, false); //init\r\n\r\n\t                                $(\"#dialog-action-");


            
            #line 112 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@""").dialog({
	                                    autoOpen: false,
	                                    resizable: false,
                                        width: ""auto"",
	                                    height: ""auto"",
	                                    modal: true,
	                                    buttons: {
                                            """);


            
            #line 119 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                     Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                                if ($(\'#ddlService" +
"Incident1stLineSolverKey\').val() != \"\") {\r\n                                          " +
"          $(this).dialog(\"close\");\r\n                                            " +
"        $(\'#hiddenActionWorkflow\').val(\'");


            
            #line 123 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                     Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"');
                                                    $('#hiddenServiceIncident1stLineSolverKey').val($('#ddlServiceIncident1stLineSolverKey').val())
                                                    $(""#ticketViewForm"").submit();
                                                }
	                                        },
	                                        """);


            
            #line 128 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
	                                            $(this).dialog(""close"");
	                                        }
	                                    }
	                                });

	                                $("".workflow-action-");


            
            #line 134 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                             Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").click(function () {\r\n\t                                    $(\"#dialog-action-");


            
            #line 135 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                 Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").dialog(\"open\");\r\n\t                                });\r\n\t                   " +
"         });\r\n                        </script>\r\n");


            
            #line 138 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                    }
                    else if (availableStep.Action == TicketActionEnum.Escalate2ndLine || availableStep.Action == TicketActionEnum.Escalate2ndLineInternal) {

            
            #line default
            #line hidden
WriteLiteral("                        <div id=\"dialog-action-");


            
            #line 140 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 12328), Tuple.Create("\"", 12367)
            
            #line 140 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                           , Tuple.Create(Tuple.Create("", 12336), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Localization.Languages.GetText(availableStep.Action)
            
            #line default
            #line hidden
, 12336), false)
);

WriteLiteral(" class=\"hidden\">\r\n");


WriteLiteral("                            ");


            
            #line 141 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                       Write(Html.DropDownListFor(m => m.Service2ndLineSolverKey, new SelectList(Model.Service2ndLineSolvers, "Key", "Value"),
                            new { id = "ddlService2ndLineSolverKey", @class = "full-width", style = "width: 450px;" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");


            
            #line 144 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                   Write(Html.HiddenFor(m => m.HiddenService2ndLineSolverKey, new { id = "hiddenService2ndLineSolverKey" }));

            
            #line default
            #line hidden
WriteLiteral("                        <script type=\"text/javascript\">\r\n\t     " +
"                       $(function () {\r\n\t                                var d" +
"dlService2ndLineSolverKey = $(\'#ddlService2ndLineSolverKey\');\r\n\r\n              " +
"                      $(\"#ddlService2ndLineSolverKey\").select2({\r\n             " +
"                           width: \'resolve\',\r\n                               " +
"         placeholder: function () {\r\n                                         " +
"   $(this).data(\'placeholder\');\r\n                                        },\r\n  " +
"                                      escapeMarkup: function (markup) { return " +
"markup; },\r\n                                        templateResult: formatUser" +
"sForSelect2AjaxElement, //protoze je seznam predem nahraty\r\n                    " +
"                    templateSelection: formatUsersForSelect2AjaxElement,\r\n     " +
"                               });\r\n\r\n                                    Lo" +
"adServiceOperators(ddlService2ndLineSolverKey, ");


            
            #line 166 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                Write(Model.TicketViewResult.ticket.Service.Id);

            
            #line default
            #line hidden
WriteLiteral(", \'");


            
            #line 166 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                   Write(Model.TicketViewResult.ticket.TicketType.ToString());

            
            #line default
            #line hidden
WriteLiteral("\', 2, null, true); //init\r\n\r\n\t                                $(\"#dialog-action-");


            
            #line 168 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@""").dialog({
	                                    autoOpen: false,
	                                    resizable: false,
	                                    height: ""auto"",
                                        width: ""auto"",
	                                    modal: true,
	                                    buttons: {
	                                        """);


            
            #line 175 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n\t                                            $(this).dialog(\"close" +
"\");\r\n\t                                            $(\'#hiddenActionWorkflow\').v" +
"al(\'");


            
            #line 177 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                     Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"');
	                                            $('#hiddenService2ndLineSolverKey').val(ddlService2ndLineSolverKey.val())
	                                            $(""#ticketViewForm"").submit();
	                                        },
	                                        """);


            
            #line 181 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
	                                            $(this).dialog(""close"");
	                                        }
	                                    }
	                                });

	                                $("".workflow-action-");


            
            #line 187 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                             Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").click(function () {\r\n\t                                    $(\"#dialog-action-");


            
            #line 188 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                 Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").dialog(\"open\");\r\n\t                                });\r\n\t                   " +
"         });\r\n                        </script>\r\n");


            
            #line 191 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                    }
                    else if (availableStep.Action == TicketActionEnum.TakeOverZendeskManager ||
                        availableStep.Action == TicketActionEnum.TakeOverZendeskSolver) {

            
            #line default
            #line hidden
WriteLiteral("                        <div id=\"dialog-action-");


            
            #line 194 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 15623), Tuple.Create("\"", 15662)
            
            #line 194 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                           , Tuple.Create(Tuple.Create("", 15631), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Localization.Languages.GetText(availableStep.Action)
            
            #line default
            #line hidden
, 15631), false)
);

WriteLiteral(" class=\"hidden\">\r\n");


WriteLiteral("                            ");


            
            #line 195 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                       Write(Html.DropDownListFor(m => m.ServiceServiceRequestSolverKey, new SelectList(Model.ServiceServiceRequestSolvers, "Key", "Value"),
                            new { id = "ddlServiceServiceRequestSolverKey", @class = "full-width", style = "width: 450px;", placeholder = LocalResources.Tickets._TicketView.SelectOperator }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");


            
            #line 198 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                   Write(Html.HiddenFor(m => m.HiddenServiceServiceRequestSolverKey, new { id = "hiddenServiceServiceRequestSolverKey" }));

            
            #line default
            #line hidden
WriteLiteral("                        <script type=\"text/javascript\">\r\n\t     " +
"                       $(function () {\r\n                                    " +
"$(\"#ddlServiceServiceRequestSolverKey\").select2({\r\n                         " +
"               width: \'resolve\',\r\n                                        pl" +
"aceholder: function () {\r\n                                            $(this)" +
".data(\'placeholder\');\r\n                                        },\r\n          " +
"                              escapeMarkup: function (markup) { return markup" +
"; },\r\n                                        templateResult: formatUsersForSe" +
"lect2AjaxElement, //protoze je seznam predem nahraty\r\n                        " +
"                templateSelection: formatUsersForSelect2AjaxElement,\r\n       " +
"                             });\r\n\r\n                                    Load" +
"ServiceOperators($(\'#ddlServiceServiceRequestSolverKey\'), ");


            
            #line 217 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                       Write(Model.TicketViewResult.ticket.Service.Id);

            
            #line default
            #line hidden
WriteLiteral(", \'");


            
            #line 217 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                          Write(TicketTypeEnum.ServiceRequest.ToString());

            
            #line default
            #line hidden
WriteLiteral("\', 1, null, false); //init\r\n\r\n\t                                $(\"#dialog-action-");


            
            #line 219 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@""").dialog({
	                                    autoOpen: false,
	                                    resizable: false,
	                                    height: ""auto"",
                                        width: ""auto"",
	                                    modal: true,
	                                    buttons: {
	                                        """);


            
            #line 226 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                                if ($(\'#ddlServiceS" +
"erviceRequestSolverKey\').val() != \"\") {\r\n                                      " +
"              $(this).dialog(\"close\");\r\n                                       " +
"             $(\'#hiddenActionWorkflow\').val(\'");


            
            #line 230 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                     Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"');
                                                    $('#hiddenServiceServiceRequestSolverKey').val($('#ddlServiceServiceRequestSolverKey').val())
                                                    $(""#ticketViewForm"").submit();
                                                }
	                                        },
	                                        """);


            
            #line 235 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
	                                            $(this).dialog(""close"");
	                                        }
	                                    }
	                                });

	                                $("".workflow-action-");


            
            #line 241 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                             Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").click(function () {\r\n\t                                    $(\"#dialog-action-");


            
            #line 242 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                 Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").dialog(\"open\");\r\n\t                                });\r\n\t                   " +
"         });\r\n                        </script>\r\n");


            
            #line 245 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                    }
                    else if (availableStep.Action == TicketActionEnum.CancelInternal3rdLine) {

            
            #line default
            #line hidden
WriteLiteral("                        <div id=\"dialog-action-");


            
            #line 248 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 19069), Tuple.Create("\"", 19108)
            
            #line 248 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                           , Tuple.Create(Tuple.Create("", 19077), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Localization.Languages.GetText(availableStep.Action)
            
            #line default
            #line hidden
, 19077), false)
);

WriteLiteral(" class=\"hidden\">\r\n");


WriteLiteral("                            ");


            
            #line 249 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                       Write(Html.DropDownListFor(m => m.ServiceProblemSolverKey, new SelectList(Model.ServiceProblemSolvers, "Key", "Value"),
                            new { id = "ddlServiceProblemSolverKey", @class = "full-width", style = "width: 450px;", placeholder = LocalResources.Tickets._TicketView.SelectOperator }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");


            
            #line 252 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                   Write(Html.HiddenFor(m => m.HiddenServiceProblemSolverKey, new { id = "hiddenServiceProblemSolverKey" }));

            
            #line default
            #line hidden
WriteLiteral("                        <script type=\"text/javascript\">\r\n\t     " +
"                       $(function () {\r\n                                    " +
"$(\"#ddlServiceProblemSolverKey\").select2({\r\n                                 " +
"       width: \'resolve\',\r\n                                        placeholder" +
": function () {\r\n                                            $(this).data(\'pla" +
"ceholder\');\r\n                                        },\r\n                  " +
"                      escapeMarkup: function (markup) { return markup; },\r\n   " +
"                                     templateResult: formatUsersForSelect2Ajax" +
"Element, //protoze je seznam predem nahraty\r\n                                " +
"        templateSelection: formatUsersForSelect2AjaxElement,\r\n               " +
"                     });\r\n\r\n                                    LoadServiceO" +
"perators($(\'#ddlServiceProblemSolverKey\'), ");


            
            #line 271 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                   Write(Model.TicketViewResult.ticket.Service.Id);

            
            #line default
            #line hidden
WriteLiteral(", \'");


            
            #line 271 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                      Write(TicketTypeEnum.Problem.ToString());

            
            #line default
            #line hidden
WriteLiteral("\', 1, null, false); //init\r\n\r\n\t                                $(\"#dialog-action-");


            
            #line 273 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@""").dialog({
	                                    autoOpen: false,
	                                    resizable: false,
	                                    height: ""auto"",
                                        width: ""auto"",
	                                    modal: true,
	                                    buttons: {
	                                        """);


            
            #line 280 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                                if ($(\'#ddlService" +
"ProblemSolverKey\').val() != \"\") {\r\n                                            " +
"        $(this).dialog(\"close\");\r\n                                            " +
"        $(\'#hiddenActionWorkflow\').val(\'");


            
            #line 284 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                     Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"');
                                                    $('#hiddenServiceProblemSolverKey').val($('#ddlServiceProblemSolverKey').val())
                                                    $(""#ticketViewForm"").submit();
                                                }
	                                        },
	                                        """);


            
            #line 289 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
	                                            $(this).dialog(""close"");
	                                        }
	                                    }
	                                });

	                                $("".workflow-action-");


            
            #line 295 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                             Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").click(function () {\r\n\t                                    $(\"#dialog-action-");


            
            #line 296 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                 Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").dialog(\"open\");\r\n\t                                });\r\n\t                   " +
"         });\r\n                        </script>\r\n");


            
            #line 299 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                    }
                    else if (availableStep.Action == TicketActionEnum.CancelInternal4thLine) {

            
            #line default
            #line hidden
WriteLiteral("                        <div id=\"dialog-action-");


            
            #line 301 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 22437), Tuple.Create("\"", 22476)
            
            #line 301 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                           , Tuple.Create(Tuple.Create("", 22445), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Localization.Languages.GetText(availableStep.Action)
            
            #line default
            #line hidden
, 22445), false)
);

WriteLiteral(" class=\"hidden\">\r\n");


WriteLiteral("                            ");


            
            #line 302 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                       Write(Html.DropDownListFor(m => m.ServiceChangeSolverKey, new SelectList(Model.ServiceChangeSolvers, "Key", "Value"),
                            new { id = "ddlServiceChangeSolverKey", @class = "full-width", style = "width: 450px;", placeholder = LocalResources.Tickets._TicketView.SelectOperator }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");


            
            #line 305 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                   Write(Html.HiddenFor(m => m.HiddenServiceChangeSolverKey, new { id = "hiddenServiceChangeSolverKey" }));

            
            #line default
            #line hidden
WriteLiteral("                        <script type=\"text/javascript\">\r\n\t     " +
"                       $(function () {\r\n                                    " +
"$(\"#ddlServiceChangeSolverKey\").select2({\r\n                                 " +
"       width: \'resolve\',\r\n                                        placeholder" +
": function () {\r\n                                            $(this).data(\'pla" +
"ceholder\');\r\n                                        },\r\n                  " +
"                      escapeMarkup: function (markup) { return markup; },\r\n   " +
"                                     templateResult: formatUsersForSelect2Ajax" +
"Element, //protoze je seznam predem nahraty\r\n                                " +
"        templateSelection: formatUsersForSelect2AjaxElement,\r\n               " +
"                     });\r\n\r\n                                    LoadServiceO" +
"perators($(\'#ddlServiceChangeSolverKey\'), ");


            
            #line 324 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                  Write(Model.TicketViewResult.ticket.Service.Id);

            
            #line default
            #line hidden
WriteLiteral(", \'");


            
            #line 324 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                     Write(TicketTypeEnum.Change.ToString());

            
            #line default
            #line hidden
WriteLiteral("\', 1, null, false); //init\r\n\r\n\t                                $(\"#dialog-action-");


            
            #line 326 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@""").dialog({
	                                    autoOpen: false,
	                                    resizable: false,
	                                    height: ""auto"",
                                        width: ""auto"",
	                                    modal: true,
	                                    buttons: {
	                                        """);


            
            #line 333 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                                if ($(\'#ddlServiceC" +
"hangeSolverKey\').val() != \"\") {\r\n                                              " +
"      $(this).dialog(\"close\");\r\n                                                   " +
" $(\'#hiddenActionWorkflow\').val(\'");


            
            #line 337 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                     Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"');
                                                    $('#hiddenServiceChangeSolverKey').val($('#ddlServiceChangeSolverKey').val())
                                                    $(""#ticketViewForm"").submit();
                                                }
	                                        },
	                                        """);


            
            #line 342 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
	                                            $(this).dialog(""close"");
	                                        }
	                                    }
	                                });

	                                $("".workflow-action-");


            
            #line 348 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                             Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").click(function () {\r\n\t                                    $(\"#dialog-action-");


            
            #line 349 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                 Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").dialog(\"open\");\r\n\t                                });\r\n\t                   " +
"         });\r\n                        </script>\r\n");


            
            #line 352 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                    }
                    else if (availableStep.Action == TicketActionEnum.AssignAndConvertToIncident || availableStep.Action == TicketActionEnum.AssignAndConvertToRequest) {

            
            #line default
            #line hidden
WriteLiteral(@"                        <script type=""text/javascript"">
	                            $(document).ready(function () {
	                                $("".workflow-action-");


            
            #line 355 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                             Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").click(function () {\r\n\t                                    ShowTicketTypeChan" +
"geFromTicDialog(");


            
            #line 356 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                     Write(Model.TicketViewResult.ticket.ServiceId ?? -1);

            
            #line default
            #line hidden
WriteLiteral(", \'");


            
            #line 356 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                 Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\');\r\n\t                                });\r\n\t                            });\r\n  " +
"                      </script>\r\n");


            
            #line 359 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                    }
                    else if (RequestorWebMVC.Models.TicketViewModel.ActionsPostpone.Contains(availableStep.Action)) {

            
            #line default
            #line hidden
WriteLiteral("                        <script type=\"text/javascript\">\r\n\t     " +
"                       $(function () {\r\n                                    " +
"$(\".workflow-action-");


            
            #line 362 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                 Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").click(function () { //a je u tiny v nove zprave Odeslat a, button je ve workflow tlac" +
"itkach\r\n\t                                    $(\'#hiddenActionWorkflow\').val(\'");


            
            #line 363 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                     Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"');
	                                    $(""#ticketViewForm"").submit();
	                                });
                                    $(""a.js-postpone"").click(function () {
                                        $(""#hiddenPostponeUntilSetReminder"").val($(""#setReminderWorkflow"").is("":checked""));
                                        $(""#hiddenPostponeDate"").val($(this).data(""date""));
                                        $(""#hiddenPostponeTime"").val($(this).data(""time""));
                                        $('#hiddenActionWorkflow').val('");


            
            #line 369 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                 Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"');
                                        $(""#ticketViewForm"").submit();
                                    });
                                    $(""a.js-set-time-postpone"").click(function () {
                                        $('#hiddenActionWorkflow').val('");


            
            #line 372 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                 Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"');
                                        postponeDialog = false;
                                        $(""#dialog-postponed-until-set-time"").dialog(""open"");
                                    });
	                            });
                        </script>
");


            
            #line 376 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                    }
                    else if (availableStep.ConfirmationRecomended) {

            
            #line default
            #line hidden
WriteLiteral("                        <div id=\"dialog-action-");


            
            #line 378 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                        Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 28165), Tuple.Create("\"", 28204)
            
            #line 378 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                           , Tuple.Create(Tuple.Create("", 28173), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Localization.Languages.GetText(availableStep.Action)
            
            #line default
            #line hidden
, 28173), false)
);

WriteLiteral(" class=\"hidden\">\r\n                            <p><span class=\"ui-icon ui-icon-alert" +
"\" style=\"float:left; margin:0 7px 20px 0;\"></span>");


            
            #line 379 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                     Write(LocalResources.Tickets._TicketView.AreYouSureYouWantTo);

            
            #line default
            #line hidden
WriteLiteral(" ");


            
            #line 379 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                                                            Write(Requestor.Application.Core.Localization.Languages.GetText(availableStep.Action));

            
            #line default
            #line hidden
WriteLiteral("?</p>\r\n                        </div>\r\n");


WriteLiteral("                        <script type=\"text/javascript\">\r\n\t             " +
"               $(function () {\r\n\t                                $(\"#dialog-" +
"action-");


            
            #line 383 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                         Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral(@""").dialog({
	                                    autoOpen: false,
	                                    resizable: false,
	                                    height: ""auto"",
	                                    modal: true,
	                                    buttons: {
	                                        """);


            
            #line 388 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n\t                                            $(this).dialog(\"clos" +
"e\");\r\n\t                                            $(\'#hiddenActionWorkflow\').va" +
"l(\'");


            
            #line 390 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                     Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\');\r\n\t                                            $(\"#ticketViewForm\").submit();\r\n" +
"\t                                        },\r\n\t                                 " +
"       \"");


            
            #line 393 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
	                                 Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
	                                            $(this).dialog(""close"");
	                                        }
	                                    }
	                                });

	                                $("".workflow-action-");


            
            #line 399 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                             Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").click(function () {\r\n\t                                    $(\"#dialog-action-");


            
            #line 400 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                 Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").dialog(\"open\");\r\n\t                                });\r\n\t                   " +
"         });\r\n                        </script>\r\n");


            
            #line 403 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                    }
                    else {

            
            #line default
            #line hidden
WriteLiteral("                        <script type=\"text/javascript\">\r\n\t             " +
"               $(function () {\r\n\t                                $(\".workflow-" +
"action-");


            
            #line 406 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                          Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\").click(function () {\r\n\t                                    $(\'#hiddenActionWorkflo" +
"w\').val(\'");


            
            #line 407 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                     Write(availableStep.Action.ToString());

            
            #line default
            #line hidden
WriteLiteral("\');\r\n\t                                    $(\"#ticketViewForm\").submit();\r\n\t       " +
"                         });\r\n\t                            });\r\n               " +
"         </script>\r\n");


            
            #line 411 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                    }
                }
            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");


            
            #line 414 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                  
                if (Model.canCancelTicket) {

            
            #line default
            #line hidden
WriteLiteral("                <a id=\"aTicketCancel\" href=\"javascript:void(0);\" class=\"btn btn-inv" +
"erse btn-sm\" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 30722), Tuple.Create("\"", 30785)
            
            #line 416 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
, Tuple.Create(Tuple.Create("", 30730), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.CancelTicketToolTip
            
            #line default
            #line hidden
, 30730), false)
);

WriteLiteral("><i class=\"fa fa-times\"></i> <span>");


            
            #line 416 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                                                                                                                                                                        Write(LocalResources.Tickets._TicketView.CancelTicket);

            
            #line default
            #line hidden
WriteLiteral("</span></a>\r\n");


WriteLiteral("                <div id=\"dialog-ticket-cancel\"");

WriteAttribute("title", Tuple.Create(" title=\"", 30930), Tuple.Create("\"", 30986)
            
            #line 417 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                                                        , Tuple.Create(Tuple.Create("", 30938), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.TicketCancel
            
            #line default
            #line hidden
, 30938), false)
);

WriteLiteral(" class=\"hidden\">\r\n                    <strong>");


            
            #line 418 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                       Write(LocalResources.Tickets._TicketView.ReasonCancel);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                    <div><textarea id=\"tbTicketCancelReason\" rows=\"6\" c" +
"ols=\"80\"></textarea></div>\r\n                    <p>");


            
            #line 420 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                  Write(LocalResources.Tickets._TicketView.DoYouWantToCancelTicket);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n                </div>\r\n");


            
            #line 422 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
           Write(Html.HiddenFor(m => m.TicketCancelReason, new { id = "hiddenTicketCancelReason" }));

            
            #line default
            #line hidden
WriteLiteral("                <script type=\"text/javascript\">\r\n                        $(fu" +
"nction () {\r\n                            $(\"#dialog-ticket-cancel\").dialog({\r" +
"\n                                autoOpen: false,\r\n                             " +
"   resizable: false,\r\n                                width: \"auto\",\r\n         " +
"                       height: \"auto\",\r\n                                modal: " +
"true,\r\n                                buttons: [\r\n                             " +
"       {\r\n                                        text: \"");


            
            #line 433 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                          Write(Html.Raw(GlobalResources.Global.YesBig));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                                        click: function () {\r\n                 " +
"                           $(\'#hiddenActionTicketView\').val(\'ticketcancel\');\r\n  " +
"                                          $(\"#hiddenTicketCancelReason\").val($(" +
"\'#tbTicketCancelReason\').val());\r\n                                          " +
"  $(this).dialog(\"close\");\r\n                                            $(\"#ti" +
"cketViewForm\").submit();\r\n                                        }\r\n          " +
"                           },\r\n                                    {\r\n         " +
"                               text: \"");


            
            #line 444 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
                                          Write(Html.Raw(GlobalResources.Global.NoBig));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                                        click: function () {\r\n                 " +
"                           $(this).dialog(\"close\");\r\n                           " +
"             }\r\n                                    }\r\n                        " +
"        ]\r\n                            });\r\n\r\n                            $(\"#" +
"aTicketCancel\").click(function () {\r\n                                $(\"#dialog-t" +
"icket-cancel\").dialog(\"open\");\r\n                            });\r\n             " +
"           });\r\n                </script>\r\n");


            
            #line 455 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
            }
            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");


            
            #line 459 ".\Views\Tickets\_TicketView_WorkflowActions.cshtml"
        }
        
            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");


        }
    }
}
#pragma warning restore 1591
