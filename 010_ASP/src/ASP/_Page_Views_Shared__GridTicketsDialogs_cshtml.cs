namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Requestor.Application.Core.Localization;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Serialization;
    using System.Security.Principal;
    using System.Security.Claims;
    using Microsoft.AspNet.Identity.EntityFramework;

    using System;
    using System.Web;
    using Trirand.Web.Mvc;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Application.Core;
    using System.Web.Caching;
    
    #line 6 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
        using LocalResources.Tickets;
    
    #line default
    #line hidden
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_GridTicketsDialogs.cshtml")]
    public class _Page_Views_Shared__GridTicketsDialogs_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_Shared__GridTicketsDialogs_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
            
            #line 1 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
  
    var ticketTypeJQueryEnums = "";
    foreach (TicketTypeEnum value in Enum.GetValues(typeof(TicketTypeEnum)))
    {
        ticketTypeJQueryEnums += ";" + ((int)value).ToString() + ":" + Languages.GetText(value);
    }

    var ticketSummaryStateJQueryEnums = "";
    foreach (TicketSummaryStateEnum value in Enum.GetValues(typeof(TicketSummaryStateEnum)))
    {
        ticketSummaryStateJQueryEnums += ";" + ((int)value).ToString() + ":" + Languages.GetText(value);
    }
    
    var callUserMode = Convert.ToBoolean(ViewData["callUserMode"]);


    
            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" id=\"dialog-GridCustomerTickets\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 794), Tuple.Create("\"", 866), 
Tuple.Create(Tuple.Create("", 802), Tuple.Create<System.Object, System.Int32>(_TicketView_SubmitterBox.CompanysTickets
            
            #line default
            #line hidden
, 802), false)
);

WriteLiteral(">\r\n    <p></p>\r\n    <div");

WriteLiteral(" class=\"right margin-bottom-small\"");

WriteLiteral(">\r\n        <label>\r\n            <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" id=\"GridCustomerTicketsWithClosed\"");

WriteLiteral(" onchange=\"gtd_closedTickets = $(\'#GridCustomerTicketsWithClosed\').is(\':checked\'); $(\'#" +
"jqGridCustomerTickets\').trigger(\'reloadGrid\');\"");

WriteLiteral(" /> ");

            
            #line 32 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
Write(_TicketView_SubmitterBox.IncludeClosed);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </label>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n    <p");

WriteLiteral(" class=\"hidden valid-error not-see-all-tickets\"");

WriteLiteral(">");

            
            #line 35 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                              Write(_TicketView_SubmitterBox.YouDoNotHaveAccessAllCompanyTickets);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"NumberOfTicketsCustomerWhichYouSee\"");

WriteLiteral("></span>/<span");

WriteLiteral(" id=\"NumberOfTicketsForCustomer\"");

WriteLiteral("></span> ");

            
            #line 35 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                                                                                                                                                    Write(_TicketView_SubmitterBox.TicketsSmall);

            
            #line default
            #line hidden
WriteLiteral(".</p>\r\n    <div");

WriteLiteral(" id=\"jqGridCustomerTicketsDiv\"");

WriteLiteral(">\r\n        <table");

WriteLiteral(" id=\"jqGridCustomerTickets\"");

WriteLiteral("></table>\r\n        <div");

WriteLiteral(" id=\"jqGridPagerCustomerTickets\"");

WriteLiteral("></div>\r\n    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-GridUserTickets\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1799), Tuple.Create("\"", 1868), 
Tuple.Create(Tuple.Create("", 1807), Tuple.Create<System.Object, System.Int32>(_TicketView_SubmitterBox.UsersTickets
            
            #line default
            #line hidden
, 1807), false)
);

WriteLiteral(">\r\n    <p></p>\r\n    <div");

WriteLiteral(" class=\"right margin-bottom-small\"");

WriteLiteral(">\r\n        <label>\r\n            <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" id=\"GridUserTicketsWithClosed\"");

WriteLiteral(" onchange=\"gtd_closedTickets = $(\'#GridUserTicketsWithClosed\').is(\':checked\'); $(\'#jqGr" +
"idUserTickets\').trigger(\'reloadGrid\');\"");

