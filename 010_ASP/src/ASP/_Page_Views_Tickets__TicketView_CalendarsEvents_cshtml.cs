/*
 * Renders the calendar-events block of a ticket view from a TicketCalendarSchedulerEventsModel: a
 * collapsible aside filled by a partial view, a delete-confirmation dialog, a create-event form
 * dialog with a reminder list, and a hidden reminder-row template. Execute writes this markup in
 * document order and ends with an inline script that turns the two dialog divs into jQuery UI
 * dialogs and wires the reminder buttons. The script and the markup are linked only through
 * element ids such as EventClassicFromDate or divRemindersEventClassic, plus the page-level
 * calendarSchedulerEventId variable, so renaming an id here means changing the script too. Saving
 * posts the form as JSON to the CalendarScheduler AddEvent action, and confirming a delete posts
 * to DeleteEvent.
 */
namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using GlobalResources;
    using LocalResources;
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using Newtonsoft.Json;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    using Trirand.Web.Mvc;
    
    
    #line 3 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    
    
    
    /// <summary>
    /// View page typed to TicketCalendarSchedulerEventsModel; Execute reads UnavaibleTypes,
    /// CalendarsEnabledToAdd, ReminderTypes and ReminderTimes from Model and hands the whole model
    /// to the content partial, so each of these must be set before the view renders.
    /// </summary>
    public class _Page_Views_Tickets__TicketView_CalendarsEvents_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketCalendarSchedulerEventsModel>
    {

        public _Page_Views_Tickets__TicketView_CalendarsEvents_cshtml()
        {
        }

#line 1 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
        /// <summary>
        /// Gives the running application object as global_asax; the cast throws
        /// InvalidCastException if Context.ApplicationInstance is of any other type. Execute does
        /// not read it.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page in a single pass in the order the HTML appears, so each WriteLiteral
        /// continues the tag opened by the call before it; for example "&lt;aside" is followed by
        /// its id, then its class, then "&gt;", and moving any one of these calls breaks the tag.
        /// </summary>
        public override void Execute()
        {

WriteLiteral("<script");

// Appending the application's version query string makes the script URL change whenever that value
// changes, so a browser cache keyed by URL fetches the new file instead of reusing an old copy.
// The value goes through Url.Content, which resolves the leading ~ against the application root.
WriteAttribute("src", Tuple.Create(" src=\"", 114), Tuple.Create("\"", 254)
, Tuple.Create(Tuple.Create("", 120), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-TicketView-CalendarsEvents.js?ver=" + RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
, 120), false)
);

WriteLiteral(" type=\"text/javascript\"");

// The external script tag comes before everything else, and a plain script tag without async runs
// before later markup is parsed, so its code is loaded by the time the inline script at the end of
// the page runs.
WriteLiteral("></script>\r\n\r\n<aside");

WriteLiteral(" id=\"ticket-calendar-scheduler-events\"");

WriteLiteral(" class=\"block rolled-up\"");

WriteLiteral(">\r\n");

            
            #line 14 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
       // RenderPartial writes the partial's output straight into the response at this point,
       // inside the aside, using the same model instance rather than a copy built here.
       Html.RenderPartial("_TicketView-CalendarsEventsContent", Model); 
            
            #line default
            #line hidden
WriteLiteral("\r\n</aside>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-ticket-view-delete-calendar-scheduler-event\"");

// The title comes from a localized resource and is passed as a non-literal value, so it is
// HTML-encoded before being written into the attribute.
WriteAttribute("title", Tuple.Create(" title=\"", 524), Tuple.Create("\"", 595)
, Tuple.Create(Tuple.Create("", 532), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_CalendarsEvents.DeleteEvent
, 532), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 17 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                               // Write HTML-encodes the localized question, so
                                                                               // markup characters in the resource text appear as
                                                                               // text rather than as tags.
                                                                               Write(LocalResources.Tickets._TicketView_CalendarsEvents.AreYouReallyWantToDeleteTheEvent);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-create-new-event\"");

// Starts hidden; the inline script makes this div a modal jQuery UI dialog 800 pixels wide with
// autoOpen false, so it shows only when opened with dialog("open"), and its Save button gets the
// id CreateNewEventSaveButton.
WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 838), Tuple.Create("\"", 894)
, Tuple.Create(Tuple.Create("", 846), Tuple.Create<System.Object, System.Int32>(LocalResources.CalendarScheduler.Index.NewEvent
, 846), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"hidden\"");

