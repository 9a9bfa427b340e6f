/*
 * Renders a ticket's reminder controls as six hidden containers and one inline script. The server
 * supplies only localized text and three model dates: LaterReminder, TomorrowReminder and
 * NextMondayReminder. At document ready the script reads the cookies ReminderMinutes,
 * ReminderTomorrowTime and ReminderNextWeekTime, fills each chooser button's time and date, and
 * sets up five containers as modal jQuery UI dialogs; dialog-reminder-set-time gets no setup here.
 * The three timed chooser buttons and the three time dialogs each end in a call to setReminder
 * with a date string and an "HH:mm" time. Each time dialog writes its cookie back, so the next
 * page load starts from the last value chosen.
 */
namespace ASP
{
    using RequestorWebMVC;
    using System;
    using Requestor.IoC;
    using RequestorLicense;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Web.WebPages.Scope;
    
    /// <summary>
    /// Renders the ticket reminder dialogs and the script that wires them up. All dialogs are
    /// emitted hidden, and the script turns them into jQuery UI dialogs that stay closed until
    /// opened.
    /// </summary>
    public class _Page_Views_Tickets__TicketView_Reminder_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {
        public _Page_Views_Tickets__TicketView_Reminder_cshtml()
        {
        }
        /// <summary>
        /// Gives the page typed access to the running application; the cast throws
        /// InvalidCastException when the context's application instance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Emits the markup in document order. The script at the end looks up dialogs and buttons
        /// by id and class, so renaming any id or class here also means changing the script text.
        /// </summary>
        public override void Execute()
        {
// Free date and time form. Like every container here it carries the class "hidden", so nothing
// shows before a dialog is opened. This script attaches no picker to its inputs and never fills or
// reads them, so both start empty and stay empty unless other code sets them.
WriteLiteral("<div");

WriteLiteral(" id=\"dialog-reminder-set-time\"");

// The title is taken from the localized resource. The number pairs are source positions the
// attribute writer needs, not widths.
WriteAttribute("title", Tuple.Create(" title=\"", 81), Tuple.Create("\"", 132)
            , Tuple.Create(Tuple.Create("", 89), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.SetTime
            , 89), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(">\r\n                ");

            
            #line 10 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
           Write(LocalResources.Tickets._TicketView.Time);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"datepickerFuture\"");

// These two ids belong to the free date and time dialog. The script here never reads them, so
// other page script that looks them up by id depends on them staying unchanged.
WriteLiteral(" id=\"TicketReminderDate\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"timepicker\"");

WriteLiteral(" id=\"TicketReminderTime\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <div");

// Error messages start hidden. In the add-hours, tomorrow and next-week dialogs, the Remind
// handler hides the message on each click and shows it again only for an empty input. This script
// never shows the message in the set-time form.
WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n                    ");

            
            #line 16 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
               Write(LocalResources.Tickets._TicketView.FillDateAndTime);

            
            #line default
            #line hidden
// The reminder list dialog is left empty on purpose. Its inner div is filled by an AJAX load each
// time reminders exist for the ticket.
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n" +
"<div");

// Reminder list dialog, opened by the click handler on .js-reminder-button elements. That handler
// compares the button's data-hasreminder with the string "True", the text a .NET bool renders to;
// any other value, including a missing attribute, opens the chooser instead. When reminders exist,
// the dialog opens at once and the list loads from RQ_URL + "/Tickets/Reminder/" + ticketId. On
// completion the dialog is closed and reopened so jQuery UI lays it out again around the new
// content, and then tooltips are initialized.
WriteLiteral(" id=\"dialog-show-reminders\"");

WriteAttribute("title", Tuple.Create(" title=\"", 820), Tuple.Create("\"", 872)
            , Tuple.Create(Tuple.Create("", 828), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.Reminder
            , 828), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

// The inner div is the load target, matched by the child selector "#dialog-show-reminders > div".
// Nesting it deeper would leave the load with nothing to fill, and each load replaces its whole
// content.
WriteLiteral(">\r\n    </div>\r\n</div>\r\n\r\n" +
"<div");

// Dialog for changing the "later" time. Despite its Hours label, the handler parses its input as a
// clock time "HH:mm", not as a count of hours. At load the input is prefilled with the current
// later time.
WriteLiteral(" id=\"dialog-reminder-add-hours\"");

WriteAttribute("title", Tuple.Create(" title=\"", 995), Tuple.Create("\"", 1045)
            , Tuple.Create(Tuple.Create("", 1003), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.Remind
            , 1003), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(">\r\n                ");

            
            #line 26 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
           Write(LocalResources.Tickets._TicketView.Hours);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"timepicker\"");

// This input has no id. The add-hours handler finds it with "#dialog-reminder-add-hours input", so
// a second input in this dialog would break that lookup.
WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n                    ");

            
            #line 30 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
               // The message text says one to twenty-four, but the handler only checks for an
               // empty value. That is the only case that shows this message.
               Write(LocalResources.Tickets._TicketView.TheTimeMustBeBetweenOneAndTwentyFour);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n" +
"<div");

// Dialog for the tomorrow time of day. At load its input gets the ReminderTomorrowTime cookie, or
// "09:00" when none is set. Remind saves the input to that cookie, updates the tomorrow button's
// shown and stored time, and calls setReminder with the page variable reminderSetTimeDate as the
// date, not with the button's data-date. Times are parsed and formatted with moment.utc, so
// "17:45" is shown unshifted, for example as "5:45 PM" in an English locale.
WriteLiteral(" id=\"dialog-reminder-tomorrow\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1639), Tuple.Create("\"", 1697)
            , Tuple.Create(Tuple.Create("", 1647), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.RemindTomorrow
            , 1647), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(">\r\n                ");

            
            #line 40 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
           Write(LocalResources.Tickets._TicketView.Time);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"timepicker\"");

// The handlers find this field as "#dialog-reminder-tomorrow input" and the load code finds it as
// "#dialog-reminder-tomorrow .timepicker"; both selectors must keep matching this single element.
WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n                    ");

            
            #line 44 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
               // Shown only when Remind is clicked with the field empty; the dialog then stays
               // open.
               Write(LocalResources.Tickets._TicketView.TheHoursAreRequired);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n" +
"<div");

