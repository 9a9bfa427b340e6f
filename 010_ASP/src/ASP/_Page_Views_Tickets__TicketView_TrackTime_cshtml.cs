#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Microsoft.AspNet.Identity;
    using Trirand.Web.Mvc;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Requestor;
    using Requestor.Application.Core.Roles;
    using Requestor.Application.Core.Users;
    using Requestor.Application.Core.Utils;
    using Requestor.Domain.Model.Enumerations;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    
    #line 1 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
    using Requestor.Application.Core.Utils;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    using System.Web.UI;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MvcRazorClassGenerator", "4.0.0.0")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_TrackTime.cshtml")]
    public class _Page_Views_Tickets__TicketView_TrackTime_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewTrackTimeModel>
    {
        public _Page_Views_Tickets__TicketView_TrackTime_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)Context.ApplicationInstance;
            }
        }
        public override void Execute()
        {





WriteLiteral("\r\n<aside");

WriteLiteral(" id=\"ticket-track-time\"");

WriteLiteral(" class=\"block rolled-up\"");

WriteLiteral(">\r\n    <h2");

WriteLiteral(" class=\"block-header\"");

WriteLiteral(">\r\n        <span");

WriteLiteral(" class=\"opener right\"");

WriteLiteral(">");

#line 11 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                               Write(Model.TrackTimeRecords.Count > 0 ? "▼" : "►");

#line default
#line hidden

WriteLiteral("</span>\r\n        <i");

WriteLiteral(" class=\"far fa-clock fa-fw\"");

WriteLiteral("></i>\r\n");

WriteLiteral("        ");

#line 13 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
    Write(LocalResources.Tickets._TicketView_TrackTime.TrackTime);

#line default
#line hidden

WriteLiteral(" (");

#line 13 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                                                  Write(Html.Raw(StringUtils.TimeSpan2Html(TimeSpan.FromSeconds(Model.TrackTimeRecords.Where(wh => wh.Activity.Type == ActivityTypeEnum.Time).Sum(x => x.DurationInSeconds.Value)))));

#line default
#line hidden

WriteLiteral(@")
        <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"hidden js-ticketview-stopwatch-link\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-stopwatch\"");

WriteAttribute("title", Tuple.Create(" title=\"", 788), Tuple.Create("\"", 832)
, Tuple.Create(Tuple.Create("", 796), Tuple.Create<System.Object, System.Int32>(GlobalResources.StopWatch.Stopwatch
, 796), false)
);

WriteLiteral("></i></a>\r\n        <a");

WriteLiteral(" class=\"right margin-right\"");

WriteAttribute("href", Tuple.Create(" href=\"", 881), Tuple.Create("\"", 974)
, Tuple.Create(Tuple.Create("", 888), Tuple.Create<System.Object, System.Int32>(Url.Action("Index", "TrackTimeRecords", new { ticketId = Model.TicketId })
, 888), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-external-link\"");

WriteLiteral("></i></a>\r\n    </h2>\r\n    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 1036), Tuple.Create("\"", 1107)
, Tuple.Create(Tuple.Create("", 1044), Tuple.Create("block-body", 1044), true)
, Tuple.Create(Tuple.Create(" ", 1054), Tuple.Create<System.Object, System.Int32>((Model.TrackTimeRecords.Count == 0 ? "hidden" : "")
, 1055), false)
);

WriteLiteral(">\r\n        <div");

WriteAttribute("class", Tuple.Create(" class=\"", 1123), Tuple.Create("\"", 1216)
, Tuple.Create(Tuple.Create("", 1131), Tuple.Create<System.Object, System.Int32>(((Model.TrackTimeRecords.Any() && Model.loggedUser.IsOperator) ? "margin-bottom" : "")
, 1131), false)
);

WriteLiteral(">\r\n");

#line 17 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
            
            
            
#line default
#line hidden
#line 18 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
             foreach (var item in Model.TrackTimeRecords)
            {

#line default
#line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"track-time-row text-with-hiding-buttons\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"track-time-duration\"");

WriteLiteral(">\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1469), Tuple.Create("\"", 1528)
, Tuple.Create(Tuple.Create("", 1476), Tuple.Create("javascript:EditTrackTimeRecord(", 1476), true)
, Tuple.Create(Tuple.Create("", 1507), Tuple.Create<System.Object, System.Int32>(item.Id
, 1507), false)
, Tuple.Create(Tuple.Create("", 1526), Tuple.Create(");", 1526), true)
);

WriteLiteral(">\r\n");

#line 22 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                             if (item.Activity.Type == ActivityTypeEnum.Time)
                            {
                                

#line default
#line hidden

#line 24 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                           Write(Html.Raw(StringUtils.TimeSpan2Html(TimeSpan.FromSeconds(item.DurationInSeconds.Value))));

#line default
#line hidden

#line 24 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                                                                                                         

                            }
                            else if (item.Activity.Type == ActivityTypeEnum.General)
                            {
                                

#line default
#line hidden

WriteLiteral("                                ");

#line 29 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                           Write(item.Count);

#line default
#line hidden

WriteLiteral(" ");

#line 29 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                     Write(item.Activity.UnitLabel);

#line default
#line hidden

WriteLiteral("\r\n");

#line 30 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                            }
                        

#line default
#line hidden

WriteLiteral("                        </a>\r\n                    </div>\r\n                    <d" +
"iv");

WriteLiteral(" class=\"from-until\"");

WriteLiteral(">\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 2283), Tuple.Create("\"", 2342)
, Tuple.Create(Tuple.Create("", 2290), Tuple.Create("javascript:EditTrackTimeRecord(", 2290), true)
, Tuple.Create(Tuple.Create("", 2321), Tuple.Create<System.Object, System.Int32>(item.Id
, 2321), false)
, Tuple.Create(Tuple.Create("", 2340), Tuple.Create(");", 2340), true)
);

WriteLiteral(">\r\n");

#line 35 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                            if (item.Activity.Type == ActivityTypeEnum.Time && (item.FromUtc != null || item.UntilUtc != null))
                            {
                                var from = item.FromUtc == null ? (DateTime?)null : TimeZoneInfo.ConvertTimeFromUtc(item.FromUtc.Value, Model.loggedUser.TimeZone);
                                var until = item.UntilUtc == null ? (DateTime?)null : TimeZoneInfo.ConvertTimeFromUtc(item.UntilUtc.Value, Model.loggedUser.TimeZone);
                                if (from != null)
                                {
                                    

#line default
#line hidden

#line 40 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                           Write(String.Format("{0:g}", from));

#line default
#line hidden

#line 40 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                              
                                } if (until != null)
                                {

#line default
#line hidden

WriteLiteral("                                    ");

WriteLiteral("&ndash;");

WriteLiteral("\r\n");

#line 43 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                    

#line default
#line hidden
#line 43 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                               
                                    var format = "{0:";
                                    if ((item.FromUtc != null && item.UntilUtc != null && from.Value.Date == until.Value.Date))
                                        format += "t";
                                    else
                                        format += "g";
                                    format += "}";

#line default
#line hidden
#line 49 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                               Write(String.Format(format, until));

#line default
#line hidden

#line 49 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                                   
                                }
                            }
                            else if (item.Activity.Type == ActivityTypeEnum.General && item.DateOfImplementationUtc != null)
                            {
                                

#line default
#line hidden

#line 52 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                           Write(String.Format("{0:d}", item.DateOfImplementationUtc.Value));

#line default
#line hidden

#line 52 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                                                                           
                            }
                            else
                            {

#line default
#line hidden

WriteLiteral("                                <span>Unknown activity type</span>\r\n");

#line 56 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                            }
                        

#line default
#line hidden

WriteLiteral("                        </a>\r\n                    </div>\r\n");

#line 59 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                    
#line default
#line hidden
#line 59 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                     if (Model.loggedUser.IsOperator)
                    {

#line default
#line hidden

WriteLiteral("                        <div");

WriteLiteral(" class=\"left margin-left-small\"");

WriteLiteral(">\r\n                            <span");

WriteLiteral(" class=\"nowrap\"");

WriteLiteral(">\r\n");

#line 62 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                
#line default
#line hidden
#line 62 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                 if (item.InvoiceState == InvoiceStateEnum.Invoiced || item.InvoiceState == InvoiceStateEnum.Invoiced)
                                {

#line default
#line hidden

WriteLiteral("                                    <i");

WriteLiteral(" class=\"fad fa-sack\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4754), Tuple.Create("\"", 4830)
, Tuple.Create(Tuple.Create("", 4762), Tuple.Create<System.Object, System.Int32>(item.TotalPrice.ToString("f2")
, 4762), false)
, Tuple.Create(Tuple.Create(" ", 4804), Tuple.Create<System.Object, System.Int32>(item.Currency
, 4805), false)
);

WriteLiteral("></i>\r\n");

#line 64 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                }

#line default
#line hidden

WriteLiteral("                                <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"hiddenButton edit-color\"");

WriteAttribute("onclick", Tuple.Create(" onclick=\"", 4966), Tuple.Create("\"", 5016)
, Tuple.Create(Tuple.Create("", 4976), Tuple.Create("EditTrackTimeRecord(", 4976), true)
, Tuple.Create(Tuple.Create("", 4996), Tuple.Create<System.Object, System.Int32>(item.Id
, 4996), false)
, Tuple.Create(Tuple.Create("", 5015), Tuple.Create(")", 5015), true)
);

WriteLiteral("><i");

WriteLiteral(" class=\"far fa-edit\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5040), Tuple.Create("\"", 5076)
, Tuple.Create(Tuple.Create("", 5048), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Edit
, 5048), false)
);

WriteLiteral("></i></a>\r\n                                <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"hiddenButton delete-color\"");

WriteAttribute("onclick", Tuple.Create(" onclick=\"", 5183), Tuple.Create("\"", 5241)
, Tuple.Create(Tuple.Create("", 5193), Tuple.Create("DeleteTrackTimeRecordDialog(", 5193), true)
, Tuple.Create(Tuple.Create("", 5221), Tuple.Create<System.Object, System.Int32>(item.Id
, 5221), false)
, Tuple.Create(Tuple.Create("", 5240), Tuple.Create(")", 5240), true)
);

WriteLiteral("><i");

WriteLiteral(" class=\"far fa-trash-alt\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5270), Tuple.Create("\"", 5308)
, Tuple.Create(Tuple.Create("", 5278), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
, 5278), false)
);

