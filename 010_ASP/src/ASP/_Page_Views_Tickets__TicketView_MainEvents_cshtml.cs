/*
 * Renders the ticket's timeline block: creation time, deadline with a progress meter, start of
 * solving, marking as solved and closing. Each time is converted from UTC to the logged-in user's
 * time zone and formatted with the short general pattern. CountProgress turns the creation and
 * deadline instants into a percentage, which sets the meter width, the meter label and the
 * AnimateDeadline script call. Rows for optional times appear only when their value is present.
 * When the model allows changing the deadline, Execute also emits a hidden dialog with date and
 * time fields and a script that posts them through the ticket form.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Requestor.Domain.Enumerations;
    using RequestorWebMVC.Models;
    
    #line 1 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    /// <summary>
    /// View bound to TicketViewMainEventModel; every date shown goes through
    /// Model.loggedUser.TimeZone, and ConvertTimeFromUtc throws ArgumentNullException when that
    /// zone is null.
    /// </summary>
    public class _Page_Views_Tickets__TicketView_MainEvents_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewMainEventModel>
    {
       
	/// <summary>
	/// in %
	/// </summary>
	public int CountProgress(DateTime createdUTC, DateTime deadlineUTC)
	{

	    // Takes the elapsed share of the window from creation to deadline in ticks and multiplies
	    // by 100 before dividing, so integer division keeps whole percents. Example: created
	    // 10:00, deadline 12:00, now 11:30 gives 1.5 h * 100 / 2 h = 75. The guard rejects an
	    // empty or inverted window, which would divide by zero or flip the sign. Within this
	    // branch the result stays below 100, and it is negative if now precedes creation.
	    if (deadlineUTC > createdUTC && DateTime.UtcNow < deadlineUTC)
		return (int) (((DateTime.UtcNow - createdUTC).Ticks*100)/((deadlineUTC - createdUTC).Ticks));
	    // Once the deadline has passed, the bar is full at 100.
	    if (DateTime.UtcNow > deadlineUTC) return 100;
	    // Reached when the window is empty or inverted and the deadline is still ahead, or when
	    // now equals the deadline; the bar then shows 0.
	    return 0;
	}
        public _Page_Views_Tickets__TicketView_MainEvents_cshtml()
        {
        }
        
        #line hidden
        
        /// <summary>
        /// Returns the running application object cast to global_asax; the cast throws if the
        /// application is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the aside with one table row per event in a fixed order: created, deadline, start
        /// of solving, marked as solved, closed. The deadline dialog and its script follow the
        /// aside.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n<aside");

WriteLiteral(" id=\"ticket-main-events\"");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n\t<h2");

WriteLiteral(" class=\"block-header\"");

WriteLiteral(">");

            
            #line 12 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
         Write(LocalResources.Tickets._TicketView_MainEvents.MainEvents);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n\t<div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\t\t<table>\r\n\t\t\t<tr>\r\n\t\t\t\t<th>");

            
            #line 16 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
           // DisplayNameFor takes the header text from the model property's display metadata, not
           // from a literal here.
           Write(Html.DisplayNameFor(m => m.CreatedUTC));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n\t\t\t\t<td>");

            
            #line 17 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
               // ConvertTimeFromUtc throws ArgumentException if CreatedUTC has Local kind; {0:g}
               // renders the current culture's short date plus short time.
               Write(String.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(Model.CreatedUTC, Model.loggedUser.TimeZone)));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n\t\t\t</tr>\r\n");

            
            #line 19 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
            
            
            #line default
            #line hidden
            
            #line 19 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
              
		// The deadline row appears when a deadline exists or when the user may set one, so a user
		// with that right sees the row, holding a dash, even without a deadline.
		if (Model.DeadlineUTC.HasValue || Model.canChangeDeadline) 
		{
		
            
            #line default
            #line hidden
WriteLiteral("\t\t\t    <tr>\r\n\t\t\t\t    <th>\r\n");

WriteLiteral("                        ");

            
            #line 23 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                   Write(Html.DisplayNameFor(m => m.DeadlineUTC));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t\t    </th>\r\n\t\t\t\t    <td");

WriteLiteral(" class=\"ticket-deadline\"");

WriteLiteral(">\r\n");

            
            #line 25 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
			    
		        // With a deadline the cell gets the local time, the meter and possibly the
		        // animation script; without one it gets only a dash.
		        if (Model.DeadlineUTC.HasValue)
		        {
		        string deadlineFormatted = String.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(Model.DeadlineUTC.Value, Model.loggedUser.TimeZone));
		        // The emphasis comes from the model's IsOrWasDeadlineExceeded, not from
		        // CountProgress; it picks strong over span for the same formatted text.
		        if (Model.IsOrWasDeadlineExceeded)
		        {

            
            #line default
            #line hidden
WriteLiteral("                                <strong>");

            
            #line 30 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                                    Write(deadlineFormatted);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n");

            
            #line 31 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
		        }
		            else
                        {

            
            #line default
            #line hidden
WriteLiteral("                                <span>");

            
            #line 34 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                                 Write(deadlineFormatted);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 35 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
		        }
		        
		        

            
            #line default
            #line hidden
WriteLiteral("                            <br/>\r\n");

            
            #line 40 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
		        // Reading Value cannot throw here, because this code runs only when
		        // DeadlineUTC.HasValue is true. The percentage is computed once and reused for the
		        // width, the label and the script argument.
		        var progress = CountProgress(Model.CreatedUTC, Model.DeadlineUTC.Value);
		        

            
            #line default
            #line hidden
WriteLiteral("                            <div");

WriteLiteral(" class=\"meter-wrap\"");

WriteLiteral(" id=\"tic__meter\"");

WriteLiteral(">\r\n                                <span");

WriteLiteral(" class=\"ticket-progress-bar\"");

WriteLiteral(">\r\n                                    <span");

WriteLiteral(" class=\"meter-value\"");

// Builds style="width: N%;" from the literal parts and progress, so a progress of 75 renders as
// width: 75%;.
WriteAttribute("style", Tuple.Create(" style=\"", 1679), Tuple.Create("\"", 1701)
    
    #line 43 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
, Tuple.Create(Tuple.Create("", 1687), Tuple.Create("width:", 1687), true)
, Tuple.Create(Tuple.Create(" ", 1693), Tuple.Create<System.Object, System.Int32>(
#line 43 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                      progress

#line default
#line hidden
, 1694), false)
, Tuple.Create(Tuple.Create("", 1699), Tuple.Create("%;", 1699), true));

WriteLiteral("></span>\r\n                                </span>\r\n                                <em");

WriteLiteral(" class=\"meter-text\"");

WriteLiteral(">");

            
            #line 45 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                                            // Shows the same percentage as text next to the bar,
                                            // for example 75%.
                                            Write(progress);

            
            #line default
            #line hidden
WriteLiteral("%</em>                            \r\n                            </div>\r\n");

            
            #line 47 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
		        // The animation script is emitted only for a percentage from 1 to 100; 0 or a
		        // negative value leaves the meter without it.
		        if (progress > 0 && !(progress > 100))
		        {

            
            #line default
            #line hidden
WriteLiteral("                                <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                                    $(document).ready(function() {\r\n       " +
"                                 AnimateDeadline(");

            
            #line 50 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                                                              // The percentage is written as a bare JavaScript
                                                              // number argument to AnimateDeadline.
                                                              Write(progress);

            
            #line default
            #line hidden
WriteLiteral(");\r\n                                    });\r\n                                </s" +
"cript>\r\n");

            
            #line 53 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
		        }
		        
		        

            
            #line default
            #line hidden
            
            #line 55 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
		}
		else 
		{

            
            #line default
            #line hidden
WriteLiteral("                            ");

// The dash is the placeholder when the row exists only because the deadline can be changed.
WriteLiteral("&ndash;\r\n");

            
            #line 58 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
			    
		}

            
            #line default
            #line hidden
WriteLiteral("\t\t\t\t    </td>\r\n\t\t\t    </tr>\r\n");

            
            #line 61 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
		}


            
            #line default
            #line hidden
WriteLiteral("                        \r\n");

            
            #line 64 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
            
            
            #line default
            #line hidden
            
            #line 64 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
              
                // The start-of-solving row is left out entirely while StartSolvingUTC is null.
                if (Model.StartSolvingUTC.HasValue) 
                {
                
            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <th>\r\n");

WriteLiteral("                        ");

            
            #line 68 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                   Write(Html.DisplayNameFor(m => m.StartSolvingUTC));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 71 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                   Write(String.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(Model.StartSolvingUTC.Value, Model.loggedUser.TimeZone)));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>                    \r\n");

            
            #line 74 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 76 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
            
            
            #line default
            #line hidden
            
            #line 76 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
              
                // The marked-as-solved row appears only when MarkedAsSolvedUTC has a value.
                if (Model.MarkedAsSolvedUTC.HasValue) 
                {
                
            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <th>\r\n");

WriteLiteral("                        ");

            
            #line 80 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                   Write(Html.DisplayNameFor(m => m.MarkedAsSolvedUTC));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 83 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                   Write(String.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(Model.MarkedAsSolvedUTC.Value, Model.loggedUser.TimeZone)));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>                    \r\n");

            
            #line 86 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 88 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
            
            
            #line default
            #line hidden
            
            #line 88 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
              
                // The closed time shows only when the ticket is flagged Closed and also has
                // ClosedUTC, so a timestamp on an open ticket stays hidden.
                if (Model.Closed && Model.ClosedUTC.HasValue) 
                {
                
            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <th>\r\n");

WriteLiteral("                        ");

            
            #line 92 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                   Write(Html.DisplayNameFor(m => m.ClosedUTC));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </th>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 95 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                   Write(String.Format("{0:g}", TimeZoneInfo.ConvertTimeFromUtc(Model.ClosedUTC.Value, Model.loggedUser.TimeZone)));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>                    \r\n");

            
            #line 98 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n            \r\n\t\t</table>\r\n\t</div>\r\n</aside>\r\n\r\n\r\n");

            
            #line 104 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
 // The dialog and its script are emitted only when the model allows changing the deadline; the
 // script opens the dialog from any element with the class aChangeDeadline.
 if (Model.canChangeDeadline)
{

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" id=\"dialog-deadline\"");

WriteLiteral(" class=\"hidden\"");

// The dialog title comes from the ChangeDeadline resource and is written as an encoded value.
WriteAttribute("title", Tuple.Create(" title=\"", 4054), Tuple.Create("\"", 4123)
    
    #line 106 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
, Tuple.Create(Tuple.Create("", 4062), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_MainEvents.ChangeDeadline
    
    #line default
    #line hidden
, 4062), false)
);

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"text\"");

// This zero-size input is placed off-screen before the date field. As the first input in the
// dialog, it receives the focus that the dialog sets on opening, so focus does not land on the
// date field.
WriteLiteral(" style=\"width: 0; height: 0; top: -100px; position: absolute;\"");

WriteLiteral(" /> ");

WriteLiteral("\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"tbDeadlineDate\"");

WriteLiteral(" class=\"datepicker\"");

// DeadlineDate and DeadlineTime are the form keys under which the chosen date and time are posted.
WriteLiteral(" name=\"DeadlineDate\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"tbDeadlineTime\"");

WriteLiteral(" class=\"timepicker\"");

WriteLiteral(" name=\"DeadlineTime\"");

WriteLiteral(" />\r\n        \r\n    </div>\r\n");

WriteLiteral("    <script");

WriteLiteral(" type=\"text/javascript\"");

// The dialog is created closed, modal and sized to its content; it opens only from the click
// handler at the end of the script.
WriteLiteral(">\r\n        $(document).ready(function () {\r\n            $(\"#dialog-deadline\").dial" +
"og({\r\n                autoOpen: false,\r\n                resizable: false,\r\n            " +
"    width: \"auto\",\r\n                height: \"auto\",\r\n                modal: true,\r\n  " +
"              buttons: {\r\n                    \"");

            
            #line 126 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
              Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
// Save closes the dialog, then moves its content into #beforesubmit. jQuery UI relocates dialog
// content under the page body, so without this move the two inputs would sit outside
// #ticketViewForm and would not be posted. The hidden field receives changedeadline as the action
// before the form is submitted.
WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n             " +
"           $(\"#dialog-deadline\").prependTo(\"#beforesubmit\");\r\n                        " +
"$(\'#hiddenActionTicketView\').val(\"changedeadline\");\r\n                        $(\"#ticket" +
"ViewForm\").submit();\r\n                    },\r\n                    \"");

            
            #line 131 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
              Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// Cancel only closes the dialog and leaves the inputs and the form unchanged; the last handler
// opens the dialog for each .aChangeDeadline click.
WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n            " +
"        }\r\n                }\r\n            });\r\n\r\n            $(\".aChangeDeadline\").c" +
"lick(function () {\r\n                $(\"#dialog-deadline\").dialog(\'open\');\r\n            " +
"});\r\n        });\r\n\r\n\r\n    </script>\r\n");

            
            #line 141 "..\..\Views\Tickets\_TicketView_MainEvents.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