// Dialog for the next-week time. It is handled like the tomorrow dialog, but with the
// ReminderNextWeekTime cookie, the same "09:00" default, and the button matched by
// ".js-reminder:not(.js-later):not(.js-tomorrow)". Its Remind handler also passes
// reminderSetTimeDate as the date.
WriteLiteral(" id=\"dialog-reminder-next-week\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2274), Tuple.Create("\"", 2332)
            , Tuple.Create(Tuple.Create("", 2282), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.RemindNextWeek
            , 2282), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(">\r\n                ");

            
            #line 54 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
           Write(LocalResources.Tickets._TicketView.Time);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"timepicker\"");

// Matched by "#dialog-reminder-next-week input" and by "#dialog-reminder-next-week .timepicker",
// so it must stay the only input in this dialog.
WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n                    ");

            
            #line 58 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
               Write(LocalResources.Tickets._TicketView.TheHoursAreRequired);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n" +
"<div");

// Chooser opened by .js-reminder-button when the ticket has no reminder. Each of the first three
// buttons holds a date and a time and calls setReminder directly when clicked. A link span inside
// each of them opens the dialog that changes that button's time.
WriteLiteral(" id=\"dialog-select-reminder\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2906), Tuple.Create("\"", 2957)
            , Tuple.Create(Tuple.Create("", 2914), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.SetTime
            , 2914), false)
);

WriteLiteral(" class=\"hidden\"");

// Each wired dialog is built with autoOpen false, modal true, a width of 400px, auto height and
// appendTo "#ticketViewForm". That option moves the dialog element into the form, so its inputs
// sit inside the form in the DOM. The Close button only closes; the time dialogs add a Remind
// button labelled with Localization_Remind.
WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral("><a");