WriteLiteral(" /> ");

            
            #line 72 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
Write(_TicketView_SubmitterBox.IncludeClosed);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </label>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n    <p");

WriteLiteral(" class=\"hidden valid-error not-see-all-tickets\"");

WriteLiteral(">");

            
            #line 75 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                              Write(_TicketView_SubmitterBox.YouDoNotHaveAccessAllUserTickets);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"NumberOfTicketsWhichYouSee\"");

WriteLiteral("></span>/<span");

WriteLiteral(" id=\"NumberOfTicketsForUser\"");

WriteLiteral("></span> ");

            
            #line 75 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                                                                                                                                              Write(_TicketView_SubmitterBox.TicketsSmall);

            
            #line default
            #line hidden
WriteLiteral(".</p>    \r\n    <div");

WriteLiteral(" id=\"jqGridUserTicketsDiv\"");

WriteLiteral(">\r\n        <table");

WriteLiteral(" id=\"jqGridUserTickets\"");

WriteLiteral("></table>\r\n        <div");

WriteLiteral(" id=\"jqGridPagerUserTickets\"");

WriteLiteral("></div>\r\n    </div>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var initCustomerGrid = -1;\r\n    var initUserGrid = -1;\r\n    var gtd_closedTickets = ");

            
            #line 119 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(callUserMode ? Requestor.Application.Core.Config.FENROMEXConfig.loadedConfig.CallUserClosedTickets.ToString().ToLower() : "false");

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var emptyMsgUserTicketsDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>" +
"");

            
            #line 120 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                                                           Write(LocalResources.Customer.Edit.ThereIsNoTickets);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n    var emptyMsgCustomerTicketsDiv = $(\"<div style=\'padding:5px;\' cl" +
"ass=\'hidden\'><span>");

            
            #line 121 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                                                               Write(LocalResources.Customer.Edit.ThereIsNoTickets);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n\r\n    $(document).ready(function () {\r\n        $(\"#dialog-Grid" +
"CustomerTickets\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n      " +
"      resizable: false,\r\n            appendTo: \"#ticketViewForm\",\r\n            height: \'" +
"auto\',\r\n            width: \'auto\',\r\n            buttons: {\r\n                \"");

            
            #line 132 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                  Write(Html.Raw(GlobalResources.Global.Close));

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n             " +
"   }\r\n            }\r\n        });\r\n\r\n        $(\"#dialog-GridUserTickets\").dialog({\r\n   " +
"         autoOpen: false,\r\n            modal: true,\r\n            resizable: false,\r\n      " +
"      appendTo: \"#ticketViewForm\",\r\n            height: \'auto\',\r\n            width: \'auto\'," +
"\r\n            buttons: {\r\n                \"");

            
            #line 144 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                  Write(Html.Raw(GlobalResources.Global.Close));

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n             " +
"   }\r\n            }\r\n        });\r\n\r\n    }); //end document ready\r\n\r\n    function show" +
"CustomerGrid(customerId, customerName) {\r\n        $(\"#dialog-GridCustomerTickets\").dial" +
"og(\'option\', \'title\', \"");

            
            #line 156 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                     Write(Html.Raw(System.Web.HttpUtility.JavaScriptStringEncode(_TicketView_SubmitterBox.CompanysTickets + " ")));

            
            #line default
            #line hidden
WriteLiteral("\" + customerName);\r\n        if (initCustomerGrid != customerId) {\r\n         " +
"   $(\"#jqGridCustomerTicketsDiv\").empty();\r\n            $(\"#jqGridCustomerTicketsDiv\").ht" +
"ml(\'<table id=\"jqGridCustomerTickets\"></table><div id=\"jqGridPagerCustomerTickets\"></div>" +
"\');\r\n            initCustomerGrid = customerId;\r\n            $(\"#jqGridCustomerTickets\")" +
".jqGrid({\r\n                url: RQ_URL + \'/Tickets/GetAllTicketsOfCustomer/\' + customerId" +
",\r\n                mtype: \"GET\",\r\n                styleUI: \'Bootstrap\',\r\n            " +
"    datatype: \"json\",\r\n                colModel: [\r\n                  { label: \'");

            
            #line 164 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.ID);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'TicketREF\', width: 110, formatter: ticketIdRefFormat },\r\n               " +