WriteLiteral("></i></a>\r\n                            </span>\r\n                        </div>\r\n");

#line 69 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                    }
                    

#line default
#line hidden

WriteLiteral("                    <div");

WriteLiteral(" class=\"track-time-user\"");

WriteLiteral(">\r\n");

#line 71 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                        
#line default
#line hidden
#line 71 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                         var userWhoAssigned = MembershipR.GetUserByUserProviderKey(item.AssignedToUserProviderKey);

#line default
#line hidden

WriteLiteral("                            <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"user-info\"");

WriteLiteral(" data-userproviderkey=\"");

#line 73 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                                                                                           Write(item.AssignedToUserProviderKey);

#line default
#line hidden

WriteLiteral("\"");

WriteLiteral(">");

#line 73 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                                                                                                                                    Write(userWhoAssigned != null ? userWhoAssigned.FullName_PreferDisplayName: item.AssignedToUserFullName);

#line default
#line hidden

WriteLiteral("</a>\r\n");

#line 74 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                        

#line default
#line hidden
#line 74 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                         Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel { UserProviderKey = item.AssignedToUserProviderKey, Class= "timeline-badge badge-smaller right margin-left-small", Title= userWhoAssigned != null ? userWhoAssigned.FullName :""});

#line default
#line hidden

WriteLiteral("\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n                    <div");