WriteLiteral(" class=\"js-reminder black js-later btn btn-default width-100\"");

// data-date is left empty for the "later" button. The script fills both data-date and data-time on
// load, and again after the add-hours dialog, because the date can roll over to the next day.
WriteLiteral(" data-time=\"\"");

WriteLiteral(" data-date=\"\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-clock-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 67 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
                                                                                                                             Write(LocalResources.Tickets._TicketView.Later);

            
            #line default
            #line hidden
WriteLiteral(" <span");

// Shows the later time in Moment's "LT" format. It is written at load from LaterReminder plus the
// ReminderMinutes offset and rewritten after the add-hours dialog, so it stays in step with the
// button's stored time.
WriteLiteral(" class=\"link js-reminder-time-later\"");

// A click on this span bubbles up to the enclosing .js-reminder anchor, whose handler calls
// setReminder, unless openReminderAddHoursDialog stops the event it receives.
WriteLiteral(" onclick=\"openReminderAddHoursDialog(event)\"");

WriteLiteral("></span></a></div>\r\n        <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral("><a");

// data-time is filled at load from the tomorrow cookie, while data-date is fixed at render from
// the model; the script never changes this button's date.
WriteLiteral(" class=\"js-reminder black js-tomorrow btn btn-default width-100\"");

// The script stores times with jQuery's .data setter, which keeps them in jQuery's own cache and
// leaves this attribute empty in the DOM. Code that reads attr("data-time") instead of
// .data("time") will see an empty string.
WriteLiteral(" data-time=\"\"");

WriteLiteral(" data-date=\"");

            
            #line 68 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
                                                                                                                                                       // The server formats this date with its current
                                                                                                                                                       // culture. Later buttons get their date from
                                                                                                                                                       // Moment's "L" format, so both must give a form that
                                                                                                                                                       // setReminder accepts.
                                                                                                                                                       Write(Model.TomorrowReminder.ToShortDateString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-coffee\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 68 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
                                                                                                                                                                                                                                                       Write(LocalResources.Tickets._TicketView.Tomorrow);

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 68 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
                                                                                                                                                                                                                                                                                                // The "ddd" format gives the abbreviated weekday
                                                                                                                                                                                                                                                                                                // name in the server culture, shown next to the
                                                                                                                                                                                                                                                                                                // label.
                                                                                                                                                                                                                                                                                                Write(Model.TomorrowReminder.ToString("ddd"));

            
            #line default
            #line hidden
WriteLiteral(" <span");

// Receives the tomorrow time as text in "LT" format at load and again after the tomorrow dialog.
// It starts empty, so the button shows no time until the script runs.
WriteLiteral(" class=\"link js-reminder-time\"");

WriteLiteral(" onclick=\"openReminderTomorrowDialog(event, this)\"");

WriteLiteral("></span></a></div>\r\n        <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral("><a");

// This button has no class of its own. The script finds it as
// ".js-reminder:not(.js-later):not(.js-tomorrow)", so any new .js-reminder button without one of
// those classes would also get the next-week time.
WriteLiteral(" class=\"js-reminder black btn btn-default width-100\"");

WriteLiteral(" data-time=\"\"");

WriteLiteral(" data-date=\"");

            
            #line 69 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
                                                                                                                              // Date for the next-week button. It is formatted
                                                                                                                              // like the tomorrow date and, as with that one, the
                                                                                                                              // script never touches it and sets only the time.
                                                                                                                              Write(Model.NextMondayReminder.ToShortDateString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-suitcase\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 69 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
                                                                                                                                                                                                                      Write(LocalResources.Tickets._TicketView.NextWeekOnMonday);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"link js-reminder-time\"");

WriteLiteral(" onclick=\"openReminderNextWeekDialog(event, this)\"");

WriteLiteral("></span></a></div>\r\n        <div><a");

// Not a .js-reminder, so it carries no date or time and the shared click handler ignores it; its
// own handler calls showSetReminderDialog.
WriteLiteral(" class=\"js-set-time-reminder black btn btn-default width-100\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-calendar-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 70 "..\..\Views\Tickets\_TicketView_Reminder.cshtml"
                                                                                                                                                                                                                                                                                               Write(LocalResources.Tickets._TicketView.ChooseDateAndTime);

            
            #line default
            #line hidden
WriteLiteral("</a></div>\r\n    </div>\r\n</div>\r\n\r\n\r\n<script");

// The script expects these at global scope: jQuery with jQuery UI and the $.cookie plugin, Moment,
// the functions setReminder, showSetReminderDialog and initBsTooltip, and the values RQ_URL,
// ticketId, reminderSetTimeDate, Localization_Close and Localization_Remind. It runs once at
// document ready, so the buttons have no times until then.
WriteLiteral(" type=\"text/javascript\"");

// The cookie holds the offset for the "later" choice in minutes. When it is missing, the default
// is 6*60 = 360 minutes, six hours.
WriteLiteral(">\r\n\r\n    $(document).ready(function () {\r\n        var minutes = $.cookie(\"ReminderMinu" +
"tes\");\r\n        if (minutes == undefined)\r\n            minutes = 6*60;\r\n        now = moment.utc(\'");

// The "s" format is a sortable date and time with no offset. moment.utc reads it as UTC without
// shifting it, and the cookie offset is then added. For example, 10:00 plus 360 minutes gives
// 16:00, which is shown with "LT" and stored as "HH:mm" and "L".
Write(Model.LaterReminder.ToString("s"));

// The add-hours handler takes the current local time cut to the whole hour and sets the entered
// hour and minute on today; if that is earlier, it moves one day ahead. For example, at 14:37 with
// "09:30" entered, the base is 14:00 and 09:30 today is earlier, so tomorrow 09:30 is used. The
// gap of 19 h 30 min plus the current seconds is stored in ReminderMinutes as 1170 after parseInt.
// The later button is then updated, and setReminder gets tomorrow's "L" date with "09:30".
WriteLiteral("\').add(minutes, \"minutes\");\r\n        $(\".js-reminder-time-later\").text(now.format(\"LT\"));\r\n " +
"       $(\"#dialog-reminder" +
"-add-hours .timepicker\").val(now.format(\"HH:mm\"));\r\n        $.each($(\".js-reminder.js-" +
"later\"), function (index, value) {\r\n            $(value).data(\"time\", now.format(\"" +
"HH:mm\"));\r\n            $(value).data(\"date\", now.format(\"L\"));\r\n        });\r\n  " +
"      var time = $.cookie(\"ReminderTomorrowTime\");\r\n        if (time == undefined)" +
"\r\n            time = \"09:00\";\r\n        $(\"#dialog-reminder-tomorrow .timepicker\"" +
").val(time);\r\n        time = moment.utc(time, \"HH:mm\");\r\n        $(\".js-reminder.js-tomorrow .js-reminder-time\").text(time.format" +
"(\"LT\"));\r\n        $.each($(\".js-reminder.js-tomorrow\"), function (index, value) {" +
"\r\n            $(value).data(\"time\", time.format(\"HH:mm\"));\r\n        });\r\n       " +
" time = $.cookie(\"ReminderNextWeekTime\");\r\n        if (time == undefined)\r\n          " +
"  time = \"09:00\";\r\n        $(\"#dialog-reminder-next-week .timepicker\").val(time);\r\n" +
"        time = moment.utc(time, \"HH:mm\");\r\n" +
"        $(\".js-reminder:not(.js-later):not(.js-tomorrow) .js-reminder-time\").text(time" +
".format(\"LT\"));\r\n        $.each($(\".js-reminder:not(.js-later):not(.js-tomorrow)\"), " +
"function (index, value) {\r\n            $(value).data(\"time\", time.format(\"HH:mm\"))" +
";\r\n        });\r\n\r\n        $(\".js-reminder\").click(function () {\r\n            var da" +
"te = $(this).data(\"date\");\r\n            var time = $(this).data(\"time\");\r\n          " +
"  setReminder(date, time);\r\n        });\r\n\r\n        $(\".js-reminder-button\").click(" +
"function () {\r\n            if ($(this).data(\"hasreminder\") == \"True\") {\r\n           " +
"     $(\"#dialog-show-reminders\").dialog(\"open\");\r\n                $(\"#dialog-show-re" +
"minders > div\").load(RQ_URL + \"/Tickets/Reminder/\" + ticketId, function () {\r\n       " +
"             $(\"#dialog-show-reminders\").dialog(\"close\");\r\n                    $(\"#di" +
"alog-show-reminders\").dialog(\"open\");\r\n                    initBsTooltip();\r\n       " +
"         });\r\n            } else {\r\n                $(\"#dialog-select-reminder\").di" +
"alog(\"open\");\r\n            }\r\n        });\r\n\r\n        $(\".js-set-time-reminder\").cli" +
"ck(function () {\r\n            showSetReminderDialog();\r\n        });\r\n\r\n        $(\"#" +
"dialog-select-reminder\").dialog({\r\n            autoOpen: false,\r\n            resiza" +
"ble: false,\r\n            appendTo: \"#ticketViewForm\",\r\n            width: \"400px\"" +
",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: [\r\n     " +
"           {\r\n                    text: Localization_Close,\r\n                    cli" +
"ck: function () {\r\n                        $(this).dialog(\"close\");\r\n                 " +
"   }\r\n                }\r\n            ]\r\n        });\r\n\r\n        $(\"#dialog-show-remi" +
"nders\").dialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n    " +
"        appendTo: \"#ticketViewForm\",\r\n            width: \"400px\",\r\n            height" +
": \"auto\",\r\n            modal: true,\r\n            buttons: [\r\n                {\r\n     " +
"               text: Localization_Close,\r\n                    click: function () {" +
"\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n           " +
"     }\r\n            ]\r\n        });\r\n\r\n        $(\"#dialog-reminder-add-hours\").dia" +
"log({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            ap" +
"pendTo: \"#ticketViewForm\",\r\n            width: \"400px\",\r\n            height: \"aut" +
"o\",\r\n            modal: true,\r\n            buttons: [\r\n                {\r\n            " +
"        text: Localization_Remind,\r\n                    click: function () {\r\n      " +
"                  $(\"#dialog-reminder-add-hours .valid-error\").hide();\r\n            " +
"            if ($(\"#dialog-reminder-add-hours input\").val()" +
" == \"\") {\r\n                            $(\"#dialog-reminder-add-hours .valid-error\")" +
".show();\r\n                        } else {\r\n                            var now = moment" +
"().minute(0).second(0).millisecond(0);\r\n                            var time = moment" +
".utc($(\"#dialog-reminder-add-hours input\").val(), \"HH:mm\");" +
"\r\n                            var nowWithTime = moment().hour(time.hour()).minute(t" +
"ime.minute());\r\n                            var diff = nowWithTime.diff(now);\r\n        " +
"                    if (diff < 0) {\r\n                                nowWithTime.add(1" +
", \"days\");\r\n                                diff = nowWithTime.diff(now);\r\n            " +
"                }\r\n                            $.cookie(\"ReminderMinutes\", parseInt(m" +
"oment.duration(diff).asMinutes()));\r\n                            now = now.add(moment" +
".duration(diff));\r\n                            $(\".js-reminder-time-later\").text(now." +
"format(\"LT\"));\r\n                            $.each($(\".js-reminder.js-later\"), functi" +
"on (index, value) {\r\n                                $(value).data(\"time\", now.forma" +
"t(\"HH:mm\"));\r\n                                $(value).data(\"date\", now.format(\"L\"));" +
"\r\n                            });\r\n                            setReminder(now.form" +
"at(\"L\"), now.format(\"HH:mm\"));\r\n                            $(this).dialog(\"close\");\r" +
"\n                        }\r\n                    }\r\n                },\r\n               " +
" {\r\n                    text: Localization_Close,\r\n                    click: functio" +
"n () {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n     " +
"           }\r\n            ]\r\n        });\r\n\r\n        $(\"#dialog-reminder-tomorrow\").d" +
"ialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            a" +
"ppendTo: \"#ticketViewForm\",\r\n            width: \"400px\",\r\n            height: \"auto" +
"\",\r\n            modal: true,\r\n            buttons: [\r\n                {\r\n              " +
"      text: Localization_Remind,\r\n                    click: function () {\r\n        " +
"                $(\"#dialog-reminder-tomorrow .valid-error\").hide();\r\n                " +
"        if ($(\"#dialog-reminder-tomorrow input\").val() == \"\") {\r\n                  " +
"          $(\"#dialog-reminder-tomorrow .valid-error\").show();\r\n                    " +
"    } else {\r\n                            $.cookie(\"ReminderTomorrowTime\", $(\"#dialog" +
"-reminder-tomorrow input\").val());\r\n                            var time = moment.u" +
"tc($(\"#dialog-reminder-tomorrow input\").val(), \"HH:mm\");\r\n                        " +
"    $(\".js-reminder.js-tomorrow .js-reminder-time\").text(time.format(\"LT\"));\r\n       " +
"                     $.each($(\".js-reminder.js-tomorrow\"), function (index, value) {" +
"\r\n                                $(value).data(\"time\", time.format(\"HH:mm\"));\r\n      " +
"                      });\r\n                            setReminder(reminderSetTimeDa" +
"te, time.format(\"HH:mm\"));\r\n                            $(this).dialog(\"close\");\r\n   " +
"                     }\r\n                    }\r\n                },\r\n                {\r\n " +
"                   text: Localization_Close,\r\n                    click: function ()" +
" {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n         " +
"       }\r\n            ]\r\n        });\r\n\r\n        $(\"#dialog-reminder-next-week\").dia" +
"log({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            ap" +
"pendTo: \"#ticketViewForm\",\r\n            width: \"400px\",\r\n            height: \"aut" +
"o\",\r\n            modal: true,\r\n            buttons: [\r\n                {\r\n            " +
"        text: Localization_Remind,\r\n                    click: function () {\r\n      " +
"                  $(\"#dialog-reminder-next-week .valid-error\").hide();\r\n            " +
"            if ($(\"#dialog-reminder-next-week input\").val() == \"\") {\r\n               " +
"             $(\"#dialog-reminder-next-week .valid-error\").show();\r\n                  " +
"      } else {\r\n                            $.cookie(\"ReminderNextWeekTime\", $(\"#dial" +
"og-reminder-next-week input\").val());\r\n                            var time = moment" +
".utc($(\"#dialog-reminder-next-week input\").val(), \"HH:mm\");\r\n                    " +
"        $(\".js-reminder:not(.js-later):not(.js-tomorrow) .js-reminder-time\").text(ti" +
"me.format(\"LT\"));\r\n                            $.each($(\".js-reminder:not(.js-later" +
"):not(.js-tomorrow)\"), function (index, value) {\r\n                                $" +
"(value).data(\"time\", time.format(\"HH:mm\"));\r\n                            });\r\n       " +
"                     setReminder(reminderSetTimeDate, time.format(\"HH:mm\"));\r\n       " +
"                     $(this).dialog(\"close\");\r\n                        }\r\n            " +
"        }\r\n                },\r\n                {\r\n                    text: Localizat" +
"ion_Close,\r\n                    click: function () {\r\n                        $(this" +
").dialog(\"close\");\r\n                    }\r\n                }\r\n            ]\r\n        });" +
"\r\n    }); //end document ready\r\n\r\n</script>\r\n");

        }
    }
}
