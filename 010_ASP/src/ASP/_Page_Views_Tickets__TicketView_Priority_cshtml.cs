namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 3 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    using LocalResources.Tickets;
    using Microsoft.AspNet.Identity;
    using Requestor.Domain.Model.Enumerations;
    using Trirand.Web.Mvc;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.WebPages.Razor", "3.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_Priority.cshtml")]
    public class _Page_Views_Tickets__TicketView_Priority_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {
        public _Page_Views_Tickets__TicketView_Priority_cshtml()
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


WriteLiteral("\r\n\r\n");


            
            #line 7 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
 foreach (var priority in Model.TicketViewResult.ticket.TicketPriorities.Where(x => !x.Priority.Disabled).OrderBy(x => x.Priority.Index).ToList())
{

            
            #line default
            #line hidden
WriteLiteral("    <tr");

WriteLiteral(" class=\"trPriority\"");

WriteLiteral(">\r\n        <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 10 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
      Write(priority.Priority.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n");


            
            #line 12 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
            
            
            #line default
            #line hidden
            
            #line 12 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
               if (priority.Priority.PriorityType == PriorityTypeEnum.SimplePriority)
                {
                    if (priority.PriorityValue != null)
                    {

            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteAttribute("title", Tuple.Create(" title=\"", 700), Tuple.Create("\"", 749)
            
            #line 15 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
, Tuple.Create(Tuple.Create("", 708), Tuple.Create<System.Object, System.Int32>(priority.PriorityValue.Description
            
            #line default
            #line hidden
, 708), false)
);

WriteLiteral(" class=\"priority-value\"");

WriteLiteral("><div");

WriteLiteral(" class=\"priority-value-icon\"");

WriteAttribute("style", Tuple.Create(" style=\"", 806), Tuple.Create("\"", 868)
, Tuple.Create(Tuple.Create("", 814), Tuple.Create("background-color:", 814), true)
            
            #line 15 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                                                                                                                                  , Tuple.Create(Tuple.Create(" ", 831), Tuple.Create<System.Object, System.Int32>(priority.PriorityValue.Color
            
            #line default
            #line hidden
, 832), false)
, Tuple.Create(Tuple.Create("", 867), Tuple.Create(";", 867), true)
);

WriteLiteral("></div> <span>");

            
            #line 15 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                                                                                                                   Write(priority.PriorityValue.Name);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\r\n");


            
            #line 16 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                    }
                    else
                    {

            
            #line default
            #line hidden
WriteLiteral("                    <span>&ndash;</span>\r\n");


            
            #line 19 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                    }

                }
                else if (priority.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix)
                {
                    if (priority.PriorityUrgencyId.HasValue && priority.PriorityImpactId.HasValue)
                    {
                        var matrix = priority.Priority.PriorityMatrixRecords.SingleOrDefault(x => x.PriorityUrgencyId == priority.PriorityUrgencyId && x.PriorityImpactId == priority.PriorityImpactId);

                        if (matrix != null && matrix.PriorityValue != null)
                        {

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteAttribute("title", Tuple.Create(" title=\"", 1673), Tuple.Create("\"", 1711)
            
            #line 24 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
, Tuple.Create(Tuple.Create("", 1681), Tuple.Create<System.Object, System.Int32>(matrix.PriorityValue.Description
            
            #line default
            #line hidden
, 1681), false)
);

WriteLiteral(" class=\"priority-value\"");

WriteLiteral("><div");

WriteLiteral(" class=\"priority-value-icon\"");

WriteAttribute("style", Tuple.Create(" style=\"", 1768), Tuple.Create("\"", 1819)
, Tuple.Create(Tuple.Create("", 1776), Tuple.Create("background-color:", 1776), true)
            
            #line 24 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                                                                                                                  , Tuple.Create(Tuple.Create(" ", 1793), Tuple.Create<System.Object, System.Int32>(matrix.PriorityValue.Color
            
            #line default
            #line hidden
, 1794), false)
, Tuple.Create(Tuple.Create("", 1818), Tuple.Create(";", 1818), true)
);

WriteLiteral("></div> <span>");

            
            #line 24 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                                                                                                       Write(matrix.PriorityValue.Name);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\r\n");


            
            #line 25 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                        }
                        else
                        {

            
            #line default
            #line hidden
WriteLiteral("                        <span>&ndash;</span>\r\n");


            
            #line 28 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                        }
                    }

            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"priority-detail\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"priority-detail-urgency\"");

WriteLiteral(">\r\n");


            
            #line 32 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 32 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                         if (priority.PriorityUrgencyId.HasValue)
                        {

            
            #line default
            #line hidden
WriteLiteral("                            <span>");

            
            #line 34 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                             Write(_TicketView_Priority.Urgency);

            
            #line default
            #line hidden
WriteLiteral(":</span>\r\n");

WriteLiteral("                            <span");

WriteAttribute("title", Tuple.Create(" title=\"", 2366), Tuple.Create("\"", 2417)
            
            #line 35 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
, Tuple.Create(Tuple.Create("", 2374), Tuple.Create<System.Object, System.Int32>(priority.PriorityUrgency.Description
            
            #line default
            #line hidden
, 2374), false)
);

WriteLiteral("><strong>");

            
            #line 35 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                                                                                                                   Write(priority.PriorityUrgency.Name);

            
            #line default
            #line hidden
WriteLiteral("</strong></span>\r\n");


            
            #line 36 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                        }
                        else
                        {

            
            #line default
            #line hidden
WriteLiteral("                            <span>&ndash;</span>\r\n");


            
            #line 39 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </div>\r\n\r\n                    <div");

WriteLiteral(" class=\"priority-detail-impact\"");

WriteLiteral(">\r\n");


            
            #line 43 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 43 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                         if (priority.PriorityImpactId.HasValue)
                        {

            
            #line default
            #line hidden
WriteLiteral("                            <span>");

            
            #line 45 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                             Write(_TicketView_Priority.Impact);

            
            #line default
            #line hidden
WriteLiteral(":</span>\r\n");

WriteLiteral("                            <span");

WriteAttribute("title", Tuple.Create(" title=\"", 2956), Tuple.Create("\"", 3006)
            
            #line 46 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
, Tuple.Create(Tuple.Create("", 2964), Tuple.Create<System.Object, System.Int32>(priority.PriorityImpact.Description
            
            #line default
            #line hidden
, 2964), false)
);

WriteLiteral("><strong>");

            
            #line 46 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                                                                                                                    Write(priority.PriorityImpact.Name);

            
            #line default
            #line hidden
WriteLiteral("</strong></span>\r\n");


            
            #line 47 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                        }
                        else
                        {

            
            #line default
            #line hidden
WriteLiteral("                            <span>&ndash;</span>\r\n");


            
            #line 50 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </div>\r\n                </div>\r\n");


            
            #line 53 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("        </td>\r\n    </tr>\r\n");


            
            #line 56 "..\..\Views\Tickets\_TicketView_Priority.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");


        }
    }
}
#pragma warning restore 1591