WriteLiteral(" class=\"track-time-description\"");

WriteLiteral(">\r\n");

#line 77 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                        

#line default
#line hidden

WriteLiteral("                        ");

#line 78 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                   Write(StringUtils.TruncateAtWord(item.Description, 256));

#line default
#line hidden

WriteLiteral("\r\n                    </div>\r\n\r\n                </div>\r\n");

#line 82 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
            }

#line default
#line hidden

WriteLiteral("        </div>\r\n\r\n");

#line 85 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
        
#line default
#line hidden
#line 85 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
         if (!Model.ReadOnly && Model.loggedUser.IsOperator)
        {

#line default
#line hidden

WriteLiteral("            <div>\r\n                <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"add-track-time-record\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-plus\"");

WriteLiteral("></i> ");

#line 87 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                                                               Write(LocalResources.Tickets._TicketView_TrackTime.AddTrackTimeRecord);

#line default
#line hidden

WriteLiteral("</a>\r\n            </div>\r\n");

#line 89 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
        }

#line default
#line hidden

WriteLiteral("    </div>\r\n</aside>\r\n<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"hiddenTrackTimeRecordId\"");

WriteLiteral(" name=\"TicketTrackTimeModel.HiddenTrackTimeRecordId\"");

WriteLiteral(" />\r\n\r\n");

#line 94 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
  
