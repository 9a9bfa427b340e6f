/*
 * Renders the header of a ticket's communication history: a Bootstrap button group followed by a
 * localized "communication history" heading. Each button carries a data-message-type value and a
 * localized tooltip. The button whose value equals the model's TicketViewCookieShowMessagesType
 * string gets the extra "active" class. The PUBLIC_COMMENTS_ONLY button is written only when the
 * logged user is an operator. No message entries are written by this code.
 */
#pragma warning disable 1591

namespace ASP {
    using RequestorWebMVC.Models;
    using System;
    using System.Linq.Expressions;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    #line 2 "..\..\Views\Tickets\_TicketView_MessagesHistoryLine.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\_TicketView_MessagesHistoryLine.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_TicketView_MessagesHistoryLine.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Tickets\_TicketView_MessagesHistoryLine.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    public class _Page_Views_Tickets__TicketView_MessagesHistoryLine_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel> {
        public _Page_Views_Tickets__TicketView_MessagesHistoryLine_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
            // The outer div with class "simple" wraps the section and is closed by the last
            // literal.
            this.WriteLiteral("<div");

WriteLiteral(" class=\"simple\"");

WriteLiteral(">\r\n    <section");

WriteLiteral(" id=\"ticket-communication\"");

WriteLiteral(">\r\n\r\n        <div");

// This group holds up to four buttons, tagged COMMENTS_ONLY, PUBLIC_COMMENTS_ONLY, EVENTS_ONLY and
// ALL in data-message-type.
WriteLiteral(" id=\"divMessagesType\"");

WriteLiteral(" class=\"btn-group right\"");

WriteLiteral(" role=\"group\"");

WriteLiteral(">\r\n          <button");

WriteLiteral(" type=\"button\"");

// WriteAttribute builds the class value from fragments, each paired with its character offset in
// the view source. The "btn", "btn-secondary" and "btn-sm" fragments are flagged true and written
// literally. The conditional fragment is flagged false and written as an encoded value. Example:
// with the model string "COMMENTS_ONLY" this yields "btn btn-secondary btn-sm active". The == test
// is ordinal and case-sensitive, so "comments_only" or null leaves this button inactive.
WriteAttribute("class", Tuple.Create(" class=\"", 218), Tuple.Create("\"", 327)
, Tuple.Create(Tuple.Create("", 226), Tuple.Create("btn", 226), true)
, Tuple.Create(Tuple.Create(" ", 229), Tuple.Create("btn-secondary", 230), true)
, Tuple.Create(Tuple.Create(" ", 243), Tuple.Create("btn-sm", 244), true)
, Tuple.Create(Tuple.Create(" ", 250), Tuple.Create<System.Object, System.Int32>(Model.TicketViewCookieShowMessagesType == "COMMENTS_ONLY" ? "active" : ""
, 251), false)
);

WriteLiteral(" data-message-type=\"COMMENTS_ONLY\"");

WriteLiteral(" data-toggle=\"tooltip\"");

// The tooltip text comes from the localized resources and is HTML-encoded because its fragment is
// flagged false.
WriteAttribute("title", Tuple.Create(" title=\"", 384), Tuple.Create("\"", 444)
, Tuple.Create(Tuple.Create("", 392), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ShowCommentsOnly
, 392), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"far fa-comments fa-fw\"");

WriteLiteral("></i></button>\r\n");

            
            #line 16 "..\..\Views\Tickets\_TicketView_MessagesHistoryLine.cshtml"
            // Non-operators see three buttons and operators see four. If a non-operator's model
            // string is "PUBLIC_COMMENTS_ONLY", none of the rendered buttons gets the active
            // class.
            if (Model.loggedUser.IsOperator)
            {

            
            #line default
            #line hidden
            this.WriteLiteral("            <button");

WriteLiteral(" type=\"button\"");

// This uses the same class pattern as the other buttons, activated only by an exact
// "PUBLIC_COMMENTS_ONLY" match.
WriteAttribute("class", Tuple.Create(" class=\"", 585), Tuple.Create("\"", 701)
, Tuple.Create(Tuple.Create("", 593), Tuple.Create("btn", 593), true)
, Tuple.Create(Tuple.Create(" ", 596), Tuple.Create("btn-secondary", 597), true)
, Tuple.Create(Tuple.Create(" ", 610), Tuple.Create("btn-sm", 611), true)
, Tuple.Create(Tuple.Create(" ", 617), Tuple.Create<System.Object, System.Int32>(Model.TicketViewCookieShowMessagesType == "PUBLIC_COMMENTS_ONLY" ? "active" : ""
, 618), false)
);

WriteLiteral(" data-message-type=\"PUBLIC_COMMENTS_ONLY\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 765), Tuple.Create("\"", 831)
, Tuple.Create(Tuple.Create("", 773), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ShowPublicCommentsOnly
, 773), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-comment-slash fa-fw\"");

WriteLiteral("></i></button>\r\n");

            
            #line 20 "..\..\Views\Tickets\_TicketView_MessagesHistoryLine.cshtml"
            }

            
            #line default
            #line hidden
            this.WriteLiteral("          <button");

