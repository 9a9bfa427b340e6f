namespace ASP
{
    #line 1 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.Application.Core;

    #line default
    #line hidden
    using System;
    using System.Linq;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using Trirand.Web.Mvc;

    #line 7 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden
    using System.ComponentModel.DataAnnotations;

    #line 8 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using System.Data;

    #line default
    #line hidden
    using System.Data.Entity;

    #line 9 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using System.Linq;

    #line default
    #line hidden
    using System.Security.Policy;

    #line 10 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden
    using System.Web.Http;

    #line 11 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using System.Web.Security;

    #line default
    #line hidden

    #line 12 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 13 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 14 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.Application.Core.Localization;

    #line default
    #line hidden

    #line 15 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.Application.Core.Users;

    #line default
    #line hidden

    #line 16 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.Application.Core.Utils;

    #line default
    #line hidden

    #line 17 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.Application.Interfaces;

    #line default
    #line hidden

    #line 18 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 19 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.Domain.Enumerations;

    #line default
    #line hidden

    #line 20 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.Domain.Model;

    #line default
    #line hidden

    #line 21 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.Domain.Model.Entities;

    #line default
    #line hidden

    #line 22 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.Domain.Model.Enumerations;

    #line default
    #line hidden

    #line 23 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.Domain.Repository;

    #line default
    #line hidden

    #line 24 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Requestor.IoC;

    #line default
    #line hidden

    #line 25 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 26 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 27 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 28 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using RequestorWebMVC;

    #line default
    #line hidden

    #line 29 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 30 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 31 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 32 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using RequestorWebMVC.Controllers;

    #line default
    #line hidden

    #line 33 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden


    #line 8 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using RequestorWebMVC.Models;

    #line default
    #line hidden


    #line 7 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 8 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden

    #line 9 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    #line default
    #line hidden


    #line 1 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using LocalResources.Tickets;

    #line default
    #line hidden

    #line 2 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
    using Trirand.Web.Mvc;

    #line default
    #line hidden

    /// <summary>
    /// Class representing a strongly typed view.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "5.8.7.7")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _Page_Views_Tickets__TicketView_RelationTree_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketRelatedTreeModel>
    {
        public string GetTicketSummaryClass(TicketSummaryStateEnum ticketSummaryState)
        {
            switch (ticketSummaryState)
            {
                case TicketSummaryStateEnum.Postponed:
                    return "ticket-status-postponed";
                case TicketSummaryStateEnum.Closed:
                    return "ticket-status-closed";
                case TicketSummaryStateEnum.SolutionApproved:
                    return "ticket-status-approved";
                default:
                    return "ticket-status-queue";
            }
        }
public _Page_Views_Tickets__TicketView_RelationTree_cshtml()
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








            #line 4 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"

    MembershipUserR user = MembershipR.GetUser();
    var ticketService = IoCWorker.Resolve<ITicketService>();

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n<div");

WriteLiteral(" class=\"tree well\"");

WriteLiteral(">\r\n    <ul>\r\n        <li>\r\n");



            
            #line 15 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
             if(ticketService.CanAccessTicket(Model.Ticket.Id, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, BaseTicketSetEnum.Standard))
            {
                
            
            #line default
            #line hidden
WriteLiteral("                <a");

WriteAttribute("href", Tuple.Create(" href=\"", 664), Tuple.Create("\"", 762)
            
            #line 17 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 671), Tuple.Create<System.Object, System.Int32>(Url.Action("Show", new { pipeline = "Tickets", pipelineAction = "", actionParameter = Model.Ticket.TicketREF })
            
            #line default
            #line hidden
, 671), false)
);

WriteAttribute("class", Tuple.Create(" class=\"", 763), Tuple.Create("\"", 877)
            
            #line 17 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 771), Tuple.Create<System.Object, System.Int32>(Model.Ticket.TicketSummaryState == TicketSummaryStateEnum.Closed ? "ticket-relation-strikethrough" : ""
            
            #line default
            #line hidden
, 771), false)
);

WriteLiteral(">\r\n                    <span");

WriteAttribute("class", Tuple.Create(" class=\"", 906), Tuple.Create("\"", 980)
            
            #line 18 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 914), Tuple.Create<System.Object, System.Int32>(Model.SourceId == Model.Ticket.Id ? "tree-selected-ticket" : ""
            
            #line default
            #line hidden
, 914), false)
);

WriteLiteral(">");

            
            #line 18 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                                                                                                                  Write(Model.Ticket.Subject.Truncate(20, true));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </a>\r\n");

WriteLiteral("                <div");

WriteAttribute("class", Tuple.Create(" class=\"", 1086), Tuple.Create("\"", 1163)
    
    #line 21 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 1094), Tuple.Create("ticket-status", 1094), true)
, Tuple.Create(Tuple.Create(" ", 1107), Tuple.Create<System.Object, System.Int32>(GetTicketSummaryClass(Model.Ticket.TicketSummaryState)
    
    #line default
    #line hidden
, 1108), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 1164), Tuple.Create("\"", 1339)
    
    #line 21 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                                                                                                                          , Tuple.Create(Tuple.Create("", 1172), Tuple.Create<System.Object, System.Int32>(Languages.GetText(Model.Ticket.TicketState)
    
    #line default
    #line hidden
, 1172), false), Tuple.Create(Tuple.Create("", 1216), Tuple.Create<System.Object, System.Int32>(Model.Ticket.FunctionEscalatedTo2ndLineSupport ? String.Format(" ({0})", _Tickets.escalated) : ""
    
    #line default
    #line hidden
, 1216), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 23 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
               Write(Languages.GetText(Model.Ticket.TicketState));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n");

            
            #line 25 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
WriteLiteral("                <span");

WriteAttribute("class", Tuple.Create(" class=\"", 1502), Tuple.Create("\"", 1576)
            
            #line 27 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 1510), Tuple.Create<System.Object, System.Int32>(Model.SourceId == Model.Ticket.Id ? "tree-selected-ticket" : ""
            
            #line default
            #line hidden
, 1510), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-lock\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1646), Tuple.Create("\"", 1750)
            
            #line 28 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 1654), Tuple.Create<System.Object, System.Int32>(_TicketView_RelationTree.YouCannotAccessToTicket
            
            #line default
            #line hidden
