/*
 * Renders the follow-up messages of one ticket view: user messages other than the first, system
 * event notes, and a hidden confirmation block for deleting attachments. Execute orders the
 * model's ticket messages by creation time in the direction set by the loaded configuration. Each
 * user message goes to the _TicketView-TicketUserMessage partial with its permissions and
 * visibility. Each system message is written inline, with its text built by MakeTicketSysMessage.
 * Which entries start hidden depends on the show-messages cookie value held in the model, and a
 * no-communication note follows the list when no user message besides the first exists.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
    using Requestor.Application.Core;
    
    #line default
    #line hidden
    
    #line 3 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
    using Requestor.Application.Core.Config;
    
    #line default
    #line hidden
    
    #line 4 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
    using Requestor.Domain.Model.DataTypes;
    
    #line default
    #line hidden
    
    #line 5 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    
    #line 6 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 7 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
    using LocalResources.Tickets;
    
    #line default
    #line hidden
    
    #line 8 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    using Requestor.Application.Core.Localization;
    using Requestor.Application.Interfaces;
    
    public class _Page_Views_Tickets__TicketView_OtherMessages_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {



/// <summary>
/// Builds the localized text of a system message by fetching the resource's text, then replacing
/// the placeholders %1% to %6% with the matching CodeBook values. Every occurrence of a placeholder
/// is replaced. A null or empty CodeBook leaves its placeholder in the text as written. For
/// example, with CodeBook1 "Sales", the text "from %1%" becomes "from Sales".
/// </summary>
public string MakeTicketSysMessage(TicketSysMessage tsm)
{
    string sysMsg = Languages.GetText(tsm.Resource);
    // For category moves, CodeBook3 holds a ticket type. When it parses as TicketTypeEnum, it is
    // swapped for that type's localized text before substitution. The message object itself is
    // changed, so CodeBook3 stays translated after the call. A value that does not parse is used
    // unchanged.
    if (tsm.Resource == TicketSysMessageResourceEnum.TicketWasMovedFromCategory || tsm.Resource == TicketSysMessageResourceEnum.TicketWasMovedToCategory)
    {
        TicketTypeEnum tt;

        if (Enum.TryParse(tsm.CodeBook3, out tt))
            tsm.CodeBook3 = Languages.GetText(tt);
    }
    if (!string.IsNullOrEmpty(tsm.CodeBook1)) sysMsg = sysMsg.Replace("%1%", tsm.CodeBook1);
    if (!string.IsNullOrEmpty(tsm.CodeBook2)) sysMsg = sysMsg.Replace("%2%", tsm.CodeBook2);
    if (!string.IsNullOrEmpty(tsm.CodeBook3)) sysMsg = sysMsg.Replace("%3%", tsm.CodeBook3);
    if (!string.IsNullOrEmpty(tsm.CodeBook4)) sysMsg = sysMsg.Replace("%4%", tsm.CodeBook4);
    if (!string.IsNullOrEmpty(tsm.CodeBook5)) sysMsg = sysMsg.Replace("%5%", tsm.CodeBook5);
    if (!string.IsNullOrEmpty(tsm.CodeBook6)) sysMsg = sysMsg.Replace("%6%", tsm.CodeBook6);
    return sysMsg;
}

        public _Page_Views_Tickets__TicketView_OtherMessages_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                // The cast throws InvalidCastException if the running application object is not a
                // global_asax.
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 10 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"



    // Current moment in the logged user's time zone; only its date part is passed on, to each
    // user-message partial.
    var todayUserTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, Model.loggedUser.TimeZone);
    var todayDate = todayUserTime.Date;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n");


    // An Ascending setting lists the oldest message first; any other setting lists the newest
    // first. The ordering is deferred and runs when the loop below enumerates it.
    var ticketViewResultMessagesOrder = RequestorConfig.loadedConfig.TicketMessagesOrder == TicketMessagesOrderEnum.Ascending ? Model.TicketViewResult.ticketMessages.OrderBy(tm => tm.ticketMessage.CreatedUTC) : Model.TicketViewResult.ticketMessages.OrderByDescending(tm => tm.ticketMessage.CreatedUTC);

            
            #line default
            #line hidden
WriteLiteral(" \r\n\r\n");



    foreach (TicketViewResultMessage tvrum in ticketViewResultMessagesOrder)
    {
        // Each message is tried as a user message and as a system message. One that is neither
        // writes nothing.
        var tum = tvrum.ticketMessage as TicketUserMessage;
        var tsm = tvrum.ticketMessage as TicketSysMessage;

        if (tum != null)
        {
            // The ticket's first user message is left out of this list.
            if (tum.FirstMessage)
                continue;


            

            
            #line default
            #line hidden
            
            #line 23 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
             // Delete, edit and split rights are asked of the ticket service for this message and
             // the logged user's provider key. The entry starts hidden when the cookie value is
             // EVENTS_ONLY, or when it is PUBLIC_COMMENTS_ONLY and the message is private.
             Html.RenderPartial("_TicketView-TicketUserMessage", new TicketViewModel.TicketUserMessageModel { tm = tvrum.ticketMessage, tvrum = tvrum, loggedUser = Model.loggedUser, todayDate = todayDate, ticketClosed = Model.TicketViewResult.ticket.Closed, ticketSubmitterKey = Model.TicketViewResult.ticket.SubmitterKey, canDelete = (tum != null ? Model.TicketService.CanDeleteMessage(tum, Model.loggedUser.UserProviderKey) : false), canEdit = (tum != null ? Model.TicketService.CanEditMessage(tum, Model.loggedUser.UserProviderKey) : false), UserCan = Model.UserCan, hidden = Model.TicketViewCookieShowMessagesType == "EVENTS_ONLY" || (Model.TicketViewCookieShowMessagesType == "PUBLIC_COMMENTS_ONLY" && tvrum.ticketMessage.Private), canSplit = (tum != null ? Model.TicketService.CanSplitTicket(tum, Model.loggedUser.UserProviderKey) : false) });
            

            
            #line default
            #line hidden

        }
        else if (tsm != null)
        {
            WriteLiteral("        <p");

// System notes get the hidden class unless the cookie value is EVENTS_ONLY or ALL, so
// PUBLIC_COMMENTS_ONLY hides them.
WriteAttribute("class", Tuple.Create(" class=\"", 2908), Tuple.Create("\"", 3060)
, Tuple.Create(Tuple.Create("", 2916), Tuple.Create("communication-note", 2916), true)
, Tuple.Create(Tuple.Create(" ", 2934), Tuple.Create<System.Object, System.Int32>((Model.TicketViewCookieShowMessagesType == "EVENTS_ONLY" || Model.TicketViewCookieShowMessagesType == "ALL") ? "" : "hidden"
, 2935), false)
);

WriteLiteral(">");

            
            #line 38 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
                                                                                                                                                                                                                                 // Creation time converted from UTC to the user's
                                                                                                                                                                                                                                 // zone, in the general short date and time pattern
                                                                                                                                                                                                                                 // of the current culture.
                                                                                                                                                                                                                                 Write(String.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(tsm.CreatedUTC, Model.loggedUser.TimeZone)));

            
            #line default
            #line hidden
WriteLiteral(": <strong>");

            
            #line 38 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
                                                                                                                                                                                                                                                                                                             // The text is written through Write, so it is
                                                                                                                                                                                                                                                                                                             // HTML-encoded inside the strong element.
                                                                                                                                                                                                                                                                                                             Write(MakeTicketSysMessage(tsm));

            
            #line default
            #line hidden
WriteLiteral("</strong></p>\r\n");


        }
    }



            
            #line default
            #line hidden
WriteLiteral("\r\n");



    // Only user messages other than the first count here. System notes do not count, and hidden
    // flags are ignored, so the note can appear beneath listed events.
    if (!Model.TicketViewResult.ticketMessages.Select(x => x.ticketMessage).OfType<TicketUserMessage>().Where(x => !x.FirstMessage).Any())
    {


            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"simple\"");

WriteLiteral("><em>");

            
            #line 50 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
                               Write(_TicketView.NoCommunication);

            
            #line default
            #line hidden
WriteLiteral("</em></div>\r\n");

            
            #line 51 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
    }


            
            #line default
            #line hidden
// Confirmation block for deleting an attachment, written with the hidden class. Its name span is
// left empty in this output.
WriteLiteral("\r\n<div");

WriteLiteral(" id=\"dialog-confirm-delete-attachment\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3507), Tuple.Create("\"", 3567)
            
            #line 54 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
, Tuple.Create(Tuple.Create("", 3515), Tuple.Create<System.Object, System.Int32>(_TicketView.DeleteAttachment
            
            #line default
            #line hidden
, 3515), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 55 "c:\requestor\src\Presentation\Views\Tickets\_TicketView-OtherMessages.cshtml"
                                                                                                                                            Write(_TicketView.AreYouSureToDeleteAttachment);

            
            #line default
            #line hidden
WriteLiteral(" &quot;<span");

WriteLiteral(" id=\"confirm-delete-attachment-name\"");

WriteLiteral("></span>&quot;?</p>\r\n</div>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