"   {\r\n                      label: \'");

            
            #line 166 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                           Write(LocalResources.Customer.Edit.CreatedDate);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'CreateDate', formatter: createDateFormat, width: 160,
                      searchoptions: {
                          dataInit: function (element) {
                              $(element).datepicker({});
                              $(element).keypress(function (e) {
                                  if (e.which == 13) {
                                      if (!validDateInput($(element).val())) {
                                          $(element).val("""");
                                      }
                                  }
                              });
                              $(element).blur(function (e) {
                                  if (!validDateInput($(element).val())) {
                                      $(element).val("""");
                                  }
                              });
                          }
                      }
                  },
                  { label: '");

            
            #line 189 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.Subject);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Subject\', formatter: subjectFormat, width: 150 },\r\n                  { " +
"label: \'");

            
            #line 190 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.Solver);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'SolverFullName\', formatter: solverFormat, width: 150 },\r\n               " +
"   { label: \'");

            
            #line 191 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.SubmitterFullName);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'SubmitterFullName\', formatter: submitterFormat, width: 150 },\r\n          " +
"        { label: \'");

            
            #line 192 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.TicketType);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'TicketType\', formatter: ticketTypeFormat, stype: \'select\', searchoptions" +
": { sopt: [\'eq\'], value: \':\' + Localization_All + \'");

            
            #line 192 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                                                                                                                         Write(Html.Raw(ticketTypeJQueryEnums));

            
            #line default
            #line hidden
WriteLiteral("\' }, width: 180 },\r\n                  { label: \'");

            
            #line 193 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.State);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'TicketSummaryState\', formatter: ticketSummaryStateFormat, stype: \'select\'" +
", searchoptions: { sopt: [\'eq\'], value: \':\' + Localization_All + \'");

            
            #line 193 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                                                                                                                                                                       Write(Html.Raw(ticketSummaryStateJQueryEnums));

            
            #line default
            #line hidden
WriteLiteral("\' }, width: 180 }\r\n");

            
            #line 194 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                    
            
            #line default
            #line hidden
            
            #line 194 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                     if (callUserMode)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        \r\n" +
"                        , { label: ' ', name: 'CreateCallTicketLink', formatter: callLinkFormat, width: 50 }\r\n" +
"                        \r\n");

            
            #line 197 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                ],\r\n                shrinkToFit: true,\r\n                sortname: " +
"\'CreateDate\',\r\n                sortorder: \"desc\",\r\n                autowidth: true,\r" +
"\n                height: \'auto\',\r\n                rowNum: 20,\r\n                scrollOffs" +
"et: 0,\r\n                viewrecords: true,\r\n                rowList: [20, 30, 50],\r\n     " +
"           loadComplete: function (data) {\r\n                    initBsTooltip();\r\n           " +
"         $(\"#dialog-GridCustomerTickets .not-see-all-tickets\").toggle(data.totalTicketCountWi" +
"thOutWhereRight != data.totalTicketCount);\r\n                    $(\"#NumberOfTicketsForCustom" +
"er\").text(data.totalTicketCountWithOutWhereRight);\r\n                    $(\"#NumberOfTicketsC" +
"ustomerWhichYouSee\").text(data.totalTicketCount);\r\n                    var ts = this;\r\n" +
"                    if (ts.p.reccount === 0) {\r\n                        $(this).hide();\r" +
"\n                        emptyMsgCustomerTicketsDiv.show();\r\n                    } else {" +
"\r\n                        $(this).show();\r\n                        emptyMsgCustomerTicket" +
"sDiv.hide();\r\n                    }\r\n\r\n");

            
            #line 211 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                    
            
            #line default
            #line hidden
            
            #line 211 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                     if (callUserMode)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        \r\n" +
