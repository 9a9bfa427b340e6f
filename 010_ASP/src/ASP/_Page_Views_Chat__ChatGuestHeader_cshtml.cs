/*
 * Renders the header of a guest's chat window as HTML with Knockout data-bind attributes: a title
 * span, then a toolbox holding a minimize link and a close link. The server fills in the colors,
 * spacing and localized texts from the ChatModel. The client-side view model decides at run time
 * which title text shows and whether the close link is visible. Markup is emitted strictly in call
 * order, so the WriteLiteral and WriteAttribute calls must keep their sequence for the output to
 * nest correctly.
 */
namespace ASP {
    using RequestorWebMVC;
    
    
    #line 2 "..\..\Views\Chat\_ChatGuestHeader.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Chat\_ChatGuestHeader.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Chat\_ChatGuestHeader.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Chat\_ChatGuestHeader.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Chat\_ChatGuestHeader.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Chat\_ChatGuestHeader.cshtml"
    using LocalResources.Chat;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Chat\_ChatGuestHeader.cshtml"
    
    #line default
    #line hidden
    using System;

/// <summary>
/// Typed to ChatModel; Execute reads FontColor, Position, BorderRadius and Texts from it, so the
/// model must be non-null when the view runs.
/// </summary>
public class _Page_Views_Chat__ChatGuestHeader_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ChatModel> {

#line hidden
/// <summary>
/// Casts the request's application object to global_asax; the cast throws if the running
/// application is of another type.
/// </summary>
protected global_asax ApplicationInstance {
    get {
        return ((global_asax)(this.Context.ApplicationInstance));
    }
}

public override void Execute() {
WriteLiteral("\r\n<span");

WriteLiteral(" class=\"guest-header-title\"");

// Builds style="color: <FontColor>;", where WriteAttribute encodes the model value (flagged false)
// and writes the pieces flagged true as they are.
WriteAttribute("style", Tuple.Create(" style=\"", 119), Tuple.Create("\"", 151)
, Tuple.Create(Tuple.Create("", 127), Tuple.Create("color:", 127), true)
, Tuple.Create(Tuple.Create(" ", 133), Tuple.Create<System.Object, System.Int32>(Model.FontColor
, 134), false)
, Tuple.Create(Tuple.Create("", 150), Tuple.Create(";", 150), true)
);

// The binding shows the offline button text when no operator can take new guests and nobody has
// accepted the chat, otherwise the chat window title; both texts sit inside single-quoted
// JavaScript strings.
WriteLiteral(" data-bind=\"text: !chatProfileOperatorsAvailability.canReceiveNewGuests() && !isAc" +
"ceptedByAnybody() ? \'");


#line 2 "..\..\Views\Chat\_ChatGuestHeader.cshtml"
                                                                                                                                                 // HTML-encoding first and JavaScript-string-encoding
                                                                                                                                                 // second lets the text survive both the
                                                                                                                                                 // double-quoted attribute and the single-quoted
                                                                                                                                                 // literal; the client then calls htmlDecode() on the
                                                                                                                                                 // literal before displaying it.
                                                                                                                                                 Write(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Model.Texts.ChatButtonOffline)));

#line default
#line hidden

WriteLiteral("\'.htmlDecode() : \'");


#line 2 "..\..\Views\Chat\_ChatGuestHeader.cshtml"
                                                                                                                                                                                      Write(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Model.Texts.ChatWindow)));

#line default
#line hidden

WriteLiteral("\'.htmlDecode()\"");

WriteLiteral("></span>\r\n<div");

WriteLiteral(" class=\"guest-header-toolbox list-group\"");

// Side and size both follow Position: a bottom position gives "margin-right: Npx; right: 2px;",
// any other gives "margin-top: Npx; top: 2px;". N is BorderRadius/3 + 3, so a BorderRadius of 12
// yields 7px.
WriteAttribute("style", Tuple.Create(" style=\"", 443), Tuple.Create("\"", 591)
, Tuple.Create(Tuple.Create("", 451), Tuple.Create("margin-", 451), true)
, Tuple.Create(Tuple.Create("", 458), Tuple.Create<System.Object, System.Int32>((Model.Position.IsBottom()? "right" : "top")
, 458), false)
, Tuple.Create(Tuple.Create("", 504), Tuple.Create(":", 504), true)
, Tuple.Create(Tuple.Create(" ", 505), Tuple.Create<System.Object, System.Int32>(Model.BorderRadius/3 + 3
, 506), false)
, Tuple.Create(Tuple.Create("", 535), Tuple.Create("px;", 535), true)
, Tuple.Create(Tuple.Create(" ", 538), Tuple.Create<System.Object, System.Int32>((Model.Position.IsBottom()? "right" : "top")
, 539), false)
, Tuple.Create(Tuple.Create("", 585), Tuple.Create(":", 585), true)
, Tuple.Create(Tuple.Create(" ", 586), Tuple.Create("2px;", 587), true)
);

WriteLiteral(">\r\n    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"guest-header-toolbox-minimize\"");

WriteLiteral(">\r\n        <i");

WriteLiteral(" class=\"fa fa-minus\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteAttribute("style", Tuple.Create(" style=\"", 700), Tuple.Create("\"", 734)
, Tuple.Create(Tuple.Create("", 708), Tuple.Create("color:", 708), true)
, Tuple.Create(Tuple.Create(" ", 714), Tuple.Create<System.Object, System.Int32>(Model.FontColor
, 715), false)
, Tuple.Create(Tuple.Create("", 733), Tuple.Create(";", 733), true)
);

WriteLiteral("></i>\r\n    </a>\r\n    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteAttribute("style", Tuple.Create(" style=\"", 796), Tuple.Create("\"", 830)
, Tuple.Create(Tuple.Create("", 804), Tuple.Create("color:", 804), true)
, Tuple.Create(Tuple.Create(" ", 810), Tuple.Create<System.Object, System.Int32>(Model.FontColor
, 811), false)
, Tuple.Create(Tuple.Create("", 829), Tuple.Create(";", 829), true)
);

// The close link points at the tab '#tabTermination_' plus the session id, and it is shown only
// while the chat is on the server, a session exists and that session is not terminated.
WriteLiteral(" data-bind=\"attr: {href: \'#tabTermination_\' + sessionId}, visible: isOnServer() &" +
"& session() && !session().IsTerminated\"");

WriteLiteral(" class=\"guest-header-toolbox-close\"");

WriteLiteral(">\r\n        <i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n    </a>\r\n</div>");

}
}
}
