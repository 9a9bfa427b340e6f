/*
 * Renders the vote controls of a ticket view: a badge with the vote count, a remove-vote link, an
 * add-vote link and an empty hidden dialog container titled Votes. The current user is read once
 * at the top. That user's UserProviderKey is compared against the ticket's votes to decide which
 * of the two links gets the hidden class, so exactly one of them shows on load. The badge calls
 * LoadVotes on click, and the links call DeleteVote and AddVote.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.IO;
    using System.Web;
    using System.Security;
    using System.Web.Hosting;
    using System.Web.Helpers;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Security;
    using System.Web.Routing;
    using System.Web.SessionState;

using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;




    	
    
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_Vote.cshtml")]
    public class _Page_Views_Tickets__TicketView_Vote_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {
        public _Page_Views_Tickets__TicketView_Vote_cshtml()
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

WriteLiteral("\r\n");

            
            #line 5 "..\..\Views\Tickets\_TicketView_Vote.cshtml"
  
    // The user is fetched once and reused by both link class tests below; the Any lambdas
    // dereference it, so they expect a non-null user.
    var user = MembershipR.GetUser();

            
            #line default
            #line hidden

WriteLiteral("\r\n\r\n<span");

// The badge gets cursor_pointer only when votes exist; for example, with 3 votes the class reads
// badge cursor_pointer and the text reads 3, while with 0 votes the pointer class is dropped.
WriteAttribute("class", Tuple.Create(" class=\"", 260), Tuple.Create("\"", 353)
, Tuple.Create(Tuple.Create("", 268), Tuple.Create("badge", 268), true)
, Tuple.Create(Tuple.Create(" ", 273), Tuple.Create<System.Object, System.Int32>((Model.TicketViewResult.ticket.TicketVotes.Count == 0 ? "" : "cursor_pointer")
            
            #line 8 "..\..\Views\Tickets\_TicketView_Vote.cshtml"
                  , 274), false)
);

WriteLiteral(" onclick=\"LoadVotes();\"");

WriteLiteral(" id=\"TicketViewCount\"");

WriteLiteral(">");

            
            #line 8 "..\..\Views\Tickets\_TicketView_Vote.cshtml"
                                                                                                                          // Count() here and the Count property above give the
                                                                                                                          // same number of votes.
                                                                                                                          Write(Model.TicketViewResult.ticket.TicketVotes.Count());

            
            #line default
            #line hidden

WriteLiteral("</span>\r\n\r\n<a");

WriteLiteral(" href=\"javascript:DeleteVote()\"");

WriteLiteral(" id=\"TicketVoteDelete\"");

// The class is empty when the user has a vote and hidden otherwise; the add link below uses the
// opposite test, so the two links always show in turn.
WriteAttribute("class", Tuple.Create(" class=\"", 515), Tuple.Create("\"", 637)
, Tuple.Create(Tuple.Create("", 523), Tuple.Create<System.Object, System.Int32>((Model.TicketViewResult.ticket.TicketVotes.Any(an => an.UserProviderKey == user.UserProviderKey) ? "" : "hidden")
            
            #line 11 "..\..\Views\Tickets\_TicketView_Vote.cshtml"
                                               , 523), false)
);

WriteLiteral(">");

Write(LocalResources.Tickets._TicketView_Vote.RemoveVoteFromThisTicket);

WriteLiteral("</a>\r\n<a");

WriteLiteral(" href=\"javascript:AddVote()\"");

WriteLiteral(" id=\"TicketVoteAdd\"");

// This is the same Any test as the remove link with the results swapped; for example, a user whose
// key matches one of 2 votes sees the remove link, and this link gets the hidden class.
WriteAttribute("class", Tuple.Create(" class=\"", 759), Tuple.Create("\"", 881)
, Tuple.Create(Tuple.Create("", 767), Tuple.Create<System.Object, System.Int32>((Model.TicketViewResult.ticket.TicketVotes.Any(an => an.UserProviderKey == user.UserProviderKey) ? "hidden" : "")
            
            #line 12 "..\..\Views\Tickets\_TicketView_Vote.cshtml"
                                               , 767), false)
);

WriteLiteral(">");

Write(LocalResources.Tickets._TicketView_Vote.VoteForThisTicket);

WriteLiteral("</a>\r\n\r\n<div");

// The dialog starts hidden and empty; its title is the localized Votes label, written through
// WriteAttribute like the other dynamic attributes.
WriteLiteral(" id=\"dialog-votes\"");

WriteAttribute("title", Tuple.Create(" title=\"", 971), Tuple.Create("\"", 1025)
            
            #line 14 "..\..\Views\Tickets\_TicketView_Vote.cshtml"
, Tuple.Create(Tuple.Create("", 979), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_Vote.Votes
            
            #line default
            #line hidden
, 979), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" style=\"overflow:auto;\"");

WriteLiteral(">\r\n\r\n</div>");

        }
    }
}
#pragma warning restore 1591