// Hidden field whose value the Save handler sends as id in the AddEvent payload; it renders empty,
// so whatever fills it must do so before Save is pressed.
WriteLiteral(" id=\"eventClassicId\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

// Save sends this value split on commas as ticketIds; for example "12,15" becomes ["12","15"], and
// an empty value becomes [""] rather than an empty array.
WriteLiteral(" id=\"EventClassicTickets\"");

WriteLiteral(" />\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"EventClassicName\"");

WriteLiteral(">");

            
            #line 23 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                              Write(LocalResources.CalendarScheduler.Index.Name);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"EventClassicName\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" />\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"EventClassicLocation\"");

WriteLiteral(">");

            
            #line 29 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                      Write(LocalResources.CalendarScheduler.Index.Location);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"EventClassicLocation\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" />\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 35 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                  Write(LocalResources.CalendarScheduler.Index.Category);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 37 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
           // The Save handler sends $("#EventClassicType").val() as typeId, so the control
           // produced by this helper must be reachable under the id EventClassicType.
           Write(Html.DropDownCircleOrSquareTemplate("EventClassicType", Model.UnavaibleTypes, new { htmlAttributes = "EventClassicType" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"EventClassicFromDate\"");

WriteLiteral(">");

            
            #line 41 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                    Write(LocalResources.CalendarScheduler.Index.From);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n                <input");

// The date text is checked in moment's strict mode against the current locale's short date format
// 'l'; with the English locale that is M/D/YYYY, so "3/5/2020" passes while "2020-03-05" or an
// empty field shows the error label below. The raw text is sent as startDate.
WriteLiteral(" class=\"datepicker\"");

WriteLiteral(" id=\"EventClassicFromDate\"");

WriteLiteral(" name=\"EventClassicFromDate\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <input");

// Without All day checked, Save requires this text to match two digits, a colon and two digits:
// "09:30" passes and "9:30" fails. The pattern does not check ranges, so "99:99" also passes. The
// timepicker's getTime value is what gets sent as startTime.
WriteLiteral(" class=\"timepicker\"");

WriteLiteral(" id=\"EventClassicFromTime\"");

WriteLiteral(" name=\"EventClassicFromTime\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <div>\r\n                    <label");

// Error labels render with the hidden class and are revealed with show() by the Save handler when
// their field fails its check.
WriteLiteral(" id=\"EventClassicFromDate-error\"");

WriteLiteral(" class=\"error hidden valid-error\"");

WriteLiteral(" for=\"EventClassicFromDate\"");

WriteLiteral(">");

            
            #line 48 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                                                                                                              // For the from-date label the script calls text()
                                                                                                                                                                              // with no argument, which only reads, so this
                                                                                                                                                                              // server-rendered message is the text the user sees;
                                                                                                                                                                              // the to-date label instead has its text replaced by
                                                                                                                                                                              // the script.
                                                                                                                                                                              Write(LocalResources.CalendarScheduler.Index.PleaseEnterValidDate);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    <label");

WriteLiteral(" id=\"EventClassicFromTime-error\"");

WriteLiteral(" class=\"error hidden valid-error\"");

WriteLiteral(" for=\"EventClassicFromTime\"");

WriteLiteral(">");

            
            #line 49 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                                                                                                              Write(LocalResources.CalendarScheduler.Index.PleaseEnterValidTime);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"EventClassicToDate\"");

WriteLiteral(">");

            
            #line 53 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                  Write(LocalResources.CalendarScheduler.Index.Until);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" class=\"datepicker\"");

WriteLiteral(" id=\"EventClassicToDate\"");

// The script reads these inputs by id only, so the name attributes, which differ from the ids
// here, play no part in the AJAX save.
WriteLiteral(" name=\"EventToDate\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" class=\"timepicker\"");

WriteLiteral(" id=\"EventClassicToTime\"");

WriteLiteral(" name=\"EventToTime\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <div>\r\n                    <label");

// Shown together with the to-time label only when the date check passes for both fields; a bad
// date stops Save before any time is checked.
WriteLiteral(" id=\"EventClassicToDate-error\"");

WriteLiteral(" class=\"error hidden valid-error\"");

WriteLiteral(" for=\"EventClassicToDate\"");

WriteLiteral(">");

            
            #line 60 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                                                                                                            Write(LocalResources.CalendarScheduler.Index.PleaseEnterValidDate);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    <label");

WriteLiteral(" id=\"EventClassicToTime-error\"");

WriteLiteral(" class=\"error hidden valid-error\"");

WriteLiteral(" for=\"EventClassicToTime\"");

WriteLiteral(">");

            
            #line 61 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                                                                                                            Write(LocalResources.CalendarScheduler.Index.PleaseEnterValidTime);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    <label");

// Shown when the from date, read with datepicker("getDate"), is later than the to date; equal
// dates pass this check and move on to the time comparison.
WriteLiteral(" id=\"EventClassicToMustBe-error\"");

WriteLiteral(" class=\"error hidden valid-error\"");

WriteLiteral(" for=\"EventClassicToDateMustBe\"");

WriteLiteral(">");

            
            #line 62 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                                                                                                                   // The script replaces this text with a localized
                                                                                                                                                                                   // JavaScript message when it shows the label, so the
                                                                                                                                                                                   // rendered resource text is overwritten on the first
                                                                                                                                                                                   // failure.
                                                                                                                                                                                   Write(LocalResources.CalendarScheduler.Index.DateFromMustBeGreaterThanDateUntil);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    <label");

WriteLiteral(" id=\"EventClassicToMustBeTime-error\"");

WriteLiteral(" class=\"error hidden valid-error\"");

WriteLiteral(" for=\"EventClassicToMustBeTime\"");

WriteLiteral(">");

            
            #line 63 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                                                                                                                   // Shown only when All day is unchecked, both date
                                                                                                                                                                                   // strings are identical and the start time converts
                                                                                                                                                                                   // to a larger number than the end time; for example
                                                                                                                                                                                   // 14:00 to 09:00 on the same day fails, while the
                                                                                                                                                                                   // same times on different days pass.
                                                                                                                                                                                   Write(LocalResources.CalendarScheduler.Index.DateFromMustBeGreaterThanDateUntil);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-2 col-md-10\"");

WriteLiteral(">\r\n                <label>\r\n                    <input");

// When checked, Save skips both the time format check and the same-day time comparison; the change
// handler also calls checkEventClassicAllDay on every toggle. The checked state is sent as allDay.
WriteLiteral(" id=\"EventClassicAllDay\"");

WriteLiteral(" name=\"EventClassicAllDay\"");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 70 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
               Write(LocalResources.CalendarScheduler.Index.AllDay);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"EventClassicCalendars\"");

WriteLiteral(">");

            
            #line 74 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                Write(LocalResources.CalendarScheduler.Index.Calendar);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(" id=\"EventClassicCalendarsDiv\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 76 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
           // Save refuses to post while $("#EventClassicCalendars").val() is null, showing
           // EventClassicCalendarsError instead; the chosen value is sent as calendarId. Adding a
           // reminder row triggers a change event on this control.
           Write(Html.DropDownCircleOrSquareTemplate("EventClassicCalendars", Model.CalendarsEnabledToAdd, new { htmlAttributes = "EventClassicCalendars" }, true));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(" for=\"EventClassicDescription\"");

WriteLiteral(">");

            
            #line 80 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                   Write(LocalResources.CalendarScheduler.Index.Description);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n                <textarea");

WriteLiteral(" id=\"EventClassicDescription\"");

WriteLiteral(" rows=\"6\"");

WriteLiteral(" style=\"max-width:100%; width:100%\"");

WriteLiteral("></textarea>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group shared-calendar\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-2 col-md-10\"");

WriteLiteral(">\r\n                <label>\r\n                    <input");

// Its checked state, read with is(":checked"), is sent as sendReminderForEveryone; the surrounding
// group carries the shared-calendar class.
WriteLiteral(" id=\"RemindeEverybodyEventClassic\"");

WriteLiteral(" name=\"RemindeEverybodyEventClassic\"");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 85 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
               Write(LocalResources.CalendarScheduler.Index.NotifyAll);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 89 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                Write(LocalResources.CalendarScheduler.Index.Reminder);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n                <div");

// Container the script watches with delegated click handlers, so plus and minus buttons inside
// rows appended later respond without being bound one by one. Its rows are passed to
// createReminderCollection to build reminderCollection.
WriteLiteral(" id=\"divRemindersEventClassic\"");

WriteLiteral(" class=\"left full-width\"");

WriteLiteral(">\r\n                    <div");

// Holds a plus button separate from the reminder rows, so a new row can still be added after every
// row has been removed with its minus button.
WriteLiteral(" class=\"default-plus-if-empty\"");

WriteLiteral(">\r\n                        <a");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6105), Tuple.Create("\"", 6162)
, Tuple.Create(Tuple.Create("", 6113), Tuple.Create<System.Object, System.Int32>(LocalResources.CalendarScheduler.Index.AddNotice
, 6113), false)
);