"                        $('#gsh_jqGridCustomerTickets_CreateCallTicketLink > *').hide();\r\n" +
"                        $('#jqGridCustomerTickets [data-name=\"CallTicketLinkButton\"').each(function( index ) {\r\n" +
"                            ko.applyBindings(callMainboard.getSubscribedViewModel(), this);\r\n" +
"                        });\r\n" +
"                        \r\n");

            
            #line 216 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                },\r\n                pager: \"#jqGridPagerCustomerTickets\",\r\n       " +
"         postData: { includeClosed: function () { return gtd_closedTickets; } },\r\n         " +
"   });\r\n\r\n            $(\'#jqGridCustomerTickets\').jqGrid(\'filterToolbar\');\r\n            " +
"$(\'#jqGridCustomerTickets\').jqGrid(\'setGridWidth\', \'1000\');\r\n            emptyMsgCustomerTi" +
"cketsDiv.insertAfter($(\"#jqGridCustomerTickets\").parent());\r\n\r\n            $(\'#jqGridCusto" +
"merTickets\').jqGrid(\'navGrid\', \"#jqGridPagerTickets\", {\r\n                search: false, //" +
" show search button on the toolbar\r\n                add: false,\r\n                edit: fa" +
"lse,\r\n                del: false,\r\n                refresh: true\r\n            });\r\n      " +
"  }\r\n        else {\r\n            $(\'#jqGridCustomerTickets\').trigger(\"reloadGrid\");\r\n      " +
"  }\r\n        $(\"#GridCustomerTicketsWithClosed\").prop(\"checked\", gtd_closedTickets);\r\n     " +
"   $(\"#dialog-GridCustomerTickets\").dialog(\"open\");\r\n    }\r\n\r\n    function showUserGrid(us" +
"erProviderKey, userFullName) {\r\n        showTicketsGridForUsers(\'GetAllTicketsOfUser\', use" +
"rProviderKey, \"");

            
            #line 257 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                       Write(Html.Raw(System.Web.HttpUtility.JavaScriptStringEncode(_TicketView_SubmitterBox.UsersTickets + " ")));

            
            #line default
            #line hidden
WriteLiteral("\" + (userFullName));\r\n    }\r\n\r\n    function showAgendaTransferLogGrid(id) { \r\n" +
"        gtd_closedTickets = true;\r\n        showTicketsGridForUsers(\'GetAllTicketsOfAgend" +
"aTransferLog\', id, \"\");\r\n    }\r\n\r\n    function showTicketsGridForUsers(actionName, actio" +
"nId, title) {\r\n        $(\"#dialog-GridUserTickets\").dialog(\'option\', \'title\', title);      " +
"  \r\n        if (initUserGrid != actionId) {\r\n            $(\"#jqGridUserTicketsDiv\").empty" +
"();\r\n            $(\"#jqGridUserTicketsDiv\").html(\'<table id=\"jqGridUserTickets\"></table><div " +
"id=\"jqGridPagerUserTickets\"></div>\');\r\n            initUserGrid = actionId;\r\n            " +
"$(\"#jqGridUserTickets\").jqGrid({\r\n                url: RQ_URL + \'/Tickets/\' + actionName + " +
"\'/\' + actionId,\r\n                mtype: \"GET\",\r\n                styleUI: \'Bootstrap\',\r\n    " +
"            datatype: \"json\",\r\n                colModel: [\r\n                  { label: \'");

            
            #line 269 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.ID);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'TicketREF\', width: 110, formatter: ticketIdRefFormat },\r\n               " +
"   {\r\n                      label: \'");

            
            #line 271 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                           Write(LocalResources.Customer.Edit.CreatedDate);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'CreateDate', formatter: createDateFormat, width: 160,
                      searchoptions: {
                          dataInit: function (element) {
                              $(element).datepicker({});
                              $(element).keypress(function (e) {
                                  if (e.which == 13) {
                                      if (!validDateInput($(element).val())) {
                                          $(element).val("""");
                                      }
                                  }
                              });
                              $(element).blur(function (e) {
                                  if (!validDateInput($(element).val())) {
                                      $(element).val("""");
                                  }
                              });
                          }
                      }
                  },
                  { label: '");

            
            #line 294 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.Subject);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Subject\', formatter: subjectFormat, width: 150 },\r\n                  { " +
"label: \'");

            
            #line 295 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.Solver);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'SolverFullName\', formatter: solverFormat, width: 150 },\r\n               " +
"   { label: \'");

            
            #line 296 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.TicketType);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'TicketType\', formatter: ticketTypeFormat, stype: \'select\', searchoptions" +