#line default
#line hidden
#line 94 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
   if (!Model.ReadOnly)
    {

#line default
#line hidden

WriteLiteral("    <div");

WriteLiteral(" style=\"display:none\"");

WriteLiteral(" class=\"js-split-timespan-dialog\"");

WriteAttribute("title", Tuple.Create(" title='", 7059), Tuple.Create("'", 7141)
, Tuple.Create(Tuple.Create("", 7067), Tuple.Create<System.Object, System.Int32>(LocalResources.TrackTimeRecords._TrackTimeRecordDialog.PartitionTimeEntry
, 7067), false)
);

WriteLiteral(">");

#line 96 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                                                                                                                                                          Write(LocalResources.TrackTimeRecords._TrackTimeRecordDialog.PartitionTimeEntryDescrpition);

#line default
#line hidden

WriteLiteral("</div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"dialog-confirm-delete-track-time-record\"");

WriteAttribute("title", Tuple.Create(" title=\"", 7291), Tuple.Create("\"", 7366)
, Tuple.Create(Tuple.Create("", 7299), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_TrackTime.DeleteTrackTimeRecord
, 7299), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n        <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

#line 98 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                                                                                 Write(LocalResources.Tickets._TicketView_TrackTime.AreYouSureToDeleteTrackTimeRecord);

#line default
#line hidden

WriteLiteral("</p>\r\n    </div>\r\n");

WriteLiteral("    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n        var trackTimeRecordIdGlobal;\r\n\r\n        $(document).ready(function () {\r\n " +
"           // -------- track time\r\n            $(\".add-track-time-record\").click(" +
"function () {\r\n                $(\"#dialog-track-time-record\").dialog(\'option\'" +
", \'title\', htmlDecode(\'");

#line 109 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                                                                                              Write(LocalResources.Tickets._TicketView_TrackTime.AddTrackTimeRecord);

#line default
#line hidden

WriteLiteral(@"'));
                OpenAddTrackTimeRecordDialog(""#dialog-track-time-record"", ""#trackTimeRecordSaveButton"", ticketId, 2, false);
            });

            $(""#dialog-confirm-delete-track-time-record"").dialog({
                autoOpen: false,
                resizable: false,
                appendTo: ""#ticketViewForm"",
                width: ""auto"",
                height: ""auto"",
                modal: true,
                buttons: {
                    """);

#line 121 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
              Write(GlobalResources.Global.YesBig);

#line default
#line hidden

WriteLiteral("\": function () {\r\n                        DeleteTrackTimeRecord(trackTimeRecordId" +
"Global);\r\n                        $(this).dialog(\"close\");\r\n                 " +
"   },\r\n                    \"");

#line 124 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
              Write(GlobalResources.Global.NoBig);

#line default
#line hidden

WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n         " +
"           }\r\n                }\r\n            });\r\n\r\n            $(\".js-ticket" +
"view-stopwatch-link\").click(function (event) {\r\n                event.stopPro" +
"pagation();\r\n                // Do something\r\n                $(\'.js-menu-" +
"running-stopwatch\')[0].scrollIntoView();\r\n            });\r\n\r\n");

#line 137 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
            
#line default
#line hidden
#line 137 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
             if (Model.OpenAddTrackTimeRecordDialog)
            {

#line default
#line hidden

WriteLiteral("                ");

WriteLiteral("OpenAddTrackTimeRecordDialog(\"#dialog-track-time-record\", \"#trackTimeRec" +
"ordSaveButton\", ticketId, 2, false);");

WriteLiteral("\r\n");

#line 139 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
            }

#line default
#line hidden

WriteLiteral("        });\r\n\r\n        function OnTrackTimeRecordDeleteAjaxComplete() {\r\n      " +
"      $(\"#dialog-confirm-delete-track-time-record\").dialog(\'close\');\r\n         " +
"   window.location.reload();\r\n        }\r\n\r\n        function DeleteTrackTimeRec" +
"ordDialog(trackTimeRecordId) {\r\n            trackTimeRecordIdGlobal = trackTim" +
"eRecordId;\r\n            $(\"#dialog-confirm-delete-track-time-record\").dialog(" +
"\'open\');\r\n        }\r\n\r\n        function EditTrackTimeRecord(trackTimeRecordI" +
"d) {\r\n            $(\"#dialog-track-time-record\").dialog(\'option\', \'title\', htm" +
"lDecode(\'");

#line 155 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
                            Write(LocalResources.Tickets._TicketView_TrackTime.EditTrackTimeRecord);

#line default
#line hidden

WriteLiteral("'));\r\n            OpenEditTrackTimeRecordDialog(\"#dialog-track-time-record\", \"#" +
"trackTimeRecordSaveButton\", trackTimeRecordId, 2, false);\r\n        }\r\n\r\n   " +
" </script>\r\n");

#line 160 "..\..\Views\Tickets\_TicketView_TrackTime.cshtml"
    }

#line default
#line hidden

        }
    }
}
#pragma warning restore 1591