WriteLiteral(" class=\"btn btn-default btn-sm btn-plus\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i></a>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"text-with-hiding-buttons\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 92 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                   // Each Guid.NewGuid call gives this drop-down an id distinct from every other
                   // drop-down on the page at render time; the reminder-type and reminder-time
                   // names mark the role of each list.
                   Write(Html.DropDownList("ReminderTypes", Model.ReminderTypes, new { name = "reminder-type", id = Guid.NewGuid().ToString() }));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 93 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                   Write(Html.DropDownList("ReminderTimes", Model.ReminderTimes, new { name = "reminder-time", id = Guid.NewGuid().ToString() }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <span");

WriteLiteral(" class=\"nowrap\"");

WriteLiteral(">\r\n                            <a");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6746), Tuple.Create("\"", 6803)
, Tuple.Create(Tuple.Create("", 6754), Tuple.Create<System.Object, System.Int32>(LocalResources.CalendarScheduler.Index.AddNotice
, 6754), false)
);

WriteLiteral(" class=\"btn btn-default btn-sm btn-plus\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i></a>\r\n                            <a");

// Clicking this button removes the closest div.text-with-hiding-buttons, which is the whole
// reminder row holding both drop-downs and both buttons.
WriteLiteral(" class=\"hiddenButton remove btn btn-default btn-sm\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteAttribute("title", Tuple.Create(" title=\"", 7012), Tuple.Create("\"", 7050)
, Tuple.Create(Tuple.Create("", 7020), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
, 7020), false)
);

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"fa fa-minus\"");