": { sopt: [\'eq\'], value: \':\' + Localization_All + \'");

            
            #line 296 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                                                                                                                         Write(Html.Raw(ticketTypeJQueryEnums));

            
            #line default
            #line hidden
WriteLiteral("\' }, width: 180 },\r\n                  { label: \'");

            
            #line 297 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                       Write(LocalResources.Customer.Edit.State);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'TicketSummaryState\', formatter: ticketSummaryStateFormat, stype: \'select\'" +
", searchoptions: { sopt: [\'eq\'], value: \':\' + Localization_All + \'");

            
            #line 297 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                                                                                                                                                                       Write(Html.Raw(ticketSummaryStateJQueryEnums));

            
            #line default
            #line hidden
WriteLiteral("\' }, width: 180 }\r\n");

            
            #line 298 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                    
            
            #line default
            #line hidden
            
            #line 298 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                     if (callUserMode)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        \r\n" +
"                        , { label: ' ', name: 'CreateCallTicketLink', formatter: callLinkFormat, width: 40 }\r\n" +
"                        \r\n");

            
            #line 301 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                ],\r\n                shrinkToFit: true,\r\n                sortname: " +
"\'CreateDate\',\r\n                sortorder: \"desc\",\r\n                autowidth: true,\r" +
"\n                height: \'auto\',\r\n                rowNum: 20,\r\n                viewrecord" +
"s: true,\r\n                scrollOffset: 0,\r\n                rowList: [20, 30, 50],\r\n       " +
"         loadComplete: function (data) {\r\n                    initBsTooltip();\r\n             " +
"       $(\"#dialog-GridUserTickets .not-see-all-tickets\").toggle(data.totalTicketCountWithOut" +
"WhereRight != data.totalTicketCount);\r\n                    $(\"#NumberOfTicketsForUser\").te" +
"xt(data.totalTicketCountWithOutWhereRight);\r\n                    $(\"#NumberOfTicketsWhichYo" +
"uSee\").text(data.totalTicketCount);\r\n                        var ts = this;\r\n                " +
"        if (ts.p.reccount === 0) {\r\n                        $(this).hide();\r\n               " +
"             emptyMsgUserTicketsDiv.show();\r\n                        } else {\r\n              " +
"          $(this).show();\r\n                            emptyMsgUserTicketsDiv.hide();\r\n     " +
"                   }\r\n\r\n");

            
            #line 315 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                            
            
            #line default
            #line hidden
            
            #line 315 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                             if (callUserMode)
                            {

            
            #line default
            #line hidden
WriteLiteral("                            \r\n" +
"                            $('#gsh_jqGridUserTickets_CreateCallTicketLink > *').hide();\r\n" +
"                            $('#jqGridUserTickets [data-name=\"CallTicketLinkButton\"').each(function( index ) {\r\n" +
"                                ko.applyBindings(callMainboard.getSubscribedViewModel(), this);\r\n" +
"                            });\r\n" +
"                            \r\n");

            
            #line 320 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                    },\r\n                pager: \"#jqGridPagerUserTickets\",\r\n      " +
"          postData: { includeClosed: function () { return gtd_closedTickets; } },\r\n        " +
"    });\r\n\r\n            $(\'#jqGridUserTickets\').jqGrid(\'filterToolbar\');\r\n            $(" +
"\'#jqGridUserTickets\').jqGrid(\'setGridWidth\', \'1000\');\r\n\r\n            emptyMsgUserTicketsD" +
"iv.insertAfter($(\"#jqGridUserTickets\").parent());\r\n\r\n            $(\'#jqGridUserTickets\').j" +
"qGrid(\'navGrid\', \"#jqGridPagerTickets\", {\r\n                search: false, // show search bu" +
"tton on the toolbar\r\n                add: false,\r\n                edit: false,\r\n             " +
"   del: false,\r\n                refresh: true\r\n            });\r\n        }\r\n        else" +
" {\r\n            $(\'#jqGridUserTickets\').trigger(\"reloadGrid\");\r\n        }\r\n\r\n        $(" +
"\"#GridUserTicketsWithClosed\").prop(\"checked\", gtd_closedTickets);\r\n        $(\"#dialog-Gr" +
"idUserTickets\").dialog(\"open\");\r\n    }\r\n\r\n    function ticketIdRefFormat(cellValue, optio" +
"ns, rowObject) {\r\n        var subjectHtml = \"<a href=\'\" + RQ_URL + \"/Tickets/Show/\" + row" +
"Object.TicketREF + \"\'>\" + $.jgrid.htmlEncode(cellValue) + \"</a>\";\r\n        return subjectHtml;\r\n    }\r\n\r\n " +
"   function subjectFormat(cellValue, options, rowObject) {\r\n        var subjectHtml = row" +
"Object.CanAccessTicket == true ? \"<a href=\'\" + RQ_URL + \"/Tickets/Show/\" + rowObject.Ticke" +
"tREF + \"\'>\" + $.jgrid.htmlEncode(cellValue) + \"</a>\" : \"<span data-toggle=\'tooltip\' title=\'");

            
            #line 366 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                                          Write(Html.Raw(LocalResources.Customer.Edit.YouCanNotAccessRequest));

            
            #line default
            #line hidden
