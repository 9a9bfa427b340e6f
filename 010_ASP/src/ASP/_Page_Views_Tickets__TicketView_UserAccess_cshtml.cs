#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using Requestor.Application.Core.Users;
    using Requestor.Domain.Model.Enumerations;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    
    #line 2 "..\..\Areas\WebMVC\Views\Tickets\_TicketView_UserAccess.cshtml"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\WebMVC\Views\Tickets\_TicketView_UserAccess.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Mvc.Razor", "4.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/WebMVC/Views/Tickets/_TicketView_UserAccess.cshtml")]
    #line hidden
    public class _Page_Views_Tickets__TicketView_UserAccess_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewUserAccessModel>
    {
        public _Page_Views_Tickets__TicketView_UserAccess_cshtml()
        {
        }
        #pragma warning disable 219
        
        #line 4 "..\..\Areas\WebMVC\Views\Tickets\_TicketView_UserAccess.cshtml"
        protected global_asax ApplicationInstance {
        get {
        return ((global_asax)(this.Context.ApplicationInstance));
        }
        }
        #pragma warning restore 219
        
        #line hidden
        
        public override void Execute()
        {
            WriteLiteral("\r\n\r\n<aside");
            WriteLiteral(" class=\"block\"");
            WriteLiteral(">\r\n    <h2");
            WriteLiteral(" class=\"block-header\"");
            WriteLiteral(">");
            Write(LocalResources.Tickets._TicketView.UserAccess);
            WriteLiteral("</h2>\r\n    <div");
            WriteLiteral(" class=\"block-body overflow\"");
            WriteLiteral(">\r\n        <table>\r\n            <tr>\r\n                <th>");
            Write(Html.DisplayNameFor(m => m.SubmitterFullName));
            WriteLiteral("</th>\r\n                <td>\r\n                    <a");
            WriteLiteral(" href=\"javascript:void(0);\"");
            WriteLiteral(" class=\"user-info\"");
            WriteLiteral(" data-userproviderkey=\"");
            Write(Model.SubmitterKey);
            WriteLiteral("\"");
            WriteAttribute("title", Tuple.Create(" title=\"", 486), Tuple.Create("\"", 518),
                Tuple.Create(Tuple.Create("", 494), Tuple.Create<System.Object, System.Int32>(Model.SubmitterFullName, 494), false));
            WriteLiteral(">");
            Write(Model.SubmitterFullName);
            WriteLiteral("</a>\r\n                    ");
            WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");

            if (Model.OperatorKey != null)
            {
                WriteLiteral("                <tr>\r\n                    <th>\r\n");
                WriteLiteral("                        ");
                Write(Html.DisplayNameFor(m => m.OperatorKey));
                WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n");

                MembershipUserR operatorUser = MembershipR.GetUserByUserProviderKey(Model.OperatorKey, false, null);
                string operatorName = operatorUser != null ? operatorUser.FullName_PreferDisplayName : Model.OperatorKey;
                if (operatorUser != null)
                {
                    WriteLiteral("                                <a");
                    WriteLiteral(" href=\"javascript:void(0);\"");
                    WriteLiteral(" class=\"user-info\"");
                    WriteLiteral(" data-userproviderkey=\"");
                    Write(operatorUser.UserProviderKey);
                    WriteLiteral("\"");
                    WriteAttribute("title", Tuple.Create(" title=\"", 1562), Tuple.Create("\"", 1583),
                        Tuple.Create(Tuple.Create("", 1570), Tuple.Create<System.Object, System.Int32>(operatorName, 1570), false));
                    WriteLiteral(">");
                    Write(operatorName);
                    WriteLiteral("</a>\r\n");
                }
                else
                {
                    WriteLiteral("                                <span");
                    WriteAttribute("title", Tuple.Create(" title=\"", 1737), Tuple.Create("\"", 1758),
                        Tuple.Create(Tuple.Create("", 1745), Tuple.Create<System.Object, System.Int32>(operatorName, 1745), false));
                    WriteLiteral(">");
                    Write(operatorName);
                    WriteLiteral("</span>\r\n");
                }
                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
            }
            WriteLiteral("            ");

            if (Model.SolverKey != null)
            {
                WriteLiteral("                <tr>\r\n                    <th>\r\n");
                WriteLiteral("                        ");
                Write(Html.DisplayNameFor(m => m.SolverKey));
                WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n                        <a");
                WriteLiteral(" href=\"javascript:void(0);\"");
                WriteLiteral(" class=\"user-info\"");
                WriteLiteral(" data-userproviderkey=\"");
                Write(Model.SolverKey);
                WriteLiteral("\"");
                WriteAttribute("title", Tuple.Create(" title=\"", 2239), Tuple.Create("\"", 2268),
                    Tuple.Create(Tuple.Create("", 2247), Tuple.Create<System.Object, System.Int32>(Model.SolverFullName, 2247), false));
                WriteLiteral(">");
                Write(Model.SolverFullName);
                WriteLiteral("</a>\r\n\r\n");

                if (Model.canTakeSolution)
                {
                    WriteLiteral("                            <a");
                    WriteLiteral(" href=\"javascript:void(0);\"");
                    WriteLiteral(" class=\"take-solution-from-operator small\"");
                    WriteLiteral(">(");
                    Write(LocalResources.Tickets._TicketView.TakeSolution);
                    WriteLiteral(")</a>\r\n");
                    WriteLiteral("                            <div");
                    WriteLiteral(" id=\"dialog-takeSolution\"");
                    WriteAttribute("title", Tuple.Create(" title=\"", 2594), Tuple.Create("\"", 2650),
                        Tuple.Create(Tuple.Create("", 2602), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.TakeSolution, 2602), false));
                    WriteLiteral(" class=\"hidden\"");
                    WriteLiteral(">\r\n                                <p><span");
                    WriteLiteral(" class=\"ui-icon ui-icon-alert\"");
                    WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");
                    WriteLiteral("></span>");
                    Write(LocalResources.Tickets._TicketView.AreYouSureToTakeSolution);
                    WriteLiteral("</p>\r\n                            </div>\r\n");
                    WriteLiteral("                            <script");
                    WriteLiteral(" type=\"text/javascript\"");
                    WriteLiteral(">\r\n                                        $(document).ready(function () {\r\n                                            $(\"#dialog-takeSolution\").dialog({\r\n                                                autoOpen: false,\r\n                                                resizable: false,\r\n                                                width: \"auto\",\r\n                                                height: \"auto\",\r\n                                                modal: true,\r\n                                                buttons: {\r\n                                                    \"");
                    Write(GlobalResources.Global.YesBig);
                    WriteLiteral("\": function () {\r\n                                                        OnAjaxBegin();\r\n                                                        $(this).dialog(\"close\");\r\n\r\n                                                        $.post(\r\n                                                            '");
                    Write(Url.Action("TakeSolution"));
                    WriteLiteral("',\r\n                                                            {\r\n                                                                ticketId: ticketId,\r\n                                                            },\r\n                                                            function (data) {\r\n                                                            },\r\n                                                            \"json\"\r\n                                                            )\r\n                                                            .fail(function (error) { alert(error.responseText); })\r\n                                                            .done(function () { location.reload(); });\r\n\r\n                                                    },\r\n                                                    \"");
                    Write(GlobalResources.Global.NoBig);
                    WriteLiteral("\": function () {\r\n                                                        $(this).dialog(\"close\");\r\n                                                    }\r\n                                                }\r\n                                            });\r\n\r\n                                            $('.take-solution-from-operator').click(function () {\r\n                                                $(\"#dialog-takeSolution\").dialog('open');\r\n                                            });\r\n                                        });\r\n                            </script>\r\n");
                }
                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
            }
            WriteLiteral("            ");

            if (Model.Escalated2ndLineSupportKey != null)
            {
                WriteLiteral("                <tr>\r\n                    <th>\r\n");
                WriteLiteral("                        ");
                Write(Html.DisplayNameFor(m => m.Escalated2ndLineSupportKey));
                WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n                        <a");
                WriteLiteral(" href=\"javascript:void(0);\"");
                WriteLiteral(" class=\"user-info\"");
                WriteLiteral(" data-userproviderkey=\"");
                Write(Model.Escalated2ndLineSupportKey);
                WriteLiteral("\"");
                WriteAttribute("title", Tuple.Create(" title=\"", 5811), Tuple.Create("\"", 5857),
                    Tuple.Create(Tuple.Create("", 5819), Tuple.Create<System.Object, System.Int32>(Model.Escalated2ndLineSupportFullName, 5819), false));
                WriteLiteral(">");
                Write(Model.Escalated2ndLineSupportFullName);
                WriteLiteral("</a>\r\n                    </td>\r\n                </tr>\r\n");
            }
            WriteLiteral("\r\n");

            if (Model.Managers.Any())
            {
                WriteLiteral("                <tr>\r\n                    <th>");
                Write(LocalResources.Tickets._TicketView.Manager);
                WriteLiteral("</th>\r\n                    <td>\r\n");
                foreach (MembershipUserR manager in Model.Managers)
                {
                    WriteLiteral("                            <div><a");
                    WriteLiteral(" href=\"javascript:void(0);\"");
                    WriteLiteral(" class=\"user-info\"");
                    WriteLiteral(" data-userproviderkey=\"");
                    Write(manager.UserProviderKey);
                    WriteLiteral("\"");
                    WriteAttribute("title", Tuple.Create(" title=\"", 6380), Tuple.Create("\"", 6405),
                        Tuple.Create(Tuple.Create("", 6388), Tuple.Create<System.Object, System.Int32>(manager.FullName, 6388), false));
                    WriteLiteral(">");
                    Write(manager.FullName_PreferDisplayName);
                    WriteLiteral("</a></div>\r\n");
                }
                WriteLiteral("                    </td>\r\n                </tr>\r\n");
            }
            WriteLiteral("\r\n");

            if (Model.OperatorsQueueCount > 0 && Model.loggedUser.IsOperator)
            {
                WriteLiteral("                <tr>\r\n                    <th>");
                Write(LocalResources.Tickets._TicketView.Operators);
                WriteLiteral("</th>\r\n                    <td>\r\n");
                if (Model.OperatorsQueueCount <= 5)
                {
                    if (Model.OperatorsQueue != null)
                    {
                        foreach (MembershipUserR queuedOperator in Model.OperatorsQueue)
                        {
                            WriteLiteral("                                   <div><a");
                            WriteLiteral(" href=\"javascript:void(0);\"");
                            WriteLiteral(" class=\"user-info\"");
                            WriteLiteral(" data-userproviderkey=\"");
                            Write(queuedOperator.UserProviderKey);
                            WriteLiteral("\"");
                            WriteAttribute("title", Tuple.Create(" title=\"", 7215), Tuple.Create("\"", 7242),
                                Tuple.Create(Tuple.Create("", 7223), Tuple.Create<System.Object, System.Int32>(queuedOperator.FullName, 7223), false));
                            WriteLiteral(">");
                            Write(queuedOperator.FullName_PreferDisplayName);
                            WriteLiteral("</a></div>\r\n");
                        }
                    }
                }
                else
                {
                    WriteLiteral("                            <div>\r\n                                <a");
                    WriteLiteral(" href=\"javascript:LoadTicketOperatorsQueue();\"");
                    WriteLiteral(">");
                    Write(LocalResources.Tickets._TicketView.ShowAll);
                    WriteLiteral(" (");
                    Write(Model.OperatorsQueueCount);
                    WriteLiteral(") </a>\r\n                            </div>\r\n");
                }
                WriteLiteral("                    </td>\r\n                </tr>\r\n");
            }
            WriteLiteral("\r\n");

            if (Model.SpecialistsQueue != null && Model.SpecialistsQueue.Any() && Model.loggedUser.IsOperator)
            {
                WriteLiteral("                <tr>\r\n                    <th>");
                Write(LocalResources.Tickets._TicketView.Specialists);
                WriteLiteral("</th>\r\n                    <td>\r\n");
                foreach (MembershipUserR specialist in Model.SpecialistsQueue)
                {
                    WriteLiteral("                            <div><a");
                    WriteLiteral(" href=\"javascript:void(0);\"");
                    WriteLiteral(" class=\"user-info\"");
                    WriteLiteral(" data-userproviderkey=\"");
                    Write(specialist.UserProviderKey);
                    WriteLiteral("\"");
                    WriteAttribute("title", Tuple.Create(" title=\"", 8269), Tuple.Create("\"", 8297),
                        Tuple.Create(Tuple.Create("", 8277), Tuple.Create<System.Object, System.Int32>(specialist.FullName, 8277), false));
                    WriteLiteral(">");
                    Write(specialist.FullName_PreferDisplayName);
                    WriteLiteral("</a></div>\r\n");
                }
                WriteLiteral("                    </td>\r\n                </tr>\r\n");
            }
            WriteLiteral("\r\n");

            if (Model.AccessOthersCount > 0 && Model.loggedUser.IsOperator)
            {
                WriteLiteral("                <tr>\r\n                    <th>");
                Write(LocalResources.Tickets._TicketView.AccessOthers);
                WriteLiteral("</th>\r\n                    <td>\r\n");
                if (Model.AccessOthersCount <= 5)
                {
                    foreach (MembershipUserR otherUser in Model.AccessOthers)
                    {
                        WriteLiteral("                                <div><a");
                        WriteLiteral(" href=\"javascript:void(0);\"");
                        WriteLiteral(" class=\"user-info\"");
                        WriteLiteral(" data-userproviderkey=\"");
                        Write(otherUser.UserProviderKey);
                        WriteLiteral("\"");
                        WriteAttribute("title", Tuple.Create(" title=\"", 9002), Tuple.Create("\"", 9029),
                            Tuple.Create(Tuple.Create("", 9010), Tuple.Create<System.Object, System.Int32>(otherUser.FullName, 9010), false));
                        WriteLiteral(">");
                        Write(otherUser.FullName);
                        WriteLiteral("</a></div>\r\n");
                    }
                }
                else
                {
                    WriteLiteral("                            <div>\r\n                                <a");
                    WriteLiteral(" href=\"javascript:LoadTicketAccessOthers();\"");
                    WriteLiteral(">");
                    Write(LocalResources.Tickets._TicketView.ShowAll);
                    WriteLiteral(" (");
                    Write(Model.AccessOthersCount);
                    WriteLiteral(") </a>\r\n                            </div>\r\n");
                }
                WriteLiteral("                    </td>\r\n                </tr>\r\n");
            }
            WriteLiteral("        </table>\r\n\r\n    </div>\r\n</aside>\r\n");

            if (Model.AccessOthersCount > 5)
            {
                WriteLiteral("    <div");
                WriteLiteral(" id=\"dialog-ticket-access-others\"");
                WriteLiteral(" class=\"hidden\"");
                WriteAttribute("title", Tuple.Create(" title=\"", 9632), Tuple.Create("\"", 9688),
                    Tuple.Create(Tuple.Create("", 9640), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.AccessOthers, 9640), false));
                WriteLiteral(">\r\n\r\n    </div>\r\n");
            }

            if (Model.OperatorsQueueCount > 5)
            {
                WriteLiteral("    <div");
                WriteLiteral(" id=\"dialog-ticket-operators-queue\"");
                WriteLiteral(" class=\"hidden\"");
                WriteAttribute("title", Tuple.Create(" title=\"", 9807), Tuple.Create("\"", 9860),
                    Tuple.Create(Tuple.Create("", 9815), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.Operators, 9815), false));
                WriteLiteral(">\r\n\r\n    </div>\r\n");
            }
        }
    }
}
#pragma warning restore 1591