WriteLiteral(" type=\"button\"");

// The EVENTS_ONLY button is written for every user, outside the operator check.
WriteAttribute("class", Tuple.Create(" class=\"", 930), Tuple.Create("\"", 1037)
, Tuple.Create(Tuple.Create("", 938), Tuple.Create("btn", 938), true)
, Tuple.Create(Tuple.Create(" ", 941), Tuple.Create("btn-secondary", 942), true)
, Tuple.Create(Tuple.Create(" ", 955), Tuple.Create("btn-sm", 956), true)
, Tuple.Create(Tuple.Create(" ", 962), Tuple.Create<System.Object, System.Int32>(Model.TicketViewCookieShowMessagesType == "EVENTS_ONLY" ? "active" : ""
, 963), false)
);

WriteLiteral(" data-message-type=\"EVENTS_ONLY\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1092), Tuple.Create("\"", 1150)
, Tuple.Create(Tuple.Create("", 1100), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ShowEventsOnly
, 1100), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-info fa-fw\"");

WriteLiteral("></i></button>\r\n          <button");

WriteLiteral(" type=\"button\"");

// This button is active only on an exact "ALL" match.
WriteAttribute("class", Tuple.Create(" class=\"", 1227), Tuple.Create("\"", 1326)
, Tuple.Create(Tuple.Create("", 1235), Tuple.Create("btn", 1235), true)
, Tuple.Create(Tuple.Create(" ", 1238), Tuple.Create("btn-secondary", 1239), true)
, Tuple.Create(Tuple.Create(" ", 1252), Tuple.Create("btn-sm", 1253), true)
, Tuple.Create(Tuple.Create(" ", 1259), Tuple.Create<System.Object, System.Int32>(Model.TicketViewCookieShowMessagesType == "ALL" ? "active" : ""
, 1260), false)
);

WriteLiteral(" data-message-type=\"ALL\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1373), Tuple.Create("\"", 1438)
, Tuple.Create(Tuple.Create("", 1381), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ShowCommentsAndEvents
, 1381), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"far fa-comments fa-fw\"");

// A literal "+" between the comments icon and the info icon shows that this button covers both
// comments and events.
WriteLiteral("></i>+<i");

WriteLiteral(" class=\"fas fa-info fa-fw\"");

WriteLiteral("></i></button>\r\n        </div>\r\n\r\n        <h2>");

            
            #line 33 "..\..\Views\Tickets\_TicketView_MessagesHistoryLine.cshtml"
       // Write HTML-encodes the localized heading string before output.
       Write(LocalResources.Tickets._TicketView.CommunicationHistory);

            
            #line default
            #line hidden
            // This closes the heading and the section; the remaining literal closes the outer div.
            this.WriteLiteral("</h2>\r\n    </section>\r\n\r\n    ");

WriteLiteral("\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