WriteLiteral("\'> \" + $.jgrid.htmlEncode(cellValue) + \"</span>\";\r\n        return subjectHtml;\r\n    }\r\n\r\n    functi" +
"on solverFormat(cellValue, options, rowObject) {\r\n        var solverHtml = cellValue != nu" +
"ll ? \"<a href=\'javascript:void(0)\' class=\'user-info\' data-userproviderkey=\'\" + rowObject.Solv" +
"erKey + \"\'>\" + $.jgrid.htmlEncode(cellValue) + \"</a>\" : \"");

            
            #line 372 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
                                                             Write(Html.Raw(LocalResources.Customer.Edit.WithoutSolver));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n        return solverHtml;\r\n    }\r\n\r\n    function submitterFormat(cellValue, " +
"options, rowObject) {\r\n        var solverHtml = cellValue != null ? \"<a href=\'javascript:vo" +
"id(0)\' class=\'user-info\' data-userproviderkey=\'\" + rowObject.SubmitterKey + \"\'>\" + $.jgrid.htmlEncode(cellValue)" +
" + \"</a>\" : \"\";\r\n        return solverHtml;\r\n    }\r\n\r\n    function createDateFormat(cellV" +
"alue, options, rowObject) {\r\n        var createDateHtml = rowObject.CreateDate;\r\n        r" +
"eturn createDateHtml;\r\n    }\r\n\r\n    function ticketTypeFormat(cellValue, options, rowObjec" +
"t) {\r\n        var ticketTypeHtml = rowObject.TicketTypeText;\r\n        return ticketTypeHtm" +
"l;\r\n    }\r\n\r\n    function ticketSummaryStateFormat(cellValue, options, rowObject) {\r\n     " +
"   var ticketSummaryStateTextHtml = rowObject.TicketSummaryStateText;\r\n        return tick" +
"etSummaryStateTextHtml;\r\n    }\r\n\r\n");

            
            #line 395 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
    if (callUserMode)
    {
        
            
            #line default
            #line hidden
WriteLiteral("        \r\n        function callLinkFormat(cellValue, options, rowObject) {\r\n            return " +
"\'<i data-bind=\"click: function () { selectedCallItem().createTicketRelations([\' + rowObjec" +
"t.Id + \']);}\" class=\"btn btn-default btn-xs fa fa-link\" data-name=\"CallTicketLinkButton\" ari" +
"a-hidden=\"true\"></i>\';\r\n        }\r\n        \r\n");

            
            #line 400 "..\..\Views\Shared\_GridTicketsDialogs.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</script>");

        }
    }
}