, 1654), false), Tuple.Create(Tuple.Create(" ", 1726), Tuple.Create<System.Object, System.Int32>(Model.Ticket.TicketREF
            
            #line default
            #line hidden
, 1727), false)
);

WriteLiteral("></i> ?</span>\r\n");

            
            #line 30 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            <ul>\r\n");

            
            #line 33 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                 foreach(TicketRelatedTicket children in Model.RelatedTickets)
                {

            
            #line default
            #line hidden
WriteLiteral("                    <li>\r\n");

            
            #line 35 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                          
                        if(ticketService.CanAccessTicket(children.TicketIdTo, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, BaseTicketSetEnum.Standard))
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 2111), Tuple.Create("\"", 2214)
            
            #line 37 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 2118), Tuple.Create<System.Object, System.Int32>(Url.Action("Show", new { pipeline = "Tickets", pipelineAction = "", actionParameter = children.TicketTo.TicketREF })
            
            #line default
            #line hidden
, 2118), false)
);

WriteAttribute("class", Tuple.Create(" class=\"", 2215), Tuple.Create("\"", 2334)
            
            #line 37 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 2223), Tuple.Create<System.Object, System.Int32>(children.TicketTo.TicketSummaryState == TicketSummaryStateEnum.Closed ? "ticket-relation-strikethrough" : ""
            
            #line default
            #line hidden
, 2223), false)
);

WriteLiteral(">\r\n                                <span");

WriteAttribute("class", Tuple.Create(" class=\"", 2375), Tuple.Create("\"", 2454)
            
            #line 38 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 2383), Tuple.Create<System.Object, System.Int32>(Model.SourceId == children.TicketTo.Id ? "tree-selected-ticket" : ""
            
            #line default
            #line hidden
, 2383), false)
);

WriteLiteral(">");

            
            #line 38 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                                                                                                                            Write(children.TicketTo.Subject.Truncate(20, true));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                            </a>\r\n");

WriteLiteral("                            <div");

WriteAttribute("class", Tuple.Create(" class=\"", 2589), Tuple.Create("\"", 2671)
    
    #line 41 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 2597), Tuple.Create("ticket-status", 2597), true)
, Tuple.Create(Tuple.Create(" ", 2610), Tuple.Create<System.Object, System.Int32>(GetTicketSummaryClass(children.TicketTo.TicketSummaryState)
    
    #line default
    #line hidden
, 2611), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 2672), Tuple.Create("\"", 2857)
    
    #line 41 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                                                                                                                       , Tuple.Create(Tuple.Create("", 2680), Tuple.Create<System.Object, System.Int32>(Languages.GetText(children.TicketTo.TicketState)
    
    #line default
    #line hidden
, 2680), false), Tuple.Create(Tuple.Create("", 2729), Tuple.Create<System.Object, System.Int32>(children.TicketTo.FunctionEscalatedTo2ndLineSupport ? String.Format(" ({0})", _Tickets.escalated) : ""
    
    #line default
    #line hidden
, 2729), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                                ");

            
            #line 43 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                           Write(Languages.GetText(children.TicketTo.TicketState));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n");

            
            #line 45 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                        }
                        else
                        {

            
            #line default
            #line hidden
WriteLiteral("                            <span");

WriteAttribute("class", Tuple.Create(" class=\"", 3097), Tuple.Create("\"", 3176)
            
            #line 47 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 3105), Tuple.Create<System.Object, System.Int32>(Model.SourceId == children.TicketTo.Id ? "tree-selected-ticket" : ""
            
            #line default
            #line hidden
, 3105), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-lock\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3246), Tuple.Create("\"", 3355)
            
            #line 48 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
, Tuple.Create(Tuple.Create("", 3254), Tuple.Create<System.Object, System.Int32>(_TicketView_RelationTree.YouCannotAccessToTicket
            
            #line default
            #line hidden
, 3254), false), Tuple.Create(Tuple.Create(" ", 3326), Tuple.Create<System.Object, System.Int32>(children.TicketTo.TicketREF
            
            #line default
            #line hidden
, 3327), false)
);

WriteLiteral("></i> ?</span>\r\n");

            
            #line 50 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 51 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                    Html.RenderPartial("_TicketView-RelationTreeBranch", new TicketRelatedTreeModel()
                    {
                        RelatedTickets = ticketService.GetTicketRelatedTickets(children.TicketIdTo, true)
                                                      .Where(wh => wh.TicketIdFrom == children.TicketIdTo)
                                                      .ToList(),
                        SourceId = Model.SourceId
                    });

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </li>\r\n");

            
            #line 57 "..\..\Views\Tickets\_TicketView-RelationTree.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            </ul>\r\n        </li>\r\n    </ul>\r\n</div>\r\n\r\n\r\n    <script>\r\n        $" +
"(function () {\r\n            $(\'.tree li:has(ul)\').addClass(\'parent_li\').fin" +
"d(\' > span\').attr(\'title\', \'Collapse this branch\');\r\n            initBsToolt" +
"ip();\r\n        });\r\n    </script>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