WriteLiteral(" aria-hidden=\"true\"");

// Closes the first reminder row, the reminder list and the create-event dialog; every plus button
// lies inside divRemindersEventClassic, which lets one delegated handler serve all of them.
WriteLiteral("></i>\r\n                            </a>\r\n                        </span>\r\n       " +
"             </div>\r\n                </div>\r\n            </div>\r\n        </div>\r" +
"\n    </div>\r\n</div>\r\n\r\n<div");

// The hidden wrapper keeps the template out of view; the script copies its inner HTML with html(),
// so the wrapper itself is never copied.
WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

// Each plus click appends this template's inner HTML to divRemindersEventClassic. The copy is
// taken as text, so every appended row repeats the same ids that were fixed when the page
// rendered.
WriteLiteral(" id=\"ReminderTemplate\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"text-with-hiding-buttons\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 105 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
       // These ids are generated once, when the template renders, not once per copy, so rows
       // appended from the template share them; the script finds rows by class rather than by
       // these ids.
       Write(Html.DropDownList("ReminderTypes", Model.ReminderTypes, new { name = "reminder-type", id = Guid.NewGuid().ToString() }));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 106 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
       Write(Html.DropDownList("ReminderTimes", Model.ReminderTimes, new { name = "reminder-time", id = Guid.NewGuid().ToString() }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <span");

WriteLiteral(" class=\"nowrap\"");

WriteLiteral(">\r\n                <a");

WriteLiteral(" data-toggle=\"tooltip\"");

// The tooltip text sits in data-original-title while title stays empty; Bootstrap's tooltip reads
// its text from data-original-title.
WriteLiteral(" title=\"\"");

WriteLiteral(" class=\"btn btn-default btn-sm btn-plus\"");

WriteLiteral(" href=\"javascript:void(0);\"");

// The attribute value is opened, filled with an encoded Write and closed by separate calls, so the
// closing quote written after it must stay in place.
WriteLiteral(" data-original-title=\"");

            
            #line 108 "..\..\Views\Tickets\_TicketView-CalendarsEvents.cshtml"
                                                                                                                                                                                                            Write(LocalResources.CalendarScheduler.Index.AddFieldToReminder);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i></a>\r\n                <a");

WriteLiteral(" class=\"hiddenButton remove btn btn-default btn-sm\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteAttribute("title", Tuple.Create(" title=\"", 8047), Tuple.Create("\"", 8085)
, Tuple.Create(Tuple.Create("", 8055), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
, 8055), false)
);

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-minus\"");

