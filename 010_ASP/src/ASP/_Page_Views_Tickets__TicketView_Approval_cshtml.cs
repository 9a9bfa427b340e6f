#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using LocalResources.Tickets;
    using Requestor.Application.Core.Users;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_Approval.cshtml")]
    public class _Page_Views_Tickets__TicketView_Approval_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {
        public _Page_Views_Tickets__TicketView_Approval_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n\r\n");

            
            #line 5 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
  
    if (Model.TicketApprovals != null && Model.TicketApprovals.Any())
    {
        foreach (TicketApproval tickApproval in Model.TicketApprovals)
        {
        
#line default
#line hidden
WriteLiteral("        <section");

WriteLiteral(" class=\"block approval-form\"");

WriteLiteral(">\r\n\t        <h2");

WriteLiteral(" class=\"block-header\"");

WriteLiteral(">\r\n\r\n");

            
            #line 16 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
             
                string approveHeading = "";
                switch (tickApproval.StartWorkflowPhase)
                {
                    case ApprovalStartWorkflowPhaseEnum.Beginning:
                        approveHeading = Model.TicketType == TicketTypeEnum.Problem 
                            ? _TicketView_Approval.ApproveInitiationProblem 
                            : _TicketView_Approval.ApproveInitiation;
                        break;
                    case ApprovalStartWorkflowPhaseEnum.Preparation:
                        approveHeading = _TicketView_Approval.ApproveProposedChanges;
                        break;
                    case ApprovalStartWorkflowPhaseEnum.Testing:
                        approveHeading = _TicketView_Approval.ApproveOutcomeTesting;
                        break;
                    case ApprovalStartWorkflowPhaseEnum.Resolution:                        
                        if (Model.TicketType == TicketTypeEnum.Problem)
                        {
                            approveHeading = _TicketView_Approval.ApproveOutcomeProblem;
                        }
                        else if (Model.TicketType == TicketTypeEnum.Change)
                        {
                            approveHeading = _TicketView_Approval.ApproveRealizationChange;
                        }
                        else
                        {
                            approveHeading = _TicketView_Approval.ApproveOutcom;
                        }
                        break;                    
                }
            
#line default
#line hidden
WriteLiteral("\r\n                \r\n");

WriteLiteral("                ");

            
            #line 50 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
           Write(approveHeading);

            
            #line default
#line hidden
WriteLiteral("\r\n                \r\n\t        </h2>\r\n            <div");

WriteLiteral(" class=\"block-body overflow\"");

WriteLiteral(">\r\n");

            
            #line 54 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                 
                    TicketApprovalItemApproving tickApprItemApproving = tickApproval.TicketApprovalItems.OfType<TicketApprovalItemApproving>().Single();
                
                
#line default
#line hidden
WriteLiteral("    \r\n");

            
            #line 57 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                     if (tickApproval.Finished)
                    {
                        if (tickApproval.Approved)
                        {
                
#line default
#line hidden
WriteLiteral("                            <div");

WriteLiteral(" class=\"approving-result approved\"");

WriteLiteral(">");

            
            #line 60 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                           Write(_TicketView_Approval.Approved);

            
            #line default
#line hidden
WriteLiteral("</div>   \r\n");

            
            #line 61 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                        }
                        else
                        {
                
#line default
#line hidden
WriteLiteral("                            <div");

WriteLiteral(" class=\"approving-result declined\"");

WriteLiteral(">");

            
            #line 64 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                           Write(_TicketView_Approval.Rejected);

            
            #line default
#line hidden
WriteLiteral("</div>   \r\n");

            
            #line 65 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                        }
                    }
                    else
                    {
                
#line default
#line hidden
WriteLiteral("                        <div");

WriteLiteral(" class=\"approving-result pending\"");

WriteLiteral(">");

            
            #line 68 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                    Write(_TicketView_Approval.Proceeds);

            
            #line default
#line hidden
WriteLiteral("</div>   \r\n");

            
            #line 69 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                    }                
                
#line default
#line hidden
WriteLiteral("                         \r\n                <h2>");

            
            #line 71 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
               Write(tickApproval.Name);

            
            #line default
#line hidden
WriteLiteral("</h2>\r\n\r\n");

            
            #line 73 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                if (!String.IsNullOrEmpty(tickApproval.Description))
                {
                
#line default
#line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">");

            
            #line 75 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                          Write(tickApproval.Description);

            
            #line default
#line hidden
WriteLiteral("</div>\r\n");

            
            #line 76 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                }
                
#line default
#line hidden
WriteLiteral("                \r\n                <div");

WriteLiteral(" style=\"margin-bottom: 8px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 79 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
               Write(_TicketView_Approval.SchemeApproval);

            
            #line default
#line hidden
WriteLiteral(":\r\n\r\n");

            
            #line 81 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                    switch (tickApprItemApproving.ApproveMode)
                    {
                        case ApprovalModeEnum.AtLeastOne:
                
#line default
#line hidden
WriteLiteral("                                ");

            
            #line 84 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                           Write(_TicketView_Approval.AtLeastOneUser);

            
            #line default
#line hidden
WriteLiteral("\r\n");

            
            #line 85 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                            break;
                        case ApprovalModeEnum.All:
                
#line default
#line hidden
WriteLiteral("                                ");

            
            #line 87 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                           Write(_TicketView_Approval.AllUsers);

            
            #line default
#line hidden
WriteLiteral("\r\n");

            
            #line 88 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                            break;
                        case ApprovalModeEnum.MoreThanPercentage:
                
#line default
#line hidden
WriteLiteral("                                ");

            
            #line 90 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                           Write(_TicketView_Approval.MoreThan);

            
            #line default
#line hidden
WriteLiteral(" ");

            
            #line 90 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                        Write(tickApprItemApproving.ApprovePercentage.ToString());

            
            #line default
#line hidden
WriteLiteral(" % ");

            
            #line 90 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                                                                             Write(_TicketView_Approval.Users);

            
            #line default
#line hidden
WriteLiteral(" ");

WriteLiteral("\r\n");

            
            #line 91 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                            break;
                        case ApprovalModeEnum.SequentialUsers:
                
#line default
#line hidden
WriteLiteral("                                ");

            
            #line 93 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                           Write(_TicketView_Approval.UsersConsecutively);

            
            #line default
#line hidden
WriteLiteral("\r\n");

            
            #line 94 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                            break;
                        case ApprovalModeEnum.SequentialWorkPositions:
                
#line default
#line hidden
WriteLiteral("                                ");

            
            #line 96 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                           Write(_TicketView_Approval.WorkPositionSequential);

            
            #line default
#line hidden
WriteLiteral("\r\n");

            
            #line 97 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                            break;
                        case ApprovalModeEnum.SequentialWorkPositionsInConfigurationItemAndWorkPositions:
                
#line default
#line hidden
WriteLiteral("                                ");

            
            #line 99 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                           Write(_TicketView_Approval.WorkPositionInInventarSequential);

            
            #line default
#line hidden
WriteLiteral("\r\n");

            
            #line 100 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                            break;
                    }                
                
#line default
#line hidden
WriteLiteral("                </div>\r\n                \r\n");

            
            #line 104 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                 
                    var taiaus = tickApprItemApproving.Users
                        .Select(taiau => new { taiau, mur = MembershipR.GetUserByUserProviderKey(taiau.UserProviderKey) })
                        .Where(x => x.mur != null);
                    if (tickApprItemApproving.IsSequential)
                        taiaus = taiaus.OrderBy(x => x.taiau.Index).ToList();
                    else
                        taiaus = taiaus.OrderBy(x => x.mur.LastName).ThenBy(x => x.mur.FirstName).ToList();

                    if (taiaus.Count() > 0)
                    {
                        bool actualUserOk = true;
                        foreach (var taiau in taiaus)
                        {
                
#line default
#line hidden
WriteLiteral("                            <div");

WriteAttribute("class", Tuple.Create(" class=\"", 6240), Tuple.Create("\"", 6479)
           , Tuple.Create(Tuple.Create("", 6248), Tuple.Create("approving-row", 6248), true)
           , Tuple.Create(Tuple.Create(" ", 6261), Tuple.Create<System.Object, System.Int32>(taiau.mur.UserProviderKey == Model.loggedUser.UserProviderKey ? "vote" : ""
                                                                                        , 6262), false)
           , Tuple.Create(Tuple.Create(" ", 6339), Tuple.Create<System.Object, System.Int32>((tickApprItemApproving.IsSequential && taiau.taiau.Approved == null && actualUserOk && !tickApproval.Finished ? "bold" : "")
                                                                                        , 6340), false)
           );

WriteLiteral(">\r\n");

            
            #line 117 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                
                                    if (tickApprItemApproving.IsSequential)
                                    {
                                    
#line default
#line hidden
WriteLiteral("                                    <span>");

            
            #line 120 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                     Write(taiau.taiau.Index + 1);

            
            #line default
#line hidden
WriteLiteral(".</span>    \r\n");

            
            #line 121 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                    }
                                
#line default
#line hidden
WriteLiteral("                                \r\n                                <span");

WriteLiteral(" class=\"approving-user\"");

WriteLiteral(">\r\n                                    <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"user-info\"");

WriteLiteral(" data-userproviderkey=\"");

            
            #line 124 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                                       Write(taiau.mur.UserProviderKey);

            
            #line default
#line hidden
WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6941), Tuple.Create("\"", 6967)
            , Tuple.Create(Tuple.Create("", 6949), Tuple.Create<System.Object, System.Int32>(taiau.mur.FullName, 6949), false)
            );

WriteLiteral(">");

            
            #line 124 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                                                                                                            Write(taiau.mur.FullName_LastNameFirst);

            
            #line default
#line hidden
WriteLiteral("</a>\r\n                                </span>\r\n                                <span");

WriteLiteral(" class=\"approving-status\"");

WriteLiteral(">\r\n");

            
            #line 128 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                     if (taiau.taiau.Approved != null)
                                    {
                                        if (taiau.taiau.Approved.Value)
                                        {
                                        
#line default
#line hidden
WriteLiteral("                                            <span");

WriteLiteral(" class=\"icon approved\"");

WriteLiteral(">");

            
            #line 131 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                         Write(GlobalResources.Approvals.Approved);

            
            #line default
#line hidden
WriteLiteral("</span>\r\n");

            
            #line 132 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                            actualUserOk = true;
                                        }
                                        else
                                        {
                                        
#line default
#line hidden
WriteLiteral("                                            <span");

WriteLiteral(" class=\"icon declined\"");

WriteLiteral(">");

            
            #line 134 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                       Write(GlobalResources.Approvals.Declined);

            
            #line default
#line hidden
WriteLiteral("</span>                                            \r\n");

            
            #line 135 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                        }
                                    }
                                    else
                                    {
                                        #region aktualni uzivatel a neschvalovany tiket
                                        if (taiau.mur.UserProviderKey == Model.loggedUser.UserProviderKey
                                            && !tickApproval.Finished
                                            && (!tickApprItemApproving.IsSequential
                                            || (actualUserOk && !tickApproval.Finished)))
                                        {
                                        
#line default
#line hidden
WriteLiteral("                                            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"button-orange small approve-button\"");

WriteLiteral(" data-approve=\"True\"");

WriteLiteral(" data-ticket-approval-id=\"");

            
            #line 145 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                                                                  Write(tickApproval.Id);

            
            #line default
#line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 145 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                                                                                          Write(_TicketView_Approval.Approve);

            
            #line default
#line hidden
WriteLiteral("</button>\r\n");

WriteLiteral("                                            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"button-blue small approve-button\"");

WriteLiteral(" data-approve=\"False\"");

WriteLiteral(" data-ticket-approval-id=\"");

            
            #line 146 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                                                                  Write(tickApproval.Id);

            
            #line default
#line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 146 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                                                                                        Write(_TicketView_Approval.Reject);

            
            #line default
#line hidden
WriteLiteral("</button>\r\n");

            
            #line 147 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                        }
                                        #endregion
                                        else
                                        {
                                            // pro neinicializovane odhlasovani v sekvencnim schvalovani muze chybet
                                            if (tickApproval.Finished && !tickApprItemApproving.IsSequential)
                                            {
                                            
#line default
#line hidden
WriteLiteral("                                                <span");

WriteLiteral(" class=\"icon no_response\"");

WriteLiteral(">");

            
            #line 151 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                           Write(GlobalResources.Approvals.NoResponse);

            
            #line default
#line hidden
WriteLiteral("</span>\r\n");

            
            #line 152 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                            }
                                            else if (!tickApprItemApproving.IsSequential
                                                || (actualUserOk && !tickApproval.Finished))
                                            {
                                            
#line default
#line hidden
WriteLiteral("                                                <span");

WriteLiteral(" class=\"icon pending\"");

WriteLiteral(">");

            
            #line 155 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                        Write(GlobalResources.Approvals.Pending);

            
            #line default
#line hidden
WriteLiteral("</span>\r\n");

            
            #line 156 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                            }                                                
                                        }
                                        actualUserOk = false;
                                    }
                                        
#line default
#line hidden
WriteLiteral("                                </span>\r\n                                <span");

WriteLiteral(" class=\"approving-time\"");

WriteLiteral(">\r\n");

            
            #line 181 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                     if (taiau.taiau.Approved != null)
                                    {
                                        if (taiau.taiau.ApprovedOrNotUTC != null)
                                        {
                                        
#line default
#line hidden
WriteLiteral("                                            ");

            
            #line 184 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                       Write(String.Format("{0:d} {0:t}", TimeZoneInfo.ConvertTimeFromUtc((DateTime)taiau.taiau.ApprovedOrNotUTC, Model.loggedUser.TimeZone)));

            
            #line default
#line hidden
WriteLiteral("\r\n");

            
            #line 185 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                        }
                                    }
                                    else
                                    {
                                        if (taiau.taiau.CreatedUTC != null)
                                        {
                                        
#line default
#line hidden
WriteLiteral("                                            ");

WriteLiteral("od ");

            
            #line 190 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                                                 Write(String.Format("{0:d} {0:t}", TimeZoneInfo.ConvertTimeFromUtc((DateTime)taiau.taiau.CreatedUTC, Model.loggedUser.TimeZone)));

            
            #line default
#line hidden
WriteLiteral("\r\n");

            
            #line 191 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                        }
                                    }
                                
#line default
#line hidden
WriteLiteral("                                </span>\r\n                            </div>                            \r\n");

            
            #line 194 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                        }
                    }
                    else
                    {
                        
#line default
#line hidden
WriteLiteral("                        <span");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">");

            
            #line 198 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                                          Write(_TicketView_Approval.MissingApprovers);

            
            #line default
#line hidden
WriteLiteral("</span>\r\n");

            
            #line 199 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                    }
                
#line default
#line hidden
WriteLiteral("\r\n\r\n            </div>\r\n        </section>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n");

            
            #line 205 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
        }
        
#line default
#line hidden
WriteLiteral("    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n        $(document).ready(function () {\r\n            $(\'button.approve-button\').click" +
"(function () {\r\n                var approve = $(this).data(\'approve\');\r\n           " +
"     var ticketApprovalId = $(this).data(\'ticket-approval-id\');\r\n\r\n              " +
"  OnAjaxBegin();\r\n\r\n                $.post(\r\n                    \'");

            
            #line 214 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
                     Write(Url.Action("TicketApproveVote"));

            
            #line default
#line hidden
WriteLiteral("\',\r\n                    {\r\n                        ticketApprovalId: ticketApp" +
"rovalId,\r\n                        approve: approve,\r\n                    },\r" +
"\n                    function (data) {\r\n                    },\r\n              " +
"      \"json\"\r\n                    )\r\n                    .fail(function (error)" +
@" { alert(error.responseText); })
                    .done(function () { location.reload(); });
            });
        });

    </script>
");

            
            #line 227 "..\..\Views\Tickets\_TicketView_Approval.cshtml"
    }

#line default
#line hidden
WriteLiteral("\r\n  ");

        }
    }
}
#pragma warning restore 1591
