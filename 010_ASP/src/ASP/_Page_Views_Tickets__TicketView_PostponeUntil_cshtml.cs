/*
 * Renders the ticket postpone interface: a hidden chooser dialog with quick buttons for later
 * today, tomorrow and next Monday, a free date-and-time button and a reminder checkbox, then five
 * further hidden dialogs and a script that turns all six into jQuery UI dialogs. The server
 * supplies only the model's suggested dates, the localized texts and the checkbox state. The times
 * shown on the buttons are filled in the browser from cookies, with fixed defaults when a cookie
 * is absent. A button click carries its date and time through data values to setPostponedUntil, or
 * through hidden fields and a submit of #ticketViewForm. The script reads postponeDialog and
 * $postponeElement to pick which path and element to use, and resets postponeBlockClickEvent when
 * a time dialog closes.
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
    using Trirand.Web.Mvc;

    #line 1 "..\..\Views\Tickets\_TicketView_PostponeUntil.cshtml"
    using Requestor;

    #line default
    #line hidden

    #line 2 "..\..\Views\Tickets\_TicketView_PostponeUntil.cshtml"
    using RequestorWebMVC;

    #line default
    #line hidden


	/// <summary>
	/// View page typed to TicketViewModel. It reads PostponeForLater, PostponeForTomorrow,
	/// PostponeForNextMonday and PostponedUntilAndReminderForUserAreSame from the model, so a null
	/// Model fails on the first of these reads during Execute.
	/// </summary>
	public class _Page_Views_Tickets__TicketView_PostponeUntil_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
	{
		public _Page_Views_Tickets__TicketView_PostponeUntil_cshtml()
		{
		}
        /// <summary>
        /// Casts the current request's application object to global_asax; the cast throws
        /// InvalidCastException if the running application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance => ((global_asax)(Context.ApplicationInstance));

        /// <summary>
        /// Writes the whole fragment in one pass, in document order: the six dialog containers
        /// first and the script block last. The quick buttons come out with empty data-time values,
        /// and some with empty data-date, so they only become usable after the ready handler below
        /// has filled them.
        /// </summary>
        public override void Execute()
		{
// Main chooser dialog; the script opens nothing itself here, it only creates the dialog with
// autoOpen false, so another caller must open #dialog-postponed-until.
WriteLiteral("<div");

WriteLiteral(" id=\"dialog-postponed-until\"");

// Title comes from the SetPostponeDate resource and is written as an HTML attribute, so the dialog
// widget shows it as the dialog caption.
WriteAttribute("title", Tuple.Create(" title=\"", 79), Tuple.Create("\"", 138)
           , Tuple.Create(Tuple.Create("", 87), Tuple.Create<System.Object, System.Int32>(@LocalResources.Tickets._TicketView.SetPostponeDate
            , 87), false)
);

// Every dialog container starts with the hidden class, so none of them shows before the jQuery UI
// dialog setup takes it over.
WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral("><a");

// The later button starts with empty data-time and data-date; the ready handler sets both from
// PostponeForLater plus the remembered minutes, since this button carries the js-later class.
WriteLiteral(" class=\"js-postpone-dialog black js-later btn btn-default width-100\"");

WriteLiteral(" data-time=\"\"");

WriteLiteral(" data-date=\"\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-clock-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

Write(LocalResources.Tickets._TicketView.PostponeTo);

WriteLiteral(" <span");

WriteLiteral(" class=\"link js-postpone-time-later\"");

// The span gets its text from the script (the later time in the locale's short time format);
// clicking it calls openPostponeAddHoursDialog with the event, the span and true, which lets the
// user change the number of hours.
WriteLiteral(" onclick=\"openPostponeAddHoursDialog(event, this, true)\"");

WriteLiteral("></span></a></div>\r\n        <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral("><a");

WriteLiteral(" class=\"js-postpone-dialog black js-tomorrow btn btn-default width-100\"");

WriteLiteral(" data-time=\"\"");

// The tomorrow date is written server-side with ToShortDateString, so its format follows the
// server's current culture, while data-time stays empty until the script fills it from the
// PostponeTomorrowTime cookie or the 09:00 default.
WriteLiteral(" data-date=\"");

Write(Model.PostponeForTomorrow.ToShortDateString());

WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-coffee\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

Write(LocalResources.Tickets._TicketView.PostponeToTomorrow);

WriteLiteral(" ");

// The "ddd" format adds the abbreviated day name of the tomorrow date in the server's current
// culture next to the label.
Write(Model.PostponeForTomorrow.ToString("ddd"));

WriteLiteral(" <span");

WriteLiteral(" class=\"link js-postpone-tomorrow-time\"");

WriteLiteral(" onclick=\"openPostponeTomorrowTimeDialog(event, this, true)\"");

WriteLiteral("></span></a></div>\r\n        <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral("><a");

// This button has neither js-later nor js-tomorrow, so the script's
// :not(.js-later):not(.js-tomorrow) selectors treat it as the next-week button and give it the
// PostponeNextWeekTime time.
WriteLiteral(" class=\"js-postpone-dialog black btn btn-default width-100\"");

WriteLiteral(" data-time=\"\"");

WriteLiteral(" data-date=\"");

// Next Monday's date comes from the model in the server culture's short date format; the script
// fills only the time part.
Write(Model.PostponeForNextMonday.ToShortDateString());

WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-suitcase\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

Write(LocalResources.Tickets._TicketView.PostponeToNextWeek);

WriteLiteral(" <span");

WriteLiteral(" class=\"link js-postpone-time\"");

WriteLiteral(" onclick=\"openPostponeNextWeekTimeDialog(event, this, true)\"");

WriteLiteral("></span></a></div>\r\n        <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral("><a");

// This button has no data values of its own; the script binds it to showSetPosponedUntilDialog,
// which leads to the free date-and-time dialog.
WriteLiteral(" class=\"js-set-time-postpone-dialog black btn btn-default width-100\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-calendar-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

Write(LocalResources.Tickets._TicketView.ChooseDateAndTime);

WriteLiteral("</a></div>\r\n        <div>\r\n            <label><input");

WriteLiteral(" type=\"checkbox\"");

// The checkbox id is the hook for other code; the script on this page does not read it.
WriteLiteral(" id=\"PostponedUntilSetReminder\"");

WriteLiteral(" ");

// Adds the checked attribute only when the model says the postpone date and the user's reminder
// are the same; otherwise nothing is written and the box starts unchecked.
Write(Model.PostponedUntilAndReminderForUserAreSame ? "checked='checked'" : "");

WriteLiteral(" />");

Write(LocalResources.Tickets._TicketView.RemindTheTicket);

WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"help-block margin-left-big\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

Write(LocalResources.Tickets._TicketView.TheRemindWillBeCreatedInTicket);

WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

// Free date-and-time dialog. Its Postpone button hides the error, shows it again if either field
// is empty, then combines the datepicker date with the timepicker's hours and minutes and shows
// the error if that moment is earlier than now. A valid value goes to setPostponedUntil when
// postponeDialog is true; otherwise it copies the raw field values and the state of
// #setReminderWorkflow into the hidden fields, closes the dialog and submits #ticketViewForm.
WriteLiteral(" id=\"dialog-postponed-until-set-time\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2170), Tuple.Create("\"", 2229)
           , Tuple.Create(Tuple.Create("", 2178), Tuple.Create<System.Object, System.Int32>(@LocalResources.Tickets._TicketView.SetPostponeDate
            , 2178), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-3\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

Write(LocalResources.Tickets._TicketView.Date);

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"datepickerFuture\"");

// The script reads these two ids: val() for the empty check and the submitted strings, and the
// datepicker and timepicker getters for the past-date comparison.
WriteLiteral(" id=\"TicketPostponeDialogDate\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-3\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

Write(LocalResources.Tickets._TicketView.Time);

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"timepicker\"");

WriteLiteral(" id=\"TicketPostponeDialogTime\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <div");

// One error block serves both failures of the set-time dialog, empty fields and a past date, so
// the FillDateAndTime text appears in both cases.
WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

Write(LocalResources.Tickets._TicketView.FillDateAndTime);

WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

// Add-hours dialog; its single timepicker has no id, so the script finds it as the dialog's input.
// It is prefilled with the computed later time in HH:mm, and closing the dialog in any way resets
// postponeBlockClickEvent to false.
WriteLiteral(" id=\"dialog-postponed-until-add-hours\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3176), Tuple.Create("\"", 3230)
           , Tuple.Create(Tuple.Create("", 3184), Tuple.Create<System.Object, System.Int32>(@LocalResources.Tickets._TicketView.PostponeTo
            , 3184), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-4\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

Write(LocalResources.Tickets._TicketView.Time);

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"timepicker\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

// The script shows this message only when the input is empty; it makes no range check on the
// entered time.
Write(LocalResources.Tickets._TicketView.TheTimeMustBeBetweenOneAndTwentyFour);

WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div");

// Tomorrow time dialog: on Postpone it stores the typed time in the PostponeTomorrowTime cookie,
// updates the tomorrow labels and data-time, then re-clicks the nearest .js-postpone-dialog
// ancestor of $postponeElement when postponeDialog is true, or the nearest .js-postpone ancestor
// when it is not, and closes.
WriteLiteral(" id=\"dialog-postponed-until-tomorrow\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3830), Tuple.Create("\"", 3898)
           , Tuple.Create(Tuple.Create("", 3838), Tuple.Create<System.Object, System.Int32>(@LocalResources.Tickets._TicketView.PostponeToTomorrowDialog
            , 3838), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-4\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

Write(LocalResources.Tickets._TicketView.Time);

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"timepicker\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

Write(LocalResources.Tickets._TicketView.TheHoursAreRequired);

WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div");

// Next-week dialog works like the tomorrow dialog but stores PostponeNextWeekTime and updates the
// buttons that carry neither js-later nor js-tomorrow; it is created with a fixed width of 270.
WriteLiteral(" id=\"dialog-postponed-until-next-week\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4482), Tuple.Create("\"", 4550)
           , Tuple.Create(Tuple.Create("", 4490), Tuple.Create<System.Object, System.Int32>(@LocalResources.Tickets._TicketView.PostponeToNextWeekDialog
            , 4490), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal form-border\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-4\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

Write(LocalResources.Tickets._TicketView.Time);

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"timepicker\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

Write(LocalResources.Tickets._TicketView.TheHoursAreRequired);

WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div");

// Confirmation dialog: Yes calls removePostponedUntil and closes, No only closes; nothing on this
// page opens it.
WriteLiteral(" id=\"dialog-postponed-until-confirm-remove\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5139), Tuple.Create("\"", 5195)
           , Tuple.Create(Tuple.Create("", 5147), Tuple.Create<System.Object, System.Int32>(@LocalResources.Tickets._TicketView.Postponement
            , 5147), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

Write(LocalResources.Tickets._TicketView.DoYouReallyWantToDeletePostponeTime);

WriteLiteral("</p>\r\n</div>\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Client script run once the DOM is ready. It seeds three remembered choices: PostponeMinutes, the
// minutes added for the later button (default 6 * 60 = 360), and PostponeTomorrowTime and
// PostponeNextWeekTime (both default "09:00"). Button data values and labels are filled before any
// click, so a .js-postpone-dialog click just reads data("date") and data("time") and passes them
// to setPostponedUntil. Each time dialog writes its cookie back on confirm, so the next render
// starts from the last choice.
WriteLiteral(">\r\n\r\n    $(document).ready(function () {\r\n\r\n        var minutes = $.cookie(\"Post" +
"poneMinutes\");\r\n        if (minutes == undefined)\r\n            minutes = 6 *" +
" 60;\r\n        now = moment.utc(\'");

// PostponeForLater is written in the "s" format (date and time to the second, no offset) inside
// moment.utc, so it is read as UTC before the cookie minutes are added. For example, with no
// cookie and a value of 14:00 the later time becomes 20:00, which the later label and the
// add-hours timepicker then show.
Write(Model.PostponeForLater.ToString("s"));

// The add-hours Postpone button cuts the current local time to the hour, puts the entered hour and
// minute on today, and moves that a day ahead if it is earlier. For example, at 15:20 with 10:30
// entered, now is 15:00 and the target is tomorrow 10:30, which is 1170 minutes plus the current
// seconds. parseInt stores 1170 in PostponeMinutes, and the later buttons get tomorrow's date and
// 10:30. In the postponeDialog case it clears postponeBlockClickEvent before re-clicking, so that
// click is not blocked.
WriteLiteral("\').add(minutes, \"minutes\");\r\n        $(\".js-postpone-time-later\").text(now.form" +
"at(\"LT\"));\r\n        $(\"#dialog-postponed-until-add-hours .timepicker\").val(now" +
".format(\"HH:mm\"));\r\n        $.each($(\".js-postpone.js-later\"), function (inde" +
"x, value) {\r\n            $(value).data(\"time\", now.format(\"HH:mm\"));\r\n       " +
"     $(value).data(\"date\", now.format(\"L\"));\r\n        });\r\n        $.each($(" +
"\".js-postpone-dialog.js-later\"), function (index, value) {\r\n            $(valu" +
"e).data(\"time\", now.format(\"HH:mm\"));\r\n            $(value).data(\"date\", now.f" +
"ormat(\"L\"));\r\n        });\r\n\r\n        var time = $.cookie(\"PostponeTomorrowTim" +
"e\");\r\n        if (time == undefined)\r\n            time = \"09:00\";\r\n        $" +
"(\"#dialog-postponed-until-tomorrow .timepicker\").val(time);\r\n        $(\".js-po" +
"stpone.js-tomorrow .js-postpone-tomorrow-time\").text(time.format(\"LT\"));\r\n    " +
"    $(\".js-postpone-dialog.js-tomorrow .js-postpone-tomorrow-time\").text(time.fo" +
"rmat(\"LT\"));\r\n        $.each($(\".js-postpone.js-tomorrow\"), function (index," +
" value) {\r\n            $(value).data(\"time\", time.format(\"HH:mm\"));\r\n       " +
" });\r\n        $.each($(\".js-postpone-dialog.js-tomorrow\"), function (index, val" +
"ue) {\r\n            $(value).data(\"time\", time.format(\"HH:mm\"));\r\n        });" +
"\r\n\r\n        time = $.cookie(\"PostponeNextWeekTime\");\r\n        if (time == u" +
"ndefined)\r\n            time = \"09:00\";\r\n        $(\"#dialog-postponed-until-n" +
"ext-week .timepicker\").val(time);\r\n        $(\".js-postpone:not(.js-later):not" +
"(.js-tomorrow) .js-postpone-time\").text(time.format(\"LT\"));\r\n        $(\".js-p" +
"ostpone-dialog:not(.js-later):not(.js-tomorrow) .js-postpone-time\").text(time.f" +
"ormat(\"LT\"));\r\n        $.each($(\".js-postpone:not(.js-later):not(.js-tomorrow)" +
"\"), function (index, value) {\r\n            $(value).data(\"time\", time.format(" +
"\"HH:mm\"));\r\n        });\r\n        $.each($(\".js-postpone-dialog:not(.js-later)" +
":not(.js-tomorrow)\"), function (index, value) {\r\n            $(value).data(\"ti" +
"me\", time.format(\"HH:mm\"));\r\n        });\r\n\r\n\r\n        $(\".js-postpone-dialo" +
"g\").click(function () {\r\n            var date = $(this).data(\"date\");\r\n       " +
"     var time = $(this).data(\"time\");\r\n            setPostponedUntil(date, time" +
");\r\n        });\r\n\r\n        $(\".js-set-time-postpone-dialog\").click(function ()" +
" {\r\n            showSetPosponedUntilDialog();\r\n        });\r\n\r\n        $(\"#dia" +
"log-postponed-until\").dialog({\r\n            autoOpen: false,\r\n            resiz" +
"able: false,\r\n            width: \"400px\",\r\n            height: \"auto\",\r\n          " +
"  modal: true,\r\n            buttons: [\r\n                {\r\n                    " +
"text: Localization_Close,\r\n                    click: function () {\r\n         " +
"               $(this).dialog(\"close\");\r\n                    }\r\n                " +
"}\r\n            ]\r\n        });\r\n\r\n        $(\"#dialog-postponed-until-set-tim" +
"e\").dialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n        " +
"    width: \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n       " +
"     buttons: [\r\n                {\r\n                    text: Localization_Postpon" +
"e,\r\n                    click: function () {\r\n                        $(\"#dialog" +
"-postponed-until-set-time .valid-error\").hide();\r\n                        if ($" +
"(\"#TicketPostponeDialogDate\").val() == \"\" || $(\"#TicketPostponeDialogTime\").va" +
"l() == \"\") {\r\n                            $(\"#dialog-postponed-until-set-time ." +
"valid-error\").show();\r\n                        } else {\r\n                     " +
"       var selectedDate = $(\"#TicketPostponeDialogDate\").datepicker(\'getDate\');\r" +
"\n                            var now = new Date();\r\n                            v" +
"ar time = $(\'#TicketPostponeDialogTime\').timepicker(\'getTime\', new Date());" +
"\r\n                            selectedDate.setHours(time.getHours());\r\n             " +
"               selectedDate.setMinutes(time.getMinutes());\r\n\r\n                            i" +
"f (now > selectedDate) {\r\n                                $(\"#dialog-postponed-un" +
"til-set-time .valid-error\").show();\r\n                            } else {\r\n      " +
"                          if (postponeDialog) {\r\n                                 " +
"   setPostponedUntil($(\"#TicketPostponeDialogDate\").val(), $(\"#TicketPostponeDial" +
"ogTime\").val());\r\n                                } else {\r\n                      " +
"              $(\"#hiddenPostponeUntilSetReminder\").val($(\"#setReminderWorkflow\")." +
"is(\":checked\"));\r\n                                    $(\"#hiddenPostponeDate\").val(" +
"$(\"#TicketPostponeDialogDate\").val());\r\n                                    $(" +
"\"#hiddenPostponeTime\").val($(\"#TicketPostponeDialogTime\").val());\r\n              " +
"                      $(this).dialog(\"close\");\r\n                                  " +
"  $(\"#ticketViewForm\").submit();\r\n                                }\r\n             " +
"               }\r\n                        }\r\n                    }\r\n              " +
"  },\r\n                {\r\n                    text: Localization_Close,\r\n      " +
"              click: function () {\r\n                        $(this).dialog(\"clos" +
"e\");\r\n                    }\r\n                }\r\n            ]\r\n        });\r\n\r" +
"\n        $(\"#dialog-postponed-until-add-hours\").dialog({\r\n            autoOpen:" +
" false,\r\n            resizable: false,\r\n            width: \"auto\",\r\n            " +
"height: \"auto\",\r\n            modal: true,\r\n            close: function () {\r\n   " +
"             postponeBlockClickEvent = false;\r\n            },\r\n            but" +
"tons: [\r\n                {\r\n                    text: Localization_Postpone,\r\n  " +
"                  click: function () {\r\n                        $(\"#dialog-post" +
"poned-until-add-hours .valid-error\").hide();\r\n                        if ($(\"#" +
"dialog-postponed-until-add-hours input\").val() == \"\") {\r\n                       " +
"     $(\"#dialog-postponed-until-add-hours .valid-error\").show();\r\n               " +
"         } else {\r\n                            var now = moment().minute(0).seco" +
"nd(0).millisecond(0);\r\n                            var time = moment.utc($(\"#dial" +
"og-postponed-until-add-hours input\").val(), \"HH:mm\");\r\n                        " +
"    var nowWithTime = moment().hour(time.hour()).minute(time.minute());\r\n       " +
"                     var diff = nowWithTime.diff(now);\r\n                         " +
"   if (diff < 0) {\r\n                                nowWithTime.add(1, \"days\");\r" +
"\n                                diff = nowWithTime.diff(now);\r\n                  " +
"          }\r\n                            $.cookie(\"PostponeMinutes\", parseInt(mom" +
"ent.duration(diff).asMinutes()));\r\n                            now = now.add(mome" +
"nt.duration(diff));\r\n                            $(\".js-postpone-time-later\").tex" +
"t(now.format(\"LT\"));\r\n                            $.each($(\".js-postpone.js-later" +
"\"), function (index, value) {\r\n                                $(value).data(\"ti" +
"me\", now.format(\"HH:mm\"));\r\n                                $(value).data(\"date\", " +
"now.format(\"L\"));\r\n                            });\r\n                            $.e" +
"ach($(\".js-postpone-dialog.js-later\"), function (index, value) {\r\n               " +
"                 $(value).data(\"time\", now.format(\"HH:mm\"));\r\n                   " +
"             $(value).data(\"date\", now.format(\"L\"));\r\n                            });" +
"\r\n                            if (postponeDialog) {\r\n                             " +
"   postponeBlockClickEvent = false;\r\n                                $postponeElem" +
"ent.closest(\".js-postpone-dialog\").trigger(\"click\");\r\n                          " +
"  } else {\r\n                                $postponeElement.closest(\".js-postpone" +
"\").trigger(\"click\");\r\n                            }\r\n                          " +
"  $(this).dialog(\"close\");\r\n                        }\r\n                    }\r\n " +
"               },\r\n                {\r\n                    text: Localization_Cl" +
"ose,\r\n                    click: function () {\r\n                        $(this)." +
"dialog(\"close\");\r\n                    }\r\n                }\r\n            ]\r\n       " +
" });\r\n        $(\"#dialog-postponed-until-next-week\").dialog({\r\n            autoO" +
"pen: false,\r\n            resizable: false,\r\n            width: 270,\r\n          " +
"  height: \"auto\",\r\n            modal: true,\r\n            close: function () {\r\n " +
"               postponeBlockClickEvent = false;\r\n            },\r\n            bu" +
"ttons: [\r\n                {\r\n                    text: Localization_Postpone,\r\n " +
"                   click: function () {\r\n                        $(\"#dialog-post" +
"poned-until-next-week .valid-error\").hide();\r\n                        if ($(\"#di" +
"alog-postponed-until-next-week input\").val() == \"\") {\r\n                        " +
"    $(\"#dialog-postponed-until-next-week .valid-error\").show();\r\n               " +
"         } else {\r\n                            $.cookie(\"PostponeNextWeekTime\", $" +
"(\"#dialog-postponed-until-next-week input\").val());\r\n                            v" +
"ar time = moment.utc($(\"#dialog-postponed-until-next-week input\").val(), \"HH:mm" +
"\");\r\n                            $(\".js-postpone:not(.js-later):not(.js-tomorrow) " +
".js-postpone-time\").text(time.format(\"LT\"));\r\n                            $(\".js-" +
"postpone-dialog:not(.js-later):not(.js-tomorrow) .js-postpone-time\").text(time." +
"format(\"LT\"));\r\n                            $.each($(\".js-postpone:not(.js-later):" +
"not(.js-tomorrow)\"), function (index, value) {\r\n                                $" +
"(value).data(\"time\", time.format(\"HH:mm\"));\r\n                            });\r\n     " +
"                       $.each($(\".js-postpone-dialog:not(.js-later):not(.js-tomo" +
"rrow)\"), function (index, value) {\r\n                                $(value).data" +
"(\"time\", time.format(\"HH:mm\"));\r\n                            });\r\n                " +
"            if (postponeDialog) {\r\n                                $postponeEleme" +
"nt.closest(\".js-postpone-dialog\").trigger(\"click\");\r\n                            " +
"} else {\r\n                                $postponeElement.closest(\".js-postpone" +
"\").trigger(\"click\");\r\n                            }\r\n                            $(" +
"this).dialog(\"close\");\r\n                        }\r\n                    }\r\n      " +
"          },\r\n                {\r\n                    text: Localization_Close," +
"\r\n                    click: function () {\r\n                        $(this).dia" +
"log(\"close\");\r\n                    }\r\n                }\r\n            ]\r\n       " +
" });\r\n        $(\"#dialog-postponed-until-tomorrow\").dialog({\r\n            autoO" +
"pen: false,\r\n            resizable: false,\r\n            width: \"auto\",\r\n        " +
"    height: \"auto\",\r\n            modal: true,\r\n            close: function () " +
"{\r\n                postponeBlockClickEvent = false;\r\n            },\r\n            " +
"buttons: [\r\n                {\r\n                    text: Localization_Postpone," +
"\r\n                    click: function () {\r\n                      " +
"  $(\"#dialog-postponed-until-tomorrow .valid-error\").hide();\r\n                 " +
"       if ($(\"#dialog-postponed-until-tomorrow input\").val() == \"\") {\r\n         " +
"                   $(\"#dialog-postponed-until-tomorrow .valid-error\").show();\r\n " +
"                       } else {\r\n                            $.cookie(\"Postpone" +
"TomorrowTime\", $(\"#dialog-postponed-until-tomorrow input\").val());\r\n              " +
"              var time = moment.utc($(\"#dialog-postponed-until-tomorrow input" +
"\").val(), \"HH:mm\");\r\n                            $(\".js-postpone.js-tomorrow ." +
"js-postpone-tomorrow-time\").text(time.format(\"LT\"));\r\n                         " +
"   $(\".js-postpone-dialog.js-tomorrow .js-postpone-tomorrow-time\").text(time.form" +
"at(\"LT\"));\r\n                            $.each($(\".js-postpone.js-tomorrow\"), fun" +
"ction (index, value) {\r\n                                $(value).data(\"time\", ti" +
"me.format(\"HH:mm\"));\r\n                            });\r\n                          " +
"  $.each($(\".js-postpone-dialog.js-tomorrow\"), function (index, value) {\r\n       " +
"                         $(value).data(\"time\", time.format(\"HH:mm\"));\r\n            " +
"                });\r\n                            if (postponeDialog) {\r\n          " +
"                      $postponeElement.closest(\".js-postpone-dialog\").trigger(\"c" +
"lick\");\r\n                            } else {\r\n                                $po" +
"stponeElement.closest(\".js-postpone\").trigger(\"click\");\r\n                      " +
"      }\r\n                            $(this).dialog(\"close\");\r\n                 " +
"       }\r\n                    }\r\n                },\r\n                {\r\n      " +
"              text: Localization_Close,\r\n                    click: function () {" +
"\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n     " +
"           }\r\n            ]\r\n        });\r\n\r\n        $(\"#dialog-postponed-unti" +
"l-confirm-remove\").dialog({\r\n            autoOpen: false,\r\n            resizabl" +
"e: false,\r\n            height: \"auto\",\r\n            modal: true,\r\n            bu" +
"ttons: [\r\n                {\r\n                    text: Localization_Yes,\r\n         " +
"           click: function () {\r\n                        removePostponedUntil();" +
"\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n     " +
"           },\r\n                {\r\n                    text: Localization_No,\r\n   " +
"                 click: function () {\r\n                        $(this).dialog(\"" +
"close\");\r\n                    }\r\n                }\r\n            ]\r\n        });" +
"\r\n    }); //end document ready\r\n\r\n</script>\r\n");

		} 
	} 
} 