WriteLiteral(" aria-hidden=\"true\"");

// Runs on document ready. Save checks in a fixed order and stops at the first failure: strict
// locale dates, then HH:MM times unless All day, then from date after to date, then start time
// after end time on the same day, then no calendar selected. Only when every check passes does it
// post AddEvent, then close the dialog at once without waiting; reloadCalendarEvents runs on
// success. Delete posts calendarSchedulerEventId with type 2 to DeleteEvent and closes the dialog
// the same way. That variable starts at 0 and must be set before the delete dialog opens.
WriteLiteral("></i>\r\n                </a>\r\n            </span>\r\n        </div>\r\n    </d" +
"iv>\r\n</div>\r\n\r\n<script>\r\n    var calendarSchedulerEventId = 0;\r\n    $(documen" +
"t).ready(function () {\r\n        $(\"#EventClassicAllDay\").change(function () {" +
"\r\n            checkEventClassicAllDay();\r\n        });\r\n\r\n        $(\"#divRemin" +
"dersEventClassic\").on(\'click\', \'a.remove\', function () {\r\n            $(this" +
").closest(\'div.text-with-hiding-buttons\').remove();\r\n        });\r\n\r\n        " +
"$(\'#divRemindersEventClassic\').on(\"click\", \".btn-plus\", function () {\r\n       " +
"     var html = $(\"#ReminderTemplate\").html();\r\n\r\n            $(\'#divReminders" +
"EventClassic\').append(html);\r\n            $(\"#EventClassicCalendars\").trigger(" +
"\"change\");\r\n        });\r\n\r\n        $(\"#dialog-ticket-view-delete-calendar-sc" +
"heduler-event\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r" +
"\n            resizable: false,\r\n            appendTo: \"#ticketViewForm\",\r\n      " +
"      width: \'auto\',\r\n            buttons: [{\r\n                text: Localization" +
"_Yes,\r\n                click: function () {\r\n                    $.ajax({\r\n     " +
"                   url: RQ_URL + \'/CalendarScheduler/DeleteEvent\',\r\n              " +
"          type: \"POST\",\r\n                        dataType: \"json\",\r\n            " +
"            contentType: \"application/json; charset=utf-8\",\r\n                   " +
"     data: JSON.stringify({\r\n                            id: calendarSchedulerEve" +
"ntId,\r\n                            type: 2\r\n                        }),\r\n          " +
"              success: function (g) {\r\n                            reloadCalenda" +
"rEvents();\r\n                        },\r\n                    });\r\n              " +
"      $(\"#dialog-ticket-view-delete-calendar-scheduler-event\").dialog(\"close\");\r" +
"\n                }\r\n            }, {\r\n                text: Localization_No,\r" +
"\n                click: function () {\r\n                    $(\"#dialog-ticket-vie" +
"w-delete-calendar-scheduler-event\").dialog(\"close\");\r\n                }\r\n        " +
"    }]\r\n        });\r\n\r\n        $(\"#dialog-create-new-event\").dialog({\r\n        " +
"    autoOpen: false,\r\n            modal: true,\r\n            resizable: false,\r\n" +
"            appendTo: \"#ticketViewForm\",\r\n            width: \'800\',\r\n            " +
"buttons: [{\r\n                text: Localization_Save,\r\n                id: \"Create" +
"NewEventSaveButton\",\r\n                click: function () {\r\n                   " +
" var number = new RegExp(/^([0-9]{2})\\:([0-9]{2})$/);\r\n                    moment" +
".locale(language);\r\n                    var formatL = moment.localeData().longDa" +
"teFormat(\'l\');\r\n                    if (!moment($(\"#EventClassicFromDate\").val()" +
", formatL, true).isValid() || !moment($(\"#EventClassicToDate\").val(), formatL, tr" +
"ue).isValid() ||\r\n                        $(\"#EventClassicFromDate\").val() == \"\" |" +
"| $(\"#EventClassicToDate\").val() == \"\") {\r\n                        if (!moment($(" +
"\"#EventClassicFromDate\").val(), formatL, true).isValid() || $(\"#EventClassicFromD" +
"ate\").val() == \"\") {\r\n                            $(\"#EventClassicFromDate-error" +
"\").show();\r\n                            $(\"#EventClassicFromDate-error\").text();\r" +
"\n                        }\r\n                        if (!moment($(\"#EventClassic" +
"ToDate\").val(), formatL, true).isValid() || $(\"#EventClassicToDate\").val() == \""
 +
"\") {\r\n                            $(\"#EventClassicToDate-error\").show();\r\n        " +
"                    $(\"#EventClassicToDate-error\").text(Localization_CalendarSc" +
"heduler_PleaseEnterValidDate);\r\n                        }\r\n                    }" +
"\r\n                    else if (!$(\"#EventClassicAllDay\").prop(\"checked\") && (\r\n " +
"                       (!number.test($(\"#EventClassicFromTime\").val()) || $(\"#Eve" +
"ntClassicFromTime\").val() == \"\")\r\n                        || (!number.test($(\"#E" +
"ventClassicToTime\").val()) || $(\"#EventClassicToTime\").val() == \"\"))) {\r\n       " +
"                 if (!number.test($(\"#EventClassicFromTime\").val()) || $(\"#Even" +
"tClassicFromTime\").val() == \"\") {\r\n                            $(\"#EventClassicF" +
"romTime-error\").show();\r\n                            $(\"#EventClassicFromTime-e" +
"rror\").text(Localization_CalendarScheduler_PleaseEnterValidTime);\r\n               " +
"         }\r\n                        if (!number.test($(\"#EventClassicToTime\").val" +
"()) || $(\"#EventClassicToTime\").val() == \"\") {\r\n                            $(\"#Ev" +
"entClassicToTime-error\").show();\r\n                            $(\"#EventClassicTo" +
"Time-error\").text(Localization_CalendarScheduler_PleaseEnterValidTime);\r\n         " +
"               }\r\n                    }\r\n                    else if ($(\"#EventCl" +
"assicFromDate\").datepicker(\"getDate\") > $(\"#EventClassicToDate\").datepicker(\"ge" +
"tDate\")) {\r\n                        $(\"#EventClassicToMustBe-error\").show();\r\n     " +
"                   $(\"#EventClassicToMustBe-error\").text(Localization_CalendarSc" +
"heduler_DatumFromMustBeGreaterThanDateUntil);\r\n                    }\r\n             " +
"       else if (!$(\"#EventClassicAllDay\").prop(\"checked\") && ($(\"#EventClassicFromD" +
"ate\").val() == $(\"#EventClassicToDate\").val() && convertTimeToNumber($(\"#EventClassi" +
"cFromTime\").timepicker(\'getTime\')) > convertTimeToNumber($(\"#EventClassicToTime\").timepicke" +
"r(\'getTime\')))) {\r\n                        $(\"#EventClassicToMustBeTime-error\").sho" +
"w();\r\n                        $(\"#EventClassicToMustBeTime-error\").text(Localizat" +
"ion_CalendarScheduler_TimeFromMustBeGreaterThanTimeUntil);\r\n                    }" +
"\r\n                    else if ($(\"#EventClassicCalendars\").val() == null) {\r\n    " +
"                    $(\"#EventClassicCalendarsError\").show();\r\n                    " +
"}\r\n                    else {\r\n                        var dateStart = $(\"#Event" +
"ClassicFromDate\").val();\r\n                        var dateStartTime = $(\"#EventCl" +
"assicFromTime\").timepicker(\'getTime\');\r\n                        var dateEnd = $(" +
"\"#EventClassicToDate\").val();\r\n                        var dateEndTime = $(\"#Eve" +
"ntClassicToTime\").timepicker(\'getTime\');\r\n                        $.ajax({\r\n     " +
"                       url: RQ_URL + \'/CalendarScheduler/AddEvent\',\r\n            " +
"            type: \"POST\",\r\n                            dataType: \"json\",\r\n       " +
"                     contentType: \"application/json; charset=utf-8\",\r\n            " +
"                data: JSON.stringify({\r\n                                id: $(\"#e" +
"ventClassicId\").val(),\r\n                                location: $(\"#EventClass" +
"icLocation\").val(),\r\n                                name: $(\"#EventClassicName\")." +
"val(),\r\n                                description: $(\"#EventClassicDescription\"" +
").val(),\r\n                                allDay: $(\"#EventClassicAllDay\").prop(\"c" +
"hecked\"),\r\n                                color: $(\"#ColorCalendarScheduler\").va" +
"l(),\r\n                                calendarId: $(\"#EventClassicCalendars\").val(" +
"),\r\n                                sendReminderForEveryone: $(\"#RemindeEverybodyE" +
"ventClassic\").is(\":checked\"),\r\n                                reminderCollection:" +
" createReminderCollection(\"#divRemindersEventClassic\"),\r\n                        " +
"        typeId: $(\"#EventClassicType\").val(),\r\n                                sta" +
"rtDate: dateStart,\r\n                                startTime: dateStartTime,\r\n    " +
"                            endDate: dateEnd,\r\n                                endT" +
"ime: dateEndTime,\r\n                                ticketIds: $(\"#EventClassicTick" +
"ets\").val().split(\',\')\r\n                            }),\r\n                        " +
"    success: function (g) {\r\n                                reloadCalendarEvents" +
"()\r\n                            },\r\n                        });\r\n                 " +
"       $(\"#dialog-create-new-event\").dialog(\"close\");\r\n                    }\r\n       " +
"         }\r\n            }, {\r\n                text: Localization_Close,\r\n         " +
"       click: function () {\r\n                    $(\"#dialog-create-new-event\").d" +
"ialog(\"close\");\r\n                }\r\n            }]\r\n        });\r\n    });\r\n</scr" +
"ipt>");

        }
    }
}
#pragma warning restore 1591
